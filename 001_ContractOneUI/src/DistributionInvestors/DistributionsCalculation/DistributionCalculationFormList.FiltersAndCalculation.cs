/*
 * Runs the filter panel, the linked calculation grids and the calculate, IRRF and undo actions of
 * the distribution calculation list. Focusing a calculation row loads its releases. Focusing a
 * release loads its units and the first unit's beneficiaries, so each level clears the grids below
 * it before filling them again. FormatControls sets up the filter pickers and GetFilters reads
 * them back; the processing actions also use GetFilters to reload the main grid afterwards. Each
 * processing action runs its service call on a BackgroundWorker behind a modal progress form, then
 * reports any error or returned message back on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Sbo;
using ContractOne.DI.Undertakings;
using ContractOne.UI.DistributionInvestors.ReleaseTypes;
using ContractOne.UI.Helpers;
using ContractOne.UI.ProgressBars;
using ContractOne.UI.Undertakings;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using Obberel.UI.ReportRegisters;
using Factory = ContractOne.DI.Factory;


namespace ContractOne.UI.DistributionInvestors.DistributionsCalculation
{
    public partial class DistributionCalculationFormList : Obberel.UI.Form
    {
        /// <summary>
        /// Opens the release type form for the focused release row, read from the grid's focused
        /// row instead of from an event argument.
        /// </summary>
        private void ShowDistributionReleaseTypeForm()
        {
            // An invalid handle means no row is focused, for example in an empty grid, so there is
            // nothing to open.
            if (!viewDistRelease.IsValidRowHandle(viewDistRelease.FocusedRowHandle)) return;

            var distributionRelease = viewDistRelease.GetRow(viewDistRelease.FocusedRowHandle) as DistributionCalculationRelease;
            // The focused row can be something other than a release, such as a group row, and then
            // the cast yields null.
            if (distributionRelease == null) return;
            // A type id of zero or less is treated as "no type set", so no key lookup is attempted
            // for it.
            if (distributionRelease.DistributionReleaseTypeId <= decimal.Zero) return;

            var distributionReleaseType = Factory.DBContractOne.GetByKey<DistributionReleaseType>(distributionRelease.DistributionReleaseTypeId);
            new DistributionReleaseTypeForm(distributionReleaseType).Show();
        }

        /// <summary>
        /// Fills the unit and beneficiary grids and the two release type editors from the newly
        /// focused release. When no release is focused, it clears all of them.
        /// </summary>
        private void ViewDistReleaseOnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // This checks the handle passed in the event argument, not FocusedRowHandle, so it
                // tests the row the grid is moving to.
                if (!viewDistRelease.IsValidRowHandle(e.FocusedRowHandle)) return;
                var distributionRelease = viewDistRelease.GetRow(e.FocusedRowHandle) as DistributionCalculationRelease;
                if (distributionRelease != null)
                {
                    // Units are fetched from the service by release Id each time the focus
                    // changes; they are not read from a collection on the release row.
                    var listDistributionCalculationUnit = _distributionCalculationService.GetDistributionCalculationUnitBy(distributionRelease.Id);
                    // The beneficiary grid is emptied before the units are bound, so it never
                    // shows the previous release's beneficiaries, even briefly.
                    viewDistReleaseBeneficiary.GridControl.DataSource = new List<DistributionCalculationBeneficiary>();
                    viewDistReleaseUnit.GridControl.DataSource        = listDistributionCalculationUnit;
                    viewDistReleaseUnit.BestFitColumns();
                    releaseTypeOrdem.EditValue       = distributionRelease.ReleaseTypeOrder;
                    releaseTypeDescription.EditValue = distributionRelease.ReleaseTypeDescription;
                    // When the release has no units, a blank unit is passed instead of null.
                    // FillGridDistributionReleaseBeneficiary can then still query by its Id and
                    // set the splitter from its type.
                    FillGridDistributionReleaseBeneficiary(listDistributionCalculationUnit.FirstOrDefault() ?? Factory.DBContractOne.CreateObject<DistributionCalculationUnit>());
                }
                else
                {
                    // With no release row, the unit and beneficiary grids get fresh empty lists
                    // and the order and description editors are blanked, so nothing from the last
                    // release remains.
                    viewDistReleaseUnit.GridControl.DataSource        = new List<DistributionCalculationUnit>();
                    viewDistReleaseBeneficiary.GridControl.DataSource = new List<DistributionCalculationBeneficiary>();
                    releaseTypeOrdem.EditValue       = string.Empty;
                    releaseTypeDescription.EditValue = string.Empty;
                }
            }
            catch (Exception exception)
            {
                // Errors are shown in a message box and not rethrown, so a failed lookup leaves
                // the grids as they were when the error happened.
                this.ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// Loads the beneficiaries of one unit into the lower grid. It is called with the first
        /// unit of a release, or with a blank unit when the release has none.
        /// </summary>
        private void FillGridDistributionReleaseBeneficiary(DistributionCalculationUnit distributionCalculationUnit)
        {
            // Clearing first means the grid is empty, not stale, if the service call below throws.
            viewDistReleaseBeneficiary.GridControl.DataSource = new List<DistributionCalculationBeneficiary>(); 
            var listDistributionCalculationBeneficiary        = _distributionCalculationService.GetDistributionCalculationBeneficiaryBy(distributionCalculationUnit.Id);
            viewDistReleaseBeneficiary.GridControl.DataSource = listDistributionCalculationBeneficiary;
            viewDistReleaseBeneficiary.BestFitColumns();
            // The unit/beneficiary splitter stays open only for the shared distribution base release type (whose units 010 gives beneficiaries)
            // and is collapsed for every other type, including the blank unit's.
            splitContainerUnid.Collapsed                      = distributionCalculationUnit.DistributionReleaseTypeId != BaseReleaseTypeEnum.DistributionBaseShared.To<int>();

        }

        /// <summary>
        /// Keeps the release grid in step with the focused calculation. If no calculation row is
        /// under the handle, a new blank calculation is used instead, so the release grid is still
        /// formatted and bound to that object's releases.
        /// </summary>
        private void ViewDistribCalcOnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var row = viewDistribCalc.GetRow(e.FocusedRowHandle) as DistributionCalculation;
            if (row == null)
            {
                var calculation = Factory.DBContractOne.CreateObject<DistributionCalculation>();
                FormatReleaseGrid(calculation);
                FillGridDistRelease(calculation);
            }
            else
            {
                FormatReleaseGrid(row);
                FillGridDistRelease(row);
            }
        }

        /// <summary>
        /// Clears both lower grids before binding the releases. Otherwise they would keep showing
        /// units and beneficiaries of a release from the previous calculation until a new release
        /// is focused.
        /// </summary>
        private void FillGridDistRelease(DistributionCalculation distributionCalc)
        {
            viewDistReleaseUnit.GridControl.DataSource        = null;
            viewDistReleaseBeneficiary.GridControl.DataSource = null;
            // The grid is bound straight to the calculation's release collection, so it shows what
            // that object holds without a separate query.
            viewDistRelease.GridControl.DataSource = distributionCalc.DistributionCalculationsRelease;
            viewDistRelease.BestFitColumns();
        }

        /// <summary>
        /// Sets up the four filter controls. Only the partner picker needs the company database,
        /// which it uses to build its business partner query.
        /// </summary>
        private void FormatControls(string companyDb)
        {
            FormatPartner(companyDb);
            FormatUndertaking();
            FormatContract();
            FormatStatus();
        }

        private void FormatStatus()
        {
            // Each status is added with its ID converted to int as the key and its description as
            // the text. GetFilters later reads this key back as the selected status.
            var status = Factory.DBContractOne.GetAll<DistributionCalculationStatus>();
            status.ForEach(t => { cbCalculationStatus.ValidValues.Add(t.ID.To<int>(), t.Description); });
        }

        /// <summary>
        /// Builds the business partner picker behind txtCardCode/txtBtnCardCode. The query is
        /// limited to customers of companyDb whose validFor field is Yes.
        /// </summary>
        private void FormatPartner(string companyDb)
        {
            var businessPartner = new BusinessPartner(companyDb);
            var tableQueryBp    = new BusinessPartnerService().GetBusinessPartner(eCardType.Customer, companyDb);
            tableQueryBp.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.validFor], Obberel.DI.B1.eYesNo.Yes.ToYesNoString()));

            // CardCode fills txtCardCode and CardName fills txtBtnCardCode. The visible columns
            // added next set what the picker list shows, including fiscal ID and county fields.
            var pArBusinessPartner = new ChooseFromListHelper(txtCardCode, txtBtnCardCode, tableQueryBp, BusinessPartner.FieldsName.CardCode, BusinessPartner.FieldsName.CardName, "Parceiros de Negócios".i18n());
            pArBusinessPartner.VisbleColumns.Add(BusinessPartner.FieldsName.CardCode);
            pArBusinessPartner.VisbleColumns.Add(BusinessPartner.FieldsName.CardName);
            pArBusinessPartner.VisbleColumns.Add(BusinessPartnerFiscalID.FieldsName.TaxId0);
            pArBusinessPartner.VisbleColumns.Add(BusinessPartnerFiscalID.FieldsName.TaxId4);
            pArBusinessPartner.VisbleColumns.Add(Obberel.DI.B1.Counties.County.FieldsName.Name);
            pArBusinessPartner.VisbleColumns.Add(BusinessPartner.FieldsName.City);
            pArBusinessPartner.VisbleColumns.Add(Obberel.DI.B1.Counties.County.FieldsName.State);
            pArBusinessPartner.VisbleColumns.Add(BusinessPartner.FieldsName.Block);
            pArBusinessPartner.VisbleColumns.Add(BusinessPartner.FieldsName.Address);
        }

        private void FormatUndertaking()
        {
            var undertaking = Factory.DBContractOne.CreateObject<Undertaking>();
            var query       = new TableQuery(undertaking, false);
            // Only undertakings in Available status are offered in the picker.
            query.Where.Add(new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Status], UndertakingStatusEnum.Available));

            // Code fills txtUndertaking and Name fills txtUndertakingName. lnkUndertaking_Click
            // later converts the code text to an int key, and GetFilters converts it to the
            // undertaking id.
            var chooseFromListUndertaking = new ChooseFromListHelper(txtUndertaking, txtUndertakingName, query, Undertaking.FieldsName.Code, Undertaking.FieldsName.Name, "Empreendimentos".i18n());
            chooseFromListUndertaking.VisbleColumns.Add(Undertaking.FieldsName.Id);
            chooseFromListUndertaking.VisbleColumns.Add(Undertaking.FieldsName.Code);
            chooseFromListUndertaking.VisbleColumns.Add(Undertaking.FieldsName.Name);
            chooseFromListUndertaking.VisbleColumns.Add(Undertaking.FieldsName.Status);
            chooseFromListUndertaking.VisbleColumns.Add(Undertaking.FieldsName.Country);
            chooseFromListUndertaking.VisbleColumns.Add(Undertaking.FieldsName.State);
            chooseFromListUndertaking.VisbleColumns.Add(Undertaking.FieldsName.County);
        }

        private void FormatContract()
        {
            // The service supplies the contract query, so the form does not choose which contracts
            // are eligible here.
            var tableQuery = _distributionCalculationService.GetContractQueryByDistributionCalculation();

            // The contract Id goes into txtContractId, which GetFilters converts to the ContractId
            // filter, and the card name goes into txtBtnContract.
            var pArContract = new ChooseFromListHelper(txtContractId, txtBtnContract, tableQuery, Contract.FieldsName.Id, Contract.FieldsName.CardName, "Contratos".i18n());
            pArContract.VisbleColumns.Add(Contract.FieldsName.Id);
            pArContract.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
            pArContract.VisbleColumns.Add(Contract.FieldsName.CardCode);
            pArContract.VisbleColumns.Add(Contract.FieldsName.CardName);
            pArContract.VisbleColumns.Add(Contract.FieldsName.DateStart);
            pArContract.VisbleColumns.Add(Contract.FieldsName.DateEnd);
            pArContract.VisbleColumns.Add(Contract.FieldsName.DateConclusion);
        }

        private void CleanFilters()
        {
            // A chained assignment sets all six picker editors to an empty string at once, so both
            // the code and the name side of each picker are cleared.
            txtContractId.EditValue = txtBtnContract.EditValue = txtUndertaking.EditValue 
                                = txtUndertakingName.EditValue = txtCardCode.EditValue = txtBtnCardCode.EditValue = string.Empty;
            // Status goes back to the All entry and is not left empty, so GetFilters still finds a
            // selected value after a reset.
            cbCalculationStatus.Select(DistributionCalculationStatusEnum.All.To<int>());
            txtEndReferenceDate.Text = txtStartReferenceDate.Text = string.Empty;
        }

        /// <summary>
        /// Turns the filter controls into a DistributionCalculationFilters. Empty date texts give
        /// null dates, and so no date bound.
        /// </summary>
        private IDistributionCalculationFilters GetFilters()
        {
            DateTime? refDateStart = null;
            DateTime? refDateEnd   = null;
            if (!string.IsNullOrEmpty(txtStartReferenceDate.Text))
            {
                // The emptiness test uses Text, but the value is taken from EditValue and
                // normalised with FirstHour. The end date goes through the same call, so both
                // bounds are treated the same way.
                refDateStart = txtStartReferenceDate.EditValue.To<DateTime>().FirstHour();
            }
            if (!string.IsNullOrEmpty(txtEndReferenceDate.Text))
            {
                refDateEnd = txtEndReferenceDate.EditValue.To<DateTime>().FirstHour();
            }
            // When no status is selected, the decimal zero converted to a string is used as a
            // fallback. The status is then converted to int.
            var status = cbCalculationStatus.Selected?.Value ?? decimal.Zero.To<string>();
            var filter = new DistributionCalculationFilters
                         {
                                     RefDateStart = refDateStart,
                                     RefDateEnd   = refDateEnd,
                                     Status       = status.To<int>(),
                                     CardCode     = txtCardCode.Text,
                                     ContractId   = txtContractId.EditValue.To<int>(),
                                     UndertakingId         = txtUndertaking.EditValue.To<int>(),
                         };
            return filter;
        }

        /// <summary>
        /// Attaches context menu entries for the given nav bar group to the calculation grid and
        /// its view.
        /// </summary>
        private void CreateContextMenusByNavBarGroup(NavBarGroup navBarGroup)
        {
            new ContextMenuHelper().CreateContextMenuByNavGroup(grdDistribCalc, viewDistribCalc, navBarGroup);
        }

        private void SetSplitContainerFilterAllowCollap()
        {
            // Flips the collapsed state on each call, so the same action both hides and shows the
            // filter panel.
            spliContainerFilterAllow.Collapsed = !spliContainerFilterAllow.Collapsed;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting DialogResult before Close lets a caller that opened this form with
                // ShowDialog see OK as the outcome.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }
           
        /// <summary>
        /// Opens the undertaking whose code is in txtUndertaking. The wait cursor is set first and
        /// restored in finally, so it is reset even when the load fails.
        /// </summary>
        private void lnkUndertaking_Click(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                ShowUndertaking(txtUndertaking.Text.To<int>());
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }
        /// <summary>
        /// FillBusinessPlace is called on the loaded undertaking before the form is built, so the
        /// business place data is there when it opens in view mode.
        /// </summary>
        private void ShowUndertaking(int undertakingId)
        {
            var item = Factory.DBContractOne.GetByKey<Undertaking>(undertakingId);
            item.FillBusinessPlace();
            new UndertakingForm(BoFormMode.fm_VIEW_MODE, item).Show();
        }

        /// <summary>
        /// Clicking the calculation link opens a menu instead of running an action directly. Any
        /// error while building or showing it is displayed, not thrown.
        /// </summary>
        private void navBarItemDistProcessCalculate_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CreateContextMenuCalculateForLink();
            }
            catch (Exception exception)
            {
                this.ShowMessageError(exception, false);
            }
        }
        
        /// <summary>
        /// The calculate menu is built once, on first use, and kept here for every later click on
        /// the link.
        /// </summary>
        private ContextMenuStrip _contextMenuCalculate;

        /// <summary>
        /// Shows the calculate / IRRF / undo menu next to the clicked nav bar link. It uses a hit
        /// test on CurrentMouseEventArgs, so nothing happens when that point is not over a link.
        /// </summary>
        private void CreateContextMenuCalculateForLink()
        {
            var control = navBarControlDistCalc;
            var info    = control.CalcHitInfo(CurrentMouseEventArgs.Location);
            if (!info.InLink) return;
            var ei  = control.GetViewInfo().GetLinkInfo(info.Link);
            // The menu is anchored at the link's right edge and top. Link bounds are in control
            // coordinates, so PointToScreen converts them before Show.
            var loc = new Point(ei.Bounds.Right, ei.Bounds.Y);
            loc = control.PointToScreen(loc);
            if (_contextMenuCalculate == null)
            {
                var contextMenuStrip = new ContextMenuStrip();
                contextMenuStrip.Items.Add(new ToolStripMenuItem("Calcular".i18n(),imgColl.Images["calculate.png"], ContextMenuCalculateMnuClick));
                contextMenuStrip.Items.Add(new ToolStripMenuItem("Calcular IRRF".i18n(),imgColl.Images["calculateIrrf.png"], ContextMenuCalculateIrrfMnuClick));
                contextMenuStrip.Items.Add(new ToolStripMenuItem("Desfazer Cálculo".i18n(),imgColl.Images["calculateUndo.png"], ContextMenuCalculateUndoMnuClick));
                _contextMenuCalculate = contextMenuStrip;
                // The menu is not a child control of the form, so it is disposed through the
                // form's Disposed event. The handler is added only in the branch that creates the
                // menu, so it is attached once.
                Disposed += (s, a) => contextMenuStrip.Dispose();
            }
            _contextMenuCalculate.Show(loc.X, loc.Y);
        }

        /// <summary>
        /// Runs the main calculation for the selected calculations after a permission check, an
        /// empty-selection check and a confirmation. Answering no returns quietly, and the finally
        /// block still restores the cursor.
        /// </summary>
        private void ContextMenuCalculateMnuClick(object sender, EventArgs e)
        {
            try
            {
                Obberel.UI.Permissions.Permission.HasPermission(Security.DistributionInvestorCalculationCalculate, PermissionType.FullControl);
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                var distributionCalculations = GetDistributionCalculationsSelected();
                if (!distributionCalculations.Any())
                {
                    throw new Exception("Nenhum registro selecionado para ser calculado.".i18n());
                }
                if (this.ConfirmQuertion("Deseja calcular as apurações selecionadas?".i18n()) == false) return;
                var worker           = new BackgroundWorker();
                // The progress form is given the worker and the int 1, converted from decimal.One.
                var progressBarForm  = new FormProgressBar(worker, decimal.One.To<int>());
                worker.WorkerReportsProgress       = true;
                worker.WorkerSupportsCancellation  = true;
                Exception excessao = null;
                var message = string.Empty;
                // The worker captures any exception in excessao and the service's result in
                // message, both locals closed over by the lambda, so the UI thread can act on them
                // after the dialog returns.
                worker.DoWork += (workSender, workEvent) =>
                                 {
                                     try
                                     {
                                         // The service reports progress as (total, progress,
                                         // message), and the callback passes these to StepProgress
                                         // in the order (progress, total, message).
                                         message = _distributionCalculationService.CalculateDistributionCalculations(distributionCalculations, (total, progresso, mensagem ) => worker.StepProgress(progresso,total,mensagem));
                                     }
                                     catch (Exception ex)
                                     {
                                         excessao = ex;
                                     }
                                 };
                
                worker.RunWorkerAsync();
                // ShowDialog blocks this handler, so the check and grid refresh below do not run
                // until the progress dialog closes.
                progressBarForm.ShowDialog(this);
                // An exception captured inside DoWork is rethrown here on the UI thread, so the
                // catch below shows it like any other error.
                if(excessao != null) throw excessao;
                var filters = GetFilters();
                // The current filters are kept except for status, which is forced to Calculated so
                // the grid lists calculations in that state after the run.
                filters.Status = DistributionCalculationStatusEnum.Calculated.To<int>();
                FillGrid(filters);
                if (!string.IsNullOrEmpty(message))
                {
                    // A non-empty message from the service is turned into an error only after the
                    // grid has been reloaded. The grid then shows the new state, and the success
                    // message is skipped.
                    throw new Exception(message);
                }
                this.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
            catch (Exception exception)
            {
                this.ShowMessageError(exception, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }
        /// <summary>
        /// Calculates IRRF for the selected calculations. Unlike the other two actions, it has no
        /// empty-selection check before the confirmation. It also passes the filters read before
        /// the run to the service.
        /// </summary>
        private void ContextMenuCalculateIrrfMnuClick(object sender, EventArgs e)
        {
            try
            {
                Obberel.UI.Permissions.Permission.HasPermission(Security.DistributionInvestorCalculationCalculateIrrf, PermissionType.FullControl);
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                var distributionCalculations = GetDistributionCalculationsSelected();
                if (this.ConfirmQuertion("Deseja calcular o IRRF das apurações selecionadas?".i18n()) == false) return;
                var filtros = GetFilters();
                var worker           = new BackgroundWorker();
                var progressBarForm  = new FormProgressBar(worker, decimal.One.To<int>());
                worker.WorkerReportsProgress       = true;
                worker.WorkerSupportsCancellation  = true;
                Exception excessao = null;
                var message = string.Empty;
                worker.DoWork += (workSender, workEvent) =>
                                 {
                                     try
                                     {
                                         // The filters read into filtros before the worker starts
                                         // are passed to the service, so the background thread
                                         // never reads the filter controls.
                                         message = _distributionCalculationService.CalculateIrrfOfDistributionCalculations(distributionCalculations,
                                                                                                                          filtros, (total, progresso, mensagem ) => worker.StepProgress(progresso,total,mensagem));
                                     }
                                     catch (Exception ex)
                                     {
                                         excessao = ex;
                                     }
                                 };
                
                worker.RunWorkerAsync();
                progressBarForm.ShowDialog(this);
                if(excessao != null) throw excessao;
                var filters = GetFilters();
                // After the run the grid is reloaded with the current filters, but with status
                // forced to IrrfCalculated.
                filters.Status = DistributionCalculationStatusEnum.IrrfCalculated.To<int>();
                FillGrid(filters);
                if (!string.IsNullOrEmpty(message))
                {
                    throw new Exception(message);
                }

                this.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
            catch (Exception exception)
            {
                this.ShowMessageError(exception, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }
        /// <summary>
        /// Undoes the calculation of the selected calculations. It follows the same worker,
        /// progress and error steps as the calculate action, checking the IRRF permission and an
        /// empty selection first.
        /// </summary>
        private void ContextMenuCalculateUndoMnuClick(object sender, EventArgs e)
        {
            try
            {
                Obberel.UI.Permissions.Permission.HasPermission(Security.DistributionInvestorCalculationCalculateIrrf, PermissionType.FullControl);
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                var distributionCalculations = GetDistributionCalculationsSelected();
                if (!distributionCalculations.Any())
                {
                    throw new Exception("Nenhum registro selecionado para desfazer o cálculo.".i18n());
                }
                if (this.ConfirmQuertion("Deseja Desfazer o cálculo das apurações selecionadas?".i18n()) == false) return;
                var worker           = new BackgroundWorker();
                var progressBarForm  = new FormProgressBar(worker, decimal.One.To<int>());
                worker.WorkerReportsProgress       = true;
                worker.WorkerSupportsCancellation  = true;
                Exception excessao = null;
                var message = string.Empty;
                worker.DoWork += (workSender, workEvent) =>
                                 {
                                     try
                                     {
                                         // The service result becomes message, which is raised as
                                         // an error after the refresh when it is not empty. An
                                         // exception goes to excessao instead.
                                         message = _distributionCalculationService.UndoPerformCalculateOfDistributionCalculations(distributionCalculations,(total, progresso, mensagem ) => worker.StepProgress(progresso,total,mensagem));
                                     }
                                     catch (Exception ex)
                                     {
                                         excessao = ex;
                                     }
                                 };
                
                worker.RunWorkerAsync();
                progressBarForm.ShowDialog(this);
                if(excessao != null) throw excessao;
                var filters = GetFilters();
                // After the undo, the grid is reloaded with status forced to Initial.
                filters.Status = DistributionCalculationStatusEnum.Initial.To<int>();
                FillGrid(filters);
                if (!string.IsNullOrEmpty(message))
                {
                    throw new Exception(message);
                }

                this.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
            catch (Exception exception)
            {
                this.ShowMessageError(exception, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }
       
        /// <summary>
        /// Opens the release actions menu for the clicked nav bar link, showing any error instead
        /// of letting it escape the event.
        /// </summary>
        private void navBarItemDistProcessRelease_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CreateContextMenuReleaseForLink();
            }
            catch (Exception exception)
            {
                this.ShowMessageError(exception, false);
            }
        }
    }
}
