using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using ApplicationSAP = Obberel.UI.ApplicationSAP;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Issue 101.1: Cotações > Nova, a purchase request's line picked, suppliers F0001 and F0002 added; a real right-click on F0001's band
    /// header, 'Remover fornecedor', Sim: F0001's band and columns leave the grid at once, F0002's stay (the
    /// stand-in's bands took an insertion, not a removal, so the removed band's columns stayed drawn and typable).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class QuotationBandRemovalTests
    {
        [Test]
        public void A_removed_suppliers_band_leaves_the_grid_with_its_columns()
        {
            const int request = 101001;
            var entry = Entry(typeof(ContractOne.UI.Quotations.QuotationsForm));
            string seen = null;
            Action<Form> filled = null;
            try
            {
                AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", 'Cotacao 101', 1)", request)
                    && Execute(@"INSERT INTO ""OPRQ"" (""DocEntry"", ""DocNum"", ""ObjType"", ""DocStatus"", ""BPLId"") VALUES (" + Marker(0) + ", " + Marker(0) + ", '1470000113', 'O', 1)", request)
                    && Execute(@"INSERT INTO ""PRQ1"" (""DocEntry"", ""LineNum"", ""ObjType"", ""LineStatus"", ""ItemCode"", ""Dscription"", ""Quantity"", ""OpenQty"", ""WhsCode"", ""UomCode"", ""unitMsr"") VALUES (" + Marker(0) + ", 0, '1470000113', 'O', 'MAT001', 'Cimento 50kg', 8, 8, '01', 'Manual', 'UN')", request));
                AddOn.Instance.OnUi(() =>
                {
                    var quotations = Open<ContractOne.UI.Quotations.QuotationsForm>(() => ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    WhenShown<ContractOne.UI.Quotations.QuotationHeaderForm>(quotations, header =>
                    {
                        filled = quotation =>
                        {
                            PickRequestAndAddF0001(quotation, request);
                            WhenShown<ContractOne.UI.Supply.QuotationBusinessPartnerSearchForm>(quotation, partners =>
                            {
                                Type(partners, "searchTxt", "F0002");
                                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find(partners, "searchTxt"), new object[] { new KeyEventArgs(Keys.Enter) });
                                View(partners, "businessPartnerGrd").SelectRow(0);
                                ((IButtonControl)Find(partners, "OKButton")).PerformClick();
                            });
                            ((IButtonControl)Find(quotation, "AddBusinessParnterButton")).PerformClick();
                            var grid = Display(View(quotation, "QuotationGrid"));
                            // the window on the whole screen, as it asks to be maximised (no window manager does it here): F0001's columns in view
                            quotation.Bounds = Screen.PrimaryScreen.WorkingArea;
                            Pump(500);
                            var band = grid.RectangleToScreen(grid.GetCellDisplayRectangle(grid.Columns["F0001PriceUnit"].Index, -1, false));
                            Input("mousemove " + (band.X + band.Width / 2) + " " + (band.Y + 5) + " click 3");
                            var menu = Find(quotation, "QuotationGrid").ContextMenuStrip;
                            var remove = menu.RectangleToScreen(menu.Items["removeSupplierToolStripMenuItem"].Bounds);
                            Input("mousemove " + (remove.X + remove.Width / 2) + " " + (remove.Y + remove.Height / 2) + " click 1");
                            seen = string.Join(",", grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && c.Name.StartsWith("F000")).Select(c => c.Name));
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
                Assert.That(seen, Is.EqualTo("F0002LineTotalOfAnalysis,F0002PriceAnalysis,F0002PriceUnit,F0002Quantity,F0002Accept"), "the supplier columns shown after F0001's removal");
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
