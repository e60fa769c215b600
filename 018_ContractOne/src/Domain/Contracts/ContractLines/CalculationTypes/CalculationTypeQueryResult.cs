/*
 * Carries a calculation query's final text together with the base value and total read back from
 * it.
 */
namespace ContractOne.Domain.Contracts.ContractLines.CalculationTypes
{
    public class CalculationTypeQueryResult
    {
        public string QueryFinal { get; set; }

        public decimal BaseValue { get; set; }
        public decimal Total { get; set; }
    }
}
