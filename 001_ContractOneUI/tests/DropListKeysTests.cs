using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ContractOne.UI.Settings;
using DevExpress.XtraEditors;
using NUnit.Framework;
using static ContractOne.UI.Tests.DropDownPickKeysTests;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Keys on Contratos > Novo's open drops, posted to the add-on's own message loop as the keyboard gives them: an open list
    /// took no arrow key (Índice Financeiro > Novo, Categoria: Down, Down, Enter left item 0; the drop holding Mono's keyboard
    /// capture ate the keys the list needs), the first Down on a list with no value skipped its first item, Enter on the
    /// calendar did nothing, Alt+Down moved the focus on instead of opening the list, and a list closed with Esc left no
    /// control with the keys (the drop closed itself, the editor never took the keys back: Tab went nowhere).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DropListKeysTests
    {
        [Test]
        public void Down_Down_Enter_on_an_open_list_takes_the_item_two_below() => OnNewContract(form =>
        {
            var wanted = AddOn.Instance.OnUi(() =>
            {
                var list = (ListBox)ShowDrop((PopupBaseEdit)Find(form, "cboContractType"));
                foreach (var key in new[] { Keys.Down, Keys.Down, Keys.Enter }) Post(list, WmKeyDown, (int)key, 1);
                return Convert.ToString(list.Items[list.SelectedIndex + 2]);
            });
            Thread.Sleep(2000);
            var (text, open) = AddOn.Instance.OnUi(() => { var type = (PopupBaseEdit)Find(form, "cboContractType"); return (type.Text, type.IsPopupOpen); });

            Assert.That(new object[] { text, open }, Is.EqualTo(new object[] { wanted, false }), "Tipo de Contrato took the item two below, the list closed");
        });

        /// <summary>A list opened on a cell with no value: Down, Enter takes the first item (Down went to the second). A new line's Utilização.</summary>
        [Test]
        public void Down_Enter_on_the_open_list_of_a_cell_with_no_value_takes_the_first_item() => OnNewContract(form =>
        {
            var wanted = AddOn.Instance.OnUi(() =>
            {
                var view = View(form, "grdLine");
                PickedLookUpCellTests.Focus(view, DevExpress.XtraGrid.GridControl.NewItemRowHandle, "UsageId");
                view.ShowEditor();
                var list = (ListBox)ShowDrop((PopupBaseEdit)view.ActiveEditor);
                foreach (var key in new[] { Keys.Down, Keys.Enter }) Post(list, WmKeyDown, (int)key, 1);
                return Convert.ToString(list.Items[0]);
            });
            Thread.Sleep(2000);
            var text = AddOn.Instance.OnUi(() => View(form, "grdLine").ActiveEditor?.Text);

            Assert.That(text, Is.EqualTo(wanted), "Utilização took the first item");
        });

        /// <summary>Data de Conclusão's calendar: Right, Enter takes the day after the one shown.</summary>
        [Test]
        public void Right_Enter_on_an_open_calendar_takes_the_next_day() => OnNewContract(form =>
        {
            var wanted = AddOn.Instance.OnUi(() =>
            {
                var calendar = (MonthCalendar)ShowDrop((PopupBaseEdit)Find(form, "txtDateConclusion"));
                foreach (var key in new[] { Keys.Right, Keys.Enter }) Post(calendar, WmKeyDown, (int)key, 1);
                return (object)calendar.SelectionStart.Date.AddDays(1);
            });
            Thread.Sleep(2000);
            var (value, open) = AddOn.Instance.OnUi(() => { var date = (DateEdit)Find(form, "txtDateConclusion"); return (date.EditValue, date.IsPopupOpen); });

            Assert.That(new[] { value, open }, Is.EqualTo(new[] { wanted, false }), "Data de Conclusão took the next day, the calendar closed");
        });

        /// <summary>Alt+Down in Tipo de Contrato's box opens its list. Real keys: the modifier is the X server's.</summary>
        [Test]
        public void Alt_Down_in_a_combo_opens_its_list() => OnNewContract(form =>
        {
            AddOn.Instance.OnUi(() => { form.Activate(); return ((PopupBaseEdit)Find(form, "cboContractType")).Focus(); });
            Thread.Sleep(500);
            KeyboardKeys(() => Find(form, "cboContractType"), "alt+Down");
            Thread.Sleep(2000);
            var open = AddOn.Instance.OnUi(() => ((PopupBaseEdit)Find(form, "cboContractType")).IsPopupOpen);

            Assert.That(open, Is.True, "Tipo de Contrato's list open");
        });

        /// <summary>A new line's Utilização list closed by a click on the grid's scroll bar, which takes no focus: the hidden list kept the focus, Down, Down, Enter picked from it unseen.</summary>
        [Test]
        public void A_cell_list_closed_by_a_click_on_the_grid_scroll_bar_holds_no_keys() => OnNewContract(form =>
        {
            var list = AddOn.Instance.OnUi(() =>
            {
                var view = View(form, "grdLine");
                PickedLookUpCellTests.Focus(view, DevExpress.XtraGrid.GridControl.NewItemRowHandle, "UsageId");
                view.ShowEditor();
                var shown = ShowDrop((PopupBaseEdit)view.ActiveEditor);
                var bar = All(Display(view)).OfType<HScrollBar>().Single();
                Click(bar, bar.Width / 2, bar.Height / 2);
                return shown;
            });
            Thread.Sleep(2000);
            var (open, held) = AddOn.Instance.OnUi(() => (((PopupBaseEdit)View(form, "grdLine").ActiveEditor)?.IsPopupOpen == true, list.ContainsFocus));

            Assert.That(new object[] { open, held }, Is.EqualTo(new object[] { false, false }), "the list closed, holding no keys");
        });

        /// <summary>Parâmetros Gerais > Fornecedor, 'Item de frete' lists none (the company has no purchase-only non-stock item): Down on its open list threw from ListBox.SelectedIndex and ended the add-on.</summary>
        [Test]
        public void Down_on_an_open_list_with_no_item_does_nothing()
        {
            var entry = Entry(typeof(SettingForm));
            Form form = null;
            try
            {
                var count = AddOn.Instance.OnUi(() =>
                {
                    form = Open<SettingForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    ((DevExpress.XtraTab.XtraTabControl)Find(form, "tabSetting")).SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)Find(form, "pageProvider");
                    var list = (ListBox)ShowDrop((PopupBaseEdit)Find(form, "comboBoxFreightItem"));
                    Post(list, WmKeyDown, (int)Keys.Down, 1);
                    return list.Items.Count;
                });
                Thread.Sleep(2000);
                var open = AddOn.Instance.OnUi(() => ((PopupBaseEdit)Find(form, "comboBoxFreightItem")).IsPopupOpen, 20);

                Assert.That(new object[] { count, open }, Is.EqualTo(new object[] { 0, true }), "Item de frete's empty list still open after Down, the add-on up");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); return true; }, 20);
            }
        }

        /// <summary>Parâmetros Gerais > Fornecedor, Utilização padrão holding its first item: F4 on its open list marked 'Servico' (Mono's list searched the key's code as the letter 's'), so Down, Enter took it, not the item below the value.</summary>
        [Test]
        public void F4_on_an_open_list_leaves_the_mark_on_the_value()
        {
            var entry = Entry(typeof(SettingForm));
            Form form = null;
            try
            {
                var wanted = AddOn.Instance.OnUi(() =>
                {
                    form = Open<SettingForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    ((DevExpress.XtraTab.XtraTabControl)Find(form, "tabSetting")).SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)Find(form, "pageProvider");
                    var list = (ListBox)ShowDrop((PopupBaseEdit)Find(form, "comboBoxUsageSupplier"));
                    foreach (var key in new[] { Keys.Home, Keys.Enter }) Post(list, WmKeyDown, (int)key, 1);
                    return Convert.ToString(list.Items[1]);
                });
                Thread.Sleep(2000);
                AddOn.Instance.OnUi(() => { var list = ShowDrop((PopupBaseEdit)Find(form, "comboBoxUsageSupplier")); foreach (var key in new[] { Keys.F4, Keys.Down, Keys.Enter }) Post(list, WmKeyDown, (int)key, 1); return true; });
                Thread.Sleep(2000);
                var text = AddOn.Instance.OnUi(() => Find(form, "comboBoxUsageSupplier").Text, 20);

                Assert.That(text, Is.EqualTo(wanted), "F4, Down, Enter took the item below the value held");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); return true; }, 20);
            }
        }

        [Test]
        public void Esc_on_an_open_list_closes_it_and_the_editor_keeps_the_keys() => OnNewContract(form =>
        {
            AddOn.Instance.OnUi(() => { Post(ShowDrop((PopupBaseEdit)Find(form, "cboContractType")), WmKeyDown, (int)Keys.Escape, 1); return true; });
            Thread.Sleep(2000);
            var (open, held) = AddOn.Instance.OnUi(() =>
            {
                var type = (PopupBaseEdit)Find(form, "cboContractType");
                Post(All(type).OfType<TextBox>().Single(), WmKeyDown, (int)Keys.Tab, 1);
                return (type.IsPopupOpen, type.Focused);
            });
            Thread.Sleep(2000);
            var left = AddOn.Instance.OnUi(() => !Find(form, "cboContractType").Focused && form.ContainsFocus);

            Assert.That(new[] { open, held, left }, Is.EqualTo(new[] { false, true, true }), "the list closed, Tipo de Contrato kept the focus, Tab moved it on");
        });
    }
}
