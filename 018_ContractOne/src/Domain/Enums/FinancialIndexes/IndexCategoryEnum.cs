namespace ContractOne.Domain.Enums.FinancialIndexes
{
    /// <summary>
    /// Enumerador indice agrupamento de indices
    /// </summary>
    public enum IndexCategoryEnum
    {
        /// <summary>
        /// Default for an unset field, meaning no category chosen.
        /// </summary>
        eNone = 0,
        /// <summary>
        /// Construção
        /// </summary>
        eContruction = 1,
        /// <summary>
        /// Mercado
        /// </summary>
        eMarket = 2
    }
}
