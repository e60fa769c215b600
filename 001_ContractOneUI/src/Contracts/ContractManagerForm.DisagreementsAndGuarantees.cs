/*
 * Drives the disagreement and guarantee payment tabs of the contract manager form. FormatDisagr
 * and FormatGuarantee lay out each tab's grids and hook the focus events. When the focused row
 * changes, those handlers reload the contract info panel, the disagreement lines and the approval
 * flow grids. Nav bar links reload each list by status or search text. The new and edit links
 * check a permission, open an editor form and refresh the lists when it closes, unless this form
 * is already disposed. While a customer disagreement copies its lines, its fill-line events drive
 * the progress form kept in the progressBar field.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Disagreement.Events;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.Domain.Contracts;
using ContractOne.UI.Contracts;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using Newtonsoft.Json.Linq;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Measurements;
using ContractOne.Common.Localizations;
using DevExpress.XtraGrid.Localization;
using DisagreementContract = ContractOne.DI.Contracts.DisagreementContract;
using DisagreementContractLine = ContractOne.DI.Contracts.DisagreementContractLine;
using ContractTypeEnum = ContractOne.DI.Contracts.ContractTypeEnum;

namespace ContractOne.UI.Contracts
{
    public partial class ContractManagerForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Formats the header grid through GridViewFormatHelper, then the line grid from a fixed
        /// field list, then the approval sequence-user view. The four event subscriptions at the
        /// end are added on every call, so calling this twice would make each focus change run its
        /// handler twice.
        /// </summary>
        private void FormatDisagr(DBContractOne dbContractOne, GridViewExtensionsHelper extensions)
        {
            navBarItemCancelDisagr.Visible = false;
            GridViewFormatHelper.FormatDisagrement(gridViewDisagreement, dbContractOne, _centerConstHelper, extensions);
            try
            {
                // BeginUpdate holds back repainting while columns are set; the matching EndUpdate
                // sits in the finally block so an exception during formatting cannot leave the
                // view locked.
                gridViewDisagrLine.BeginUpdate();

                // This line object is never saved; it is created only so its Collumns collection
                // can supply the ten field definitions handed to FormatGrid for the line grid.
                var contractDisagrLine = new DisagreementContractLine();
                var fields = new TableAdapterFieldCollection
                {
                    contractDisagrLine.Collumns[ContractLineAbstract.FieldsName.Id],
                    contractDisagrLine.Collumns[ContractLineAbstract.FieldsName.ItemCode],
                    contractDisagrLine.Collumns[ContractLineAbstract.FieldsName.ItemName],
                    contractDisagrLine.Collumns[ContractLineAbstract.FieldsName.Quantity],
                    contractDisagrLine.Collumns[ContractLineAbstract.FieldsName.InicialBalanceQuantity],
                    contractDisagrLine.Collumns[ContractLineAbstract.FieldsName.InicialBalance],
                    contractDisagrLine.Collumns[ContractLineAbstract.FieldsName.LineTotalBalance],
                    contractDisagrLine.Collumns[DisagreementContractLine.FieldsName.BalanceDisCont],
                    contractDisagrLine.Collumns[DisagreementContractLine.FieldsName.BalanceDisContQuantity],
                    contractDisagrLine.Collumns[DisagreementContractLine.FieldsName.BalanceDisContTotal]
                };

                gridViewDisagrLine.FormatGrid(fields);

                _centerConstHelper.ChangeVisibilityDimensionsCode(gridViewDisagreement);
                // ItemCode gets a linked button to the Items object and is made read-only, so the
                // code can be followed but not typed over in the grid.
                gridViewDisagrLine.Columns[ContractLineAbstract.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.Items);
                gridViewDisagrLine.Columns[ContractLineAbstract.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;
                GridViewFormatHelper.FormatApprovalSequenceUser(viewDisagreementSeqUser, dbContractOne);

                // Column filters are cleared on both the header and line views after formatting,
                // so no earlier filter survives the new layout.
                gridViewDisagreement.ClearColumnsFilter();
                gridViewDisagrLine.ClearColumnsFilter();
            }
            finally
            {
                gridViewDisagrLine.EndUpdate();
            }

            viewDisagreementApproval.PopupMenuShowing += View_PopupMenuShowing;
            viewDisagreementSeqUser.PopupMenuShowing += View_PopupMenuShowing;
            gridViewDisagreement.FocusedRowChanged += GridViewDisagreement_FocusedRowChanged;
            // When another approval row gets focus, the sequence-user view is refilled using the
            // ApprovalSequenceId of that row.
            viewDisagreementApproval.FocusedRowChanged += (sender, e) =>
                FillPatternSeqUser(viewDisagreementSeqUser, viewDisagreementApproval, DisagreementContractApproval.FieldsName.ApprovalSequenceId);
        }

        /// <summary>
        /// Syncs the rest of the tab to the focused disagreement. It loads the contract info from
        /// its ContractId, reloads its lines, then picks between two approval layouts depending on
        /// whether an approval model exists for it.
        /// </summary>
        private void GridViewDisagreement_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                SetContractInf(gridViewDisagreement, DisagreementContract.FieldsName.ContractId);

                FillDisagreementLines();

                var focusedId = gridViewDisagreement.GetFocusedRowCellValue(DisagreementContract.FieldsName.Id);
                // With no focused row, as on an empty grid, the id falls back to 0 and is still
                // passed to ExistModelDisagreement.
                var id = focusedId == null ? 0 : focusedId.To<int>();

                var dbContractOne = new DBContractOne();

                // The result is kept in the _existModel field rather than a local, so it outlives
                // this handler.
                _existModel = _approvalFlowRepository.ExistModelDisagreement(id);
                if (_existModel)
                {
                    // Model branch: the approval grid gets the model layout, is filled for the
                    // DisagreementContract place, and the sequence-user view is filled from it.
                    GridViewFormatHelper.FormatDisagreementApprovalFlowModel(viewDisagreementApproval, dbContractOne);
                    FillApprovalFlowsDisagreement(id, ApprovalPlaceEnum.DisagreementContract);
                    FillPatternSeqUserDisagreement(viewDisagreementSeqUser, viewDisagreementApproval);
                }
                else
                {
                    // Without a model, the plain approval flow layout and its own fill method are
                    // used, and the sequence-user view is not refilled here.
                    GridViewFormatHelper.FormatDisagreementApprovalFlow(viewDisagreementApproval, dbContractOne);
                    FillDisagreementContractApproval();
                }
            }
            catch (Exception ex)
            {
                // Any failure in the chain above is shown to the user in a message box instead of
                // escaping the event handler.
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// A single chained assignment sets all nine contract info editors to string.Empty.
        /// FillGuarantees calls it first, so stale values from an earlier contract never sit next
        /// to a new list.
        /// </summary>
        private void ClearFieldsContractInfo()
        {
            editTextContract.EditValue =
            editTextContractBalance.EditValue =
            editTextContractValue.EditValue =
            editTextContractInitValue.EditValue =
            editTextContractMsrTotal.EditValue =
            editTextContractAddiviteTotal.EditValue =
            editTextContractInitMsr.EditValue =
            editTextContractDesagreement.EditValue =
            editTextDownPay.EditValue = string.Empty;
        }

        /// <summary>
        /// Enter clears the line grid and the approval grid, then reloads disagreements matching
        /// the search text, with status None and contract id 0. Down moves keyboard focus into the
        /// grid.
        /// </summary>
        private void editTextDisagrSearch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((Keys)e.KeyCode == Keys.Enter)
                {
                    ClearGridDisagrLines();
                    // The approval grid is unbound here because the reload that follows does not
                    // clear approvals left from the previously focused disagreement.
                    viewDisagreementApproval.GridControl.DataSource = null;
                    FillDisagreementContracts(ContractStatusEnum.None, 0, editTextDisagrSearch.Text);
                }

                if ((Keys)e.KeyCode == Keys.Down)
                    dataGridDisagr.Select();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Reloads with ContractStatusEnum.None, contract id 0 and no search text. The three status
        /// links below make the same call and differ only in the status passed.
        /// </summary>
        private void navBarItemAllDisagr_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillDisagreementContracts(ContractStatusEnum.None, 0, null);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void navBarItemPendingDisagr_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillDisagreementContracts(ContractStatusEnum.PendingApproval, 0, null);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void navBarItemDisapprovedDisagr_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillDisagreementContracts(ContractStatusEnum.Disapproved, 0, null);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void navBarItemApprovalDisagr_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillDisagreementContracts(ContractStatusEnum.Approved, 0, null);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Creates a new disagreement for the contract returned by GetContractId. HasPermission is
        /// passed true as its last argument, like the throwException: true used by the guarantee
        /// handlers, and the pending measurement check runs before any form opens.
        /// </summary>
        private void navBarItemNewDisagr_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.DisagreementAdd, PermissionType.Add, true);

                var id = GetContractId();
                var contract = _contractQry.GetContractById(id);
                CheckIfExistPendingMeasurement(contract);

                // Customer contracts use DisagreementContractCustomerForm with a freshly created
                // disagreement. Every other contract type uses DisagreementContractForm in Ok
                // mode.
                if (contract.ContractTypeEnum == ContractTypeEnum.Customer)
                {
                    var disagreement = DBContractOne.CreateObject<DisagreementContract>();
                    // The progress handlers are attached before FillByContract so that any
                    // fill-line events raised while it copies the contract reach them.
                    SignEventsFromDisagreement(disagreement);

                    disagreement.FillByContract(contract);
                    var form = new DisagreementContractCustomerForm(disagreement, BoFormMode.Add, contract.Currency);
                    form.Show();
                    // Closed is attached after Show. The customer branch refreshes regardless of
                    // DialogResult, and the IsDisposed guard keeps the handler from touching this
                    // form's controls once it has been closed.
                    form.Closed += (o, s) =>
                    {
                        if (IsDisposed) return;
                        gridViewDisagreement.Focus();
                        FillDisagreementContracts(ContractStatusEnum.None, disagreement.ContractId, null);
                        // The disagreement's ContractId is read when the editor closes, so the
                        // refresh targets the contract it holds at that time.
                        SetContractInf(disagreement.ContractId);
                        FillContract(ContractStatusEnum.None, Connection.Instance.ConnectionParameter.UserName);
                    };
                }
                else
                {
                    var form = new DisagreementContractForm(contract, BoFormMode.Ok);
                    form.Show();
                    form.Closed += (o, s) =>
                    {
                        // In this branch the refresh runs only when the editor closed with
                        // DialogResult.OK, and it uses the id captured before the form was opened.
                        if (form.DialogResult != DialogResult.OK || IsDisposed) return;
                        gridViewDisagreement.Focus();
                        FillDisagreementContracts(ContractStatusEnum.None, id, null);
                        SetContractInf(id);
                        FillContract(ContractStatusEnum.None, Connection.Instance.ConnectionParameter.UserName);
                    };
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Each call adds one more subscription to all three events, so a disagreement passed here
        /// twice would raise every handler twice.
        /// </summary>
        private void SignEventsFromDisagreement(DisagreementContract disagreement)
        {
            disagreement.OnFillLines += Disagreement_OnFillLines;
            disagreement.OnEndFillLines += Disagreement_OnEndFillLines;
            disagreement.OnStartFillLines += Disagreement_OnStartFillLines;
        }

        /// <summary>
        /// A new progress form owned by this form is stored in progressBar, where the other two
        /// fill handlers find it.
        /// </summary>
        private void Disagreement_OnStartFillLines(object sender, FillLinesArgs args)
        {
            try
            {
                progressBar = new DisagreementContractProgressForm();
                progressBar.Show(this);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The null check lets this run safely even if no progress form was ever created.
        /// </summary>
        private void Disagreement_OnEndFillLines(object sender, FillLinesArgs args)
        {
            try
            {
                if (progressBar is null)
                    return;

                progressBar.Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Needs OnStartFillLines to have set progressBar first. For a Percent of 42, the label
        /// reads "42%" and the bar value is 42, while the message names the item code and item name
        /// being read.
        /// </summary>
        private void Disagreement_OnFillLines(object sender, FillLinesArgs args)
        {
            try
            {
                progressBar.Message = LanguageExtension.i18n("Realizando leitura do item [{0}] - [{1}]", args.Line.ItemCode, args.Line.ItemName);
                progressBar.Percent = $"{args.Percent.To<string>()}%";
                progressBar.ProgressBar = args.Percent;
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Opens the focused disagreement, loaded again by key and put into modify state. A missing
        /// selection throws a message that the catch shows.
        /// </summary>
        private void navBarItemEditDisagr_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.DisagreementEdit, PermissionType.Add, true);

                var dataRow = gridViewDisagreement.GetFocusedDataRow();

                if (dataRow is null)
                    throw new Exception(LanguageExtension.i18n("Não há distrato selecionado"));

                var disagr = DBContractOne.GetByKey<DisagreementContract>(dataRow[DisagreementContract.FieldsName.Id].To<int>());
                disagr.SetModifyState();

                var contract = _contractQry.GetContractById(disagr.ContractId);

                if (contract.ContractTypeEnum == ContractTypeEnum.Customer)
                {
                    // Customer contracts get Update mode while the disagreement is PendingApproval
                    // and View mode otherwise. The else branch maps the same status to Edit or
                    // View.
                    var frmMode = disagr.StatusEnum == ContractStatusEnum.PendingApproval ? BoFormMode.Update : BoFormMode.View;
                    var form = new DisagreementContractCustomerForm(disagr, frmMode, contract.Currency);
                    form.Show();

                    // The refresh on close is unconditional for customer contracts; the other
                    // branch refreshes only on DialogResult.OK.
                    form.Closed += (o, s) =>
                    {
                        if (IsDisposed) return;
                        gridViewDisagreement.Focus();
                        FillDisagreementContracts(ContractStatusEnum.None, disagr.ContractId, null);
                    };
                }
                else
                {
                    var form = disagr.StatusEnum == ContractStatusEnum.PendingApproval ?
                    new DisagreementContractForm(contract, BoFormMode.Edit, disagr) :
                    new DisagreementContractForm(contract, BoFormMode.View, disagr);

                    form.Show();
                    form.Closed += (o, s) =>
                    {
                        if (form.DialogResult != DialogResult.OK || IsDisposed) return;
                        gridViewDisagreement.Focus();
                        FillDisagreementContracts(ContractStatusEnum.None, disagr.ContractId, null);
                    };
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void navBarItemCancelDisagr_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                throw new Exception(LanguageExtension.i18n("Processo não implementado"));
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Reloads the guarantee grid and then its approvals. A status of None sends no status
        /// condition; any other status adds one condition on StatusId, so PendingApproval filters
        /// by that enum's int value. The user name, classification service and search text are
        /// passed in both cases.
        /// </summary>
        private void FillGuarantees(ContractStatusEnum pStatus, string searchValue = null)
        {
            ClearFieldsContractInfo();
            var userName = Program.GetUserName();
            DataTable dt = null;
            var guarantee = DBContractOne.CreateObject<ContractGuaranteePayment>();
            if (pStatus != ContractStatusEnum.None)
            {
                dt = guarantee.GetByParam(new List<QueryParam> {
                        new QueryParam(guarantee.Collumns[ContractGuaranteePayment.FieldsName.StatusId], pStatus.To<int>()) },
                    new List<QueryParam>(), userName, _classificationService, searchValue);
            }
            else
                dt = guarantee.GetByParam(new List<QueryParam>(), new List<QueryParam>(), userName, _classificationService, searchValue);

            // The source is set to null before the new table is bound, which detaches the old
            // table first.
            dataGridGuarantee.DataSource = null;
            dataGridGuarantee.DataSource = dt;
            FillGuaranteePaymentApproval();
        }

        /// <summary>
        /// Enter reloads every status filtered by the search text, and FillGuarantees also
        /// refreshes the approval grid. Down moves focus into the grid.
        /// </summary>
        private void editTextGuaranteeSearch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((Keys)e.KeyCode == Keys.Enter)
                    FillGuarantees(ContractStatusEnum.None, editTextGuaranteeSearch.Text);

                if ((Keys)e.KeyCode == Keys.Down)
                    dataGridGuarantee.Select();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Shows guarantees of every status. The three links below pass PendingApproval, Approved
        /// and Canceled instead.
        /// </summary>
        private void navBarItemAllGuarantee_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillGuarantees(ContractStatusEnum.None);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void navBarItemPendingGuarantee_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillGuarantees(ContractStatusEnum.PendingApproval);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void navBarItemApprovalGuarantee_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillGuarantees(ContractStatusEnum.Approved);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void navBarItemCanceledGuarante_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillGuarantees(ContractStatusEnum.Canceled);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Opens ControlGuaranteeForm for the contract shown in the info panel. Customer contracts
        /// are rejected with a message, and FormClosed is attached before Show so the full list is
        /// reloaded once the form closes.
        /// </summary>
        private void navBarItemNewGuarantee_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.ContractGuaranteePaymentAdd, PermissionType.Edit, throwException: true);

                var contract = GetContractTempFromContractInfo();
                if (string.IsNullOrEmpty(contract.Id.ToString()))
                    throw new Exception(LanguageExtension.i18n("Selecione um contrato por favor"));

                if (contract.IsConstumerContract())
                    throw new Exception(LanguageExtension.i18n("Retenção técnica é aplicável somente a contratos de Fornecedor."));

                var frm = new ControlGuaranteeForm(contract);
                frm.FormClosed += (object s, FormClosedEventArgs args) =>
                {
                    if (IsDisposed) return;
                    FillGuarantees(ContractStatusEnum.None);
                };

                frm.Show();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void navBarItemEditGuarantee_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.ContractGuaranteePaymentEdit, PermissionType.Edit, throwException: true);
                ShowGuaranteeForEditMode();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Needs a focused guarantee row, loads it by key and fills its lines before the form
        /// opens. It uses Edit mode while approval is pending and View mode otherwise.
        /// </summary>
        private void ShowGuaranteeForEditMode()
        {
            var data = gridViewGuarantee.GetFocusedDataRow();
            if (data is null)
                throw new Exception(LanguageExtension.i18n("Não há retenção selecionada."));

            var guarantee = DBContractOne.GetByKey<ContractGuaranteePayment>(data[ContractGuaranteePayment.FieldsName.Id].To<int>());
            guarantee.FillLines();

            var mode = guarantee.IsPendingApproval() ? BoFormMode.Edit : BoFormMode.View;
            var form = new GuaranteePaymentForm(guarantee, mode, false);
            form.Show();

            // guarantee.StatusEnum is read when the form closes, not when it opens, so the list is
            // filtered by whatever status the object holds at that time.
            form.FormClosed += (object s, FormClosedEventArgs e1) =>
            {
                if (IsDisposed) return;
                gridViewGuarantee.Focus();
                FillGuarantees(guarantee.StatusEnum);
            };
        }

        /// <summary>
        /// Cancels the focused guarantee after a yes/no confirmation. The record is fetched again
        /// through the payment service, and a null result is treated like no selection.
        /// </summary>
        private void navBarItemCancelGuarantee_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.ContractGuaranteePaymentDisapprove, PermissionType.Edit, throwException: true);

                var data = gridViewGuarantee.GetFocusedDataRow();
                if (data is null)
                    throw new Exception(LanguageExtension.i18n("Não há retenção selecionada."));

                var guarantee = _guaranteePaymentService.GetGuaranteePayment(data[ContractGuaranteePayment.FieldsName.Id].To<int>());
                if (guarantee is null)
                    throw new Exception(LanguageExtension.i18n("Não há retenção selecionada."));

                DialogResult result = this.MessageBox(LanguageExtension.i18n("Deseja cancelar o pagamento de caução selecionado?"),
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Any answer other than Yes returns before the cursor changes or the service is
                // called.
                if (result is not DialogResult.Yes) return;

                // A wait cursor covers Cancel and the reload. The catch block also restores the
                // default cursor, so a failure in either step does not leave the wait cursor
                // showing.
                SetCursor(Cursors.WaitCursor);
                _guaranteePaymentService.Cancel(guarantee);
                FillGuarantees(ContractStatusEnum.None);
                SetCursor(Cursors.Default);

                this.ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            }
            catch (Exception ex)
            {
                SetCursor(Cursors.Default);
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Follows the same pattern as FormatDisagr for the guarantee tab. It formats inside a
        /// BeginUpdate and EndUpdate pair, then attaches the popup and focus handlers, which repeat
        /// if it is called twice.
        /// </summary>
        private void FormatGuarantee(DBContractOne dbContractOne)
        {
            try
            {
                gridViewGuarantee.BeginUpdate();
                GridViewFormatHelper.FormatGuarantee(gridViewGuarantee, dbContractOne, _centerConstHelper);
                _centerConstHelper.ChangeVisibilityDimensionsCode(gridViewGuarantee);
                GridViewFormatHelper.FormatGuaranteeApprovalFlow(viewGuaranteeApproval, dbContractOne);
                GridViewFormatHelper.FormatApprovalSequenceUser(viewGuaranteeSeqUser, dbContractOne);
                gridViewGuarantee.ClearColumnsFilter();
            }
            finally
            {
                gridViewGuarantee.EndUpdate();
            }

            viewGuaranteeApproval.PopupMenuShowing += View_PopupMenuShowing;
            viewGuaranteeSeqUser.PopupMenuShowing += View_PopupMenuShowing;
            gridViewGuarantee.FocusedRowChanged += GridViewGuarantee_FocusedRowChanged;
            // Focusing an approval row refills the guarantee sequence-user view from that row's
            // ApprovalSequenceId.
            viewGuaranteeApproval.FocusedRowChanged += (sender, e) =>
                FillPatternSeqUser(viewGuaranteeSeqUser, viewGuaranteeApproval, ContractGuaranteePaymentApprovalSequence.FieldsName.ApprovalSequenceId);
        }

        /// <summary>
        /// Acts only for valid row handles. The contract info comes from the row's ContractId
        /// column, and the approvals are refilled even when no data row comes back.
        /// </summary>
        private void GridViewGuarantee_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                if (gridViewGuarantee.IsValidRowHandle(e.FocusedRowHandle))
                {
                    var data = gridViewGuarantee.GetFocusedDataRow();
                    if (data != null)
                        SetContractInf(data[DisagreementContract.FieldsName.ContractId].To<int>());
                    FillGuaranteePaymentApproval();
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }
    }
}
