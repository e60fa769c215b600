/*
 * Drives the contract approval window, which has tabs for contracts, additives, down payments,
 * measurements, disagreements and guarantees. Links in the navigation bar pass a tab and a status
 * to ChangeLastStatusSearch and then refill that tab's grid. Filtering a header grid refreshes its
 * dependent grids and the contract info panel. Moving or resizing a column saves that grid's
 * layout to the registry, but only while the form is visible. The shared pendingForUser field is
 * true only while a "my pending" list is filled, and the splash-screen handlers show and close one
 * wait form around long approval runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Binder;
using Obberel.UI.Binder.Components;
using Obberel.UI.Binder.Components.GridViewComponent;
using Obberel.UI.Binder.Components.LinkedButtons;


using ContractOne.DI;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.Repositories;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Measurements;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using ContractOne.DI.Helpers.Events;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraNavBar;
using DevExpress.XtraSplashScreen;
using ContractOne.DI.Contracts.Measurements.Services;
using Factory = ContractOne.DI.Factory;

namespace ContractOne.UI.Contracts
{
    public partial class ContractApprovalForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {        
        #region METHODS


        /// <summary>
        /// Finds the contract behind the focused row of whichever approval tab is selected. The
        /// contract tab reads the row's own Id column; every other tab reads the row's ContractId
        /// column.
        /// </summary>
        private ContractOne.DI.Contracts.Contract GetContractFromGrids()
        {
            // Stays 0 when no row is focused or the selected tab index matches no case, so the
            // method then returns null rather than loading a contract.
            var contractId = 0;

            DataRow currentRow = null;
            // The tab index is compared with TabApprovals values cast to int, so the case values
            // must follow the order of the pages in tabControlContract.
            switch (tabControlContract.SelectedTabPageIndex)
            {
                case (int)TabApprovals.Contract:
                    currentRow = gridViewContract.GetFocusedDataRow();
                    // GetFocusedDataRow can give null, for example on an empty grid, and the check
                    // leaves contractId at 0 in that case.
                    if (currentRow != null) contractId = currentRow[Contract.FieldsName.Id].To<int>();
                    break;
                case (int)TabApprovals.Additives:
                    currentRow = gridViewAdditive.GetFocusedDataRow();
                    // Additive rows carry their parent contract in ContractId, so this gives the
                    // contract that owns the additive, not the additive's own key.
                    if (currentRow != null) contractId = currentRow[ContractAdditive.FieldsName.ContractId].To<int>();
                    break;
                case (int)TabApprovals.DownPayment:
                    currentRow = gridViewDownPayment.GetFocusedDataRow();
                    if (currentRow != null) contractId = currentRow[ContractDownPayment.FieldsName.ContractId].To<int>();
                    break;
                case (int)TabApprovals.Measurement:
                    currentRow = gridViewMsr.GetFocusedDataRow();
                    if (currentRow != null) contractId = currentRow[Measurement.FieldsName.ContractId].To<int>();
                    break;
                case (int)TabApprovals.Disagreement:
                    currentRow = gridViewDisagreement.GetFocusedDataRow();
                    if (currentRow != null) contractId = currentRow[DisagreementContract.FieldsName.ContractId].To<int>();
                    break;
                case (int)TabApprovals.Guarantees:
                    currentRow = gridViewGuarantee.GetFocusedDataRow();
                    if (currentRow != null) contractId = currentRow[ContractGuaranteePayment.FieldsName.ContractId].To<int>();
                    break;
            }

            // A 0 id skips the database lookup, so callers must handle a null contract whenever
            // nothing is focused.
            return contractId.IsNullOrZero() ? null : GetContractById(contractId);
        }

        #endregion //METHODS

        #region EVENTS
        /// <summary>
        /// Runs once the form is first displayed. Errors go to a message box instead of stopping
        /// the form from showing.
        /// </summary>
        private void ContractApprovalForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // Passes the panel's current visibility back in, so the info panel is refreshed
                // without being shown or hidden.
                SetContractInf(panelContractInfo.Visible);
                // Puts keyboard focus on the contract grid, so the first tab can be used at once.
                dataGridContract.Select();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Lists approved additives. Like the other navigation links, it calls
        /// ChangeLastStatusSearch with the tab and status before the grid is refilled.
        /// </summary>
        private void navBarItemApprovedAdditive_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // The enum is cast to int because ChangeLastStatusSearch takes a plain status
                // number, the same form the measurement links pass as literals.
                ChangeLastStatusSearch(TabApprovals.Additives, (int)ContractStatusEnum.Approved);
                FillAdditivesByFilter();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemReprovedAdditive_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ChangeLastStatusSearch(TabApprovals.Additives, (int)ContractStatusEnum.Disapproved);
                FillAdditivesByFilter();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }


        /// <summary>
        /// Lists disapproved down payments. It does not set pendingForUser, so the list is not
        /// limited to the current user.
        /// </summary>
        private void navBarItemReprovedDownPmt_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ChangeLastStatusSearch(TabApprovals.DownPayment, (int)ContractStatusEnum.Disapproved);
                // Called with no userName, unlike the "my pending" down-payment link, which passes
                // the connected user's name.
                FillDowPays();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Lists the measurements linked to this navigation item. The measurement tab passes a
        /// literal status code here instead of a ContractStatusEnum value.
        /// </summary>
        private void navBarItemMsrReproved_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // The literal 3 sits beside the 2 used by the measurement "my pending" link, so a
                // change to measurement status numbering must update both handlers.
                ChangeLastStatusSearch(TabApprovals.Measurement, 3);
                FillMsr();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Lists contracts awaiting approval for the current user. The user limit comes through the
        /// pendingForUser field, not through a parameter.
        /// </summary>
        private void navBarItemMyPending_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // As in the additive and measurement handlers, the flag is true only while the list
                // is filled and is cleared in finally.
                pendingForUser = true;
                ChangeLastStatusSearch(TabApprovals.Contract, (int)ContractStatusEnum.PendingApproval);
                ListByFilter();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                pendingForUser = false;
            }
        }

        /// <summary>
        /// Opens the balance window for the contract number typed in editTextContract.
        /// </summary>
        private void linkedButtonContractBalance_Click(object sender, EventArgs e)
        {
            try
            {
                // The text is converted to int, and ShowBalanceForm does nothing when the result
                // is not positive.
                ShowBalanceForm(editTextContract.Text.To<int>());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Opens a non-modal balance window. A contractLineId of 0, the default, is passed through
        /// unchanged to ContractLineBalanceForm.
        /// </summary>
        private void ShowBalanceForm(int contractId, int contractLineId = 0)
        {
            // Ids of 0 or below, for example a negative number typed in the box, open nothing and
            // raise no message.
            if (contractId <= 0) return;


            // The contract is both the balance owner and the origin, with balance type Contract.
            var balanceForm = new ContractLineBalanceForm(contractId,
                contractLineId,
                BalanceLineTypeEnum.Contract, contractId);
            // Show rather than ShowDialog, so the approval form stays usable while the balance
            // window is open.
            balanceForm.Show();
        }

        /// <summary>
        /// Filtering the contract grid changes which row is focused, so the grids that depend on
        /// that row are refilled.
        /// </summary>
        private void gridViewContract_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                // Order here is approval flow, then lines, then tax, then the info panel. Each
                // step reads the contract grid's current focus, not the result of the step before
                // it.
                FillContractApprovalFlow();
                FillContractLines();
                FillContractTax();
                // Keeps the info panel in its current shown or hidden state while its content is
                // refreshed for the new focused row.
                SetContractInf(panelContractInfo.Visible);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }


        /// <summary>
        /// An additive filter refreshes only the additive approval flow and the info panel. The
        /// additive sequence and line grids are not refilled here.
        /// </summary>
        private void gridViewAdditive_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                FillAdditiveApprovalFlow();
                SetContractInf(panelContractInfo.Visible);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void gridViewMsr_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                FillMsrApprovalFlow();
                SetContractInf(panelContractInfo.Visible);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Down-payment filtering refreshes the payment lines rather than an approval-flow grid,
        /// unlike the contract, additive and measurement tabs.
        /// </summary>
        private void gridViewDownPayment_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                FillDownPaysLines();
                SetContractInf(panelContractInfo.Visible);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void gridViewDisagr_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                FillDisagreementLines();
                SetContractInf(panelContractInfo.Visible);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }


        private void gridViewGuarantee_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                FillGuaranteeLines();
                SetContractInf(panelContractInfo.Visible);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        #region FORMATACAO DAS GRIDS


        /// <summary>
        /// Writes the grid's column layout to the registry through GridViewFormatHelper, with this
        /// form passed as the owner.
        /// </summary>
        private void SaveLayouttoRegistry(GridView gridView)
        {
            // While the form is not visible nothing is written, so column events raised before the
            // form is shown cannot overwrite the stored layout.
            if (Visible) GridViewFormatHelper.SaveLayoutToRegistry(gridView, this);
        }

        /// <summary>
        /// Loads a grid layout saved earlier by SaveLayouttoRegistry. Any failure is shown to the
        /// user instead of being thrown to the caller.
        /// </summary>
        private void RestoreLayoutFromRegistry(GridView gridView)
        {
            try
            {

                GridViewFormatHelper.RestoreLayoutFromRegistry(gridView, this);

            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Focuses a row by handle and moves back by one when the handle is one past the end. This
        /// happens when the last row was removed.
        /// </summary>
        private void SetFocusedRowHandle(GridView view, int currentLine)
        {
            // Example: with RowCount 5, a currentLine of 5 becomes 4, the last row. With RowCount
            // 0 and currentLine 0 the handle becomes -1.
            if (currentLine == view.RowCount) currentLine--;
            view.FocusedRowHandle = currentLine;
        }


        /// <summary>
        /// This and the other column-position and column-width handlers below each save the layout
        /// of their own grid.
        /// </summary>
        private void gridViewContract_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewContract);
            }
            catch (Exception ex)
            {
                // A failed layout save only writes its message to the status bar, so a column drag
                // or resize never opens a message box.
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewContract_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewContract);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }


        private void gridViewContractApprovalFlow_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewContractApprovalFlow);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewContractApprovalFlow_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewContractApprovalFlow);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }


        private void gridViewContractLines_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewContractLines);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewContractLines_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewContractLines);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }


        private void gridViewContractTax_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewContractTax);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewContractTax_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewContractTax);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewAdditive_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewAdditive);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewAdditive_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewAdditive);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }


        private void gridViewAddiveSeq_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewAddiveSeq);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewAddiveSeq_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewAddiveSeq);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }


        private void gridViewAdditiveLine_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewAdditiveLine);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewAdditiveLine_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewAdditiveLine);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }


        private void gridViewDownPayment_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewDownPayment);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewDownPayment_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewDownPayment);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }


        /// <summary>
        /// The down-payment sequence grid wires its width handler before its position handler, but
        /// both save the same layout.
        /// </summary>
        private void gridViewDownPaymentSeq_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewDownPaymentSeq);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewDownPaymentSeq_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewDownPaymentSeq);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewMsr_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewMsr);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewMsr_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewMsr);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewMsrSeq_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewMsrSeq);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewMsrSeq_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewMsrSeq);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewMsrLine_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewMsrLine);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewMsrLine_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewMsrLine);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }


        private void gridViewDisagreement_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewDisagreement);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewDisagreement_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewDisagreement);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }


        private void gridViewDisagrSeq_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewDisagrSeq);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewDisagrSeq_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewDisagrSeq);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }


        private void gridViewDisagrLine_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewDisagrLine);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewDisagrLine_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewDisagrLine);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }



        private void gridViewGuarantee_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewGuarantee);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewGuarantee_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewGuarantee);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewGuaranteeSeq_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewGuaranteeSeq);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewGuaranteeSeq_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewGuaranteeSeq);
            }
            catch (Exception ex)
            {
                Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        #endregion //#region FORMATACAO DAS GRIDS

        #endregion //EVENTS



        /// <summary>
        /// Shows a Yes/No message box with a question icon by default and returns true only for
        /// Yes. No, or closing the box, gives false.
        /// </summary>
        private bool UserConfirm(string msg, System.Windows.Forms.MessageBoxIcon icon = System.Windows.Forms.MessageBoxIcon.Question)
        {
            var ret = MessageBox(msg, System.Windows.Forms.MessageBoxButtons.YesNo, icon);
            return ret == System.Windows.Forms.DialogResult.Yes;
        }

        /// <summary>
        /// Loads the approval flow behind a grid row through ApprovalFlow.GetByFlowId.
        /// </summary>
        private ApprovalFlow GetApprovalFlow(DataRowView rowView)
        {
            // The id column's name is "Flow" followed by ApprovalFlow's Id field name, so these
            // grids must expose that prefixed column. A null value becomes 0, which is still
            // passed to GetByFlowId.
            var flowId = (rowView["Flow" + ApprovalFlow.FieldsName.Id])?.To<int>() ?? 0;

            var oApprovalFlow = ApprovalFlow.GetByFlowId(flowId);

            return oApprovalFlow;
        }
        /// <summary>
        /// Disagreement rows are resolved in two steps. The row id first gives a disagreement flow
        /// from the repository, and that flow's own Id is then loaded through GetByFlowId.
        /// </summary>
        private ApprovalFlow GetApprovalFlowDisagreement(DataRowView rowView)
        {
            // Reads the unprefixed Id column, unlike GetApprovalFlow, so disagreement grids need a
            // column named by ApprovalFlow's Id field name itself.
            var flowId = (rowView[ApprovalFlow.FieldsName.Id])?.To<int>() ?? 0;

            // The returned object is used without a null check, so its Id is read on the next line
            // as is.
            var oApprovalFlow = _approvalFlowRepository.GetApprovalDisagreement(flowId);

            // The result is the flow that GetByFlowId returns for the repository flow's Id, not
            // the repository object itself.
            var oApprovalFlowUser = ApprovalFlow.GetByFlowId(oApprovalFlow.Id);

            return oApprovalFlowUser;
        }

        /// <summary>
        /// Maps every selected row to its approval flow in selection order. Each row costs one
        /// GetByFlowId call.
        /// </summary>
        private List<ApprovalFlow> GetSelectedsApprovalFlows(GridView view)
        {
            var selecteds = GetSelectedsHelper.GetSelectedList<DataRowView>(view);
            return selecteds.Select(GetApprovalFlow).ToList();

        }

        /// <summary>
        /// Same as GetSelectedsApprovalFlows, but each selected row is resolved through the
        /// two-step disagreement lookup.
        /// </summary>
        private List<ApprovalFlow> GetSelectedsApprovalFlowsDisagreemen(GridView view)
        {
            var selecteds = GetSelectedsHelper.GetSelectedList<DataRowView>(view);
            return selecteds.Select(GetApprovalFlowDisagreement).ToList();

        }

        /// <summary>
        /// Loads an approval flow by primary key from Factory.DBContractOne, not by flow id through
        /// GetByFlowId.
        /// </summary>
        private ApprovalFlow GetApprovalFlow(int flowId)
        {
            return Factory.DBContractOne.GetByKey<ApprovalFlow>(flowId);
        }

        /// <summary>
        /// Returns a one-item list for the focused measurement, so it can be used where a list of
        /// selected flows is expected.
        /// </summary>
        private List<ApprovalFlow> GetFlowsByFocusedMeasurement()
        {
            // Uses the focused DataRow, not the multi-selection, so only the focused measurement
            // is included even when more rows are selected.
            var rowView = gridViewMsr.GetFocusedDataRow();

            // The same "Flow"-prefixed column as in the grid-row lookup, with a null value
            // becoming 0.
            var flowId = (rowView["Flow" + ApprovalFlow.FieldsName.Id])?.To<int>() ?? 0;

            var oApprovalFlow = GetApprovalFlow(flowId);

            // The list always holds exactly one entry, even when GetApprovalFlow returns null for
            // the id.
            return new List<ApprovalFlow>() { oApprovalFlow };
        }

        /// <summary>
        /// The additive "my pending" link limits the list through pendingForUser, the same way as
        /// the contract and measurement links.
        /// </summary>
        private void navBarItemMyPendingAdditive_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                pendingForUser = true;
                ChangeLastStatusSearch(TabApprovals.Additives, (int)ContractStatusEnum.PendingApproval);
                FillAdditivesByFilter();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                pendingForUser = false;
            }
        }


        /// <summary>
        /// Down payments are limited to the current user through the userName argument, so
        /// pendingForUser is not set here.
        /// </summary>
        private void navBarItemMyPendingDownPmt_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ChangeLastStatusSearch(TabApprovals.DownPayment, (int)ContractStatusEnum.PendingApproval);
                // Program.GetUserName() supplies the name here, while
                // FillMeasurementDocumentAttach takes the user name from the connection
                // parameters.
                FillDowPays(userName: Program.GetUserName());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The measurement "my pending" link sets pendingForUser around FillMsr and clears it in
        /// finally.
        /// </summary>
        private void navBarItemMyPendingMsr_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                pendingForUser = true;
                // Passes the literal status 2, not a ContractStatusEnum value, like the other
                // measurement link.
                ChangeLastStatusSearch(TabApprovals.Measurement, 2);
                FillMsr();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                pendingForUser = false;
            }
        }

        /// <summary>
        /// Disagreements pass the user name directly to FillDisagreement, so no flag needs to be
        /// reset afterwards.
        /// </summary>
        private void navBarItemMyPendingDis_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ChangeLastStatusSearch(TabApprovals.Disagreement, (int)ContractStatusEnum.PendingApproval);
                FillDisagreement(userName: Program.GetUserName());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Guarantees follow the down-payment pattern: status PendingApproval and an explicit user
        /// name.
        /// </summary>
        private void navBarItemMyPendingGuarantee_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ChangeLastStatusSearch(TabApprovals.Guarantees, (int)ContractStatusEnum.PendingApproval);
                FillGuarantees(userName: Program.GetUserName());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Checks that the view has at least one selected row before an action on the selection.
        /// </summary>
        private bool IsValid(GridView view)
        {
            // An empty selection shows a medium-length warning on the status bar and returns
            // false. No message box is shown and nothing is thrown.
            if (view.GetSelectedRows().IsEmpty())
            {
                this.SetTextOnStatusBar(LanguageExtension.i18n("Nenhuma linha selecionada"), BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Warning);
                return false;
            }
            return true;
        }



        /// <summary>
        /// Wires the three progress events of an ApprovalService to this form's wait-form handlers.
        /// Each call adds the handlers again, so calling it twice on the same service runs every
        /// handler twice.
        /// </summary>
        private void SignEventsFromServiceBilling(ApprovalService service)
        {
            service.OnProcessDoc += ServiceBilling_OnProcessDoc;
            service.OnStartProcessDoc += ServiceBilling_OnStartProcessDoc;
            service.OnEndProcessDoc += ServiceBilling_OnEndProcessDoc;
        }

        /// <summary>
        /// Progress updates write args.Percent, converted to a string, as the wait form's
        /// description.
        /// </summary>
        private void ServiceBilling_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // Called during processing, so errors here show a message box but do not stop the
                // service.
                splashScreenManager1.SetWaitFormDescription(args.Percent.To<string>());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Opens the wait form at the start of a document run, then sets its caption from
        /// args.Description.
        /// </summary>
        private void ServiceBilling_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // The visibility check means a second start event does not open a second wait form
                // or change the caption already shown.
                if (!splashScreenManager1.IsSplashFormVisible)
                {
                    splashScreenManager1.ShowWaitForm();
                    splashScreenManager1.SetWaitFormCaption(args.Description);
                    // Sends ShowInProgress with args.ShowPressBar, so the service decides whether
                    // a progress indicator appears.
                    splashScreenManager1.SendCommand(DevExpress.DataAccess.UI.Native.WaitFormCommand.ShowInProgress, args.ShowPressBar);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Closes the wait form when processing ends, through the same guarded close used
        /// elsewhere.
        /// </summary>
        private void ServiceBilling_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Closing only when the form is visible makes repeated end events, or an end event without
        /// a start, do nothing.
        /// </summary>
        private void CloseWaitForm()
        {
            if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
        }


        /// <summary>
        /// Builds the project descriptions once and applies them to the project columns of the
        /// contract, contract line and additive line grids.
        /// </summary>
        private void SetProjectDesc()
        {
            // FillPrjDesc must come before the SetProjectDesc calls, since each of those calls
            // works on the same helper instance that was filled.
            new ProjectCodeHelper()
                .FillPrjDesc()
                .SetProjectDesc(gridViewContract.Columns[Contract.FieldsName.ProjectId])
                .SetProjectDesc(gridViewContractLines.Columns[ContractLineAbstract.FieldsName.PrjCode])
                .SetProjectDesc(gridViewAdditiveLine.Columns[ContractAdditiveLine.FieldsName.PrjCode]);
        }

        /// <summary>
        /// The four attachment links below refill the measurement document grid for the current
        /// user, each with its own approval status.
        /// </summary>
        private void barAprovalDocPending_LinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                FillMeasurementDocumentAttach(ApprovalFlowStatusEnum.Pending);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void barAprovalDocAproved_LinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                FillMeasurementDocumentAttach(ApprovalFlowStatusEnum.Approve);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void barAprovalDocRejected_LinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                FillMeasurementDocumentAttach(ApprovalFlowStatusEnum.Disaprove);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Passes no status, so the default None is used for the "all" list.
        /// </summary>
        private void barAprovalDocAll_LinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                FillMeasurementDocumentAttach();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// None is the default and is used by the "all" link. The results are always limited to the
        /// connected user's name, with no contract filter (id 0).
        /// </summary>
        private void FillMeasurementDocumentAttach(ApprovalFlowStatusEnum statusAproval = ApprovalFlowStatusEnum.None, bool showMsgForRegistryNotFound = false)
        {
            try
            {
                // GetAll's third argument is positional, between two named ones. The connection's
                // user name fills it, and contractId 0 means no contract filter.
                var data = MeasurementDocumentAttachService.GetAll(
                    contractId: 0,
                    pStatus: statusAproval,
                    Connection.Instance.ConnectionParameter.UserName,
                    classificationService: _classificationService
                    );

                // showMsgForRegistryNotFound is false unless a caller asks for it, so an empty
                // result refills the grid without a message from these links.
                FillDataSource(gridViewMsrDoc, data, showMsgForRegistryNotFound);

                gridViewMsrDoc.BestFitColumns();
                // Focus is set before FillMsrDocApprovalFlow runs, so the flow grid is filled for
                // this focus state and not for a row kept from the previous data.
                gridViewMsrDoc.FocusedRowHandle = -100;

                // Refills the approval flow of the attachment grid after the data and focus have
                // changed.
                FillMsrDocApprovalFlow();

            }
            catch (Exception ex)
            {
                // Errors are caught here, so the try blocks in the link handlers that call this
                // method never receive them.
                ShowMessageError(ex);
            }
        }
    }
}
