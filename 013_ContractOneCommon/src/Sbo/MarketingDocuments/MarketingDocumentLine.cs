/*
 * One line of a marketing document: item, quantity, price and total, accounts, tax and costing
 * codes, its own user fields, and U_ links back to contract and measurement lines.
 */
using System.Collections.Generic;
using ContractOne.Common.Sbo.Documents;

namespace ContractOne.Common.Sbo.MarketingDocuments
{
    /// <summary>
    /// One line of a marketing document as the XML import writes it.
    /// </summary>
    public class MarketingDocumentLine : IMarketingDocumentLine
    {
        /// <summary>
        /// Starts as an empty list, so line user fields can be added without a null check.
        /// </summary>
        public List<IMarketingDocumentUserField> UserFields { get; set; } = new List<IMarketingDocumentUserField>();
        public int LineNum { get; set; }
        public int BaseLine { get; set; }
        public int BaseEntry { get; set; }
        /// <summary>
        /// Read-only and derived from BaseTypeEnum, so setting the enum is the way to change it.
        /// </summary>
        public int BaseType => (int)BaseTypeEnum;
        public eDocObjectType BaseTypeEnum { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        /// <summary>
        /// Quantity is decimal here, while batch quantities are double.
        /// </summary>
        public decimal Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        /// <summary>
        /// A plain stored value, not computed from Quantity, UnitPrice or DiscountPercent.
        /// MarketingDocument.CorrectRoundingDifferenceOnLastLine changes it on the last line.
        /// </summary>
        public decimal LineTotal { get; set; }
        public decimal DiscountPercent { get; set; }
        public string AccountCode { get; set; }
        public string ProjectCode { get; set; }
        public string WarehouseCode { get; set; }
        public string MeasureUnit { get; set; }
        public int UoMEntry { get; set; }
        public int Usage { get; set; }
        public int SalesPersonCode { get; set; }
        public string TaxCode { get; set; }
        public string CFOPCode { get; set; }
        public string CSTCode { get; set; }
        public string CostingCode { get; set; }
        public string CostingCode2 { get; set; }
        public string CostingCode3 { get; set; }
        public string CostingCode4 { get; set; }
        public string CostingCode5 { get; set; }
        public string WTLiable { get; set; }
        public string FreeText { get; set; }
        public int U_ContractLineId { get; set; }
        public int U_MeasurementLineId { get; set; }
        public int U_MsrApportmntId { get; set; }
        public string U_LineItemDesc { get; set; }
        public string U_SegRecDLO { get; set; }
    }
}
