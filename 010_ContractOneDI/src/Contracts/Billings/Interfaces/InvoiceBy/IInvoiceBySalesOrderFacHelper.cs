/*
 * Supports invoice-from-sales-order building with StringBuilder steps and three row collections.
 * Each Fill method reads one order line. The matching Set methods take only the StringBuilder, so
 * what they write comes from state the helper already holds, such as the three exposed Appends
 * lists. AddAppendRow writes one key/value row into the builder.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Settings;
using System.Collections.Generic;
using System.Text;

namespace ContractOne.DI.Contracts.Billings.Interfaces.InvoiceBy
{
    public interface IInvoiceBySalesOrderFacHelper
    {
        #region PROPERTIES
        /// <summary>
        /// Each entry is one row of key/value pairs, and the list holds one entry per row across
        /// all order lines.
        /// </summary>
        IList<List<KeyValuePair<string, object>>> WithholdingTaxLinesAppends { get; }
        IList<List<KeyValuePair<string, object>>> SerialNumbersAppends { get; }
        IList<List<KeyValuePair<string, object>>> BatchNumbersAppends { get; }
        #endregion

        #region METHODS
        /// <summary>
        /// Acts on the sales order itself, not on the invoice StringBuilder.
        /// </summary>
        void UpateSalesOrderRemarks(SAPbobsCOM.Documents salesOrder, System.DateTime currentDate, Setting setting);
        void SetInvoice(StringBuilder stringBuilder, SAPbobsCOM.Documents salesOrder, Billing billing, Setting setting);
        /// <summary>
        /// The only builder step returning a bool, so callers can branch on its result.
        /// </summary>
        bool SetDocDateAndTaxDate(StringBuilder stringBuilder, BillingCalcParams billCalcParams);
        void SetMeldeVelFields(StringBuilder stringBuilder, int contractId);
        void SetTaxExtension(StringBuilder stringBuilder, SAPbobsCOM.Documents salesOrder);
        void SetDownPaymentsToDraw(StringBuilder stringBuilder, int measurementId);
        void SetInvoiceLines(StringBuilder stringBuilder, SAPbobsCOM.Documents salesOrder, Billing billing);
        /// <summary>
        /// Takes a single Document_Lines, so callers invoke it once per order line.
        /// </summary>
        void FillWithholdingTaxLines(StringBuilder stringBuilder, SAPbobsCOM.Document_Lines orderLine);
        void FillSerialNumbers(StringBuilder stringBuilder, SAPbobsCOM.Document_Lines orderLine);
        void FillBatchNumbers(StringBuilder stringBuilder, SAPbobsCOM.Document_Lines orderLine);
        void AddAppendRow(StringBuilder stringBuilder, List<KeyValuePair<string, object>> keyValues);
        /// <summary>
        /// Takes no order data; call it after the Fill calls for every line, or it has nothing
        /// collected to write.
        /// </summary>
        void SetWithholdingTaxLines(StringBuilder stringBuilder);
        void SetSerialNumbers(StringBuilder stringBuilder);
        void SetBatchNumbers(StringBuilder stringBuilder);
        #endregion
    }
}
