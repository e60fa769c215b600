using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Settings;
using DevExpress.XtraEditors;
using NUnit.Framework;
using static ContractOne.UI.Tests.DropDownPickKeysTests;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Parâmetros Gerais, an item of 'Tipo de informativo de venda padrão' (a combo with no text box) clicked: the
    /// value was taken but no control had the focus, so Tab went nowhere. The click and Tab are posted to the add-on's own loop.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class HiddenTextComboFocusTests
    {
        [Test]
        public void After_a_pick_from_a_combo_with_no_text_box_it_has_the_focus_and_Tab_goes_on()
        {
            var entry = Entry(typeof(SettingForm));
            Form form = null;
            try
            {
                var held = AddOn.Instance.OnUi(() =>
                {
                    form = Open<SettingForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    var combo = (PopupBaseEdit)Find(form, "cboProductSaleReportType");
                    var list = (ListBox)ShowDrop(combo);
                    var item = list.GetItemRectangle(list.Items.Count - 1);
                    Click(list, item.X + 5, item.Y + item.Height / 2);
                    Pump(1000);
                    Post(combo, WmKeyDown, (int)Keys.Tab, 1);
                    return combo.Focused;
                });
                System.Threading.Thread.Sleep(2000);
                var left = AddOn.Instance.OnUi(() => !Find(form, "cboProductSaleReportType").Focused && form.ContainsFocus);

                Assert.That(new[] { held, left }, Is.EqualTo(new[] { true, true }), "the combo had the focus after the pick, Tab moved it on");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); return true; });
            }
        }

        /// <summary>Contratos > Novo, Moeda (no text box) shows its item; Alt+Down with the focus on it opens its list.</summary>
        [Test]
        public void A_combo_with_no_text_box_shows_its_item_and_Alt_Down_opens_its_list() => OnNewContract(form =>
        {
            AddOn.Instance.OnUi(() => { form.Activate(); return ((PopupBaseEdit)Find(form, "cboCurrency")).Focus(); });
            System.Threading.Thread.Sleep(500);
            KeyboardKeys(() => Find(form, "cboCurrency"), "alt+Down");
            System.Threading.Thread.Sleep(2000);
            var (shown, open) = AddOn.Instance.OnUi(() => (All(Find(form, "cboCurrency")).OfType<TextBox>().FirstOrDefault(b => b.Visible)?.Text, ((PopupBaseEdit)Find(form, "cboCurrency")).IsPopupOpen));

            Assert.That(new object[] { shown, open }, Is.EqualTo(new object[] { "Real", true }), "Moeda shows R$ by its name, Alt+Down opened its list");
        });
    }
}
