using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Undertakings.Products.ProductSaleReports;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Issue 56.5: Tipo de Receita: a revenue type's report and category are picked with their cells' buttons (the screen
    /// lets only the description be typed, and the look-up cells opened no editor) and saved with their names; text typed
    /// into a look-up cell is not stored.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class RevenueTypeLookUpTests
    {
        private const int Report = 95601, Category = 95611;

        [SetUp]
        public void AddReport() => AddOn.Instance.OnUi(() =>
        {
            Execute(@"INSERT INTO ""OFRT"" (""AbsId"", ""Name"", ""DocType"") VALUES (" + Marker(0) + ", 'Relatorio I56', 'P')", Report);
            return Execute(@"INSERT INTO ""OFRC"" (""CatId"", ""Name"", ""TemplateId"") VALUES (" + Marker(0) + ", 'Categoria I56', " + Marker(1) + ")", Category, Report);
        });

        [TearDown]
        public void Remove() => AddOn.Instance.OnUi(() =>
        {
            foreach (var table in new[] { "IV_C1_ProductRevenueTypeLog", "IV_C1_ProductRevenueType" })
                Execute($@"DELETE FROM ""{table}"" WHERE ""Description"" = 'I56 Aluguel'");
            Execute(@"DELETE FROM ""OFRC"" WHERE ""CatId"" = " + Marker(0), Category);
            return Execute(@"DELETE FROM ""OFRT"" WHERE ""AbsId"" = " + Marker(0), Report);
        });

        [Test]
        public void A_report_and_a_category_picked_with_the_cells_buttons_are_saved_and_typed_text_is_not()
        {
            var outcome = AddOn.Instance.Click(Entry(typeof(ProductSaleReportRevenueTypeForm)), form =>
            {
                if (!(form is ProductSaleReportRevenueTypeForm)) return;
                var view = View(form, "gridRevenueType");
                Screens.Click(view, view.RowCount, "Description");
                view.ActiveEditor.EditValue = "I56 Aluguel";
                view.CloseEditor();
                Pump(300);
                var row = Enumerable.Range(0, view.RowCount).Single(h => (string)view.GetRowCellValue(h, "Description") == "I56 Aluguel");
                Screens.Click(view, row, "FinancialReportName");
                Screens.Answering("Relatorio I56", () => Screens.PressButton(view));
                Screens.Click(view, row, "FinancialReportCatId");
                Screens.Answering(null, () => Screens.PressButton(view));
                Screens.Click(view, row, "FinancialReportCatName");
                view.ActiveEditor.EditValue = "typed";
                Screens.Click(view, row, "Description");
                Screens.Answering(null, () => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
                form.Dispose();
            });
            Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
            Assert.That(Names(@"SELECT ""FinancialReportAbsId"" || '/' || ""FinancialReportName"" || '/' || ""FinancialReportCatId"" || '/' || ""FinancialReportCatName""
                FROM ""IV_C1_ProductRevenueType"" WHERE ""Description"" = 'I56 Aluguel'"), Is.EqualTo(new[] { "95601/Relatorio I56/95611/Categoria I56" }));
        }
    }
}
