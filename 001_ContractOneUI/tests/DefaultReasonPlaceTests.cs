/*
 * Adds a default reason through the data layer, opens the Motivos Padrões list through its menu
 * entry, focuses the reason's grid row and presses btnEdit. The first test reads the place caption
 * in the edit window, renames the reason and presses OK, then checks the stored text. The second
 * first inserts an installment that uses the reason and expects no edit window to open. Both tests
 * remove what they added in finally blocks.
 */
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.DefaultReasons;
using ContractOne.UI.Settings.DefaultReasons;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Configuração > Motivos Padrões: a reason opened for edit shows its place by its caption (Obberel.UI's
    /// ComboBox.Select with the place's enum) and its OK saves it (ComboBox.Selected finds the place); one that an
    /// installment discount uses is not opened for edit.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DefaultReasonPlaceTests
    {
        /// <summary>
        /// Text of the test's reason; the edit appends " editado", so a stored value with that
        /// suffix shows the save went through.
        /// </summary>
        private const string Reason = "zzt motivo 22.2";

        [Test]
        public void A_reason_opened_for_edit_shows_its_place_and_saves()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(DefaultReasonsForm));
            var id = AddOn.Instance.OnUi(Add);
            try
            {
                string place = null;
                var outcome = AddOn.Instance.Click(entry.Uid, list =>
                {
                    if (!(list is DefaultReasonsForm)) return;
                    var view = (GridView)list.Controls.Find("gridDefaultReason", true).OfType<DevExpress.XtraGrid.GridControl>().Single().MainView;
                    // Rows are matched by the DefaultReason bound to them; Single fails if the
                    // added reason is absent or listed twice.
                    view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => (view.GetRow(h) as DefaultReason)?.Id == id);
                    // The forms open before the click are recorded, so the window opened by
                    // btnEdit is found as the only new DefaultReasonForm.
                    var before = Application.OpenForms.Cast<Form>().ToList();
                    ((IButtonControl)list.Controls.Find("btnEdit", true).Single()).PerformClick();
                    var edit = Application.OpenForms.Cast<Form>().Single(f => f is DefaultReasonForm && !before.Contains(f));
                    place = edit.Controls.Find("cboPlace", true).Single().Text;
                    edit.Controls.Find("txtReason", true).Single().Text = Reason + " editado";
                    ((IButtonControl)edit.Controls.Find("cmdOk", true).Single()).PerformClick();
                    edit.Dispose();
                });

                // Errors gathered by Click while the screen ran; the outcome's text becomes the
                // failure message.
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // The caption expected is the one for DisagreementCreate, the place the
                // parameterless Add gives the reason.
                Assert.That(place, Is.EqualTo(DefaultReasonPlace.EnumDescription.DisagreementCreate));
                Assert.That(AddOn.Instance.OnUi(() => DBContractOne.GetByKey<DefaultReason>(id).Reason), Is.EqualTo(Reason + " editado"));
            }
            finally
            {
                AddOn.Instance.OnUi(() => { DBContractOne.GetByKey<DefaultReason>(id).Remove(); return true; });
            }
        }

        [Test]
        public void A_reason_an_installment_discount_uses_is_not_opened_for_edit()
        {
            // Fixed id of the installment row inserted to use the reason; it is deleted before the
            // reason in finally.
            const int installmentId = 991039;
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(DefaultReasonsForm));
            var id = AddOn.Instance.OnUi(() => Add(DefaultReasonPlaceEnum.DiscountContractInstallments));
            // Only Id and DiscountContractInstallment are set; the latter holds the new reason's
            // id.
            AddOn.Instance.OnUi(() => ScreenTestHelpers.Execute(@"INSERT INTO ""IV_C1_Installment"" (""Id"", ""DiscountContractInstallment"") VALUES ("
                                                             + ScreenTestHelpers.Marker(0) + ", " + ScreenTestHelpers.Marker(1) + ")", installmentId, id));
            try
            {
                // Starts true, so the assert also fails if the callback never reached the list
                // form.
                var edited = true;
                AddOn.Instance.Click(entry.Uid, list =>
                {
                    if (!(list is DefaultReasonsForm)) return;
                    var view = (GridView)list.Controls.Find("gridDefaultReason", true).OfType<DevExpress.XtraGrid.GridControl>().Single().MainView;
                    view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => (view.GetRow(h) as DefaultReason)?.Id == id);
                    var before = Application.OpenForms.Cast<Form>().ToList();
                    ((IButtonControl)list.Controls.Find("btnEdit", true).Single()).PerformClick();
                    // SingleOrDefault yields null when no new edit window opened, and that is the
                    // case the test expects.
                    var edit = Application.OpenForms.Cast<Form>().SingleOrDefault(f => f is DefaultReasonForm && !before.Contains(f));
                    edited = edit != null;
                    edit?.Dispose();
                });

                Assert.That(edited, Is.False);
            }
            finally
            {
                // The installment row is deleted before the reason that it refers to.
                AddOn.Instance.OnUi(() => ScreenTestHelpers.Execute(@"DELETE FROM ""IV_C1_Installment"" WHERE ""Id"" = " + ScreenTestHelpers.Marker(0), installmentId));
                AddOn.Instance.OnUi(() => { DBContractOne.GetByKey<DefaultReason>(id).Remove(); return true; });
            }
        }

        private static int Add() => Add(DefaultReasonPlaceEnum.DisagreementCreate);

        private static int Add(DefaultReasonPlaceEnum place)
        {
            var reason = DBContractOne.CreateObject<DefaultReason>();
            reason.PlaceEnum = place;
            reason.Reason = Reason;
            // The record is marked New before Save, and its Id is read once Save has run.
            reason.StateRecord = Obberel.DI.eState.New;
            reason.Save();
            return reason.Id;
        }
    }
}
