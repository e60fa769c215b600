/*
 * Declares one line of a document to create. It holds the item, quantity, unit price and line
 * total, with usage and withholding liability as ints. It also carries project, warehouse, five
 * costing codes, a base document reference, withholding tax entries and user fields.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DocumentsInvoices
{
    public interface IDocumentLineParam
    {
        int LineId { get; set; }
        string ItemCode { get; set; }
        string ItemDescription { get; set; }
        decimal Quantity { get; set; }
        decimal UnitPrice { get; set; }
        decimal LineTotal { get; set; }
        int Usage { get; set; }
        int WtLiable { get; set; }
        string ProjectCode { get; set; }
        string WarehouseCode { get; set; }
        decimal PercentValue { get; set; }
        string CostingCode { get; set; }
        string CostingCode2 { get; set; }
        string CostingCode3 { get; set; }
        string CostingCode4 { get; set; }
        string CostingCode5 { get; set; }
        int BaseType { get; set; }
        int BaseEntry { get; set; }
        int BaseLine { get; set; }
        List<IDocumentLineWithholdingTaxParam> WithholdingTaxs { get; set; }

        /// <summary>
        /// Values are typed object, so any value type is boxed and the compiler does not check it
        /// against the field.
        /// </summary>
        Dictionary<String, object> UserFields { get; set; }

        String ControlAccount { get; set; }
        Boolean NotSendToInvoice { get; set; }

        int U_ContractLineId { get; set; }

        String U_LineItemDesc { get; set; }
    }
}
