/*
 * SetUp inserts two financial reports, each with one category, and TearDown deletes revenue type
 * 'I56 Aluguel' with its log and those reports, even when a test fails. The first test adds a
 * type, picks its report and category with the cells' buttons, types text into the category name
 * cell, saves, and checks the stored line. The second starts from a saved type on report I56 and
 * moves both picks to I62.
 */
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Undertakings.Products.ProductSaleReports;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Tipo de Receita: a revenue type's report and category are picked with their cells' buttons (the screen
    /// lets only the description be typed, and the look-up cells opened no editor) and saved with their names; text typed
    /// into a look-up cell is not stored. A saved type's report and category are changed with those buttons (their
    /// lists held only the record the cell's text named).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class RevenueTypeLookUpTests
    {
        /// <summary>
        /// Each category's TemplateId points at the report with the same suffix: 95611 to 95601 and
        /// 96211 to 96201.
        /// </summary>
        private const int Report = 95601, Category = 95611, OtherReport = 96201, OtherCategory = 96211;

        [SetUp]
        public void AddReport() => AddOn.Instance.OnUi(() =>
        {
            Execute(@"INSERT INTO ""OFRT"" (""AbsId"", ""Name"", ""DocType"") VALUES (" + Marker(0) + ", 'Relatorio I56', 'P'), (" + Marker(1) + ", 'Relatorio I62', 'P')", Report, OtherReport);
            // The categories are paired with their reports, and the expected "95601/Relatorio
            // I56/95611/Categoria I56" depends on that pairing.
            return Execute(@"INSERT INTO ""OFRC"" (""CatId"", ""Name"", ""TemplateId"") VALUES (" + Marker(0) + ", 'Categoria I56', " + Marker(1) + "), (" + Marker(2) + ", 'Categoria I62', " + Marker(3) + ")",
                Category, Report, OtherCategory, OtherReport);
        });

        [TearDown]
        public void Remove() => AddOn.Instance.OnUi(() =>
        {
            // Log rows are deleted before the revenue type rows.
            foreach (var table in new[] { "IV_C1_ProductRevenueTypeLog", "IV_C1_ProductRevenueType" })
                Execute($@"DELETE FROM ""{table}"" WHERE ""Description"" = 'I56 Aluguel'");
            Execute(@"DELETE FROM ""OFRC"" WHERE ""CatId"" IN (" + Marker(0) + ", " + Marker(1) + ")", Category, OtherCategory);
            return Execute(@"DELETE FROM ""OFRT"" WHERE ""AbsId"" IN (" + Marker(0) + ", " + Marker(1) + ")", Report, OtherReport);
        });

        [Test]
        public void A_report_and_a_category_picked_with_the_cells_buttons_are_saved_and_typed_text_is_not()
        {
            var outcome = AddOn.Instance.Click(Entry(typeof(ProductSaleReportRevenueTypeForm)), form =>
            {
                if (!(form is ProductSaleReportRevenueTypeForm)) return;
                var view = View(form, "gridRevenueType");
                // Row handle RowCount is one past the last existing row, where a new type's
                // description is entered.
                Screens.Click(view, view.RowCount, "Description");
                view.ActiveEditor.EditValue = "I56 Aluguel";
                // Closing the editor commits the description, so the new row can be found by it at
                // 450.
                view.CloseEditor();
                Pump(300);
                var row = Enumerable.Range(0, view.RowCount).Single(h => (string)view.GetRowCellValue(h, "Description") == "I56 Aluguel");
                Screens.Click(view, row, "FinancialReportName");
                // The look-up opened by the report cell's button is answered with the report's
                // name.
                Screens.Answering("Relatorio I56", () => Screens.PressButton(view));
                Screens.Click(view, row, "FinancialReportCatId");
                // The category look-up is answered with null, and the assertion still expects
                // Categoria I56, the only category seeded for report I56.
                Screens.Answering(null, () => Screens.PressButton(view));
                Screens.Click(view, row, "FinancialReportCatName");
                // This text typed into a look-up cell is what the assertion shows is not stored.
                view.ActiveEditor.EditValue = "typed";
                // Moving to Description leaves the look-up cell before OK.
                Screens.Click(view, row, "Description");
                Screens.Answering(null, () => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
                form.Dispose();
            });
            Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
            // The concatenation yields one string per row, and exactly one row is expected.
            Assert.That(Names(@"SELECT ""FinancialReportAbsId"" || '/' || ""FinancialReportName"" || '/' || ""FinancialReportCatId"" || '/' || ""FinancialReportCatName""
                FROM ""IV_C1_ProductRevenueType"" WHERE ""Description"" = 'I56 Aluguel'"), Is.EqualTo(new[] { "95601/Relatorio I56/95611/Categoria I56" }));
        }

        [Test]
        public void A_saved_types_report_and_category_are_changed_with_the_cells_buttons()
        {
            // The saved type starts on report 95601 and category 95611, so the expected 96201 and
            // 96211 show that both were changed.
            AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_ProductRevenueType"" (""Description"", ""FinancialReportAbsId"", ""FinancialReportName"", ""FinancialReportCatId"", ""FinancialReportCatName"")
                VALUES ('I56 Aluguel', " + Marker(0) + ", 'Relatorio I56', " + Marker(1) + ", 'Categoria I56')", Report, Category));
            var outcome = AddOn.Instance.Click(Entry(typeof(ProductSaleReportRevenueTypeForm)), form =>
            {
                if (!(form is ProductSaleReportRevenueTypeForm)) return;
                var view = View(form, "gridRevenueType");
                var row = Enumerable.Range(0, view.RowCount).Single(h => (string)view.GetRowCellValue(h, "Description") == "I56 Aluguel");
                // The report is picked before the category, each by clicking its cell and
                // answering its button's look-up with the I62 name.
                foreach (var (field, name) in new[] { ("FinancialReportName", "Relatorio I62"), ("FinancialReportCatName", "Categoria I62") })
                {
                    Screens.Click(view, row, field);
                    Screens.Answering(name, () => Screens.PressButton(view));
                }
                Screens.Click(view, row, "Description");
                Screens.Answering(null, () => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
                form.Dispose();
            });
            Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
            Assert.That(Names(@"SELECT ""FinancialReportAbsId"" || '/' || ""FinancialReportName"" || '/' || ""FinancialReportCatId"" || '/' || ""FinancialReportCatName""
                FROM ""IV_C1_ProductRevenueType"" WHERE ""Description"" = 'I56 Aluguel'"), Is.EqualTo(new[] { "96201/Relatorio I62/96211/Categoria I62" }));
        }
    }
}
