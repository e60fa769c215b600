/*
 * Data holders for a document line built against SAP Business One DI API types. Each line carries
 * item, quantity, price, usage, project and warehouse values, plus user fields and withholding tax
 * entries.
 */
using SAPbobsCOM;

namespace ContractOne.DI.DistributionInvestors.DocumentsInvoices
{
    public class DocumentLine
    {
        /// <summary>
        /// Uses the DI API yes/no enum rather than a bool, so the value can be handed to that SDK
        /// as is.
        /// </summary>
        public BoYesNoEnum WTLiable;
        /// <summary>
        /// Creates empty collections up front, so callers can add user fields and withholding taxes
        /// without checking for null.
        /// </summary>
        public DocumentLine()
        {
            UserFields = new Dictionary<string, object>();
            WithholdingTaxs = new List<DocumentLineWithholdingTax>();
        }

        public List<DocumentLineWithholdingTax> WithholdingTaxs { get; set; }
        public Dictionary<string, object> UserFields { get; set; }
        public int LineId { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        public int Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal LineTotal { get; set; }
        public string Usage { get; set; }
        public string ProjectCode { get; set; }
        public string WarehouseCode { get; set; }
        public decimal PercentValue { get; set; }
    }

    public class DocumentLineWithholdingTax
    {
        public int LineId { get; set; }
        public string WTCode;
        public decimal WTAmount;
    }
}
