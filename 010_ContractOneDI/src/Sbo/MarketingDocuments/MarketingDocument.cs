/*
 * Holds the header data of one marketing document for the SAPbobsCOM API as plain settable
 * properties, plus child collections for its lines, user fields, down payments, withholding tax
 * rows, batches and serials. Three type codes are kept as ints with private setters and are
 * written only through enum properties that cast both ways. The constructor starts every
 * collection empty, while the tax extension stays null until a caller sets it.
 */
using System.Collections.Generic;
using SAPbobsCOM;

namespace ContractOne.DI.Sbo.MarketingDocuments
{
    public class MarketingDocument : IMarketingDocument
    {
        public MarketingDocument()
        {
            // Every list starts empty so callers can Add at once; the setters are public, so a
            // caller can still swap in another list or null.
            UserFields = new List<IMarketingDocumentUserField>();
            Lines = new List<IMarketingDocumentLine>();
            DownPayments = new List<IMarketingDocumentDownPayment>();
            WithholdingTaxLines = new List<IMarketingDocumentWithholdingTaxLine>();
            BatchNumbers = new List<IMarketingDocumentBatchNumber>();
            SerialNumbers = new List<IMarketingDocumentSerialNumber>();
        }

        public List<IMarketingDocumentUserField> UserFields { get; set; }

        public List<IMarketingDocumentLine> Lines { get; set; }
        
        public List<IMarketingDocumentDownPayment> DownPayments { get; set; }

        public IMarketingDocumentTaxExtension TaxExtension { get; set; }
        
        public List<IMarketingDocumentWithholdingTaxLine> WithholdingTaxLines { get; set; }
        
        public List<IMarketingDocumentBatchNumber> BatchNumbers { get; set; }
        
        public List<IMarketingDocumentSerialNumber> SerialNumbers { get; set; }

        /// <summary>
        /// Stored as int behind a private setter; it changes only through BoObjectTypesEnum, which
        /// casts the enum value to its underlying number.
        /// </summary>
        public int BoObjectTypes { get; private set; }

        public SAPbobsCOM.BoObjectTypes BoObjectTypesEnum
        {
            // The cast does not check the value, so a number that is not a
            // SAPbobsCOM.BoObjectTypes member comes back unchanged as an unnamed enum value.
            get => (SAPbobsCOM.BoObjectTypes)BoObjectTypes;
            set => BoObjectTypes = (int)value;
        }

        /// <summary>
        /// Same pattern as BoObjectTypes: the int is written only by the enum setter below, and it
        /// reads back as 0 until that setter runs.
        /// </summary>
        public int BoDocumentTypes { get; private set; }

        public SAPbobsCOM.BoDocumentTypes BoDocumentTypesEnum
        {
            get => (SAPbobsCOM.BoDocumentTypes)BoDocumentTypes;
            set => BoDocumentTypes = (int)value;
        }

        public string CardCode { get; set; }
        public string CardName { get; set; }
        
        public System.DateTime DocDueDate { get; set; }

        public System.DateTime DocDate { get; set; }
        
        public System.DateTime TaxDate { get; set; }
        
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
        /// <summary>
        /// Kept as int and set only through U_DocumentSboTypeEnum; before that it holds 0, which
        /// reads back as (DocumentSboTypeEnum)0.
        /// </summary>
        public int U_DocumentSboType { get; private set; }

        public DocumentSboTypeEnum U_DocumentSboTypeEnum
        {
            get => (DocumentSboTypeEnum)U_DocumentSboType;
            set => U_DocumentSboType = (int)value;
        }

        public string U_TX_CodCei { get; set; }
        public decimal IV_Juros { get; set; }
        public decimal IV_Multa { get; set; }
        public int U_Source_Id_NF { get; set; }
        public string U_IB_Banco { get; set; }
        public string U_IB_Agencia { get; set; }
        public string U_IB_Conta { get; set; }
    }
}
