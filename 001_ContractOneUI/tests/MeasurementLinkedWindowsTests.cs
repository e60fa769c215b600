/*
 * Drives the measurement screen of a provider contract through the windows its links open, and
 * checks what each window writes back or shows. Every test runs inside OnNewMeasurement, which
 * prepares a released contract, opens Medições > Nova with all its lines and 100 typed on the
 * first line, hands that form to the test, and then disposes it and deletes the rows the tests
 * add. A handler for a window is registered with WhenShown before the click that opens it.
 * Answering wraps presses whose message boxes need an answer. Results are captured into locals
 * inside the callback and asserted only after it returns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Contracts;
using ContractOne.UI.Measurements;
using DevExpress.XtraEditors;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > a provider contract > Medições > Nova, its lines added (SRV001 billed by measurement, SRV002 an
    /// instalment of minimum value): the windows its links open.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class MeasurementLinkedWindowsTests
    {
        [Test]
        public void Despesas_puts_the_expenses_typed_into_the_measurement_total()
        {
            // Stays null if the expense window's result never reaches the box, so the assertion
            // fails rather than passing by default.
            object shown = null;
            OnNewMeasurement(measurement =>
            {
                // Registered before the link's click, so the handler is in place when the expense
                // window appears.
                WhenShown<MeasurementAdditionalExpenseForm>(measurement, expenses =>
                {
                    // A single expense row of 45 is the whole expected total, so the measurement's
                    // box should read exactly 45 after OK.
                    TypeCell(View(expenses, "gridAdditionalExpenses"), 0, "LineTotal", 45m);
                    Answering(() => ((IButtonControl)Find(expenses, "cmdOk")).PerformClick());
                });
                ((IButtonControl)Find(measurement, "lkAdditionalExpenses")).PerformClick();
                // Gives the measurement form time to take in the closed window's result before its
                // box is read.
                Pump(300);
                shown = ((BaseEdit)Find(measurement, "txtAdditionalExpenses")).EditValue;
            });
            Assert.That(shown, Is.EqualTo(45m), "the expenses total after the expense window's OK");
        }

        [Test]
        public void A_value_link_opens_the_window_of_the_lines_calculation_and_none_for_a_line_with_none()
        {
            // The outcome records the modal windows shown during the run; its Modals are compared
            // below.
            var outcome = OnNewMeasurement(measurement =>
            {
                var lines = View(measurement, "grdLine");
                // Row 1 (SRV002) is pressed first, then row 0 (SRV001). The assertion expects
                // exactly one window, a MeasurementLineGuaranteedForm, so pressing row 0's link
                // must open none.
                foreach (var row in new[] { 1, 0 })
                {
                    lines.FocusedRowHandle = row;
                    PressLink(lines, "MeasurementValue");
                }
            });
            Assert.That(outcome.Modals.Select(m => m.Type.Name), Is.EqualTo(new[] { nameof(MeasurementLineGuaranteedForm) }), "the minimum value's window for SRV002, none for SRV001; shown: " + outcome);
        }

        [Test]
        public void Niveis_de_aprovacao_opens_the_approval_levels_of_the_attachment_added()
        {
            // GetTempFileName creates an empty file on disk, which gives the file dialog a real
            // path to open.
            var file = System.IO.Path.GetTempFileName();
            object shown = null;
            OnNewMeasurement(measurement =>
            {
                ((DevExpress.XtraTab.XtraTabControl)Find(measurement, "tblContract")).SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)Find(measurement, "pageDoc");
                ((IButtonControl)Find(measurement, "buttonNewDoc")).PerformClick();
                // the file dialog answered as a user does: the file's path in its name box, Open
                BeforeWatcher(() =>
                {
                    // The function returns true while the modal window is not a common dialog, and
                    // false once the dialog has been filled and its Open button pressed.
                    var open = Modal();
                    if (open == null || !open.GetType().FullName.Contains("CommonDialog")) return true;
                    // The file name box is the dialog's only editable (DropDown) ComboBox. Single
                    // throws if there are none or several.
                    All(open).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    All(open).OfType<Button>().Single(b => b.Text.Contains("Open")).PerformClick();
                    return false;
                }, () => { ((IButtonControl)Find(measurement, "buttonNewAttachFile")).PerformClick(); Pump(300); });
                // The handler reads the file box of the approval-levels window and then closes it;
                // the expected value is the temp file's bare name, not its full path.
                WhenShown<MeasurementDocumentApprovalFlowForm>(measurement, levels => { shown = Find(levels, "fileTextEdit").Text; levels.Close(); });
                // The context menu item is clicked directly, without the menu being opened first.
                Find(measurement, "gridAttach").ContextMenuStrip.Items["niveisDeAprovacaotoolStripMenuItem"].PerformClick();
                Pump(500);
            });
            // Deleted before the assertion, so a failed comparison still removes the temp file.
            System.IO.File.Delete(file);
            Assert.That(shown, Is.EqualTo(System.IO.Path.GetFileName(file)), "the approval levels' window of the attachment added");
        }

        [Test]
        public void A_line_items_link_measures_the_line_by_the_items_and_the_total_shows_them()
        {
            decimal before = 0, after = 0;
            object measured = null;
            OnNewMeasurement(measurement =>
            {
                var lines = View(measurement, "grdLine");
                // an item of SRV001's contract line, which no screen adds: 5 an hour
                Execute(@"INSERT INTO ""IV_C1_ContractLineItem"" (""ContractLineId"", ""Sequence"", ""Description"", ""MeasureUnitId"", ""PriceUnit"", ""ItemCode"", ""UseInMeasurement"") VALUES (" + Marker(0) + ", 1, 'Parafuso', 'h', 5, 'SRV001', 1)", lines.GetRowCellValue(0, "ContractLineId"));
                // This already includes the 100 that OnNewMeasurement typed into row 0.
                before = Convert.ToDecimal(((BaseEdit)Find(measurement, "txtDocTotal")).EditValue);
                WhenShown<ContractOne.UI.Measurements.MeasurementLineItems.MeasurementLineItemsForm>(measurement, items =>
                {
                    var view = View(items, "grdItem");
                    view.SelectRow(0);
                    // the quantity typed in its cell's editor
                    Display(view).CurrentCell = Display(view)["Quantity", 0];
                    view.ShowEditor();
                    view.ActiveEditor.EditValue = 10m;
                    view.CloseEditor();
                    Answering(() => ((IButtonControl)Find(items, "cmdOk")).PerformClick());
                });
                lines.FocusedRowHandle = 0;
                PressLink(lines, "ContractLineItemId");
                // The MeasurementValue of every SRV001 row is collected. One row is expected,
                // holding 10 x 5 = 50.
                measured = Enumerable.Range(0, lines.RowCount).Where(h => (string)lines.GetRowCellValue(h, "ItemCode") == "SRV001").Select(h => lines.GetRowCellValue(h, "MeasurementValue")).ToList();
                after = Convert.ToDecimal(((BaseEdit)Find(measurement, "txtDocTotal")).EditValue);
            });
            // SRV001 goes from the 100 typed to 50 (10 x 5), so the document total falls by 50.
            Assert.That((measured, after - before), Is.EqualTo(((object)new[] { 50m }, -50m)), "SRV001 measured by its item (10 x 5), and the total with it instead of the 100 typed");
        }

        [Test]
        public void A_saved_measurements_Despesas_shows_its_stored_expenses()
        {
            object offered = null;
            OnNewMeasurement(measurement =>
            {
                // SRV002 measured by its instalment
                var lines = View(measurement, "grdLine");
                // SRV002 is tied to its contract line's instalment and given 50, so that both
                // lines carry values before the save.
                TypeCell(lines, 1, "InstallmentId", Scalar(@"SELECT ""Id"" FROM ""IV_C1_Installment"" WHERE ""ContractLineId"" = " + Marker(0), lines.GetRowCellValue(1, "ContractLineId")));
                TypeCell(lines, 1, "MeasurementValue", 50m);
                WhenShown<MeasurementAdditionalExpenseForm>(measurement, expenses =>
                {
                    TypeCell(View(expenses, "gridAdditionalExpenses"), 0, "LineTotal", 45m);
                    Answering(() => ((IButtonControl)Find(expenses, "cmdOk")).PerformClick());
                });
                ((IButtonControl)Find(measurement, "lkAdditionalExpenses")).PerformClick();
                Pump(300);
                // OK saves the measurement, with its message boxes answered.
                Answering(() => ((IButtonControl)Find(measurement, "cmdOK")).PerformClick());
                // Medições > Editar on the measurement saved
                var manager = Application.OpenForms.OfType<ContractManagerForm>().Single();
                Nav(manager, "navBarItemAllMsr");
                Pump(500);
                var saved = View(manager, "dataGridMsr");
                // The newest measurement id is taken as the one just saved. The fixture is
                // NonParallelizable, so no other test saves one in between.
                var id = Scalar(@"SELECT MAX(""Id"") FROM ""IV_C1_Measurement""");
                // Single finds the one list row with that id; focusing it makes Editar open that
                // measurement.
                saved.FocusedRowHandle = Enumerable.Range(0, saved.RowCount).Single(h => Convert.ToInt32(saved.GetRowCellValue(h, "Id")) == id);
                var reopened = Open<MeasurementForm>(() => Nav(manager, "navBarItemMsrEdit"));
                // Only the first row's LineTotal is read, and the window is closed without OK.
                WhenShown<MeasurementAdditionalExpenseForm>(reopened, expenses => { offered = View(expenses, "gridAdditionalExpenses").GetRowCellValue(0, "LineTotal"); expenses.Close(); });
                ((IButtonControl)Find(reopened, "lkAdditionalExpenses")).PerformClick();
                Pump(300);
                // Only the reopened form is disposed here; the first measurement form is disposed
                // by OnNewMeasurement's finally.
                reopened.Dispose();
            });
            Assert.That(offered, Is.EqualTo(45m), "the expense saved, offered again by the reopened measurement's Despesas");
        }

        /// <summary>A click on the focused row's cell and its linked button ("→").</summary>
        private static void PressLink(DevExpress.XtraGrid.Views.Grid.GridView view, string field)
        {
            // The cell's editor must be a ButtonEdit, or the cast below throws. First throws if no
            // button has the caption "→".
            view.FocusedColumn = view.Columns.ColumnByFieldName(field);
            view.ShowEditor();
            var edit = (ButtonEdit)view.ActiveEditor;
            edit.PerformClick(edit.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().First(b => b.Caption == "→"));
            // Lets the window opened by the button appear and be handled before the caller goes
            // on.
            Pump(500);
        }

        /// <summary>The press, its message boxes answered Yes (the last modal window shown, over the window pressed in).</summary>
        private static void Answering(Action press) => BeforeWatcher(() => { AnswerMessageBox(Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible)); return true; }, () => { press(); Pump(500); });

        /// <summary>The contract (released; SRV001 billed by measurement, SRV002 a minimum-value instalment), Medições > Nova with its lines; all removed after.</summary>
        private static ClickOutcome OnNewMeasurement(Action<Form> test)
        {
            // The contract is created for this fixed company id and tagged "T78"; Remove uses both
            // again in the finally.
            const int companyId = 978201;
            var tag = AdditivePages.Tag("T78");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AdditivePages.AddProviderContract(tag, companyId)));
            try
            {
                AddOn.Instance.OnUi(() =>
                {
                    // SRV001 gets Liberated 1 and BillingType 1, and SRV002 gets Liberated 1 and
                    // CalculationTypeId 5, matching the summary's description of the two lines.
                    Execute(@"UPDATE ""IV_C1_ContractLine"" SET ""Liberated"" = 1, ""BillingType"" = 1 WHERE ""ItemCode"" = 'SRV001' AND ""ContractId"" = " + Marker(0), contract);
                    return Execute(@"UPDATE ""IV_C1_ContractLine"" SET ""Liberated"" = 1, ""CalculationTypeId"" = 5 WHERE ""ItemCode"" = 'SRV002' AND ""ContractId"" = " + Marker(0), contract);
                });
                // The outcome returned by Click is passed back, so tests can inspect the modal
                // windows shown.
                return AddOn.Instance.Click(Entry(typeof(ContractManagerForm)), manager =>
                {
                    // The callback also receives forms of other types; only the contract manager
                    // is driven.
                    if (!(manager is ContractManagerForm)) return;
                    Nav(manager, "navBarItemContractAll");
                    Pump(500);
                    var contracts = View(manager, "dataGridContract");
                    // Single throws unless exactly one contract row carries the new contract's id.
                    contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Convert.ToInt32(contracts.GetRowCellValue(h, "Id")) == contract);
                    Pump(300);
                    var measurement = Open<MeasurementForm>(() => Nav(manager, "navBarItemMsrNew"));
                    try
                    {
                        AddAllContractLines(measurement);
                        Pump(500);
                        // Row 0 (SRV001) gets 100 before the test runs; the items test relies on
                        // this value being replaced.
                        TypeCell(View(measurement, "grdLine"), 0, "MeasurementValue", 100m);
                        test(measurement);
                    }
                    finally
                    {
                        // A test may already have closed the form, so Dispose is called only if it
                        // is still live.
                        if (!measurement.IsDisposed) measurement.Dispose();
                    }
                });
            }
            finally
            {
                // Expenses and line items hang off the contract's measurements and lines, so they
                // are deleted first and then the contract is removed. This runs even when the test
                // throws.
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_MeasurementAdditionalExpense"" WHERE ""MeasurementId"" IN (SELECT ""Id"" FROM ""IV_C1_Measurement"" WHERE ""ContractId"" = " + Marker(0) + ")", contract));
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_ContractLineItem"" WHERE ""ContractLineId"" IN (SELECT ""Id"" FROM ""IV_C1_ContractLine"" WHERE ""ContractId"" = " + Marker(0) + ")", contract));
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, companyId));
            }
        }
    }
}
