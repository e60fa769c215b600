/*
 * Runs the approval actions on this form's measurement-document and contract-modification tabs,
 * and finds which pending approval step the signed-in user may act on for disagreements, down
 * payments and guarantee payments. Each action follows the same path: check the grid selection
 * with IsValid, confirm through a QuestionCommentForm, switch to the wait cursor, turn the
 * selected rows into ApprovalFlow objects, build an ApprovalService for the matching
 * ApprovalPlaceEnum, attach it through SignEventsFromServiceBilling, run Approve, Disaprove or
 * SendToCorrection, and then reload the grid. The contract-modification list depends on two pieces
 * of form state: the last status chosen for its tab (ChangeLastStatusSearch and
 * GetLastStatusSearch) and the pendingForUser flag, which only the "my pending" link sets.
 */
using ContractOne.Common.Enums;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.Repositories;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractModifications;
using ContractOne.DI.Contracts.ContractModifications.ViewModels;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.DefaultReasons;
using ContractOne.Domain.Enums;
using EContractModificationStatus = ContractOne.DI.Contracts.ContractModifications.EContractModificationStatus;
using ContractOne.UI.Approvations;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.XtraGrid.Views.Tile.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraRichEdit;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts
{
    public partial class ContractApprovalForm : Obberel.UI.Form, IFormLanguage
    {
        #region [Events]
        /// <summary>
        /// The outer finally resets the cursor on every exit, including the early returns when
        /// validation fails or the dialog is cancelled. The inner catch closes the wait form and
        /// reports the error.
        /// </summary>
        private void buttonMsrDocApproval_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // The focused row is read before anything changes, so the reload at the end
                    // can put focus back on the same row position.
                    int focusedRowHandle = gridViewMsrDoc.FocusedRowHandle;

                    if (!IsValid(gridViewMsrDoc)) return;

                    // The approval dialog passes a fixed false as its second argument. The
                    // disapproval handler passes a value from settings in that position.
                    QuestionCommentForm commentForm = new QuestionCommentForm("Deseja aprovar todos os documentos selecionados?".i18n(), false);

                    if (commentForm.ShowDialog(this) != DialogResult.Yes) return;

                    ContractOne.UI.Helpers.CursorHelper.SetCursor(this, Cursors.WaitCursor);

                    List<ApprovalFlow> approvalFlows = GetSelectedsApprovalFlows(gridViewMsrDoc);
                    ApprovalService approvalService = new ApprovalService(ApprovalPlaceEnum.MeasurementDocuments);
                    // The service is passed through SignEventsFromServiceBilling before Approve
                    // runs, so whatever that method attaches is in place during the approval.
                    SignEventsFromServiceBilling(approvalService);
                    approvalService.Approve(approvalFlows, Program.GetUserName(), commentForm.Comment, true);

                    ShowSucessfullMessage("Operação realizada com sucesso.".i18n());

                    // The grid is reloaded after the success message. Focus is then restored by
                    // row handle, which is a position, so it can land on a different record if
                    // rows have dropped out of the list.
                    FillMeasurementDocumentAttach(ApprovalFlowStatusEnum.None, false);
                    SetFocusedRowHandle(gridViewMsrDoc, focusedRowHandle);
                }
                catch(Exception ex)
                {
                    CloseWaitForm();
                    ShowMessageError(ex);
                }
            }
            finally
            {
                ContractOne.UI.Helpers.CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Works like the approval handler, but its dialog's second argument comes from the
        /// MsrForceDisapprovalReason setting and the service call is Disaprove.
        /// </summary>
        private void buttonMsrDocDisaproval_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    int focusedRowHandle = gridViewMsrDoc.FocusedRowHandle;

                    if (!IsValid(gridViewMsrDoc)) return;

                    QuestionCommentForm commentForm = new QuestionCommentForm("Deseja reprovar todos os documentos selecionados?".i18n(), ContractOne.DI.Settings.Setting.GetSetting().MsrForceDisapprovalReason);

                    if (commentForm.ShowDialog(this) != DialogResult.Yes) return;

                    ContractOne.UI.Helpers.CursorHelper.SetCursor(this, Cursors.WaitCursor);

                    List<ApprovalFlow> approvalFlows = GetSelectedsApprovalFlows(gridViewMsrDoc);
                    ApprovalService approvalService = new ApprovalService(ApprovalPlaceEnum.MeasurementDocuments);
                    SignEventsFromServiceBilling(approvalService);
                    // Disaprove takes no trailing flag, unlike the Approve call in the approval
                    // handler.
                    approvalService.Disaprove(approvalFlows, Program.GetUserName(), commentForm.Comment);

                    // No success message is shown on this path. The refreshed grid is the only
                    // feedback.
                    FillMeasurementDocumentAttach(ApprovalFlowStatusEnum.None, false);
                    SetFocusedRowHandle(gridViewMsrDoc, focusedRowHandle);
                }
                catch (Exception ex)
                {
                    CloseWaitForm();
                    ShowMessageError(ex);
                }
            }
            finally
            {
                ContractOne.UI.Helpers.CursorHelper.SetCursor(this, Cursors.Default);
            }
        }
        #endregion

        /// <summary>
        /// Returns the pending disagreement approval the current user may act on, paired with the
        /// user code it belongs to. The code list holds the users this user substitutes for, plus
        /// the user's own code. If the repository finds a pending step for any of them, the entity
        /// is loaded by its id and the paired code becomes the matched one. Example: user A
        /// substitutes for B, so the list is [B, A]; if the pending step belongs to B, the result
        /// is (approval, "B").
        /// </summary>
        private KeyValuePair<DisagreementContractApproval, string> GetInfoToDisagreementApproval(int disagreementId)
        {
            DisagreementContractApproval approval = null;
            string usercode = Program.GetUserName();

            List<string> userApprovalSubstitutes = _approvalSubstituteService.GetUserApprovalCodes(ApprovalPlaceEnum.DisagreementContract, usercode);
            // The user's own code is appended after the substitute codes, so the user's own steps
            // are always searched as well.
            userApprovalSubstitutes.Add(usercode);

            if (_approvalSequenceRepository.GetDisagreementInfoToApproval(disagreementId, userApprovalSubstitutes, out int approvalId, out string userApproval))
            {
                approval = DBContractOne.GetByKey<DisagreementContractApproval>(approvalId);
                usercode = userApproval;
            }

            // This one check covers both cases: the repository found no pending step, or the
            // lookup by key returned nothing. In either case the caller gets an exception instead
            // of a null approval.
            if (approval is null) throw new Exception("Não encontrada sequência pendente de aprovação para o usuário conectado".i18n());

            return new KeyValuePair<DisagreementContractApproval, string>(approval, usercode);
        }

        /// <summary>
        /// Same lookup as the disagreement version, but for down payments: substitute codes come
        /// from ApprovalPlaceEnum.DownPayment and the sequence entity is
        /// ContractDownPaymentApprovalSequence.
        /// </summary>
        private KeyValuePair<ContractDownPaymentApprovalSequence, string> GetInfoToDownPaymentApproval(int downPaymentId)
        {
            ContractDownPaymentApprovalSequence approval = null;
            string usercode = Program.GetUserName();

            List<string> userApprovalSubstitutes = _approvalSubstituteService.GetUserApprovalCodes(ApprovalPlaceEnum.DownPayment, usercode);
            userApprovalSubstitutes.Add(usercode);

            if (_approvalSequenceRepository.GetDowPaymentInfoToApproval(downPaymentId, userApprovalSubstitutes, out int approvalId, out string userApproval))
            {
                approval = DBContractOne.GetByKey<ContractDownPaymentApprovalSequence>(approvalId);
                usercode = userApproval;
            }

            if (approval is null) throw new Exception("Não encontrada sequência pendente de aprovação para o usuário conectado".i18n());

            return new KeyValuePair<ContractDownPaymentApprovalSequence, string>(approval, usercode);
        }

        /// <summary>
        /// Same lookup again for guarantee payments, using ApprovalPlaceEnum.GuaranteePayment and
        /// the ContractGuaranteePaymentApprovalSequence entity.
        /// </summary>
        private KeyValuePair<ContractGuaranteePaymentApprovalSequence, string> GetInfoToGuaranteePaymentApproval(int guaranteePaymentId)
        {
            ContractGuaranteePaymentApprovalSequence approval = null;
            string usercode = Program.GetUserName();

            List<string> userApprovalSubstitutes = _approvalSubstituteService.GetUserApprovalCodes(ApprovalPlaceEnum.GuaranteePayment, usercode);
            userApprovalSubstitutes.Add(usercode);

            if (_approvalSequenceRepository.GetGuaranteePaymentInfoToApproval(guaranteePaymentId, userApprovalSubstitutes, out int approvalId, out string userApproval))
            {
                approval = DBContractOne.GetByKey<ContractGuaranteePaymentApprovalSequence>(approvalId);
                usercode = userApproval;
            }

            if (approval is null) throw new Exception("Não encontrada sequência pendente de aprovação para o usuário conectado".i18n());

            return new KeyValuePair<ContractGuaranteePaymentApprovalSequence, string>(approval, usercode);
        }

        #region [ContractModification]

        #region [Events]
        /// <summary>
        /// The action methods reset the cursor themselves only on success. On failure this catch
        /// reloads the list, so any changes already made show up, then resets the cursor, closes
        /// the wait form and shows the error.
        /// </summary>
        private void buttonContractModificationApproval_Click(object sender, EventArgs e)
        {
            try
            {
                // The cursor only turns to the wait cursor after the dialog is confirmed, so
                // returning early for an invalid selection or a cancel needs no cleanup.
                ApproveContractModifications();
            }
            catch (Exception ex)
            {
                FillContractModifications();

                ContractOne.UI.Helpers.CursorHelper.SetCursor(this, Cursors.Default);
                CloseWaitForm();
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Same error handling as the approval button, wrapped around
        /// DisapproveContractModifications.
        /// </summary>
        private void buttonMContractModificationDisaproval_Click(object sender, EventArgs e)
        {
            try
            {
                DisapproveContractModifications();
            }
            catch (Exception ex)
            {
                FillContractModifications();

                ContractOne.UI.Helpers.CursorHelper.SetCursor(this, Cursors.Default);
                CloseWaitForm();
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Same error handling again, wrapped around CorrectContractModifications.
        /// </summary>
        private void buttonContractModificationCorrection_Click(object sender, EventArgs e)
        {
            try
            {
                CorrectContractModifications();
            }
            catch (Exception ex)
            {
                FillContractModifications();

                Helpers.CursorHelper.SetCursor(this, Cursors.Default);
                CloseWaitForm();
                ShowMessageError(ex);
            }
        }

        private void navBarItemMyPendingContractModification_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // The flag stays true only while this fill runs. The finally clears it, so later
                // refreshes, including those after approving, go back to the general pending
                // filter.
                pendingForUser = true;
                // This uses the same status as the plain pending link. Only pendingForUser tells
                // the two apart inside FillContractModifications.
                ChangeLastStatusSearch(TabApprovals.ContractModification, (int)EContractModificationStatus.PendingApproval);
                FillContractModifications();
            }
            catch (Exception ex) { ShowMessageError(ex); }
            finally
            {
                pendingForUser = false;
            }
        }

        private void navBarItemAllContractModifications_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // The stored status becomes None here, and FillContractModifications then passes
                // it on as filters.StatusId.
                ChangeLastStatusSearch(TabApprovals.ContractModification, (int)EContractModificationStatus.None);
                FillContractModifications();
            }
            catch (Exception ex) { ShowMessageError(ex); }
        }

        private void navBarItemPendingContractModification_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ChangeLastStatusSearch(TabApprovals.ContractModification, (int)EContractModificationStatus.PendingApproval);
                FillContractModifications();
            }
            catch (Exception ex) { ShowMessageError(ex); }
        }

        private void navBarItemApprovedContractModification_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ChangeLastStatusSearch(TabApprovals.ContractModification, (int)EContractModificationStatus.Approved);
                FillContractModifications();
            }
            catch (Exception ex) { ShowMessageError(ex); }
        }

        private void navBarItemReprovedContractModification_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ChangeLastStatusSearch(TabApprovals.ContractModification, (int)EContractModificationStatus.Disapproved);
                FillContractModifications();
            }
            catch (Exception ex) { ShowMessageError(ex); }
        }
        #endregion

        #region [Methods]
        /// <summary>
        /// Builds the contract-modification list from the form filters plus the last status chosen
        /// for this tab, scoped to the signed-in user. The result replaces the grid's data source,
        /// with the focused row position kept across the swap.
        /// </summary>
        private void FillContractModifications(bool showMsgForRegistryNotFound = false)
        {
            ContractOne.UI.Helpers.CursorHelper.SetCursor(this, Cursors.WaitCursor);

            FiltersContractApproval filters = GetFilters();
            // The status saved by the navigation links overrides any status GetFilters returned.
            filters.StatusId = GetLastStatusSearch(TabApprovals.ContractModification);

            // Pending is passed only when the pending filter was chosen through "my
            // pending". In every other case None (no flow filter) is passed, and filters.StatusId alone narrows the
            // list. So "Pending" and "My pending" share a status id but differ in this value.
            ApprovalFlowStatusEnum statusId = filters.StatusId == (int)ApprovalFlowStatusEnum.Pending && pendingForUser ? ApprovalFlowStatusEnum.Pending : ApprovalFlowStatusEnum.None;

            List<ContractModificationFlowViewModel> contractModificationFlowViewModels = _contractModificationService.GetContractModificationFlowViewModelsToApprovation(filters, Program.GetUserName(), statusId);

            // The focus is captured just before the data source is replaced and set again right
            // after, so refreshing after an action keeps the user's place.
            int focusedRowHandle = viewContractModification.FocusedRowHandle;
            FillDataSource(viewContractModification, contractModificationFlowViewModels, showMsgForRegistryNotFound);
            viewContractModification.SetFocusedRowHandle(focusedRowHandle);
            viewContractModification.BestFitColumns();

            // The cursor is reset here only when the method finishes normally. The button
            // handlers' catch blocks reset it when the service call throws.
            ContractOne.UI.Helpers.CursorHelper.SetCursor(this, Cursors.Default);
        }

        /// <summary>
        /// Shows the lines of the modification selected in the grid. The line grid is cleared
        /// first, so it stays empty when nothing is selected.
        /// </summary>
        private void FillContractModificationLines()
        {
            gridContractModificationLine.DataSource = null;
            ContractModificationFlowViewModel contractModificationFlowViewModel = viewContractModification.GetSelected<ContractModificationFlowViewModel>();
            if (contractModificationFlowViewModel == null) return;

            // Currency formatting is set up for the selected row's contract before the line data
            // is bound.
            FormatCurrenciesIngrid(ApprovalPlaceEnum.ContractModification, contractModificationFlowViewModel.ContractId);
            gridContractModificationLine.DataSource = _contractModificationLineService.GetModificationLineViewModelsByModificationId(contractModificationFlowViewModel.Id);
            viewContractModificationLine.BestFitColumns();
        }

        /// <summary>
        /// Loads the approval sequence rows of the selected modification into the sequence grid,
        /// clearing that grid first for the same reason as the line grid.
        /// </summary>
        private void FillContractModificationApprovalFlow()
        {
            gridContractModificationSeq.DataSource = null;
            ContractModificationFlowViewModel contractModificationFlowViewModel = viewContractModification.GetSelected<ContractModificationFlowViewModel>();
            if (contractModificationFlowViewModel == null) return;

            // The table is looked up by the modification's Id, with lineId 0 and the
            // ContractModification place.
            DataTable dataTable = DBContractOne.CreateObject<ApprovalFlow>().GetDataTableBy(contractModificationFlowViewModel.Id, lineId: 0, placeId: ApprovalPlaceEnum.ContractModification);

            FillDataSource(viewContractModificationSeq, dataTable, false);
            viewContractModificationSeq.BestFitColumns();
        }

        /// <summary>
        /// Shares its order of steps with the disapproval and correction methods: validate,
        /// confirm, wait cursor, collect flows, call the service, refresh, report.
        /// </summary>
        private void ApproveContractModifications()
        {
            if (!IsValid(viewContractModification)) return;
            QuestionCommentForm commentForm = new QuestionCommentForm("Deseja aprovar os registros selecionados?".i18n());

            if (commentForm.ShowDialog(this) != DialogResult.Yes) return;

            Helpers.CursorHelper.SetCursor(this, Cursors.WaitCursor);

            List<ApprovalFlow> approvalFlows = GetApprovalFlowsBySelectedsContractModifications();

            ApprovalService approvalService = new ApprovalService(ApprovalPlaceEnum.ContractModification);
            SignEventsFromServiceBilling(approvalService);
            // Approve takes a trailing true here, the same as the measurement-document approval.
            approvalService.Approve(approvalFlows, Program.GetUserName(), commentForm.Comment, true);

            // The list is refreshed before the success message, so the grid already shows the new
            // statuses while the message is open.
            FillContractModifications();

            ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            Helpers.CursorHelper.SetCursor(this, Cursors.Default);
        }

        /// <summary>
        /// Unlike the measurement disapproval, this dialog passes only the question, with no second
        /// argument from settings.
        /// </summary>
        private void DisapproveContractModifications()
        {
            if (!IsValid(viewContractModification)) return;

            QuestionCommentForm commentForm = new QuestionCommentForm("Deseja reprovar os registros selecionados?".i18n());

            if (commentForm.ShowDialog(this) != DialogResult.Yes) return;

            Helpers.CursorHelper.SetCursor(this, Cursors.WaitCursor);

            List<ApprovalFlow> approvalFlows = GetApprovalFlowsBySelectedsContractModifications();

            ApprovalService approvalService = new ApprovalService(ApprovalPlaceEnum.ContractModification);
            SignEventsFromServiceBilling(approvalService);
            approvalService.Disaprove(approvalFlows, Program.GetUserName(), commentForm.Comment);

            FillContractModifications();

            ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            Helpers.CursorHelper.SetCursor(this, Cursors.Default);
        }

        /// <summary>
        /// Asks for correction instead of approving or rejecting. The service call is
        /// SendToCorrection, with the same comment and user name.
        /// </summary>
        private void CorrectContractModifications()
        {
            if (!IsValid(viewContractModification)) return;

            QuestionCommentForm commentForm = new QuestionCommentForm("Deseja pedir correção dos registros selecionados?".i18n());

            if (commentForm.ShowDialog(this) != DialogResult.Yes) return;

            Helpers.CursorHelper.SetCursor(this, Cursors.WaitCursor);

            List<ApprovalFlow> approvalFlows = GetApprovalFlowsBySelectedsContractModifications();

            ApprovalService approvalService = new ApprovalService(ApprovalPlaceEnum.ContractModification);
            SignEventsFromServiceBilling(approvalService);
            approvalService.SendToCorrection(approvalFlows, Program.GetUserName(), commentForm.Comment);

            FillContractModifications();

            ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            Helpers.CursorHelper.SetCursor(this, Cursors.Default);
        }

        /// <summary>
        /// Produces one ApprovalFlow per selected grid row, in the order the selection helper
        /// returns them, each resolved from the row's FlowId.
        /// </summary>
        private List<ApprovalFlow> GetApprovalFlowsBySelectedsContractModifications()
        {
            List<ApprovalFlow> approvalFlows = new List<ApprovalFlow>();
            List<ContractModificationFlowViewModel> contractModificationFlowViewModels = GetSelectedsHelper.GetSelectedList<ContractModificationFlowViewModel>(viewContractModification);

            foreach (ContractModificationFlowViewModel viewModel in contractModificationFlowViewModels)
                approvalFlows.Add(GetApprovalFlow(viewModel.FlowId));

            return approvalFlows;
        }
        #endregion
        #endregion
    }
}
