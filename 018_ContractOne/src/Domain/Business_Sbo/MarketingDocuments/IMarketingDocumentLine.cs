/*
 * Defines the fields of one marketing document line: the link to a base document, item, quantity
 * and pricing, account, project, warehouse and costing codes, tax and withholding data, and fixed
 * U_ custom fields, plus a list of extra user fields. BoObjectTypes comes from the SAP Business
 * One DI API library imported here.
 */
using SAPbobsCOM;

namespace ContractOne.Domain.Business_Sbo.MarketingDocuments
{
    public interface IMarketingDocumentLine
    {
        /// <summary>
        /// Extra user fields beyond the fixed U_ properties below; the setter allows the whole list
        /// to be replaced.
        /// </summary>
        List<IMarketingDocumentUserField> UserFields { get; set; }
        
        int BaseLine { get; set; }
        
        int BaseEntry { get; set; }

        /// <summary>
        /// BaseType has only a getter, while BaseTypeEnum can be set; the interface leaves how the
        /// int relates to the enum to whoever implements it.
        /// </summary>
        int BaseType { get; }

        BoObjectTypes BaseTypeEnum { get; set; }

        string ItemCode { get; set; }

        string? ItemDescription { get; set; }

        /// <summary>
        /// Quantity and the amounts below are decimal, unlike the double Quantity of a batch entry.
        /// </summary>
        decimal Quantity { get; set; }

        decimal UnitPrice { get; set; }

        decimal LineTotal { get; set; }

        decimal DiscountPercent { get; set; }

        string? AccountCode { get; set; }

        string? ProjectCode { get; set; }

        string? WarehouseCode { get; set; }

        string? MeasureUnit { get; set; }

        int UoMEntry { get; set; }

        int Usage { get; set; }

        int SalesPersonCode { get; set; }

        // Tax Extension
        string? TaxCode { get; set; }

        string? CFOPCode { get; set; }

        string? CSTCode { get; set; }

        string? CostingCode { get; set; }

        string? CostingCode2 { get; set; }

        string? CostingCode3 { get; set; }

        string? CostingCode4 { get; set; }

        string? CostingCode5 { get; set; }

        // Withholding Tax Lines
        string? WTLiable { get; set; }

        // User Fields
        int U_ContractLineId { get; set; }

        int U_MeasurementLineId { get; set; }

        string? U_LineItemDesc { get; set; }

        string? U_SegRecDLO { get; set; }
    }
}
