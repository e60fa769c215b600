/*
 * Reads and stores history rows for distribution calculation beneficiaries through an injected
 * repository, and builds new rows for callers to fill and save. Add validates the row, passes it
 * to the repository, then sets its record state back to Initial.
 * CreateDistributionCalculationBeneficiaryHist only builds an object in memory, so the caller must
 * still pass it to Add to store it.
 */
using ContractOne.DI.Factory;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationBeneficiaryHistService : IDistributionCalculationBeneficiaryHistService
    {
        private readonly IDistributionCalculationBeneficiaryHistRepository _distributionCalculationBeneficiaryHistRepository;
        public DistributionCalculationBeneficiaryHistService(IDistributionCalculationBeneficiaryHistRepository distributionCalculationBeneficiaryHistRepository) =>
            _distributionCalculationBeneficiaryHistRepository = distributionCalculationBeneficiaryHistRepository;

        public List<DistributionCalculationBeneficiaryHist> GetByDistributionCalculationHistId(int distributionCalculationHistId) =>
            _distributionCalculationBeneficiaryHistRepository.GetByDistributionCalculationHistId(distributionCalculationHistId);

        public void Add(DistributionCalculationBeneficiaryHist distributionCalculationBeneficiaryHist)
        {
            // Validation runs before the repository call, so if Validate throws, the repository
            // Add is never reached.
            distributionCalculationBeneficiaryHist.Validate();
            _distributionCalculationBeneficiaryHistRepository.Add(distributionCalculationBeneficiaryHist);
            // The state goes back to Initial only after the repository Add returns without
            // throwing.
            distributionCalculationBeneficiaryHist.StateRecord = Obberel.DI.eState.Initial;
        }

        public DistributionCalculationBeneficiaryHist CreateDistributionCalculationBeneficiaryHist(int distributionCalculationHistId, DistributionCalculationBeneficiary distributionCalcBeneficiary,
            string message, int docEntry)
        {
            // The row comes from the DBContractOne factory and is not stored here.
            var result = DBContractOne.CreateObject<DistributionCalculationBeneficiaryHist>();

            result.DistributionCalculationHistId = distributionCalculationHistId;
            result.DistributionCalculationBeneficiaryId = distributionCalcBeneficiary.Id;
            result.DocEntry = docEntry;
            result.Hist = message;
            // DateAdd uses the database server's date, not the local clock.
            result.DateAdd = Obberel.DI.DataBaseAdapter.GetServerDate();

            return result;
        }
    }
}
