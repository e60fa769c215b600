/*
 * Carries the data of one marketing document as plain mutable properties. It holds header values
 * such as business partner, dates, currency, series and U_ and IV_ prefixed fields, plus child
 * collections for lines, user fields, down payments, withholding tax lines, batch numbers, serial
 * numbers and attachments. It does no validation or computation of its own. Its only logic is in
 * the two SAPbobsCOM enum properties, which convert to and from integer backing properties.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.Business_Sbo.MarketingDocuments
{
    public class MarketingDocument : IMarketingDocument
    {
        /// <summary>
        /// Starts every collection as an empty list so callers can add items straight away. The
        /// setters are public, though, so a caller can still replace a list with null.
        /// </summary>
        public MarketingDocument()
	    {
            UserFields = new List<IMarketingDocumentUserField>();
            Lines = new List<IMarketingDocumentLine>();
            DownPayments = new List<IMarketingDocumentDownPayment>();
            WithholdingTaxLines = new List<IMarketingDocumentWithholdingTaxLine>();
            BatchNumbers = new List<IMarketingDocumentBatchNumber>();
            SerialNumbers = new List<IMarketingDocumentSerialNumber>();
            AttachmentsDocument = new List<IMarketingDocumentAttachment>();
        }

        public List<IMarketingDocumentUserField> UserFields { get; set; }
        public List<IMarketingDocumentLine> Lines { get; set; }
        public List<IMarketingDocumentDownPayment> DownPayments { get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays null until a caller assigns it.
        /// </summary>
        public IMarketingDocumentTaxExtension TaxExtension { get; set; }
        public List<IMarketingDocumentWithholdingTaxLine> WithholdingTaxLines { get; set; }
        public List<IMarketingDocumentBatchNumber> BatchNumbers { get; set; }
        public List<IMarketingDocumentSerialNumber> SerialNumbers { get; set; }
        public List<IMarketingDocumentAttachment> AttachmentsDocument { get; set; }
        /// <summary>
        /// Backing integer for BoObjectTypesEnum, 0 until set. Its setter is private, so outside
        /// code can only change it through the enum property. Setting the enum stores its
        /// underlying integer, and reading casts it back. A stored integer with no matching enum
        /// member comes back as an unnamed enum value rather than an exception.
        /// </summary>
        public int BoObjectTypes { get; private set; }
        public SAPbobsCOM.BoObjectTypes BoObjectTypesEnum { get => (SAPbobsCOM.BoObjectTypes)BoObjectTypes; set => BoObjectTypes = (int)value; }
        /// <summary>
        /// Same integer backing pattern as BoObjectTypes, exposed through BoDocumentTypesEnum.
        /// </summary>
        public int BoDocumentTypes { get; private set; }
        public SAPbobsCOM.BoDocumentTypes BoDocumentTypesEnum { get => (SAPbobsCOM.BoDocumentTypes)BoDocumentTypes; set => BoDocumentTypes = (int)value; }
        public string CardCode { get; set; }
        public string CardName { get; set; }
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
        public string PayToCode { get; set; }
        public string ShipToCode { get; set; }
        public int BPL_IDAssignedToInvoice { get; set; }
        public int AttachmentEntry { get; set; }
        public int SequenceCode { get; set; }
        public int SequenceSerial { get; set; }
        public string SeriesString { get; set; }
        public string SequenceModel { get; set; }
        public int U_ContractId { get; set; }
        public int U_MeasureId { get; set; }
        public int U_InstallmentId { get; set; }
        public int U_InstallmentSeq { get; set; }
        public int U_DocumentSboType { get; set; }
        public string U_TX_CodCei { get; set; }
        public decimal IV_Juros { get; set; }
        public decimal IV_Multa { get; set; }
        public int U_Source_Id_NF { get; set; }
        public string U_IB_Banco { get; set; }
        public string U_IB_Agencia { get; set; }
        public string U_IB_Conta { get; set; }
        public SAPbobsCOM.DownPaymentTypeEnum DownPaymentType { get; set; }
        /// <summary>
        /// Separate from BoDocumentTypesEnum even though both have type BoDocumentTypes. Setting
        /// one leaves the other unchanged.
        /// </summary>
        public SAPbobsCOM.BoDocumentTypes DocType { get; set; }
        public int U_CntDownPaymentId { get; set; }
    }
}
