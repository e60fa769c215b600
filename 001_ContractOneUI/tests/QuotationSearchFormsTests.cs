/*
 * Checks two of the quotation's search windows. The first test opens a new quotation for company
 * 971401, searches for F0001 in Novo PN and reads the first row's foreign-name cell, then cancels
 * both windows. The second test builds the request search window directly, presses Limpar and
 * reads the company box, which must still show the company given to the constructor.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>The quotation's search windows. Novo PN's foreign-name column shows the partner's foreign name; Limpar in Novo Item keeps the quotation's company.</summary>
    [TestFixture, NonParallelizable]
    public class QuotationSearchFormsTests
    {
        [Test]
        public void The_foreign_name_column_of_the_partner_search_shows_the_foreign_name()
        {
            string shown = null;
            OnNewQuotation(971401, quotation =>
            {
                // The handler is registered before the click that opens the partner window, so it
                // is in place when that window shows.
                WhenShown<ContractOne.UI.Supply.QuotationBusinessPartnerSearchForm>(quotation, partners =>
                {
                    Type(partners, "searchTxt", "F0001");
                    // OnKeyDown is protected, so Enter is raised through reflection, running the
                    // search as the key would.
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find(partners, "searchTxt"), new object[] { new KeyEventArgs(Keys.Enter) });
                    var view = View(partners, "businessPartnerGrd");
                    // The column is found by its caption, not by its field name. Single throws if
                    // no column, or more than one, has that caption.
                    shown = view.GetRowCellDisplayText(0, view.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Single(c => c.Caption == Obberel.DI.B1.BusinessPartners.BusinessPartner.Description.CardFName));
                    ((IButtonControl)Find(partners, "cancelButton")).PerformClick();
                });
                ((IButtonControl)Find(quotation, "AddBusinessParnterButton")).PerformClick();
                ((IButtonControl)Find(quotation, "cancelButton")).PerformClick();
            });
            Assert.That(shown, Is.EqualTo("Gama"), "F0001's foreign name");
        }

        [Test]
        public void Limpar_in_the_request_search_keeps_the_quotations_company()
        {
            var company = AddOn.Instance.OnUi(() =>
            {
                // The second constructor argument, 1, is the company that txtCompanyId must keep
                // after Limpar.
                using (var search = new ContractOne.UI.Supply.Quotations.QuotationRequestSboSearchForm(0, 1))
                {
                    search.Show();
                    ((IButtonControl)Find(search, "buttonCleanFilters")).PerformClick();
                    // The text is read inside the using block, before the window is disposed.
                    return Find(search, "txtCompanyId").Text;
                }
            });
            Assert.That(company, Is.EqualTo("1"), "the quotation's company after Limpar");
        }
    }
}
