using System.Linq;
using ContractOne.UI.Contracts.Patrimony;
using NUnit.Framework;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Relatórios/Consultas > Consulta de Patrimônios: the status combo, filled by Obberel.UI's
    /// FillValuesBy with no value given, opens on its first entry, so the search filters no status (it passed -1 and
    /// listed nothing).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class AssetSearchStatusTests
    {
        [Test]
        public void The_asset_search_opens_with_its_status_on_the_first_entry()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(SearchPatrimonyForm));
            int index = -2;
            var outcome = AddOn.Instance.Click(entry.Uid, form =>
            {
                if (form is SearchPatrimonyForm) index = ((Obberel.UI.ComboBox)form.Controls.Find("cboStatus", true).Single()).SelectedIndex;
            });

            Assert.That(outcome.Opens(typeof(SearchPatrimonyForm)), outcome.ToString());
            Assert.That(index, Is.EqualTo(0));
        }

        /// <summary>A customer typed as the filter, Listar: the serials' half of the query reads OSRI's CardCode (the database stand-in's OSRI lacked it: an SQL error).</summary>
        [Test]
        public void The_asset_search_lists_by_customer()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(SearchPatrimonyForm));
            var outcome = AddOn.Instance.Click(entry.Uid, form =>
            {
                if (!(form is SearchPatrimonyForm)) return;
                ScreenTestHelpers.Type(form, "txtCardCode", "C0001");
                ((System.Windows.Forms.IButtonControl)ScreenTestHelpers.Find(form, "cmdList")).PerformClick();
                ScreenTestHelpers.Pump(500);
            });

            Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
        }
    }
}
