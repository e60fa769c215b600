using System;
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
    /// A combo's open list took no arrow key (Índice Financeiro > Novo, Categoria: Down, Down, Enter left item 0;
    /// the drop holding Mono's keyboard capture ate the keys the list needs). Here Contratos > Novo, Tipo de Contrato's list;
    /// the keys are posted to the add-on's own message loop, as the keyboard gives them.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DropListKeysTests
    {
        [Test]
        public void Down_Down_Enter_on_an_open_list_takes_the_item_two_below()
        {
            var entry = Entry(typeof(ContractManagerForm));
            Form manager = null, form = null;
            try
            {
                var wanted = AddOn.Instance.OnUi(() =>
                {
                    manager = Open<ContractManagerForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    form = Open<ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                    var type = (PopupBaseEdit)Find(form, "cboContractType");
                    type.ShowPopup();
                    var drop = (ToolStripDropDown)typeof(PopupBaseEdit).GetField("drop", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(type);
                    var list = (ListBox)((ToolStripControlHost)drop.Items[0]).Control;
                    foreach (var key in new[] { Keys.Down, Keys.Down, Keys.Enter }) Post(list, WmKeyDown, (int)key, 1);
                    return Convert.ToString(list.Items[list.SelectedIndex + 2]);
                });
                System.Threading.Thread.Sleep(2000);
                var (text, open) = AddOn.Instance.OnUi(() => { var type = (PopupBaseEdit)Find(form, "cboContractType"); return (type.Text, type.IsPopupOpen); });

                Assert.That(new object[] { text, open }, Is.EqualTo(new object[] { wanted, false }), "Tipo de Contrato took the item two below, the list closed");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); manager?.Dispose(); return true; });
            }
        }

        /// <summary>A list opened on a cell with no value: Down, Enter takes the first item (Down went to the second). Contratos > Novo, a new line's Utilização.</summary>
        [Test]
        public void Down_Enter_on_the_open_list_of_a_cell_with_no_value_takes_the_first_item()
        {
            var entry = Entry(typeof(ContractManagerForm));
            Form manager = null, form = null;
            try
            {
                var wanted = AddOn.Instance.OnUi(() =>
                {
                    manager = Open<ContractManagerForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    form = Open<ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                    var view = View(form, "grdLine");
                    PickedLookUpCellTests.Focus(view, DevExpress.XtraGrid.GridControl.NewItemRowHandle, "UsageId");
                    view.ShowEditor();
                    var usage = (PopupBaseEdit)view.ActiveEditor;
                    usage.ShowPopup();
                    var drop = (ToolStripDropDown)typeof(PopupBaseEdit).GetField("drop", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(usage);
                    var list = (ListBox)((ToolStripControlHost)drop.Items[0]).Control;
                    foreach (var key in new[] { Keys.Down, Keys.Enter }) Post(list, WmKeyDown, (int)key, 1);
                    return Convert.ToString(list.Items[0]);
                });
                System.Threading.Thread.Sleep(2000);
                var text = AddOn.Instance.OnUi(() => View(form, "grdLine").ActiveEditor?.Text);

                Assert.That(text, Is.EqualTo(wanted), "Utilização took the first item");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); manager?.Dispose(); return true; });
            }
        }

        /// <summary>Contratos > Novo, Data de Conclusão's calendar: Right, Enter takes the day after the one shown.</summary>
        [Test]
        public void Right_Enter_on_an_open_calendar_takes_the_next_day()
        {
            var entry = Entry(typeof(ContractManagerForm));
            Form manager = null, form = null;
            try
            {
                var wanted = AddOn.Instance.OnUi(() =>
                {
                    manager = Open<ContractManagerForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    form = Open<ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                    var date = (PopupBaseEdit)Find(form, "txtDateConclusion");
                    date.ShowPopup();
                    var drop = (ToolStripDropDown)typeof(PopupBaseEdit).GetField("drop", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(date);
                    var calendar = (MonthCalendar)((ToolStripControlHost)drop.Items[0]).Control;
                    foreach (var key in new[] { Keys.Right, Keys.Enter }) Post(calendar, WmKeyDown, (int)key, 1);
                    return (object)calendar.SelectionStart.Date.AddDays(1);
                });
                System.Threading.Thread.Sleep(2000);
                var (value, open) = AddOn.Instance.OnUi(() => { var date = (DateEdit)Find(form, "txtDateConclusion"); return (date.EditValue, date.IsPopupOpen); });

                Assert.That(new[] { value, open }, Is.EqualTo(new[] { wanted, false }), "Data de Conclusão took the next day, the calendar closed");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); manager?.Dispose(); return true; });
            }
        }

        /// <summary>Alt+Down in Tipo de Contrato's box opens its list (the form took it as an arrow key and moved the focus on). Real keys: the modifier is the X server's.</summary>
        [Test]
        public void Alt_Down_in_a_combo_opens_its_list()
        {
            var entry = Entry(typeof(ContractManagerForm));
            Form manager = null, form = null;
            try
            {
                AddOn.Instance.OnUi(() =>
                {
                    manager = Open<ContractManagerForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    form = Open<ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                    form.Activate();
                    return ((PopupBaseEdit)Find(form, "cboContractType")).Focus();
                });
                System.Threading.Thread.Sleep(500);
                KeyboardKeys(() => Find(form, "cboContractType"), "alt+Down");
                System.Threading.Thread.Sleep(2000);
                var open = AddOn.Instance.OnUi(() => ((PopupBaseEdit)Find(form, "cboContractType")).IsPopupOpen);

                Assert.That(open, Is.True, "Tipo de Contrato's list open");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); manager?.Dispose(); return true; });
            }
        }
    }
}
