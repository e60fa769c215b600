/*
 * Runs the contract manager's navigation-bar actions for blocking contracts, releasing services
 * for measurement, creating, editing and correcting additives, and handling down payments. Most
 * handlers follow one path: read the focused row of a grid, load the entity, check its status, ask
 * for confirmation, then either call a service or open an editor form. Editor forms open
 * modelessly with Show, so the grid refresh runs in a close-event lambda that first checks
 * IsDisposed, because the manager form may have been closed before the editor. Validation failures
 * are thrown as exceptions, and each handler's catch shows them through ShowMessageError.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using static System.Environment;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.ContractDownPayments;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Sbo;
using ContractOne.UI.Approvations;
using ContractOne.UI.Contracts.Additivies;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Sbo;
using ContractOne.UI.Settings;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraRichEdit;
using FluentMigrator.Runner;
using Obberel.DI;
using Obberel.DI.B1.UserPermissions;
using Obberel.DI.Extentions;
using Obberel.Framework;
using ContractOne.Common.Extentions;
using Obberel.UI;
using Obberel.UI.Permissions;
using SAPbobsCOM;
using Security = ContractOne.DI.Security;
#endregion

namespace ContractOne.UI.Contracts
{
    public partial class ContractManagerForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Switches the selected contract between blocked and active. It reloads the contract
        /// through _contractService.Get, so the decision rests on the stored state and not on the
        /// grid row. It returns silently when no contract is selected and throws when the id no
        /// longer resolves. It has no try/catch of its own, so any failure goes to whoever called
        /// it.
        /// </summary>
        private void BlockOrUnlockContract()
            {
                var currentContract = this.GetContractSelected();
                if (currentContract == null) return;
                var contract = _contractService.Get(currentContract.Id);
                if (contract == null) throw new Exception("Não foi encontrado contrato com código [{0}]".Fmt(currentContract.Id));
                // isUnblock is true when the contract is currently blocked. This one flag then
                // picks the question text, whether a comment is required, which service call runs
                // and which status is written back.
                var isUnblock = contract.IsBlocked();
                string question = isUnblock ? "Deseja desbloquear o contrato selecionado?".i18n() : "Deseja bloquear o contrato selecionado?".i18n();
                // The second argument is true only when blocking, so a comment is demanded for a
                // block but not for an unblock. No default-reason place is kept for contract
                // blocks, so the comment is typed.
                var commentForm = new QuestionCommentForm(question, !isUnblock, 400, DI.Settings.DefaultReasons.DefaultReasonPlaceEnum.None);
                // Any dialog result other than Yes cancels, and nothing has been changed at that
                // point.
                if (commentForm.ShowDialog(this) != DialogResult.Yes) return;

                SetCursor(Cursors.WaitCursor);

                if (isUnblock) _contractService.UnBlock(contract.Id, commentForm.Comment);
                else _contractService.Block(contract.Id, commentForm.Comment);

                // Example: a blocked contract gets UnBlock and becomes Active; any other contract
                // gets Block and becomes Blocked.
                var newContractStatusEnum =
                    isUnblock == true ? ContractStatusEnum.Active : ContractStatusEnum.Blocked;

                // Writes the new status id only into the focused grid cell instead of reloading
                // the grid, so the list shows the change without another query.
                gridViewContract.SetFocusedRowCellValue(
                    Contract.FieldsName.ContractStatusId, (int)newContractStatusEnum);

                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
        /// <summary>
        /// Releases contract services for measurement, either all lines or only the focused one.
        /// GetByKey reloads the contract so the status check below uses stored values.
        /// </summary>
        private void navBarItemContractReleaseService_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                var contract = this.GetContractSelected();
                if (contract == null) return;
                contract.GetByKey();
                var messageBox = MessageBox("Deseja liberar o serviço para medição?".i18n(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Only an Active contract may be released; any other status throws, and the catch
                // shows the message.
                if (contract.ContractStatusEnum != ContractStatusEnum.Active)
                    throw new Exception("Contrato não está ativo".i18n());
                if (messageBox != DialogResult.Yes) return;

                // Yes releases every line and No only the focused line. NewLine fills the {0}
                // placeholders so each option appears on its own line.
                var response = MessageBox("Deseja liberar todos serviços ou somente o selecionado?{0}Sim - Para todos{0}Não - Para Somente Selecionado".i18n(NewLine), MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                SetCursor(Cursors.WaitCursor);
                // The single-line path needs a valid focused row in the lines grid. This is
                // checked before anything changes, so nothing is released when no line is focused.
                if (response != DialogResult.Yes && !gridViewContractLines.IsValidRowHandle(gridViewContractLines.FocusedRowHandle))
                    throw new Exception("Não há serviço selecionado".i18n());

                if (response == DialogResult.Yes)
                {
                    // ReleaseLines changes the loaded contract and Update saves it. The
                    // single-line path calls ReleaseLine with the line id and makes no Update call
                    // here.
                    contract.ReleaseLines();
                    contract.Update();
                }
                else
                    contract.ReleaseLine(this.GetContractLineIdSelected());

                // Reloads the lines grid from the same contract object so the new release state
                // shows.
                FillContractLines(contract);
                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
            catch (Exception ex)
            {
                // Resets the cursor before the error box so the message is not shown under a wait
                // cursor; finally resets it again on every path.
                SetCursor(Cursors.Default);
                ShowMessageError(ex);
            }
            finally
            {
                SetCursor(Cursors.Default);
            }
        }
        /// <summary>
        /// Closes the form and then forces a garbage collection; a failure in either is reported
        /// instead of propagating.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
            {
                try
                {
                    Close();
                    GC.Collect();
                }
                catch (Exception ex)
                {
                    ShowMessageError(ex);
                }
            }
        private void navBarItemAllAdditives_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Passes no status, contract id 0 and null search text. FillDowPays treats these
                // same values as "no filter".
                this.FillContractAdditives(ContractStatusEnum.None, 0, null);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Creates a Service additive for the contract found by GetContractByAddtvTab.
        /// FillByContract copies the contract's data into it. Customer contracts open the customer
        /// additive form; all others open the provider form in Add mode.
        /// </summary>
        private void navBarItemNewAdditive_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                SetCursor(Cursors.WaitCursor);

                var contract = this.GetContractByAddtvTab();
                var additive = DBContractOne.CreateObject<ContractAdditive>();
                additive.TypeEnum = ContractAdditiveTypeEnum.Service;
                additive.FillByContract(contract);

                if (contract.IsConstumerContract())
                {
                    var additiveForm = new ContractAdditiveCustomerForm(additive);
                    additiveForm.Show();
                    // The lambda captures contract, so after the editor closes the additive grid
                    // is reloaded for that contract's id even if the focus has moved since.
                    additiveForm.FormClosed += (s, a) =>
                    {
                        // If the manager form was closed first, the handler would otherwise touch
                        // the grid of a disposed form.
                        if (IsDisposed) return;
                        gridViewAdditive.Focus();
                        FillContractAdditives(ContractStatusEnum.None, contract.Id);
                    };
                }
                else
                {
                    var additiveForm = new ContractAdditiveForm(additive, BoFormMode.Add);
                    additiveForm.Show();
                    // The provider form is hooked through Closed while the customer form uses
                    // FormClosed; in both cases the refresh runs when the editor closes.
                    additiveForm.Closed += (o, e1) =>
                    {
                        if (IsDisposed) return;
                        gridViewAdditive.Focus();
                        FillContractAdditives(ContractStatusEnum.None, contract.Id);
                    };
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                // Because the editor is modeless, this finally restores the cursor as soon as the
                // editor is shown, not when it closes.
                SetCursor(Cursors.Default);
            }
        }
        /// <summary>
        /// Finds the contract that additive actions work on. The id comes from the focused additive
        /// row's ContractId, or, when no additive row is focused, from editTextContract. Example:
        /// no additive focused and the editor holding 57 gives the contract with id 57.
        /// </summary>
        private Contract GetContractByAddtvTab()
        {
            var row = this.gridViewAdditive.GetFocusedDataRow();
            var idContract = row != null
                ? row[ContractAdditive.FieldsName.ContractId].To<int>()
                : this.editTextContract.EditValue.To<int>();

            var contrat = this._contractQry.GetContractById(idContract);
            return contrat;
        }
        /// <summary>
        /// Starts a readjustment additive. It is refused for customer contracts.
        /// </summary>
        private void navBarItemNewAdditiveAdjust_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                SetCursor(Cursors.WaitCursor);

                var contract = this.GetContractByAddtvTab();
                if (contract.ContractTypeEnum == ContractTypeEnum.Customer)
                    throw new Exception("Não é possível reajustar contrato de cliente".i18n());
                // Runs before the additive is created, so if it throws, nothing is built or shown.
                this.CheckIfExistCorrectionPendingMeasurement(contract);

                var additive = DBContractOne.CreateObject<ContractAdditive>();
                additive.TypeEnum = ContractAdditiveTypeEnum.Readjust;
                additive.FillByContract(contract);

                var additiveForm = new ContractAdditiveForm(additive, BoFormMode.Add);
                additiveForm.Show();
                additiveForm.Closed += (o, e1) =>
                {
                    if (IsDisposed) return;
                    gridViewAdditive.Focus();
                    FillContractAdditives(ContractStatusEnum.None, contract.Id);
                };
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                SetCursor(Cursors.Default);
            }
        }
        /// <summary>
        /// Starts a multiple-adjustments additive. Unlike the service additive, the contract comes
        /// from GetContractTempFromContractInfo and not from the additive tab, and the provider
        /// form is always used.
        /// </summary>
        private void navBarAddMultipleAdjustments_LinkClicked(object sender, NavBarLinkEventArgs e)
            {
                try
                {
                    SetCursor(Cursors.WaitCursor);

                    var contract = GetContractTempFromContractInfo();
                    var additive = DBContractOne.CreateObject<ContractAdditive>();
                    additive.TypeEnum = ContractAdditiveTypeEnum.MultipleAdjustments;
                    additive.FillByContract(contract);

                    var additiveForm = new ContractAdditiveForm(additive, BoFormMode.Add);
                    additiveForm.Show();
                    additiveForm.Closed += (o, e1) =>
                    {
                        if (IsDisposed) return;
                        gridViewAdditive.Focus();
                        FillContractAdditives(ContractStatusEnum.None, contract.Id);
                    };
                }
                catch (Exception ex)
                {
                    ShowMessageError(ex);
                }
                finally
                {
                    SetCursor(Cursors.Default);
                }
            }
        /// <summary>
        /// Starts a date-conclusion additive. It takes the contract from the contract info fields
        /// and always uses the provider form in Add mode.
        /// </summary>
        private void navBarItemNewAdditiveData_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                SetCursor(Cursors.WaitCursor);

                var contract = GetContractTempFromContractInfo();
                var additive = DBContractOne.CreateObject<ContractAdditive>();
                additive.TypeEnum = ContractAdditiveTypeEnum.DateConclusion;
                additive.FillByContract(contract);

                var additiveForm = new ContractAdditiveForm(additive, BoFormMode.Add);
                additiveForm.Show();
                additiveForm.Closed += (o, e1) =>
                {
                    if (IsDisposed) return;
                    gridViewAdditive.Focus();
                    FillContractAdditives(ContractStatusEnum.None, contract.Id);
                };
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                SetCursor(Cursors.Default);
            }

        }
        /// <summary>
        /// Starts a business-partner additive in the same way. This handler does not set or reset
        /// the wait cursor.
        /// </summary>
        private void navBarItemAdditiveBusinessPartner_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                var contract = this.GetContractTempFromContractInfo();
                var additive = DBContractOne.CreateObject<ContractAdditive>();
                additive.TypeEnum = ContractAdditiveTypeEnum.BusinessPartner;
                additive.FillByContract(contract);

                var additiveForm = new ContractAdditiveForm(additive, BoFormMode.Add);
                additiveForm.Show();
                additiveForm.Closed += (o, e1) =>
                {
                    if (IsDisposed) return;
                    gridViewAdditive.Focus();
                    FillContractAdditives(ContractStatusEnum.None, contract.Id);
                };
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Opens the focused additive for editing through one of three routes. A distribution-value
        /// readjustment opens its own form, with no refresh afterwards. When
        /// ShouldOpenAdditiveProvider is false, the customer form opens after SetModifyState.
        /// Otherwise the provider form opens in Edit or View mode.
        /// </summary>
        private void navBarItemAdditiveEdit_LinkClicked(object sender, NavBarLinkEventArgs e)
            {
                try
                {
                    SetCursor(Cursors.WaitCursor);

                    var additive = this.GetContractAdditiveSelected();
                    var contract = this.GetContractByAddtvTab();
                    if (additive.IsProcessDistributionValueReadjustment())
                    {
                        new ContractAdditiveDistributionValueReadjustmentForm(additive).Show();
                        return;
                    }

                    if (!additive.ShouldOpenAdditiveProvider())
                    {
                        additive.SetModifyState();
                        var additiveForm = new ContractAdditiveCustomerForm(additive);
                        additiveForm.Show();
                        additiveForm.FormClosed += (s, ar) =>
                        {
                            if (IsDisposed) return;
                            gridViewAdditive.Focus();
                            FillContractAdditives(ContractStatusEnum.None, additive.ContractId);
                        };
                    }
                    else
                    {
                        if (additive.IsMultipleAdjustments())
                        {
                           // A multiple-adjustments additive holds a nested MultipleAdjustments
                           // object. That object is put into modify state separately, so both it
                           // and the additive are editable.
                           additive.MultipleAdjustments.SetModifyState();
                        }
                        // IsEditable alone decides between Edit and View, so a non-editable
                        // additive still opens, but only for reading.
                        var formMode = additive.IsEditable() ? BoFormMode.Edit : BoFormMode.View;

                        var additiveForm = new ContractAdditiveForm(additive, formMode);
                        additiveForm.Show();
                        additiveForm.FormClosed += (s, ar) =>
                        {
                            if (IsDisposed) return;
                            FillContractAdditives(ContractStatusEnum.None, additive.ContractId);
                        };
                    }
                }
                catch (Exception ex)
                {
                    ShowMessageError(ex);
                }
                finally
                {
                    SetCursor(Cursors.Default);
                }
            }
        /// <summary>
        /// Throws when no additive row is focused. Otherwise it loads the additive by the row's Id,
        /// passing a label text to GetByKey.
        /// </summary>
        private ContractAdditive GetContractAdditiveSelected()
        {
            var row = this.gridViewAdditive.GetFocusedDataRow();
            if (row == null) throw new Exception("Selecione um aditivo".i18n());

            var idContractAddtvSelected = row[ContractAdditive.FieldsName.Id].To<int>();
            var additive = DBContractOne.GetByKey<ContractAdditive>(idContractAddtvSelected, "Aditivo".i18n());
            return additive;
        }
        /// <summary>
        /// Sends a contract that is pending correction back for approval, per its confirmation
        /// text. Any other status throws.
        /// </summary>
        private void navBarItemContractCorrection_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                var contract = this.GetContractSelected();
                if (contract == null) return;
                if (contract.ContractStatusEnum != ContractStatusEnum.PendingCorrection)
                    throw new Exception("O contrato não está pendente de correção".i18n());

                var dialogResult = MessageBox("Deseja enviar para aprovação o contrato corrigido?".i18n(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult != DialogResult.Yes) return;

                _contractService.Corrected(contract);
                // Reloads the contract list with no status filter for the connected user's name,
                // so the contract shows with whatever status Corrected left it in.
                this.FillContract(ContractStatusEnum.None, Connection.Instance.ConnectionParameter.UserName);
                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Does the same for the focused additive: it must be pending correction, and
        /// _additiveService.Corrected handles it after confirmation.
        /// </summary>
        private void navBarItemAdditiveCorrection_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                var additive = this.GetContractAdditiveSelected();
                if (additive.StatusEnum != ContractStatusEnum.PendingCorrection)
                    throw new Exception("O Aditivo não está pendente de correção".i18n());

                var dialogResult = MessageBox("Deseja enviar para aprovação o aditivo corrigido?".i18n(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult != DialogResult.Yes) return;

                _additiveService.Corrected(additive);
                // Filters the refresh by the StatusEnum the additive object holds after Corrected
                // has run.
                this.FillContractAdditives(additive.StatusEnum);
                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Creates a reactivation additive. Its confirmation text says the contract becomes active
        /// once the additive is approved.
        /// </summary>
        private void navBarAddReactivationAdditive_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // The permission check runs before the cursor changes and before any lookup. Its
                // return value is not used.
                Permission.HasPermission(Security.AllowAddReactivationAdditive, PermissionType.Move);
                SetCursor(Cursors.WaitCursor);

                var contract = this.GetContractByAddtvTab();
                // Only a contract for which IsDisagreement is true may get a reactivation
                // additive; any other contract throws with its id in the message.
                if (!contract.IsDisagreement())
                    throw new Exception("O contrato [{0}] não está distratado".i18n(contract.Id));

                var additive = DBContractOne.CreateObject<ContractAdditive>();
                additive.TypeEnum = ContractAdditiveTypeEnum.Reactivation;
                additive.FillByContract(contract);

                DialogResult dialogResult = MessageBox(
                    "Deseja Criar um Aditivo de Reativação? O contrato será ativado após aprovação.".i18n(),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // The additive is already built at this point. On No it is simply never shown.
                // This handler has no finally, so the wait cursor set above is not reset here.
                if (dialogResult != DialogResult.Yes) return;

                if (contract.IsConstumerContract())
                {
                    var additiveForm = new ContractAdditiveCustomerForm(additive);
                    additiveForm.Show();
                    additiveForm.FormClosed += (s, a) =>
                    {
                        if (IsDisposed) return;
                        gridViewAdditive.Focus();
                        FillContractAdditives(ContractStatusEnum.None, contract.Id);
                    };
                }
                else
                {
                    var additiveForm = new ContractAdditiveForm(additive, BoFormMode.Add);
                    additiveForm.Show();
                    additiveForm.Closed += (o, e1) =>
                    {
                        if (IsDisposed) return;
                        gridViewAdditive.Focus();
                        FillContractAdditives(ContractStatusEnum.None, contract.Id);
                    };
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// The four status handlers below differ only in the filter passed to FillDowPays: None
        /// shows every status, and the others show one status each.
        /// </summary>
        private void navBarItemAllDownPmt_LinkClicked(object sender, NavBarLinkEventArgs e)
            {
                try
                {
                    this.FillDowPays(ContractStatusEnum.None);
                }
                catch (Exception ex)
                {
                    ShowMessageError(ex);
                }
            }
        private void navBarItemPendingAppDownPmt_LinkClicked(object sender, NavBarLinkEventArgs e)
            {
                try
                {
                    this.FillDowPays(ContractStatusEnum.PendingApproval);
                }
                catch (Exception ex)
                {
                    ShowMessageError(ex);
                }
            }
        private void navBarItemApprovalDownpmt_LinkClicked(object sender, NavBarLinkEventArgs e)
            {
                try
                {
                    this.FillDowPays(ContractStatusEnum.Approved);
                }
                catch (Exception ex)
                {
                    ShowMessageError(ex);
                }
            }
        private void navBarItemCanceledDownPmt_LinkClicked(object sender, NavBarLinkEventArgs e)
            {
                try
                {
                    this.FillDowPays(ContractStatusEnum.Canceled);
                }
                catch (Exception ex)
                {
                    ShowMessageError(ex);
                }
            }
        /// <summary>
        /// Prepares a new down payment for the contract in the contract info fields. Each guard
        /// writes its text to the status bar through SetMessageOnStatusBar and returns early when
        /// that call returns true, so these cases do not raise errors.
        /// </summary>
        private void navBarItemNewDownPmt_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                var contract = this.GetContractTempFromContractInfo();
                if (FormHelper.SetMessageOnStatusBar(this, contract == null, "Por favor, selecione um contrato".i18n()))
                    return;
                // This check comes after the null check because it dereferences contract.
                if (FormHelper.SetMessageOnStatusBar(this, !contract.IsActived(), "Contrato não está ativo.".i18n()))
                    return;

                var downPayment = DBContractOne.CreateObject<ContractDownPayment>();
                // ContractId must be set before the balance check, because that check receives the
                // down payment object and not the contract.
                downPayment.ContractId = contract.Id;

                if (
                    FormHelper.SetMessageOnStatusBar(this, _downPaymentService.IsDownPaymentGreaterOrEqualToBalance(downPayment),
                        "Não há saldo disponível para novos adiantamentos. O somatório dos adiantamentos do contrato já comprometeu o saldo atual.".i18n())
                    )
                    return;

                // Takes the release date from the database server's date, not the local clock.
                downPayment.ReleaseDate = DataBaseAdapter.GetServerDate();
                // The partner is the contract's, as the down payment screen's contract look-up takes it; its payment term
                // follows from it there.
                downPayment.CardCode = contract.CardCode;
                downPayment.CardName = contract.CardName;

                var downPaymentForm = new DownPaymentForm(downPayment, BoFormMode.Add);
                downPaymentForm.Show();
                downPaymentForm.FormClosed += (s, e1) =>
                {
                    if (IsDisposed) return;
                    gridViewDownPayment.Focus();
                    // After the editor closes, the grid reloads with every status and no contract
                    // filter, so the new entry is listed whatever its status.
                    FillDowPays(ContractStatusEnum.None);
                };
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        private void navBarItemShowDownPmt_LinkClicked(object sender, NavBarLinkEventArgs e)
            {
                try
                {
                    this.ShowDowPaymentForEditMode();
                }
                catch (Exception ex)
                {
                    ShowMessageError(ex);
                }
            }
        /// <summary>
        /// Opens the focused down payment. Only one pending approval opens in Edit mode; every
        /// other status opens in View. After the editor closes, the grid is filtered by the status
        /// of the object captured in the lambda.
        /// </summary>
        private void ShowDowPaymentForEditMode()
        {
            var row = this.gridViewDownPayment.GetFocusedDataRow();
            if (row == null) throw new Exception("Por favor, selecione um adiantamento".i18n());

            var dowPay = DBContractOne.GetByKey<ContractDownPayment>(row[ContractDownPayment.FieldsName.Id].To<int>());
            var downPaymentForm = new DownPaymentForm(dowPay, dowPay.IsPendingApproval() ? BoFormMode.Edit : BoFormMode.View);
            downPaymentForm.Show();
            downPaymentForm.FormClosed += (s, e1) =>
            {
                if (IsDisposed) return;
                gridViewDownPayment.Focus();
                FillDowPays(dowPay.StatusEnum);
            };
        }
        /// <summary>
        /// Cancels the focused down payment after confirmation. The down payment service is passed
        /// into Cancel, and the grid then reloads filtered by the status the object holds after
        /// cancelling.
        /// </summary>
        private void navBarItemCancelDownPmt_LinkClicked(object sender, NavBarLinkEventArgs e)
            {
                try
                {
                    var row = gridViewDownPayment.GetFocusedDataRow();
                    if (row == null) throw new Exception("Por favor, selecione um adiantamento".i18n());

                    var dowPay =
                        DBContractOne.GetByKey<ContractDownPayment>(
                            row[ContractDownPayment.FieldsName.Id].To<int>());

                    var dialogResult = MessageBox("Deseja cancelar o adiantamento selecionado?".i18n(),
                                                  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult != DialogResult.Yes) return;

                    dowPay.Cancel(_downPaymentService);
                    FillDowPays(dowPay.StatusEnum);

                    ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                }
                catch (Exception ex)
                {
                    ShowMessageError(ex);
                }
            }
        /// <summary>
        /// Provisions payment for the focused down payment. The confirmation text says this creates
        /// a down payment document in SAP. This handler sets Cursor.Current directly instead of
        /// calling SetCursor, and finally restores it.
        /// </summary>
        private void navBarItemProvisioneDownPmt_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                var row = gridViewDownPayment.GetFocusedDataRow();
                if (row == null) throw new Exception("Por favor, selecione um adiantamento".i18n());

                var downPayment = DBContractOne.GetByKey<ContractDownPayment>(row[ContractDownPayment.FieldsName.Id].To<int>());
                var message = "Deseja provisionar o pagamento do adiantamento?{0}Esse irá gerar um Documento de Adiantamento no SAP.".i18n(Environment.NewLine);
                DialogResult dialogResult = MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult != DialogResult.Yes) return;

                Cursor.Current = Cursors.WaitCursor;
                // Needs both the down payment and the dimension services. If it throws, the grid
                // refresh and success message are skipped and the catch shows the error.
                downPayment.PaymentProvisioning(_downPaymentService, _dimensionService);
                FillDowPays(ContractStatusEnum.None);

                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Reloads the down payment grid. It first clears the contract info fields. It adds a
        /// contract filter only when contractId is nonzero and a status filter only when pStatus is
        /// not None. It then queries with an empty second list, the program's user name, the
        /// classification service and the optional search text. Example:
        /// FillDowPays(ContractStatusEnum.Approved) sends one parameter, StatusId equal to
        /// Approved's int value.
        /// </summary>
        private void FillDowPays(ContractStatusEnum pStatus, int contractId = 0, string searchValue = null)
            {
                ClearFieldsContractInfo();
                var dt = (DataTable)null;
                var userControlContract = Program.GetUserName();
                var dowPay = DBContractOne.CreateObject<ContractDownPayment>();
                var queryParams = new List<QueryParam>();
                if (contractId != 0) queryParams.Add(new QueryParam(dowPay.Collumns[ContractDownPayment.FieldsName.ContractId], contractId));
                if (pStatus != ContractStatusEnum.None)
                {
                    queryParams.Add(new QueryParam(dowPay.Collumns[ContractDownPayment.FieldsName.StatusId], pStatus.To<int>()));
                    dt = dowPay.GetByParam(queryParams, new List<QueryParam>(), userControlContract, _classificationService, searchValue);
                }
                else dt = dowPay.GetByParam(queryParams, new List<QueryParam>(), userControlContract, _classificationService, searchValue);

                dataGridDownPayment.DataSource = dt;
                // Runs after the new table is bound, so FillDowPaymentApproval works from the
                // refreshed grid.
                this.FillDowPaymentApproval();
            }
    }
}
