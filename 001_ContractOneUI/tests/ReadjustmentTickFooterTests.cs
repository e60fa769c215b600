using System;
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
    /// gives it) is counted and summed in the grid's footer of the ticked lines (it stayed at 0 until a cell was edited).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ReadjustmentTickFooterTests
    {
        private const int Id = 958401;
        private static readonly DateTime Day = new DateTime(2095, 7, 15);

        [Test]
        public void A_line_ticked_by_a_click_is_counted_and_summed_in_the_footer()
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
                    var view = View(form, "dataGridReadjustment");
                    var grid = Display(view);
                    var tick = grid.GetCellDisplayRectangle(0, Enumerable.Range(0, view.RowCount).Single(h => Convert.ToInt32(view.GetRowCellValue(h, "Id")) == Id), false);
                    Click(grid, tick.X + tick.Width / 2, tick.Y + tick.Height / 2);
                    return true;
                });
                Thread.Sleep(2000);
                var footer = AddOn.Instance.OnUi(() => string.Join(" | ", All(Find(form, "dataGridReadjustment")).OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Label>()).Select(l => l.Text)));

                Assert.That(footer, Does.Contain("Código: 1 | Preço Unitário: 1,234.00 | Total da Linha: 2,468.00"), "the footer of the ticked line");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); return RemoveRows(); });
            }
        }

        /// <summary>An active customer contract with one recurring line (2 x 1234) whose anniversary is the day.</summary>
        private static bool AddRows()
        {
            Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""ContractTypeId"", ""ContractStatusId"", ""CompanyId"", ""CardCode"") VALUES (" + Marker(0) + ", 2, 4, 1, 'C0001')", Id);
            return Execute(@"INSERT INTO ""IV_C1_ContractLine"" (""Id"", ""ContractId"", ""LineNum"", ""ItemCode"", ""Quantity"", ""PriceUnit"", ""LineTotal"", ""BillingType"", ""Readjusted"", ""BirthdayDate"") VALUES ("
                + Marker(0) + ", " + Marker(1) + ", 1, 'SRV002', 2, 1234, 2468, 3, 0, " + Marker(2) + ")", Id, Id, Day.ToString("yyyy-MM-dd"));
        }

        private static bool RemoveRows()
        {
            Execute(@"DELETE FROM ""IV_C1_ContractLine"" WHERE ""ContractId"" = " + Marker(0), Id);
            return Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), Id);
        }
    }
}
