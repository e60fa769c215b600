using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.UI.Undertakings.Products.ProductSaleReports;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Informativo de Venda > Adm. Informativo de Venda: Encerrar once, the check boxes of two active sale
    /// reports of this month clicked, Encerrar again and Yes: both are closed (a click on a second row's check box was
    /// lost, so only one report could be closed at a time).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class SaleReportCloseTests
    {
        private const int ContractId = 933501;

        [Test]
        public void Two_sale_reports_ticked_in_the_list_are_closed()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(ProductSaleReportListForm));
            var ids = AddOn.Instance.OnUi(Add);
            try
            {
                var outcome = AddOn.Instance.Click(entry.Uid, form =>
                {
                    if (!(form is ProductSaleReportListForm)) return;
                    var view = (GridView)typeof(ProductSaleReportListForm).GetField("viewProdSaleReport", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    Link(form, "navBarItemClose");
                    foreach (var id in ids) Tick(view, id);
                    AnswerYes(() => Link(form, "navBarItemClose"));
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                var status = AddOn.Instance.OnUi(() => ids.Select(id => DBContractOne.GetByKey<ProductSaleReport>(id).StatusEnum).ToList());
                Assert.That(status, Is.All.EqualTo(ProductSaleReportStatusEnum.Closed));
            }
            finally
            {
                AddOn.Instance.OnUi(() => Connection.Instance.SqlServerExecute(@"DELETE FROM ""IV_C1_ProductSaleReport"" WHERE ""ContractId"" = " + SqlDialectFactory.Generator.ParameterMarker(0),
                    new List<TableAdapterField> { new TableAdapterField("p0", null, System.Data.DbType.Int32) { Value = ContractId, ParameterName = SqlDialectFactory.Generator.ParameterName(0) } }));
            }
        }

        /// <summary>
        /// Informativo de Venda > Novo on an active contract whose line reports sales of a revenue type, two days with saved
        /// reports, Gerar/Listar: the saved reports are listed with their values (the screen looked for them on contract line 1,
        /// so it listed new empty days, and OK refused them as already there).
        /// </summary>
        [Test]
        public void The_contract_screen_lists_the_saved_sale_reports_of_the_period()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(ProductSaleReportListForm));
            AddOn.Instance.OnUi(() => AddContract() ? Add() : null);
            try
            {
                var listed = new List<decimal>();
                var outcome = AddOn.Instance.Click(entry.Uid, form =>
                {
                    if (!(form is ProductSaleReportListForm)) return;
                    var screen = Open<ProductSaleReportForm>(() => Link(form, "navBarItemAddSaleReport"));
                    Type(screen, "txtContractId", ContractId);
                    Type(screen, "txtPeriodInitial", new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
                    Type(screen, "txtPeriodFinal", new DateTime(DateTime.Today.Year, DateTime.Today.Month, 2));
                    ((CheckedListBox)ShowDrop((DevExpress.XtraEditors.CheckedComboBoxEdit)Find(screen, "cboRevenueType"))).SetItemChecked(0, true);
                    Pump(100);
                    ((IButtonControl)Find(screen, "btnList")).PerformClick();
                    var view = View(screen, "gridProdSaleReport");
                    listed.AddRange(Enumerable.Range(0, view.RowCount).Select(h => Convert.ToDecimal(view.GetRowCellValue(h, ProductSaleReport.FieldsName.SaleValue))));
                    screen.Dispose();
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(listed, Is.EqualTo(new[] { 100m, 200m }));
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    foreach (var (table, column) in new[] { ("IV_C1_ProductSaleReport", "ContractId"), ("IV_C1_ContractLineSaleRepRange", "Id"), ("IV_C1_ContractLine", "Id"), ("IV_C1_Contract", "Id"), ("IV_C1_ProductRevenueType", "Id") })
                        Execute($@"DELETE FROM ""{table}"" WHERE ""{column}"" = " + Marker(0), ContractId);
                    return true;
                });
            }
        }

        /// <summary>An active contract of contract-level reports whose line takes a percentage of its revenue type's sales (all on ContractId as their ids).</summary>
        private static bool AddContract()
        {
            Execute(@"INSERT INTO ""IV_C1_ProductRevenueType"" (""Id"", ""Description"") VALUES (" + Marker(0) + ", 'Receita I933')", ContractId);
            Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""AlternateNumber"", ""ContractStatusId"", ""ProductSaleReportType"") VALUES (" + Marker(0) + ", 'I933', 4, 1)", ContractId);
            Execute(@"INSERT INTO ""IV_C1_ContractLine"" (""Id"", ""ContractId"", ""LineNum"", ""ItemCode"", ""CalculationTypeId"", ""SaleReportValueSource"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1, 'SRV001', 2, 1)", ContractId, ContractId);
            return Execute(@"INSERT INTO ""IV_C1_ContractLineSaleRepRange"" (""Id"", ""ContractLineId"", ""RevenueTypeId"", ""Percent"") VALUES (" + Marker(0) + ", " + Marker(1) + ", " + Marker(2) + ", 10)", ContractId, ContractId, ContractId);
        }

        private static void Link(Control form, string item)
        {
            var nav = (DevExpress.XtraNavBar.NavBarControl)form.Controls.Find("navBarControlSaleReport", true).Single();
            nav.Items.Cast<DevExpress.XtraNavBar.NavBarItem>().Single(i => i.Name == item).Links.First().PerformClick();
            Application.DoEvents();
        }

        /// <summary>A left click on the row's check box, as the mouse gives it to the grid.</summary>
        private static void Tick(GridView view, int id)
        {
            var display = (DataGridView)typeof(DevExpress.XtraGrid.Views.Base.ColumnView).GetField("Display", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            var row = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToInt32(view.GetRowCellValue(h, ProductSaleReport.FieldsName.Id)) == id);
            var cell = display.GetCellDisplayRectangle(0, row, false);
            var click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            foreach (var name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(DataGridView).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(display, new object[] { click });
            Application.DoEvents();
        }

        /// <summary>Answers Yes to the confirmation the press raises (the watcher closes modal windows as No), as CondominiumStatementJobTests does.</summary>
        private static void AnswerYes(Action press)
        {
            BeforeWatcher(() =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                All(box ?? new Form()).OfType<Button>().FirstOrDefault(b => new[] { "Yes", "&Yes", "Sim", "&Sim" }.Contains(b.Text))?.PerformClick();
                return true;
            }, press);
        }

        /// <summary>Two active sale reports of this month (the list's first filter) on a contract id of their own.</summary>
        private static List<int> Add()
        {
            var ids = new List<int>();
            foreach (var day in new[] { 1, 2 })
            {
                var report = DBContractOne.CreateObject<ProductSaleReport>();
                report.ContractId = ContractId;
                report.SaleDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, day);
                report.RevenueTypeId = ContractId;
                report.SaleValue = 100m * day;
                report.SourceEnum = ProductSaleReportSourceEnum.ContractOne;
                report.StatusEnum = ProductSaleReportStatusEnum.Active;
                report.SetTypeContract();
                report.Add();
                ids.Add(report.Id);
            }
            return ids;
        }
    }
}
