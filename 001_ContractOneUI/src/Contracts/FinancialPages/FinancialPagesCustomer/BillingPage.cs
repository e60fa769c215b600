/*
 * Sets up and fills the contract form's billed-documents grid: one pass of column formatting, then
 * loading the billings of one contract on request. The constructor formats the grid before
 * attaching the grouping handler. That handler saves the grid layout to the registry each time
 * grouping ends while the form is visible. FillGrid can then be called repeatedly; each call
 * replaces the grid's data source with a fresh query result for the given contract.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.UI.Helpers;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using ContractOne.DI.Contracts.Billings.Services;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;

namespace ContractOne.UI.Contracts.FinancialPages.FinancialPagesCustomer
{
    public class BillingPage : IFinancialPage
    {
        private readonly ContractForm _contractForm;

        public BillingPage(ContractForm contractForm)
        {
            _contractForm = contractForm;
            // Formatting runs before the EndGrouping subscription, so grouping events raised while
            // the grid is being configured never reach the layout-saving handler.
            FormatGrid();
            _contractForm.gridViewBilled.EndGrouping += GridViewBilled_EndGrouping;
        }

        private void GridViewBilled_EndGrouping(object sender, EventArgs e)
        {
            try
            {
                // Layout is persisted only while the form is shown; grouping that ends while the
                // form is hidden is not written to the registry.
                if (_contractForm.Visible)
                    GridViewFormatHelper.SaveLayoutToRegistry(_contractForm.gridViewBilled, _contractForm);
            }
            catch (Exception ex)
            {
                // Any failure while saving the layout is reported through the form's error message
                // instead of escaping the event handler.
                _contractForm.ShowMessageError(ex, false);
            }
        }

        public void FormatGrid()
        {
            // One database object is shared by both lookup parameters and by FormatGrid below.
            DBContractOne db = new DBContractOne();

            // Pairs the billing's BillingStatusId column with the status table's ID and
            // Description fields, so FormatGrid receives a lookup for that column.
            var billingStatus = GridViewExtension.CreateFormatGridParam<BillingStatus>(db,
                Billing.FieldsName.BillingStatusId, TableAdapterDomain<BillingStatusEnum>.FieldsName.ID,
                new string[] { TableAdapterDomain<BillingStatusEnum>.FieldsName.Description });

            var comapnySource = GridViewExtension.CreateFormatGridParam<CompanySource>(db,
                Billing.FieldsName.CompanyId, CompanySource.FieldsName.Id,
                new[] { CompanySource.FieldsName.CompanyName });

            // FormatGrid builds the columns from the Billing type and receives both lookups, so
            // columns indexed by Billing field names below exist only after this call.
            GridViewExtension.FormatGrid<Billing>(_contractForm.gridViewBilled, db, billingStatus, comapnySource);
            // Hides the listed columns, because the final argument is false; every other column
            // keeps the visibility FormatGrid gave it.
            GridViewExtension.SetVisible(_contractForm.gridViewBilled, new List<string>
            {
                Billing.FieldsName.ContractId,
                Billing.FieldsName.UserCode,
                Billing.FieldsName.UserName,
                Billing.FieldsName.Id,
                Billing.FieldsName.RepresentativeCode,
                Billing.FieldsName.RepresentativeName,
                Billing.FieldsName.SequenceCode,
                Billing.FieldsName.DocTotal,
            }, false);

            // Each of the three link columns opens a different object type: invoice, sales order,
            // and business partner.
            GridViewExtension.SetLinkedButton(_contractForm.gridViewBilled.Columns[Billing.FieldsName.DocEntry],
                BoLinkedObject.InvoiceObject);
            GridViewExtension.SetLinkedButton(_contractForm.gridViewBilled.Columns[Billing.FieldsName.SalesOrderDocEntry],
                BoLinkedObject.OrderObject);
            GridViewExtension.SetLinkedButton(_contractForm.gridViewBilled.Columns[Billing.FieldsName.CardCode],
                BoLinkedObject.BusinessParto);

            // The three linked columns are made read-only so their values cannot be edited in the
            // grid.
            _contractForm.gridViewBilled.Columns[Billing.FieldsName.CardCode].OptionsColumn.ReadOnly = true;
            _contractForm.gridViewBilled.Columns[Billing.FieldsName.DocEntry].OptionsColumn.ReadOnly = true;
            _contractForm.gridViewBilled.Columns[Billing.FieldsName.SalesOrderDocEntry].OptionsColumn.ReadOnly = true;

            // These four columns are added after FormatGrid and SetVisible, so neither of those
            // calls touches them; their FieldName strings must match properties on the rows
            // returned by FillGrid.
            GridColumn invoiceDueDate = _contractForm.gridViewBilled.Columns.Add();
            invoiceDueDate.Caption = LanguageExtension.i18n("Vencimento da Nota");
            invoiceDueDate.FieldName = "InvoiceDueDate";
            invoiceDueDate.Visible = true;

            GridColumn hasInvoice = _contractForm.gridViewBilled.Columns.Add();
            hasInvoice.Caption = LanguageExtension.i18n("Total da Nota");
            hasInvoice.FieldName = "InvoiceDocTotal";
            hasInvoice.Visible = true;
            // Numeric format "n2" shows two decimals, so a total of 1234.5 is displayed as
            // 1,234.50 with the current culture's separators.
            hasInvoice.DisplayFormat.FormatType = FormatType.Numeric;
            hasInvoice.DisplayFormat.FormatString = "n2";

            GridColumn cancellationDate = _contractForm.gridViewBilled.Columns.Add();
            cancellationDate.Caption = LanguageExtension.i18n("Data de Cancelamento");
            cancellationDate.FieldName = "CancellationDate";
            cancellationDate.Visible = true;

            GridColumn returnDate = _contractForm.gridViewBilled.Columns.Add();
            returnDate.Caption = LanguageExtension.i18n("Data de Devolução");
            returnDate.FieldName = "ReturnDate";
            returnDate.Visible = true;
        }

        /// <summary>
        /// A null contract throws a NullReferenceException at contract.Id before any query runs.
        /// </summary>
        public void FillGrid(Contract contract)
        {
            BillingFilters filters = new BillingFilters();
            filters.ContractId = contract.Id;

            // Only ContractId is set on the filter, and the DueDate field name goes in as the
            // second argument; the result replaces the previous data source.
            _contractForm.dataGridBilled.DataSource =
                BillingQueryService.GetBillingByFilter(filters, BillingLine.FieldsName.DueDate);
        }
    }
}
