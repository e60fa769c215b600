/*
 * Checks that the Múltiplos Ajustes page, opened from the contract manager of a freshly activated
 * material contract, saves new payment terms and hands them to the contract. The form callback
 * ticks the terms box, types the terms and records the header, the enabled state and the name
 * shown. The test then reads the saved adjustment row and the contract's terms from the database.
 * The contract is made and activated on the UI thread before the page opens, and it is removed in
 * finally with the same tag and company, so a failing assertion leaves no rows behind.
 */
using System.Windows.Forms;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Múltiplos Ajustes: the tick enables the new payment terms, typed and shown by name; OK saves the
    /// adjustment with the contract's terms as the old ones, and the contract takes the new terms on approval. The header names
    /// the contract's company.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class MultipleAdjustmentPageTests
    {
        [Test]
        public void New_payment_terms_ticked_and_typed_become_the_contracts()
        {
            // The header check expects the company name to equal this tag.
            var tag = AdditivePages.Tag("T66M");
            // Company 966101 must match the Remove call in finally and the leading part of the
            // expected '966101/1/-1' row.
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AddMaterialContract(tag, 966101, 2, 100m)));
            bool enabled = false;
            string shown = null, company = null;
            try
            {
                var outcome = AdditivePages.OnManager(contract, "navBarAddMultipleAdjustments", form =>
                {
                    company = Find(form, "txtCompanyName").Text;
                    ((CheckBox)Find(form, "chkPaymentTerms")).Checked = true;
                    enabled = Find(form, "txtNewPaymentTerms").Enabled;
                    // The terms code -1 is what the saved row ends in ('/-1') and what GroupNum
                    // becomes, so the typed value and both expected values must change together.
                    Type(form, "txtNewPaymentTerms", -1);
                    shown = Find(form, "txtNewPaymentTermsName").Text;
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(company, Is.EqualTo(tag), "the header names the contract's company");
                Assert.That(enabled, Is.True, "the tick enables the new terms");
                Assert.That(shown, Is.EqualTo("A vista"), "the new terms' name");
                // The join to the additive reads old company, old terms and new terms as one
                // slash-joined string per row. A single expected row means exactly one adjustment
                // was saved for the contract.
                Assert.That(AdditivePages.Read(@"SELECT m.""OldCompanyId"" || '/' || m.""OldPaymentTerms"" || '/' || m.""NewPaymentTerms"" FROM ""IV_C1_ContractAdditiveMultipleAdjustment"" m JOIN ""IV_C1_ContractAdditive"" a ON a.""Id"" = m.""ContractAdditiveId"" WHERE a.""ContractId"" = " + Marker(0), contract),
                    Is.EqualTo(new[] { "966101/1/-1" }), "the contract's company and terms, the new terms");
                Assert.That(AdditivePages.Read(@"SELECT ""GroupNum"" FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), contract),
                    Is.EqualTo(new[] { "-1" }), "the contract's terms on approval");
            }
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, 966101));
            }
        }
    }
}
