using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Contracts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A record picked from a look-up's list: the focus goes back to the box the list was opened from, so Tab moves on and
    /// typing goes there (no control of the screen held it: Mono activates no window again without a window manager).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class LookUpPickFocusTests
    {
        [Test]
        public void A_pick_from_the_list_gives_the_focus_back_to_its_box()
        {
            string after = null;
            var outcome = AddOn.Instance.Click(Entry(typeof(ContractManagerForm)), manager =>
            {
                if (!(manager is ContractManagerForm)) return;
                var form = Open<ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                var box = (DevExpress.XtraEditors.ButtonEdit)Find(form, "editTextButtonGroupName");
                All(box).OfType<TextBox>().First().Focus();
                PickedLookUpCellTests.Answering(() => box.PerformClick(box.Properties.Buttons[0]), ChooseTermOne);
                after = Find(form, "editTextGroupNum").Text + " " + box.Text + " " + box.ContainsFocus;
                form.Dispose();
            });
            Assert.That(after, Is.EqualTo("1 30 dias True"), "the payment term picked and its box focused; " + outcome);
        }

        /// <summary>The list opened with a click on the box's button: after the pick the focus is in the box (it stayed on the button, typing going nowhere).</summary>
        [Test]
        public void A_pick_from_the_list_opened_by_a_click_on_its_button_leaves_the_focus_in_the_box()
        {
            var focused = false;
            var outcome = AddOn.Instance.Click(Entry(typeof(ContractManagerForm)), manager =>
            {
                if (!(manager is ContractManagerForm)) return;
                var form = Open<ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                var box = (DevExpress.XtraEditors.ButtonEdit)Find(form, "editTextButtonGroupName");
                var button = All(box).OfType<Button>().First();
                var at = button.PointToScreen(new System.Drawing.Point(button.Width / 2, button.Height / 2));
                PickedLookUpCellTests.Answering(() => System.Diagnostics.Process.Start("xdotool", "mousemove " + at.X + " " + at.Y + " click 1").WaitForExit(), ChooseTermOne);
                focused = All(box).OfType<TextBox>().First().Focused;
                form.Dispose();
            });
            Assert.That(focused, Is.True, "the box focused after the pick; " + outcome);
        }

        /// <summary>Enter on the list's grid picks the row selected, as OK does (the grid took it to move a row down, the list stayed open).</summary>
        [Test]
        public void Enter_on_the_list_grid_picks_its_row()
        {
            string after = null;
            var outcome = AddOn.Instance.Click(Entry(typeof(ContractManagerForm)), manager =>
            {
                if (!(manager is ContractManagerForm)) return;
                var form = Open<ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                var box = (DevExpress.XtraEditors.ButtonEdit)Find(form, "editTextButtonGroupName");
                BeforeWatcher(() =>
                {
                    if (!(Modal() is Form list) || list.Tag != null) return true;
                    var grid = All(list).OfType<DataGridView>().First();
                    ChooseTermOne(list);
                    grid.Focus();
                    list.Tag = "enter";
                    DropDownPickKeysTests.Post(grid, DropDownPickKeysTests.WmKeyDown, (int)Keys.Enter, 1);
                    return false;
                }, () => { box.PerformClick(box.Properties.Buttons[0]); Pump(300); });
                after = Find(form, "editTextGroupNum").Text + " " + box.Text;
                form.Dispose();
            });
            Assert.That(after, Is.EqualTo("1 30 dias"), "the payment term picked by Enter; " + outcome);
        }

        /// <summary>Payment term 1 chosen in the look-up's list.</summary>
        private static void ChooseTermOne(Form list)
        {
            var grid = All(list).OfType<DataGridView>().First();
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(((DataRowView)r.DataBoundItem)["GroupNum"]) == "1").Selected = true;
        }
    }
}
