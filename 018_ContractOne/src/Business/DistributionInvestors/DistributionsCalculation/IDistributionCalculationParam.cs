/*
 * Holds the input for a distribution calculation run: a reference date, the target contract ids,
 * the user, and the provision document and tax dates, plus a flag for using them.
 */
namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public interface IDistributionCalculationParam
    {
        DateTime ReferenceDate { get; set; }
        List<int> ContractIds { get; set; }
        string UserName { get; set; }

        DateTime DocDateProvision { get; set; }
        DateTime TaxDateProvision { get; set; }
        bool UseDateForProvision { get; set; }
    }
}
