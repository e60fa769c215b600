using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.UI.Contracts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using NUnit.Framework;
using static ContractOne.UI.Tests.DropDownPickKeysTests;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// The keys typed after leaving a grid cell's editor reach the control that has the focus: Contratos > Novo, a click into
    /// Nº Alternativo after SRV001 typed in a line left no control with the focus (the keys typed next were lost);
    /// Classificações, Enter after the type picked from a new line's list left no cell (the list closed, nothing had the
    /// focus). Clicks and keys are posted to the add-on's own message loop, the keys to the control that has the focus.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class CellEditorLeaveKeysTests
    {
        [Test]
        public void Keys_typed_after_a_click_from_a_line_cell_into_a_header_box_go_to_the_box()
        {
            var entry = Entry(typeof(ContractManagerForm));
            Form manager = null, form = null;
            try
            {
                AddOn.Instance.OnUi(() =>
                {
                    manager = Open<ContractManagerForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    form = Open<ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                    ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select(2);
                    var lines = View(form, "grdLine");
                    lines.FocusedRowHandle = GridControl.NewItemRowHandle;
                    lines.FocusedColumn = lines.Columns.ColumnByFieldName("ItemCode");
                    lines.ShowEditor();
                    TypeKeys(form, "SRV001");
                    var box = All(Find(form, "txtAlternateNumber")).OfType<TextBox>().Single();
                    Click(box, 5, box.Height / 2);
                    return true;
                });
                Settle(() => TypeKeys(form, "zzt7"));
                var typed = AddOn.Instance.OnUi(() => Find(form, "txtAlternateNumber").Text + "/" + View(form, "grdLine").GetRowCellValue(0, "ItemCode"));

                Assert.That(typed, Is.EqualTo("zzt7/SRV001"), "Nº Alternativo typed after the click, the line's item kept");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); manager?.Dispose(); return true; });
            }
        }

        [Test]
        public void Enter_after_the_type_picked_on_a_new_line_leaves_its_cell_with_the_type()
        {
            var entry = Entry(typeof(ClassificationForm));
            Form form = null;
            try
            {
                AddOn.Instance.OnUi(() =>
                {
                    form = Open<ClassificationForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    var view = View(form, "grdClassification");
                    view.FocusedRowHandle = GridControl.NewItemRowHandle;
                    view.FocusedColumn = view.Columns.ColumnByFieldName(Classification.FieldsName.Name);
                    view.ShowEditor();
                    TypeKeys(form, "zzt clk");
                    Post(Focused(form), WmKeyDown, (int)Keys.Tab, 1);
                    return true;
                });
                Settle(() =>
                {
                    var view = View(form, "grdClassification");
                    view.ShowEditor();
                    var type = (PopupBaseEdit)view.ActiveEditor;
                    type.ShowPopup();
                    var drop = (ToolStripDropDown)typeof(PopupBaseEdit).GetField("drop", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(type);
                    var list = (ListBox)((ToolStripControlHost)drop.Items[0]).Control;
                    var item = list.GetItemRectangle(list.Items.Cast<object>().Select(Convert.ToString).ToList().IndexOf("venda"));
                    Click(list, item.X + 5, item.Y + item.Height / 2);
                });
                Settle(() => { var focused = Focused(form); if (focused != null) Post(focused, WmKeyDown, (int)Keys.Enter, 1); });
                var line = AddOn.Instance.OnUi(() =>
                {
                    var view = View(form, "grdClassification");
                    var h = Enumerable.Range(0, view.RowCount).Single(r => Convert.ToString(view.GetRowCellValue(r, Classification.FieldsName.Name)) == "zzt clk");
                    return view.GetRowCellValue(h, Classification.FieldsName.TypeId) + "/" + view.IsEditing;
                });

                Assert.That(line, Is.EqualTo((int)ClassificationTypeEnum.Sale + "/False"), "the new line's type picked, its cell left by Enter");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); return true; });
            }
        }

        /// <summary>The work posted last is dealt out by the add-on's loop before the next is posted.</summary>
        private static void Settle(Action next)
        {
            System.Threading.Thread.Sleep(2000);
            AddOn.Instance.OnUi(() => { next(); return true; });
        }

        /// <summary>The innermost control that has the focus (none: what is typed is lost).</summary>
        private static Control Focused(Form form) => All(form).LastOrDefault(c => c.Focused && !All(c).Any(x => x.Focused));

        private static void TypeKeys(Form form, string text) { foreach (var c in text) { var focused = Focused(form); if (focused != null) Post(focused, WmChar, c, 1); } }
    }
}
