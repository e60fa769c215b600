/*
 * Builds one query over purchase invoice lines (T0), joined to their invoice header (T1) and
 * through a left join to the header's payment terms (T2). It filters by item and not cancelled,
 * and by supplier when one is given. It sorts newest first, keeps one row and maps that row into a
 * PurchaseData. All three tables are read from the company database named by companyDb.
 */
using System;
using System.Data;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.DI.B1.PaymentTerms;
using Obberel.Framework;

namespace ContractOne.DI.Helpers.PurchaserOrders
{
    /// <summary>
    /// Reads the last purchase of an item: its last purchase invoice that is not cancelled.
    /// </summary>
    public static class PurchaseHelper
    {
        /// <summary>
        /// The price, date, payment terms, unit and entry of the item's last purchase invoice; from the
        /// given supplier's code, or from any supplier when it is 0 or empty. An empty PurchaseData
        /// (DocEntry 0) when the item was never bought.
        /// </summary>
        public static PurchaseData GetPurchaseData(string itemCode, object cardCode, string companyDb)
        {
            var line = new Line(companyDb, eDocumentObjectType.oPurchaseInvoices);
            var document = new Document(companyDb, eDocumentObjectType.oPurchaseInvoices);
            var paymentTerm = new PaymentTerm(companyDb);

            var query = new TableQuery(line, false, "T0");
            var queryDocument = new TableQuery(document, false, "T1");
            var queryPaymentTerm = new TableQuery(paymentTerm, false, "T2");

            query.Fields.Add(line.Collumns[Line.FieldsName.Price]);
            query.Fields.Add(line.Collumns[Line.FieldsName.unitMsr]);
            query.Fields.Add(document.Collumns[Document.FieldsName.DocEntry]);
            query.Fields.Add(document.Collumns[Document.FieldsName.DocDate]);
            query.Fields.Add(document.Collumns[Document.FieldsName.GroupNum]);
            query.Fields.Add(paymentTerm.Collumns[PaymentTerm.FieldsName.PymntGroup]);

            // Line DocEntry is matched to header DocEntry, so each line gets its invoice's date,
            // supplier and cancel flag for the filters and the sort below.
            query.Joins.Add(new Join(queryDocument, new WhereCollection(new QueryParam(line.Collumns[Line.FieldsName.DocEntry])
            {
                Value1Column = new QueryParam(document.Collumns[Document.FieldsName.DocEntry])
            })));
            query.Joins.Add(new Join(queryPaymentTerm, new WhereCollection(new QueryParam(document.Collumns[Document.FieldsName.GroupNum])
            {
                Value1Column = new QueryParam(paymentTerm.Collumns[PaymentTerm.FieldsName.GroupNum])
            }))
            {
                // Left, so an invoice whose GroupNum has no payment-term row is still returned,
                // only without a term name.
                RelationShip = eJoinRelationShip.Left
            });

            query.Where.Add(new QueryParam(line.Collumns[Line.FieldsName.ItemCode], itemCode));
            query.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.CANCELED], "N"));
            // Convert.ToString turns a null cardCode into an empty string and the number 0 into
            // "0", so both skip the supplier filter and search every supplier.
            var supplier = Convert.ToString(cardCode);
            if (!string.IsNullOrEmpty(supplier) && supplier != "0")
                query.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.CardCode], supplier));

            // The newest DocDate wins; DocEntry breaks ties on the same date, e.g. entries 120 and
            // 135 with equal dates give 135.
            query.OrderBy.Add(new OrderBy(new QueryParam(document.Collumns[Document.FieldsName.DocDate]), eOrder.Desc));
            query.OrderBy.Add(new OrderBy(new QueryParam(document.Collumns[Document.FieldsName.DocEntry]), eOrder.Desc));
            // Only the first row of that order is fetched.
            query.Top = 1;

            var data = line.GetData(query);
            var purchaseData = new PurchaseData { ItemCode = itemCode };
            // With no row, only ItemCode is set and every other field keeps its default.
            if (data.Rows.Count == 0)
                return purchaseData;

            var row = data.Rows[0];
            purchaseData.LastPrice = row[Line.FieldsName.Price].To<decimal>();
            purchaseData.MeasureUnit = row[Line.FieldsName.unitMsr].To<string>();
            purchaseData.DocEntry = row[Document.FieldsName.DocEntry].To<int>();
            // A missing date becomes null here instead of being passed to To<DateTime>.
            purchaseData.DocDate = row[Document.FieldsName.DocDate] == DBNull.Value ? (DateTime?)null : row[Document.FieldsName.DocDate].To<DateTime>();
            purchaseData.GroupNum = row[Document.FieldsName.GroupNum].To<short>();
            purchaseData.PymntGroup = row[PaymentTerm.FieldsName.PymntGroup].To<string>();
            return purchaseData;
        }
    }
}
