/*
 * Each test activates a material contract and drives a dialog reached from another screen. The
 * dialog's OK is pressed only when OnScreen finds it wholly on the primary screen. If it is not,
 * nothing is saved and the database assertion fails. The first test makes a partial distrato and
 * expects one stored instalment row for its lines. The second bills an inserted measurement
 * apportionment row, types its remarks through the context menu dialog and expects them stored.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.DefaultReasons;
using ContractOne.UI.Billings;
using ContractOne.UI.Contracts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Two dialogs designed at 6x12 with AutoScaleMode.Dpi (6x12 taken as a DPI: scaled x16/x8) opened far larger than the
    /// screen, their OK out of a click's reach: Distrato > Parcelas > Selecionar Parcela (no instalment could be chosen) and
    /// Faturar's "Editar observações iniciais e finais" (nothing saved). Their OK is pressed only where it lies on the screen.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DpiScaledDialogsTests
    {
        /// <summary>
        /// Id is the inserted measurement apportionment row's id in the second test. Both tests use
        /// CompanyId for their contracts.
        /// </summary>
        private const int CompanyId = 966201, Id = 966202;

        /// <summary>
        /// The button's client rectangle is mapped to screen coordinates and must lie wholly within
        /// the primary screen's bounds, so a partly visible button counts as off screen.
        /// </summary>
        private static bool OnScreen(Control c) => Screen.PrimaryScreen.Bounds.Contains(c.RectangleToScreen(c.ClientRectangle));

        [Test]
        public void A_partial_distrato_saves_the_instalment_chosen_in_the_selection_window()
        {
            var tag = AdditivePages.Tag("TASC");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AddMaterialContract(tag, CompanyId, 2, 100m)));
            var reason = AddOn.Instance.OnUi(() =>
            {
                var r = DBContractOne.CreateObject<DefaultReason>();
                // The state is set to New before Save so the reason is stored as a new row.
                r.PlaceEnum = DefaultReasonPlaceEnum.DisagreementCreate; r.Reason = tag; r.StateRecord = Obberel.DI.eState.New; r.Save();
                return r.Id;
            });
            // This subquery's Marker(0) is bound to the contract id, both in the assertion and in
            // cleanup.
            var lines = @"SELECT ""Id"" FROM ""IV_C1_DisagreementContractLine"" WHERE ""ContractId"" = " + Marker(0);
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(ContractManagerForm)), manager =>
                {
                    if (!(manager is ContractManagerForm)) return;
                    Nav(manager, "navBarItemContractAll");
                    var contracts = View(manager, "dataGridContract");
                    // Single requires exactly one grid row with the contract's id.
                    contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Convert.ToInt32(contracts.GetRowCellValue(h, "Id")) == contract);
                    var form = Open<DisagreementContractCustomerForm>(() => Nav(manager, "navBarItemNewDisagr"));
                    Type(form, "txtDefaultReasonId", reason);
                    var view = View(form, "grdNewItemDissCont");
                    // These clicks mark the first item and its instalments cell, whose button
                    // opens the instalment window.
                    Screens.Click(view, 0, "Sel");
                    Screens.Click(view, 0, "NInstallments");
                    var installments = Open<DisagreementContractInstallmentForm>(() => Screens.PressButton(view));
                    var selection = Open<InstallmentSelectionForm>(() => ((IButtonControl)Find(installments, "btnSelectionInstallments")).PerformClick());
                    // Clicking the first instalment's Sequence cell chooses it.
                    Screens.Click(View(selection, "gridInstallments"), 0, "Sequence");
                    var ok = Find(selection, "cmdOk");
                    if (OnScreen(ok)) ((IButtonControl)ok).PerformClick();
                    // The selection window is disposed either way, so one left open by an
                    // off-screen OK does not linger.
                    selection.Dispose();
                    Pump(300);
                    ((IButtonControl)Find(installments, "buttonOK")).PerformClick();
                    Screens.Answering("", () => ((IButtonControl)Find(form, "comdOk")).PerformClick());
                    form.Dispose();
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // Names returns text, so a single count of one reads as "1".
                Assert.That(Names(@"SELECT COUNT(*) FROM ""IV_C1_DisagreementContractLineInstallment"" WHERE ""DisagreementContractLineId"" IN (" + lines + ")", contract), Is.EqualTo(new[] { "1" }));
            }
            finally
            {
                // Instalment rows go first through the subquery, then the reason, then the
                // contract.
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_DisagreementContractLineInstallment"" WHERE ""DisagreementContractLineId"" IN (" + lines + ")", contract)
                    && Execute(@"DELETE FROM ""IV_C1_DefaultReason"" WHERE ""Id"" = " + Marker(0), reason) && AdditivePages.Remove(contract, tag, CompanyId));
            }
        }

        [Test]
        public void Texts_typed_in_the_remarks_of_an_order_to_bill_are_saved()
        {
            var tag = AdditivePages.Tag("TOBS");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AddMaterialContract(tag, CompanyId, 2, 100m)));
            // Allowing billing on the contract's classification lets the inserted row be listed on
            // the billing screen.
            AddOn.Instance.OnUi(() => Execute(@"UPDATE ""IV_C1_Classification"" SET ""AllowBillingByC1"" = 1 WHERE ""Name"" = " + Marker(0), tag)
                && Execute(@"INSERT INTO ""IV_C1_MeasurementApportionment"" (""Id"", ""StatusId"", ""ContractId"", ""CompanyId"", ""CardCode"", ""ItemCode"", ""DocTotal"", ""DateAdd"", ""DueDate"") VALUES ("
                    + Marker(0) + ", 3, " + Marker(1) + ", " + Marker(2) + ", 'C0001', 'MAT001', 200, '2094-04-15', '2094-04-15')", Id, contract, CompanyId)); // released, to bill
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(BillingForm)), form =>
                {
                    if (!(form is BillingForm)) return;
                    var tabs = (DevExpress.XtraTab.XtraTabControl)Find(form, "tblBilling");
                    tabs.SelectedTabPage = tabs.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Name == "pageBill");
                    // The start and end dates lie a day before and a day after the row's date, so
                    // the list holds that row.
                    Type(form, "txtStartDate", new DateTime(2094, 4, 14));
                    Type(form, "txtEndDate", new DateTime(2094, 4, 16));
                    ((IButtonControl)Find(form, "buttonList")).PerformClick();
                    var view = View(form, "dataGridBill");
                    // The row is chosen through the grid's __DX_Select column.
                    Screens.Click(view, Enumerable.Range(0, view.RowCount).Single(h => Convert.ToInt32(view.GetRowCellValue(h, "Id")) == Id), "__DX_Select");
                    BeforeWatcher(() =>
                    {
                        // Any other modal is left untouched, with true returned.
                        if (!(Modal() is HeaderNFooterForm remarks)) return true;
                        Find(remarks, "editMemoHeader").Text = "Obs inicial"; Find(remarks, "editMemoFooter").Text = "Obs final";
                        var ok = Find(remarks, "btnOk");
                        // When OK is off screen, the remarks are typed but never saved.
                        if (!OnScreen(ok)) return true;
                        ((IButtonControl)ok).PerformClick(); ((IButtonControl)ok).PerformClick(); // Atualizar, then OK
                        return false;
                    }, () => view.GridControl.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Editar observações iniciais e finais").PerformClick());
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // Header and footer are joined with a slash and must match the typed texts.
                Assert.That(Names(@"SELECT ""Header"" || '/' || ""Footer"" FROM ""IV_C1_MeasurementApportionment"" WHERE ""Id"" = " + Marker(0), Id), Is.EqualTo(new[] { "Obs inicial/Obs final" }));
            }
            finally
            {
                // Cleanup removes the contract with its tag and company.
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, CompanyId));
            }
        }
    }
}
