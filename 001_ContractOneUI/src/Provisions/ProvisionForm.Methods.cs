/*
 * Drives the searches and actions of a form with three tabs: installment provisions waiting for
 * release, approved measurements, and provisioned measurements. GetFilters reads the filter
 * controls and also replaces the shared _provisionParam with a fresh one holding only the date
 * range. Each action later adds the document dates and checkbox options to that same object, so a
 * search must run before any release or provision. FillGrid picks the grid by the selected tab,
 * loads it and recomputes the totals. Each action reads the selected rows, asks for confirmation
 * through ExecuteProcess, calls a service, then calls FillGrid again.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Provisions;
using ContractOne.DI.Provisions.ContractProvisions;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.Domain.Provisions.InstallmentProvisions;
using ContractOne.Domain.Provisions.InstallmentProvisions.Releases;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Obberel.Framework.ConvertExtentions;

namespace ContractOne.UI.Provisions
{
    public partial class ProvisionForm : Obberel.UI.Form
    {
        /// <summary>
        /// Builds the search filter from the current control values. Calling it also resets
        /// _provisionParam, so any document dates set by an earlier action are discarded on every
        /// search.
        /// </summary>
        private IProvisionFilter GetFilters()
        {
            var provisionFilter = new ProvisionFilter();
            var startDate = GetStartDateFilter();
            var endDate = GetEndDateFilter();
            provisionFilter.CompanyDb = Program.GetCompanyDb();
            provisionFilter.BplId = txtBplId.EditValue.To<int>();
            provisionFilter.CardCode = txtCardCode.Text;
            provisionFilter.ProjectId = txtProjectId.Text;
            provisionFilter.PaymentMethodCode = txtPaymentMethodCode.Text;
            provisionFilter.ContractId = txtContractId.EditValue.To<int>();
            provisionFilter.StartDate = startDate;
            provisionFilter.EndDate = endDate;
            // The filter keeps the string that ColumnName returns for the chosen DateType, not the
            // enum value.
            provisionFilter.DateType = ((DateType)cboDate.Selected.Value).ColumnName();
            // The return value is ignored; the call is made only to reset _provisionParam with
            // this search's dates.
            SetProvisionParams();
            return provisionFilter;
        }

        /// <summary>
        /// Always creates a new ProvisionParam that carries only StartDate and EndDate; the other
        /// fields are filled later by SetProvisionParamsDocDates.
        /// </summary>
        private IProvisionParam SetProvisionParams()
        {
            _provisionParam = new ProvisionParam();
            _provisionParam.StartDate = GetStartDateFilter();
            _provisionParam.EndDate = GetEndDateFilter();
            return _provisionParam;
        }

        /// <summary>
        /// Adds the release and provision options to the object from the last search. It throws
        /// when no search has run since the form opened, because _provisionParam is still null
        /// then.
        /// </summary>
        private IProvisionParam SetProvisionParamsDocDates()
        {
            if (_provisionParam == null)
                throw new Exception(LanguageExtension.i18n("Necessário realizar pesquisa"));

            _provisionParam.UseDatesFromProvision = chkUseDatesFromProvision.Checked;
            _provisionParam.ProvisionDocDate = dtProvisionDocDate.DateTime;
            _provisionParam.ProvisionTaxDate = dtProvisionTaxDate.DateTime;
            // The server date comes from the database repository rather than from the local clock.
            _provisionParam.ServerDate = _dataBaseHelperRepository.GetServerDate();
            _provisionParam.CompanyDb = Program.GetCompanyDb();
            _provisionParam.UseSequenceByTaxModel = chkUseSequenceByTaxModel.Checked;

            return _provisionParam;
        }

        /// <summary>
        /// Sums DocTotal over every row in the grid, not just the selected rows. If the data source
        /// is not a List of InstallmentProvisionDto, for example before the first search, it
        /// returns and leaves txtTotal unchanged.
        /// </summary>
        private void SetTxtTotalFromInstallmentProvisions(Obberel.UI.DataGrid grid)
        {
            if (!(grid.DataSource is List<InstallmentProvisionDto> list))
                return;

            txtTotal.EditValue = list.Sum(c => c.DocTotal);
        }
        /// <summary>
        /// Sums only the selected rows; for example, two selected rows with DocTotal 100 and 250
        /// give 350.
        /// </summary>
        private void SetTxtSelectedTotalFromInstallmentProvisions(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            var selecteds = GetSelectedsHelper.GetSelectedList<InstallmentProvisionDto>(view);
            txtSelectedTotal.EditValue = selecteds.Sum(c => c.DocTotal);
        }

        /// <summary>
        /// Same as the installment version, but for grids bound to a List of MeasurementProvision.
        /// </summary>
        private void SetTxtTotalFromMeasurementProvisions(Obberel.UI.DataGrid grid)
        {
            if (!(grid.DataSource is List<MeasurementProvision> list))
                return;

            txtTotal.EditValue = list.Sum(c => c.DocTotal);
        }

        private void SetTxtSelectedTotalFromMeasurementProvisions(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            var selecteds = GetSelectedsHelper.GetSelectedList<MeasurementProvision>(view);
            txtSelectedTotal.EditValue = selecteds.Sum(c => c.DocTotal);
        }

        /// <summary>
        /// Recomputes both totals for the visible tab without querying again. Only the wait cursor
        /// is set here; nothing in this method sets it back.
        /// </summary>
        private void SetTxtSelected()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            if (IsTabPageAllowDoc())
            {
                SetTxtTotalFromInstallmentProvisions(gridInstallment);
                SetTxtSelectedTotalFromInstallmentProvisions(viewInstallment);
            }
            else if (IsTabPageMsrApp())
            {
                SetTxtTotalFromMeasurementProvisions(gridMsrApproved);
                SetTxtSelectedTotalFromMeasurementProvisions(viewMsrApproved);
            }
            else if (IsTabPageProvisioned())
            {
                SetTxtTotalFromMeasurementProvisions(gridMsrProvisioned);
                SetTxtSelectedTotalFromMeasurementProvisions(viewMsrProvisioned);
            }
        }

        /// <summary>
        /// Reloads the visible tab's grid and then its totals. If the selected page matches none of
        /// the three tabs, only the cursor changes.
        /// </summary>
        private void FillGrid()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            if (IsTabPageAllowDoc())
            {
                FillGridInstallments();
                SetTxtTotalFromInstallmentProvisions(gridInstallment);
                SetTxtSelectedTotalFromInstallmentProvisions(viewInstallment);
            }
            else if (IsTabPageMsrApp())
            {
                FillGridApproveds();
                SetTxtTotalFromMeasurementProvisions(gridMsrApproved);
                SetTxtSelectedTotalFromMeasurementProvisions(viewMsrApproved);
            }
            else if (IsTabPageProvisioned())
            {
                FillGridProvisioneds();
                SetTxtTotalFromMeasurementProvisions(gridMsrProvisioned);
                SetTxtSelectedTotalFromMeasurementProvisions(viewMsrProvisioned);
            }
        }

        private void FillGridInstallments()
        {
            var provisionFilter = GetFilters();
            // Only the fields copied by GetInstallmentProvisionFilter reach the installment query,
            // so the CompanyDb and DateType values set in GetFilters do not reach it.
            gridInstallment.DataSource = _installmentProvisionQueryService.GetInstallmentProvisions(GetInstallmentProvisionFilter(provisionFilter));
            viewInstallment.BestFitColumns();
        }

        private static InstallmentProvisionFilter GetInstallmentProvisionFilter(IProvisionFilter filters)
        {
            return new InstallmentProvisionFilter
            {
                BplId = filters.BplId,
                CardCode = filters.CardCode,
                ProjectId = filters.ProjectId,
                PaymentMethodCode = filters.PaymentMethodCode,
                ContractId = filters.ContractId,
                StartDate = filters.StartDate,
                EndDate = filters.EndDate,
            };
        }

        private void FillGridApproveds()
        {
            // Both measurement tabs use the same service query; they differ only in the status set
            // on the filter.
            var provisionFilter = GetFilters().SetMeasurementStatusApproved();
            gridMsrApproved.DataSource = _measurementProvisionService.GetMeasurementProvisions(provisionFilter);
            viewMsrApproved.BestFitColumns();
        }

        private void FillGridProvisioneds()
        {
            var provisionFilter = GetFilters().SetMeasurementStatusProvisioned();
            gridMsrProvisioned.DataSource = _measurementProvisionService.GetMeasurementProvisions(provisionFilter);
            viewMsrProvisioned.BestFitColumns();
        }

        private void SetSplitContainerFilterAllowCollap()
        {
            // Each call flips the filter panel between collapsed and expanded.
            spliContainerFilterAllow.Collapsed = !spliContainerFilterAllow.Collapsed;
        }

        /// <summary>
        /// FillGrid and SetTxtSelected test these three checks in this order and act on the first
        /// match.
        /// </summary>
        private bool IsTabPageAllowDoc() => tabPgeAllowDocs.Equals(tabControlProvision.SelectedTabPage);
        private bool IsTabPageMsrApp() => tabPageMsrApp.Equals(tabControlProvision.SelectedTabPage);
        private bool IsTabPageProvisioned() => tabPageMsrProvisioned.Equals(tabControlProvision.SelectedTabPage);

        /// <summary>
        /// With no selected rows, it shows exMessage as a warning on the status bar and returns
        /// false. Otherwise it returns the user's answer to userConfirmMsg.
        /// </summary>
        private bool ExecuteProcess(string userConfirmMsg, string exMessage, DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            if (decimal.Zero.Equals(view.GetSelectedRows().Count()))
            {
                SetTextOnStatusBar(exMessage, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Warning);
                return false;
            }

            return UserConfirm(userConfirmMsg);
        }

        /// <summary>
        /// Releases the selected installment rows; releaseGroup chooses the wording of the prompts
        /// and is passed on in the release parameters. An empty selection throws before any prompt
        /// is shown.
        /// </summary>
        private async Task AllowProvision(bool releaseGroup)
        {
            List<InstallmentProvisionDto> selecteds = GetSelectedsHelper.GetSelectedList<InstallmentProvisionDto>(viewInstallment);

            if (selecteds == null || !selecteds.Any())
                throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada"));

            var confirmMessage = releaseGroup
                ? LanguageExtension.i18n("Deseja liberar agrupado os itens selecionados?")
                : LanguageExtension.i18n("Deseja liberar os itens selecionados?");

            var emptyMessage = releaseGroup
                ? LanguageExtension.i18n("Selecione os itens que deseja liberar agrupado.")
                : LanguageExtension.i18n("Selecione os itens que deseja liberar.");

            if (!ExecuteProcess(confirmMessage, emptyMessage, viewInstallment)) return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            // The release parameters are built before the try block, so a missing search throws
            // here without starting or ending the progress display.
            InstallmentProvisionReleaseParams releaseParams = GetReleaseParams(releaseGroup);

            try
            {
                Service_OnStartProcessDoc(this, new DI.Helpers.Events.ProcessDocumentsArgs(0, LanguageExtension.i18n("Aguarde..."), false));
                // Each percent the service reports is sent to Service_OnProcessDoc, which shows it
                // on the wait form.
                await _installmentProvisionReleaseService.Release((percent) => Service_OnProcessDoc(this, new DI.Helpers.Events.ProcessDocumentsArgs(percent, string.Empty, true)), selecteds, releaseParams);
            }
            finally
            {
                // The end handler runs even if Release throws, but FillGrid and the success
                // message run only after a successful release.
                Service_OnEndProcessDoc(this, new DI.Helpers.Events.ProcessDocumentsArgs(100, string.Empty, true));
            }

            FillGrid();
            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        /// <summary>
        /// Copies the dates and options from _provisionParam into release parameters and adds
        /// releaseGroup and the representative checkbox.
        /// </summary>
        private InstallmentProvisionReleaseParams GetReleaseParams(bool releaseGroup)
        {
            var provisionParams = SetProvisionParamsDocDates();

            return new InstallmentProvisionReleaseParams()
            {
                UseDatesFromProvision = provisionParams.UseDatesFromProvision,
                ProvisionDocDate = provisionParams.ProvisionDocDate,
                ProvisionTaxDate = provisionParams.ProvisionTaxDate,
                StartDate = provisionParams.StartDate,
                EndDate = provisionParams.EndDate,
                ReleaseGroup = releaseGroup,
                ReleaseViaRepresentative = checkRealeaseViaRepresentative.Checked
            };
        }

        /// <summary>
        /// Provisions the selected approved measurements one by one; the chain below marks the run
        /// as not grouped.
        /// </summary>
        private void Provision()
        {
            List<MeasurementProvision> selecteds = GetSelectedsHelper.GetSelectedList<MeasurementProvision>(viewMsrApproved);

            if (selecteds == null || !selecteds.Any())
                throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada"));

            if (!ExecuteProcess(LanguageExtension.i18n("Deseja provisionar os registros selecionados?"),
                                LanguageExtension.i18n("Selecione os registros que deseja provisionar."), viewMsrApproved)) return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            SetProvisionParamsDocDates().SetProvisionGroup(false).SetSettings(_settingService.GetSetting()).ValidateProvisionDates();
            // The service receives the _provisionParam field, the same object that
            // SetProvisionParamsDocDates returned at the start of the chain above.
            _measurementProvisionService.ProvisionMeasurementsApproveds(selecteds, _provisionParam);

            FillGrid();
            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        /// <summary>
        /// The setting is read once and used both in the parameters and in the grouped service
        /// call, so the two never disagree.
        /// </summary>
        private void ProvisionGroup()
        {
            var setting = _settingService.GetSetting();

            List<MeasurementProvision> selecteds = GetSelectedsHelper.GetSelectedList<MeasurementProvision>(viewMsrApproved);
            if (selecteds == null || !selecteds.Any())
                throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada"));

            if (!ExecuteProcess(LanguageExtension.i18n("Deseja provisionar os registros selecionados?"),
                                LanguageExtension.i18n("Selecione os registros que deseja provisionar."), viewMsrApproved)) return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            SetProvisionParamsDocDates().SetProvisionGroup(true).SetSettings(setting).ValidateProvisionDates();
            _measurementProvisionService.ProvisionMeasurementsApprovedsGroup(selecteds, _provisionParam, setting);

            FillGrid();
            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        /// <summary>
        /// Cancels the selected approved measurements, after the same empty check and confirmation
        /// as the provision actions.
        /// </summary>
        private void CancelMsrApproved()
        {
            List<MeasurementProvision> selecteds = GetSelectedsHelper.GetSelectedList<MeasurementProvision>(viewMsrApproved);
            if (selecteds == null || !selecteds.Any())
                throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada"));

            if (!ExecuteProcess(LanguageExtension.i18n("Deseja cancelar os registros selecionados?"),
                                LanguageExtension.i18n("Selecione os registros que deseja cancelar."), viewMsrApproved)) return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            _measurementProvisionService.CancelMsrApproveds(selecteds);

            FillGrid();
            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        private void CancelMsrProvisioned()
        {
            List<MeasurementProvision> selecteds = GetSelectedsHelper.GetSelectedList<MeasurementProvision>(viewMsrProvisioned);
            if (selecteds == null || !selecteds.Any())
                throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada"));

            if (!ExecuteProcess(LanguageExtension.i18n("Deseja cancelar os registros selecionados?"),
                                LanguageExtension.i18n("Selecione os registros que deseja cancelar."), viewMsrProvisioned)) return;

            // A second prompt is asked only after the first confirmation; answering Yes passes
            // true as withoutDocDate.
            var withoutDocDate = UserConfirm(LanguageExtension.i18n("Deseja realizar o cancelamento na data do documento?"));

            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            _measurementProvisionService.CancelMsrProvisioneds(selecteds, withoutDocDate);

            FillGrid();
            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        /// <summary>
        /// Closes the form; any exception during closing is shown in an error message and not
        /// rethrown.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
    }
}
