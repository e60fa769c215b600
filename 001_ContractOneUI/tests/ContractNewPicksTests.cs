/*
 * Checks that on Contratos > Novo the partner and company are picked through their names' "…"
 * lists, and that a line's codes are picked from cell drop-downs. It also checks that OK saves
 * those choices. The test seeds a company source row and a Sale classification. It picks partner
 * and company, types the rest of the header, picks an item, and types the amounts. PickFromList
 * then chooses each line field by the name shown in its list. After OK it reopens the contract on
 * Visualizar by its alternate number. The assertions compare the header texts, the saved line
 * columns and the displayed names, and the finally block removes the contract and company.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Novo: the partner and the company are picked with their names' "…" (both stayed disabled: only typed), and a
    /// line's unit, usage, billing type, recurrence and warehouse from their cells' lists (plain boxes: enum numbers typed, the
    /// unit never listed); OK saves them. Visualizar shows the names, its name boxes disabled.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractNewPicksTests
    {
        /// <summary>
        /// The same value is the seeded company source's Id, the Id picked from the company list,
        /// and the company handed to AdditivePages.Remove.
        /// </summary>
        private const int CompanyId = 967001;

        [Test]
        public void Partner_company_and_line_codes_are_picked_from_their_lists_and_saved()
        {
            var tag = AdditivePages.Tag("T670");
            var classification = AddOn.Instance.OnUi(() =>
            {
                // The company's name is set to the tag, so after the pick the company name box is
                // expected to show the tag.
                Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1)", CompanyId, tag);
                var c = DBContractOne.CreateObject<Classification>();
                c.Name = tag; c.TypeEnum = ClassificationTypeEnum.Sale; c.Add();
                return c.Id;
            });
            // fields and picks run in parallel: picks[i] is the text chosen in the list of
            // fields[i]. The same order is used to read the display texts back on Visualizar.
            var fields = new[] { "MeasureUnitId", "UsageId", "BillingType", "RecurrenceType", "WhsCode" };
            var picks = new[] { "Horas", "Servico", "Parcelado", "Mensal", "Deposito geral" };
            string header = null;
            List<string> shown = null;
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(Contracts.ContractManagerForm)), manager =>
                {
                    if (!(manager is Contracts.ContractManagerForm)) return;
                    var form = Open<Contracts.ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                    ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select(2);
                    // Each tuple holds a name box, the grid column to match, and the value wanted.
                    // The list's row whose column equals that value is the only one left selected.
                    foreach (var (box, key, value) in new[] { ("txtCardName", "CardCode", "C0002"), ("txtCompanyName", "Id", CompanyId.ToString()) })
                    {
                        var names = (DevExpress.XtraEditors.ButtonEdit)Find(form, box);
                        PickedLookUpCellTests.Answering(() => names.PerformClick(names.Properties.Buttons[0]), list =>
                        {
                            var grid = All(list).OfType<DataGridView>().First();
                            grid.ClearSelection();
                            grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(((DataRowView)r.DataBoundItem)[key]) == value).Selected = true;
                        });
                    }
                    // The four header boxes are joined with "/". For example, "C0002/Mercado Beta
                    // SA/967001/" followed by the tag.
                    header = string.Join("/", new[] { "txtCardCode", "txtCardName", "txtCompanyId", "txtCompanyName" }.Select(n => Find(form, n).Text));
                    foreach (var (box, value) in new (string, object)[] { ("txtClassificationId", classification), ("txtAlternateNumber", tag), ("txtEndDate", DateTime.Today.AddMonths(12)), ("txtDateConclusion", DateTime.Today), ("editTextGroupNum", 1) })
                        Type(form, box, value);
                    var view = View(form, "grdLine");
                    // The item is picked into the new-item row, which creates row 0. That is why
                    // the following cells are typed on row 0.
                    PickedLookUpCellTests.Pick(view, GridControl.NewItemRowHandle, "ItemCode", "ItemCode", "SRV001");
                    foreach (var (field, value) in new (string, object)[] { ("Quantity", 2m), ("PriceUnit", 100m), ("InstallmentsTotal", 2), ("DueDateBase", DateTime.Today.AddMonths(1)) })
                        TypeCell(view, 0, field, value);
                    for (var i = 0; i < fields.Length; i++)
                        PickFromList(view, fields[i], picks[i]);
                    PickedLookUpCellTests.Answering(() => ((IButtonControl)Find(form, "cmdOK")).PerformClick());
                    if (!form.IsDisposed) { form.Dispose(); return; } // OK refused: the screen stayed

                    Nav(manager, "navBarItemContractAll");
                    var contracts = View(manager, "dataGridContract");
                    contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Convert.ToString(contracts.GetRowCellValue(h, "AlternateNumber")) == tag);
                    form = Open<Contracts.ContractForm>(() => Nav(manager, "navBarItemContractView"));
                    shown = fields.Select(f => View(form, "grdLine").GetRowCellDisplayText(0, f)).Concat(new[] { "txtCardName", "txtCompanyName" }.Select(n => Find(form, n).Enabled.ToString())).ToList();
                    form.Dispose();
                });
                Assert.That(header, Is.EqualTo("C0002/Mercado Beta SA/" + CompanyId + "/" + tag), "partner and company picked with \"…\"; " + outcome);
                // The saved line's five columns are joined in the order of fields. The expected
                // "h/16/2/2/01" are the codes stored for the five names picked, position by
                // position.
                Assert.That(Names(@"SELECT ""MeasureUnitId"" || '/' || ""UsageId"" || '/' || ""BillingType"" || '/' || ""RecurrenceType"" || '/' || ""WhsCode"" FROM ""IV_C1_ContractLine"" WHERE ""ContractId"" = (SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0) + ")", tag),
                    Is.EqualTo(new[] { "h/16/2/2/01" }), "the line saved by OK with the values picked; " + outcome);
                // The five names are expected in picks order, followed by "False" twice for the
                // disabled partner and company name boxes.
                Assert.That(shown, Is.EqualTo(picks.Concat(new[] { "False", "False" })), "Visualizar: the names, its name boxes disabled");
            }
            finally
            {
                // The contract id is found again by the tag, since the test body may have returned
                // before any id was known.
                AddOn.Instance.OnUi(() => AdditivePages.Remove(Scalar(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), tag), tag, CompanyId));
            }
        }

        /// <summary>A click on row 0's cell and on its drop-down button, then on the entry in the list (none when the cell has no list).</summary>
        private static void PickFromList(GridView view, string field, string entry)
        {
            // The cell of row 0 in the given column is focused before its editor is opened.
            PickedLookUpCellTests.Focus(view, 0, field);
            view.ShowEditor();
            // Only an ImageComboBoxEdit has a list. For any other editor the block is skipped and
            // the cell is just closed.
            if (view.ActiveEditor is DevExpress.XtraEditors.ImageComboBoxEdit edit)
            {
                edit.ShowPopup();
                // The drop-down is read from PopupBaseEdit's non-public "drop" field through
                // reflection. Its first item hosts the list box with the entries.
                var drop = (ToolStripDropDown)typeof(DevExpress.XtraEditors.PopupBaseEdit).GetField("drop", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(edit);
                var list = (ListBox)((ToolStripControlHost)drop.Items[0]).Control;
                // If the entry is not among the item texts, IndexOf gives -1, and the list ends
                // with nothing selected.
                list.SelectedIndex = list.Items.Cast<object>().Select(Convert.ToString).ToList().IndexOf(entry);
                // Setting SelectedIndex is not a click, so the protected OnMouseClick is invoked
                // with a left click at 5,5 to act on the selected entry.
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            }
            // Closing the editor writes the cell's value. The short pump lets the grid process the
            // change before the next field.
            view.CloseEditor();
            Pump(50);
        }
    }
}
