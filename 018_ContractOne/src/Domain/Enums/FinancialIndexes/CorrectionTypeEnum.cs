namespace ContractOne.Domain.Enums.FinancialIndexes
{
    /// <summary>
    /// Enumeração de tipo correção IGC
    /// </summary>
    public enum CorrectionTypeEnum
    {
        /// <summary>
        /// Sem definição
        /// </summary>
        eNone = 0,

        /// <summary>
        /// Mensal
        /// </summary>
        Monthly = 1,

        /// <summary>
        /// Diaria
        /// </summary>
        Daily = 2
    }
}
