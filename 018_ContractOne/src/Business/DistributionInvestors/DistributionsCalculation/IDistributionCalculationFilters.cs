/*
 * Holds the criteria for looking up distribution calculations. Besides a single ContractId it has
 * a ContractIds list, an undertaking, a card code, a status and an optional date range.
 */
namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public interface IDistributionCalculationFilters
    {
        int ContractId { get; set; }
        int UndertakingId { get; set; }
        string CardCode { get; set; }
        int Status { get; set; }
        DateTime? RefDateStart { get; set; }
        DateTime? RefDateEnd { get; set; }
        List<int> ContractIds { get; set; }
    }
}
