/*
 * Part of the contract approval form that drives three tabs: measurements, disagreements and
 * guarantee payments. Each nav bar link stores a status code for its tab with
 * ChangeLastStatusSearch and then reloads that tab's grid. The Fill methods read the stored code
 * back with GetLastStatusSearch, merge it into the form's filters, run the query and bind the
 * result. Each action button confirms with a dialog, applies the decision, reloads the grid and,
 * for most actions, restores the row that had focus. Disagreement actions switch between an
 * approval-flow path and a per-sequence path, chosen by ExistModelDisagreement.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.DI.UserFieldsDoc.DocUsers;
using ContractOne.UI.Approvations;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using Obberel.DI.B1.Helpers;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts
{
    public partial class ContractApprovalForm : Obberel.UI.Form, IFormLanguage
    {
        #region FillMeasurementLines
        /// <summary>  
        /// Preenche as linhas da medição.
        /// </summary>
        private void FillMeasurementLines(int mesaurementId)
        {
            // Loads every line whose MeasurementId matches the argument, including zero-total
            // lines that the grid will hide later.
            var list = ContractOne.DI.Factory.DBContractOne.GetAll<MeasurementLine>(new KeyValuePair<string, object>(MeasurementLine.FieldsName.MeasurementId, mesaurementId));

            //Documento aprovavel
            var approvation = new UserFieldHelper();
            // Fills the lines' user fields for the Measurement place at line level, working on the
            // same list objects that are then filtered into the grid.
            approvation.AddAndFillUserFields(new DocUserMeasurementLine(), list, ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Line);

            // Lines with a zero MeasurementTotal stay out of the grid, but they were still passed
            // to AddAndFillUserFields above. The grid gets a materialized list, so the filter
            // runs only once.
            dataGridMsrLine.DataSource = list.Where(line => line.MeasurementTotal != 0).ToList();
        }
        #endregion FillMeasurementLines

        #region Events
        /// <summary>
        /// Approves the approval flows selected in gridViewMsr with an optional comment, then
        /// reloads the measurement grid and shows a success message.
        /// </summary>
        private void buttonMsrApproval_Click(object sender, EventArgs e)
        {
            try
            {
                // The handle is saved before FillMsr rebuilds the grid so the same row position
                // can be focused again afterwards.
                int lastRowHandle = gridViewMsr.FocusedRowHandle;
                if (IsValid(gridViewMsr) == false) return;

                // The second argument is false here, while the disapproval handler passes the
                // MsrForceDisapprovalReason setting in the same position.
                QuestionCommentForm form = new QuestionCommentForm(LanguageExtension.i18n("Deseja aprovar a(s) medição(ões) selecionada(s)?"), false);
                if (form.ShowDialog(this) != DialogResult.Yes) return;

                // The wait cursor is set only after both checks pass. The finally block resets the
                // cursor on every exit, including the early returns above.
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                // The flows are collected after the dialog closes, so they reflect the grid
                // selection at the moment the user confirms.
                List<ApprovalFlow> list = GetSelectedsApprovalFlows(gridViewMsr);
                ApprovalService service = new ApprovalService(ApprovalPlaceEnum.Measurement);
                // Events are attached to this ApprovalService instance before Approve runs, so
                // they fire during this call.
                SignEventsFromServiceBilling(service);
                service.Approve(list, Program.GetUserName(), form.Comment);

                FillMsr();
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));

                SetFocusedRowHandle(gridViewMsr, lastRowHandle);
            }
            catch (Exception ex)
            {
                // Closes any open wait form before the error dialog is shown, so the error does
                // not appear behind it.
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Rejects the selected measurement flows. Whether a reason is required comes from the
        /// MsrForceDisapprovalReason setting. Unlike approval, no success message follows the
        /// reload.
        /// </summary>
        private void buttonMsrDisaproval_Click(object sender, EventArgs e)
        {
            try
            {
                int lastRowHandle = gridViewMsr.FocusedRowHandle;
                if (IsValid(gridViewMsr) == false) return;

                QuestionCommentForm form = new QuestionCommentForm(LanguageExtension.i18n("Deseja reprovar a(s) medição(ões) selecionada(s)?"), Setting.GetSetting().MsrForceDisapprovalReason);
                if (form.ShowDialog(this) != DialogResult.Yes) return;

                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                List<ApprovalFlow> list = GetSelectedsApprovalFlows(gridViewMsr);
                ApprovalService service = new ApprovalService(ApprovalPlaceEnum.Measurement);
                SignEventsFromServiceBilling(service);
                // The rejection comment typed in the dialog is passed through with the current
                // user name.
                service.Disaprove(list, Program.GetUserName(), form.Comment);

                FillMsr();

                SetFocusedRowHandle(gridViewMsr, lastRowHandle);
            }
            catch (Exception ex)
            {
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Sends the selected measurement flows back for correction with an optional comment, then
        /// reloads the grid and restores focus without a success message.
        /// </summary>
        private void buttonMsrCorrection_Click(object sender, EventArgs e)
        {
            try
            {
                int lastRowHandle = gridViewMsr.FocusedRowHandle;
                if (IsValid(gridViewMsr) == false) return;

                QuestionCommentForm form = new QuestionCommentForm(LanguageExtension.i18n("Deseja pedir correção da(s) medição(ões) selecionada(s)?"), false);
                if (form.ShowDialog(this) != DialogResult.Yes) return;

                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                List<ApprovalFlow> list = GetSelectedsApprovalFlows(gridViewMsr);
                ApprovalService service = new ApprovalService(ApprovalPlaceEnum.Measurement);
                SignEventsFromServiceBilling(service);
                service.SendToCorrection(list, Program.GetUserName(), form.Comment);

                FillMsr();
                SetFocusedRowHandle(gridViewMsr, lastRowHandle);
            }
            catch (Exception ex)
            {
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void navBarItemAllMsr_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Each tab keeps its own stored status code. Code 0 here is read back by FillMsr
                // on the next line.
                ChangeLastStatusSearch(TabApprovals.Measurement, 0);
                FillMsr();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemMsrPending_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Stores code 2 for the measurement tab. This tab uses 0, 2 and 4, while the
                // disagreement and guarantee tabs use 0, 1 and 2.
                ChangeLastStatusSearch(TabApprovals.Measurement, 2);
                FillMsr();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemMsrApproval_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Stores code 4, the third status link on the measurement tab.
                ChangeLastStatusSearch(TabApprovals.Measurement, 4);
                FillMsr();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        #endregion Events

        #region FillDisagreement
        /// <summary>
        /// Queries disagreements for the status last chosen on this tab and binds them to
        /// gridViewDisagreement. When showMsgForRegistryNotFound is true, FillDataSource receives
        /// it and can report an empty result.
        /// </summary>
        private void FillDisagreement(bool showMsgForRegistryNotFound = false, string userName = "")
        {
            FiltersContractApproval filters = GetFilters();
            // The stored code overrides any status set by GetFilters and is then cast to
            // ContractStatusEnum, so it must be a valid value of that enum.
            filters.StatusId = GetLastStatusSearch(TabApprovals.Disagreement);
            // Uses the male message form for disagreements. The guarantee tab uses the female
            // form.
            ChangeActiveStatus((ContractStatusEnum)filters.StatusId, StatusHelper.MessageGender.Male);
            DataTable dataSource = DisagreementQueryService.GetByFilter(filters, Program.GetUserName());
            FillDataSource(gridViewDisagreement, dataSource, showMsgForRegistryNotFound);
        }
        #endregion FillDisagreement

        #region Lines
        /// <summary>
        /// Rebuilds the line and sequence grids for the focused disagreement. It binds either
        /// approval-flow rows or the per-sequence records, depending on whether an approval model
        /// exists.
        /// </summary>
        private void FillDisagreementLines()
        {
            DataRow dataRow = gridViewDisagreement.GetFocusedDataRow();
            // Both grids are cleared before the focus check, so with no focused row they stay
            // empty instead of showing the previous row's data.
            dataGridDisagrLine.DataSource = null;
            dataGridDisagrSeq.DataSource = null;
            if (dataRow == null) return;

            DBContractOne dbContract = new DBContractOne();

            int disagreementId = dataRow[DisagreementContract.FieldsName.Id].To<int>();
            // Loads the flow table for this disagreement id under the DisagreementContract place.
            // It is only bound when a model exists.
            var approvalFlows = DBContractOne.CreateObject<ApprovalFlow>()
                .GetDataTableBy(disagreementId, 0, ApprovalPlaceEnum.DisagreementContract);

            bool existModel = _approvalFlowRepository.ExistModelDisagreement(disagreementId);
            // With a model, the sequence grid gets the model layout and the flow rows, and the
            // line grid stays cleared. The early return skips the per-sequence layout below.
            if (existModel)
            {
                GridViewFormatHelper.FormatDisagreementApprovalFlowModel(gridViewDisagrSeq, dbContract);
                FillDataSource(gridViewDisagrSeq, approvalFlows);
                return;
            }

            GridViewFormatHelper.FormatDisagreementApprovalFlow(gridViewDisagrSeq, dbContract);

            // Per-sequence path: the line grid lists every DisagreementContractLine tied to this
            // disagreement id.
            dataGridDisagrLine.DataSource = DBContractOne.GetAll<DisagreementContractLine>(new KeyValuePair<string, object>(DisagreementContractLine.FieldsName.DisagreementContractId, disagreementId));

            List<DisagreementContractApproval> seqList = DBContractOne.GetAll<DisagreementContractApproval>(new KeyValuePair<string, object>(DisagreementContractApproval.FieldsName.DisagreementContractId, disagreementId));
            // The emptiness check skips sorting an empty list. Otherwise approvals are shown in
            // SeqId order, for example sequences 3, 1, 2 appear as 1, 2, 3.
            if (!seqList.IsEmpty()) seqList = seqList.OrderBy(c => c.SeqId).ToList();
            dataGridDisagrSeq.DataSource = seqList;
        }
        #endregion Lines

        #region Format
        /// <summary>
        /// Applies the column layouts for the disagreement and line grids and the dimension-code
        /// visibility, then attaches the focus-change handler.
        /// </summary>
        private void FormatDisagreement(DBContractOne dbContractOne, GridViewExtensionsHelper extensions)
        {
            GridViewFormatHelper.FormatDisagrement(gridViewDisagreement, dbContractOne, _centerConstHelper, extensions);
            GridViewFormatHelper.FormatDisagreementLine(gridViewDisagrLine);
            _centerConstHelper.ChangeVisibilityDimensionsCode(gridViewDisagreement);

            // On each focus change the line and sequence grids reload for the new row, and the
            // contract info panel is refreshed with its current visibility.
            gridViewDisagreement.FocusedRowChanged += (sender, e) =>
            {
                FillDisagreementLines();
                SetContractInf(panelContractInfo.Visible);
            };
        }
        #endregion Format

        #region Events
        private void navBarItemAllDisagr_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Code 0 stored for the disagreement tab, then read back by FillDisagreement.
                ChangeLastStatusSearch(TabApprovals.Disagreement, 0);
                FillDisagreement();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemPendingDisagr_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Code 1 stored for the disagreement tab.
                ChangeLastStatusSearch(TabApprovals.Disagreement, 1);
                FillDisagreement();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemApprovalDisagr_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Code 2 stored for the disagreement tab.
                ChangeLastStatusSearch(TabApprovals.Disagreement, 2);
                FillDisagreement();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        #endregion Events

        #region Buttons
        /// <summary>
        /// Approves the focused disagreement through the approval-flow service when a model exists,
        /// otherwise through the record's first pending sequence. It reloads the grid and restores
        /// the focused row afterwards.
        /// </summary>
        private void buttonDisagrApproval_Click(object sender, EventArgs e)
        {
            try
            {
                int lastRowHandle = gridViewDisagreement.FocusedRowHandle;
                // The permission check runs before the focused row is read, so it applies even
                // when no row is focused.
                Permission.HasPermission(Security.DisagrementApprove, Obberel.DI.B1.UserPermissions.PermissionType.Update, true);

                DataRow dataRow = gridViewDisagreement.GetFocusedDataRow();
                if (dataRow == null) return;

                DialogResult result = MessageBox(LanguageExtension.i18n("Deseja aprovar a sequência do distrato selecionado?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes) return;

                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                int id = dataRow[DisagreementContract.FieldsName.Id].To<int>();
                // Reloads the disagreement by key, so the decision works on stored data rather
                // than the grid row's copy.
                DisagreementContract disagreement = DBContractOne.GetByKey<DisagreementContract>(id);

                bool existModel = _approvalFlowRepository.ExistModelDisagreement(disagreement.Id);
                if (existModel)
                {
                    // Approval uses a plain Yes/No box instead of a comment form, so the service
                    // receives an empty comment.
                    string comment = "";

                    ApprovalFlow flow = _approvalFlowRepository.GetBySequencId(disagreement.Id);
                    // A missing pending flow becomes a localized exception. The catch block below
                    // shows it to the user.
                    if (flow == null) throw new Exception(LanguageExtension.i18n("Fluxo não está pendente de aprovação para documento Nº [{0}]", disagreement.Id));

                    var list = new List<ApprovalFlow>();
                    list.Add(flow);

                    ApprovalService service = new ApprovalService(ApprovalPlaceEnum.DisagreementContract);
                    SignEventsFromServiceBilling(service);
                    service.Approve(list, Program.GetUserName(), comment);
                }
                else
                {
                    // GetInfoToDisagreementApproval returns a pair: the key is the sequence record
                    // and the value is the user name tied to it. That name is resolved to a user
                    // in the company database and passed to Approve.
                    var info = GetInfoToDisagreementApproval(disagreement.Id);
                    DisagreementContractApproval firstSeq = info.Key;
                    string firstSeqUserName = info.Value;

                    Obberel.DI.B1.Users.User user = B1Helper.GetUser(firstSeqUserName, Program.GetCompanyDb());
                    disagreement.Approve(user, firstSeq);
                }

                FillDisagreement();
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));

                SetFocusedRowHandle(gridViewDisagreement, lastRowHandle);

                // There is no finally block here, so the cursor reset and CloseWaitForm are
                // repeated in the catch block. Early returns happen before the wait cursor is set
                // and need no reset.
                CursorHelper.SetCursor(this, Cursors.Default);
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                CloseWaitForm();
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Rejects the focused disagreement along the same two paths as approval, carrying the
        /// dialog comment. The grid is reloaded, but focus is not restored.
        /// </summary>
        private void buttonDisagrDisaproval_Click(object sender, EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.DisagreementDisapprove, Obberel.DI.B1.UserPermissions.PermissionType.Update, true);

                DataRow dataRow = gridViewDisagreement.GetFocusedDataRow();
                if (dataRow == null) return;

                // The DisagreementForceDisapprovalReason setting is passed to the dialog in the
                // same position that the measurement handlers use for their reason flag.
                QuestionCommentForm form = new QuestionCommentForm(LanguageExtension.i18n("Deseja reprovar a sequência do distrato selecionado?"), Setting.GetSetting().DisagreementForceDisapprovalReason);
                if (form.ShowDialog(this) != DialogResult.Yes) return;

                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                int id = dataRow[DisagreementContract.FieldsName.Id].To<int>();
                DisagreementContract disagreement = DBContractOne.GetByKey<DisagreementContract>(id);

                bool existModel = _approvalFlowRepository.ExistModelDisagreement(disagreement.Id);
                if (existModel)
                {
                    string comment = form.Comment;

                    ApprovalFlow flow = _approvalFlowRepository.GetBySequencId(disagreement.Id);
                    // Same guard as in approval: without a pending flow for this id, the action
                    // stops with a message and nothing is rejected.
                    if (flow == null) throw new Exception(LanguageExtension.i18n("Fluxo não está pendente de aprovação para documento Nº [{0}]", disagreement.Id));

                    var list = new List<ApprovalFlow>();
                    list.Add(flow);

                    ApprovalService service = new ApprovalService(ApprovalPlaceEnum.DisagreementContract);
                    SignEventsFromServiceBilling(service);
                    service.Disaprove(list, Program.GetUserName(), comment);
                }
                else
                {
                    // Per-sequence path: the first pending sequence and its user are resolved and
                    // passed to Disapprove together with the dialog comment.
                    var info = GetInfoToDisagreementApproval(disagreement.Id);
                    DisagreementContractApproval firstSeq = info.Key;
                    string firstSeqUserName = info.Value;

                    Obberel.DI.B1.Users.User user = B1Helper.GetUser(firstSeqUserName, Program.GetCompanyDb());
                    disagreement.Disapprove(user, form.Comment, firstSeq, disagreement);
                }

                FillDisagreement();
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            }
            catch (Exception ex)
            {
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Requests correction of the focused disagreement. It asks for confirmation and then for a
        /// comment, and stops unless both dialogs are accepted.
        /// </summary>
        private void buttonDisagrCorrection_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow dataRow = gridViewDisagreement.GetFocusedDataRow();
                if (dataRow == null) return;

                DialogResult result = MessageBox(LanguageExtension.i18n("Deseja pedir a correção do distrato selecionado ?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes) return;

                CommentForm form = new CommentForm();
                // CommentForm signals acceptance with DialogResult.OK, not Yes, so cancelling it
                // ends the action before any data is loaded.
                if (form.ShowDialog(this) != DialogResult.OK) return;

                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                int id = dataRow[DisagreementContract.FieldsName.Id].To<int>();
                DisagreementContract disagreement = DBContractOne.GetByKey<DisagreementContract>(id);

                bool existModel = _approvalFlowRepository.ExistModelDisagreement(disagreement.Id);
                if (existModel)
                {
                    string comment = form.Comment;
                    ApprovalFlow flow = _approvalFlowRepository.GetBySequencId(disagreement.Id);
                    // Same guard as the other disagreement actions: with no pending flow nothing
                    // is sent back for correction.
                    if (flow == null) throw new Exception(LanguageExtension.i18n("Fluxo não está pendente de aprovação para documento Nº [{0}]", disagreement.Id));

                    var list = new List<ApprovalFlow>();
                    list.Add(flow);

                    ApprovalService service = new ApprovalService(ApprovalPlaceEnum.DisagreementContract);
                    SignEventsFromServiceBilling(service);
                    service.SendToCorrection(list, Program.GetUserName(), comment);
                }
                else
                {
                    var info = GetInfoToDisagreementApproval(disagreement.Id);
                    DisagreementContractApproval firstSeq = info.Key;
                    string firstSeqUserName = info.Value;

                    Obberel.DI.B1.Users.User user = B1Helper.GetUser(firstSeqUserName, Program.GetCompanyDb());
                    // CorrectionRequest takes the first sequence's user, the sequence record, the
                    // disagreement and the comment.
                    disagreement.CorrectionRequest(user, firstSeq, disagreement, form.Comment);
                }

                FillDisagreement();
            }
            catch (Exception ex)
            {
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }
        #endregion Buttons

        #region FillGuarantees
        /// <summary>
        /// Queries guarantee payments for the status last chosen on this tab, using the female
        /// message form, and binds them to gridViewGuarantee.
        /// </summary>
        private void FillGuarantees(bool showMsgForRegistryNotFound = false, string userName = "")
        {
            FiltersContractApproval filters = GetFilters();
            filters.StatusId = GetLastStatusSearch(TabApprovals.Guarantees);
            ChangeActiveStatus((ContractStatusEnum)filters.StatusId, StatusHelper.MessageGender.Female);

            DataTable dataSource = ContractGuaranteePaymentQueryService.GetByFilter(filters, Program.GetUserName());

            FillDataSource(gridViewGuarantee, dataSource, showMsgForRegistryNotFound);
        }
        #endregion FillGuarantees

        #region FillGuaranteeLines
        /// <summary>
        /// Binds the approval sequences of the focused guarantee payment in SeqId order. With no
        /// focused row the sequence grid is left empty.
        /// </summary>
        private void FillGuaranteeLines()
        {
            // Clearing the grid first keeps a previous row's sequences from staying visible when
            // nothing is focused.
            dataGridGuaranteeSeq.DataSource = null;
            DataRow dataRow = gridViewGuarantee.GetFocusedDataRow();
            if (dataRow == null) return;

            int id = dataRow[ContractGuaranteePayment.FieldsName.Id].To<int>();
            List<ContractGuaranteePaymentApprovalSequence> seqList = DBContractOne.GetAll<ContractGuaranteePaymentApprovalSequence>(new KeyValuePair<string, object>(ContractGuaranteePaymentApprovalSequence.FieldsName.ContractGuaranteePaymentId, id));
            if (!seqList.IsEmpty()) seqList = seqList.OrderBy(c => c.SeqId).ToList();
            dataGridGuaranteeSeq.DataSource = seqList;
        }
        #endregion FillGuaranteeLines

        #region Events
        private void navBarItemAllGuarantee_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Code 0 stored for the guarantee tab, then read back by FillGuarantees.
                ChangeLastStatusSearch(TabApprovals.Guarantees, 0);
                FillGuarantees();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemPendingGuarantee_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Code 1 stored for the guarantee tab.
                ChangeLastStatusSearch(TabApprovals.Guarantees, 1);
                FillGuarantees();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemApprovalGuarantee_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Code 2 stored for the guarantee tab.
                ChangeLastStatusSearch(TabApprovals.Guarantees, 2);
                FillGuarantees();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        #endregion Events

        #region Buttons
        /// <summary>
        /// Approves the focused guarantee payment through its first pending sequence. This tab has
        /// no approval-flow model branch. It reloads the grid and restores the focused row
        /// afterwards.
        /// </summary>
        private void buttonGuaranteeApproval_Click(object sender, EventArgs e)
        {
            try
            {
                int lastRowHandle = gridViewGuarantee.FocusedRowHandle;
                // The check uses PermissionType.NoGrant, where the disagreement buttons use
                // PermissionType.Update.
                Permission.HasPermission(Security.ContractGuaranteePaymentApprove, Obberel.DI.B1.UserPermissions.PermissionType.NoGrant, true);

                // The confirmation comes before the focused row is read, so with no focused row
                // the user confirms and then nothing happens.
                DialogResult result = MessageBox(LanguageExtension.i18n("Deseja aprovar a sequência do contrato selecionado?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes) return;

                DataRow dataRow = gridViewGuarantee.GetFocusedDataRow();
                if (dataRow == null) return;

                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                int id = dataRow[ContractGuaranteePayment.FieldsName.Id].To<int>();
                ContractGuaranteePayment guarantee = DBContractOne.GetByKey<ContractGuaranteePayment>(id);

                // The pair holds the first pending sequence as the key and its user name as the
                // value. That name is resolved in the company database and passed to Approve.
                var info = GetInfoToGuaranteePaymentApproval(guarantee.Id);
                ContractGuaranteePaymentApprovalSequence firstSeq = info.Key;
                string firstSeqUserName = info.Value;

                Obberel.DI.B1.Users.User user = B1Helper.GetUser(firstSeqUserName, Program.GetCompanyDb());
                guarantee.Approve(user, firstSeq);

                FillGuarantees();
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));

                SetFocusedRowHandle(gridViewGuarantee, lastRowHandle);
            }
            catch (Exception ex)
            {
                // No CloseWaitForm call here, unlike the other action handlers. Only the error is
                // shown, and the finally block resets the cursor.
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }
        #endregion Buttons
    }
}
