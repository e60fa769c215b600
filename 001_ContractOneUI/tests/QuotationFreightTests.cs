using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Quotations;
using ContractOne.UI.Supply;
using ContractOne.UI.Supply.Quotations;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Issue 92.1: Cotações > Nova, a request of two lines, its prices typed and its lines ticked, F0001's freight typed (F9),
    /// OK: the lines store their products total and freight share (a new line's recalculation was skipped as if it were
    /// being filled from stored values, and the supplier's window spread no freight), which the purchase orders spread.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class QuotationFreightTests
    {
        private const int Request = 929201;

        [Test]
        public void A_new_quotations_priced_lines_store_their_totals_and_freight_share()
        {
            var entry = Entry(typeof(QuotationsForm));
            Action<Form> filled = null;
            var errors = new System.Collections.Generic.List<string>();
            try
            {
                AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", 'Cotacao 92', 1)", Request)
                    && Execute(@"INSERT INTO ""OPRQ"" (""DocEntry"", ""DocNum"", ""ObjType"", ""DocStatus"", ""BPLId"") VALUES (" + Marker(0) + ", " + Marker(0) + ", '1470000113', 'O', 1)", Request)
                    && Execute(@"INSERT INTO ""PRQ1"" (""DocEntry"", ""LineNum"", ""ObjType"", ""LineStatus"", ""ItemCode"", ""Dscription"", ""Quantity"", ""OpenQty"", ""WhsCode"", ""UomCode"", ""unitMsr"") VALUES ("
                        + Marker(0) + ", 0, '1470000113', 'O', 'MAT001', 'Cimento 50kg', 8, 8, '01', 'Manual', 'UN'), (" + Marker(0) + ", 1, '1470000113', 'O', 'MAT002', 'Tinta branca 18L', 3, 3, '01', 'Manual', 'UN')", Request));
                AddOn.Instance.OnUi(() =>
                {
                    var quotations = Open<QuotationsForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    WhenShown<QuotationHeaderForm>(quotations, header =>
                    {
                        filled = quotation =>
                        {
                            WhenShown<QuotationRequestSboSearchForm>(quotation, search =>
                            {
                                ((IButtonControl)Find(search, "SearchButton")).PerformClick();
                                Pump(1000);
                                var requests = View(search, "RequestGrid");
                                requests.ClearSelection();
                                foreach (var h in Enumerable.Range(0, requests.RowCount).Where(h => Convert.ToInt32(requests.GetRowCellValue(h, "DocNum")) == Request && Convert.ToInt32(requests.GetRowCellValue(h, "CompanyId")) == Request)) requests.SelectRow(h);
                                ((IButtonControl)Find(search, "OKButton")).PerformClick();
                            });
                            ((IButtonControl)Find(quotation, "NewItemButton")).PerformClick();
                            WhenShown<QuotationBusinessPartnerSearchForm>(quotation, partners =>
                            {
                                Type(partners, "searchTxt", "F0001");
                                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Find(partners, "searchTxt"), new object[] { new KeyEventArgs(Keys.Enter) });
                                View(partners, "businessPartnerGrd").SelectRow(0);
                                ((IButtonControl)Find(partners, "OKButton")).PerformClick();
                            });
                            ((IButtonControl)Find(quotation, "AddBusinessParnterButton")).PerformClick();
                            var prices = View(quotation, "QuotationGrid");
                            foreach (var (item, price) in new[] { ("MAT001", 25m), ("MAT002", 80m) })
                            {
                                var row = Enumerable.Range(0, prices.RowCount).Single(h => Convert.ToString(prices.GetRowCellValue(h, "ItemCode")) == item);
                                Screens.Click(prices, row, "F0001PriceUnit");
                                if (prices.ActiveEditor == null) Screens.Click(prices, row, "F0001PriceUnit"); // the first click focused the cell
                                prices.ActiveEditor.EditValue = price;
                                prices.CloseEditor();
                                Screens.Click(prices, row, "F0001Accept");
                            }
                            prices.FocusedColumn = prices.Columns.ColumnByFieldName("F0001PriceUnit");
                            WhenShown<QuotationSupplierDataForm>(quotation, data =>
                            {
                                Type(data, "txtFreightValue", "35.5");
                                ((IButtonControl)Find(data, "cmdOk")).PerformClick();
                            });
                            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(quotation, new object[] { new KeyEventArgs(Keys.F9) });
                            ((IButtonControl)Find(quotation, "OKButton")).PerformClick();
                        };
                        ((IButtonControl)Find(header, "cmdOk")).PerformClick();
                    });
                    BeforeWatcher(() =>
                    {
                        var modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                        AnswerMessageBox(modal);
                        if (modal is QuotationForm shown && filled != null) { var fill = filled; filled = null; shown.BeginInvoke((Action)(() => fill(shown))); }
                        if (modal?.GetType().Name == "MessageExceptionForm") { errors.Add(string.Join(" ", All(modal).Select(c => c.Text))); modal.Close(); }
                        return modal == null;
                    }, () => Nav(quotations, "NewQuotationNavBarItem"));
                    quotations.Dispose();
                    return true;
                });
                Assert.That(Names(@"SELECT S.""ItemCode"" || ' ' || S.""ProductsTotalValue"" || ' ' || S.""FreightProrated"" FROM ""IV_C1_QuotationSupplierLine"" S JOIN ""IV_C1_QuotationLine"" L ON L.""Id"" = S.""QuotationLineId""
                    WHERE L.""DocEntry"" = " + Marker(0) + @" ORDER BY S.""ItemCode""", Request), Is.EqualTo(new[] { "MAT001 200.000000 16.136364", "MAT002 240.000000 19.363636" }), string.Join(" // ", errors));
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    foreach (var id in Rows(@"SELECT ""QuotationId"" FROM ""IV_C1_QuotationLine"" WHERE ""DocEntry"" = " + Marker(0), Request).Select(Convert.ToInt32).Distinct().ToList())
                    {
                        foreach (var table in new[] { "IV_C1_QuotationSupplierLine", "IV_C1_QuotationLineItens", "IV_C1_QuotationSupplier", "IV_C1_QuotationLine" }) Execute($@"DELETE FROM ""{table}"" WHERE ""QuotationId"" = " + Marker(0), id);
                        Execute(@"DELETE FROM ""IV_C1_Quotation"" WHERE ""Id"" = " + Marker(0), id);
                    }
                    return Execute(@"DELETE FROM ""PRQ1"" WHERE ""DocEntry"" = " + Marker(0), Request) && Execute(@"DELETE FROM ""OPRQ"" WHERE ""DocEntry"" = " + Marker(0), Request)
                        && Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), Request);
                });
            }
        }
    }
}
