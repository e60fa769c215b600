/*
 * Opens Reajuste de Contrato from its menu entry and checks that the Reajustar button is usable on
 * the opening tab but not on the readjusted items' tab. Both tab states are read inside the click
 * callback and asserted after it.
 */
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Contracts;
using DevExpress.XtraTab;
using NUnit.Framework;

namespace ContractOne.UI.Tests
{
    /// <summary>Reajuste de Contrato, opened from its menu, offers its Reajustar button on the "Itens com reajuste" tab.</summary>
    [TestFixture, NonParallelizable]
    public class ContractReadjustmentTests
    {
        [Test]
        public void Reajustar_is_reachable_on_the_items_to_readjust_tab()
        {
            // Single throws unless exactly one menu entry opens this form.
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(ContractReadjustmentForm));
            string tab = null, text = null;
            // usableOnReadjusted starts true, so its False assertion passes only if the callback
            // actually read the button on the second tab.
            bool usable = false, usableOnReadjusted = true;
            var outcome = AddOn.Instance.Click(entry.Uid, form =>
            {
                if (!(form is ContractReadjustmentForm)) return;
                // Find with true searches all nested controls. Single requires exactly one control
                // of that name.
                var tabs = (XtraTabControl)form.Controls.Find("tabControl", true).Single();
                var button = (Control)form.Controls.Find("btnReadjustment", true).Single();
                tab = tabs.SelectedTabPage.Name;
                text = button.Text;
                // CanSelect is false when the button is hidden or disabled, so a single check
                // covers both.
                usable = button.CanSelect;
                // The same button is checked again after switching to the readjusted items' tab.
                tabs.SelectedTabPage = tabs.TabPages.Cast<XtraTabPage>().Single(p => p.Name == "tabPageReadjuteds");
                usableOnReadjusted = button.CanSelect;
            });

            Assert.That(outcome.Opens(typeof(ContractReadjustmentForm)), outcome.ToString());
            Assert.That(tab, Is.EqualTo("tabPageReadjustment"));
            Assert.That(text, Is.EqualTo("Reajustar"));
            Assert.That(usable, Is.True, "visible and enabled on the items-to-readjust tab");
            Assert.That(usableOnReadjusted, Is.False, "the readjusted items' tab readjusts nothing");
        }
    }
}
