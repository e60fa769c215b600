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
    /// Issue 75.2: Parâmetros Gerais, an item of 'Tipo de informativo de venda padrão' (a combo with no text box) clicked: the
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
    }
}
