using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using ApplicationSAP = Obberel.UI.ApplicationSAP;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>Issue 97.1: the quotation's banded grid shows a band row, each band's caption over its columns.</summary>
    [TestFixture, NonParallelizable]
    public class QuotationBandHeaderTests
    {
        /// <summary>Cotações > Nova, OK: an ERP purchase request's line picked, Novo PN: F0001; a double-click on the band row over F0001's columns opens that supplier's data.</summary>
        [Test]
        public void A_double_click_on_a_suppliers_band_header_opens_its_data()
        {
            const int request = 970101;
            var entry = Entry(typeof(ContractOne.UI.Quotations.QuotationsForm));
            string opened = null;
            Action<Form> filled = null;
            try
            {
                AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (970101, 'Cotacao 97', 1)")
                    && Execute(@"INSERT INTO ""OPRQ"" (""DocEntry"", ""DocNum"", ""ObjType"", ""DocStatus"", ""BPLId"") VALUES (" + Marker(0) + ", " + Marker(0) + ", '1470000113', 'O', 1)", request)
                    && Execute(@"INSERT INTO ""PRQ1"" (""DocEntry"", ""LineNum"", ""ObjType"", ""LineStatus"", ""ItemCode"", ""Dscription"", ""Quantity"", ""OpenQty"", ""WhsCode"", ""UomCode"", ""unitMsr"") VALUES (" + Marker(0) + ", 0, '1470000113', 'O', 'MAT002', 'Material 2', 4, 4, '01', 'Manual', 'UN')", request));
                AddOn.Instance.OnUi(() =>
                {
                    var quotations = Open<ContractOne.UI.Quotations.QuotationsForm>(() => ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    WhenShown<ContractOne.UI.Quotations.QuotationHeaderForm>(quotations, header =>
                    {
                        filled = quotation =>
                        {
                            PickRequestAndAddF0001(quotation, request);
                            // the band row is the top of the column headers: a double-click there, over F0001's price column
                            var grid = Display(View(quotation, "QuotationGrid"));
                            var price = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag is DevExpress.XtraGrid.Columns.GridColumn g && g.FieldName == "F0001PriceUnit");
                            var cell = grid.GetCellDisplayRectangle(price.Index, -1, false);
                            WhenShown<ContractOne.UI.Supply.QuotationSupplierDataForm>(quotation, data => { opened = string.Join(" | ", All(data).Select(c => c.Text).Where(t => t.StartsWith("F0"))); data.Close(); });
                            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 2, cell.X + cell.Width / 2, cell.Y + 4, 0) });
                            Pump(1000);
                            ((IButtonControl)Find(quotation, "cancelButton")).PerformClick();
                        };
                        ((IButtonControl)Find(header, "cmdOk")).PerformClick();
                    });
                    BeforeWatcher(() =>
                    {
                        var modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                        AnswerMessageBox(modal);
                        if (modal is ContractOne.UI.Supply.QuotationForm shown && filled != null) { var fill = filled; filled = null; shown.BeginInvoke((Action)(() => fill(shown))); }
                        return modal == null;
                    }, () => Nav(quotations, "NewQuotationNavBarItem"));
                    quotations.Dispose();
                    return true;
                });
                Assert.That(opened, Is.EqualTo("F0001 - Construtora Gama Ltda"), "the supplier data window opened for the band's supplier");
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    foreach (var id in Rows(@"SELECT ""QuotationId"" FROM ""IV_C1_QuotationLine"" WHERE ""DocEntry"" = " + Marker(0), request).Select(Convert.ToInt32).ToList())
                    {
                        foreach (var table in new[] { "IV_C1_QuotationSupplierLine", "IV_C1_QuotationLineItens", "IV_C1_QuotationSupplier", "IV_C1_QuotationLine" }) Execute($@"DELETE FROM ""{table}"" WHERE ""QuotationId"" = " + Marker(0), id);
                        Execute(@"DELETE FROM ""IV_C1_Quotation"" WHERE ""Id"" = " + Marker(0), id);
                    }
                    return Execute(@"DELETE FROM ""PRQ1"" WHERE ""DocEntry"" = " + Marker(0), request) && Execute(@"DELETE FROM ""OPRQ"" WHERE ""DocEntry"" = " + Marker(0), request)
                        && Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = 970101");
                });
            }
        }
    }
}
