/*
 * Saves one undertaking with country code BR through the data layer, then opens the undertakings
 * list through its menu entry. It focuses that undertaking's grid row, clicks the list's Edit
 * nav-bar item, and reads two things from the edit form that opens: whether the name box is
 * enabled and what the country name box shows. The new form is told apart from forms already open
 * by a snapshot of Application.OpenForms taken before the click. The undertaking is removed in
 * finally, whatever the assertions give.
 */
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.UI.Undertakings;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Empreendimento > Empreendimentos: an undertaking opened for edit from the list can be edited (its
    /// controls were set read-only while the form was still in its starting OK mode), and its country's code, put in by the
    /// screen, shows the country's name (the look-up filled names only for codes typed or picked).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class UndertakingEditModeTests
    {
        private const string Code = "ZZT225";

        [Test]
        public void An_undertaking_opened_for_edit_is_editable_and_names_its_country()
        {
            // The entry is found by its screen type, and Single throws unless exactly one menu
            // entry opens UndertakingListForm.
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(UndertakingListForm));
            // Add runs on the UI thread through OnUi. The id it returns is what both the grid row
            // search and the cleanup look for.
            var id = AddOn.Instance.OnUi(Add);
            try
            {
                // Kept nullable so that if the callback never reaches the edit form, the assertion
                // fails on null instead of passing a default value.
                bool? nameEnabled = null;
                string country = null;
                var outcome = AddOn.Instance.Click(entry.Uid, list =>
                {
                    // The callback returns early for any form other than the list, so the steps
                    // below act only on it.
                    if (!(list is UndertakingListForm)) return;
                    var view = (GridView)list.Controls.Find("gridUndertaking", true).OfType<DevExpress.XtraGrid.GridControl>().Single().MainView;
                    // Scans row handles 0 to RowCount-1 for the row whose Undertaking has the
                    // saved id. Single throws if that row is missing or appears twice, so Edit
                    // acts on the right undertaking.
                    view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => (view.GetRow(h) as Undertaking)?.Id == id);
                    var before = Application.OpenForms.Cast<Form>().ToList();
                    var nav = list.Controls.Find("navBarUndertaking", true).OfType<DevExpress.XtraNavBar.NavBarControl>().Single();
                    nav.Items.Cast<DevExpress.XtraNavBar.NavBarItem>().Single(i => i.Name == "navBarItemEdit").Links.First().PerformClick();
                    // The edit form must be the only UndertakingForm not in the snapshot taken
                    // before the click.
                    var edit = Application.OpenForms.Cast<Form>().Single(f => f is UndertakingForm && !before.Contains(f));
                    nameEnabled = edit.Controls.Find("txtName", true).Single().Enabled;
                    country = edit.Controls.Find("txtCountryName", true).Single().Text;
                    // Disposed here, because only the two values read above are needed and an open
                    // form would stay in Application.OpenForms.
                    edit.Dispose();
                });

                // outcome.ToString() is the failure message, so any errors the click collected
                // show in the report.
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(nameEnabled, Is.True);
                Assert.That(country, Is.EqualTo("Brasil"));
            }
            finally
            {
                // Runs in finally so the saved row is removed even when the click or an assertion
                // fails. The lambda returns true only to give OnUi a result.
                AddOn.Instance.OnUi(() => { DBContractOne.GetByKey<Undertaking>(id).Remove(); return true; });
            }
        }

        /// <summary>
        /// Creates the undertaking with the fixed code ZZT225 and country BR, marks its state New
        /// before Save, and returns the id assigned on save.
        /// </summary>
        private static int Add()
        {
            var undertaking = DBContractOne.CreateObject<Undertaking>();
            undertaking.Code = Code;
            undertaking.Name = "Empreendimento de teste 22.5";
            undertaking.Country = "BR";
            undertaking.StateRecord = Obberel.DI.eState.New;
            undertaking.Save();
            return undertaking.Id;
        }
    }
}
