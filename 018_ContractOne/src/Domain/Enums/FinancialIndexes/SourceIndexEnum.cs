namespace ContractOne.Domain.Enums.FinancialIndexes
{
    /// <summary>
    /// Enumerador indice origem (municipal, federal, estadual)
    /// </summary>
    public enum SourceIndexEnum
    {
        /// <summary>
        /// Default for an unset field. Real origins are 1 to 3.
        /// </summary>
        eNone = 0,
        Federal = 1,
        State = 2,
        Municipal = 3
    }
}
