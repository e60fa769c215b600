/*
 * Holds the criteria for looking up distribution events and their lines: an optional
 * reference-date range, plus status, contract, release type and origin as integers.
 */
namespace ContractOne.Business.DistributionInvestors.DistributionEvents
{
    public interface IDistributionEventFilters
    {
        DateTime? RefDateStart { get; set; }
        DateTime? RefDateEnd { get; set; }
        int Status { get; set; }
        int ContractId { get; set; }
        int ReleaseTypeId { get; set; }
        int Origin { get; set; }
    }
}
