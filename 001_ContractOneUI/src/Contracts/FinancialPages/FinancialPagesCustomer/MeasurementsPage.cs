/*
 * Configures and fills the contract form's grid of measurements that are allowed for billing. The
 * constructor formats the grid and then attaches an EndGrouping handler that saves the layout to
 * the registry while the form is visible. FillGrid filters the contract's measurements down to the
 * BillingAllowed status and binds the result directly as the grid's data source.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Columns;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;

namespace ContractOne.UI.Contracts.FinancialPages.FinancialPagesCustomer
{
    public class MeasurementsPage : IFinancialPage
    {
        private readonly ContractForm _contractForm;

        public MeasurementsPage(ContractForm contractForm)
        {
            _contractForm = contractForm;
            // The grouping handler is attached only after FormatGrid returns, so setup-time
            // grouping does not overwrite a saved layout.
            FormatGrid();

            _contractForm.gridViewAllowMeasurements.EndGrouping += GridViewAllowMeasurements_EndGrouping;
        }

        private void GridViewAllowMeasurements_EndGrouping(object sender, EventArgs e)
        {
            try
            {
                if (_contractForm.Visible)
                    GridViewFormatHelper.SaveLayoutToRegistry(_contractForm.gridViewAllowMeasurements, _contractForm);
            }
            catch (Exception ex)
            {
                // Layout save failures are shown through the form's error message and do not
                // propagate out of the event.
                _contractForm.ShowMessageError(ex, false);
            }
        }

        public void FormatGrid()
        {
            DBContractOne db = new DBContractOne();

            // The company lookup is keyed on Contract.FieldsName.CompanyId, while the status
            // lookup uses the Measurement field name; both go to FormatGrid.
            var measurementStatus = GridViewExtension.CreateFormatGridParam<MeasurementStatus>(db,
                Measurement.FieldsName.StatusId, TableAdapterDomain<MeasurementStatusEnum>.FieldsName.ID,
                new string[] { TableAdapterDomain<MeasurementStatusEnum>.FieldsName.Description });

            var comapnySource = GridViewExtension.CreateFormatGridParam<CompanySource>(db,
                Contract.FieldsName.CompanyId, CompanySource.FieldsName.Id,
                new[] { CompanySource.FieldsName.CompanyName });

            var visibleNames = new List<string>
            {
                 Measurement.FieldsName.CardCode,
                 Measurement.FieldsName.CardName,
                 Measurement.FieldsName.DateAdd,
                 Measurement.FieldsName.DueDate,
                 Measurement.FieldsName.DocTotal,
                 Measurement.FieldsName.TaxTotal,
                 Measurement.FieldsName.DiscTotal,
                 Measurement.FieldsName.ValueProvision,
            };

            GridViewExtension.FormatGrid<Measurement>(_contractForm.gridViewAllowMeasurements, db,
                measurementStatus, comapnySource);
            // After this call only the eight listed columns are visible; status and company
            // columns stay formatted but hidden.
            GridViewExtension.SetVisbleOnly(_contractForm.gridViewAllowMeasurements, visibleNames);

            GridViewExtension.SetLinkedButton(_contractForm.gridViewAllowMeasurements.Columns[Measurement.FieldsName.CardCode],
                BoLinkedObject.BusinessParto);

            _contractForm.gridViewAllowMeasurements.Columns[Measurement.FieldsName.DateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            // This line targets the measurements grid configured above.
            _contractForm.gridViewAllowMeasurements.Columns[Measurement.FieldsName.CardCode].OptionsColumn.ReadOnly = true;

            // Runs last so column widths reflect the final visibility and the DateAdd format.
            _contractForm.gridViewAllowMeasurements.BestFitColumns();
        }

        public void FillGrid(Contract contract)
        {
            BillingFilters filters = new BillingFilters();
            filters.ContractId = contract.Id;
            // Limits the list to measurements released for billing, sorted by due date.
            filters.MeasurementStatusId = MeasurementStatusEnum.BillingAllowed;

            // The result replaces the grid's previous data source on every call.
            _contractForm.dataGridAllowMeasurements.DataSource =
                BillingQueryService.GetBillingMeasurementsByFilter(filters, Measurement.FieldsName.DueDate);
        }
    }
}
