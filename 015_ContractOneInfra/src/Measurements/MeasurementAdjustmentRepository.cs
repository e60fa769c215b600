/*
 * Reads invoices linked to contract measurements and finds measurements whose invoiced amounts no
 * longer match them. Invoices are linked in one of three ways: a measurement-id user field on the
 * invoice, reference rows pointing at the measurement's purchase order, or reference rows pointing
 * at deliveries copied from that order. The two GetMeasurementsToAdjustment methods choose one of
 * four private query builders using considerDelivery. They wrap the result as a derived table and
 * keep rows where a line total or the header discount percent differs. The builders share the
 * calculated-field helpers at the end, and AddMsrAdjustmentHist hands a history entry to its own
 * Add.
 */
using System.Data;
using static ContractOne.Domain.Prefix;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Measurements.MeasurementAdjustments;
using ContractOne.DI.Contracts.Measurements.MeasurementAdjustments.Repositories;
using ContractOne.DI.Factory;
using ContractOne.DI.Importations;
using ContractOne.DI.Measurements;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Sbo;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using em = ContractOne.DI.Measurements;
using ec = ContractOne.DI.Contracts;
using Prefix = ContractOne.Domain.Prefix;

namespace ContractOne.Infra.Measurements
{
    /// <summary>
    /// The class has no instance fields, and only the NOT_CANCELED constant is shared between its
    /// methods. Each method builds new table objects and TableQuery instances on each call and runs
    /// one query through FillCollection.
    /// </summary>
    public class MeasurementAdjustmentRepository : IMeasurementAdjustmentRepository
    {
        /// <summary>
        /// Returns the non-cancelled invoices whose measurement-id user field equals measurementId.
        /// It selects five columns named by MeasurementAdjustmentInvoice from the invoice table of
        /// companyDb. No join is needed because the link is stored on the invoice itself.
        /// </summary>
        public List<MeasurementAdjustmentInvoice> GetMsrAdjInvoices(string companyDb, int measurementId)
        {
            // Used only as a source of column definitions. The query itself runs against the
            // invoice Document below, so these five columns are read from the invoice table.
            MeasurementAdjustmentInvoice MeasurementAdjustmentInvoice = DBContractOne.CreateObject<MeasurementAdjustmentInvoice>();
            Document document = new Document(companyDb, eDocumentObjectType.INVOICES);
            TableQuery TableQuery = new TableQuery(document, false);

            TableQuery.Fields.Add(MeasurementAdjustmentInvoice.Collumns[MeasurementAdjustmentInvoice.FieldsName.DocEntry]);
            TableQuery.Fields.Add(MeasurementAdjustmentInvoice.Collumns[MeasurementAdjustmentInvoice.FieldsName.Serial]);
            TableQuery.Fields.Add(MeasurementAdjustmentInvoice.Collumns[MeasurementAdjustmentInvoice.FieldsName.SeriesStr]);
            TableQuery.Fields.Add(MeasurementAdjustmentInvoice.Collumns[MeasurementAdjustmentInvoice.FieldsName.Model]);
            TableQuery.Fields.Add(MeasurementAdjustmentInvoice.Collumns[MeasurementAdjustmentInvoice.FieldsName.DocTotal]);

            // The measurement id is read from a user field, addressed by its prefixed name as an
            // ad hoc Int32 field. With the invoice as the only table in the query, no table alias
            // is set on it.
            TableQuery.Where.Add(new QueryParam(new TableAdapterField(Prefix.UserFieldName(QueryUserService.UserFieldsName.MeasureId), null, DbType.Int32), measurementId));
            // Compares the column with the literal "N", which is the same value NOT_CANCELED holds
            // in the other methods.
            TableQuery.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.CANCELED], "N"));

            var result = document.FillCollection<MeasurementAdjustmentInvoice>(TableQuery);
            return result;
        }

        /// <summary>
        /// Finds invoices through reference information rather than the user field. The path is
        /// invoice, then its reference rows (T1), then the measurement (T2) whose PurchaseOrderId
        /// equals the referenced document entry. The company database comes from the current
        /// connection, not from a parameter.
        /// </summary>
        public List<MeasurementAdjustmentInvoice> GetMsrAdjInvoicesByDocRefInformation(int measurementId)
        {
            // The ! operator adds no runtime check, so the connection must already carry a company
            // database before this method runs.
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb!;
            MeasurementAdjustmentInvoice MeasurementAdjustmentInvoice = DBContractOne.CreateObject<MeasurementAdjustmentInvoice>();
            Document document = new Document(companyDb, eDocumentObjectType.INVOICES);
            // Reference rows are opened with the invoice object type, so their DocEntry is the
            // invoice that holds them. RefDocEntr and RefObjType name the document each row points
            // to.
            DocumentReferenceInformation refInformation = new (companyDb, eDocumentObjectType.INVOICES);
            em.Measurement measurement = DBContractOne.CreateObject<em.Measurement>();

            TableQuery TableQuery = new TableQuery(document, false);
            TableQuery YTableQuery = new TableQuery(refInformation, false, "T1");
            TableQuery ZTableQuery = new TableQuery(measurement, false, "T2");

            TableQuery.Fields.Add(MeasurementAdjustmentInvoice.Collumns[MeasurementAdjustmentInvoice.FieldsName.DocEntry]);
            TableQuery.Fields.Add(MeasurementAdjustmentInvoice.Collumns[MeasurementAdjustmentInvoice.FieldsName.Serial]);
            TableQuery.Fields.Add(MeasurementAdjustmentInvoice.Collumns[MeasurementAdjustmentInvoice.FieldsName.SeriesStr]);
            TableQuery.Fields.Add(MeasurementAdjustmentInvoice.Collumns[MeasurementAdjustmentInvoice.FieldsName.Model]);
            TableQuery.Fields.Add(MeasurementAdjustmentInvoice.Collumns[MeasurementAdjustmentInvoice.FieldsName.DocTotal]);

            // Links each invoice to the reference rows it owns by matching DocEntry.
            TableQuery.Joins.Add(new Join(YTableQuery, new WhereCollection(
                new QueryParam(document.Collumns[Document.FieldsName.DocEntry]) { Value1Column = new QueryParam(refInformation.Collumns[DocumentReferenceInformation.FieldsName.DocEntry]) })));

            // Matches the referenced entry with the measurement's PurchaseOrderId. Entry numbers
            // are only unique within one document type, so the RefObjType filter below is what
            // makes this entry an order.
            TableQuery.Joins.Add(new Join(ZTableQuery, new WhereCollection(
                new QueryParam(refInformation.Collumns[DocumentReferenceInformation.FieldsName.RefDocEntr]) { Value1Column = new QueryParam(measurement.Collumns[em.Measurement.FieldsName.PurchaseOrderId]) })));

            // The object type is cast to int for comparison with the reference row. For example, a
            // reference with RefObjType ORDERS and RefDocEntr 120 passes, while a delivery
            // reference with RefDocEntr 120 does not.
            TableQuery.Where.Add(new QueryParam(refInformation.Collumns[DocumentReferenceInformation.FieldsName.RefObjType], (int)eDocumentObjectType.ORDERS));
            // The invoices found depend only on the measurement's PurchaseOrderId. Two
            // measurements on the same order therefore get the same list.
            TableQuery.Where.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.Id], measurementId));
            TableQuery.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.CANCELED], NOT_CANCELED));

            var result = document.FillCollection<MeasurementAdjustmentInvoice>(TableQuery);
            return result;
        }

        /// <summary>
        /// Same five-column result as GetMsrAdjInvoices, for invoices that reference deliveries
        /// instead of the order. The path is invoice, reference rows (T1), referenced delivery
        /// (T2), its lines (T3), then the measurement (T4) whose PurchaseOrderId is a delivery
        /// line's base entry.
        /// </summary>
        public List<MeasurementAdjustmentInvoice> GetMsrAdjInvoicesByDeliveryLineAndDocRefInformation(int measurementId)
        {
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb!;
            MeasurementAdjustmentInvoice MeasurementAdjustmentInvoice = DBContractOne.CreateObject<MeasurementAdjustmentInvoice>();
            Document document = new Document(companyDb, eDocumentObjectType.INVOICES);
            DocumentReferenceInformation refInformation = new DocumentReferenceInformation(companyDb, eDocumentObjectType.INVOICES);
            Document deliveries = new Document(companyDb, eDocumentObjectType.DELIVERIES);
            Line deliveryLines = new Line(companyDb, eDocumentObjectType.DELIVERIES);
            em.Measurement measurement = DBContractOne.CreateObject<em.Measurement>();

            TableQuery TableQuery = new TableQuery(document, false);
            TableQuery YTableQuery = new TableQuery(refInformation, false, "T1");
            TableQuery XTableQuery = new TableQuery(deliveries, false, "T2");
            TableQuery HTableQuery = new TableQuery(deliveryLines, false, "T3");
            TableQuery ZTableQuery = new TableQuery(measurement, false, "T4");

            TableQuery.Fields.Add(MeasurementAdjustmentInvoice.Collumns[MeasurementAdjustmentInvoice.FieldsName.DocEntry]);
            TableQuery.Fields.Add(MeasurementAdjustmentInvoice.Collumns[MeasurementAdjustmentInvoice.FieldsName.Serial]);
            TableQuery.Fields.Add(MeasurementAdjustmentInvoice.Collumns[MeasurementAdjustmentInvoice.FieldsName.SeriesStr]);
            TableQuery.Fields.Add(MeasurementAdjustmentInvoice.Collumns[MeasurementAdjustmentInvoice.FieldsName.Model]);
            TableQuery.Fields.Add(MeasurementAdjustmentInvoice.Collumns[MeasurementAdjustmentInvoice.FieldsName.DocTotal]);

            TableQuery.Joins.Add(new Join(YTableQuery, new WhereCollection(
                new QueryParam(document.Collumns[Document.FieldsName.DocEntry]) { Value1Column = new QueryParam(refInformation.Collumns[DocumentReferenceInformation.FieldsName.DocEntry]) })));

            // RefDocEntr is read as a delivery entry here. The RefObjType = DELIVERIES condition
            // below is what makes that reading hold.
            TableQuery.Joins.Add(new Join(XTableQuery, new WhereCollection(
                new QueryParam(refInformation.Collumns[DocumentReferenceInformation.FieldsName.RefDocEntr]) { Value1Column = new QueryParam(deliveries.Collumns[Document.FieldsName.DocEntry])})));

            // Delivery lines are joined because the link back to the order is kept per line in
            // BaseEntry and BaseType, not on the delivery header.
            TableQuery.Joins.Add(new Join(HTableQuery, new WhereCollection(
                new QueryParam(deliveries.Collumns[Document.FieldsName.DocEntry]) { Value1Column = new QueryParam(deliveryLines.Collumns[Line.FieldsName.DocEntry]) })));

            // The delivery line's BaseEntry is compared with the order DocEntry stored on the
            // measurement. BaseType = ORDERS below excludes lines copied from other document types
            // that share the same entry number.
            TableQuery.Joins.Add(new Join(ZTableQuery, new WhereCollection(
                new QueryParam(deliveryLines.Collumns[Line.FieldsName.BaseEntry]) { Value1Column = new QueryParam(measurement.Collumns[em.Measurement.FieldsName.PurchaseOrderId]) })));

            TableQuery.Where.Add(new QueryParam(refInformation.Collumns[DocumentReferenceInformation.FieldsName.RefObjType], (int)eDocumentObjectType.DELIVERIES));
            // For example, a delivery line with BaseType ORDERS and BaseEntry 120 ties the invoice
            // to a measurement whose PurchaseOrderId is 120. The same line with any other base
            // type does not.
            TableQuery.Where.Add(new QueryParam(deliveryLines.Collumns[Line.FieldsName.BaseType], (int)eDocumentObjectType.ORDERS));
            TableQuery.Where.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.Id], measurementId));
            TableQuery.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.CANCELED], NOT_CANCELED));

            var result = document.FillCollection<MeasurementAdjustmentInvoice>(TableQuery);
            return result;
        }


        /// <summary>
        /// Same user-field and not-cancelled filters as GetMsrAdjInvoices, but it returns
        /// DocumentSbo objects. No field list is added to the TableQuery, so the selected columns
        /// are whatever its defaults give for DocumentSbo.
        /// </summary>
        public List<DocumentSbo> GetInvoices(string companyDb, int measurementId)
        {
            DocumentSbo document = new DocumentSbo(companyDb, eDocumentObjectType.INVOICES);
            TableQuery TableQuery = new TableQuery(document);

            TableQuery.Where.Add(new QueryParam(new TableAdapterField(Prefix.UserFieldName(QueryUserService.UserFieldsName.MeasureId), null, DbType.Int32), measurementId));
            TableQuery.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.CANCELED], NOT_CANCELED));

            var result = document.FillCollection<DocumentSbo>(TableQuery);
            return result;
        }

        /// <summary>
        /// Takes the purchase order DocEntry directly instead of a measurement id, so no
        /// measurement table is joined. An invoice qualifies when one of its reference rows points
        /// at that order.
        /// </summary>
        public List<DocumentSbo> GetInvoicesByDocRefInformation(int purchaseOrderDocEntry)
        {
            // As in the other connection-based methods, the company database must already be set
            // on the connection, because the ! operator does not check it.
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb!;
            DocumentSbo document = new DocumentSbo(companyDb, eDocumentObjectType.INVOICES);
            DocumentReferenceInformation refInformation = new DocumentReferenceInformation(companyDb, eDocumentObjectType.INVOICES);
            TableQuery TableQuery = new TableQuery(document);
            TableQuery YTableQuery = new TableQuery(refInformation, false, "T1");

            TableQuery.Joins.Add(new Join(YTableQuery, new WhereCollection(
                new QueryParam(document.Collumns[Document.FieldsName.DocEntry]) { Value1Column = new QueryParam(refInformation.Collumns[DocumentReferenceInformation.FieldsName.DocEntry]) })));

            TableQuery.Where.Add(new QueryParam(refInformation.Collumns[DocumentReferenceInformation.FieldsName.RefObjType], (int)eDocumentObjectType.ORDERS));
            // For example, purchaseOrderDocEntry 120 returns every non-cancelled invoice holding a
            // reference row with RefObjType ORDERS and RefDocEntr 120.
            TableQuery.Where.Add(new QueryParam(refInformation.Collumns[DocumentReferenceInformation.FieldsName.RefDocEntr], purchaseOrderDocEntry));
            TableQuery.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.CANCELED], NOT_CANCELED));

            var result = document.FillCollection<DocumentSbo>(TableQuery);
            return result;
        }

        /// <summary>
        /// Delivery variant of GetInvoicesByDocRefInformation. The path is invoice, reference rows
        /// (T1) pointing at a delivery (T2), then its lines (T3). Invoices are kept when the
        /// referenced delivery has a line copied from the given order.
        /// </summary>
        public List<DocumentSbo> GetInvoicesByDeliveryAndDocRefInformation(int purchaseOrderDocEntry)
        {
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb!;
            DocumentSbo document = new DocumentSbo(companyDb, eDocumentObjectType.INVOICES);
            DocumentReferenceInformation refInformation = new DocumentReferenceInformation(companyDb, eDocumentObjectType.INVOICES);
            Document deliveries = new Document(companyDb, eDocumentObjectType.DELIVERIES);
            Line deliveryLines = new Line(companyDb, eDocumentObjectType.DELIVERIES);
            TableQuery TableQuery = new TableQuery(document);
            TableQuery YTableQuery = new TableQuery(refInformation, false, "T1");
            TableQuery ZTableQuery = new TableQuery(deliveries, false, "T2");
            TableQuery XTableQuery = new TableQuery(deliveryLines, false, "T3");

            TableQuery.Joins.Add(new Join(YTableQuery, new WhereCollection(
                new QueryParam(document.Collumns[Document.FieldsName.DocEntry]) { Value1Column = new QueryParam(refInformation.Collumns[DocumentReferenceInformation.FieldsName.DocEntry]) })));

            // Reads RefDocEntr as a delivery DocEntry. Only rows with RefObjType DELIVERIES
            // survive the filter below.
            TableQuery.Joins.Add(new Join(ZTableQuery, new WhereCollection(
                new QueryParam(refInformation.Collumns[DocumentReferenceInformation.FieldsName.RefDocEntr]) { Value1Column = new QueryParam(deliveries.Collumns[Document.FieldsName.DocEntry]) })));

            TableQuery.Joins.Add(new Join(XTableQuery, new WhereCollection(
                new QueryParam(deliveries.Collumns[Document.FieldsName.DocEntry]) { Value1Column = new QueryParam(deliveryLines.Collumns[Line.FieldsName.DocEntry]) })));

            TableQuery.Where.Add(new QueryParam(refInformation.Collumns[DocumentReferenceInformation.FieldsName.RefObjType], (int)eDocumentObjectType.DELIVERIES));
            TableQuery.Where.Add(new QueryParam(deliveryLines.Collumns[Line.FieldsName.BaseType], (int)eDocumentObjectType.ORDERS));
            // The order is compared with each delivery line's BaseEntry, not with the delivery
            // header. A delivery holding lines from orders 120 and 130 therefore matches a call
            // with either number.
            TableQuery.Where.Add(new QueryParam(deliveryLines.Collumns[Line.FieldsName.BaseEntry], purchaseOrderDocEntry));
            TableQuery.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.CANCELED], NOT_CANCELED));

            var result = document.FillCollection<DocumentSbo>(TableQuery);
            return result;
        }


        /// <summary>
        /// Returns invoice lines for one measurement. Lines are the main table and are joined to
        /// their invoice header (T1), because the measurement-id user field and the CANCELED flag
        /// are read from the header.
        /// </summary>
        public List<DocumentLineSbo> GetInvoicesLines(string companyDb, int measurementId)
        {
            var adjustmentInvoice = DBContractOne.CreateObject<MeasurementAdjustmentInvoice>();
            DocumentLineSbo document = new DocumentLineSbo(companyDb, eDocumentObjectType.INVOICES);
            // The header object is both the join target and the object that FillCollection is
            // called on below.
            DocumentSbo document2 = new DocumentSbo(companyDb, eDocumentObjectType.INVOICES);

            TableQuery TableQuery = new TableQuery(document);
            TableQuery YTableQuery = new TableQuery(document2, false, "T1");

            TableQuery.Joins.Add(new Join(YTableQuery, new WhereCollection(
                new QueryParam(document.Collumns[Line.FieldsName.DocEntry]) { Value1Column = new QueryParam(document2.Collumns[Document.FieldsName.DocEntry]) })));

            // TableAlias binds the ad hoc user-field column to the header alias T1, because the
            // field name alone does not say which of the two joined tables it belongs to.
            var UserFieldYTable = new TableAdapterField(Prefix.UserFieldName(QueryUserService.UserFieldsName.MeasureId), null, DbType.Int32)
            { TableAlias = YTableQuery.Alias };

            TableQuery.Where.Add(new QueryParam(UserFieldYTable, measurementId));
            TableQuery.Where.Add(new QueryParam(document2.Collumns[Document.FieldsName.CANCELED], NOT_CANCELED));

            // The call goes through the header object, while the generic argument DocumentLineSbo
            // sets the element type of the returned list.
            var result = document2.FillCollection<DocumentLineSbo>(TableQuery);
            return result;
        }

        /// <summary>
        /// Invoice lines whose invoice references the given purchase order. The path is lines,
        /// header (T1), then the header's reference rows (T2), filtered on RefObjType ORDERS and
        /// RefDocEntr.
        /// </summary>
        public List<DocumentLineSbo> GetInvoicesLinesByDocRefInformation(int purchaseOrderDocEntry)
        {
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb!;
            DocumentLineSbo document2Line = new DocumentLineSbo(companyDb, eDocumentObjectType.INVOICES);
            DocumentSbo document2 = new DocumentSbo(companyDb, eDocumentObjectType.INVOICES);
            DocumentReferenceInformation refInformation = new DocumentReferenceInformation(companyDb, eDocumentObjectType.INVOICES);
            TableQuery TableQuery = new TableQuery(document2Line);
            TableQuery YTableQuery = new TableQuery(document2, false, "T1");
            TableQuery ZTableQuery = new TableQuery(refInformation, false, "T2");

            TableQuery.Joins.Add(new Join(YTableQuery, new WhereCollection(
                    new QueryParam(document2Line.Collumns[Line.FieldsName.DocEntry]) { Value1Column = new QueryParam(document2.Collumns[Document.FieldsName.DocEntry]) }))
                );

            // Reference rows hang on the header's DocEntry, and in SQL a join condition can only
            // name tables joined before it. The header join therefore has to come first.
            TableQuery.Joins.Add(new Join(ZTableQuery, new WhereCollection(
                    new QueryParam(document2.Collumns[Document.FieldsName.DocEntry]) { Value1Column = new QueryParam(refInformation.Collumns[DocumentReferenceInformation.FieldsName.DocEntry]) }))
                );

            TableQuery.Where.Add(new QueryParam(refInformation.Collumns[DocumentReferenceInformation.FieldsName.RefObjType], (int)eDocumentObjectType.ORDERS));
            TableQuery.Where.Add(new QueryParam(refInformation.Collumns[DocumentReferenceInformation.FieldsName.RefDocEntr], purchaseOrderDocEntry));
            TableQuery.Where.Add(new QueryParam(document2.Collumns[Document.FieldsName.CANCELED], NOT_CANCELED));

            var result = document2.FillCollection<DocumentLineSbo>(TableQuery);
            return result;
        }


        /// <summary>
        /// Overload that fetches the lines of specific invoices, selected by DocEntry with an IN
        /// list, using the connection's company database. A cancelled invoice in the list
        /// contributes no lines because of the CANCELED filter.
        /// </summary>
        public List<DocumentLineSbo> GetInvoicesLines(List<int> docEntries)
        {
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb!;
            var adjustmentInvoice = DBContractOne.CreateObject<MeasurementAdjustmentInvoice>();
            DocumentLineSbo docLineSbo = new DocumentLineSbo(companyDb, eDocumentObjectType.INVOICES);
            DocumentSbo docSbo = new DocumentSbo(companyDb, eDocumentObjectType.INVOICES);
            TableQuery tableQuery = new TableQuery(docLineSbo);
            TableQuery yTableQuery = new TableQuery(docSbo, false, "T1");

            tableQuery.Joins.Add(new Join(yTableQuery, new WhereCollection(
                new QueryParam(docLineSbo.Collumns[Line.FieldsName.DocEntry]) { Value1Column = new QueryParam(docSbo.Collumns[Document.FieldsName.DocEntry]) })));

            // Each value in docEntries is matched against the header DocEntry. Under SQL IN
            // semantics, listing the same entry twice still selects that invoice's lines once.
            tableQuery.Where.Add(new QueryParam(docSbo.Collumns[Document.FieldsName.DocEntry], eCondition.In, docEntries));
            tableQuery.Where.Add(new QueryParam(docSbo.Collumns[Document.FieldsName.CANCELED], NOT_CANCELED));

            var result = docSbo.FillCollection<DocumentLineSbo>(tableQuery);
            return result;
        }


        /// <summary>
        /// Builds the adjustment report for invoices linked line by line. With considerDelivery
        /// false, invoice lines copied straight from order lines are used. With true, order lines
        /// are followed to delivery lines and then to invoice lines. The inner query gives one row
        /// per matched measurement line and invoice line, plus two calculated flags, and this outer
        /// query keeps the flagged rows.
        /// </summary>
        public List<MeasurementAdjustment> GetMeasurementsToAdjustment(string companyDb,
            MeasurementAdjustmentFilter filters, bool considerDelivery)
        {
            MeasurementAdjustment measurementAdjustment = DBContractOne.CreateObject<MeasurementAdjustment>();
            // Created without a source table, because its source is the subquery added to
            // InternalQuery below.
            TableQuery tableQuery = new TableQuery();

            // Both builders expose the same column set under the same aliases, so the wrapping
            // that follows is shared by either choice.
            var subQuery = !considerDelivery 
                ? GetTableQueryMeasurementsToAdjustmentByLines(companyDb, filters)
                : GetTableQueryMeasurementsToAdjustmentByDeliveryLines(companyDb, filters);

            // Selects every MeasurementAdjustment column from the derived table. Each one must
            // match a name the inner query exposes, which the builders ensure by aliasing their
            // columns with MeasurementAdjustment.FieldsName values.
            tableQuery.Fields.AddRange(measurementAdjustment.Collumns);
            tableQuery.InternalQuery.Add(subQuery);
            // MSR_INVOICE_ORDER names the derived table, and the outer columns and the flag
            // conditions are resolved against it.
            tableQuery.Alias = "MSR_INVOICE_ORDER";

            // The flags are filtered in this outer query rather than in the subquery. They are
            // computed expressions in the inner SELECT, and SQL does not let a WHERE clause refer
            // to aliases defined in the same SELECT.
            tableQuery.Where.Add(
                new QueryParam(measurementAdjustment.Collumns[MeasurementAdjustment.FieldsName.NeedAdjustment], true)
            );

            // With the OR relationship, a row is kept when line totals differ, when the header
            // discount percent differs, or both. For example, NeedAdjustment 0 with
            // DiscInHeadIsDiff 1 is kept, while 0 with 0 is dropped.
            tableQuery.Where.Add(
                new QueryParam(measurementAdjustment.Collumns[MeasurementAdjustment.FieldsName.DiscInHeadIsDiff], true)
                { Relationship = eRelationship.OR }
            );

            // Each row is mapped into a MeasurementAdjustment. Its ConsiderDelivery and
            // IsDocRefInformation values record which of the four builders produced it.
            var result = measurementAdjustment.FillCollection<MeasurementAdjustment>(tableQuery);
            return result;
        }


        /// <summary>
        /// Same wrapping and flag filter as GetMeasurementsToAdjustment, but the subqueries reach
        /// invoices through reference rows instead of base-line links. With considerDelivery false
        /// the references point at the order, and with true at deliveries copied from that order.
        /// </summary>
        public List<MeasurementAdjustment> GetMeasurementsToAdjustmentByDocRefInformation(string companyDb,
            MeasurementAdjustmentFilter filters, bool considerDelivery)
        {
            MeasurementAdjustment measurementAdjustment = DBContractOne.CreateObject<MeasurementAdjustment>();
            TableQuery tableQuery = new TableQuery();

            var subQuery = !considerDelivery
                ? GetTableQueryMeasurementsToAdjustmentByDocrefInformation(companyDb, filters)
                : GetTableQueryMeasurementsToAdjustmentDeliveryLinesByDocrefInformation(companyDb, filters);

            tableQuery.Fields.AddRange(measurementAdjustment.Collumns);
            // Wrapped the same way as in GetMeasurementsToAdjustment, under the same
            // MSR_INVOICE_ORDER alias, so both entry points return rows of the same shape.
            tableQuery.InternalQuery.Add(subQuery);
            tableQuery.Alias = "MSR_INVOICE_ORDER";

            tableQuery.Where.Add(
                new QueryParam(measurementAdjustment.Collumns[MeasurementAdjustment.FieldsName.NeedAdjustment], true));

            // As in the line variant, a row is kept if either flag is 1.
            tableQuery.Where.Add(
                new QueryParam(measurementAdjustment.Collumns[MeasurementAdjustment.FieldsName.DiscInHeadIsDiff], true)
                { Relationship = eRelationship.OR });

            var result = measurementAdjustment.FillCollection<MeasurementAdjustment>(tableQuery);
            return result;
        }


        /// <summary>
        /// Inner query for invoices created straight from the measurement's order lines. Tables are
        /// T0 measurement, T1 its lines, T2 contract, T3 purchase order, T4 order lines, T5 invoice
        /// lines and T6 invoices. Each measurement line is matched to the order line for the same
        /// contract line, then to the invoice lines copied from it, giving one row per
        /// measurement-line and invoice-line pair.
        /// </summary>
        private TableQuery GetTableQueryMeasurementsToAdjustmentByLines(string companyDb,
            MeasurementAdjustmentFilter filters)
        {
            em.Measurement measurement = DBContractOne.CreateObject<em.Measurement>();
            MeasurementLine measurementLine = DBContractOne.CreateObject<MeasurementLine>();
            ec.Contract contract = DBContractOne.CreateObject<ec.Contract>();
            // The measurement's order and its lines. Order lines are tied to measurement lines
            // through a contract-line user field, not through a line number.
            Document measurementOrder = new Document(companyDb, eDocumentObjectType.ORDERS);
            Line measurementOrderLine = new Line(companyDb, eDocumentObjectType.ORDERS);
            // Invoice lines and the invoice header are separate objects, because the line amount
            // and the header discount percent come from different tables.
            Line adjustmentInvoiceLine = new Line(companyDb, eDocumentObjectType.INVOICES);
            Document adjustmentInvoice = new Document(companyDb, eDocumentObjectType.INVOICES);

            // T0 is the main table, and its alias is later passed to CreateFieldDiscInHeadIsDiff
            // through tableQuery.Alias.
            TableQuery tableQuery = new TableQuery(measurement, false, "T0");
            TableQuery yTableQuery = new TableQuery(measurementLine, false, "T1");
            TableQuery zTableQuery = new TableQuery(contract, false, "T2");
            TableQuery wTableQuery = new TableQuery(measurementOrder, false, "T3");
            TableQuery iTableQuery = new TableQuery(measurementOrderLine, false, "T4");
            TableQuery jTableQuery = new TableQuery(adjustmentInvoiceLine, false, "T5");
            TableQuery kTableQuery = new TableQuery(adjustmentInvoice, false, "T6");

            // Define alias fields
            measurement.Collumns[em.Measurement.FieldsName.Id].Alias =
                MeasurementAdjustment.FieldsName.MeasurementId;
            // Each alias is a MeasurementAdjustment field name, so the outer query and the
            // MeasurementAdjustment mapping can find the column. The aliases are set on the
            // Collumns entries before those same entries are added to Fields below.
            measurement.Collumns[em.Measurement.FieldsName.SequenceNumber].Alias =
                MeasurementAdjustment.FieldsName.MeasurementSequenceNumber;
            measurement.Collumns[em.Measurement.FieldsName.CardCode].Alias =
                MeasurementAdjustment.FieldsName.MeasurementCardCode;
            measurement.Collumns[em.Measurement.FieldsName.CardName].Alias =
                MeasurementAdjustment.FieldsName.MeasurementCardName;
            measurement.Collumns[em.Measurement.FieldsName.ContractId].Alias =
                MeasurementAdjustment.FieldsName.MeasurementContractId;
            measurement.Collumns[em.Measurement.FieldsName.DateAdd].Alias =
                MeasurementAdjustment.FieldsName.MeasurementDateAdd;
            measurement.Collumns[em.Measurement.FieldsName.StatusId].Alias =
                MeasurementAdjustment.FieldsName.MeasurementStatusId;
            measurement.Collumns[em.Measurement.FieldsName.ValueProvision].Alias =
                MeasurementAdjustment.FieldsName.MeasurementValueProvision;
            measurement.Collumns[em.Measurement.FieldsName.DocTotal].Alias =
                MeasurementAdjustment.FieldsName.MeasurementDocTotal;
            measurement.Collumns[em.Measurement.FieldsName.PayTotal].Alias =
                MeasurementAdjustment.FieldsName.MeasurementPayTotal;
            measurement.Collumns[em.Measurement.FieldsName.DiscTotal].Alias =
                MeasurementAdjustment.FieldsName.MeasurementDiscount;
            // Contract business partner columns get their own aliases, because a derived table
            // needs unique column names and the measurement's CardCode and CardName are selected
            // too.
            contract.Collumns[ec.Contract.FieldsName.CardCode].Alias =
                MeasurementAdjustment.FieldsName.MeasurementContractCardCode;
            contract.Collumns[ec.Contract.FieldsName.CardName].Alias =
                MeasurementAdjustment.FieldsName.MeasurementContractCardName;
            measurementLine.Collumns[MeasurementLine.FieldsName.Id].Alias =
                MeasurementAdjustment.FieldsName.MeasurementLineId;
            // Order and invoice headers share the DocEntry, DocNum, DocStatus and DocTotal names.
            // The Order and Invoice aliases keep them apart in the derived table.
            measurementOrder.Collumns[Document.FieldsName.DocEntry].Alias =
                MeasurementAdjustment.FieldsName.OrderDocEntry;
            measurementOrder.Collumns[Document.FieldsName.DocNum].Alias =
                MeasurementAdjustment.FieldsName.OrderDocNum;
            measurementOrder.Collumns[Document.FieldsName.DocStatus].Alias =
                MeasurementAdjustment.FieldsName.OrderDocStatus;
            measurementOrder.Collumns[Document.FieldsName.DocTotal].Alias =
                MeasurementAdjustment.FieldsName.OrderDocTotal;
            adjustmentInvoice.Collumns[Document.FieldsName.DocEntry].Alias =
                MeasurementAdjustment.FieldsName.InvoiceDocEntry;
            adjustmentInvoice.Collumns[Document.FieldsName.DocNum].Alias =
                MeasurementAdjustment.FieldsName.InvoiceDocNum;
            adjustmentInvoice.Collumns[Document.FieldsName.DocStatus].Alias =
                MeasurementAdjustment.FieldsName.InvoiceDocStatus;
            adjustmentInvoice.Collumns[Document.FieldsName.DocTotal].Alias =
                MeasurementAdjustment.FieldsName.InvoiceDocTotal;
            // The measurement line total is exposed as MeasurementLineTotal. The same column is
            // the left side of the NeedAdjustment comparison.
            measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementTotal].Alias =
                MeasurementAdjustment.FieldsName.MeasurementLineTotal;
            // Both header discount percents are named DiscPrcnt and are selected together at the
            // end of the field list, so each gets its own alias.
            measurement.Collumns[em.Measurement.FieldsName.DiscPrcnt].Alias =
                MeasurementAdjustment.FieldsName.MeasurementDiscountPrc;
            adjustmentInvoice.Collumns[Document.FieldsName.DiscPrcnt].Alias =
                MeasurementAdjustment.FieldsName.InvoiceDiscountPrc;

            // Add Fields
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.Id]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.SequenceNumber]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.CardCode]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.CardName]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.ContractId]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.DateAdd]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.StatusId]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.ValueProvision]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.DocTotal]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.PayTotal]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.DiscTotal]);
            tableQuery.Fields.Add(contract.Collumns[ec.Contract.FieldsName.CardCode]);
            tableQuery.Fields.Add(contract.Collumns[ec.Contract.FieldsName.CardName]);
            tableQuery.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.Id]);
            // ContractLineId and, further down, IsListItemOrigin get no alias and keep their own
            // column names.
            tableQuery.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.ContractLineId]);
            tableQuery.Fields.Add(measurementOrder.Collumns[Document.FieldsName.DocEntry]);
            tableQuery.Fields.Add(measurementOrder.Collumns[Document.FieldsName.DocNum]);
            tableQuery.Fields.Add(measurementOrder.Collumns[Document.FieldsName.DocStatus]);
            tableQuery.Fields.Add(measurementOrder.Collumns[Document.FieldsName.DocTotal]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DocEntry]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DocNum]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DocStatus]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DocTotal]);
            // Constant marker columns. This is the no-delivery, no-reference builder, so both are
            // 0.
            tableQuery.Fields.Add(CreateFieldConsiderDelivery(false));
            tableQuery.Fields.Add(CreateFieldIsDocRefInformation(false));

            // NeedAdjustment compares the measurement line (T1) with the invoice line (T5). The
            // aliases passed must match the ones used in the joins below, because the helper
            // writes them into raw SQL.
            tableQuery.Fields.Add(
                CreateFieldNeedAdjustmentByLineTotals(yTableQuery.Alias, jTableQuery.Alias)
            );

            // Compares the header discount percent of the measurement (T0, the main alias) with
            // that of the invoice header (T6).
            tableQuery.Fields.Add(
                CreateFieldDiscInHeadIsDiff(tableQuery.Alias, kTableQuery.Alias)
            );

            tableQuery.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.IsListItemOrigin]);
            tableQuery.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementTotal]);

            // Exposes the invoice line's price before discount multiplied by quantity as
            // InvoiceLineTotal. This is the same amount NeedAdjustment compares against.
            tableQuery.Fields.Add(
                CreateFieldInvoiceLineTotal(jTableQuery.Alias)
            );

            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.DiscPrcnt]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DiscPrcnt]);

            // Define joins
            tableQuery.Joins.Add(new Join(yTableQuery, new WhereCollection(
                new QueryParam(measurement.Collumns[em.Measurement.FieldsName.Id])
                { Value1Column = new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementId]) })));

            tableQuery.Joins.Add(new Join(zTableQuery, new WhereCollection(
                new QueryParam(measurement.Collumns[em.Measurement.FieldsName.ContractId])
                { Value1Column = new QueryParam(contract.Collumns[ec.Contract.FieldsName.Id]) })));

            // The measurement's PurchaseOrderId holds the order DocEntry and is the only link from
            // measurement to order.
            tableQuery.Joins.Add(new Join(wTableQuery, new WhereCollection(
                new QueryParam(measurement.Collumns[em.Measurement.FieldsName.PurchaseOrderId])
                { Value1Column = new QueryParam(measurementOrder.Collumns[Document.FieldsName.DocEntry]) })));

            tableQuery.Joins.Add(new Join(iTableQuery, new WhereCollection(
                new QueryParam(measurementOrder.Collumns[Document.FieldsName.DocEntry])
                { Value1Column = new QueryParam(measurementOrderLine.Collumns[Line.FieldsName.DocEntry]) },
                new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.ContractLineId])
                { Value1Column = new QueryParam(new TableAdapterField(Prefix.UserFieldName(QueryUserService.UserFieldsName.ContractLineId), null, DbType.Int32)
                { TableAlias = iTableQuery.Alias }) },
                new QueryParam(measurementOrderLine.Collumns[Line.FieldsName.TargetType], eDocumentObjectType.INVOICES)
            )));

            // Invoice lines are matched by base entry and base line number, so an invoice line
            // counts only when it was copied from this exact order line. BaseType ORDERS keeps out
            // lines based on other document types with the same numbers.
            tableQuery.Joins.Add(new Join(jTableQuery, new WhereCollection(
                new QueryParam(measurementOrderLine.Collumns[Line.FieldsName.DocEntry])
                { Value1Column = new QueryParam(adjustmentInvoiceLine.Collumns[Line.FieldsName.BaseEntry]) },
                new QueryParam(measurementOrderLine.Collumns[Line.FieldsName.LineNum])
                { Value1Column = new QueryParam(adjustmentInvoiceLine.Collumns[Line.FieldsName.BaseLine]) },
                new QueryParam(adjustmentInvoiceLine.Collumns[Line.FieldsName.BaseType], eDocumentObjectType.ORDERS)
            )));

            // The invoice header supplies the Invoice columns, the discount percent used by
            // DiscInHeadIsDiff and the CANCELED filter.
            tableQuery.Joins.Add(new Join(kTableQuery, new WhereCollection(
                new QueryParam(adjustmentInvoiceLine.Collumns[Line.FieldsName.DocEntry])
                { Value1Column = new QueryParam(adjustmentInvoice.Collumns[Document.FieldsName.DocEntry]) })));

            // Define where
            if (Verify.IsValidDate(filters.DateStart))
                tableQuery.Where.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.DateAdd], eCondition.GreaterEqual, filters.DateStart.Date));

            // DateStart has already been applied as DateAdd at or after DateStart.Date, and this
            // adds DateEnd.LastHour() as the upper bound. Each bound is added only when
            // Verify.IsValidDate accepts its date, so a rejected date leaves that side of the
            // range open.
            if (Verify.IsValidDate(filters.DateEnd))
                tableQuery.Where.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.DateAdd], eCondition.LowerEqual, filters.DateEnd.LastHour()));

            // Only lines billed by measurement (consumption) are considered.
            tableQuery.Where.Add(new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.BillingType], ContractOne.DI.Contracts.Billings.BillingTypeEnum.Measurement));
            // Only measurements under active contracts are considered.
            tableQuery.Where.Add(new QueryParam(contract.Collumns[ec.Contract.FieldsName.ContractStatusId], ContractOne.DI.Contracts.ContractStatusEnum.Active));
            tableQuery.Where.Add(new QueryParam(measurementOrder.Collumns[Document.FieldsName.DocStatus], DocStatus.ToDocStatusString(eDocStatus.CLOSED)));
            tableQuery.Where.Add(new QueryParam(measurementOrder.Collumns[Document.FieldsName.CANCELED], NOT_CANCELED));
            // Because CANCELED must equal "N", a row without a non-cancelled invoice does not pass
            // this condition.
            tableQuery.Where.Add(new QueryParam(adjustmentInvoice.Collumns[Document.FieldsName.CANCELED], NOT_CANCELED));

            // The measurement status test is built as its own WhereCollection and added to Wheres.
            // This keeps the OR between Approved and PaymentProvisioned apart from the AND-ed
            // Where list. For example, Approved passes, PaymentProvisioned passes, and any other
            // status is dropped.
            WhereCollection whereCollection = new WhereCollection();
            whereCollection.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.StatusId], em.MeasurementStatusEnum.Approved));
            whereCollection.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.StatusId], em.MeasurementStatusEnum.PaymentProvisioned) { Relationship = eRelationship.OR });

            tableQuery.Wheres.Add(whereCollection);

            // Returned without being run, because the caller embeds it as the internal query of
            // the wrapping TableQuery.
            return tableQuery;
        }

        /// <summary>
        /// Inner query for invoices copied from deliveries of the measurement's order. Tables are
        /// T0 measurement, T1 lines, T2 contract, T3 order, T4 order lines, T5 delivery lines, T6
        /// deliveries, T7 invoice lines and T8 invoices. The chain runs order line to delivery line
        /// to invoice line, each step matched on BaseEntry and BaseLine, with the same output
        /// columns and filters as the direct-invoice builder.
        /// </summary>
        private TableQuery GetTableQueryMeasurementsToAdjustmentByDeliveryLines(string companyDb,
            MeasurementAdjustmentFilter filters)
        {
            em.Measurement measurement = DBContractOne.CreateObject<em.Measurement>();
            MeasurementLine measurementLine = DBContractOne.CreateObject<MeasurementLine>();
            ec.Contract contract = DBContractOne.CreateObject<ec.Contract>();
            Document measurementOrder = new Document(companyDb, eDocumentObjectType.ORDERS);
            Line measurementOrderLine = new Line(companyDb, eDocumentObjectType.ORDERS);
            // Delivery line and header sit between the order and the invoice in this chain.
            Line adjustmentDeliveryLine = new Line(companyDb, eDocumentObjectType.DELIVERIES);
            Document adjustmentDelivery = new Document(companyDb, eDocumentObjectType.DELIVERIES);
            Line adjustmentInvoiceLine = new Line(companyDb, eDocumentObjectType.INVOICES);
            Document adjustmentInvoice = new Document(companyDb, eDocumentObjectType.INVOICES);

            TableQuery tableQuery = new TableQuery(measurement, false, "T0");
            TableQuery yTableQuery = new TableQuery(measurementLine, false, "T1");
            TableQuery zTableQuery = new TableQuery(contract, false, "T2");
            TableQuery wTableQuery = new TableQuery(measurementOrder, false, "T3");
            TableQuery iTableQuery = new TableQuery(measurementOrderLine, false, "T4");
            TableQuery jTableQuery = new TableQuery(adjustmentDeliveryLine, false, "T5");
            TableQuery kTableQuery = new TableQuery(adjustmentDelivery, false, "T6");
            TableQuery hTableQuery = new TableQuery(adjustmentInvoiceLine, false, "T7");
            TableQuery qTableQuery = new TableQuery(adjustmentInvoice, false, "T8");

            // Define alias
            measurement.Collumns[em.Measurement.FieldsName.Id].Alias =
                MeasurementAdjustment.FieldsName.MeasurementId;
            // The aliases are the same as in the direct-invoice builder, so both subqueries expose
            // identical column names and the outer query can wrap either one.
            measurement.Collumns[em.Measurement.FieldsName.SequenceNumber].Alias =
                MeasurementAdjustment.FieldsName.MeasurementSequenceNumber;
            measurement.Collumns[em.Measurement.FieldsName.CardCode].Alias =
                MeasurementAdjustment.FieldsName.MeasurementCardCode;
            measurement.Collumns[em.Measurement.FieldsName.CardName].Alias =
                MeasurementAdjustment.FieldsName.MeasurementCardName;
            measurement.Collumns[em.Measurement.FieldsName.ContractId].Alias =
                MeasurementAdjustment.FieldsName.MeasurementContractId;
            measurement.Collumns[em.Measurement.FieldsName.DateAdd].Alias =
                MeasurementAdjustment.FieldsName.MeasurementDateAdd;
            measurement.Collumns[em.Measurement.FieldsName.StatusId].Alias =
                MeasurementAdjustment.FieldsName.MeasurementStatusId;
            measurement.Collumns[em.Measurement.FieldsName.ValueProvision].Alias =
                MeasurementAdjustment.FieldsName.MeasurementValueProvision;
            measurement.Collumns[em.Measurement.FieldsName.DocTotal].Alias =
                MeasurementAdjustment.FieldsName.MeasurementDocTotal;
            measurement.Collumns[em.Measurement.FieldsName.PayTotal].Alias =
                MeasurementAdjustment.FieldsName.MeasurementPayTotal;
            measurement.Collumns[em.Measurement.FieldsName.DiscTotal].Alias =
                MeasurementAdjustment.FieldsName.MeasurementDiscount;
            contract.Collumns[ec.Contract.FieldsName.CardCode].Alias =
                MeasurementAdjustment.FieldsName.MeasurementContractCardCode;
            contract.Collumns[ec.Contract.FieldsName.CardName].Alias =
                MeasurementAdjustment.FieldsName.MeasurementContractCardName;
            measurementLine.Collumns[MeasurementLine.FieldsName.Id].Alias =
                MeasurementAdjustment.FieldsName.MeasurementLineId;
            measurementOrder.Collumns[Document.FieldsName.DocEntry].Alias =
                MeasurementAdjustment.FieldsName.OrderDocEntry;
            measurementOrder.Collumns[Document.FieldsName.DocNum].Alias =
                MeasurementAdjustment.FieldsName.OrderDocNum;
            measurementOrder.Collumns[Document.FieldsName.DocStatus].Alias =
                MeasurementAdjustment.FieldsName.OrderDocStatus;
            measurementOrder.Collumns[Document.FieldsName.DocTotal].Alias =
                MeasurementAdjustment.FieldsName.OrderDocTotal;
            // The Invoice aliases here point at the invoice header T8, reached through the
            // delivery. No delivery header columns are selected.
            adjustmentInvoice.Collumns[Document.FieldsName.DocEntry].Alias =
                MeasurementAdjustment.FieldsName.InvoiceDocEntry;
            adjustmentInvoice.Collumns[Document.FieldsName.DocNum].Alias =
                MeasurementAdjustment.FieldsName.InvoiceDocNum;
            adjustmentInvoice.Collumns[Document.FieldsName.DocStatus].Alias =
                MeasurementAdjustment.FieldsName.InvoiceDocStatus;
            adjustmentInvoice.Collumns[Document.FieldsName.DocTotal].Alias =
                MeasurementAdjustment.FieldsName.InvoiceDocTotal;
            measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementTotal].Alias =
                MeasurementAdjustment.FieldsName.MeasurementLineTotal;
            measurement.Collumns[em.Measurement.FieldsName.DiscPrcnt].Alias =
                MeasurementAdjustment.FieldsName.MeasurementDiscountPrc;
            adjustmentInvoice.Collumns[Document.FieldsName.DiscPrcnt].Alias =
                MeasurementAdjustment.FieldsName.InvoiceDiscountPrc;

            // Add Fields
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.Id]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.SequenceNumber]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.CardCode]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.CardName]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.ContractId]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.DateAdd]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.StatusId]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.ValueProvision]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.DocTotal]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.PayTotal]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.DiscTotal]);
            tableQuery.Fields.Add(contract.Collumns[ec.Contract.FieldsName.CardCode]);
            tableQuery.Fields.Add(contract.Collumns[ec.Contract.FieldsName.CardName]);
            tableQuery.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.Id]);
            tableQuery.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.ContractLineId]);
            tableQuery.Fields.Add(measurementOrder.Collumns[Document.FieldsName.DocEntry]);
            tableQuery.Fields.Add(measurementOrder.Collumns[Document.FieldsName.DocNum]);
            tableQuery.Fields.Add(measurementOrder.Collumns[Document.FieldsName.DocStatus]);
            tableQuery.Fields.Add(measurementOrder.Collumns[Document.FieldsName.DocTotal]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DocEntry]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DocNum]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DocStatus]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DocTotal]);
            // ConsiderDelivery is 1 for rows from the delivery path, while IsDocRefInformation
            // stays 0.
            tableQuery.Fields.Add(CreateFieldConsiderDelivery(true));
            tableQuery.Fields.Add(CreateFieldIsDocRefInformation(false));

            // NeedAdjustment compares the measurement line (T1) with the invoice line T7, not the
            // delivery line, so the amount checked is the invoiced one.
            tableQuery.Fields.Add(
                CreateFieldNeedAdjustmentByLineTotals(yTableQuery.Alias, hTableQuery.Alias)
            );

            // Compares the header discount percents of the measurement (T0) and the invoice header
            // (T8).
            tableQuery.Fields.Add(
                CreateFieldDiscInHeadIsDiff(tableQuery.Alias, qTableQuery.Alias)
            );

            tableQuery.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.IsListItemOrigin]);
            tableQuery.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementTotal]);

            // The reported invoice line amount also comes from T7, the same expression
            // NeedAdjustment uses.
            tableQuery.Fields.Add(
                CreateFieldInvoiceLineTotal(hTableQuery.Alias)
            );

            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.DiscPrcnt]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DiscPrcnt]);

            // Define joins
            tableQuery.Joins.Add(new Join(yTableQuery, new WhereCollection(
                new QueryParam(measurement.Collumns[em.Measurement.FieldsName.Id]) { Value1Column = new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementId]) })));

            tableQuery.Joins.Add(new Join(zTableQuery, new WhereCollection(
                new QueryParam(measurement.Collumns[em.Measurement.FieldsName.ContractId]) { Value1Column = new QueryParam(contract.Collumns[ec.Contract.FieldsName.Id]) })));

            tableQuery.Joins.Add(new Join(wTableQuery, new WhereCollection(
                new QueryParam(measurement.Collumns[em.Measurement.FieldsName.PurchaseOrderId]) { Value1Column = new QueryParam(measurementOrder.Collumns[Document.FieldsName.DocEntry]) })));

            // Same order-line match as the direct builder, except that TargetType must be
            // DELIVERIES, so only order lines copied to a delivery are followed.
            tableQuery.Joins.Add(new Join(iTableQuery, new WhereCollection(
                new QueryParam(measurementOrder.Collumns[Document.FieldsName.DocEntry]) { Value1Column = new QueryParam(measurementOrderLine.Collumns[Line.FieldsName.DocEntry]) },
                new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.ContractLineId])
                { Value1Column = new QueryParam(new TableAdapterField(Prefix.UserFieldName(QueryUserService.UserFieldsName.ContractLineId), null, DbType.Int32)
                { TableAlias = iTableQuery.Alias }) },
                new QueryParam(measurementOrderLine.Collumns[Line.FieldsName.TargetType], eDocumentObjectType.DELIVERIES))));

            // Delivery lines copied from this order line, matched on BaseEntry, BaseLine and
            // BaseType ORDERS. They must also have TargetType INVOICES.
            tableQuery.Joins.Add(new Join(jTableQuery, new WhereCollection(
                new QueryParam(measurementOrderLine.Collumns[Line.FieldsName.DocEntry]) { Value1Column = new QueryParam(adjustmentDeliveryLine.Collumns[Line.FieldsName.BaseEntry]) },
                new QueryParam(measurementOrderLine.Collumns[Line.FieldsName.LineNum]) { Value1Column = new QueryParam(adjustmentDeliveryLine.Collumns[Line.FieldsName.BaseLine]) },
                new QueryParam(adjustmentDeliveryLine.Collumns[Line.FieldsName.BaseType], eDocumentObjectType.ORDERS),
                new QueryParam(adjustmentDeliveryLine.Collumns[Line.FieldsName.TargetType], eDocumentObjectType.INVOICES))));

            tableQuery.Joins.Add(new Join(kTableQuery, new WhereCollection(
                new QueryParam(adjustmentDeliveryLine.Collumns[Line.FieldsName.DocEntry]) { Value1Column = new QueryParam(adjustmentDelivery.Collumns[Document.FieldsName.DocEntry]) })));

            tableQuery.Joins.Add(new Join(hTableQuery, new WhereCollection(
                new QueryParam(adjustmentDeliveryLine.Collumns[Line.FieldsName.DocEntry]) { Value1Column = new QueryParam(adjustmentInvoiceLine.Collumns[Line.FieldsName.BaseEntry]) },
                new QueryParam(adjustmentDeliveryLine.Collumns[Line.FieldsName.LineNum]) { Value1Column = new QueryParam(adjustmentInvoiceLine.Collumns[Line.FieldsName.BaseLine]) },
                new QueryParam(adjustmentInvoiceLine.Collumns[Line.FieldsName.BaseType], eDocumentObjectType.DELIVERIES))));

            tableQuery.Joins.Add(new Join(qTableQuery, new WhereCollection(
                new QueryParam(adjustmentInvoiceLine.Collumns[Line.FieldsName.DocEntry]) { Value1Column = new QueryParam(adjustmentInvoice.Collumns[Document.FieldsName.DocEntry]) })));

            // Define where
            if (Verify.IsValidDate(filters.DateStart))
                tableQuery.Where.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.DateAdd], eCondition.GreaterEqual, filters.DateStart.Date));

            if (Verify.IsValidDate(filters.DateEnd))
                tableQuery.Where.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.DateAdd], eCondition.LowerEqual, filters.DateEnd.LastHour()));

            tableQuery.Where.Add(new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.BillingType], ContractOne.DI.Contracts.Billings.BillingTypeEnum.Measurement));
            tableQuery.Where.Add(new QueryParam(contract.Collumns[ec.Contract.FieldsName.ContractStatusId], ContractOne.DI.Contracts.ContractStatusEnum.Active));
            // As in the direct builder, the purchase order must be closed.
            tableQuery.Where.Add(new QueryParam(measurementOrder.Collumns[Document.FieldsName.DocStatus], DocStatus.ToDocStatusString(eDocStatus.CLOSED)));
            tableQuery.Where.Add(new QueryParam(measurementOrder.Collumns[Document.FieldsName.CANCELED], NOT_CANCELED));
            tableQuery.Where.Add(new QueryParam(adjustmentInvoice.Collumns[Document.FieldsName.CANCELED], NOT_CANCELED));

            WhereCollection whereCollection = new WhereCollection();
            whereCollection.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.StatusId], em.MeasurementStatusEnum.Approved));
            whereCollection.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.StatusId], em.MeasurementStatusEnum.PaymentProvisioned) { Relationship = eRelationship.OR });

            tableQuery.Wheres.Add(whereCollection);

            return tableQuery;
        }

        /// <summary>
        /// Inner query for invoices linked to the order through reference rows. Tables are T0
        /// measurement, T1 lines, T2 contract, T3 order, T4 reference rows owned by invoices, T5
        /// invoice headers and T6 invoice lines. Order lines are not joined, so measurement lines
        /// are not tied to invoice lines by contract line.
        /// </summary>
        private TableQuery GetTableQueryMeasurementsToAdjustmentByDocrefInformation(string companyDb,
            MeasurementAdjustmentFilter filters)
        {
            em.Measurement measurement = DBContractOne.CreateObject<em.Measurement>();
            MeasurementLine measurementLine = DBContractOne.CreateObject<MeasurementLine>();
            ec.Contract contract = DBContractOne.CreateObject<ec.Contract>();
            Document measurementOrder = new Document(companyDb, eDocumentObjectType.ORDERS);
            // Reference rows use the invoice object type, so their DocEntry is an invoice and
            // their RefDocEntr is the referenced order.
            DocumentReferenceInformation measurementOrderRefInformation = new DocumentReferenceInformation(companyDb, eDocumentObjectType.INVOICES);
            Document adjustmentInvoice = new Document(companyDb, eDocumentObjectType.INVOICES);
            Line adjustmentInvoiceLine = new Line(companyDb, eDocumentObjectType.INVOICES);

            TableQuery tableQuery = new TableQuery(measurement, false, "T0");
            TableQuery yTableQuery = new TableQuery(measurementLine, false, "T1");
            TableQuery zTableQuery = new TableQuery(contract, false, "T2");
            TableQuery wTableQuery = new TableQuery(measurementOrder, false, "T3");
            TableQuery eTableQuery = new TableQuery(measurementOrderRefInformation, false, "T4");
            TableQuery wwTableQuery = new TableQuery(adjustmentInvoice, false, "T5");
            TableQuery wwlTableQuery = new TableQuery(adjustmentInvoiceLine, false, "T6");

            // Define alias
            measurement.Collumns[em.Measurement.FieldsName.Id].Alias = MeasurementAdjustment.FieldsName.MeasurementId;
            // The alias set is the same as in the line builders, so the outer query reads this
            // subquery's columns under the same names.
            measurement.Collumns[em.Measurement.FieldsName.SequenceNumber].Alias = MeasurementAdjustment.FieldsName.MeasurementSequenceNumber;
            measurement.Collumns[em.Measurement.FieldsName.CardCode].Alias = MeasurementAdjustment.FieldsName.MeasurementCardCode;
            measurement.Collumns[em.Measurement.FieldsName.CardName].Alias = MeasurementAdjustment.FieldsName.MeasurementCardName;
            measurement.Collumns[em.Measurement.FieldsName.ContractId].Alias = MeasurementAdjustment.FieldsName.MeasurementContractId;
            measurement.Collumns[em.Measurement.FieldsName.DateAdd].Alias = MeasurementAdjustment.FieldsName.MeasurementDateAdd;
            measurement.Collumns[em.Measurement.FieldsName.StatusId].Alias = MeasurementAdjustment.FieldsName.MeasurementStatusId;
            measurement.Collumns[em.Measurement.FieldsName.ValueProvision].Alias = MeasurementAdjustment.FieldsName.MeasurementValueProvision;
            measurement.Collumns[em.Measurement.FieldsName.DocTotal].Alias = MeasurementAdjustment.FieldsName.MeasurementDocTotal;
            measurement.Collumns[em.Measurement.FieldsName.PayTotal].Alias = MeasurementAdjustment.FieldsName.MeasurementPayTotal;
            measurement.Collumns[em.Measurement.FieldsName.DiscTotal].Alias = MeasurementAdjustment.FieldsName.MeasurementDiscount;
            contract.Collumns[ec.Contract.FieldsName.CardCode].Alias = MeasurementAdjustment.FieldsName.MeasurementContractCardCode;
            contract.Collumns[ec.Contract.FieldsName.CardName].Alias = MeasurementAdjustment.FieldsName.MeasurementContractCardName;
            measurementLine.Collumns[MeasurementLine.FieldsName.Id].Alias = MeasurementAdjustment.FieldsName.MeasurementLineId;
            measurementOrder.Collumns[Document.FieldsName.DocEntry].Alias = MeasurementAdjustment.FieldsName.OrderDocEntry;
            measurementOrder.Collumns[Document.FieldsName.DocNum].Alias = MeasurementAdjustment.FieldsName.OrderDocNum;
            measurementOrder.Collumns[Document.FieldsName.DocStatus].Alias = MeasurementAdjustment.FieldsName.OrderDocStatus;
            measurementOrder.Collumns[Document.FieldsName.DocTotal].Alias = MeasurementAdjustment.FieldsName.OrderDocTotal;
            adjustmentInvoice.Collumns[Document.FieldsName.DocEntry].Alias = MeasurementAdjustment.FieldsName.InvoiceDocEntry;
            adjustmentInvoice.Collumns[Document.FieldsName.DocNum].Alias = MeasurementAdjustment.FieldsName.InvoiceDocNum;
            adjustmentInvoice.Collumns[Document.FieldsName.DocStatus].Alias = MeasurementAdjustment.FieldsName.InvoiceDocStatus;
            adjustmentInvoice.Collumns[Document.FieldsName.DocTotal].Alias = MeasurementAdjustment.FieldsName.InvoiceDocTotal;
            measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementTotal].Alias = MeasurementAdjustment.FieldsName.MeasurementLineTotal;
            measurement.Collumns[em.Measurement.FieldsName.DiscPrcnt].Alias = MeasurementAdjustment.FieldsName.MeasurementDiscountPrc;
            adjustmentInvoice.Collumns[Document.FieldsName.DiscPrcnt].Alias = MeasurementAdjustment.FieldsName.InvoiceDiscountPrc;

            // Add Fields
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.Id]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.SequenceNumber]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.CardCode]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.CardName]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.ContractId]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.DateAdd]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.StatusId]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.ValueProvision]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.DocTotal]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.PayTotal]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.DiscTotal]);
            tableQuery.Fields.Add(contract.Collumns[ec.Contract.FieldsName.CardCode]);
            tableQuery.Fields.Add(contract.Collumns[ec.Contract.FieldsName.CardName]);
            tableQuery.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.Id]);
            tableQuery.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.ContractLineId]);
            tableQuery.Fields.Add(measurementOrder.Collumns[Document.FieldsName.DocEntry]);
            tableQuery.Fields.Add(measurementOrder.Collumns[Document.FieldsName.DocNum]);
            tableQuery.Fields.Add(measurementOrder.Collumns[Document.FieldsName.DocStatus]);
            tableQuery.Fields.Add(measurementOrder.Collumns[Document.FieldsName.DocTotal]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DocEntry]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DocNum]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DocStatus]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DocTotal]);
            tableQuery.Fields.Add(CreateFieldConsiderDelivery(false));
            // IsDocRefInformation 1 with ConsiderDelivery 0 marks rows from the order-reference
            // path.
            tableQuery.Fields.Add(CreateFieldIsDocRefInformation(true));

            // Invoice lines are joined only on the invoice DocEntry, so each measurement line is
            // paired with each line of every referencing invoice, and each pair is flagged on its
            // own. For example, 2 measurement lines and a 3-line invoice give 6 rows.
            tableQuery.Fields.Add(
                CreateFieldNeedAdjustmentByLineTotals(yTableQuery.Alias, wwlTableQuery.Alias)
            );

            // Compares the measurement header (T0) with the referencing invoice header (T5).
            tableQuery.Fields.Add(
                CreateFieldDiscInHeadIsDiff(tableQuery.Alias, wwTableQuery.Alias)

            );

            tableQuery.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.IsListItemOrigin]);
            tableQuery.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementTotal]);

            tableQuery.Fields.Add(
                CreateFieldInvoiceLineTotal(wwlTableQuery.Alias)
            );

            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.DiscPrcnt]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DiscPrcnt]);

            // Define joins
            tableQuery.Joins.Add(new Join(yTableQuery, new WhereCollection(
                new QueryParam(measurement.Collumns[em.Measurement.FieldsName.Id])
                { Value1Column = new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementId]) })));

            tableQuery.Joins.Add(new Join(zTableQuery, new WhereCollection(
                new QueryParam(measurement.Collumns[em.Measurement.FieldsName.ContractId])
                { Value1Column = new QueryParam(contract.Collumns[ec.Contract.FieldsName.Id]) })));

            tableQuery.Joins.Add(new Join(wTableQuery, new WhereCollection(
                new QueryParam(measurement.Collumns[em.Measurement.FieldsName.PurchaseOrderId])
                { Value1Column = new QueryParam(measurementOrder.Collumns[Document.FieldsName.DocEntry]) })));

            // Keeps reference rows pointing at this order, where RefDocEntr equals the order
            // DocEntry and RefObjType is ORDERS. A reference to another object type with the same
            // entry number is ignored.
            tableQuery.Joins.Add(new Join(eTableQuery, new WhereCollection(
              new QueryParam(measurementOrder.Collumns[Document.FieldsName.DocEntry])
              { Value1Column = new QueryParam(measurementOrderRefInformation.Collumns[DocumentReferenceInformation.FieldsName.RefDocEntr])},
              new QueryParam(measurementOrderRefInformation.Collumns[DocumentReferenceInformation.FieldsName.RefObjType], (int)eDocumentObjectType.ORDERS)
            )));

            // The reference row's DocEntry identifies the invoice that holds it.
            tableQuery.Joins.Add(new Join(wwTableQuery, new WhereCollection(
                new QueryParam(measurementOrderRefInformation.Collumns[DocumentReferenceInformation.FieldsName.DocEntry])
                { Value1Column = new QueryParam(adjustmentInvoice.Collumns[Document.FieldsName.DocEntry])}
            )));


            // All lines of that invoice are taken, with no base-line condition.
            tableQuery.Joins.Add(new Join(wwlTableQuery, new WhereCollection(
                new QueryParam(adjustmentInvoice.Collumns[Document.FieldsName.DocEntry])
                { Value1Column = new QueryParam(adjustmentInvoiceLine.Collumns[Line.FieldsName.DocEntry])
            })));

            // Define where
            if (Verify.IsValidDate(filters.DateStart))
                tableQuery.Where.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.DateAdd], eCondition.GreaterEqual, filters.DateStart.Date));

            if (Verify.IsValidDate(filters.DateEnd))
                tableQuery.Where.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.DateAdd], eCondition.LowerEqual, filters.DateEnd.LastHour()));

            // Same billing-by-measurement and active-contract filters as the line paths. Order status
            // is not restricted here.
            tableQuery.Where.Add(new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.BillingType], ContractOne.DI.Contracts.Billings.BillingTypeEnum.Measurement));
            tableQuery.Where.Add(new QueryParam(contract.Collumns[ec.Contract.FieldsName.ContractStatusId], ContractOne.DI.Contracts.ContractStatusEnum.Active));
            tableQuery.Where.Add(new QueryParam(measurementOrder.Collumns[Document.FieldsName.CANCELED], NOT_CANCELED));
            tableQuery.Where.Add(new QueryParam(adjustmentInvoice.Collumns[Document.FieldsName.CANCELED], NOT_CANCELED));

            WhereCollection whereCollection = new WhereCollection();
            whereCollection.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.StatusId], em.MeasurementStatusEnum.Approved));
            whereCollection.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.StatusId], em.MeasurementStatusEnum.PaymentProvisioned) { Relationship = eRelationship.OR });

            tableQuery.Wheres.Add(whereCollection);

            return tableQuery;
        }

        /// <summary>
        /// Inner query for invoices that reference deliveries copied from the measurement's order.
        /// Tables are T0 measurement, T1 lines, T2 contract, T3 order, T4 order lines, T5 delivery
        /// lines, T6 deliveries, T7 reference rows, T8 invoice headers and T9 invoice lines. The
        /// order side is matched per contract line, and from the delivery onwards the link goes
        /// through reference rows.
        /// </summary>
        private TableQuery GetTableQueryMeasurementsToAdjustmentDeliveryLinesByDocrefInformation(string companyDb,
            MeasurementAdjustmentFilter filters)
        {
            em.Measurement measurement = DBContractOne.CreateObject<em.Measurement>();
            MeasurementLine measurementLine = DBContractOne.CreateObject<MeasurementLine>();
            ec.Contract contract = DBContractOne.CreateObject<ec.Contract>();
            Document measurementOrder = new Document(companyDb, eDocumentObjectType.ORDERS);
            Line measurementOrderLine = new Line(companyDb, eDocumentObjectType.ORDERS);
            Line adjustmentDeliveryLine = new Line(companyDb, eDocumentObjectType.DELIVERIES);
            Document adjustmentDelivery = new Document(companyDb, eDocumentObjectType.DELIVERIES);
            // Reference rows belong to invoices, and their RefDocEntr holds the delivery entry.
            DocumentReferenceInformation adjustmentInvoiceRefInformation = new DocumentReferenceInformation(companyDb, eDocumentObjectType.INVOICES);
            Document adjustmentInvoice = new Document(companyDb, eDocumentObjectType.INVOICES);
            Line adjustmentInvoiceLine = new Line(companyDb, eDocumentObjectType.INVOICES);

            TableQuery tableQuery = new TableQuery(measurement, false, "T0");
            TableQuery yTableQuery = new TableQuery(measurementLine, false, "T1");
            TableQuery zTableQuery = new TableQuery(contract, false, "T2");
            TableQuery wTableQuery = new TableQuery(measurementOrder, false, "T3");
            TableQuery iTableQuery = new TableQuery(measurementOrderLine, false, "T4");
            TableQuery jTableQuery = new TableQuery(adjustmentDeliveryLine, false, "T5");
            TableQuery pTableQuery = new TableQuery(adjustmentDelivery, false, "T6");
            TableQuery qTableQuery = new TableQuery(adjustmentInvoiceRefInformation, false, "T7");
            TableQuery wwTableQuery = new TableQuery(adjustmentInvoice, false, "T8");
            TableQuery wwlTableQuery = new TableQuery(adjustmentInvoiceLine, false, "T9");

            // Define alias
            measurement.Collumns[em.Measurement.FieldsName.Id].Alias = MeasurementAdjustment.FieldsName.MeasurementId;
            measurement.Collumns[em.Measurement.FieldsName.SequenceNumber].Alias = MeasurementAdjustment.FieldsName.MeasurementSequenceNumber;
            measurement.Collumns[em.Measurement.FieldsName.CardCode].Alias = MeasurementAdjustment.FieldsName.MeasurementCardCode;
            measurement.Collumns[em.Measurement.FieldsName.CardName].Alias = MeasurementAdjustment.FieldsName.MeasurementCardName;
            measurement.Collumns[em.Measurement.FieldsName.ContractId].Alias = MeasurementAdjustment.FieldsName.MeasurementContractId;
            measurement.Collumns[em.Measurement.FieldsName.DateAdd].Alias = MeasurementAdjustment.FieldsName.MeasurementDateAdd;
            measurement.Collumns[em.Measurement.FieldsName.StatusId].Alias = MeasurementAdjustment.FieldsName.MeasurementStatusId;
            measurement.Collumns[em.Measurement.FieldsName.ValueProvision].Alias = MeasurementAdjustment.FieldsName.MeasurementValueProvision;
            measurement.Collumns[em.Measurement.FieldsName.DocTotal].Alias = MeasurementAdjustment.FieldsName.MeasurementDocTotal;
            measurement.Collumns[em.Measurement.FieldsName.PayTotal].Alias = MeasurementAdjustment.FieldsName.MeasurementPayTotal;
            measurement.Collumns[em.Measurement.FieldsName.DiscTotal].Alias = MeasurementAdjustment.FieldsName.MeasurementDiscount;
            contract.Collumns[ec.Contract.FieldsName.CardCode].Alias = MeasurementAdjustment.FieldsName.MeasurementContractCardCode;
            contract.Collumns[ec.Contract.FieldsName.CardName].Alias = MeasurementAdjustment.FieldsName.MeasurementContractCardName;
            measurementLine.Collumns[MeasurementLine.FieldsName.Id].Alias = MeasurementAdjustment.FieldsName.MeasurementLineId;
            measurementOrder.Collumns[Document.FieldsName.DocEntry].Alias = MeasurementAdjustment.FieldsName.OrderDocEntry;
            measurementOrder.Collumns[Document.FieldsName.DocNum].Alias = MeasurementAdjustment.FieldsName.OrderDocNum;
            measurementOrder.Collumns[Document.FieldsName.DocStatus].Alias = MeasurementAdjustment.FieldsName.OrderDocStatus;
            measurementOrder.Collumns[Document.FieldsName.DocTotal].Alias = MeasurementAdjustment.FieldsName.OrderDocTotal;
            adjustmentInvoice.Collumns[Document.FieldsName.DocEntry].Alias = MeasurementAdjustment.FieldsName.InvoiceDocEntry;
            adjustmentInvoice.Collumns[Document.FieldsName.DocNum].Alias = MeasurementAdjustment.FieldsName.InvoiceDocNum;
            adjustmentInvoice.Collumns[Document.FieldsName.DocStatus].Alias = MeasurementAdjustment.FieldsName.InvoiceDocStatus;
            adjustmentInvoice.Collumns[Document.FieldsName.DocTotal].Alias = MeasurementAdjustment.FieldsName.InvoiceDocTotal;
            measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementTotal].Alias = MeasurementAdjustment.FieldsName.MeasurementLineTotal;
            measurement.Collumns[em.Measurement.FieldsName.DiscPrcnt].Alias = MeasurementAdjustment.FieldsName.MeasurementDiscountPrc;
            adjustmentInvoice.Collumns[Document.FieldsName.DiscPrcnt].Alias = MeasurementAdjustment.FieldsName.InvoiceDiscountPrc;

            // Add Fields
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.Id]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.SequenceNumber]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.CardCode]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.CardName]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.ContractId]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.DateAdd]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.StatusId]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.ValueProvision]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.DocTotal]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.PayTotal]);
            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.DiscTotal]);
            tableQuery.Fields.Add(contract.Collumns[ec.Contract.FieldsName.CardCode]);
            tableQuery.Fields.Add(contract.Collumns[ec.Contract.FieldsName.CardName]);
            tableQuery.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.Id]);
            tableQuery.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.ContractLineId]);
            tableQuery.Fields.Add(measurementOrder.Collumns[Document.FieldsName.DocEntry]);
            tableQuery.Fields.Add(measurementOrder.Collumns[Document.FieldsName.DocNum]);
            tableQuery.Fields.Add(measurementOrder.Collumns[Document.FieldsName.DocStatus]);
            tableQuery.Fields.Add(measurementOrder.Collumns[Document.FieldsName.DocTotal]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DocEntry]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DocNum]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DocStatus]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DocTotal]);
            // Both markers are 1, for the delivery path reached through reference information.
            tableQuery.Fields.Add(CreateFieldConsiderDelivery(true));
            tableQuery.Fields.Add(CreateFieldIsDocRefInformation(true));

            // Invoice lines T9 are joined only by the invoice DocEntry, so each measurement line
            // T1 is compared with every line of each referencing invoice.
            tableQuery.Fields.Add(
                CreateFieldNeedAdjustmentByLineTotals(yTableQuery.Alias, wwlTableQuery.Alias)
            );

            tableQuery.Fields.Add(
                CreateFieldDiscInHeadIsDiff(tableQuery.Alias, wwTableQuery.Alias)

            );

            tableQuery.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.IsListItemOrigin]);
            tableQuery.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementTotal]);

            tableQuery.Fields.Add(
                CreateFieldInvoiceLineTotal(wwlTableQuery.Alias)
            );

            tableQuery.Fields.Add(measurement.Collumns[em.Measurement.FieldsName.DiscPrcnt]);
            tableQuery.Fields.Add(adjustmentInvoice.Collumns[Document.FieldsName.DiscPrcnt]);

            // Define joins
            tableQuery.Joins.Add(new Join(yTableQuery, new WhereCollection(
                new QueryParam(measurement.Collumns[em.Measurement.FieldsName.Id])
                { Value1Column = new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementId]) })));

            tableQuery.Joins.Add(new Join(zTableQuery, new WhereCollection(
                new QueryParam(measurement.Collumns[em.Measurement.FieldsName.ContractId])
                { Value1Column = new QueryParam(contract.Collumns[ec.Contract.FieldsName.Id]) })));

            tableQuery.Joins.Add(new Join(wTableQuery, new WhereCollection(
                new QueryParam(measurement.Collumns[em.Measurement.FieldsName.PurchaseOrderId])
                { Value1Column = new QueryParam(measurementOrder.Collumns[Document.FieldsName.DocEntry]) })));

            // Order lines are matched by the contract-line user field and TargetType DELIVERIES,
            // as in GetTableQueryMeasurementsToAdjustmentByDeliveryLines.
            tableQuery.Joins.Add(new Join(iTableQuery, new WhereCollection(
                new QueryParam(measurementOrder.Collumns[Document.FieldsName.DocEntry])
                { Value1Column = new QueryParam(measurementOrderLine.Collumns[Line.FieldsName.DocEntry]) },
                new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.ContractLineId])
                { Value1Column = new QueryParam(new TableAdapterField(Prefix.UserFieldName(QueryUserService.UserFieldsName.ContractLineId), null, DbType.Int32)
                { TableAlias = iTableQuery.Alias }) },
                new QueryParam(measurementOrderLine.Collumns[Line.FieldsName.TargetType], eDocumentObjectType.DELIVERIES))));

            // Delivery lines only need to come from this order line. Their TargetType is not
            // checked, and the invoice is found through the delivery's reference rows.
            tableQuery.Joins.Add(new Join(jTableQuery, new WhereCollection(
                new QueryParam(measurementOrderLine.Collumns[Line.FieldsName.DocEntry])
                { Value1Column = new QueryParam(adjustmentDeliveryLine.Collumns[Line.FieldsName.BaseEntry]) },
                new QueryParam(measurementOrderLine.Collumns[Line.FieldsName.LineNum])
                { Value1Column = new QueryParam(adjustmentDeliveryLine.Collumns[Line.FieldsName.BaseLine]) },
                new QueryParam(adjustmentDeliveryLine.Collumns[Line.FieldsName.BaseType], eDocumentObjectType.ORDERS))));

            tableQuery.Joins.Add(new Join(pTableQuery, new WhereCollection(
                new QueryParam(adjustmentDeliveryLine.Collumns[Line.FieldsName.DocEntry])
                { Value1Column = new QueryParam(adjustmentDelivery.Collumns[Document.FieldsName.DocEntry]) })));

            // A reference row qualifies when it points at this delivery with RefObjType
            // DELIVERIES. A delivery referenced by two invoices gives rows for both.
            tableQuery.Joins.Add(new Join(qTableQuery, new WhereCollection(
                new QueryParam(adjustmentDelivery.Collumns[Document.FieldsName.DocEntry])
                { Value1Column = new QueryParam(adjustmentInvoiceRefInformation.Collumns[DocumentReferenceInformation.FieldsName.RefDocEntr]) },
                new QueryParam(adjustmentInvoiceRefInformation.Collumns[DocumentReferenceInformation.FieldsName.RefObjType], (int)eDocumentObjectType.DELIVERIES))));

            // The reference row's DocEntry gives the invoice header T8.
            tableQuery.Joins.Add(new Join(wwTableQuery, new WhereCollection(
                new QueryParam(adjustmentInvoiceRefInformation.Collumns[DocumentReferenceInformation.FieldsName.DocEntry])
                { Value1Column = new QueryParam(adjustmentInvoice.Collumns[Document.FieldsName.DocEntry])})));

            tableQuery.Joins.Add(new Join(wwlTableQuery, new WhereCollection(
               new QueryParam(adjustmentInvoice.Collumns[Document.FieldsName.DocEntry])
               { Value1Column = new QueryParam(adjustmentInvoiceLine.Collumns[Line.FieldsName.DocEntry])
            })));

            // Define where
            if (Verify.IsValidDate(filters.DateStart))
                tableQuery.Where.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.DateAdd], eCondition.GreaterEqual, filters.DateStart.Date));

            if (Verify.IsValidDate(filters.DateEnd))
                tableQuery.Where.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.DateAdd], eCondition.LowerEqual, filters.DateEnd.LastHour()));

            tableQuery.Where.Add(new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.BillingType], ContractOne.DI.Contracts.Billings.BillingTypeEnum.Measurement));
            tableQuery.Where.Add(new QueryParam(contract.Collumns[ec.Contract.FieldsName.ContractStatusId], ContractOne.DI.Contracts.ContractStatusEnum.Active));
            // Neither the order's DocStatus nor the delivery's state is filtered here, only the
            // cancellation of the order and the invoice.
            tableQuery.Where.Add(new QueryParam(measurementOrder.Collumns[Document.FieldsName.CANCELED], NOT_CANCELED));
            tableQuery.Where.Add(new QueryParam(adjustmentInvoice.Collumns[Document.FieldsName.CANCELED], NOT_CANCELED));

            WhereCollection whereCollection = new WhereCollection();
            whereCollection.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.StatusId], em.MeasurementStatusEnum.Approved));
            whereCollection.Add(new QueryParam(measurement.Collumns[em.Measurement.FieldsName.StatusId], em.MeasurementStatusEnum.PaymentProvisioned) { Relationship = eRelationship.OR });

            tableQuery.Wheres.Add(whereCollection);

            return tableQuery;
        }

        /// <summary>
        /// Stores a history entry by calling the entity's own Add. The repository adds nothing
        /// around that call.
        /// </summary>
        public void AddMsrAdjustmentHist(MeasurementAdjustmentHist hist)
        {
            hist.Add();
        }

        /// <summary>
        /// Builds raw SQL for an invoice line amount, price before discount times quantity, with
        /// each null treated as 0. For example, PriceBefDi 12.5 and Quantity 4 give 50, and a null
        /// price gives 0. The alias must be the invoice-line TableQuery's alias, and the FieldsName
        /// constants are inserted as column names.
        /// </summary>
        private string GetInvoiceLineTotalCalc(string invoiceLieAlias)
        {
            var invoiceLineTotal = $"ISNULL({invoiceLieAlias}.[{Line.FieldsName.PriceBefDi}], 0) * ISNULL({invoiceLieAlias}.[{Line.FieldsName.Quantity}], 0)";
            invoiceLineTotal = SqlFormat.FormatQuery(invoiceLineTotal);
            // FunctionFormat receives the names ISNULL and IFNULL, the null-replacement functions
            // of two SQL dialects. The expression is written once in ISNULL form and passed
            // through SqlFormat.
            invoiceLineTotal = SqlFormat.FunctionFormat(invoiceLineTotal, "ISNULL", "IFNULL");
            return invoiceLineTotal;
        }

        /// <summary>
        /// Builds a calculated Boolean NeedAdjustment column: 1 when the measurement line's
        /// MeasurementTotal differs from the invoice line amount, otherwise 0, with nulls counted
        /// as 0. For example, 1000 against 100 times 10 gives 0, against 95 times 10 gives 1, and
        /// against a null price gives 1.
        /// </summary>
        private TableAdapterField CreateFieldNeedAdjustmentByLineTotals(string msrLineAlias, string invoiceLieAlias)
        {
            var msrLineTotal = $"ISNULL({msrLineAlias}.[{MeasurementLine.FieldsName.MeasurementTotal}], 0)";

            var invoiceLineTotal = GetInvoiceLineTotalCalc(invoiceLieAlias);

            // The invoice expression was already formatted and is embedded here, and the complete
            // CASE is formatted again along with the measurement side.
            var needAdjustment = $"CASE WHEN {msrLineTotal} != {invoiceLineTotal} THEN 1 ELSE 0 END";
            needAdjustment = SqlFormat.FormatQuery(needAdjustment);
            needAdjustment = SqlFormat.FunctionFormat(needAdjustment, "ISNULL", "IFNULL");

            // FieldType Calculated carries the SQL text as Value under the NeedAdjustment name.
            // The wrapping query then filters on that name.
            return new TableAdapterField(MeasurementAdjustment.FieldsName.NeedAdjustment, null, DbType.Boolean)
            { FieldType = eFieldType.Calculated, Value = needAdjustment };
        }

        /// <summary>
        /// Builds a calculated DiscInHeadIsDiff column: 1 when the measurement header DiscPrcnt
        /// differs from the invoice header DiscPrcnt, with nulls counted as 0. For example, 5 and 5
        /// give 0, 5 and null give 1, and null and 0 give 0. The builders pass the main alias T0 as
        /// msrAlias.
        /// </summary>
        private TableAdapterField CreateFieldDiscInHeadIsDiff(string msrAlias, string invoiceAlias)
        {
            var msrDiscPrc = $"ISNULL({msrAlias}.[{em.Measurement.FieldsName.DiscPrcnt}], 0)";
            var invoiceDiscPrc = $"ISNULL({invoiceAlias}.[{Document.FieldsName.DiscPrcnt}], 0)";

            var discInHeadIsDiff = $"{msrDiscPrc} != {invoiceDiscPrc}";

            var discInHeadIsDiffCalc = SqlFormat.FormatQuery($"CASE WHEN {discInHeadIsDiff} THEN 1 ELSE 0 END");
            discInHeadIsDiffCalc = SqlFormat.FunctionFormat(discInHeadIsDiffCalc, "ISNULL", "IFNULL");

            return new TableAdapterField(MeasurementAdjustment.FieldsName.DiscInHeadIsDiff, null, DbType.Boolean)
            { FieldType = eFieldType.Calculated, Value = discInHeadIsDiffCalc };
        }

        /// <summary>
        /// Builds the calculated InvoiceLineTotal column from the same expression used on the right
        /// side of NeedAdjustment, so the reported amount matches the compared one.
        /// </summary>
        private TableAdapterField CreateFieldInvoiceLineTotal(string invoiceLieAlias)
        {
            var invoiceLineTotal = GetInvoiceLineTotalCalc(invoiceLieAlias);

            return new TableAdapterField(MeasurementAdjustment.FieldsName.InvoiceLineTotal, null, DbType.Boolean)
            { FieldType = eFieldType.Calculated, Value = invoiceLineTotal };
        }

        /// <summary>
        /// Builds a constant column for each subquery row. The four builders pass false, true,
        /// false and true, so outer rows show whether a delivery path produced them.
        /// </summary>
        private TableAdapterField CreateFieldConsiderDelivery(bool considerDelivery)
        {
            return new TableAdapterField(MeasurementAdjustment.FieldsName.ConsiderDelivery, null, DbType.Boolean)
            { FieldType = eFieldType.Calculated, Value = considerDelivery ? 1 : 0 };
        }

        /// <summary>
        /// Builds a constant marker that is 1 in the two reference-based builders and 0 in the two
        /// line-based ones. Together with ConsiderDelivery it identifies which of the four paths
        /// produced each row.
        /// </summary>
        private TableAdapterField CreateFieldIsDocRefInformation(bool isDocRefInformation)
        {
            return new TableAdapterField(MeasurementAdjustment.FieldsName.IsDocRefInformation, null, DbType.Boolean)
            { FieldType = eFieldType.Calculated, Value = isDocRefInformation ? 1 : 0 };
        }

        /// <summary>
        /// Compared with a document's CANCELED column to leave out cancelled documents.
        /// GetMsrAdjInvoices writes the same letter as a literal.
        /// </summary>
        private const string NOT_CANCELED = "N";
    }
}
