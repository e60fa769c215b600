using System.Linq;
using ContractOne.UI.Billings;
using NUnit.Framework;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Faturamento > Faturamento Padrão: the status combo, filled by Obberel.UI's FillValues with no value given, opens
    /// on its first entry, so the Faturar list filters no extra status (it passed -1, the query ANDed a PaymentProvisioned
    /// group and listed nothing).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class BillingFilterStatusTests
    {
        [Test]
        public void Standard_billing_opens_with_its_status_on_the_first_entry()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Path.EndsWith("Faturamento Padrão"));
            int index = -2;
            var outcome = AddOn.Instance.Click(entry.Uid, form =>
            {
                if (form is BillingForm) index = ((Obberel.UI.ComboBox)form.Controls.Find("cboStatus", true).Single()).SelectedIndex;
            });

            Assert.That(outcome.Opens(typeof(BillingForm)), outcome.ToString());
            Assert.That(index, Is.EqualTo(0));
        }
    }
}
