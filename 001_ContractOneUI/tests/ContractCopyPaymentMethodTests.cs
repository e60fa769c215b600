/*
 * Saves a provider contract for F0001 and sets its payment method to TED. It then copies the
 * contract twice through the copy wizard of a new contract, reading the payment method the copy
 * shows. The first copy runs while F0001 has no CRD2 entry for TED, the second after one is
 * inserted. The finally deletes that CRD2 row and the contract.
 */
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Novo, 'Copiar de: > Contrato': the base contract's payment method comes to the copy only when the partner
    /// copied to has it among its payment methods.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractCopyPaymentMethodTests
    {
        [Test]
        public void A_payment_method_the_partner_lacks_is_not_copied_one_it_has_is()
        {
            var tag = AdditivePages.Tag("T27P");
            var source = AddOn.Instance.OnUi(() => AdditivePages.AddProviderContract(tag, 979027));
            try
            {
                // PaymentMethod is set in the table after the service save.
                AddOn.Instance.OnUi(() => Execute(@"UPDATE ""IV_C1_Contract"" SET ""PaymentMethod"" = 'TED' WHERE ""Id"" = " + Marker(0), source.Id));
                Assert.That(CopiedPaymentMethod(source), Is.Empty, "F0001 has no payment method of its own");
                // The partner's payment methods are rows of CRD2 by card code, so this row gives
                // F0001 the TED method.
                AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""CRD2"" (""CardCode"", ""PymCode"") VALUES ('F0001', 'TED')"));
                Assert.That(CopiedPaymentMethod(source), Is.EqualTo("TED"), "F0001 has TED");
            }
            finally
            {
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""CRD2"" WHERE ""CardCode"" = 'F0001' AND ""PymCode"" = 'TED'"));
                AddOn.Instance.OnUi(() => AdditivePages.Remove(source.Id, tag, 979027));
            }
        }

        /// <summary>The source copied to its own partner (F0001) through the wizard: the payment method the new contract shows.</summary>
        private static string CopiedPaymentMethod(Contract source)
        {
            string shown = null;
            OnNewContract(form => shown = AddOn.Instance.OnUi(() =>
            {
                ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select((int)ContractTypeEnum.Provider);
                // The copy bar item is a private field of ContractForm, reached by reflection and
                // clicked below.
                var copy = typeof(Contracts.ContractForm).GetField("barButtonContractCopy", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                BeforeWatcher(() =>
                {
                    // While the wizard is not the modal window the callback returns true. Once the
                    // wizard is modal, its pages are driven only after Next is visible, and the
                    // callback then returns false.
                    if (!(Modal() is Contracts.ContractCopyWizard wizard)) return true;
                    var next = ((DevExpress.XtraWizard.WizardControl)Find(wizard, "wizardControl1")).NextButton;
                    if (!next.Visible) return false;
                    // The wizard takes the source contract id, then its classification, then every
                    // line selected. Each page is left with Next, and Finalizar ends it.
                    Type(wizard, "txtContractId", source.Id);
                    next.PerformClick();
                    Type(wizard, "txtClassificationId", source.ClassificationId);
                    next.PerformClick();
                    View(wizard, "gridLine").SelectAll();
                    next.PerformClick();
                    All(wizard).OfType<Button>().Single(b => b.Visible && b.Text == "&Finalizar").PerformClick();
                    return false;
                }, () => ((DevExpress.XtraBars.BarItem)copy).PerformClick());
                Pump(300);
                // The result is the card code and payment code joined by a colon, e.g. F0001:TED.
                return Find(form, "txtCardCode").Text + ":" + Find(form, "editTextPaymentMethodCode").Text;
            }));
            // The F0001 prefix shows the copy took place; the rest is the payment code. When none
            // was copied the text is "F0001:", so the result is an empty string.
            Assert.That(shown, Does.StartWith("F0001:"), "the copy made");
            return shown.Substring("F0001:".Length);
        }
    }
}
