using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.UI.Contracts;
using DevExpress.XtraEditors;
using NUnit.Framework;
using static ContractOne.UI.Tests.DropDownPickKeysTests;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Issue 75.1: Contratos > Novo, Tipo de Contrato's list closed with Esc left no control with the keys (the drop closed
    /// itself, the editor never took the keys back: Tab went nowhere). Esc is posted to the add-on's own message loop, as the keyboard gives it.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DropEscapeKeysTests
    {
        [Test]
        public void Esc_on_an_open_list_closes_it_and_the_editor_keeps_the_keys()
        {
            var entry = Entry(typeof(ContractManagerForm));
            Form manager = null, form = null;
            try
            {
                AddOn.Instance.OnUi(() =>
                {
                    manager = Open<ContractManagerForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    form = Open<ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                    var type = (PopupBaseEdit)Find(form, "cboContractType");
                    type.ShowPopup();
                    var drop = (ToolStripDropDown)typeof(PopupBaseEdit).GetField("drop", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(type);
                    Post(((ToolStripControlHost)drop.Items[0]).Control, WmKeyDown, (int)Keys.Escape, 1);
                    return true;
                });
                System.Threading.Thread.Sleep(2000);
                var (open, held) = AddOn.Instance.OnUi(() =>
                {
                    var type = (PopupBaseEdit)Find(form, "cboContractType");
                    Post(All(type).OfType<TextBox>().Single(), WmKeyDown, (int)Keys.Tab, 1);
                    return (type.IsPopupOpen, type.Focused);
                });
                System.Threading.Thread.Sleep(2000);
                var left = AddOn.Instance.OnUi(() => !Find(form, "cboContractType").Focused && form.ContainsFocus);

                Assert.That(new[] { open, held, left }, Is.EqualTo(new[] { false, true, true }), "the list closed, Tipo de Contrato kept the focus, Tab moved it on");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); manager?.Dispose(); return true; });
            }
        }
    }
}
