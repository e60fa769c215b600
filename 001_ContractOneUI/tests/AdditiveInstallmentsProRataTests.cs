/*
 * Drives the new-additive form through a line billed in instalments to its instalments window, and
 * checks that the pro rata button, pressed after the first due date changes, opens the pro rata
 * window. A test contract is made and activated, and the manager is opened on it through
 * OnContractManager. A service line is typed cell by cell, and the instalments editor's arrow
 * button opens the instalments window. The date change is committed by raising the field's focus
 * loss. Every window opened is disposed inside the callback. The test asserts on the outcome's
 * errors and on a flag captured there, and removes the contract in finally.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Billings;
using ContractOne.UI.Contracts;
using ContractOne.UI.Contracts.Additivies;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Aditivos > Novo serviço, a line billed in instalments, its Parcelas '→': Pro rata ticked, the first due date
    /// changed (the instalments made again, Sim), then the pro rata button opens the pro rata window (it said 'Não há parcela
    /// para definição de pro rata': the refresh bound the grid to a query, not a list).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class AdditiveInstallmentsProRataTests
    {
        /// <summary>
        /// Company the test contract is created under; the same id is passed to the removal in
        /// finally.
        /// </summary>
        private const int CompanyId = 911280;

        [Test]
        public void The_pro_rata_button_after_a_changed_first_due_date_opens_the_pro_rata_window()
        {
            var tag = AdditivePages.Tag("T112P");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AddMaterialContract(tag, CompanyId, 2, 100m)));
            var opened = false;
            try
            {
                // The outcome collects any errors the screens raised during the callback and is
                // checked below.
                var outcome = OnContractManager(contract, manager =>
                {
                    var form = Open<ContractAdditiveCustomerForm>(() => Nav(manager, "navBarItemNewAdditive"));
                    var lines = View(form, "dataGridLines");
                    // The item is picked into the new-item row; the cells below are then typed
                    // into row 0.
                    PickedLookUpCellTests.Pick(lines, GridControl.NewItemRowHandle, "ItemCode", "ItemCode", "SRV001");
                    // The line's due date is a month from today, one month before the new first
                    // due date set in the instalments window.
                    foreach (var (field, value) in new (string, object)[] { ("Quantity", 3m), ("PriceUnit", 100m), ("UsageId", 9), ("BillingType", 2), ("RecurrenceType", 2), ("DueDate", DateTime.Today.AddMonths(1)), ("MeasurementById", 1), ("InstallmentsTotal", 3) })
                        TypeCell(lines, 0, field, value);
                    // Focusing InstallmentsTotal and showing its editor makes the ButtonEdit the
                    // active editor, whose '→' button opens the instalments window.
                    lines.FocusedColumn = lines.Columns.ColumnByFieldName("InstallmentsTotal");
                    lines.ShowEditor();
                    var edit = (ButtonEdit)lines.ActiveEditor;
                    var installments = Open<ContractAdditiveInstallmentsForm>(() => edit.PerformClick(edit.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().First(b => b.Caption == "→")));
                    ((CheckBox)Find(installments, "chkProrated")).Checked = true;
                    var due = (BaseEdit)Find(installments, "editDateTimeFirstDueDate");
                    // Moves the first due date to two months from today, one month after the
                    // line's due date.
                    due.EditValue = DateTime.Today.AddMonths(2);
                    // Setting EditValue alone does not leave the field, so the protected
                    // OnLostFocus is invoked by reflection. Running it under Screens.Answering
                    // lets a question raised by the change be answered instead of blocking.
                    Screens.Answering(null, () => typeof(Control).GetMethod("OnLostFocus", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(due, new object[] { EventArgs.Empty }));
                    Screens.Answering(null, () => ((IButtonControl)Find(installments, "btnSetProrateds")).PerformClick());
                    // The flag is read while the pro rata window is still open, before it is
                    // disposed.
                    opened = Application.OpenForms.OfType<InstallmentProratedForm>().Any();
                    // ToList copies the open forms first, because disposing a form while
                    // enumerating Application.OpenForms would change the collection being read.
                    foreach (var window in Application.OpenForms.OfType<InstallmentProratedForm>().ToList()) window.Dispose();
                    installments.Dispose();
                    form.Dispose();
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(opened, Is.True, "the pro rata window opened");
            }
            finally
            {
                // Removal uses the same tag and company id the contract was made with.
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, CompanyId));
            }
        }
    }
}
