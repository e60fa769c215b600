using System.Collections.Generic;
using SAPbobsCOM;

namespace ContractOne.DI.DistributionInvestors.DocumentsInvoices
{
    /// <summary>
    ///  Linha de documento
    /// </summary>
    public class DocumentLine
    {
        /// <summary>
        /// Tipada ícone de apresentação de impostos retidos
        /// </summary>
        public SAPbobsCOM.BoYesNoEnum WTLiable;

        /// <summary>
        /// Construtor
        /// </summary>
        public DocumentLine()
        {
            // Both collections start empty, never null, so callers can add user fields and
            // withheld taxes without checking first.
            UserFields = new Dictionary<string, object>();
            WithholdingTaxs = new List<DocumentLineWithholdingTax>();
        }        
      
        /// <summary>
        /// ICONES DE APRESENTAÇÃO DE IMPOSTOS RETIDOS
        /// </summary>
        public List<DocumentLineWithholdingTax> WithholdingTaxs { get; set; }

        /// <summary>
        /// Campos Adicionais
        /// </summary>
        public Dictionary<string, object> UserFields { get; set; }

        /// <summary>
        /// ID de identificação da linha
        /// </summary>
        public int LineId { get; set; }

        /// <summary>
        /// Código do Artigo
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// Descrição do Artigo
        /// </summary>
        public string ItemDescription { get; set; }

        /// <summary>
        /// Quantidade
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// Preço Unitário
        /// </summary>
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// Total da linha
        /// </summary>
        public decimal LineTotal { get; set; }

        /// <summary>
        /// Utilização
        /// </summary>
        public string Usage { get; set; }

        /// <summary>
        /// Projeto
        /// </summary>
        public string ProjectCode { get; set; }

        /// <summary>
        /// Warehouse where the line's item is handled; it has no summary unlike the other
        /// properties.
        /// </summary>
        public string WarehouseCode { get; set; }

        /// <summary>
        /// Percentagem
        /// </summary>
        public decimal PercentValue { get; set; }
    }
}
