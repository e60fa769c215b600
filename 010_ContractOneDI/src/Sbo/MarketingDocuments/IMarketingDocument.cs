/*
 * Describes a marketing document as plain data: header fields and user fields, plus child
 * collections for lines, down payments, withholding tax lines, batch numbers and serial numbers,
 * along with a tax extension. Each child part matches the parameter of one
 * IMarketingDocumentService setter, and CreateDocumentXmlFile takes the whole IMarketingDocument.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.MarketingDocuments
{
    public interface IMarketingDocument
    {
        /// <summary>
        /// Header-level user fields; each line carries its own list of the same type.
        /// </summary>
        List<IMarketingDocumentUserField> UserFields { get; set; }
        List<IMarketingDocumentLine> Lines { get; set; }
        List<IMarketingDocumentDownPayment> DownPayments { get; set; }
        IMarketingDocumentTaxExtension TaxExtension { get; set; }
        List<IMarketingDocumentWithholdingTaxLine> WithholdingTaxLines { get; set; }
        List<IMarketingDocumentBatchNumber> BatchNumbers { get; set; }
        List<IMarketingDocumentSerialNumber> SerialNumbers { get; set; }
        /// <summary>
        /// The int form is read-only, so callers set the object type through BoObjectTypesEnum.
        /// </summary>
        int BoObjectTypes { get; }
        SAPbobsCOM.BoObjectTypes BoObjectTypesEnum { get; set; }
        /// <summary>
        /// Likewise, this value can be set only through BoDocumentTypesEnum.
        /// </summary>
        int BoDocumentTypes { get; }
        SAPbobsCOM.BoDocumentTypes BoDocumentTypesEnum { get; set; }
        string CardCode { get; set; }
        string CardName { get; set; }
        DateTime DocDueDate { get; set; }
        DateTime DocDate { get; set; }
        DateTime TaxDate { get; set; }
        decimal DiscountPercent { get; set; }
        string Comments { get; set; }
        string Confirmed { get; set; }
        string Pick { get; set; }
        string ReserveInvoice { get; set; }
        string OpeningRemarks { get; set; }
        string ClosingRemarks { get; set; }
        int SalesPersonCode { get; set; }
        int ContactPersonCode { get; set; }
        string DocCurrency { get; set; }
        string Project { get; set; }
        string PaymentMethod { get; set; }
        int PaymentGroupCode { get; set; }
        string PayToCode { get; set; }
        string ShipToCode { get; set; }
        int BPL_IDAssignedToInvoice { get; set; }
        int AttachmentEntry { get; set; }
        int SequenceCode { get; set; }
        int SequenceSerial { get; set; }
        string SeriesString { get; set; }
        string SequenceModel { get; set; }
        int U_ContractId { get; set; }
        int U_MeasureId { get; set; }
        int U_InstallmentId { get; set; }
        int U_InstallmentSeq { get; set; }
        /// <summary>
        /// Read-only; it is set through U_DocumentSboTypeEnum.
        /// </summary>
        int U_DocumentSboType { get; }
        DocumentSboTypeEnum U_DocumentSboTypeEnum { get; set; }
        string U_TX_CodCei { get; set; }
        /// <summary>
        /// IV_Juros, IV_Multa and DiscountPercent are decimal, while batch quantities in
        /// IMarketingDocumentBatchNumber are double.
        /// </summary>
        decimal IV_Juros { get; set; }
        decimal IV_Multa { get; set; }
        int U_Source_Id_NF { get; set; }
        string U_IB_Banco { get; set; }
        string U_IB_Agencia { get; set; }
        string U_IB_Conta { get; set; }
    }
}
