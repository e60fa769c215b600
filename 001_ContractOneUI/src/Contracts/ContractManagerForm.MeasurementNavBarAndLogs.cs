/*
 * Drives the measurement, disagreement and log parts of the contract manager form. Most fill
 * methods read the focused row of a grid, load related data through a query or repository, and
 * bind it as the next grid's DataSource, so a dependent grid must be filled after the grid it
 * reads from. The nav bar handlers filter the measurement list by status or open child forms for
 * creating, editing, provisioning and correcting measurements. Child forms open without blocking,
 * and most refresh the list through FillMsr from their Closed handler once this form is still
 * alive. Exceptions in handlers are caught and shown with ShowMessageError instead of propagating.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.Repositories;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.DI.UserFieldsDoc.DocUsers;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using ContractOne.UI.Measurements;
using ContractOne.UI.Measurements.PurchaseInvoices;
using DevExpress.Data.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using Obberel.DI;
using Obberel.DI.Logs;
using Obberel.Framework;
using Obberel.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts
{
    public partial class ContractManagerForm : Obberel.UI.Form, IFormLanguage
    {
        private Contract GetContractTempFromContractInfo()
        {
            // An empty contract editor yields id 0, which is passed straight to the query; no
            // check is made here for a missing contract.
            var id = editTextContract.EditValue?.To<int>() ?? 0;

            return _contractQry.GetContractById(id);
        }

		#region Measurements
        /// <summary>
        /// Rebinds the measurement line grid to the lines of the measurement focused in
        /// gridViewMsr, enriching each line before binding.
        /// </summary>
        private void FillMsrLines()
		{
			var drw = gridViewMsr.GetFocusedDataRow();

			// Cleared before the focus check so that, with no focused measurement, the line grid
			// is left empty instead of showing the previous measurement's lines.
			dataGridMsrLine.DataSource = null;

			if (drw == null)
			{
				return;
			}

			// The contract id is taken from the row, not from the contract editor, so currency
			// formatting follows the measurement actually focused.
			int contractId = drw[DI.Measurements.Measurement.FieldsName.ContractId].To<int>();
			int msrId = drw[Measurement.FieldsName.Id].To<int>();

			var lines = (new MeasurementQuerys()).GetMrsLinesByMeasurementId(msrId);

			// User fields are added to the loaded lines before the grid is bound, so their columns
			// exist when the DataSource is set.
			_userFieldHelper.AddAndFillUserFields(new DocUserMeasurementLine(), lines, DI.Approvals.ApprovalPlaceEnum.Measurement,
                UserFieldDocumentLineTypeEnum.Line);
			FormatCurrenciesIngrid(DI.Approvals.ApprovalPlaceEnum.Measurement, contractId);

			lines.ForEach(_dimensionService.FillDimensions);
            // Dimensions are filled first, then each line builds its keys from the cost center
            // found for its item code; when no cost center is found, CreateKeys receives null.
            lines.ForEach(line =>
            {
                var costCenter = _dimensionService.GetCostCenterByItemCode(line.ItemCode);

                line.CreateKeys(costCenter?.number1);
            });

            // Bound last so the grid only ever sees fully prepared lines.
            dataGridMsrLine.DataSource = lines;
		}

		/// <summary>
		/// Loads the approval flow of the measurement focused in whichever view dataGridMsr
		/// currently has focused; it returns quietly when that view is not a GridView or has no
		/// focused row, leaving gridMsrApprovalFlow as it was.
		/// </summary>
		private void FillMsrApprovalFlow()
		{
			var grid = dataGridMsr.FocusedView as GridView;

			if (grid == null)
			{
				return;
			}

			var drw = grid.GetFocusedDataRow();
			if (drw == null)
			{
				return;
			}

			// Field<int> expects a non-null id in the row; the id selects the approval flows of
			// the Measurement place.
			var id = drw.Field<int>(Measurement.FieldsName.Id);

			FillApprovalFlows(gridMsrApprovalFlow, id, DI.Approvals.ApprovalPlaceEnum.Measurement);
		}
       
		/// <summary>
		/// Binds the users of the approval sequence focused in viewApprovalFlow; with no focused
		/// row or an empty cell the sequence id becomes 0.
		/// </summary>
		private void FillPatternSeqUser(GridView viewSeqUser, GridView viewApprovalFlow)
		{
			var sequenceId = viewApprovalFlow.GetFocusedRowCellValue(ApprovalFlow.FieldsName.SequenceId)?.To<int>() ?? 0;

			viewSeqUser.GridControl.DataSource = _seqUserRepository.GetBySequence(sequenceId);

			viewSeqUser.BestFitColumns();
		}

		/// <summary>
		/// Same lookup as the two-argument overload, reading SequenceId from the approval flow and
		/// using the sequence user repository; the three-argument overload routes the disagreement
		/// user grid here when _existModel is set.
		/// </summary>
		private void FillPatternSeqUserDisagreement(GridView viewSeqUser, GridView viewApprovalFlow)
		{
			var sequenceId = viewApprovalFlow.GetFocusedRowCellValue(ApprovalFlow.FieldsName.SequenceId)?.To<int>() ?? 0;

			viewSeqUser.GridControl.DataSource = _seqUserRepository.GetBySequence(sequenceId);

			viewSeqUser.BestFitColumns();
		}

        /// <param name="sequenceIdFieldName">Pode ser o campo seqId da aprovação ou do documento</param>
        private void FillPatternSeqUser(GridView viewSeqUser, GridView viewApprovalFlow, string sequenceIdFieldName)
        {
            // While _existModel is set, the disagreement user grid is filled from the sequence
            // user repository.
            if (_existModel && viewSeqUser == viewDisagreementSeqUser)
			{
				FillPatternSeqUserDisagreement(viewSeqUser, viewApprovalFlow);
			}
			else
            {
                // Otherwise the sequence id comes from the column named by the caller, and users
                // come from the approval sequence user repository instead.
                var sequenceId = viewApprovalFlow.GetFocusedRowCellValue(sequenceIdFieldName)?.To<int>() ?? 0;

            viewSeqUser.GridControl.DataSource = _approvalSequenceUserRepository.GetBySequence(sequenceId);

            viewSeqUser.BestFitColumns();
			}
        }
        #endregion

		/// <summary>
		/// Binds the approvals of the focused disagreement, then their sequence users; the user
		/// step reads the focused row of viewDisagreementApproval, so it must run after that grid
		/// is bound.
		/// </summary>
		private void FillDisagreementContractApproval()
	    {
	        // No focused disagreement gives id 0, which is still passed to the repository.
	        var disagreementId = gridViewDisagreement.GetFocusedRowCellValue(DisagreementContract.FieldsName.Id)?.To<int>() ?? 0;

	        viewDisagreementApproval.GridControl.DataSource = _approvalSequenceRepository.GetDisagreementContractApprovals(disagreementId);

	        viewDisagreementApproval.BestFitColumns();

			FillPatternSeqUser(viewDisagreementSeqUser, viewDisagreementApproval, DisagreementContractApproval.FieldsName.ApprovalSequenceId );
        }

        /// <summary>
        /// Same pattern as the disagreement approvals, applied to the focused down payment and its
        /// approval sequence column.
        /// </summary>
        private void FillDowPaymentApproval()
        {
            var id = gridViewDownPayment.GetFocusedRowCellValue(ContractDownPayment.FieldsName.Id)?.To<int>() ?? 0;

            viewDowPaymentApproval.GridControl.DataSource = _approvalSequenceRepository.GetDowPaymentApprovals(id);

            viewDowPaymentApproval.BestFitColumns();

            FillPatternSeqUser(viewDowPaymentSeqUser, viewDowPaymentApproval, ContractDownPaymentApprovalSequence.FieldsName.ApprovalSequenceId);
        }

        /// <summary>
        /// Same pattern again for the focused guarantee payment; users are read from the approval
        /// row focused after binding.
        /// </summary>
        private void FillGuaranteePaymentApproval()
        {
            var id = gridViewGuarantee.GetFocusedRowCellValue(ContractGuaranteePayment.FieldsName.Id)?.To<int>() ?? 0;

            viewGuaranteeApproval.GridControl.DataSource = _approvalSequenceRepository.GetGuaranteePaymentApprovals(id);

            viewGuaranteeApproval.BestFitColumns();

            FillPatternSeqUser(viewGuaranteeSeqUser, viewGuaranteeApproval, ContractGuaranteePaymentApprovalSequence.FieldsName.ApprovalSequenceId);
        }

		/// <summary>
		/// Enter reruns the search with no status filter and no contract filter, then refreshes
		/// lines and approval flow; Down moves focus into the measurement grid.
		/// </summary>
		private void editTextMsrSearch_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Enter)
				{
					FillMsr(MeasurementStatusEnum.None, 0, editTextMsrSearch.Text);
					FillMsrLines();

					// Cleared before refilling because FillMsrApprovalFlow returns without
					// touching the grid when no row is focused, which would otherwise leave the
					// old flow visible.
					gridMsrApprovalFlow.DataSource = null;
					FillMsrApprovalFlow();
				}

				if (e.KeyCode == Keys.Down)
				{
					dataGridMsr.Select();
				}
			}
			catch (Exception ex)
			{
				ShowMessageError(ex);
			}
		}


		#region Instance

        /// <summary>
        /// Each status handler reloads the measurement list with contract 0 and no search text,
        /// changing only the status filter (None for all).
        /// </summary>
        private void navBarItemAllMsr_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                FillMsr(MeasurementStatusEnum.None, 0, null);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemMsrPending_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                FillMsr(MeasurementStatusEnum.PendingApproved, 0, null);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemMsrApproval_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                FillMsr(MeasurementStatusEnum.Approved, 0, null);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemMsrDisapproved_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                FillMsr(MeasurementStatusEnum.Disapproved, 0, null);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Creates a new measurement for the contract in the contract info area after checks that
        /// each throw to abort before anything is built.
        /// </summary>
        private void navBarItemMsrNew_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                SetCursor(Cursors.WaitCursor);

                var contract                    = GetContractFromContractInfo();

                // Both checks throw when the contract has a pending additive or a measurement
                // awaiting correction, so a new measurement is never started in those states.
                CheckIfExistPendingAdditive(contract);
                CheckIfExistCorrectionPendingMeasurement(contract);

                // At least one contract line must be liberated; otherwise the error names the
                // contract id.
                if (!contract.Lines.Any(c => c.Liberated))
                {
                    throw new Exception(LanguageExtension.i18n("Não há item liberado para o contrato {0}.",contract.Id));
                }

                var setting = _settingService.GetSetting();

                var measurement                 = DBContractOne.CreateObject<Measurement>();
                // The creation date comes from the server date query rather than the local clock.
                measurement.DateAdd             = DI.Helpers.QueryHelpers.ServerDate.GetServerDate();
                measurement.FillByContract(contract, setting);
                measurement.SetUndertakingIdFromContract(contract);

                // The employee is looked up from the logged-in user name and company database and
                // stored on the measurement.
                var employeeID                  = _employeeService.GetBy(Program.GetUserName(), _companyDb).empID;

                measurement.EmpId               = employeeID;

                // Show is non-blocking, so the method continues and the down payment notice below
                // appears while the new form is open.
                var form = new MeasurementForm(contract, measurement, BoFormMode.New);
                form.Show();

                // Only informational: open down payments for the contract do not stop the
                // creation.
                if (MeasurementQueryBusiness.GetContractDownPaymentsOpened(measurement.ContractId).Any())
                {
                    MessageBox(LanguageExtension.i18n("Foi verificado que existe adiantamento em aberto para o contrato [{0}]", measurement.ContractId),
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Information);
                }

                // Refreshes the list filtered to this contract only when the child form closed
                // with OK and this form has not been disposed meanwhile.
                form.Closed += (object o, EventArgs e1) =>
                {
                    if (form.DialogResult == DialogResult.OK && !IsDisposed)
                    {
                        gridViewMsr.Focus();
                        FillMsr(MeasurementStatusEnum.None, contract.Id, null);
                    }
                };
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                // Runs on success and on error, so the wait cursor never stays after an exception.
                SetCursor(Cursors.Default);
            }
        }

        /// <summary>
        /// Opens the focused measurement, editable only when it is pending correction or pending
        /// preliminary measurement; any other state opens read-only in View mode.
        /// </summary>
        private void ShowMeasurementFormEditMode()
        {
            var drw = gridViewMsr.GetFocusedDataRow();
            if (drw == null)
            {
                // Thrown to the calling handler, which shows it as an error message.
                throw new Exception(LanguageExtension.i18n("Por favor, selecione uma medição"));
            }

            var id = drw[Measurement.FieldsName.Id].To<int>();

            var measurement = DBContractOne.GetByKey<Measurement>(id);
            measurement.GetByKey();

            MeasurementForm form;
            if (measurement.IsPendingCorrection() || measurement.IsPendingPreliminaryMeasurment())
            {
                form            = new MeasurementForm(measurement, BoFormMode.Update);
            }
            else
            {
                form            = new MeasurementForm(measurement, BoFormMode.View);
            }
            form.Show();

            // Attached after Show; on an OK close the list is reloaded for the measurement's
            // contract.
            form.Closed += (object o, EventArgs e1) =>
            {
                if (form.DialogResult == DialogResult.OK && !IsDisposed)
                {
                    gridViewMsr.Focus();
                    FillMsr(MeasurementStatusEnum.None, measurement.ContractId, null);
                }
            };
        }

        /// <summary>
        /// Throws a localized error when the contract has a measurement pending approval or
        /// correction, telling the user to cancel or approve it first.
        /// </summary>
        private void CheckIfExistPendingMeasurement(Contract contract)
        {
            var measurementQuerys = new MeasurementQuerys();

            if (measurementQuerys.CheckThatMeasurementPendingApprovalOrCorrection(contract.Id))
            {
                throw new Exception(LanguageExtension.i18n("Existe medição pendente para o contrato [{0}]!{1}Cancele ou aprove antes de realizar esta operação.",
                    contract.Id, Environment.NewLine));
            }
        }

        /// <summary>
        /// Throws when the contract has a measurement pending correction; used as a guard before
        /// creating a new measurement.
        /// </summary>
        private void CheckIfExistCorrectionPendingMeasurement(Contract contract)
        {
            var measurementQuerys = new MeasurementQuerys();

            if (measurementQuerys.IsExistCorrectionPendingMeasurement(contract.Id))
            {
                throw new Exception(LanguageExtension.i18n("Existe medição pendente de correção!{0}Por favor, corrija antes de realizar esta operação.",
                    Environment.NewLine));
            }
        }

        private void navBarItemMsrEdit_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                SetCursor(Cursors.WaitCursor);

                // Errors from the selection check or loading surface through ShowMessageError, and
                // the cursor is reset in finally.
                ShowMeasurementFormEditMode();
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

        private void navBarItemMsrCancel_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Cancellation goes through a context menu; the actual cancel happens in its item
                // handlers.
                CreateContextMenuToCancelMeasurement();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Opens a purchase invoice form to provision the focused measurement, after a chain of
        /// checks that each throw to stop the operation.
        /// </summary>
        private void navBarItemMsrProvisione_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                var drw = gridViewMsr.GetFocusedDataRow();
                if (drw == null)
                {
                    throw new Exception(LanguageExtension.i18n("Por favor, selecione uma medição"));
                }

                var id                              = drw[Measurement.FieldsName.Id].To<int>();

                var measurement                     = DBContractOne.GetByKey<Measurement>(id);

                var contract                        = _contractQry.GetContractById(measurement.ContractId);

                // Customer contracts are rejected; only supplier contract measurements may be
                // provisioned.
                if (contract.IsConstumerContract())
                {
                    throw new Exception(LanguageExtension.i18n("Apenas medições de contratos com fornecedores podem ser provisionadas."));
                }

                // Further blocking validations live on the measurement and throw before the user
                // is asked to confirm.
                measurement.AssertImpeditiveValidationForProvision();

                var msg = LanguageExtension.i18n("Deseja provisionar o pagamento do serviço ?{0}Esse procedimento irá gerar um provisionamento do Pagamento do Serviço (Nota Fiscal de Entrada) e o Provisionamento do Pagamento Impostos.", Environment.NewLine);
                var resultDialog = MessageBox(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Declining the confirmation returns before the wait cursor is set; finally still
                // resets it.
                if (resultDialog != DialogResult.Yes) return;

                SetCursor(Cursors.WaitCursor);

                var form = new PurchaseInvoiceForm(measurement, BoFormMode.New);
                form.Show();

                // Unlike the create and edit handlers, the list is refreshed on any close, not
                // only on OK, as long as this form still exists.
                form.Closed += (object o, EventArgs s1) =>
                {
                    if (IsDisposed) return;

                    gridViewMsr.Focus();
                    FillMsr(MeasurementStatusEnum.None, contract.Id, null);
                };

                // Shown right after the invoice form opens, before that form is closed.
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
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
        /// Sends the focused measurement, after confirmation, back for approval as corrected, then
        /// reloads the list for its contract and the line grid.
        /// </summary>
        private void navBarItemMsrCorrection_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                var drw = gridViewMsr.GetFocusedDataRow();
                if (drw == null)
                {
                    throw new Exception(LanguageExtension.i18n("Por favor, selecione uma medição"));
                }

                var contractId = drw[Measurement.FieldsName.ContractId]?.To<int>() ?? 0;

                var id = drw[Measurement.FieldsName.Id]?.To<int>() ?? 0;

                var resultDlg = MessageBox(LanguageExtension.i18n("Deseja enviar para aprovação a medição corrigida?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (resultDlg != DialogResult.Yes) return;

                _measurementService.Corrected(id);

                // FillMsr runs before FillMsrLines because the line grid reads whichever
                // measurement row is focused after the reload.
                FillMsr(MeasurementStatusEnum.None, contractId, null);
                FillMsrLines();

                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }        

        private void navBarItemMsrLog_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // The log options are offered through a context menu placed next to the clicked
                // nav bar link.
                CreateContextMenuToShowContractLog();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
         
        /// <summary>
        /// Hit-tests the last mouse position on the contract nav bar; nothing happens unless the
        /// click was on a link.
        /// </summary>
        private void CreateContextMenuToShowContractLog()
        {
            var navBar          = navBarControlContract;
            
            // Retrieve the clicked element.
            NavBarHitInfo hitInfo           = navBar.CalcHitInfo(CurrentMouseEventArgs.Location);
            if (hitInfo.InLink)
            {
                // Display a context menu.
                var linkInfoArgs            = navBar.GetViewInfo().GetLinkInfo(hitInfo.Link);

                // The menu is anchored at the top-right corner of the link's bounds, converted
                // from control to screen coordinates because Show takes screen positions.
                var point                   = new Point(linkInfoArgs.Bounds.Right, linkInfoArgs.Bounds.Y);
                point                       = navBar.PointToScreen(point);

                var contextMenu             = new ContextMenuStrip();
                contextMenu.Items.Add(LanguageExtension.i18n("Log de Contrato"), Properties.Resources.Action_Document_Object_Inplace, this.ShowContractLog);
                contextMenu.Items.Add(LanguageExtension.i18n("Log de Representante"), Properties.Resources.UserGroup_16x16, this.ShowContractRepresentativeLog);

                contextMenu.Show(point.X, point.Y);
            }
        }

        /// <summary>
        /// Builds a submenu holding both log options and hooks its opening event to
        /// Submenu_DropDownOpening.
        /// </summary>
        private void AddItemsToShowContractRepresentativeLog(ContextMenuStrip contextMenu)
        {
            var itemlog                         = new ToolStripMenuItem(LanguageExtension.i18n("Log de Modificações"),
                Properties.Resources._1405644650_delete_property2);
            itemlog.DropDownItems.Add(LanguageExtension.i18n("Contrato"), 
                Properties.Resources.Action_Document_Object_Inplace, 
                ShowContractLog);
            itemlog.DropDownItems.Add(LanguageExtension.i18n("Representante"), 
                Properties.Resources.UserGroup_16x16, 
                ShowContractRepresentativeLog);

            contextMenu.Items.Add(itemlog);

            itemlog.DropDownOpening += Submenu_DropDownOpening;
        }

        private void ShowContractLog(object sender, EventArgs e)
        {
            try
            {
                var contract = GetContractSelected(true);
                // Returns silently when no contract is selected.
                if (contract == null) return;

                // The change log form is shown modally, owned by this form.
                var control = new Obberel.UI.Helpers.Extentions.ChangeLogForm(new TableAdapterLog(contract));
                control.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Shows the representative history of the selected contract in a modal historic form,
        /// limited to the listed columns.
        /// </summary>
        private void ShowContractRepresentativeLog(object sender, EventArgs e)
        {
            try
            {
                var contract = GetContractSelected(true);
                if (contract == null) return;

                var frm                     = new FormHelpers.HistoricForm(LanguageExtension.i18n("Histórico de Representantes"));

                var columnsToShow           = new List<string>
                {
                    DI.Historics.ContractRepresentativeHist.FieldsName.CardCode,
                    DI.Historics.ContractRepresentativeHist.FieldsName.CardName,
                    DI.Historics.HistoricAbstract.FieldsName.Hist,
                    DI.Historics.HistoricAbstract.FieldsName.DateAdd,
                    DI.Historics.HistoricAbstract.FieldsName.UserName,
                    DI.Historics.HistoricAbstract.FieldsName.MachineName,
                    DI.Historics.HistoricAbstract.FieldsName.SourceId
                };
                // FormatGrid runs before FillGrid so the data lands in a grid already restricted
                // to these columns.
                frm.FormatGrid<DI.Historics.ContractRepresentativeHist>(columnsToShow);
                // Rows are filtered by the contract id column matching the selected contract.
                frm.FillGrid<DI.Historics.ContractRepresentativeHist>(DI.Historics.ContractRepresentativeHist.FieldsName.ContractId, contract.Id);
                frm.ShowDialog(this);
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

        #endregion

        /// <summary>
        /// Rebinds the disagreement list by status, contract and search text for the current user;
        /// contract 0 and null search are the defaults.
        /// </summary>
        private void FillDisagreementContracts(ContractStatusEnum pStatus, int contractId = 0, string searchValue = null)
        {
            var service = new DI.Contracts.DisagreementQueryService();
            var dt = service.GetAll(contractId, pStatus, Program.GetUserName(), _classificationService, searchValue);

            dataGridDisagr.DataSource = dt;

            // With _existModel set only the header grid is refreshed; otherwise the dependent line
            // and approval grids are refilled from the newly focused row.
            if (!_existModel)
            {
                FillDisagreementLines();
                FillDisagreementContractApproval();
            }
        }

        private void FillDisagreementLines()
        {
            // Cleared first so a missing focused disagreement leaves the line grid empty rather
            // than stale.
            ClearGridDisagrLines();

            var drw = gridViewDisagreement.GetFocusedDataRow();
            if (drw == null)
            {
                return;
            }

            var id = drw[DisagreementContract.FieldsName.Id].To<int>();

            dataGridDisagrLine.DataSource = DisagreementQueryService.GetDisagreementLines(id);
        }

        private void ClearGridDisagrLines()
        {
            dataGridDisagrLine.DataSource = null;
        }
    }
}
