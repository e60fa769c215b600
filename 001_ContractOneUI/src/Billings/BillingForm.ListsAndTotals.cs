/*
 * Loads each billing tab's grid from the shared filters, keeps that tab's grand and selected
 * totals up to date, and releases installments for billing. FillByFilters picks a fill method by
 * tab index, then refreshes both totals. Most fill methods build a query, add user-field column
 * aliases, run it through a new database object and bind the result to the tab's grid. Totals add
 * up the DocTotal column of the bound DataTable or of the selected rows, using the field name of
 * the entity shown on that tab. The measurement tab goes through ServiceBilling.GetDocumentsTotal
 * instead. AllowBillingGroupOrSimple runs in two phases: installments that create no sales order
 * go first, and the rest follow only if the first phase reported no error.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.Exceptions;
using ContractOne.UI.Contracts;
using ContractOne.UI.Helpers;
using ContractOne.UI.Reports;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Exceptions;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.DI.Extentions;
using System.Data;
using Obberel.UI.Helpers;
using ContractOne.Common.Localizations;
using Billing = ContractOne.DI.Contracts.Billings.Domain.Billing;
using BillingStatusEnum = ContractOne.DI.Contracts.Billings.BillingStatusEnum;
using ReleaseInstallmentTypeEnum = ContractOne.Domain.Billings.ReleaseInstallmentTypeEnum;


namespace ContractOne.UI.Billings
{
    public partial class BillingForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// The first phase sends installments flagged NotCreateSalesOrder to the release service.
        /// The second phase splits the remaining installments into grouped and simple lists for
        /// ServiceBilling. Both Where filters are deferred queries over listToAllowBilling, so the
        /// source is enumerated again by Any, Select and FillInstallmentsToBilling. It must return
        /// the same items each time.
        /// </summary>
        public async Task AllowBillingGroupOrSimple(IEnumerable<InstallmentToAllowViewModel> listToAllowBilling, bool sourceGroup, bool usePartnerFromMeasurement)
        {
            var serviceAllowBilling = new ServiceBilling();

            SignEventsFromServiceBilling(serviceAllowBilling);
            serviceAllowBilling.SetOnStartProcessDoc("Aguarde", false);

            var viewModelsToNotCreateSalesOrder = listToAllowBilling.Where(c => c.NotCreateSalesOrder);

            if (viewModelsToNotCreateSalesOrder.Any())
            {
                // Starts this form's progress display at 0 for the release phase. The callback
                // passed to AllowBilling then moves it by the percent the service reports.
                OnStartProcessDoc(new ProcessDocumentsArgs(0, LanguageExtension.i18n("Liberação de parcelas"), true, ""));
                var documentsToAllow = new List<DocumentToAllowDto>();
                documentsToAllow.AddRange(viewModelsToNotCreateSalesOrder.Select(c =>
                  new DocumentToAllowDto
                  {
                      DocumentToAllowId = c.Id,
                      ContractId = c.ContractId,
                      DueDate = c.DueDate,
                      CardCode = c.CardCode,
                      ReleaseInstallmentTypeEnum = (ReleaseInstallmentTypeEnum)c.U_ReleaseInstallment
                  }
                ));

                var releaseResponse = await _releaseInstallmentService.AllowBilling((percent) =>
                {
                    OnProcessDoc(new ProcessDocumentsArgs(percent, "", true, ""));
                }, documentsToAllow, sourceGroup);

                // The progress display is closed before the response is shown. That way the result
                // message is not hidden behind the wait indicator.
                OnEndProcessDoc();
                ShowResultResponse(releaseResponse);
                // When the release reported an error, the method stops here, after
                // ShowResultResponse has displayed it. No sales orders are created for the other
                // installments, and no success message appears.
                if (releaseResponse.HasError()) return;
            }

            var installmentsToGrouped = new List<InstallmentToAllowViewModel>();
            var installmentsToSimple = new List<InstallmentToAllowViewModel>();

            // The current settings are given to the service before it sorts or processes any
            // installment.
            serviceAllowBilling.Setting = Setting.GetSetting();

            var viewModelsToCreateSalesOrder = listToAllowBilling.Where(c => !c.NotCreateSalesOrder);

            // FillInstallmentsToBilling fills the two empty lists passed in, choosing grouped or
            // simple with the help of sourceGroup. Those lists then drive the two AllowBilling
            // calls below.
            serviceAllowBilling.FillInstallmentsToBilling(viewModelsToCreateSalesOrder, installmentsToGrouped, installmentsToSimple, sourceGroup);
            serviceAllowBilling.SetOnEndProcessDoc("", true);
            // The error count is reset before the simple and grouped runs, so errors from an
            // earlier run on the same service are not counted again.
            serviceAllowBilling.RestartCountErrorTottal();
            serviceAllowBilling.AllowBilling(installmentsToSimple);
            serviceAllowBilling.AllowBillingGroup(installmentsToGrouped, usePartnerFromMeasurement);
            // The success message appears once both AllowBilling calls have returned. It does not
            // depend on how many installments went into either list.
            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        /// <summary>
        /// Returns the selected rows of the active tab's grid view as DataRowView, the form the
        /// DataTable-bound grids use.
        /// </summary>
        private List<DataRowView> GetSelectedList()
        {
            var view = GetSelectedView();
            return GetSelectedsHelper.GetSelectedList<DataRowView>(view);
        }

        /// <summary>
        /// Same selection as GetSelectedList, read as IAllowableToBilling items through the shared
        /// helper.
        /// </summary>
        private List<IAllowableToBilling> GetSelectedListAllowableToBilling()
        {
            var view = GetSelectedView();
            return GetSelectedList<IAllowableToBilling>(view);
        }

        /// <summary>
        /// Same selection, read as IDocumentTotal items. GetSelectedMeasurementTotal uses these for
        /// the service total.
        /// </summary>
        private List<IDocumentTotal> GetSelectedListDocumentToCalcTotal()
        {
            var view = GetSelectedView();
            return GetSelectedList<IDocumentTotal>(view);
        }

        private static List<T> GetSelectedList<T>(GridView view)
        {
            return GetSelectedsHelper.GetSelectedList<T>(view);
        }

        /// <summary>
        /// Changing tabs only refills the date-type combo, since each tab may offer different date
        /// columns. Grids and totals are not reloaded here. An error is shown to the user instead
        /// of being raised, and the cursor is restored in every case.
        /// </summary>
        private void tblBilling_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            try
            {
                SetWaitCursor();
                FillCboDateType();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        /// <summary>
        /// Tab indexes map to grids as follows: 0 installments, 1 measurements, 2 apportionments
        /// waiting release, 3 contract lines, 4 billing, 5 reprocessing, 6 billed, 7 returned
        /// billings. An index outside 0 to 7 loads nothing but still refreshes the totals.
        /// </summary>
        private void FillByFilters()
        {
            switch (tblBilling.SelectedTabPageIndex)
            {
                case 0:
                    FillAllowInstallmentsByFilter();
                    break;
                case 1:
                    FillMeasurementsByFilters();
                    break;
                case 3:
                    FillParticipationControlsByFilter();
                    break;
                case 4:
                    FillBillByFilters();
                    break;
                case 5:
                    FillBillingReprocessFatByFilters();
                    break;
                case 6:
                    FillBilledByFilter();
                    break;
                case 7:
                    FillReturnBillingsByFilter();
                    break;
                case 2:
                    FillMeasurementApportionmentByFilters();
                    break;
                default:
                    break;
            }
            // Totals are refreshed after the grid is rebound, so they reflect the new rows.
            // FillTotal and FillSelectedTotal have no case for tabs 3 and 7, so their total fields
            // are left unchanged.
            FillTotal();
            FillSelectedTotal();
        }

        private void FillReturnBillingsByFilter()
        {
            // Returned billings are filtered on the database column of the date type chosen in
            // cboDate.
            dataGridReturnBilling.DataSource = BillingQueryService.GetReturnBillingByFilter(GetFilters(), ((DateType)cboDate.Selected.Value).ColumnName());
        }

        /// <summary>
        /// Writes the total of the selected rows into the active tab's field. It also updates
        /// txtQtdSelected as a side effect. Tab 1 uses the measurement service path, and the others
        /// add up DocTotal from DataRowView items.
        /// </summary>
        private void FillSelectedTotal()
        {
            switch (tblBilling.SelectedTabPageIndex)
            {
                case 0:
                    editTextSelectedTotalAllowInstallments.EditValue = GetSelectedTotal();
                    break;
                case 1:
                    editTextSelectedTotalAllowMsr.EditValue = GetSelectedMeasurementTotal();
                    break;
                case 4:
                    editTextSelectedTotalBilling.EditValue = GetSelectedTotal();
                    break;
                case 6:
                    editTextSelectedTotalBilled.EditValue = GetSelectedTotal();
                    break;
                case 2:
                    txtSelectedTotalAllowPartial.EditValue = GetSelectedTotal();
                    break;
                case 5:
                    txtSelectedTotalReprocessFat.EditValue = GetSelectedTotal();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the selected count before computing the total. The total comes from
        /// ServiceBilling.GetDocumentsTotal over the selected rows read as IDocumentTotal, not from
        /// a DocTotal column.
        /// </summary>
        private decimal GetSelectedMeasurementTotal()
        {
            var selectedFlows = GetSelectedListDocumentToCalcTotal();
            var service = new ServiceBilling();
            SetQtdSelected(selectedFlows.Count);
            return service.GetDocumentsTotal(selectedFlows);
        }

        private void FillBillingReprocessFatByFilters()
        {
            // The reprocessing tab uses the same billing query as the billed tab; only the status
            // filter differs, here WaitingBilling.
            var billings = DBContractOne.CreateObject<Billing>();
            var filters = GetFilters();
            filters.BillingStatusEnum = BillingStatusEnum.WaitingBilling;
            // The query builder fills this TableQuery through ref. It is then passed to
            // AddUserFieldsColumnsAlias so that header user-field columns can be aliased against
            // the tables the query uses.
            var with = new TableQuery();
            var query = BillingQueryService.GetBillingDefaultngByFilter(filters,
                    ((DateType)cboDate.Selected.Value).ColumnName(), ref with);
            _userFieldHelper.AddUserFieldsColumnsAlias(query, ApprovalPlaceEnum.Measurement,
                    UserFieldDocumentLineTypeEnum.Header, with);

            // The query runs through the Billing object created above, and the result is bound to
            // the reprocessing grid.
            var listInstallmentsToAllow = billings.GetData(query);

            gridReprocessFat.DataSource = listInstallmentsToAllow;
        }

        /// <summary>
        /// The billed tab shows billings in PaymentProvisioned status. It uses the same query
        /// builder and user-field aliasing as the reprocessing tab.
        /// </summary>
        private void FillBilledByFilter()
        {
            var billing = DBContractOne.CreateObject<Billing>();
            var filters = GetFilters();
            filters.BillingStatusEnum = BillingStatusEnum.PaymentProvisioned;
            var with = new TableQuery();
            var query = BillingQueryService.GetBillingDefaultngByFilter(filters,
                    ((DateType)cboDate.Selected.Value).ColumnName(), ref with);
            _userFieldHelper.AddUserFieldsColumnsAlias(query, ApprovalPlaceEnum.Measurement,
                    UserFieldDocumentLineTypeEnum.Header, with);
            var listInstallmentsToAllow = billing.GetData(query);
            dataGridBilled.DataSource = listInstallmentsToAllow;
        }

        /// <summary>
        /// Installments available for release. Unlike the other builders, this query also receives
        /// the company database from Program.GetCompanyDb.
        /// </summary>
        private void FillAllowInstallmentsByFilter()
        {

            var installment = DBContractOne.CreateObject<Installment>();

            var with = new TableQuery();
            var query = BillingQueryService.GetInstallmentsToAllowViewModel(GetFilters(),
                 ((DateType)cboDate.Selected.Value).ColumnName(), Program.GetCompanyDb(), ref with);
            _userFieldHelper.AddUserFieldsColumnsAlias(query, ApprovalPlaceEnum.Measurement,
                UserFieldDocumentLineTypeEnum.Header, with);
            var listInstallmentsToAllow = installment.GetData(query);
            dataGridAllowInstallments.DataSource = listInstallmentsToAllow;
        }

        /// <summary>
        /// The contract-lines query receives the DateType value itself rather than its column name,
        /// and it adds no user-field columns.
        /// </summary>
        private void FillParticipationControlsByFilter()
        {
            dataGridLine.DataSource = BillingQueryService.GetContractLines(GetFilters(), (DateType)cboDate.Selected.Value);
        }

        /// <summary>
        /// Writes the total of every row bound to the active tab's grid into that tab's total
        /// field. Tab 1 totals through ServiceBilling, and the other listed tabs add up DocTotal.
        /// </summary>
        private void FillTotal()
        {
            switch (tblBilling.SelectedTabPageIndex)
            {
                case 0:
                    editTextTotalAllowInstallments.EditValue = GetTotal();
                    break;
                case 1:
                    editTexteditTextTotalAllowMsr.EditValue = GetTotalMeasurement();
                    break;
                case 4:
                    editTextTotalBilling.EditValue = GetTotal();
                    break;
                case 6:
                    editTextTotalBilled.EditValue = GetTotal();
                    break;
                case 2:
                    txtTotalAllowPartial.EditValue = GetTotal();
                    break;
                case 5:
                    txtTotalReprocessFat.EditValue = GetTotal();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Totals all rows of the measurement grid with the same service method used for the
        /// selected measurement total.
        /// </summary>
        private decimal GetTotalMeasurement()
        {
            decimal Total = 0;
            var documentDocumentsToTotal = GetDocumentToCalcTotalOfAllLinesOfMeasurement();
            if (documentDocumentsToTotal == null)
                return Total;
            var service = new ServiceBilling();
            return service.GetDocumentsTotal(documentDocumentsToTotal);
        }

        /// <summary>
        /// Reads the view's DataSource and copies its items only if it is an IEnumerable of
        /// IDocumentTotal. Any other source, such as a DataTable, yields an empty list and so a
        /// total of 0.
        /// </summary>
        private List<IDocumentTotal> GetDocumentToCalcTotalOfAllLinesOfMeasurement()
        {
            var viewDataSouce = this.GetSelectedView().DataSource;
            List<IDocumentTotal> selected = new List<IDocumentTotal>();
            if (!(viewDataSouce is IEnumerable<IDocumentTotal> list)) return selected;
            foreach (IDocumentTotal item in list)
                selected.Add(item);
            return selected;
        }

        /// <summary>
        /// Selected rows are read as DataRowView. They are then added up by the tab-specific column
        /// and counted into txtQtdSelected.
        /// </summary>
        private decimal GetSelectedTotal()
        {
            var selectedFlows = GetSelectedsHelper.GetSelectedList<DataRowView>(GetSelectedView());
            var total = GetDocSelectedTotal(selectedFlows);

            SetQtdSelected(selectedFlows.Count);

            return total;
        }

        /// <summary>
        /// Tabs 5 and 6 both hold billing rows, so both use Billing.FieldsName.DocTotal. Tabs 2 and
        /// 4 hold apportionment rows. Any other index throws.
        /// </summary>
        private decimal GetDocSelectedTotal(List<DataRowView> selectedFlows)
        {
            switch (tblBilling.SelectedTabPageIndex)
            {
                case 0:
                    return GetAllowInstallmentsSelectTotal(selectedFlows);
                case 1:
                    return GetAllowMeasurementsSelectTotal(selectedFlows);
                case 4:
                    return GetBillSelectTotal(selectedFlows);
                case 5:
                case 6:
                    return GetBilledSelectTotal(selectedFlows);
                case 2:
                    return GetAllowPartialSelectTotal(selectedFlows);
                default:
                    throw new InvalidOperationException("Aba de faturamento não reconhecida");
            }
        }

        private decimal GetAllowInstallmentsSelectTotal(List<DataRowView> selectedFlows)
        {
            // The (decimal) cast unboxes the cell. The DocTotal column must hold decimal values,
            // and a DBNull or another numeric type throws InvalidCastException. An empty selection
            // sums to 0.
            return selectedFlows.Sum(c => (decimal)c[Installment.FieldsName.DocTotal]);
        }

        private decimal GetAllowMeasurementsSelectTotal(List<DataRowView> selectedFlows)
        {
            return selectedFlows.Sum(c => (decimal)c[Measurement.FieldsName.DocTotal]);
        }

        private decimal GetBillSelectTotal(List<DataRowView> selectedFlows)
        {
            // The billing tab is bound to an apportionment query, so the column name comes from
            // MeasurementApportionment rather than Billing.
            return selectedFlows.Sum(c => (decimal)c[MeasurementApportionment.FieldsName.DocTotal]);
        }

        private decimal GetBilledSelectTotal(List<DataRowView> selectedFlows)
        {
            return selectedFlows.Sum(c => (decimal)c[Billing.FieldsName.DocTotal]);
        }

        private decimal GetAllowPartialSelectTotal(List<DataRowView> selectedFlows)
        {
            return selectedFlows.Sum(c => (decimal)c[MeasurementApportionment.FieldsName.DocTotal]);
        }

        private void SetQtdSelected(int qtd)
        {
            txtQtdSelected.EditValue = qtd;
        }

        private decimal GetTotal()
        {
            return GetDocumentToCalcTotalOfAllLinesOfView();
        }

        /// <summary>
        /// Reads the grid's DataSource as a DataTable; the as-cast yields null for any other type,
        /// so the tab's grid must be bound to a DataTable. Tab 2 ignores this value and reads
        /// gridAllowPartial directly.
        /// </summary>
        private decimal GetDocumentToCalcTotalOfAllLinesOfView()
        {
            var viewDataSouce = this.GetSelectedView().GridControl.DataSource as DataTable;

            switch (tblBilling.SelectedTabPageIndex)
            {
                case 0:
                    return GetAllowInstallmentsTotal(viewDataSouce);
                case 1:
                    return GetAllowMeasurementsTotal(viewDataSouce);
                case 4:
                    return GetBillTotal(viewDataSouce);
                case 5:
                case 6:
                    return GetBilledTotal(viewDataSouce);
                case 2:
                    return GetAllowPartialTotal();
                default:
                    throw new InvalidOperationException("Aba de faturamento não reconhecida");
            }
        }

        /// <summary>
        /// Adds up DocTotal over every row of the table, not only the rows visible after grid
        /// filtering. For example, rows of 100.00 and 250.50 give 350.50.
        /// </summary>
        private decimal GetAllowInstallmentsTotal(DataTable viewDataSouce)
        {
            decimal Total = 0;
            foreach (DataRow item in viewDataSouce.Rows)
            {
                Total += (decimal)item[Installment.FieldsName.DocTotal];
            }
            return Total;
        }

        /// <summary>
        /// Reads gridAllowPartial's own DataSource and adds up the apportionment DocTotal across
        /// all of its rows.
        /// </summary>
        private decimal GetAllowPartialTotal()
        {
            var viewDataSouce = this.gridAllowPartial.DataSource as DataTable;
            decimal Total = 0;
            foreach (DataRow item in viewDataSouce.Rows)
            {
                Total += (decimal)item[MeasurementApportionment.FieldsName.DocTotal];
            }
            return Total;
        }
        private decimal GetReprocessFatTotal()
        {
            var viewDataSouce = this.gridReprocessFat.DataSource as DataTable;
            decimal Total = 0;
            foreach (DataRow item in viewDataSouce.Rows)
            {
                Total += (decimal)item[MeasurementApportionment.FieldsName.DocTotal];
            }
            return Total;
        }

        /// <summary>
        /// Adds up Measurement DocTotal over all rows of the table passed in.
        /// </summary>
        private decimal GetAllowMeasurementsTotal(DataTable viewDataSouce)
        {
            decimal Total = 0;
            foreach (DataRow item in viewDataSouce.Rows)
            {
                Total += (decimal)item[Measurement.FieldsName.DocTotal];
            }
            return Total;
        }

        /// <summary>
        /// Tab 4 rows come from the apportionment query, so the apportionment DocTotal column is
        /// added up.
        /// </summary>
        private decimal GetBillTotal(DataTable viewDataSouce)
        {
            decimal Total = 0;
            foreach (DataRow item in viewDataSouce.Rows)
            {
                Total += (decimal)item[MeasurementApportionment.FieldsName.DocTotal];
            }
            return Total;
        }

        /// <summary>
        /// Used for both tab 5 and tab 6, whose queries share the Billing column names.
        /// </summary>
        private decimal GetBilledTotal(DataTable viewDataSouce)
        {
            decimal Total = 0;
            foreach (DataRow item in viewDataSouce.Rows)
            {
                Total += (decimal)item[Billing.FieldsName.DocTotal];
            }
            return Total;
        }

        private void FillMeasurementsByFilters()
        {
            var filterAExecutar = GetFilters();

            // The measurement list is always limited to approved measurements (the ones the
            // release accepts), whatever status the user filtered on.
            filterAExecutar.MeasurementStatusId = MeasurementStatusEnum.Approved;

            // The result is bound without user-field aliasing, and the query filters on the date
            // column chosen in cboDate.
            dataGridAllowMeasurements.DataSource = BillingQueryService.GetBillingMeasurementsByFilter(filterAExecutar, ((DateType)cboDate.Selected.Value).ColumnName());
        }

        /// <summary>
        /// Loads apportionments in WaitingRelease status for the partial-release tab, with header
        /// user-field columns added.
        /// </summary>
        private void FillMeasurementApportionmentByFilters()
        {
            var mesurementApportionment = DBContractOne.CreateObject<MeasurementApportionment>();
            var filters = GetFilters();
            filters.MeasurementApportionmentStatusId = MeasurementApportionmentStatusEnum.WaitingRelease;
            var with = new TableQuery();
            var query = BillingQueryService.GetMeasurementApportionmentWaitingReleaseToBillViewModel(filters,
                    ((DateType)cboDate.Selected.Value).ColumnName(), ref with);
            _userFieldHelper.AddUserFieldsColumnsAlias(query, ApprovalPlaceEnum.Measurement,
                    UserFieldDocumentLineTypeEnum.Header, with);

            var listInstallmentsToAllow = mesurementApportionment.GetData(query);
            gridAllowPartial.DataSource = listInstallmentsToAllow;
            // Groups are expanded after the new data is bound, so grouped rows appear expanded
            // rather than collapsed.
            viewAllowPartial.ExpandAllGroups();
        }

        /// <summary>
        /// Uses the same WaitingRelease status filter as the partial-release tab, but with the
        /// billing view-model query, and binds to dataGridBill.
        /// </summary>
        private void FillBillByFilters()
        {
            var mesurementApportionment = DBContractOne.CreateObject<MeasurementApportionment>();
            var filters = GetFilters();
            filters.MeasurementApportionmentStatusId = MeasurementApportionmentStatusEnum.WaitingRelease;
            var with = new TableQuery();
            var query = BillingQueryService.GetMeasurementApportionmentToBillViewModel(filters,
                    ((DateType)cboDate.Selected.Value).ColumnName(), ref with);
            _userFieldHelper.AddUserFieldsColumnsAlias(query, ApprovalPlaceEnum.Measurement,
                    UserFieldDocumentLineTypeEnum.Header, with);

            var listInstallmentsToAllow = mesurementApportionment.GetData(query);
            dataGridBill.DataSource = listInstallmentsToAllow;
        }

        /// <summary>
        /// Sets up the measurement grid in a fixed order. It first adds the contract
        /// alternate-number column, then applies the status and company lookups. Next it limits the
        /// visible columns, wires the link buttons and makes the key columns read-only. Last, it
        /// sets the date format, fits the column widths and adds the localized export menu.
        /// </summary>
        private void FormatMeasurement(DBContractOne db)
        {
            // The two lookup parameters display descriptions instead of raw keys. StatusId is
            // shown as the MeasurementStatus Description matched by ID, and CompanyId as the
            // CompanySource CompanyName matched by Id.
            var statusFormat = GridViewExtension.CreateFormatGridParam<MeasurementStatus>(db, Measurement.FieldsName.StatusId,
                MeasurementStatus.FieldsName.ID, MeasurementStatus.FieldsName.Description);

            var companySourceFormat = GridViewExtension
                                   .CreateFormatGridParam<CompanySource>(db, Contract.FieldsName.CompanyId,
                                   CompanySource.FieldsName.Id,
                                   CompanySource.FieldsName.CompanyName);

            AddGridColumn(gridViewAllowMeasurements,
              Contract.FieldsName.AlternateNumber, Contract.FieldsDescription.AlternateNumber);
            var columns = new List<String>()
            {
                Measurement.FieldsName.Id,
                Measurement.FieldsName.ContractId,
                Measurement.FieldsName.AlternateNumber,
                Measurement.FieldsName.CardCode,
                Measurement.FieldsName.CardName,
                Measurement.FieldsName.DateAdd,
                Measurement.FieldsName.DueDate,
                Measurement.FieldsName.DocTotal,
                Measurement.FieldsName.TaxTotal,
                Measurement.FieldsName.DiscTotal,
                Measurement.FieldsName.DiscPrcnt,
                Measurement.FieldsName.ValueProvision,
                Measurement.FieldsName.RepresentativeCode,
                Measurement.FieldsName.RepresentativeName,
                Measurement.FieldsName.Currency,
            };
            gridViewAllowMeasurements.FormatGrid<Measurement>(db, statusFormat, companySourceFormat);
            // Runs after FormatGrid so that only the listed columns remain visible, whatever
            // columns the formatting created.
            gridViewAllowMeasurements.SetVisbleOnly(columns);
            _lnkButtonHelper.SetMeasurement(gridViewAllowMeasurements, Measurement.FieldsName.Id);
            _lnkButtonHelper.SetContract(gridViewAllowMeasurements, Measurement.FieldsName.ContractId);

            // CardCode links to the business partner object. Id and ContractId open the
            // measurement and the contract through the helper above.
            gridViewAllowMeasurements.Columns[Measurement.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);

            var columnsToReadOnly = new List<String>()
            {
                Measurement.FieldsName.Id,
                Measurement.FieldsName.ContractId,
                Measurement.FieldsName.CardCode
            };
            GridViewFormatHelper.FormatColumnsForReadOnly(gridViewAllowMeasurements, columnsToReadOnly);
            // DateAdd is shown with hours and minutes, while other date columns keep the grid's
            // default format.
            gridViewAllowMeasurements.Columns[Measurement.FieldsName.DateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            // Column widths are fitted after all formatting, so they match the final display text.
            gridViewAllowMeasurements.BestFitColumns();
            gridViewAllowMeasurements.CreateMenuExportLocalized();
        }
    }
}
