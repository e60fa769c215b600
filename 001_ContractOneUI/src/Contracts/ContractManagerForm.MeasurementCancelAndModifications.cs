/*
 * Adds the measurement report submenu, cancels a focused measurement or only its linked provision,
 * opens change logs for measurements and measurement lines, and lists and opens contract
 * modifications. Menu and nav bar handlers wrap the work in try/catch and show errors instead of
 * letting them escape. Cancellation runs from a handler through CancelMeasurement, which branches
 * on contract type and ends by reloading the measurement grid. CancelMeasurement's supplier branch
 * sets a Cancel transaction-control flag, and the calling handlers' finally blocks clear it on
 * every exit. Contract modification lists reload through FillContractModifications, which also
 * refreshes the line grid for whatever row is then selected.
 */
using System;
using System.Data;
using System.Linq;
using ContractOne.Common.Localizations;
using Obberel.Framework;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Contracts
{
    public partial class ContractManagerForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        private void AddItemsToMeasurementReport(System.Windows.Forms.ContextMenuStrip contextMenu)
        {
            // The submenu is created with two report entries and the printer icon; its
            // DropDownOpening handler is attached after it is added to the menu.
            System.Windows.Forms.ToolStripMenuItem submenu = new System.Windows.Forms.ToolStripMenuItem("Relatório".i18n(), Properties.Resources.printer);
            submenu.DropDownItems.Add("Por Medição".i18n(), null, ShowMesasureReport);
            submenu.DropDownItems.Add("Por Período".i18n(), null, ShowMesasureReportByPeriod);
            contextMenu.Items.Add(submenu);
            submenu.DropDownOpening += Submenu_DropDownOpening;
        }

        /// <summary>
        /// Runs each time the drop-down opens, so an item's enabled state follows the measurement
        /// focused at that moment. Only items whose text equals CANCEL_PROVISION_TEXT are touched;
        /// all other items keep their state.
        /// </summary>
        private void Submenu_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.ToolStripMenuItem menu = sender as System.Windows.Forms.ToolStripMenuItem;
                // If the handler is raised by anything other than a ToolStripMenuItem, it does
                // nothing.
                if (menu == null) return;
                foreach (System.Windows.Forms.ToolStripItem item in menu.DropDownItems)
                    if (this.CANCEL_PROVISION_TEXT.Equals(item.Text))
                        item.Enabled = IsSourceMeasurement();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Returns false when no measurement row is focused. Otherwise it reads the Id column from
        /// the row, loads that measurement and returns its IsSourceMedicao result.
        /// </summary>
        private bool IsSourceMeasurement()
        {
            DataRow row = gridViewMsr.GetFocusedDataRow();
            if (row == null) return false;
            int id = row[DI.Measurements.Measurement.FieldsName.Id].To<int>();
            DI.Measurements.Measurement measurement = (new DI.Contracts.Measurements.MeasurementQuerys()).GetMeasurementById(id);
            return measurement.IsSourceMedicao();
        }

        /// <summary>
        /// Performs a full cancellation. The finally block clears the Cancel transaction flag and
        /// restores the cursor on every path, including an early return when the user declines and
        /// a thrown validation message.
        /// </summary>
        private void CancelMeasurementAndInvoice(object sender, EventArgs e)
        {
            try
            {
                CancelMeasurement();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                this._sboTransactionControlService.SetTransactionControlPurchaseOrderProcess(DI.Sbo.SboTransactionControls.TransactionTypeEnum.Cancel, false);
                this.SetCursor(System.Windows.Forms.Cursors.Default);
            }
        }

        /// <summary>
        /// Cancels only the provision linked to the measurement. Cleanup is the same as for the
        /// full cancellation.
        /// </summary>
        private void CancelInvoiceFromMeasurement(object sender, EventArgs e)
        {
            try
            {
                CancelMeasurement(true);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                this._sboTransactionControlService.SetTransactionControlPurchaseOrderProcess(DI.Sbo.SboTransactionControls.TransactionTypeEnum.Cancel, false);
                this.SetCursor(System.Windows.Forms.Cursors.Default);
            }
        }

        private void CancelMeasurement(bool cancelInvoiceOnly = false)
        {
            // The permission check runs first, before any row, dialog or database access.
            Obberel.UI.Permissions.Permission.HasPermission(Security.MeasurementCancel, Obberel.DI.B1.UserPermissions.PermissionType.Full, true);
            var queryContract = new DI.Contracts.Queries.ContractQuery();
            var measurementBiz = new DI.Contracts.Measurements.MeasurementQueryBusiness();

            var row = gridViewMsr.GetFocusedDataRow();
            // The question is chosen before the row check; its wording depends on whether only the
            // provision is being cancelled.
            string questionMsg = cancelInvoiceOnly ? "Deseja cancelar apenas provisão vinculada a medição?".i18n() : "Deseja cancelar a medição?".i18n();
            // With no focused row, the exception text reaches the user through the caller's catch
            // block.
            if (row == null)
                throw new Exception("Por favor, selecione uma medição".i18n());

            // Declining returns before the wait cursor is set and before anything is changed.
            if (!this.UserConfirm(questionMsg)) return;

            this.SetCursor(System.Windows.Forms.Cursors.WaitCursor);
            // The measurement is loaded by key from the row's Id rather than read from the grid,
            // so later checks use the stored record.
            var measurement = DI.Factory.DBContractOne.GetByKey<DI.Measurements.Measurement>(row[DI.Measurements.Measurement.FieldsName.Id].To<int>());
            // This runs before both branches and both modes, so it applies to every cancellation.
            this._measurementService.ValidClassificationUser(measurement.ContractId);
            // Cancelling only the provision is refused unless IsSourceMedicao is true.
            if (cancelInvoiceOnly && !measurement.IsSourceMedicao())
                throw new Exception("É possível cancelar provisão vinculada a medição apenas para medições criadas manualmente.".i18n());
            // Customer contracts cancel linked documents after a justification dialog. Every other
            // contract type goes through the classification check in the else branch.
            if (queryContract.IsContractType(measurement.ContractId, DI.Contracts.ContractTypeEnum.Customer))
            {
                string u_TX_Just;
                // The {0} placeholder receives Environment.NewLine, so the question appears on its
                // own line below the warning.
                string cancellationMessage = ("Atenção! Ao cancelar algum item, todos os itens derivados da mesma parcela" +
                        " ou medição serão cancelados.{0}" +
                        "Deseja continuar?").i18n(Environment.NewLine);
                // A false result, meaning the dialog did not end with Yes, returns without
                // refreshing the grid or showing the success message.
                if (ConfirmDocumentCancellation(cancellationMessage, out u_TX_Just, cancelInvoiceOnly, out int defaultReasonId))
                {
                    measurement.DefaultReasonToCancel = defaultReasonId;
                    measurementBiz.CancelDocLinkedInMeasurement(measurement, u_TX_Just);
                }
                else
                    return;
                // In a revenue contract this cancels the measurement itself only when it comes
                // from the measurement source and more than the provision was asked for. It runs
                // only after the justification dialog was confirmed.
                if (!cancelInvoiceOnly && measurement.IsSourceMedicao())
                {
                    // Atualiza o pedido em caso de edição da parcela e cancelamento em seguida
                    measurement = DI.Factory.DBContractOne.GetByKey<DI.Measurements.Measurement>(row[DI.Measurements.Measurement.FieldsName.Id].To<int>());
                    // The reason is set again because the reload above replaced the instance that
                    // received it earlier.
                    measurement.DefaultReasonToCancel = defaultReasonId;
                    measurement.Cancel(false);
                }
            }
            else
            {
                // For non-customer contracts, cancellation here is allowed only when the
                // contract's classification reports no provisioning.
                var classification = this._classificationService.GetClassificationByContractId(measurement.ContractId);
                if (!classification.IsClassificationProvisionNone())
                    throw new Exception("Somente é possível cancelar medições com tipo de provisionamento (Distribuição) pela tela de provisão para beneficiários.".i18n());
                // Cancelling only the provision asks for no default reason and leaves the
                // transaction flag unset.
                if (cancelInvoiceOnly)
                    measurement.CancelLinkedInvoice();
                else
                {
                    // The flag is raised just before the full cancel. The handler's finally block
                    // sets it back to false.
                    this._sboTransactionControlService.SetTransactionControlPurchaseOrderProcess(DI.Sbo.SboTransactionControls.TransactionTypeEnum.Cancel, true);
                    // When the setting asks for a default reason, SelectDefaultReason throws if
                    // none is chosen, so Cancel is never reached without one.
                    if (this._settingService.InformDefaultReasonForCancellation())
                        measurement.DefaultReasonToCancel = SelectDefaultReason();
                    measurement.Cancel(false);
                }
            }
            // Reloads the measurement grid for the cancelled measurement's contract, passing
            // MeasurementStatusEnum.None.
            this.FillMsr(DI.Measurements.MeasurementStatusEnum.None, measurement.ContractId);
            this.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
        }

        /// <summary>
        /// A reason is required only for a full cancellation with the setting on; provision-only
        /// cancellations open the dialog with place None. The comment is limited to 250 characters.
        /// Both out values are set before the result is checked. The missing-reason check runs
        /// before the dialog result is looked at, so when a reason is required, closing without one
        /// throws instead of returning false.
        /// </summary>
        private bool ConfirmDocumentCancellation(string message, out string u_TX_Just, bool cancelInvoiceOnly, out int defaultReasonId)
        {
            bool selectReason = !cancelInvoiceOnly && 
                                    this._settingService.InformDefaultReasonForCancellation();
            var cancelPlace = selectReason ? DI.Settings.DefaultReasons.DefaultReasonPlaceEnum.MeasurementCancel : 
                                             DI.Settings.DefaultReasons.DefaultReasonPlaceEnum.None;
            using var questionCommentForm = new ContractOne.UI.Approvations.QuestionCommentForm(message: message,
                                                                                            multipleSelection: false,
                                                                                            maxCommentLenght: 250,
                                                                                            cancelType: cancelPlace);
            questionCommentForm.ShowDialog(this);
            u_TX_Just = questionCommentForm.Comment;
            defaultReasonId = questionCommentForm.DefaultReasonId;

            if (selectReason && defaultReasonId == 0)
                throw new Exception("Motivo padrão não informado.".i18n());

            // Only DialogResult.Yes counts as confirmation; OK, Cancel or any other result returns
            // false.
            return System.Windows.Forms.DialogResult.Yes.Equals(questionCommentForm.DialogResult);
        }

        /// <summary>
        /// Shows the reason picker for the MeasurementCancel place. A DefaultReasonId of 0 means
        /// nothing was picked, and the method throws instead of returning it.
        /// </summary>
        private int SelectDefaultReason()
        {
            using var selectionForm = new ContractOne.UI.Settings.DefaultReasons.DefaultReasonSelectForm(DI.Settings.DefaultReasons.DefaultReasonPlaceEnum.MeasurementCancel);
            selectionForm.ShowDialog(this);
            int defaultReasonId = selectionForm.DefaultReasonId;
            if (defaultReasonId == 0)
                throw new Exception("Motivo padrão não informado.".i18n());
            return defaultReasonId;
        }

        /// <summary>
        /// FillPrjDesc runs first in the chain. The same helper then sets project descriptions on
        /// three columns: the contract's project, the contract line project code and the additive
        /// line project code.
        /// </summary>
        private void SetProjectDesc()
        {
            new ContractOne.UI.Helpers.ProjectCodeHelper().FillPrjDesc()
                .SetProjectDesc(gridViewContract.Columns[DI.Contracts.Contract.FieldsName.ProjectId])
                .SetProjectDesc(gridViewContractLines.Columns[DI.Contracts.ContractLineAbstract.FieldsName.PrjCode])
                .SetProjectDesc(gridViewAdditiveLine.Columns[DI.Contracts.Additivies.ContractAdditiveLine.FieldsName.PrjCode]);
        }

        /// <summary>
        /// Does nothing when no row is focused, when the measurement is not found, or when it is
        /// still in the New state. Otherwise it opens its change log in a non-modal window.
        /// </summary>
        private void MenuShowMeasurementLog(object sender, EventArgs e)
        {
            try
            {
                var row = gridViewMsr.GetFocusedDataRow();
                if (row == null)
                    return;
                var id = row[DI.Measurements.Measurement.FieldsName.Id].To<int>();
                var measurement = (new DI.Contracts.Measurements.MeasurementQuerys()).GetMeasurementById(id);
                if (measurement == null || Obberel.DI.eState.New.Equals(measurement.StateRecord))
                    return;

                var logs = new Obberel.DI.Logs.TableAdapterLog(measurement);
                var logForm = new Obberel.UI.Helpers.Extentions.ChangeLogForm(logs);
                logForm.Show();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Adds the log item to the context menu strip already attached to the measurement line
        /// grid control, so that strip must exist before this is called.
        /// </summary>
        private void CreateContextViewLineLog()
        {
            System.Windows.Forms.ToolStrip contextMenuStrip = this.gridViewMsrLine.GridControl.ContextMenuStrip;
            contextMenuStrip.Items.Add("Visualizar Log".i18n(), Properties.Resources.logicon, MenuShowMsrLineLog);
        }

        /// <summary>
        /// Takes the selected line as a typed MeasurementLine rather than a DataRow. Nothing
        /// happens when no line is selected or when the line is still New.
        /// </summary>
        private void MenuShowMsrLineLog(object sender, EventArgs e)
        {
            try
            {
                var msrLine = this.gridViewMsrLine.GetSelected<DI.Measurements.MeasurementLine>();
                if (msrLine == null || Obberel.DI.eState.New.Equals(msrLine.StateRecord))
                    return;

                Obberel.DI.Logs.TableAdapterLog logs = new Obberel.DI.Logs.TableAdapterLog(msrLine);
                var logForm = new Obberel.UI.Helpers.Extentions.ChangeLogForm(logs);
                logForm.Show();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// This link and the pending, approved and reproved links below differ only in the status
        /// they pass. This one passes None, with no contract or search filter.
        /// </summary>
        private void navBarItemAllContractModifications_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.FillContractModifications(DI.Contracts.ContractModifications.EContractModificationStatus.None);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void navBarItemPendingContractModification_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.FillContractModifications(DI.Contracts.ContractModifications.EContractModificationStatus.Pending);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void navBarItemApprovedContractModification_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.FillContractModifications(DI.Contracts.ContractModifications.EContractModificationStatus.Approved);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void navBarItemReprovedContractModification_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.FillContractModifications(DI.Contracts.ContractModifications.EContractModificationStatus.Reproved);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Adding starts from the contract selected in the contract grid; see
        /// ShowContractModificationFormToAdd.
        /// </summary>
        private void navBarItemNewContractModification_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.ShowContractModificationFormToAdd();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void navBarItemViewContractModification_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.ShowContractModificationFormToView();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void navBarItemEditContractModification_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.ShowContractModificationFormToEdit();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The focused row handle is saved before the data source is replaced and restored after
        /// it, so focus returns to the same position. For example, if row 3 was focused, row 3 is
        /// focused again, which can be a different modification if the list changed. The line grid
        /// is then reloaded for that selection.
        /// </summary>
        private void FillContractModifications(DI.Contracts.ContractModifications.EContractModificationStatus status, int contractId = 0, string searchValue = null)
        {
            var viewModel_list = this._contractModificationService.GetContractModificationViewModelsToContractManagentForm(contractId, status, Program.GetUserName(), searchValue);

            int idx = viewContractModification.FocusedRowHandle;
            this.viewContractModification.GridControl.DataSource = viewModel_list;
            this.viewContractModification.BestFitColumns();
            UI.Helpers.GridViewFormatHelper.SetFocusedRowHandle(this.viewContractModification, idx);
            this.FillContractModificationLines();
        }

        /// <summary>
        /// Enter searches across all statuses using the text box value. The Down key moves focus
        /// into the grid. The finally block resets the cursor after every key press, not just after
        /// a search.
        /// </summary>
        private void editTextSearchContractModification_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Enter)
                {
                    this.SetCursor(System.Windows.Forms.Cursors.WaitCursor);
                    this.FillContractModifications(DI.Contracts.ContractModifications.EContractModificationStatus.None,
                                                    searchValue: this.editTextSearchContractModification.Text);
                }
                if (e.KeyCode == System.Windows.Forms.Keys.Down)
                    this.gridContractModification.Select();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                this.SetCursor(System.Windows.Forms.Cursors.Default);
            }
        }

        /// <summary>
        /// The line grid is cleared first so it stays empty when no modification is selected.
        /// Currency formatting for the modification's contract is applied before the lines are
        /// loaded.
        /// </summary>
        private void FillContractModificationLines()
        {
            this.gridContractModificationLine.DataSource = null;
            var viewModel = viewContractModification.GetSelected<ContractOne.DI.Contracts.ContractModifications.ViewModels.ContractModificationViewModel>();
            if (viewModel == null)
                return;

            this.FormatCurrenciesIngrid(DI.Approvals.ApprovalPlaceEnum.ContractModification,
                                        viewModel.ContractId);

            this.gridContractModificationLine.DataSource = this._contractModificationLineService.GetModificationLineViewModelsByModificationId(viewModel.Id);
            viewContractModificationLine.BestFitColumns();
        }

        /// <summary>
        /// Works only for an active contract; otherwise a status-bar warning is shown. A new
        /// modification is filled from the contract and opened non-modally in add mode.
        /// </summary>
        private void ShowContractModificationFormToAdd()
        {
            var contract = this.GetContractSelected(true);
            if (contract == null) return;

            if (!contract.IsActived())
            {
                this.SetTextOnStatusBar("Processo disponível apenas para contratos ativos.".i18n(),
                                            Obberel.UI.BoMessageTime.bmt_Medium,
                                            Obberel.UI.BoStatusBarMessageType.smt_Warning);
                return;
            }

            var contractMofifiction = DI.Factory.DBContractOne.CreateObject<DI.Contracts.ContractModifications.ContractModification>();
            contractMofifiction.FillByContract(contract);

            var form = new ContractModificationForm(contractMofifiction, Obberel.UI.BoFormMode.fmAdd);
            form.Show();

            // Subscribing after Show is enough because Show is non-modal and returns before the
            // user can close the form.
            form.FormClosed += (object s, System.Windows.Forms.FormClosedEventArgs a) =>
            {
                // The list is refreshed only when the form ends with OK. The IsDisposed check
                // covers the manager form being closed while the modification form was still open.
                if (form.DialogResult != System.Windows.Forms.DialogResult.OK || this.IsDisposed) return;
                this.viewContractModification.Focus();
                // The refresh is filtered to this contract, and then the contract's information is
                // reloaded.
                this.FillContractModifications(DI.Contracts.ContractModifications.EContractModificationStatus.None, contract.Id);
                this.SetContractInf(contract.Id);
            };
        }

        /// <summary>
        /// Loads the stored modification and its lines. It opens in edit mode only when IsEditable
        /// is true and in view mode otherwise. Only the editable case refreshes the list when the
        /// form closes with OK.
        /// </summary>
        private void ShowContractModificationFormToEdit()
        {
            var viewModel = viewContractModification.GetSelected<ContractOne.DI.Contracts.ContractModifications.ViewModels.ContractModificationViewModel>();
            if (viewModel == null)
                return;

            var contractMofifiction = this._contractModificationService.GetById(viewModel.Id);
            this._contractModificationService.FillLines(contractMofifiction);

            bool isEditable = contractMofifiction.IsEditable();
            ContractModificationForm form;
            if (isEditable)
                form = new ContractModificationForm(contractMofifiction, Obberel.UI.BoFormMode.fmEdit);
            else
                form = new ContractModificationForm(contractMofifiction, Obberel.UI.BoFormMode.fmView);
            form.Show();
            if (isEditable)
            {
                form.FormClosed += (object s, System.Windows.Forms.FormClosedEventArgs a) =>
                {
                    if (form.DialogResult != System.Windows.Forms.DialogResult.OK || this.IsDisposed) return;
                    this.viewContractModification.Focus();
                    this.FillContractModifications(DI.Contracts.ContractModifications.EContractModificationStatus.None, contractMofifiction.ContractId);
                    this.SetContractInf(contractMofifiction.ContractId);
                };
            }
        }

        /// <summary>
        /// Loads the modification and its lines and opens them read-only. No close handler is
        /// attached, so the list is not refreshed afterwards.
        /// </summary>
        private void ShowContractModificationFormToView()
        {
            var viewModel = viewContractModification.GetSelected<ContractOne.DI.Contracts.ContractModifications.ViewModels.ContractModificationViewModel>();
            if (viewModel == null)
                return;
            var contractMofifiction = this._contractModificationService.GetById(viewModel.Id);

            this._contractModificationService.FillLines(contractMofifiction);

            var form = new ContractModificationForm(contractMofifiction, Obberel.UI.BoFormMode.fmView);
            form.Show();
        }
    }
}
