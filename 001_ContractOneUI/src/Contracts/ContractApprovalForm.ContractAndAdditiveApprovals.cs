/*
 * Runs the contract, additive and down-payment tabs of the approval form. It formats their grids,
 * switches tabs from the nav bar, loads the detail grids for the focused row, and runs approve,
 * disapprove and send-to-correction actions. The format methods add columns and subscribe
 * focus-change handlers, so moving focus on a master grid reloads its approval-flow, line, tax or
 * sequence grids. Nav bar items store a status per tab with ChangeLastStatusSearch and then call
 * that tab's fill method, which reads the status back. Action buttons pass the selected rows'
 * approval flows, the current user and a typed comment to an ApprovalService built for the
 * contract or additive place, then reload the tab and restore the focused row position.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Settings;
using ContractOne.UI.Approvations;
using ContractOne.UI.Contracts.Additivies;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Columns;
using Obberel.DI;
using Obberel.DI.B1.Users;
using Obberel.Framework;
using Obberel.UI;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts
{
    public partial class ContractApprovalForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Sets up the additive master grid, its line grid and its approval-sequence grid, then
        /// adds the extra columns and focus handlers. It must run once per form, because a second
        /// call would add the columns again and subscribe both handlers twice.
        /// </summary>
        private void FormatContractAdditive(DBContractOne db)
        {
            GridViewFormatHelper.FormatContractAdditive(this.gridViewAdditive, db, _centerConstHelper);

            GridViewFormatHelper.FormatContractAdditiveLine(gridViewAdditiveLine, db, _centerConstHelper);
            GridViewFormatHelper.FormatApprovalFlowStatus(gridViewAddiveSeq, db);

            // The shared helpers run first, so the columns added below land after the
            // helper-defined ones.
            GridViewFormatHelper.AddStateColumn(this.gridViewAdditive);
            _centerConstHelper.ChangeVisibilityDimensionsCode(gridViewAdditive);
            // An unbound Boolean column takes no value from the bound DataTable. The grid must
            // supply its value through DevExpress's unbound-data mechanism.
            this.gridViewAdditive.Columns.Add(new GridColumn()
            {
                FieldName = "PendingSeq",
                Caption = "Pendente terceiro".i18n(),
                UnboundType = DevExpress.Data.UnboundColumnType.Boolean
            });

            this.gridViewAdditive.Columns.AddVisible(ApprovalFlow.FieldsName.Reason, ApprovalFlow.FieldsDescription.Reason);
            // The Flow prefix gives the approval-flow id its own field name in the row, apart from
            // the additive's Id column. The caption set from the description is then replaced on
            // the next line by a localized one.
            this.gridViewAdditive.Columns.AddVisible($"Flow{ApprovalFlow.FieldsName.Id}", $"Flow{ApprovalFlow.FieldsDescription.Id}");
            this.gridViewAdditive.Columns[$"Flow{ApprovalFlow.FieldsName.Id}"].Caption = "Fluxo Aprovação".i18n();
            // Both handlers run in subscription order: first the approval-flow and line grids are
            // reloaded for the new row, then the contract info panel is refreshed with its current
            // visibility.
            this.gridViewAdditive.FocusedRowChanged += gridViewAdditive_FocusedRowChanged;
            this.gridViewAdditive.FocusedRowChanged += (sender, e) => SetContractInf(panelContractInfo.Visible);
        }
        /// <summary>
        /// Opens the installments form for the focused additive line, non-modally. The additive
        /// comes from the focused master row and may be null if no additive row is focused; only
        /// the line is checked. Errors go to the status bar instead of a dialog.
        /// </summary>
        private void BillingLinkedButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ContractAdditive additive = GetAdditiveSelected();
                ContractAdditiveLine line = GetAdditiveLineSelected();
                if (line == null)
                {
                    throw new Exception("Selecione uma linha".i18n());

                }
                ContractAdditiveInstallmentsForm billing = new ContractAdditiveInstallmentsForm(line, additive);
                billing.Show();
            }
            catch (Exception ex)
            {
                base.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Opens the apportionment form modally for the additive that owns the focused line. The
        /// additive is reloaded by the line's ContractAdditiveId, not taken from the focused
        /// additive row. The using block disposes the dialog once it closes.
        /// </summary>
        private void ApportionmentLinkedButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ContractAdditiveLine line = GetAdditiveLineSelected();
                if (line == null)
                {
                    throw new Exception("Selecione uma linha".i18n());
                };
                var additive = DBContractOne.GetByKey<ContractAdditive>(line.ContractAdditiveId);
                using (ContractAdditiveContractAdditiveApportionmentForm approvationApontamentoRateio = new ContractAdditiveContractAdditiveApportionmentForm(additive, false))
                    approvationApontamentoRateio.ShowDialog(this);
            }
            catch (Exception ex)
            {

                base.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Focus-change handler for the additive grid. Any failure while reloading detail grids is
        /// shown as an error dialog, not rethrown.
        /// </summary>
        private void gridViewAdditive_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                this.FillAdditiveApprovalFlow();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Both detail grids are cleared before anything else. When no additive is focused (id null
        /// or zero) they are left empty instead of still showing the previous additive's data.
        /// </summary>
        private void FillAdditiveApprovalFlow()
        {
            dataGridAdditiveSeq.DataSource = null;
            dataGridAdditiveLine.DataSource = null;

            int additiveId = gridViewAdditive.GetFocusedRowCellValue(ContractAdditive.FieldsName.Id).To<int>();
            if (additiveId.IsNullOrZero()) return;

            // Loads the approval-flow rows stored for the additive under the ContractAdditive
            // place. The same table is given to FillDataSource and also bound directly to the
            // sequence grid's control.
            DataTable approvalFlow = DBContractOne.CreateObject<ApprovalFlow>().GetDataTableBy(additiveId, 0, ApprovalPlaceEnum.ContractAdditive);
            FillDataSource(gridViewAddiveSeq, approvalFlow);

            dataGridAdditiveSeq.DataSource = approvalFlow;

            // Lines are loaded only after a valid id has been found, so a cleared master grid
            // never triggers a line query.
            FillAdditiveLines(additiveId);
        }

        /// <summary>
        /// Queries the lines belonging to the additive and calls GetByKey on each one before
        /// binding. An empty list binds an empty grid, and GetAdditiveLineSelected later reads
        /// these same objects back as ContractAdditiveLine.
        /// </summary>
        private void FillAdditiveLines(int additiveId)
        {
            List<ContractAdditiveLine> additiveLines = new ContractAdditiveQuerys().GetAdditiveLinesByAdditiveId(additiveId);
            foreach (var line in additiveLines) line.GetByKey();
            dataGridAdditiveLine.DataSource = additiveLines;
        }

        /// <summary>
        /// Sets up the contract master grid, its lines grid and its approval-flow grid the same way
        /// FormatContractAdditive does for additives. It also adds a user-name column but no
        /// dimension-visibility change. Its single focus handler refreshes the contract info panel
        /// indirectly through FillContractApprovalFlow.
        /// </summary>
        private void FormatContract(DBContractOne dbFactory)
        {
            GridViewFormatHelper.FormatContract(gridViewContract, dbFactory, _centerConstHelper);
            GridViewFormatHelper.FormatContractLines(gridViewContractLines, dbFactory, _centerConstHelper);
            GridViewFormatHelper.FormatApprovalFlowStatus(gridViewContractApprovalFlow, dbFactory);

            GridViewFormatHelper.AddStateColumn(this.gridViewContract);
            this.gridViewContract.Columns.Add(new GridColumn()
            {
                FieldName = "PendingSeq",
                Caption = "Pendente terceiro".i18n(),
                UnboundType = DevExpress.Data.UnboundColumnType.Boolean
            });

            this.gridViewContract.Columns.AddVisible(ApprovalFlow.FieldsName.Reason, ApprovalFlow.FieldsDescription.Reason);
            this.gridViewContract.Columns.AddVisible($"Flow{ApprovalFlow.FieldsName.Id}", $"Flow{ApprovalFlow.FieldsDescription.Id}");
            this.gridViewContract.Columns[$"Flow{ApprovalFlow.FieldsName.Id}"].Caption = "Fluxo Aprovação".i18n();
            // Adds a column for the user's name field and then gives it a localized caption.
            this.gridViewContract.Columns.AddVisible(User.FieldsName.U_NAME, User.Description.U_NAME);
            this.gridViewContract.Columns[User.FieldsName.U_NAME].Caption = "Nome do Usuário".i18n();
            this.gridViewContract.FocusedRowChanged += gridViewContract_FocusedRowChanged;
        }

        /// <summary>
        /// Clears the contract info panel, then shows the tab at the same position as the activated
        /// nav group. Nav groups, tab pages and TabApprovals values must therefore stay in the same
        /// order, or the wrong fill method runs. A group with no matching case only clears the info
        /// panel and switches the tab.
        /// </summary>
        private void navBarControlContract_ActiveGroupChanged(object sender, DevExpress.XtraNavBar.NavBarGroupEventArgs e)
        {
            try
            {
                CleanContractInfo();
                this.tabControlContract.SelectedTabPageIndex = navBarControlContract.Groups.IndexOf(e.Group);

                switch (tabControlContract.SelectedTabPageIndex)
                {
                    case (int)TabApprovals.Contract:
                        FillContracsByFilter()
                        ;
                        break;
                    case (int)TabApprovals.Additives:
                        FillAdditivesByFilter();
                        break;
                    case (int)TabApprovals.DownPayment:
                        FillDowPays();
                        break;
                    case (int)TabApprovals.Measurement:
                        FillMsr();
                        break;
                    case (int)TabApprovals.Disagreement:
                        FillDisagreement();
                        break;
                    case (int)TabApprovals.Guarantees:
                        FillGuarantees();
                        break;
                    case (int)TabApprovals.MeasurementDocument:
                        // This tab hides the other panels before filling, and it always loads
                        // attachments waiting on a lower sequence (PengingSeq).
                        HideAll();
                        FillMeasurementDocumentAttach(ApprovalFlowStatusEnum.PengingSeq);
                        break;
                    case (int)TabApprovals.ContractModification:
                        FillContractModifications();
                        break;
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Shows every contract regardless of status. The None status is stored for the contract
        /// tab before filling, and the active-status label is set to its description here.
        /// </summary>
        private void navBarItemContractAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                // Each contract nav item resets pendingForUser before filling, so these filters
                // never stay limited to the user's pending items.
                pendingForUser = false;
                this.staticTextActiveStatus.Text = ContractOne.DI.Helpers.StatusHelper.StatusFilterDescription.GetDescriptionByStatus(ContractStatusEnum.None);
                ChangeLastStatusSearch(TabApprovals.Contract, (int)ContractStatusEnum.None);
                FillContracsByFilter();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemContractPending_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                pendingForUser = false;
                // The stored status is what the fill reads back, as FillDowPays does for down
                // payments. Only the All item sets the status label here.
                ChangeLastStatusSearch(TabApprovals.Contract, (int)ContractStatusEnum.PendingApproval);
                FillContracsByFilter();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemContractRepproval_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                pendingForUser = false;
                ChangeLastStatusSearch(TabApprovals.Contract, (int)ContractStatusEnum.Disapproved);
                FillContracsByFilter();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        //Obtém a linha atual do grid
        private int GetSelectedContractId()
        {
            // A null cell (no focused row) becomes 0, which callers treat as "no contract". The
            // (int) unbox needs the cell to hold a boxed int; any other numeric type would throw
            // InvalidCastException.
            object contractId = this.gridViewContract.GetFocusedRowCellValue(Contract.FieldsName.Id);
            return contractId.IsNull() ? 0 : (int)contractId;
        }

        private Contract GetContractById(int contractId)
        {
            ContractQuery contractQuery = new ContractQuery();
            return contractQuery.GetContractById(contractId);
        }

        /// <summary>
        /// Refreshes the three detail areas for the newly focused contract, in this order. An
        /// exception in an earlier step skips the later ones and shows an error dialog.
        /// </summary>
        private void gridViewContract_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                this.FillContractApprovalFlow();
                FillContractLines();
                FillContractTax();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// With no focused contract, the flow grid is emptied and the contract info panel is left
        /// untouched. Otherwise the flows stored for the contract under the Contract place are
        /// bound, and the info panel is refreshed.
        /// </summary>
        private void FillContractApprovalFlow()
        {
            int contractId = GetSelectedContractId();

            if (contractId.IsNullOrZero())
            {
                this.gridViewContractApprovalFlow.GridControl.DataSource = null;
                return;
            }

            DataTable docDt = DBContractOne.CreateObject<ApprovalFlow>().GetDataTableBy(contractId, 0, ApprovalPlaceEnum.Contract);
            FillDataSource(gridViewContractApprovalFlow, docDt);
            SetContractInf(panelContractInfo.Visible);
        }

        /// <summary>
        /// Approves every selected contract in one call. The outer finally restores the cursor on
        /// every path, including the early returns for invalid selection or a declined dialog. The
        /// inner catch closes the wait form and shows the error.
        /// </summary>
        public void buttonContractApproval_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // The row handle is a position in the view, so after the list is reloaded the
                    // focus returns to whichever row now sits at that position, which may be a
                    // different contract.
                    int focusedRowHandle = this.gridViewContract.FocusedRowHandle;
                    if (!IsValid(this.gridViewContract)) return;
                    QuestionCommentForm qCommentForm = new ContractOne.UI.Approvations.QuestionCommentForm("Deseja aprovar todos os contratos selecionados?".i18n());
                    if (qCommentForm.ShowDialog(this) != DialogResult.Yes)
                        return;
                    CursorHelper.SetCursor(this, Cursors.WaitCursor);

                    // Selected rows are turned into their approval-flow records. All of them go to
                    // the service in one call rather than one call per row.
                    List<ApprovalFlow> approvalFlows = GetSelectedsApprovalFlows(gridViewContract);

                    var approvalServico = new ApprovalService(ApprovalPlaceEnum.Contract);


                    // The service's events are subscribed before the approval runs, so any event
                    // raised during Approve reaches this form.
                    SignEventsFromServiceBilling(approvalServico);

                    approvalServico.Approve(approvalFlows, Program.GetUserName(), qCommentForm.Comment, true);
                    base.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());

                    // Reloading with the stored contract filter lets rows whose status changed
                    // drop out of, or move within, the list before focus is restored.
                    this.FillContracsByFilter();
                    SetFocusedRowHandle(gridViewContract, focusedRowHandle);
                }
                catch (Exception ex)
                {
                    CloseWaitForm();
                    ShowMessageError(ex);
                }
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Disapproves the selected contracts after a confirmation that warns the action is
        /// irreversible. The second dialog argument comes from the ContractForceDisapprovalReason
        /// setting. The master grid and flow grid are refreshed after focus is restored.
        /// </summary>
        private void buttonContractDisapproval_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    int focusedRowHandle = this.gridViewContract.FocusedRowHandle;
                    if (!IsValid(this.gridViewContract)) return;
                    string message = "Deseja reprovar todos os contratos selecionados? A reprovação é irreversível e também resultará no fechamento do documento de origem. Deseja continuar?".i18n();
                    QuestionCommentForm qCommentForm = new QuestionCommentForm(message, Setting.GetSetting().ContractForceDisapprovalReason);
                    if (qCommentForm.ShowDialog(this) != DialogResult.Yes)
                        return;
                    CursorHelper.SetCursor(this, Cursors.WaitCursor);
                    List<ApprovalFlow> approvalFlows = GetSelectedsApprovalFlows(gridViewContract);
                    var approvalServico = new ApprovalService(ApprovalPlaceEnum.Contract);
                    SignEventsFromServiceBilling(approvalServico);
                    approvalServico.Disaprove(approvalFlows, Program.GetUserName(), qCommentForm.Comment);
                    base.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                    FillContracsByFilter();
                    SetFocusedRowHandle(gridViewContract, focusedRowHandle);
                    gridViewContract.RefreshData();
                    gridViewContractApprovalFlow.RefreshData();
                }
                catch (Exception ex)
                {
                    CloseWaitForm();
                    ShowMessageError(ex);
                }
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Sends the selected contracts back for correction. The comment dialog is built with a
        /// literal true, where the disapproval handlers take their flag from settings. The steps
        /// otherwise match the approval handler.
        /// </summary>
        private void buttonContractCorrection_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    int focusedRowHandle = this.gridViewContract.FocusedRowHandle;
                    if (!IsValid(this.gridViewContract)) return;
                    QuestionCommentForm qCommentForm = new QuestionCommentForm("Deseja enviar para correção os contratos selecionados?".i18n(), true);
                    if (qCommentForm.ShowDialog(this) != DialogResult.Yes)
                        return;
                    CursorHelper.SetCursor(this, Cursors.WaitCursor);
                    List<ApprovalFlow> approvalFlows = GetSelectedsApprovalFlows(gridViewContract);
                    var approvalServico = new ApprovalService(ApprovalPlaceEnum.Contract);
                    SignEventsFromServiceBilling(approvalServico);
                    approvalServico.SendToCorrection(approvalFlows, Program.GetUserName(), qCommentForm.Comment);
                    base.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                    FillContracsByFilter();
                    SetFocusedRowHandle(gridViewContract, focusedRowHandle);
                }
                catch (Exception ex)
                {
                    CloseWaitForm();
                    ShowMessageError(ex);
                }
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Closes the form and then forces a full garbage collection.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
            GC.Collect();
        }

        /// <summary>
        /// Stores None as the additive tab's status so the fill method lists additives of every
        /// status.
        /// </summary>
        private void navBarItemAllAdditives_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ChangeLastStatusSearch(TabApprovals.Additives, (int)ContractStatusEnum.None);
                FillAdditivesByFilter();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }

        }
        /// <summary>
        /// Returns null when the grid has no focused data row. Otherwise it reloads the additive by
        /// the Id in that row, so the caller gets the additive as queried now, not the grid row.
        /// </summary>
        private ContractAdditive GetAdditiveSelected()
        {
            DataRow selectedRow = gridViewAdditive.GetFocusedDataRow();
            if (selectedRow == null)
                return null;
            else
                return new ContractAdditiveQuerys().GetAdditiveById(selectedRow[ContractAdditive.FieldsName.Id].To<int>());
        }

        /// <summary>
        /// The line grid is bound to ContractAdditiveLine objects by FillAdditiveLines. The as cast
        /// returns null for anything else, and callers treat that null as "no line selected".
        /// </summary>
        private ContractAdditiveLine GetAdditiveLineSelected()
        {
            var selectedItem = gridViewAdditiveLine.GetFocusedRow();
            if (selectedItem == null) return null;
            return selectedItem as ContractAdditiveLine;
        }
        /// <summary>
        /// Approves the selected additives. Here the flows are collected before the wait cursor is
        /// set, unlike the contract handlers. The refill reloads both the list and the detail grids
        /// of the row at the saved position before focus is restored.
        /// </summary>
        private void buttonAdditiveAdd_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    int focusedRowHandle = this.gridViewAdditive.FocusedRowHandle;
                    if (!IsValid(this.gridViewAdditive)) return;
                    QuestionCommentForm qCommentForm = new QuestionCommentForm("Deseja aprovar o(s) aditivo(s) selecionado(s)?".i18n());
                    if (qCommentForm.ShowDialog(this) != DialogResult.Yes)
                        return;
                    List<ApprovalFlow> approvalFlows = GetSelectedsApprovalFlows(gridViewAdditive);
                    CursorHelper.SetCursor(this, Cursors.WaitCursor);

                    var approvalServico = new ApprovalService(ApprovalPlaceEnum.ContractAdditive);
                    SignEventsFromServiceBilling(approvalServico);

                    approvalServico.Approve(approvalFlows, Program.GetUserName(), qCommentForm.Comment, true);
                    base.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                    FillAdditivesByFilter();
                    FillAdditiveApprovalFlow();
                    SetFocusedRowHandle(gridViewAdditive, focusedRowHandle);
                }
                catch (Exception ex)
                {
                    CloseWaitForm();
                    ShowMessageError(ex);
                }
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Disapproves the selected additives. The dialog's second argument comes from the
        /// AdditiveForceDisapprovalReason setting, and the grid data is refreshed before focus is
        /// restored.
        /// </summary>
        private void buttonAdditiveDisaproval_Click(object sender, EventArgs e)
        {
            try
            {

                try
                {
                    int focusedRowHandle = this.gridViewAdditive.FocusedRowHandle;
                    if (!IsValid(this.gridViewAdditive)) return;
                    string message = "Deseja reprovar o(s) aditivo(s) selecionado(s)?".i18n();
                    QuestionCommentForm qCommentForm = new QuestionCommentForm(message, Setting.GetSetting().AdditiveForceDisapprovalReason);
                    if (qCommentForm.ShowDialog(this) != DialogResult.Yes)
                        return;
                    CursorHelper.SetCursor(this, Cursors.WaitCursor);
                    List<ApprovalFlow> approvalFlows = GetSelectedsApprovalFlows(gridViewAdditive);
                    var approvalServico = new ApprovalService(ApprovalPlaceEnum.ContractAdditive);
                    SignEventsFromServiceBilling(approvalServico);
                    approvalServico.Disaprove(approvalFlows, Program.GetUserName(), qCommentForm.Comment);
                    base.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                    FillAdditivesByFilter();
                    FillAdditiveApprovalFlow();
                    gridViewAdditive.RefreshData();
                    SetFocusedRowHandle(gridViewAdditive, focusedRowHandle);
                }
                catch (Exception ex)
                {
                    CloseWaitForm();
                    ShowMessageError(ex);
                }
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Sends the selected additives back for correction under the ContractAdditive place, then
        /// reloads the list and the approval-flow and line grids before restoring focus.
        /// </summary>
        private void buttonAdditiveCorrection_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    int focusedRowHandle = this.gridViewAdditive.FocusedRowHandle;
                    if (!IsValid(this.gridViewAdditive)) return;
                    QuestionCommentForm qCommentForm = new QuestionCommentForm("Deseja pedir correção para o(s) aditivo(s) selecionado(s)?".i18n());
                    if (qCommentForm.ShowDialog(this) != DialogResult.Yes)
                        return;
                    CursorHelper.SetCursor(this, Cursors.WaitCursor);

                    List<ApprovalFlow> approvalFlows = GetSelectedsApprovalFlows(gridViewAdditive);

                    var approvalServico = new ApprovalService(ApprovalPlaceEnum.ContractAdditive);
                    SignEventsFromServiceBilling(approvalServico);

                    approvalServico.SendToCorrection(approvalFlows, Program.GetUserName(), qCommentForm.Comment);

                    base.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                    FillAdditivesByFilter();
                    FillAdditiveApprovalFlow();
                    SetFocusedRowHandle(gridViewAdditive, focusedRowHandle);
                }
                catch (Exception ex)
                {
                    CloseWaitForm();
                    ShowMessageError(ex);
                }
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Down-payment nav items only store the tab's status and refill. Unlike the contract
        /// items, they leave pendingForUser as it is.
        /// </summary>
        private void navBarItemAllDownPmt_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ChangeLastStatusSearch(TabApprovals.DownPayment, (int)ContractStatusEnum.None);
                FillDowPays();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemPendingAppDownPmt_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ChangeLastStatusSearch(TabApprovals.DownPayment, (int)ContractStatusEnum.PendingApproval);
                FillDowPays();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemApprovalDownpmt_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ChangeLastStatusSearch(TabApprovals.DownPayment, (int)ContractStatusEnum.Approved);
                FillDowPays();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Takes the current filter values, replaces their status with the one last stored for the
        /// down-payment tab, and updates the active-status display from it. It then queries down
        /// payments for the current user. Errors propagate to the nav handlers that call it.
        /// </summary>
        private void FillDowPays(bool showMsgForRegistryNotFound = false, string userName = "")
        {
            FiltersContractApproval filters = GetFilters();
            filters.StatusId = GetLastStatusSearch(TabApprovals.DownPayment);
            ChangeActiveStatus((ContractStatusEnum)filters.StatusId);

            DataTable dt = ContractDownPaymentQueryService.GetByFilter(filters, Program.GetUserName());
            // showMsgForRegistryNotFound is passed through to FillDataSource. Nav item clicks use
            // the default false.
            this.FillDataSource(gridViewDownPayment, dt, showMsgForRegistryNotFound);
        }

        /// <summary>
        /// The sequence grid is cleared first, so it stays empty when no down payment is focused.
        /// Otherwise every approval-sequence record whose ContractDownPaymentId matches the focused
        /// row is loaded.
        /// </summary>
        private void FillDownPaysLines()
        {
            DataRow rowSel = gridViewDownPayment.GetFocusedDataRow();
            dataGridDownPaymentSeq.DataSource = null;
            if (rowSel == null)
                return;
            int apontamentoId = rowSel[ContractDownPayment.FieldsName.Id].To<int>();
            List<ContractDownPaymentApprovalSequence> approvals = DBContractOne.GetAll<ContractDownPaymentApprovalSequence>(new KeyValuePair<string, object>(ContractDownPaymentApprovalSequence.FieldsName.ContractDownPaymentId, apontamentoId));

            // Sequences are sorted by SeqId ascending. For example, stored SeqIds 3, 1, 2 are
            // shown as 1, 2, 3. An empty list is bound as it is.
            if (!approvals.IsEmpty()) approvals = approvals.OrderBy(c => c.SeqId).ToList();

            // The sequence grid's focus position is saved before rebinding and put back only when
            // the new list has rows. With rows present, a saved handle of 1 refocuses the second
            // sequence of the new list.
            int gridViewDownPaymentSeqRow = gridViewDownPaymentSeq.FocusedRowHandle;
            dataGridDownPaymentSeq.DataSource = approvals;
            if (gridViewDownPaymentSeq.RowCount > 0)
                gridViewDownPaymentSeq.FocusedRowHandle = gridViewDownPaymentSeqRow;
        }

        /// <summary>
        /// Formats the down-payment grid and its sequence grid, applies dimension-code visibility,
        /// and subscribes a focus handler. Like the other format methods, it must run once so the
        /// handler is not subscribed twice.
        /// </summary>
        void FormatDownPayment(DBContractOne dbContractOne)
        {
            FormatDownPaymentGrid(dbContractOne);
            GridViewFormatHelper.FormatDownApproval(gridViewDownPaymentSeq, dbContractOne);
            _centerConstHelper.ChangeVisibilityDimensionsCode(this.gridViewDownPayment);

            // On each focus change, the sequence grid is reloaded before the contract info panel
            // is refreshed. Exceptions here are not caught inside the lambda.
            gridViewDownPayment.FocusedRowChanged += (sender, e) =>
            {
                FillDownPaysLines();
                this.SetContractInf(panelContractInfo.Visible);
            };
        }
    }
}
