/*
 * Works two contract screens through the shared helpers. A provider contract's new line opens its
 * negotiation window from the button of its calculation-type editor. A revenue contract's
 * measurement is saved and then cancelled from the manager's measurement grid. Modal questions are
 * answered by handlers passed to Screens.Answering or BeforeWatcher while the press runs. The
 * state read afterwards is the window's DialogResult or the measurement status rows. The second
 * test makes its contract and, in finally, removes its measurement rows before the contract.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.UI.Approvations;
using ContractOne.UI.Measurements;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A new contract's line, its Tipo de Cálculo '→' opens the negotiation window; OK saves it (Sim to the
    /// question), and the next OK closes the window with OK (it saved again and stayed open). A revenue contract's saved
    /// measurement, Cancelar Medição answered Sim, then Não to the justification: the measurement stays as it was (it was
    /// cancelled all the same).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class NegotiationOkAndMeasurementCancelTests
    {
        [Test]
        public void OK_after_the_save_closes_the_negotiation_window() => OnNewContract(form =>
        {
            var closed = AddOn.Instance.OnUi(() =>
            {
                ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select((int)ContractTypeEnum.Provider);
                var lines = View(form, "grdLine");
                // Typing an item code in the new-item row adds the line, which then becomes row
                // handle 0 and is focused next.
                TypeCell(lines, DevExpress.XtraGrid.GridControl.NewItemRowHandle, ContractLine.FieldsName.ItemCode, "SRV001");
                lines.FocusedRowHandle = 0;
                lines.FocusedColumn = lines.Columns.ColumnByFieldName(ContractLine.FieldsName.CalculationTypeId);
                lines.ShowEditor();
                var edit = (DevExpress.XtraEditors.ButtonEdit)lines.ActiveEditor;
                // The button captioned '→' opens the window; Pump(500) lets it show before Single
                // looks it up.
                edit.PerformClick(edit.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().First(b => b.Caption == "→"));
                Pump(500);
                var window = Application.OpenForms.OfType<Contracts.ContractLineNegotiationForm>().Single();
                var ok = (IButtonControl)Find(window, "cmdOk");
                // The first press saves and leaves the window open, and the second is expected to
                // close it.
                Screens.Answering(null, ok.PerformClick);
                Screens.Answering(null, ok.PerformClick);
                // A window still open yields 'open' instead of a result, so the assertion reports
                // that case.
                var shown = window.IsDisposed || !window.Visible ? window.DialogResult.ToString() : "open";
                // Disposing makes sure no window outlives the test.
                if (!window.IsDisposed) window.Dispose();
                return shown;
            });
            Assert.That(closed, Is.EqualTo("OK"), "the window after OK, Sim, then OK again");
        });

        [Test]
        public void No_to_the_justification_leaves_a_revenue_measurement_as_it_was()
        {
            // The same company id goes to the contract's creation and to Remove in finally.
            const int companyId = 911231;
            var tag = AdditivePages.Tag("T112");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AddMaterialContract(tag, companyId, 1, 100m)));
            string before = null, after = null;
            try
            {
                // The lines are updated before the manager opens, so its screens load them with
                // these values.
                AddOn.Instance.OnUi(() => Execute(@"UPDATE ""IV_C1_ContractLine"" SET ""Liberated"" = 1, ""BillingType"" = 1 WHERE ""ContractId"" = " + Marker(0), contract));
                var outcome = OnContractManager(contract, manager =>
                {
                    var measurement = Open<MeasurementForm>(() => Nav(manager, "navBarItemMsrNew"));
                    AddAllContractLines(measurement);
                    Pump(500);
                    TypeCell(View(measurement, "grdLine"), 0, "MeasurementValue", 100m);
                    // The message box raised by cmdOK is answered, and Pump lets the save finish
                    // before the form is disposed.
                    BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => { ((IButtonControl)Find(measurement, "cmdOK")).PerformClick(); Pump(500); });
                    if (!measurement.IsDisposed) measurement.Dispose();
                    var status = @"SELECT ""StatusId"" FROM ""IV_C1_Measurement"" WHERE ""ContractId"" = " + Marker(0);
                    // Status ids of all the contract's measurements, comma-joined, give the state
                    // to compare after the cancel.
                    before = string.Join(",", Rows(status, contract).Select(Convert.ToString));
                    Nav(manager, "navBarItemAllMsr");
                    Pump(500);
                    var grid = Find(manager, "dataGridMsr");
                    var saved = View(manager, "dataGridMsr");
                    // Single throws unless exactly one listed measurement belongs to this
                    // contract.
                    saved.FocusedRowHandle = Enumerable.Range(0, saved.RowCount).Single(h => Convert.ToInt32(saved.GetRowCellValue(h, "ContractId")) == contract);
                    // Cancelar Medição sits in a sub-menu of the grid's context menu, so the
                    // search flattens each top item's DropDownItems.
                    var cancel = grid.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.OfType<ToolStripItem>()).First(i => i.Text == "Cancelar Medição");
                    // Sim to the question, Não to the justification
                    BeforeWatcher(() =>
                    {
                        // The justification is a QuestionCommentForm answered with cmdNo; any
                        // other modal is answered as a message box.
                        if (Modal() is QuestionCommentForm question) ((IButtonControl)Find(question, "cmdNo")).PerformClick();
                        else AnswerMessageBox(Modal());
                        return true;
                    }, () => { cancel.PerformClick(); Pump(500); });
                    after = string.Join(",", Rows(status, contract).Select(Convert.ToString));
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // Not.Empty rules out a match where both strings are empty because no measurement
                // was saved.
                Assert.That(after, Is.EqualTo(before).And.Not.Empty, "the measurement's status after Não to the justification");
            }
            finally
            {
                // Measurement child rows go before Remove deletes the contract; All stops at the
                // first Execute that returns false.
                AddOn.Instance.OnUi(() => new[] { "IV_C1_MeasurementProduct", "IV_C1_MeasurementLine", "IV_C1_MeasurementHist" }.All(table =>
                    Execute($@"DELETE FROM ""{table}"" WHERE ""MeasurementId"" IN (SELECT ""Id"" FROM ""IV_C1_Measurement"" WHERE ""ContractId"" = " + Marker(0) + ")", contract)));
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, companyId));
            }
        }
    }
}
