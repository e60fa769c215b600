/*
 * Checks, on a new contract, that a line's unit cell shows the item's description rather than its
 * stored value, both right after a pick from its drop-down and when the cell is entered again,
 * while the row keeps the value. The first pass on the add-on's UI thread picks a contract type
 * and types an item code on the new item row, a pause follows, and a second pass edits the unit of
 * row 0.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using NUnit.Framework;
using static ContractOne.UI.Tests.DropDownPickKeysTests;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Novo, a line's Unidade (a list whose values are text): its focused box showed the value ('m2')
    /// instead of the item ('Metro Quadrados'), on entering it and after a pick.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ImageComboFocusedTextTests
    {
        [Test]
        public void A_lines_unit_box_shows_the_items_description_when_entered_and_after_a_pick() => OnNewContract(form =>
        {
            AddOn.Instance.OnUi(() =>
            {
                ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select(2);
                return TypeAndTab(form, GridControl.NewItemRowHandle, "ItemCode", "SRV001");
            });
            // The pause gives the typed item code time to turn the new item row into row 0, which
            // the next pass focuses.
            System.Threading.Thread.Sleep(2000);
            var shown = AddOn.Instance.OnUi(() =>
            {
                var view = View(form, "grdLine");
                view.FocusedRowHandle = 0;
                view.FocusedColumn = view.Columns.ColumnByFieldName("MeasureUnitId");
                view.ShowEditor();
                var edit = (ImageComboBoxEdit)view.ActiveEditor;
                var list = (ListBox)ShowDrop(edit);
                // The row is found by the text each list item converts to, so the click lands on
                // the description and not on the stored value.
                var item = list.GetItemRectangle(list.Items.Cast<object>().Select(Convert.ToString).ToList().IndexOf("Metro Quadrados"));
                Click(list, item.X + 5, item.Y + item.Height / 2);
                Pump(1000);
                var picked = All(edit).OfType<TextBox>().Single().Text;
                // Moving to Quantity and back makes a fresh editor for the unit cell, so the
                // second text read is what the cell shows when it is entered anew.
                view.FocusedColumn = view.Columns.ColumnByFieldName("Quantity");
                view.FocusedColumn = view.Columns.ColumnByFieldName("MeasureUnitId");
                view.ShowEditor();
                Pump(300);
                // The texts are expected to be the description and the row's value to stay 'm2'.
                return new[] { picked, All(view.ActiveEditor).OfType<TextBox>().Single().Text, view.GetRowCellValue(0, "MeasureUnitId") };
            });

            Assert.That(shown, Is.EqualTo(new object[] { "Metro Quadrados", "Metro Quadrados", "m2" }), "the item shown after the pick and on entering the cell again, its value taken");
        });
    }
}
