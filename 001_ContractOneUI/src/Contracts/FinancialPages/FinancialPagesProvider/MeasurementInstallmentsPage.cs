/*
 * Shows a contract's installments for one measurement status in a DevExpress grid, together with
 * data from the invoice linked to each measurement. The constructor lays out the columns once and
 * saves the grid layout whenever grouping ends. FillGrid then queries installments joined to their
 * measurement and invoice, copies the joined columns onto each installment, and binds the
 * resulting list to the grid. When the status is PaymentProvisioned, both the layout and the data
 * go further: measurement lines billed by measurement are added as installments with Id 0, return
 * dates are found through credit notes based on the invoices, and an invoice status and a combined
 * status text are computed. Linked buttons on the invoice and purchase order columns open the
 * document of the focused row.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Installment = ContractOne.DI.Contracts.Billings.Domain.Installment;
using DocStatus = Obberel.DI.B1.Documents.DocStatus;
using eDocStatus = Obberel.DI.B1.Documents.eDocStatus;

namespace ContractOne.UI.Contracts.FinancialPages.FinancialPagesProvider
{
    public class MeasurementInstallmentsPage : IFinancialPage
    {
        #region Summary

        /// <summary>
        /// Alias given to the invoice header's DocTotal in the installment query. FillByDataTable
        /// reads the total back under this name, and the grid column binds to the Installment
        /// property of the same name, so the string must match all three uses.
        /// </summary>
        private const string InvoiceDocTotalAlias = "InvoiceDocTotal";
        /// <summary>
        /// Invoice header column that both queries add as an extra field on the invoice table
        /// alias.
        /// </summary>
        private const string DocumentUpdateDateColumn = "UpdateDate";
        /// <summary>
        /// Result name for that update date. GetCancellationDate falls back to it when an invoice
        /// is canceled but has no cancel date.
        /// </summary>
        private const string DocumentUpdateDateAlias = "DocumentUpdateDate";

        /// <summary>
        /// Owning form, used as the key for the saved layout and to show errors.
        /// </summary>
        private readonly ContractForm _contractForm;
        private readonly GridView _view;
        /// <summary>
        /// Measurement status shown by this page. It filters every query, and when it is
        /// PaymentProvisioned it turns on the invoice-status columns and the extra data.
        /// </summary>
        private readonly MeasurementStatusEnum _msrStatus;

        #endregion

        #region Constructor

        public MeasurementInstallmentsPage(
            ContractForm contractForm,
            GridView view,
            MeasurementStatusEnum msrStatus)
        {
            _contractForm = contractForm;
            _view = view;
            _msrStatus = msrStatus;

            // Columns are built once, before any data is bound. FillGrid only swaps the data
            // source and relies on the field names set up here.
            FormatGrid();
            // Saves the layout after each regrouping, so the user's grouping is kept for this
            // form.
            _view.EndGrouping += View_EndGrouping;


        }

        #endregion

        #region Private Events

        private void View_EndGrouping(object sender, EventArgs e)
        {
            try
            {
                // Any failure while saving is shown to the user instead of escaping the grid
                // event.
                GridViewFormatHelper.SaveLayoutToRegistry(_view, _contractForm);
            }
            catch (Exception ex)
            {
                _contractForm.ShowMessageError(ex, false);
            }
        }
        #endregion

        #region Grid

        public void FormatGrid()
        {
            // Holds repainting while many columns are added and changed. The finally block makes
            // EndUpdate run even if formatting throws; otherwise the view would stay locked.
            _view.BeginUpdate();
            try
            {
                FormatGridColumns();
            }
            finally
            {
                _view.EndUpdate();
            }
            // Runs after EndUpdate, so widths are measured on the final column set.
            _view.BestFitColumns();
        }

        /// <summary>
        /// Builds the columns in stages. First the lookup formats and the generic Installment
        /// layout are applied, then visibility, links and editors are set. The invoice columns are
        /// added last, and the invoice-status columns only for PaymentProvisioned.
        /// </summary>
        private void FormatGridColumns()
        {
            //Create Object to DataBaseAdapter
            DBContractOne dBContractOne = new DBContractOne();

            //Create Format param InstallmentStatus
            var installmentStatusEnum = GridViewExtensionAdapter.CreateFormatGridParam<InstallmentStatus>(
                dBContractOne,
                Installment.FieldsName.InstallmentStatusId,
                TableAdapterDomain<InstallmentStatusEnum>.FieldsName.ID,
                TableAdapterDomain<InstallmentStatusEnum>.FieldsName.Description);

            //Create Format param BillingType
            var billingTypeEnum = GridViewExtension.CreateFormatGridParam<BillingType>(
                dBContractOne,
                Installment.FieldsName.BillingTypeId,
                TableAdapterDomain<BillingTypeEnum>.FieldsName.ID,
                TableAdapterDomain<BillingTypeEnum>.FieldsName.Description);

            //Create Format param RecurrenceType
            var recurrencyTypeEnum = GridViewExtension.CreateFormatGridParam<RecurrenceType>(
                dBContractOne,
                Installment.FieldsName.RecurrenceType,
                TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID,
                TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description);

            //Create Format param Source
            var sourceEnum = GridViewExtension.CreateFormatGridParam<LineSource>(
                dBContractOne,
                Installment.FieldsName.SourceId,
                TableAdapterDomain<LineSourceNum>.FieldsName.ID,
                TableAdapterDomain<LineSourceNum>.FieldsName.Description);


            //Format Grid by extention
            GridViewExtension.FormatGrid<Installment>(
                _view,
                dBContractOne,
                installmentStatusEnum,
                billingTypeEnum,
                recurrencyTypeEnum,
                sourceEnum);

            // Adds a column for the purchase order id, which the queries take from the measurement
            // row.
            GridViewFormatHelper.AddGridColumn(_view, Installment.FieldsName.PurchaseOrderId, Installment.FieldsDescription.PurchaseOrderId);

            // Only these columns stay visible after the next call. The lookups below use several
            // of these names, and a DevExpress column lookup by a field name that does not exist
            // returns null.
            var visibleNameColumns = new List<string>
            {
               Installment.FieldsName.ItemCode,
               Installment.FieldsName.ItemName,
               Installment.FieldsName.BillingTypeId,
               Installment.FieldsName.RecurrenceType,
               Installment.FieldsName.Sequence,
               Installment.FieldsName.DueDate,
               Installment.FieldsName.DateBilling,
               Installment.FieldsName.InstallmentStatusId,
               Installment.FieldsName.DocTotal,
               Installment.FieldsName.SourceId,
               Installment.FieldsName.DocEntry,
               Installment.FieldsName.PurchaseOrderId
            };

            // Applied before the invoice columns further down are added; those columns set Visible
            // themselves.
            _view.SetVisbleOnly(visibleNameColumns);

            // Item codes open item master data. The invoice and purchase order links use this
            // page's handlers, which read the focused installment.
            _view.Columns[Installment.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.oItems);
            _view.Columns[Installment.FieldsName.DocEntry].SetLinkedButton(linkedButtonInvoice_Click, false);
            _view.Columns[Installment.FieldsName.PurchaseOrderId].SetLinkedButton(linkedButtonPurchaseOrderId_Click, false);

            _view.Columns[Installment.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;
            _view.Columns[Installment.FieldsName.ItemName].OptionsColumn.ReadOnly = true;
            _view.Columns[Installment.FieldsName.DocEntry].OptionsColumn.ReadOnly = true;
            _view.Columns[Installment.FieldsName.PurchaseOrderId].OptionsColumn.ReadOnly = true;

            // Numeric mask editor with format "f", also used as the display format, so installment
            // totals are shown and edited as fixed-point numbers.
            var repositoryItemTextEdit = new RepositoryItemTextEdit();

            repositoryItemTextEdit.Mask.UseMaskAsDisplayFormat = true;
            repositoryItemTextEdit.Mask.MaskType = MaskType.Numeric;
            repositoryItemTextEdit.Mask.EditMask = "f";

            _view.Columns[Installment.FieldsName.DocTotal].ColumnEdit = repositoryItemTextEdit;

            //Add Invoice DueDate Column
            var invoiceDueDate = _view.Columns.Add();
            // Bound to Installment.InvoiceDueDate. That value comes from the invoice's DocDueDate
            // for stored installments and from its TaxDate for rows built from measurement lines.
            invoiceDueDate.Caption = "Vencimento da Nota".i18n();
            invoiceDueDate.FieldName = "InvoiceDueDate";
            invoiceDueDate.Visible = true;

            var invoiceDocTotal = _view.Columns.Add();
            invoiceDocTotal.Caption = "Total da Nota".i18n();
            invoiceDocTotal.FieldName = InvoiceDocTotalAlias;
            invoiceDocTotal.Visible = true;
            invoiceDocTotal.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // "n2" shows two decimals with group separators; for example, 1234.5 shows as 1,234.50
            // in an English culture.
            invoiceDocTotal.DisplayFormat.FormatString = "n2";

            // The caption is set before the early return because ReplaceInstallmentStatusColumn
            // copies it onto the replacement column.
            var statusColumn = _view.Columns[Installment.FieldsName.InstallmentStatusId];
            statusColumn.Caption = "Status da Parcela".i18n();

            // Other statuses stop here and keep the plain lookup status column.
            if (!IsInvoiceStatus(_msrStatus))
                return;

            ReplaceInstallmentStatusColumn(statusColumn);
            AddInvoiceStatusColumns();
        }

        /// <summary>
        /// Puts a read-only text column bound to InstallmentStatusDisplay in the place of the
        /// lookup status column. This lets rows billed by measurement show a measurement status
        /// while other rows show their installment status.
        /// </summary>
        private void ReplaceInstallmentStatusColumn(GridColumn installmentStatusColumn)
        {
            // Read before hiding, because a hidden DevExpress column reports a VisibleIndex of -1.
            var visibleIndex = installmentStatusColumn.VisibleIndex;

            var installmentStatusDisplayColumn = _view.Columns.Add();
            installmentStatusDisplayColumn.Caption = installmentStatusColumn.Caption;
            installmentStatusDisplayColumn.FieldName = "InstallmentStatusDisplay";
            installmentStatusDisplayColumn.OptionsColumn.ReadOnly = true;
            installmentStatusDisplayColumn.Visible = true;
            installmentStatusDisplayColumn.VisibleIndex = visibleIndex;

            // Hidden only after the new column has taken its slot, so the visible order stays the
            // same.
            installmentStatusColumn.Visible = false;
        }

        /// <summary>
        /// Adds columns bound to the invoice status text, CancellationDate and ReturnDate of each
        /// Installment. GetInstallmentsFromMsrApproved fills these values only for
        /// PaymentProvisioned.
        /// </summary>
        private void AddInvoiceStatusColumns()
        {
            var invoiceStatus = _view.Columns.Add();
            invoiceStatus.Caption = "Status da NF".i18n();
            invoiceStatus.FieldName = "InvoiceStatusDescription";
            invoiceStatus.Visible = true;
            invoiceStatus.OptionsColumn.ReadOnly = true;

            var cancellationDate = _view.Columns.Add();
            cancellationDate.Caption = "Data de Cancelamento".i18n();
            cancellationDate.FieldName = "CancellationDate";
            cancellationDate.Visible = true;

            var returnDate = _view.Columns.Add();
            returnDate.Caption = "Data de Devolução".i18n();
            returnDate.FieldName = "ReturnDate";
            returnDate.Visible = true;
        }

        /// <summary>
        /// This is the one status that switches on the invoice extras in both FormatGridColumns and
        /// GetInstallmentsFromMsrApproved.
        /// </summary>
        private static bool IsInvoiceStatus(MeasurementStatusEnum status) =>
            status == MeasurementStatusEnum.PaymentProvisioned;

        #endregion

        #region Grid Data

        public void FillGrid(Contract contract)
        {
            var billingFilter = default(BillingFilters);
            billingFilter.ContractId = contract.Id;
            billingFilter.MeasurementStatusId = _msrStatus;
            // The list is bound directly, and the grid columns bind to Installment property names.
            _view.GridControl.DataSource = GetInstallmentsFromMsrApproved(billingFilter);
        }

        /// <summary>
        /// Order matters. Stored installments are read and completed first, then measurement-line
        /// rows are appended. Return dates must be set before FillInvoiceStatus reads them, and the
        /// status display comes last. The layout extras follow _msrStatus while these data extras
        /// follow filter.MeasurementStatusId; FillGrid passes the same value, so they agree.
        /// </summary>
        public List<Installment> GetInstallmentsFromMsrApproved(BillingFilters filter)
        {
            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            // The out object is the adapter that built the query. It is reused below to turn the
            // rows into Installment objects.
            var dataTable = QueryInstallmentsWithDocument(companyDb, filter, out var installment);

            var installments = installment.FillCollection<Installment>(dataTable.Rows);
            // Copies the joined invoice and purchase order columns onto installments matched by
            // Id. It runs before rows with Id 0 are appended, so it never touches them.
            FillByDataTable(dataTable, installments);

            if (!IsInvoiceStatus(filter.MeasurementStatusId))
                return installments;

            // Lines billed by measurement are read from measurement lines and appended as
            // installments with Id 0.
            var measurementInstallments = GetInstallmentsFromMeasurementBillingType(
                companyDb,
                filter);
            installments.AddRange(measurementInstallments);
            // Must come before FillInvoiceStatus, because a ReturnDate is what makes
            // GetInvoiceStatus answer Returned.
            FillReturnDates(
                companyDb,
                filter.ContractId,
                installments);
            FillInvoiceStatus(installments);
            FillInstallmentStatusDisplay(installments);

            return installments;
        }

        /// <summary>
        /// Rows billed by measurement show their measurement status description, and all other rows
        /// show their installment status description. Each call keeps its own two caches, so every
        /// distinct status id is read from the database once; for example, 40 rows sharing two
        /// statuses cost two lookups.
        /// </summary>
        private static void FillInstallmentStatusDisplay(List<Installment> installments)
        {
            var measurementStatusDescriptions = new Dictionary<int, string>();
            var installmentStatusDescriptions = new Dictionary<int, string>();

            foreach (var installment in installments)
            {
                installment.InstallmentStatusDisplay = installment.BillingTypeId == (int)BillingTypeEnum.Measurement
                    ? GetStatusDescription(installment.MeasurementStatusId, measurementStatusDescriptions,
                        id => DBContractOne.GetByKey<MeasurementStatus>(id).Description)
                    : GetStatusDescription(installment.InstallmentStatusId, installmentStatusDescriptions,
                        id => DBContractOne.GetByKey<InstallmentStatus>(id).Description);
            }
        }

        /// <summary>
        /// Memoizes getDescription by status id in the caller's dictionary. Both hits and misses
        /// return the same text, and a miss stores the result for later rows.
        /// </summary>
        private static string GetStatusDescription(int statusId, Dictionary<int, string> cache, Func<int, string> getDescription)
        {
            if (cache.TryGetValue(statusId, out var description)) return description;

            description = getDescription(statusId);
            cache[statusId] = description;
            return description;
        }

        /// <summary>
        /// Runs after FillReturnDates, because ReturnDate feeds the result.
        /// </summary>
        private static void FillInvoiceStatus(List<Installment> installments)
        {
            foreach (var installment in installments)
            {
                installment.InvoiceStatus = GetInvoiceStatus(installment);
            }
        }

        /// <summary>
        /// Checks in a fixed priority. No invoice (DocEntry 0 or less) gives None, then Canceled,
        /// then Returned, then Closed or Open. For example, an invoice that is both canceled and
        /// returned reports Canceled.
        /// </summary>
        private static InvoiceStatusEnum GetInvoiceStatus(Installment installment)
        {
            if (installment.DocEntry <= 0) return InvoiceStatusEnum.None;
            if (installment.InvoiceCanceled) return InvoiceStatusEnum.Canceled;
            if (installment.ReturnDate.HasValue) return InvoiceStatusEnum.Returned;
            return installment.InvoiceClosed
                ? InvoiceStatusEnum.Closed
                : InvoiceStatusEnum.Open;
        }

        /// <summary>
        /// Reads the installments of one contract whose measurement has the given status. Each row
        /// carries the measurement's purchase order id and the invoice's due date, total, canceled
        /// flag, cancel date, update date and document status. T0, T1 and T3 are the table aliases
        /// in the generated query.
        /// </summary>
        private static DataTable QueryInstallmentsWithDocument(
            string companyDb,
            BillingFilters filter,
            out Installment installment)
        {
            // Returned through the out parameter so the caller can map the rows with this same
            // adapter.
            installment = DBContractOne.CreateObject<Installment>();

            var measurement = DBContractOne.CreateObject<Measurement>();

            var installmentQuery = new TableQuery(installment, true, "T0");
            var measurementQuery = new TableQuery(measurement, false, "T1");

            var document = new Document(companyDb, Obberel.DI.B1.Documents.eDocumentObjectType.Faturas);
            var documentQuery = new TableQuery(document, false, "T3");

            // Read from the measurement alias T1, not from the installment table.
            var purchaseOrderIdColumn = new TableAdapterField(
                Installment.FieldsName.PurchaseOrderId,
                Installment.FieldsDescription.PurchaseOrderId,
                DbType.Int32)
            {
                TableAlias = measurementQuery.Alias
            };

            // Renames the invoice total on the document's column object before it is added, so it
            // does not appear under the plain DocTotal name.
            document.Collumns[Obberel.DI.B1.Documents.Document.FieldsName.DocTotal].Alias = InvoiceDocTotalAlias;

            var documentUpdateDateColumn = new TableAdapterField(
                DocumentUpdateDateColumn,
                "Data de Atualização".i18n(),
                DbType.DateTime)
            {
                TableAlias = documentQuery.Alias,
                Alias = DocumentUpdateDateAlias
            };

            // CANCELED, CancelDate, DocStatus and the update date are the fields that
            // FillInvoiceFlags and GetCancellationDate look for.
            installmentQuery.Fields.Add(purchaseOrderIdColumn);
            installmentQuery.Fields.Add(document.Collumns[Obberel.DI.B1.Documents.Document.FieldsName.DocDueDate]);
            installmentQuery.Fields.Add(document.Collumns[Obberel.DI.B1.Documents.Document.FieldsName.DocTotal]);
            installmentQuery.Fields.Add(document.Collumns[Obberel.DI.B1.Documents.Document.FieldsName.CANCELED]);
            installmentQuery.Fields.Add(document.Collumns[Obberel.DI.B1.Documents.Document.FieldsName.CancelDate]);
            installmentQuery.Fields.Add(documentUpdateDateColumn);
            installmentQuery.Fields.Add(document.Collumns[Obberel.DI.B1.Documents.Document.FieldsName.DocStatus]);

            // Joins each installment to its measurement through installment.MeasurementId =
            // measurement.Id.
            var installmentMeasurementParam = new QueryParam(installment.Collumns[Installment.FieldsName.MeasurementId]);
            installmentMeasurementParam.Value1Column = new QueryParam(measurement.Collumns[Measurement.FieldsName.Id]);
            installmentQuery.Joins.Add(new Join(measurementQuery, new WhereCollection(installmentMeasurementParam)));

            var documentParam = new QueryParam(measurement.Collumns[Measurement.FieldsName.DocEntry]);
            documentParam.Value1Column = new QueryParam(document.Collumns[Obberel.DI.B1.Documents.Document.FieldsName.DocEntry]);
            // A left join, so installments whose measurement has no matching invoice still come
            // back, with empty invoice columns.
            installmentQuery.Joins.Add(new Join(documentQuery, new WhereCollection(documentParam)) {RelationShip = eJoinRelationShip.Left});

            installmentQuery.Where.Add(
                new QueryParam(
                    installment.Collumns[Installment.FieldsName.ContractId],
                    filter.ContractId));

            // The status is tested on the measurement, not on the installment.
            AddMeasurementStatusFilter(
                installmentQuery,
                measurement.Collumns[Measurement.FieldsName.StatusId],
                filter.MeasurementStatusId);

            return installment.GetData(installmentQuery);
        }

        /// <summary>
        /// Shared by both queries, so stored installments and measurement lines are filtered by
        /// status in the same way.
        /// </summary>
        private static void AddMeasurementStatusFilter(TableQuery query, TableAdapterField statusColumn, MeasurementStatusEnum status)
        {

            // The status is matched exactly.
            query.Where.Add(new QueryParam(statusColumn, status));
        }

        /// <summary>
        /// Turns each matching measurement-line row into an Installment for the same contract. No
        /// matching rows gives an empty list.
        /// </summary>
        private static List<Installment> GetInstallmentsFromMeasurementBillingType(
            string companyDb,
            BillingFilters filter)
        {
            var dataTable = QueryMeasurementLinesWithDocument(companyDb, filter);

            var installments = new List<Installment>();
            foreach (DataRow row in dataTable.Rows)
            {
                installments.Add(BuildSyntheticInstallmentFromMeasurementLineRow(
                    row,
                    filter.ContractId));
            }

            return installments;
        }

        /// <summary>
        /// Reads the lines of the contract's measurements that have the given status, a non-zero
        /// invoice DocEntry and billing type Measurement. Each line comes with its measurement's
        /// invoice entry, status and purchase order, the invoice dates and flags, and the source of
        /// its contract line. The aliases are T0 to T3.
        /// </summary>
        private static DataTable QueryMeasurementLinesWithDocument(string companyDb, BillingFilters filter)
        {
            var measurementLine = DBContractOne.CreateObject<MeasurementLine>();
            var measurementLineQuery = new TableQuery(measurementLine, true, "T0");

            var measurement = DBContractOne.CreateObject<Measurement>();
            var measurementQuery = new TableQuery(measurement, false, "T1");

            var document = new Document(companyDb, Obberel.DI.B1.Documents.eDocumentObjectType.Faturas);
            var documentQuery = new TableQuery(document, false, "T2");

            var contractLine = DBContractOne.CreateObject<ContractLine>();
            var contractLineQuery = new TableQuery(contractLine, false, "T3");

            var documentUpdateDateColumn = new TableAdapterField(
                DocumentUpdateDateColumn,
                "Data de Atualização".i18n(),
                DbType.DateTime)
            {
                TableAlias = documentQuery.Alias,
                Alias = DocumentUpdateDateAlias
            };

            // BuildSyntheticInstallmentFromMeasurementLineRow reads these fields by name.
            measurementLineQuery.Fields.Add(measurement.Collumns[Measurement.FieldsName.DocEntry]);
            measurementLineQuery.Fields.Add(measurement.Collumns[Measurement.FieldsName.StatusId]);
            measurementLineQuery.Fields.Add(measurement.Collumns[Measurement.FieldsName.PurchaseOrderId]);
            measurementLineQuery.Fields.Add(document.Collumns[Obberel.DI.B1.Documents.Document.FieldsName.DocDueDate]);
            measurementLineQuery.Fields.Add(document.Collumns[Obberel.DI.B1.Documents.Document.FieldsName.DocDate]);
            measurementLineQuery.Fields.Add(document.Collumns[Obberel.DI.B1.Documents.Document.FieldsName.CANCELED]);
            measurementLineQuery.Fields.Add(document.Collumns[Obberel.DI.B1.Documents.Document.FieldsName.CancelDate]);
            measurementLineQuery.Fields.Add(document.Collumns[Obberel.DI.B1.Documents.Document.FieldsName.TaxDate]);
            measurementLineQuery.Fields.Add(documentUpdateDateColumn);
            measurementLineQuery.Fields.Add(document.Collumns[Obberel.DI.B1.Documents.Document.FieldsName.DocStatus]);
            // May be null in a row, which the builder replaces with the Contract source.
            measurementLineQuery.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.SourceId]);

            var lineMeasurementParam = new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementId]);
            lineMeasurementParam.Value1Column = new QueryParam(measurement.Collumns[Measurement.FieldsName.Id]);
            measurementLineQuery.Joins.Add(new Join(measurementQuery, new WhereCollection(lineMeasurementParam)));

            var documentParam = new QueryParam(measurement.Collumns[Measurement.FieldsName.DocEntry]);
            documentParam.Value1Column = new QueryParam(document.Collumns[Obberel.DI.B1.Documents.Document.FieldsName.DocEntry]);
            measurementLineQuery.Joins.Add(new Join(documentQuery, new WhereCollection(documentParam)) {RelationShip = eJoinRelationShip.Left});

            var contractLineParam = new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.ContractLineId]);
            contractLineParam.Value1Column = new QueryParam(contractLine.Collumns[ContractLine.FieldsName.Id]);
            // Joins the contract line through measurementLine.ContractLineId = contractLine.Id,
            // using a right join.
            measurementLineQuery.Joins.Add(new Join(contractLineQuery, new WhereCollection(contractLineParam)) { RelationShip = eJoinRelationShip.Right});

            measurementLineQuery.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.ContractId], filter.ContractId));
            // Keeps only measurements that already point to an invoice entry.
            measurementLineQuery.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.DocEntry], eCondition.Different, 0));
            measurementLineQuery.Where.Add(new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.BillingType], (int)BillingTypeEnum.Measurement));
            AddMeasurementStatusFilter(
                measurementLineQuery,
                measurement.Collumns[Measurement.FieldsName.StatusId],
                filter.MeasurementStatusId);

            return measurementLine.GetData(measurementLineQuery);
        }

        /// <summary>
        /// Builds an Installment with Id 0 from one measurement-line row. Its billing type is
        /// always Measurement, and its totals and dates are taken from the line and the invoice.
        /// </summary>
        private static Installment BuildSyntheticInstallmentFromMeasurementLineRow(DataRow row, int contractId)
        {
            var installment = DBContractOne.CreateObject<Installment>();
            installment.Id = 0;
            installment.MeasurementId = row.Field<int>(MeasurementLine.FieldsName.MeasurementId);
            installment.ContractId = contractId;
            installment.DocEntry = row.Field<int>(Measurement.FieldsName.DocEntry);
            installment.MeasurementStatusId = row.Field<int>(Measurement.FieldsName.StatusId);
            installment.PurchaseOrderId = row.Field<int>(Measurement.FieldsName.PurchaseOrderId);
            installment.BillingTypeId = (int)BillingTypeEnum.Measurement;
            // A null contract-line source falls back to Contract.
            installment.SourceId = row.Field<int?>(ContractLine.FieldsName.SourceId) ??
                                   (int)LineSourceNum.Contract;
            installment.ItemCode = row.Field<string>(MeasurementLine.FieldsName.ItemCode);
            installment.ItemName = row.Field<string>(MeasurementLine.FieldsName.ItemName);
            // For these rows, the invoice due date is taken from the invoice's TaxDate.
            installment.InvoiceDueDate = row.Field<DateTime>(Document.FieldsName.TaxDate);
            // Math.Round defaults to rounding half to even, so a line total of 10.125 becomes
            // 10.12 and 10.135 becomes 10.14.
            installment.DocTotal = Math.Round(row.Field<decimal>(MeasurementLine.FieldsName.LineTotal), 2);
            installment.InvoiceDocTotal = Math.Round(row.Field<decimal>(MeasurementLine.FieldsName.MeasurementTotal), 2);
            installment.DueDate = row.Field<DateTime>(MeasurementLine.FieldsName.DueDate);

            // DocDate can be null when the left join finds no invoice; DateBilling then keeps its
            // initial value.
            var billingDate = row.Field<DateTime?>(Document.FieldsName.DocDate);
            if (billingDate.HasValue)
                installment.DateBilling = billingDate.Value;

            FillInvoiceFlags(installment, row);

            // The cancellation date is looked up only for canceled invoices.
            if (installment.InvoiceCanceled)
            {
                installment.CancellationDate = GetCancellationDate(row);
            }

            return installment;
        }

        /// <summary>
        /// Sets both invoice flags from the row. A missing CANCELED or DocStatus column is read as
        /// null, which leaves InvoiceCanceled false. The canceled comparison ignores letter case.
        /// </summary>
        private static void FillInvoiceFlags(Installment installment, DataRow row)
        {
            var canceled = row.Table.Columns.Contains(Document.FieldsName.CANCELED)
                ? row.Field<string>(Document.FieldsName.CANCELED)
                : null;
            var docStatus = row.Table.Columns.Contains(Document.FieldsName.DocStatus)
                ? row.Field<string>(Document.FieldsName.DocStatus)
                : null;

            installment.InvoiceCanceled = string.Equals(
                canceled,
                eYesNo.Yes.ToYesNoString(),
                StringComparison.OrdinalIgnoreCase);
            installment.InvoiceClosed = DocStatus.ToDocStatusEnum(docStatus) == eDocStatus.Closed;
        }

        /// <summary>
        /// Returns null unless the invoice is canceled. Otherwise it returns the invoice's
        /// CancelDate, or else the document update date, or null when neither is present. For
        /// example, a canceled invoice with a null CancelDate and an update date set returns that
        /// update date.
        /// </summary>
        private static DateTime? GetCancellationDate(DataRow row)
        {
            var canceled = row.Table.Columns.Contains(Document.FieldsName.CANCELED)
                ? row.Field<string>(Document.FieldsName.CANCELED)
                : null;
            if (!string.Equals(canceled, eYesNo.Yes.ToYesNoString(), StringComparison.OrdinalIgnoreCase))
                return null;

            if (row.Table.Columns.Contains(Document.FieldsName.CancelDate) && !row.IsNull(Document.FieldsName.CancelDate))
                return row.Field<DateTime>(Document.FieldsName.CancelDate);

            if (row.Table.Columns.Contains(DocumentUpdateDateAlias) && !row.IsNull(DocumentUpdateDateAlias))
                return row.Field<DateTime>(DocumentUpdateDateAlias);

            return null;
        }

        /// <summary>
        /// Sets ReturnDate on each installment whose invoice has a credit note, using the credit
        /// note's date. Installments that share an invoice all get the same date. It stops early
        /// when no installment has an invoice or no credit note is found.
        /// </summary>
        private static void FillReturnDates(
            string companyDb,
            decimal contractId,
            List<Installment> installments)
        {
            // Distinct keeps each invoice to one entry in the filter, even when several
            // installments or lines share it.
            var originalDocEntries = installments
                .Where(i => i.DocEntry > 0)
                .Select(i => i.DocEntry)
                .Distinct()
                .ToList();

            if (!originalDocEntries.Any())
                return;

            var creditNoteByInvoiceDocEntry = GetPurchaseCreditNoteByOriginalDocEntry(
                companyDb,
                originalDocEntries);

            if (!creditNoteByInvoiceDocEntry.Any())
                return;

            // Only the credit notes found above are queried, each once.
            var creditNoteDates = GetPurchaseCreditNoteDates(
                companyDb,
                creditNoteByInvoiceDocEntry.Values.Distinct().ToList());

            foreach (var installment in installments)
            {
                if (installment.DocEntry <= 0)
                    continue;

                if (!creditNoteByInvoiceDocEntry.TryGetValue(installment.DocEntry, out var creditNoteDocEntry))
                    continue;

                // A credit note found without a date row leaves ReturnDate unchanged.
                if (!creditNoteDates.TryGetValue(creditNoteDocEntry, out var returnDate))
                    continue;

                installment.ReturnDate = returnDate;
            }
        }

        /// <summary>
        /// Maps each invoice DocEntry to the DocEntry of a credit note whose lines have that
        /// invoice as their base. Only base lines of the invoice type are matched.
        /// </summary>
        private static Dictionary<int, int> GetPurchaseCreditNoteByOriginalDocEntry(
            string companyDb,
            List<int> originalDocEntries)
        {
            var lineDocument = new Obberel.DI.B1.Documents.Line(
                companyDb,
                Obberel.DI.B1.Documents.eDocumentObjectType.NF_Devolucao);
            var query = new TableQuery(lineDocument, true, "LIN");

            query.Fields.Add(lineDocument.Collumns[Obberel.DI.B1.Documents.Line.FieldsName.DocEntry]);
            query.Fields.Add(lineDocument.Collumns[Obberel.DI.B1.Documents.Line.FieldsName.BaseEntry]);
            query.Where.Add(new QueryParam(lineDocument.Collumns[Obberel.DI.B1.Documents.Line.FieldsName.BaseType], (int)Obberel.DI.B1.Documents.eDocumentObjectType.Faturas));
            query.Where.Add(new QueryParam(
                lineDocument.Collumns[Obberel.DI.B1.Documents.Line.FieldsName.BaseEntry],
                eCondition.ApplyFilter,
                originalDocEntries));

            var dataTable = lineDocument.GetData(query);
            // An invoice referenced by several credit-note lines keeps the DocEntry of the first
            // row returned. For example, lines from notes 500 and 501 on invoice 100 map 100 to
            // whichever of them comes first.
            return dataTable.Rows.Cast<DataRow>()
                .GroupBy(r => r.Field<int>(Obberel.DI.B1.Documents.Line.FieldsName.BaseEntry))
                .ToDictionary(
                    g => g.Key,
                    g => g.First().Field<int>(Obberel.DI.B1.Documents.Line.FieldsName.DocEntry));
        }

        /// <summary>
        /// Maps each credit note DocEntry to its DocDate. The date is nullable, so a note without a
        /// date gives a null ReturnDate.
        /// </summary>
        private static Dictionary<int, DateTime?> GetPurchaseCreditNoteDates(
            string companyDb,
            List<int> creditNoteDocEntries)
        {
            var document = new Document(
                companyDb,
                Obberel.DI.B1.Documents.eDocumentObjectType.NF_Devolucao);
            var query = new TableQuery(document, false, "RPC");

            query.Fields.Add(document.Collumns[Obberel.DI.B1.Documents.Document.FieldsName.DocEntry]);
            query.Fields.Add(document.Collumns[Obberel.DI.B1.Documents.Document.FieldsName.DocDate]);
            query.Where.Add(new QueryParam(
                document.Collumns[Obberel.DI.B1.Documents.Document.FieldsName.DocEntry],
                eCondition.ApplyFilter,
                creditNoteDocEntries));

            var dataTable = document.GetData(query);
            return dataTable.Rows.Cast<DataRow>()
                .ToDictionary(
                    r => r.Field<int>(Obberel.DI.B1.Documents.Document.FieldsName.DocEntry),
                    r => r.Field<DateTime?>(Obberel.DI.B1.Documents.Document.FieldsName.DocDate));
        }

        #endregion

        #region Linked Button Events

        /// <summary>
        /// Opens the focused row's invoice. When its measurement passes CheckApproval, the entry is
        /// opened as an incoming fiscal note; otherwise it is opened as an invoice. Rows with Id 0
        /// carry MeasurementId too, so they take the same path.
        /// </summary>
        private void linkedButtonInvoice_Click(object sender, EventArgs e)
        {
            var linkedButton = new LinkedButtonHelper();
            var installment = _view.GetFocusedRow() as Installment;
            var docEntry = installment.DocEntry;
            var measurementId = installment.MeasurementId;
            var measurement = GetMeasurement(measurementId);
            if (measurement.CheckApproval())
            {
                linkedButton.ShowDocument(sender, docEntry, (int)Obberel.DI.B1.Documents.eDocumentObjectType.NotaFiscalEntrada);
            }
            else
            {
                linkedButton.ShowDocument(sender, docEntry, (int)Obberel.DI.B1.Documents.eDocumentObjectType.Faturas);
            }
        }

        /// <summary>
        /// Opens the focused row's purchase order.
        /// </summary>
        private void linkedButtonPurchaseOrderId_Click(object sender, EventArgs e)
        {
            var linkedButton = new LinkedButtonHelper();
            var installment = _view.GetFocusedRow() as Installment;
            var purchaseOrderId = installment.PurchaseOrderId;
            linkedButton.ShowDocument(sender, purchaseOrderId, (int)Obberel.DI.B1.Documents.eDocumentObjectType.PedidoCompras);
        }

        /// <summary>
        /// Loads the measurement by id with a new query object on each call.
        /// </summary>
        private Measurement GetMeasurement(int measurmentId)
        {
            var measurement = new MeasurementQuerys()
                .GetMeasurementById(measurmentId);
            return measurement;
        }

        #endregion

        #region Update data

        /// <summary>
        /// For each row of the installment query, finds the installment with the same Id and copies
        /// onto it the purchase order id, invoice due date, invoice total rounded to two places,
        /// invoice flags and cancellation date. Rows without a matching installment are skipped.
        /// </summary>
        public static void FillByDataTable(DataTable dataTable, List<Installment> installments)
        {
            foreach (DataRow row in dataTable.Rows)
            {
                // This is a linear search for each row, so the work grows with rows times
                // installments.
                var purchaseOrderId = installments
                    .FirstOrDefault(c => c.Id.Equals(row.Field<int>(Installment.FieldsName.Id)));

                const int InvoiceDocTotalDecimal = 2;
                if (purchaseOrderId.IsNull())
                    continue;

                // Takes the purchase order id from the column that the query reads from the
                // measurement.
                purchaseOrderId.FillPurchaseOrderIdByDataRow(row, Installment.FieldsName.PurchaseOrderId);
                purchaseOrderId.InvoiceDueDate = row.Field<DateTime>(Document.FieldsName.DocDueDate);
                purchaseOrderId.InvoiceDocTotal = Math.Round(row.Field<decimal>(InvoiceDocTotalAlias), InvoiceDocTotalDecimal);
                FillInvoiceFlags(purchaseOrderId, row);

                var cancellationDate = GetCancellationDate(row);
                // A null cancellation date leaves the installment's existing value as it is.
                if (cancellationDate.HasValue)
                    purchaseOrderId.CancellationDate = cancellationDate.Value;
            }
        }


        #endregion

    }
}
