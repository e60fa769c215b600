/*
 * Shows a contract's measurement apportionments as a read-only master grid with expandable
 * apportionment lines underneath. The constructor formats both the master and detail views before
 * subscribing to the master's EndGrouping. From then on, every finished grouping saves the master
 * layout to the registry, but only while the form is visible. FillGrid loads only apportionments
 * whose status is PaymentProvisioned. Clicking the sales-order link runs ShowSalesOrder, which
 * reads the focused row and opens either a draft or an order, depending on the row's approval
 * check.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ContractOne.UI.Contracts.FinancialPages.FinancialPagesCustomer
{
    public class MeasurementApportionmentPage : IFinancialPage
    {
        private readonly ContractForm _contractForm;

        /// <summary>
        /// FormatGrid must finish before the EndGrouping handler is attached, so grouping changes
        /// made during setup are not saved as the user's layout.
        /// </summary>
        public MeasurementApportionmentPage(ContractForm contractForm)
        {
            _contractForm = contractForm;
            FormatGrid();
            _contractForm.gridViewBill.EndGrouping += GridViewBill_EndGrouping;
        }

        private void GridViewBill_EndGrouping(object sender, EventArgs e)
        {
            try
            {
                // Skipping the save while the form is hidden keeps grouping changes raised outside
                // user interaction out of the registry.
                if (_contractForm.Visible)
                    GridViewFormatHelper.SaveLayoutToRegistry(_contractForm.gridViewBill, _contractForm);
            }
            catch (Exception ex)
            {
                _contractForm.ShowMessageError(ex, false);
            }
        }

        public void FormatGrid()
        {
            DBContractOne db = new DBContractOne();

            // Three lookups are built, one each for StatusId, CompanyId and PreInvoiceStatusId.
            // Each one pairs the apportionment column with the ID and description fields of its
            // table.
            var preInvoiceStatus = GridViewExtension.CreateFormatGridParam<MeasurementApportionmentStatus>(db,
                MeasurementApportionment.FieldsName.StatusId, TableAdapterDomain<MeasurementApportionmentStatusEnum>.FieldsName.ID,
                new string[] { TableAdapterDomain<MeasurementApportionmentStatusEnum>.FieldsName.Description });

            var comapnySource = GridViewExtension.CreateFormatGridParam<CompanySource>(db,
                MeasurementApportionment.FieldsName.CompanyId, CompanySource.FieldsName.Id,
                new[] { CompanySource.FieldsName.CompanyName });

            var billingStatus = GridViewExtension.CreateFormatGridParam<PreInvoiceStatus>(db,
                MeasurementApportionment.FieldsName.PreInvoiceStatusId, TableAdapterDomain<PreInvoiceStatusEnum>.FieldsName.ID,
                new[] { TableAdapterDomain<PreInvoiceStatusEnum>.FieldsName.Description });

            var visibleNames = new List<string>
            {
                 MeasurementApportionment.FieldsName.CardCode,
                 MeasurementApportionment.FieldsName.CardName,
                 MeasurementApportionment.FieldsName.SalesOrderDocEntry,
                 MeasurementApportionment.FieldsName.ItemCode,
                 MeasurementApportionment.FieldsName.ItemName,
                 MeasurementApportionment.FieldsName.DateAdd,
                 MeasurementApportionment.FieldsName.DueDate,
                 MeasurementApportionment.FieldsName.DocTotal,
                 MeasurementApportionment.FieldsName.ValueProvision,
                 MeasurementApportionment.FieldsName.Header,
                 MeasurementApportionment.FieldsName.Footer,
                 MeasurementApportionment.FieldsName.PreInvoiceStatusId,
            };

            GridViewExtension.FormatGrid<MeasurementApportionment>(_contractForm.gridViewBill, db,
                preInvoiceStatus, comapnySource, billingStatus);
            // Unlike the billing page, which hides a list of columns, this call keeps only the
            // listed columns visible, so any column not in visibleNames is hidden.
            GridViewExtension.SetVisbleOnly(_contractForm.gridViewBill, visibleNames);

            // Runs after FormatGrid, so every generated column becomes read-only; the link buttons
            // added next still work through their own handlers.
            foreach (GridColumn item in _contractForm.gridViewBill.Columns)
                item.OptionsColumn.ReadOnly = true;

            GridViewExtension.SetLinkedButton(_contractForm.gridViewBill.Columns[MeasurementApportionment.FieldsName.CardCode],
                BoLinkedObject.BusinessParto);

            GridViewExtension.SetLinkedButton(_contractForm.gridViewBill.Columns[MeasurementApportionment.FieldsName.ItemCode],
                BoLinkedObject.Item);

            // The sales-order column uses the ShowSalesOrder delegate instead of a fixed object
            // type, because the target depends on the row's approval state.
            GridViewExtension.SetLinkedButton(_contractForm.gridViewBill.Columns[MeasurementApportionment.FieldsName.SalesOrderDocEntry],
                ShowSalesOrder, false);

            // DateAdd shows day/month/year plus 24-hour time, while the other date columns keep
            // their default format.
            _contractForm.gridViewBill.Columns[MeasurementApportionment.FieldsName.DateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";

            // Best fit runs after visibility and formats are set, so widths are computed for the
            // final visible columns.
            _contractForm.gridViewBill.BestFitColumns();

            _contractForm.gridViewBill.OptionsDetail.EnableMasterViewMode = true;
            _contractForm.gridViewBill.OptionsDetail.ShowDetailTabs = false;
            _contractForm.gridViewBill.OptionsDetail.EnableMasterViewMode = true;
            // Lets a master row expand even when it has no apportionment lines, and ShowDetailTabs
            // is off, so no tab header appears above the detail.
            _contractForm.gridViewBill.OptionsDetail.AllowExpandEmptyDetails = true;

            // The detail view is formatted from the MeasurementApportionmentLine type without
            // lookups. Master mode is turned off on it so lines cannot expand further.
            GridViewExtension.FormatGrid<MeasurementApportionmentLine>(_contractForm.gridViewMsrAppLine, db);

            _contractForm.gridViewMsrAppLine.OptionsView.ShowGroupPanel = false;
            _contractForm.gridViewMsrAppLine.OptionsDetail.EnableMasterViewMode = false;
        }

        public void FillGrid(Contract contract)
        {
            BillingFilters filters = new BillingFilters();
            filters.ContractId = contract.Id;
            // Only concluded apportionments (payment provisioned) are listed, ordered by due date.
            filters.MeasurementApportionmentStatusId = MeasurementApportionmentStatusEnum.PaymentProvisioned;

            // Each call replaces the data source, so refreshing for another contract discards the
            // previous rows.
            _contractForm.dataGridBill.DataSource =
                BillingQueryService.GetMeasurementApportionmentsByFilter(filters, MeasurementApportionment.FieldsName.DueDate);
        }

        /// <summary>
        /// Opens the sales order of the focused row. If the row's approval check passes, it opens
        /// the linked document as a draft; otherwise it opens it as an order. In both cases it
        /// passes SalesOrderDocEntry as the only value.
        /// </summary>
        private void ShowSalesOrder(object sender, ButtonPressedEventArgs e)
        {
            var boApplication = Application.GetInstance();
            var view = _contractForm.gridViewBill;

            try
            {
                MeasurementApportionment row = view.GetFocusedRow() as MeasurementApportionment;
                // A focused row that is missing or not a MeasurementApportionment raises an
                // exception, which is caught below.
                if (row == null)
                    throw new Exception("Documento não encontrado");

                if (row.CheckApproval())
                {
                    boApplication.PeformLinkedButton(sender, new LinkedButtonEventArgs
                    {
                        LinkedObjectType = BoLinkedObject.Drafts,
                        Values = new List<object>() { row.SalesOrderDocEntry },
                    });
                }
                else
                {
                    boApplication.PeformLinkedButton(sender, new LinkedButtonEventArgs
                    {
                        LinkedObjectType = BoLinkedObject.OrderObject,
                        Values = new List<object>() { row.SalesOrderDocEntry },
                    });
                }
            }
            catch (Exception ex)
            {
                // Errors, including the missing-row case, appear only as status bar text, so no
                // dialog interrupts the user.
                boApplication.SetTextOnStatusBar(ex.Message);
            }
        }
    }
}
