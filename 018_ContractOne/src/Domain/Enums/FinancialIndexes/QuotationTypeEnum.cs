namespace ContractOne.Domain.Enums.FinancialIndexes
{
    /// <summary>
    /// Enumerador de tipo de cotação
    /// </summary>
    public enum QuotationTypeEnum
    {
        /// <summary>
        /// Sem definição
        /// </summary>
        eNone = 0,
        /// <summary>
        /// Real
        /// </summary>
        eReal = 1,
        /// <summary>
        /// Projetada
        /// </summary>
        eProjected = 2
    }
}
