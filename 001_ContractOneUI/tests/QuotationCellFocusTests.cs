using System;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using ApplicationSAP = Obberel.UI.ApplicationSAP;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Issue 97.2: Cotações > Nova, a purchase request's line picked, supplier F0001 added, the window maximised (the supplier's columns in
    /// view); real clicks on the line's F0001 Preço Unit., then its read-only Quantidade, and a real F9: Quantidade's editor holds the focus
    /// and F9 opens the supplier's data (the quotation's LostFocus refresh closed the editor just opened, leaving no control focused; the
    /// cell editor took F9 past the window's KeyPreview).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class QuotationCellFocusTests
    {
        [Test]
        public void A_click_on_a_price_cell_opens_its_editor_and_the_windows_keys_work()
        {
            const int request = 939702;
            var entry = Entry(typeof(ContractOne.UI.Quotations.QuotationsForm));
            string seen = null, data = "no supplier data";
            Action<Form> filled = null;
            try
            {
                AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", 'Cotacao 97', 1)", request)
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
                            var prices = View(quotation, "QuotationGrid");
                            var grid = Display(prices);
                            quotation.WindowState = FormWindowState.Maximized;
                            Pump(500);
                            foreach (var field in new[] { "F0001PriceUnit", "F0001Quantity" })
                            {
                                var r = grid.RectangleToScreen(grid.GetCellDisplayRectangle(grid.Columns[field].Index, 0, false));
                                Input("mousemove " + (r.X + r.Width / 2) + " " + (r.Y + r.Height / 2) + " click 1");
                            }
                            var editor = prices.FocusedColumn.FieldName + " " + (prices.ActiveEditor?.ContainsFocus ?? false);
                            Input("key F9");
                            seen = editor + " " + data;
                            ((IButtonControl)Find(quotation, "cancelButton")).PerformClick();
                        };
                        ((IButtonControl)Find(header, "cmdOk")).PerformClick();
                    });
                    BeforeWatcher(() =>
                    {
                        var modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                        AnswerMessageBox(modal);
                        if (modal is ContractOne.UI.Supply.QuotationSupplierDataForm window) { data = window.Text; window.Close(); }
                        if (modal is ContractOne.UI.Supply.QuotationForm shown && filled != null) { var fill = filled; filled = null; shown.BeginInvoke((Action)(() => fill(shown))); }
                        return modal == null;
                    }, () => Nav(quotations, "NewQuotationNavBarItem"));
                    quotations.Dispose();
                    return true;
                });
                Assert.That(seen, Is.EqualTo("F0001Quantity True Dados do fornecedor"), "the clicked cell's editor open with the focus, F9's window");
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
                        && Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), request);
                });
            }
        }

        /// <summary>Real clicks and keys (xdotool), dealt out by the window's loop here.</summary>
        private static void Input(string args)
        {
            System.Diagnostics.Process.Start("xdotool", args).WaitForExit();
            Pump(1000);
        }
    }
}
