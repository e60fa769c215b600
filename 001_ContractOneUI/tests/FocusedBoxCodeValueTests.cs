/*
 * Focuses Nome on a new contract, picks a partner through its first button, and checks that the
 * box still has the focus and that its inner text box already shows the chosen name.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Novo, Nome's "…", a partner chosen: the name set by code into the box holding the focus
    /// showed only when the focus left it.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class FocusedBoxCodeValueTests
    {
        [Test]
        public void A_partner_chosen_shows_its_name_in_the_focused_Nome_box() => OnNewContract(form =>
        {
            var (focused, shown) = AddOn.Instance.OnUi(() =>
            {
                form.Activate();
                var name = (ButtonEdit)Find(form, "txtCardName");
                name.Focus();
                // Answering deals with the partner list that the button opens; only the row whose
                // CardCode matches stays selected.
                PickedLookUpCellTests.Answering(() => name.PerformClick(name.Properties.Buttons[0]), list =>
                {
                    var grid = All(list).OfType<DataGridView>().First();
                    grid.ClearSelection();
                    grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(((DataRowView)r.DataBoundItem)["CardCode"]) == "F0001").Selected = true;
                });
                // The inner TextBox is read because it holds what is shown while the box keeps the
                // focus.
                return (name.Focused, All(name).OfType<TextBox>().Single().Text);
            });

            Assert.That(new object[] { focused, shown }, Is.EqualTo(new object[] { true, "Construtora Gama Ltda" }), "Nome kept the focus and shows the partner's name");
        });
    }
}
