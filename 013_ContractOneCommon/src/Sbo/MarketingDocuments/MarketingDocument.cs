/*
 * Holds one marketing document for the XML import: header fields, lines, down payments, tax
 * extension, withholding lines, batches and serials, plus U_ link fields. Every collection starts
 * as an empty list, so callers can add to it without null checks, but TaxExtension starts null.
 * The integer type codes and DocType text are derived from the two enums.
 * CorrectRoundingDifferenceOnLastLine is meant to run after the lines and their totals are filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Sbo.Documents;

namespace ContractOne.Common.Sbo.MarketingDocuments
{
    /// <summary>
    /// A marketing document (order, invoice, ...) as the XML import writes it.
    /// </summary>
    public class MarketingDocument : IMarketingDocument
    {
        public List<IMarketingDocumentUserField> UserFields { get; set; } = new List<IMarketingDocumentUserField>();
        public List<IMarketingDocumentLine> Lines { get; set; } = new List<IMarketingDocumentLine>();
        public List<IMarketingDocumentDownPayment> DownPayments { get; set; } = new List<IMarketingDocumentDownPayment>();
        public IMarketingDocumentTaxExtension TaxExtension { get; set; }
        public List<IMarketingDocumentWithholdingTaxLine> WithholdingTaxLines { get; set; } = new List<IMarketingDocumentWithholdingTaxLine>();
        public List<IMarketingDocumentBatchNumber> BatchNumbers { get; set; } = new List<IMarketingDocumentBatchNumber>();
        public List<IMarketingDocumentSerialNumber> SerialNumbers { get; set; } = new List<IMarketingDocumentSerialNumber>();
        /// <summary>
        /// Read-only and derived, so the number changes only through BoObjectTypesEnum; the same
        /// holds for BoDocumentTypes.
        /// </summary>
        public int BoObjectTypes => (int)BoObjectTypesEnum;
        public eDocObjectType BoObjectTypesEnum { get; set; }
        public int BoDocumentTypes => (int)BoDocumentTypesEnum;
        public eDocType BoDocumentTypesEnum { get; set; }
        public string DocType => BoDocumentTypesEnum.ToDocTypeString();
        public string CardCode { get; set; }
        public string CardName { get; set; }
        /// <summary>
        /// The dates are non-nullable, so any date left unset stays DateTime.MinValue.
        /// </summary>
        public DateTime DocDueDate { get; set; }
        public DateTime DocDate { get; set; }
        public DateTime TaxDate { get; set; }
        public decimal DiscountPercent { get; set; }
        public string Comments { get; set; }
        public string Confirmed { get; set; }
        public string Pick { get; set; }
        public string ReserveInvoice { get; set; }
        public string OpeningRemarks { get; set; }
        public string ClosingRemarks { get; set; }
        public int SalesPersonCode { get; set; }
        public int ContactPersonCode { get; set; }
        public string DocCurrency { get; set; }
        public string Project { get; set; }
        public string PaymentMethod { get; set; }
        public int PaymentGroupCode { get; set; }
        public int GroupNumber { get; set; }
        public string PayToCode { get; set; }
        public string ShipToCode { get; set; }
        public int BPL_IDAssignedToInvoice { get; set; }
        public int AttachmentEntry { get; set; }
        public int SequenceCode { get; set; }
        public int SequenceSerial { get; set; }
        public string SeriesString { get; set; }
        public string SequenceModel { get; set; }
        public int Series { get; set; }
        public int U_ContractId { get; set; }
        public int U_MeasureId { get; set; }
        public int U_InstallmentId { get; set; }
        public int U_InstallmentSeq { get; set; }
        public int U_DocumentSboType { get; set; }
        public string U_TX_CodCei { get; set; }
        public decimal U_IV_Juros { get; set; }
        public decimal U_IV_Multa { get; set; }
        public int U_Source_Id_NF { get; set; }
        public string U_IB_Banco { get; set; }
        public string U_IB_Agencia { get; set; }
        public string U_IB_Conta { get; set; }
        public int U_CreatedBy { get; set; }
        public int U_C1_IntegrationKey { get; set; }
        public int U_C1_IntegrationType { get; set; }

        /// <summary>
        /// The lines are rounded one by one, so their sum can miss the document total by a cent or
        /// two; the difference goes to the last line.
        /// </summary>
        public void CorrectRoundingDifferenceOnLastLine(IMarketingDocument marketingDocument, decimal expectedTotal)
        {
            // Works on the document passed in, not on this instance, so it can correct any
            // IMarketingDocument.
            var lastLine = marketingDocument.Lines.LastOrDefault();
            // With no lines there is nowhere to put the difference, and the document is left
            // unchanged.
            if (lastLine == null) return;

            // For example, an expected total of 100.00 against three lines of 33.33 (sum 99.99)
            // gives 0.01, so the last line becomes 33.34. A negative difference lowers the last
            // line instead.
            var difference = expectedTotal - marketingDocument.Lines.Sum(l => l.LineTotal);
            // Only LineTotal is changed; Quantity and UnitPrice keep their values, so they may no
            // longer multiply to the total.
            if (difference != 0) lastLine.LineTotal += difference;
        }
    }
}
