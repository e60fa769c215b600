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
                PickedLookUpCellTests.Answering(() => box.PerformClick(box.Properties.Buttons[0]), list =>
                {
                    var grid = All(list).OfType<DataGridView>().First();
                    grid.ClearSelection();
                    grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(((DataRowView)r.DataBoundItem)["GroupNum"]) == "1").Selected = true;
                });
                after = Find(form, "editTextGroupNum").Text + " " + box.Text + " " + box.ContainsFocus;
                form.Dispose();
            });
            Assert.That(after, Is.EqualTo("1 30 dias True"), "the payment term picked and its box focused; " + outcome);
        }
    }
}
