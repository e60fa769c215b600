namespace ContractOne.DI.DistributionInvestors.DocumentsInvoices
{
    /// <summary>
    /// Icones de apresentação de impostos retidos
    /// </summary>
    public class DocumentLineWithholdingTax
    {
        /// <summary>
        /// ID da linha
        /// </summary>
        public int LineId { get; set; }

        /// <summary>
        /// Código de retenção
        /// </summary>
        public string WTCode;

        /// <summary>
        /// Valor da retenção
        /// </summary>
        public decimal WTAmount;
    }
}
