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
    /// Reajuste de Contrato: the tick column's header holds a check box (it had none, every line was ticked one by one);
    /// a click on it ticks every line and the footer of the ticked lines follows; a second click unticks them.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class TickAllHeaderTests
    {
        private const int Id = 958501;
        private static readonly DateTime Day = new DateTime(2096, 3, 15);

        [Test]
        public void The_header_box_ticks_and_unticks_every_line()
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
                var first = ClickHeaderBox(form);
                var second = ClickHeaderBox(form);

                Assert.That(first, Does.StartWith("2 ticked, box ticked").And.Contain("Código: 2 | Preço Unitário: 2,468.00 | Total da Linha: 4,936.00"), "after the first click");
                Assert.That(second, Does.StartWith("0 ticked, box clear"), "after the second click");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); return RemoveRows(); });
            }
        }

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
                    var footer = string.Join(" | ", All(Find(form, "dataGridReadjustment")).OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Label>()).Select(l => l.Text));
                    return view.SelectedRowsCount + " ticked, box " + (centre.Any(c => c.GetBrightness() < 0.3f) ? "ticked" : centre.Any(c => c.GetBrightness() > 0.95f) ? "clear" : "missing") + ": " + footer;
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
