/*
 * Declares a marketing document. It holds header values such as partner, dates, discount, remarks,
 * currency, project, payment and branch. It also holds child collections for user fields, lines,
 * down payments, withholding tax lines, batch numbers and serial numbers, plus a tax extension.
 * Object and document types use the SAPbobsCOM enums, and the properties prefixed U_ are carried
 * as declared.
 */
using ContractOne.Domain.Sbo.Documents;
using SAPbobsCOM;
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.Business_Sbo.MarketingDocuments
{
    public interface IMarketingDocument
    {
        /// <summary>
        /// Every collection property has a setter, so callers can replace a whole list. A settable
        /// List&lt;T&gt; property can also hold null, and nothing in this interface prevents that.
        /// </summary>
        List<IMarketingDocumentUserField> UserFields { get; set; }
        List<IMarketingDocumentLine> Lines { get; set; }
        List<IMarketingDocumentDownPayment> DownPayments { get; set; }
        IMarketingDocumentTaxExtension TaxExtension { get; set; }
        List<IMarketingDocumentWithholdingTaxLine> WithholdingTaxLines { get; set; }
        List<IMarketingDocumentBatchNumber> BatchNumbers { get; set; }
        List<IMarketingDocumentSerialNumber> SerialNumbers { get; set; }
        /// <summary>
        /// BoObjectTypes and BoDocumentTypes only have getters, so through this interface the types
        /// can only be set via the Enum-suffixed properties.
        /// </summary>
        int BoObjectTypes { get; }
        BoObjectTypes BoObjectTypesEnum { get; set; }
        int BoDocumentTypes { get; }
        BoDocumentTypes BoDocumentTypesEnum { get; set; }
        string CardCode { get; set; }
        string CardName { get; set; }
        /// <summary>
        /// The three dates are non-nullable DateTime, so an unset date cannot be shown as null and
        /// needs a sentinel value instead.
        /// </summary>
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

        /// <summary>
        /// These codes are non-nullable ints, as are the U_ id fields below, so an absent code has
        /// to be shown by some agreed int value.
        /// </summary>
        int SalesPersonCode { get; set; }
        int ContactPersonCode { get; set; }

        string DocCurrency { get; set; }
        string Project { get; set; }
        string PaymentMethod { get; set; }
        int PaymentGroupCode { get; set; }
        /// <summary>
        /// DownPaymentTypeEnum comes from ContractOne.Domain.Sbo.Documents, not from SAPbobsCOM.
        /// </summary>
        DownPaymentTypeEnum DownPaymentType { get; set; }

        BoDocumentTypes DocType { get; set; }
        string PayToCode { get; set; }
        string ShipToCode { get; set; }
        int BPL_IDAssignedToInvoice { get; set; }
        int AttachmentEntry { get; set; }

        int SequenceCode { get; set; }
        int SequenceSerial { get; set; }
        string SeriesString { get; set; }
        string SequenceModel { get; set; }
        int U_ContractId { get; set; }
        int U_CntDownPaymentId { get; set; }
        int U_MeasureId { get; set; }
        int U_InstallmentId { get; set; }
        int U_InstallmentSeq { get; set; }
        int U_DocumentSboType { get; set; }
        string U_TX_CodCei { get; set; }
        decimal IV_Juros { get; set; }
        decimal IV_Multa { get; set; }
        int U_Source_Id_NF { get; set; }
        string U_IB_Banco { get; set; }
        string U_IB_Agencia { get; set; }
        string U_IB_Conta { get; set; }


    }
}
