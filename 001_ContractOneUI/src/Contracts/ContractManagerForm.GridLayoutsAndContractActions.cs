/*
 * Sets up the contract-modification grids, handles the contract navigation-bar actions and saves
 * and restores grid column layouts for this form. Most action handlers follow one path: an
 * optional permission check, then the focused grid row or selected contract, then a Yes/No
 * confirmation, then a service or domain call (one of them inside a transaction), and finally a
 * Fill method that reloads the affected grid. Most handlers catch their own exceptions and show
 * them with ShowMessageError, while the layout-save handlers only put the message on the status
 * bar. Moving or resizing a column on any of the listed views saves that view's layout,
 * RestoreLayouts reads them back, and saving is skipped while the form is hidden. The form's
 * cursor and the last nav-bar mouse-up arguments are shared state: handlers set a wait cursor and
 * reset it in finally or catch blocks, and the measurement context menu hit-tests against the
 * stored mouse position.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.ContractModifications;
using ContractOne.DI.Contracts.ContractModifications.ViewModels;
using ContractOne.DI.Contracts.Disagreement;
using ContractOne.DI.Contracts.Drafts;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using ContractOne.Domain.Contracts.SapOrdersCancel;
using ContractOne.UI.Contracts;
using ContractOne.UI.Contracts.Drafts;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using ContractOne.UI.Properties;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using LicenseControlLib;
using Obberel.DI;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts
{
    public partial class ContractManagerForm : Obberel.UI.Form , IFormLanguage
    {
        /// <summary>
        /// Formats the four grids that show a modification header, its lines, its approval flows
        /// and the sequence users, then wires focus events so the detail grids follow the
        /// selection; each call attaches the handlers again, so calling it twice would make every
        /// event run its handler twice.
        /// </summary>
        private void FormatContractModification(DBContractOne db, GridViewExtensionsHelper extensions, LinkedButtonHelper linkedButtonHelper)
        {
            GridViewFormatHelper.FormatContractModificationViewModel(viewContractModification, db, extensions, linkedButtonHelper);
            GridViewFormatHelper.FormatContractModificationLineViewModel(viewContractModificationLine, db, extensions, linkedButtonHelper);
            GridViewFormatHelper.FormatApprovalFlowStatus(viewContractModificationApprovalFlow, db);
            GridViewFormatHelper.FormatPatternSeqUser(viewContractModificationSeqUser, db);

            // Column filters are cleared after formatting so the two views do not open with rows
            // hidden by a column filter.
            viewContractModification.ClearColumnsFilter();
            viewContractModificationLine.ClearColumnsFilter();
            viewContractModification.FocusedRowChanged += ViewContractModification_FocusedRowChanged;
            // When the focused approval flow changes, the sequence-user grid is reloaded from the
            // newly focused flow row; this lambda is anonymous, so it cannot later be detached
            // with -=.
            viewContractModificationApprovalFlow.FocusedRowChanged += (sender, e) => FillPatternSeqUser(viewContractModificationSeqUser, viewContractModificationApprovalFlow);

            // Both approval-flow and sequence-user views share the same popup-menu handler.
            viewContractModificationApprovalFlow.PopupMenuShowing += View_PopupMenuShowing;
            viewContractModificationSeqUser.PopupMenuShowing += View_PopupMenuShowing;
        }

        /// <summary>
        /// Invalid row handles, such as when no row has focus, are ignored, and a null selection
        /// returns early, so the detail grids keep their previous contents in both cases. The order
        /// matters: the approval flows must be filled before FillPatternSeqUser, because that call
        /// reads the focused row of the flow view just populated.
        /// </summary>
        private void ViewContractModification_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                if (viewContractModification.IsValidRowHandle(e.FocusedRowHandle))
                {
                    var c = viewContractModification.GetSelected<ContractModificationViewModel>();
                    if (c is null) return;

                    SetContractInf(c.ContractId);
                    FillContractModificationLines();
                    // Approval flows are looked up by the modification's own Id together with the
                    // ContractModification place, not by the contract Id used for SetContractInf.
                    FillApprovalFlows(gridContractModificationApprovalFlow, c.Id, ApprovalPlaceEnum.ContractModification);
                    FillPatternSeqUser(viewContractModificationSeqUser, viewContractModificationApprovalFlow);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Sends a corrected disagreement back for approval: an Update permission check, then the
        /// focused disagreement row, then a fresh load by Id, then confirmation, then the service
        /// call inside a transaction, and finally a list reload.
        /// </summary>
        private void navBarItemCorrectionDisagr_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // The return value is discarded, so this check can stop the handler only by
                // throwing, which the catch then shows as an error.
                Obberel.UI.Permissions.Permission.HasPermission(Security.DisagreementEdit, Obberel.DI.B1.UserPermissions.PermissionType.Update, true);

                DataRow row = gridViewDisagreement.GetFocusedDataRow();

                if (row == null)
                    throw new Exception("Por favor, selecione um distrato".i18n());

                int id = row[DisagreementContract.FieldsName.Id].To<int>();
                // The record is read again from the database by key rather than built from the
                // grid row's values.
                var disagreement = DBContractOne.GetByKey<DisagreementContract>(id);

                var result = MessageBox("Deseja enviar para aprovação o distrato corrigido?".i18n(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result != DialogResult.Yes)
                    return;

                // Complete is reached only if Corrected returns normally; if Corrected throws, the
                // using block disposes the transaction without completing it and the catch shows
                // the error.
                using (var t = TransManager.GetTrans())
                {
                    _disagreementContractService.Corrected(disagreement);
                    t.Complete();
                }

                // The list is reloaded after the transaction block, so it reads the state that
                // exists once the scope has ended.
                FillDisagreementContracts(ContractStatusEnum.None);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Starts provisioning a guarantee payment: it checks permission, loads the focused
        /// guarantee with its lines, confirms, and then opens the payment form in add mode without
        /// waiting for it.
        /// </summary>
        private void navBarItemProvGuarantee_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Obberel.UI.Permissions.Permission.HasPermission(Security.ContractGuaranteePaymentProvisioning, Obberel.DI.B1.UserPermissions.PermissionType.Read, true);

                var guarantee = getGuaranteeSelected();

                // Lines are loaded before the form is created, so GuaranteePaymentForm receives
                // the guarantee with its lines already filled.
                guarantee.FillLines();

                var message = "Deseja provisionar o pagamento da retenção?{0}Esse recurso irá gerar um Documento de Pagamento no SAP.".i18n(Environment.NewLine);

                var result = MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result != DialogResult.Yes)
                    return;

                var guaranteePaymentForm = new GuaranteePaymentForm(guarantee, BoFormMode.fm_ADD_MODE, true);
                // Show is non-modal, so this handler returns at once and the grid refresh has to
                // wait for the Closed event.
                guaranteePaymentForm.Show();

                // On close the guarantee grid is refocused and refilled, filtered by StatusEnum
                // read from the same guarantee instance that was passed to the form.
                guaranteePaymentForm.Closed += (o, s) =>
                {
                    gridViewGuarantee.Focus();
                    FillGuarantees(guarantee.StatusEnum);
                };
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Throws when the guarantee grid has no focused row, so callers never receive a null;
        /// otherwise it loads the guarantee from the database by the row's Id.
        /// </summary>
        private ContractGuaranteePayment getGuaranteeSelected()
        {
            DataRow row = gridViewGuarantee.GetFocusedDataRow();

            if (row == null)
                throw new Exception("Por favor, selecione uma linha".i18n());

            int id = row[ContractGuaranteePayment.FieldsName.Id].To<int>();
            var guarantee = DBContractOne.GetByKey<ContractGuaranteePayment>(id);
            return guarantee;
        }

        private void navBarItemContractApproved_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Approved contracts are listed for the user name of the current connection.
                FillContract(ContractStatusEnum.Approved, Obberel.DI.Connection.Instance.ConnectionParameter.UserName);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// A guard that throws instead of returning a flag, so a caller's catch stops the operation
        /// when the contract has an additive still pending approval.
        /// </summary>
        private void CheckIfExistPendingAdditive(Contract contract)
        {
            var contractQuerys = new ContractAdditiveQuerys();
            if (contractQuerys.ExistAdditivePendingApproval(contract.Id))
                throw new Exception("Não pode haver aditivo pendente!{0}Cancele ou aprove antes de inserir uma nova medição".i18n(Environment.NewLine));
        }

        /// <summary>
        /// Opens a non-modal measurement balance view; the contract Id is passed as both the first
        /// and the last argument, and contractLineId defaults to 0 when only a contract is given.
        /// </summary>
        private void ShowBalanceForm(int contractId, int contractLineId = 0)
        {
            var form = new ContractLineBalanceForm(contractId, contractLineId, BalanceLineTypeEnum.Measurement, contractId);
            form.Show();
        }



        /// <summary>
        /// Restores eleven grid views, one call each; each restore catches its own error, so a
        /// failure on one view is shown and the remaining views are still restored. The
        /// contract-modification views are not in this list.
        /// </summary>
        private void RestoreLayouts()
        {
            RestoreLayoutFromRegistry(gridViewContract);
            RestoreLayoutFromRegistry(gridViewContractLines);
            RestoreLayoutFromRegistry(gridViewApprovalFlow);
            RestoreLayoutFromRegistry(gridViewAdditive);
            RestoreLayoutFromRegistry(gridViewAdditiveLine);
            RestoreLayoutFromRegistry(gridViewDownPayment);
            RestoreLayoutFromRegistry(gridViewMsr);
            RestoreLayoutFromRegistry(gridViewMsrLine);
            RestoreLayoutFromRegistry(gridViewDisagreement);
            RestoreLayoutFromRegistry(gridViewDisagrLine);
            RestoreLayoutFromRegistry(gridViewGuarantee);
        }

        private void navBarItemAdditiveApproved_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // The contract info fields and the additive-line grid are cleared before
                // reloading, so lines from the previously focused additive are not left on screen.
                ClearFieldsContractInfo();
                ClearGridContractAddtvLines();
                FillContractAdditives(ContractStatusEnum.Approved);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemAdditivePending_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Same sequence as the approved list, filtered to additives pending approval.
                ClearFieldsContractInfo();
                ClearGridContractAddtvLines();
                FillContractAdditives(ContractStatusEnum.PendingApproval);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Setting DataSource to null empties the additive-line grid without touching its header
        /// grid.
        /// </summary>
        private void ClearGridContractAddtvLines()
        {
            dataGridAdditiveLine.DataSource = null;
        }
        /// <summary>
        /// Empties the measurement-line grid in the same way.
        /// </summary>
        private void ClearGridMeasr()
        {
            dataGridMsrLine.DataSource = null;
        }

        private void navBarItemAdditiveReproved_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Same sequence, filtered to disapproved additives.
                ClearFieldsContractInfo();
                ClearGridContractAddtvLines();
                FillContractAdditives(ContractStatusEnum.Disapproved);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Returns without saving while the form is not visible, so column changes made while it is
        /// hidden do not overwrite the stored layout.
        /// </summary>
        private void SaveLayouttoRegistry(GridView gridView)
        {
            if (!Visible)
                return;

            GridViewFormatHelper.SaveLayoutToRegistry(gridView, this);
        }

        /// <summary>
        /// Restore errors are shown per view and never reach RestoreLayouts, which lets the loop
        /// over views continue.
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
        /// Each layout handler below saves one fixed view and ignores sender, so a handler must
        /// name the same view whose event it is bound to. Errors go only to the status bar, so a
        /// failed save never opens a dialog while the user is dragging columns.
        /// </summary>
        private void gridViewContract_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewContract);
            }
            catch (Exception ex)
            {
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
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
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Contract-line view: both position and width changes save that view's layout.
        /// </summary>
        private void gridViewContractLines_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewContractLines);
            }
            catch (Exception ex)
            {
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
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
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Approval-flow view, same pattern.
        /// </summary>
        private void gridViewApprovalFlow_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewApprovalFlow);
            }
            catch (Exception ex)
            {
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void gridViewApprovalFlow_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewApprovalFlow);
            }
            catch (Exception ex)
            {
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Additive header view, same pattern.
        /// </summary>
        private void gridViewAdditive_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewAdditive);
            }
            catch (Exception ex)
            {
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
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
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Additive-line view, same pattern.
        /// </summary>
        private void gridViewAdditiveLine_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewAdditiveLine);
            }
            catch (Exception ex)
            {
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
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
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Down-payment view, same pattern.
        /// </summary>
        private void gridViewDownPayment_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewDownPayment);
            }
            catch (Exception ex)
            {
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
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
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Measurement header view, same pattern.
        /// </summary>
        private void gridViewMsr_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewMsr);
            }
            catch (Exception ex)
            {
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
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
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Measurement-line view, same pattern.
        /// </summary>
        private void gridViewMsrLine_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewMsrLine);
            }
            catch (Exception ex)
            {
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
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
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Disagreement header view, same pattern.
        /// </summary>
        private void gridViewDisagreement_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewDisagreement);
            }
            catch (Exception ex)
            {
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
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
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Disagreement-line view, same pattern.
        /// </summary>
        private void gridViewDisagrLine_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewDisagrLine);
            }
            catch (Exception ex)
            {
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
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
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Guarantee view, same pattern; it is the last view that RestoreLayouts reads back.
        /// </summary>
        private void gridViewGuarantee_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewGuarantee);
            }
            catch (Exception ex)
            {
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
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
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Validates that a delivery sales order may be created for the selected contract, then
        /// hands off to OpenRequestSales, which asks a second, more specific question. The finally
        /// block resets the cursor, because OpenRequestSales sets a wait cursor and never resets
        /// it.
        /// </summary>
        private void navBarItemContractOpenRequestSales_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                var contract = GetContractSelected(true);

                if (contract is null)
                    return;

                if (MessageBox("Deseja gerar pedido de venda para entrega das linhas do contrato {0}".i18n(contract.Id),
                               MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                // The contract is reloaded by key before the checks, so classification, status and
                // lines reflect the database and not the grid row.
                contract.GetByKey();

                if (!contract.Classification.AllowInsertSalesOrderToDelivery)
                    throw new Exception("Não é permitido Gerar pedido de Entrega para esta classificação de Contrato".i18n());

                if (!contract.IsActived())
                    throw new Exception("O Contrato não está ativo".i18n());

                // Any returns false both when every line is delivered and when the contract has no
                // lines, so an empty line list also throws this message.
                if (!contract.Lines.Any(c => !c.Delivered))
                    throw new Exception("Todas linhas foram liberadas para entrega".i18n());

                OpenRequestSales();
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
        /// Fetches the selected contract again, picks the confirmation text, and on Yes reloads it
        /// and inserts the sales order. The quotation-based text is used only when a sales
        /// quotation is attached and no line is delivered yet; for example, a quotation with one
        /// delivered line gets the generic text.
        /// </summary>
        private void OpenRequestSales()
        {
            var contract = GetContractSelected(true);
            if (contract is null)
                return;

            var userConfirmMessage = "Essa ação irá gerar um novo pedido de venda.".i18n();

            if (contract.HasSalesQuotationAtached() && !contract.Lines.Any(c => c.Delivered))
                userConfirmMessage = "Essa ação irá gerar um novo pedido de venda baseado na cotação [{0}].".i18n(contract.DocEntrySbo);

            if (!UserConfirm(userConfirmMessage))
                return;

            // The wait cursor is set only after confirmation; the calling handler's finally block
            // restores it.
            SetCursor(Cursors.WaitCursor);

            contract.GetByKey();
            contract.InsertSalesOrder();

            ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
        }

        /// <summary>
        /// Returns true only for Yes; closing the box any other way counts as No.
        /// </summary>
        private bool UserConfirm(string message)
        {
            return MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private void linkedButtonContractBalance_Click(object sender, EventArgs e)
        {
            try
            {
                // The contract Id is parsed from the contract edit box text, and the line Id keeps
                // its default of 0.
                ShowBalanceForm(editTextContract.Text.To<int>());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// An async void handler, so any exception thrown after the await is still caught by this
        /// try, and the finally block runs only after the close has finished, which keeps the wait
        /// cursor on for the whole operation.
        /// </summary>
        private async void navBarItemContractClose_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Obberel.UI.Permissions.Permission.HasPermission(Security.ContractClose, Obberel.DI.B1.UserPermissions.PermissionType.Update, true);
                var contract = GetContractSelected(true);
                if (contract is null)
                    throw new Exception("Por favor, selecione um contrato".i18n());
                if (MessageBox("Deseja encerrar o contrato {0}?".i18n(contract.Id),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The && short-circuits, so the cancel question is asked only when the service
                    // says confirmation is required. Answering No still closes the contract, but
                    // with cancelLinkedSapOrders set to false.
                    bool cancelLinkedSapOrders = _contractClosingService.RequiresSapOrdersCancelConfirmation(contract.Id)
                                                 && UserConfirm("Existem pedidos vinculados ao contrato que serão cancelados. Deseja realmente cancelar os pedidos?".i18n());

                    SetCursor(Cursors.WaitCursor);
                    // After the await the rest of the handler resumes on the UI thread captured by
                    // the WinForms synchronization context, so the message boxes and FillContract
                    // below run there.
                    ContractSapOrdersCancelResult sapOrdersCancelResult = await _contractClosingService.CloseContractAsync(contract.Id, cancelLinkedSapOrders);

                    ShowSucessfullMessage("Operação realizada com sucesso.".i18n());

                    // The result may be null, so it is checked before each of the two follow-up
                    // messages; the warning lists orders that were not cancelled, and the
                    // information box reports orders that have invoices linked.
                    if (sapOrdersCancelResult is not null && sapOrdersCancelResult.HasOrdersNotCanceled)
                        MessageBox(sapOrdersCancelResult.GetOrdersNotCanceledMessage(contract.Id),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Warning);

                    if (sapOrdersCancelResult is not null && sapOrdersCancelResult.HasOrdersWithInvoiceLinked)
                        MessageBox(sapOrdersCancelResult.GetInvoiceLinkedMessage(),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Information);

                    // The contract list is refilled filtered to the contract just closed, passing
                    // its Id as a string.
                    FillContract(ContractStatusEnum.None, Obberel.DI.Connection.Instance.ConnectionParameter.UserName, contract.Id.ToString());
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally {
                SetCursor(Cursors.Default); 
            }
        }

        /// <summary>
        /// Sets the wait cursor before reading the selection, reloads the contract by key, and
        /// opens the draft picker for contract drafts without waiting for it; the cursor is reset
        /// in finally.
        /// </summary>
        private void navBarItemDraft_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                SetCursor(Cursors.WaitCursor);
                var contract = GetContractSelected(true);
                if (contract is null)
                    return;
                contract.GetByKey();

                var draftsSelectionForm = new DraftsSelectionForm(DraftDocumentTypeEnum.Contract, contract);
                draftsSelectionForm.Show();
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

        private int GetContractId()
        {
            // Returns 0 when the edit box has no value, and otherwise converts EditValue to int.
            return editTextContract.EditValue is null ? 0 : editTextContract.EditValue.To<int>();
        }

        /// <summary>
        /// Sets the cursor of this form only, not the application-wide cursor.
        /// </summary>
        private void SetCursor(Cursor cursor) => Cursor = cursor;

        private void navBarItemContractsActivate_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                SetCursor(Cursors.WaitCursor);
                ShowActivationContractForm();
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
        /// Opens the activation form without waiting for it and refreshes on close only when this
        /// form is not yet disposed, the dialog result is OK and MaxId is neither null nor zero; in
        /// that case the active contracts are listed filtered to MaxId as a string. The IsDisposed
        /// check covers a manager form closed before the activation form.
        /// </summary>
        private void ShowActivationContractForm()
        {
            var form = new ActivationContractsForm();
            form.Show();

            form.FormClosed += (s, args) =>
            {
                if (!IsDisposed && form.DialogResult == DialogResult.OK && !form.MaxId.IsNullOrZero())
                    FillContract(ContractStatusEnum.Active, Obberel.DI.Connection.Instance.ConnectionParameter.UserName, form.MaxId.To<string>());
            };
        }

        /// <summary>
        /// There is no finally block here: the cursor is reset on the success path and again in the
        /// catch, and the early return for a null contract happens before the wait cursor is set.
        /// </summary>
        private void navBarItemContractView_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
              Obberel.UI.Permissions.Permission.HasPermission(Security.ContractView, Obberel.DI.B1.UserPermissions.PermissionType.Read, true);

              var contract = GetContractSelected(true);
              if (contract is null)
                    return;
                SetCursor(Cursors.WaitCursor);
                _lnkButtonHelper.ShowContract(contract.Id);
                SetCursor(Cursors.Default);

            }
            catch (Exception ex)
            {
                SetCursor(Cursors.Default);
                ShowMessageError(ex);
            }
        }

        private void navBarItemBatchAdditiveNew_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Delegates directly to the shared link-button helper to open the batch additive
            // screen.
            _lnkButtonHelper.ShowContractAdditiveBatch();
        }

        private void NavBarControlContract_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Stores the last mouse-up on the nav bar; CreateContextMenuToCancelMeasurement
                // hit-tests this stored position, so a mouse-up must have been recorded before
                // that method runs.
                CurrentMouseEventArgs = e;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }


        /// <summary>
        /// Shows a two-item menu next to the nav-bar link under the stored mouse position, and does
        /// nothing when that position is not on a link. The second item, cancelling the provision,
        /// is enabled only when IsSourceMeasurement returns true.
        /// </summary>
        private void CreateContextMenuToCancelMeasurement()
        {

            var navBar = navBarControlContract;
            NavBarHitInfo hitInfo = navBar.CalcHitInfo(CurrentMouseEventArgs.Location);

            if (hitInfo.InLink)
            {
                var linkInfo = navBar.GetViewInfo().GetLinkInfo(hitInfo.Link);

                // The menu anchors at the link's top-right corner; for example, link bounds of
                // X=10, Y=40 and Width=120 give the point (130, 40) in nav-bar coordinates, which
                // PointToScreen then converts to screen coordinates for Show.
                var menuLocation = new Point(linkInfo.Bounds.Right, linkInfo.Bounds.Y);
                menuLocation = navBar.PointToScreen(menuLocation);

                ContextMenuStrip contextMenu = new ContextMenuStrip();
                contextMenu.Items.Add("Cancelar Medição".i18n(), Resources.form_list_cancel, CancelMeasurementAndInvoice);
                contextMenu.Items.Add(CANCEL_PROVISION_TEXT, Resources.Actions_document_close_icon, CancelInvoiceFromMeasurement);
                contextMenu.Show(menuLocation.X, menuLocation.Y);
                contextMenu.Items[1].Enabled = IsSourceMeasurement();
            }
        }

        /// <summary>
        /// Adds the same two cancel actions to the given menu, nested under a single "Cancelar"
        /// submenu item, and attaches Submenu_DropDownOpening, which runs each time that submenu is
        /// about to open.
        /// </summary>
        private void AddItemsToCancelMeasurement(ContextMenuStrip contextMenu)
        {
            var toolStripItem = new ToolStripMenuItem("Cancelar".i18n(), Resources._1405644650_delete_property2);
            toolStripItem.DropDownItems.Add("Cancelar Medição".i18n(), Resources.form_list_cancel, CancelMeasurementAndInvoice);
            toolStripItem.DropDownItems.Add(CANCEL_PROVISION_TEXT, Resources._1406261666_notification_error, CancelInvoiceFromMeasurement);
            contextMenu.Items.Add(toolStripItem);
            toolStripItem.DropDownOpening += Submenu_DropDownOpening;
        }
    }
}
