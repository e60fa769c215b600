
/*
 * Returns the IRRF base-value records for a list of distribution calculation ids.
 */
namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public interface IDistributionCalculationBaseValueOfIrrfService
    {
        List<DistributionCalculationBaseValueOfIrrf> GetListBy(List<int> distributionCalculationIds);
    }
}
