/*
 * Carries the parameters of one document line: item, quantity and price, usage, project,
 * warehouse, costing codes, base document link, control account, a flag for keeping the line off
 * the invoice, withholding taxes and user fields. It is a plain implementation of
 * IDocumentLineParam.
 */
using Obberel.DI.B1.Documents;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DocumentsInvoices
{
    public class DocumentLineParam : IDocumentLineParam
    {
        #region Propriedades
        public int LineId { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        public decimal Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal LineTotal { get; set; }
        public int Usage { get; set; }
        public int WtLiable { get; set; }
        public string ProjectCode { get; set; }
        public string WarehouseCode { get; set; }
        public decimal PercentValue { get; set; }
        public string CostingCode { get; set; }
        public string CostingCode2 { get; set; }
        public string CostingCode3 { get; set; }
        public string CostingCode4 { get; set; }
        public string CostingCode5 { get; set; }
        public int BaseType { get; set; }
        public int BaseEntry { get; set; }
        public int BaseLine { get; set; }
        public string ControlAccount { get; set; }
        public bool NotSendToInvoice { get; set; }
        /// <summary>
        /// WithholdingTaxs and UserFields start as empty collections, so entries can be added
        /// without a null check. U_ContractLineId and U_LineItemDesc are separate properties, not
        /// entries in UserFields.
        /// </summary>
        public List<IDocumentLineWithholdingTaxParam> WithholdingTaxs { get; set; } = new List<IDocumentLineWithholdingTaxParam>();
        public Dictionary<string, object> UserFields { get; set; } = new Dictionary<string, object>();
        public int U_ContractLineId { get; set; }
        public string U_LineItemDesc { get; set; }
        #endregion

    }
}
