using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ContractOne.UI.Contracts;
using NUnit.Framework;
using static ContractOne.UI.Tests.DropDownPickKeysTests;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Reajuste de Contrato: a line ticked by a click on its tick box (posted to the add-on's own message loop, as the mouse
    /// gives it) is counted and summed in the grid's footer of the ticked lines (it stayed at 0 until a cell was edited); the
    /// tick column's header holds a check box (it had none, every line was ticked one by one): a click on it ticks every line
    /// and the footer follows, a second click unticks them.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ReadjustmentTickFooterTests
    {
        private const int Id = 958401;
        private static readonly DateTime Day = new DateTime(2095, 7, 15);

        [Test]
        public void A_line_ticked_by_a_click_is_counted_and_summed_in_the_footer() => OnReadjustment(form =>
        {
            AddOn.Instance.OnUi(() =>
            {
                var view = View(form, "dataGridReadjustment");
                var grid = Display(view);
                var tick = grid.GetCellDisplayRectangle(0, Enumerable.Range(0, view.RowCount).Single(h => Convert.ToInt32(view.GetRowCellValue(h, "Id")) == Id), false);
                Click(grid, tick.X + tick.Width / 2, tick.Y + tick.Height / 2);
                return true;
            });
            Thread.Sleep(2000);
            var footer = AddOn.Instance.OnUi(() => Footer(form));

            Assert.That(footer, Does.Contain("Código: 1 | Preço Unitário: 1,234.00 | Total da Linha: 2,468.00"), "the footer of the ticked line");
        });

        [Test]
        public void The_header_box_ticks_and_unticks_every_line() => OnReadjustment(form =>
        {
            var first = ClickHeaderBox(form);
            var second = ClickHeaderBox(form);

            Assert.That(first, Does.StartWith("2 ticked, box ticked").And.Contain("Código: 2 | Preço Unitário: 2,468.00 | Total da Linha: 4,936.00"), "after the first click");
            Assert.That(second, Does.StartWith("0 ticked, box clear"), "after the second click");
        });

        /// <summary>Reajuste de Contrato opened from its menu entry, its lines of the day listed; the rows removed after.</summary>
        private static void OnReadjustment(Action<Form> test)
        {
            var entry = Entry(typeof(ContractReadjustmentForm));
            Form form = null;
            try
            {
                AddOn.Instance.OnUi(() =>
                {
                    AddRows();
                    form = Open<ContractReadjustmentForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    Type(form, "txtStartDate", Day.AddDays(-1));
                    Type(form, "txtEndDate", Day.AddDays(1));
                    ((IButtonControl)Find(form, "buttonList")).PerformClick();
                    return true;
                });
                test(form);
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); return RemoveRows(); });
            }
        }

        private static string Footer(Form form) => string.Join(" | ", All(Find(form, "dataGridReadjustment")).OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Label>()).Select(l => l.Text));

        /// <summary>A click on the tick column's header (posted, as the mouse gives it): the lines ticked, the box's look, the footer.</summary>
        private static string ClickHeaderBox(Form form)
        {
            AddOn.Instance.OnUi(() =>
            {
                var grid = Display(View(form, "dataGridReadjustment"));
                var head = grid.GetCellDisplayRectangle(0, -1, false);
                Click(grid, head.X + head.Width / 2, head.Y + head.Height / 2);
                return true;
            });
            Thread.Sleep(2000);
            return AddOn.Instance.OnUi(() =>
            {
                var view = View(form, "dataGridReadjustment");
                var grid = Display(view);
                var head = grid.GetCellDisplayRectangle(0, -1, false);
                using (var shot = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(shot, new Rectangle(0, 0, grid.Width, grid.Height));
                    var centre = Enumerable.Range(-2, 5).SelectMany(dx => Enumerable.Range(-2, 5).Select(dy => shot.GetPixel(head.X + head.Width / 2 + dx, head.Y + head.Height / 2 + dy)));
                    return view.SelectedRowsCount + " ticked, box " + (centre.Any(c => c.GetBrightness() < 0.3f) ? "ticked" : centre.Any(c => c.GetBrightness() > 0.95f) ? "clear" : "missing") + ": " + Footer(form);
                }
            });
        }

        /// <summary>An active customer contract with two recurring lines (2 x 1234) whose anniversary is the day.</summary>
        private static bool AddRows()
        {
            Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""ContractTypeId"", ""ContractStatusId"", ""CompanyId"", ""CardCode"") VALUES (" + Marker(0) + ", 2, 4, 1, 'C0001')", Id);
            for (int n = 1; n <= 2; n++)
                Execute(@"INSERT INTO ""IV_C1_ContractLine"" (""Id"", ""ContractId"", ""LineNum"", ""ItemCode"", ""Quantity"", ""PriceUnit"", ""LineTotal"", ""BillingType"", ""Readjusted"", ""BirthdayDate"") VALUES ("
                    + Marker(0) + ", " + Marker(1) + ", " + Marker(2) + ", 'SRV002', 2, 1234, 2468, 3, 0, " + Marker(3) + ")", Id + n - 1, Id, n, Day.ToString("yyyy-MM-dd"));
            return true;
        }

        private static bool RemoveRows()
        {
            Execute(@"DELETE FROM ""IV_C1_ContractLine"" WHERE ""ContractId"" = " + Marker(0), Id);
            return Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), Id);
        }
    }
}
