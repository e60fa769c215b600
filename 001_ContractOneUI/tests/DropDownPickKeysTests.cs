using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.UI.Contracts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Novo, Cliente picked by a click in Tipo de Contrato's list, then a click into Parceiro and C0001
    /// typed with Tab: no key reached the screen (the hidden list kept the keyboard capture Mono gave it on showing). The
    /// clicks and keys are posted to the add-on's own message loop, as the mouse and keyboard give them.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DropDownPickKeysTests
    {
        [Test]
        public void Keys_typed_after_a_pick_from_a_drop_down_list_go_to_the_editor_clicked()
        {
            var entry = Entry(typeof(ContractManagerForm));
            Form manager = null, form = null;
            try
            {
                AddOn.Instance.OnUi(() =>
                {
                    manager = Open<ContractManagerForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    form = Open<ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                    var type = (Obberel.UI.ComboBox)Find(form, "cboContractType");
                    type.ShowPopup();
                    var drop = (ToolStripDropDown)typeof(DevExpress.XtraEditors.PopupBaseEdit).GetField("drop", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(type);
                    var list = (ListBox)((ToolStripControlHost)drop.Items[0]).Control;
                    var item = list.GetItemRectangle(list.Items.Cast<object>().Select(Convert.ToString).ToList().IndexOf("Cliente"));
                    Click(list, item.X + 5, item.Y + item.Height / 2);
                    var card = All(Find(form, "txtCardCode")).OfType<TextBox>().Single();
                    Click(card, 5, card.Height / 2);
                    foreach (var c in "C0001") Post(card, WmChar, c, 1);
                    Post(card, WmKeyDown, (int)Keys.Tab, 1);
                    return true;
                });
                System.Threading.Thread.Sleep(3000);
                var (code, name, left) = AddOn.Instance.OnUi(() =>
                    (Find(form, "txtCardCode").Text, Find(form, "txtCardName").Text, !Find(form, "txtCardCode").Focused));

                Assert.That(new object[] { code, name, left }, Is.EqualTo(new object[] { "C0001", "Loja Alfa Ltda", true }), "Parceiro, its name, focus moved on");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); manager?.Dispose(); return true; });
            }
        }

        internal const int WmKeyDown = 0x100, WmChar = 0x102, WmLButtonDown = 0x201, WmLButtonUp = 0x202;

        internal static void Click(Control control, int x, int y)
        {
            Post(control, WmLButtonDown, 1, y << 16 | x);
            Post(control, WmLButtonUp, 0, y << 16 | x);
        }

        /// <summary>A cell of the lines grid (grdLine): its editor opened, the text typed into it and Tab pressed; the add-on's loop deals them out.</summary>
        internal static bool TypeAndTab(Form form, int row, string field, string text)
        {
            var view = View(form, "grdLine");
            view.FocusedRowHandle = row;
            view.FocusedColumn = view.Columns.ColumnByFieldName(field);
            view.ShowEditor();
            var box = All(form).OfType<TextBox>().Single(b => b.Focused);
            foreach (var c in text) Post(box, WmChar, c, 1);
            Post(box, WmKeyDown, (int)Keys.Tab, 1);
            return true;
        }

        /// <summary>A message queued for the window, as the X server's input comes (Mono's message loop then deals it out).</summary>
        internal static void Post(Control control, int msg, int wParam, int lParam)
        {
            var post = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == "PostMessage" && m.GetParameters().Length == 4 && m.GetParameters()[0].ParameterType == typeof(IntPtr));
            post.Invoke(null, new object[] { control.Handle, Enum.ToObject(post.GetParameters()[1].ParameterType, msg), (IntPtr)wParam, (IntPtr)lParam });
        }
    }
}
