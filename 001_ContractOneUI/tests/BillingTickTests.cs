/*
 * Seeds a classification, a contract and two apportionments of 600 and 1500, then opens the
 * standard billing screen on its bill tab for the days around them. One pass checks two things:
 * pressing the grid menu's Faturar before anything is ticked raises exactly one error, and ticking
 * both rows makes the selected total 2,100.00. The seed is added and removed on the UI thread
 * through OnUi, with the removal in a finally block so it also runs after a failure.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ContractOne.UI.Billings;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Faturamento Padrão > Faturar: the right-click menu's Faturar with nothing ticked is refused, and two
    /// released orders ticked by a click each show their sum as the selected total.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class BillingTickTests
    {
        /// <summary>
        /// Used as the classification, contract and first apportionment id; the second
        /// apportionment is Id + 1.
        /// </summary>
        private const int Id = 958101;
        private static readonly DateTime Day = new DateTime(2094, 3, 15);

        [Test]
        public void Two_ticked_orders_make_the_selected_total_and_Faturar_of_none_is_refused()
        {
            AddOn.Instance.OnUi(AddRows);
            var total = "";
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(BillingForm)), form =>
                {
                    if (!(form is BillingForm)) return;
                    var tabs = (DevExpress.XtraTab.XtraTabControl)Find(form, "tblBilling");
                    tabs.SelectedTabPage = tabs.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Name == "pageBill");
                    // Listing runs from the day before Day to the day after, and both
                    // apportionments are dated Day.
                    Type(form, "txtStartDate", Day.AddDays(-1));
                    Type(form, "txtEndDate", Day.AddDays(1));
                    ((IButtonControl)Find(form, "buttonList")).PerformClick();
                    var view = (GridView)typeof(BillingForm).GetField("gridViewBill", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    // Faturar is pressed before any row is ticked, so its refusal is the single
                    // error the first assertion expects.
                    view.GridControl.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Faturar").PerformClick();
                    Pump(300);
                    // Each seeded row is found by its Id and ticked by clicking its __DX_Select
                    // cell; Single fails if a row is missing or listed twice.
                    foreach (var id in new[] { Id, Id + 1 })
                        Screens.Click(view, Enumerable.Range(0, view.RowCount).Single(h => Convert.ToInt32(view.GetRowCellValue(h, "Id")) == id), "__DX_Select");
                    total = Find(form, "editTextSelectedTotalBilling").Text;
                });
                // Exactly one error, ending with the refusal text, must be recorded; any other
                // error raised while ticking breaks the count.
                Assert.That(outcome.Errors, Has.Count.EqualTo(1).And.All.Property("Text").EndsWith("| Selecione os itens que deseja faturar."), outcome.ToString());
                // 600 + 1500 = 2100, shown with a thousands comma and two decimals.
                Assert.That(total, Is.EqualTo("2,100.00"));
            }
            finally
            {
                AddOn.Instance.OnUi(RemoveRows);
            }
        }

        /// <summary>A sale classification billed by the add-on, an active customer contract and two of its released apportionments (600 and 1500).</summary>
        private static bool AddRows()
        {
            Execute(@"INSERT INTO ""IV_C1_Classification"" (""Id"", ""Name"", ""TypeId"", ""AllowBillingByC1"") VALUES (" + Marker(0) + ", 'Faturar', 2, 1)", Id);
            Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""ContractTypeId"", ""ContractStatusId"", ""ClassificationId"", ""CompanyId"", ""CardCode"") VALUES ("
                    + Marker(0) + ", 2, 4, " + Marker(1) + ", 1, 'C0001')", Id, Id);
            foreach (var (id, total) in new[] { (Id, 600), (Id + 1, 1500) })
                Execute(@"INSERT INTO ""IV_C1_MeasurementApportionment"" (""Id"", ""StatusId"", ""ContractId"", ""CompanyId"", ""CardCode"", ""ItemCode"", ""DocTotal"", ""DateAdd"", ""DueDate"") VALUES ("
                        + Marker(0) + ", 3, " + Marker(1) + ", 1, 'C0001', 'SRV001', " + Marker(2) + ", " + Marker(3) + ", " + Marker(4) + ")", id, Id, total, Day.ToString("yyyy-MM-dd"), Day.ToString("yyyy-MM-dd"));
            return true;
        }

        private static bool RemoveRows()
        {
            // Rows are removed children first: the contract's apportionments, then the contract,
            // then the classification it points to.
            Execute(@"DELETE FROM ""IV_C1_MeasurementApportionment"" WHERE ""ContractId"" = " + Marker(0), Id);
            Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), Id);
            Execute(@"DELETE FROM ""IV_C1_Classification"" WHERE ""Id"" = " + Marker(0), Id);
            return true;
        }
    }
}
