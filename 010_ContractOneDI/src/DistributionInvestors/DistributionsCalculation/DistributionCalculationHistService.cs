/*
 * Service for distribution calculation history rows, backed by an injected repository. It reads
 * rows by calculation id, validates and adds rows, and updates rows. It also builds new, unsaved
 * rows from a DistributionCalculation. Add and Update both leave the record's StateRecord at
 * Initial once the repository call returns.
 */
using ContractOne.DI.Factory;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationHistService : IDistributionCalculationHistService
    {
        private readonly IDistributionCalculationHistRepository _distributionCalculationHistRepository;

        public DistributionCalculationHistService(IDistributionCalculationHistRepository distributionCalculationHistRepository) =>
            _distributionCalculationHistRepository = distributionCalculationHistRepository;

        public List<DistributionCalculationHist> GetByDistributionCalculationId(int distributionCalculationId) =>
            _distributionCalculationHistRepository.GetByDist(distributionCalculationId);
        public void Add(DistributionCalculationHist distributionCalculationHist)
        {
            // Validate throws an ArgumentException listing every missing field, and it runs before
            // the repository is reached.
            distributionCalculationHist.Validate();

            _distributionCalculationHistRepository.Add(distributionCalculationHist);
            distributionCalculationHist.StateRecord = eState.Initial;
        }

        public void Update(DistributionCalculationHist distributionCalculationHist)
        {
            // StateRecord is set to Update before the repository call and reset to Initial after
            // it; if the repository throws, the state stays at Update.
            distributionCalculationHist.StateRecord = eState.Update;
            _distributionCalculationHistRepository.Update(distributionCalculationHist);
            distributionCalculationHist.StateRecord = eState.Initial;
        }

        /// <summary>
        /// Copies the calculation's id and its current status, so the row records the status at the
        /// time it is created. Type is not set here, and the row is not stored until it is passed
        /// to Add.
        /// </summary>
        public DistributionCalculationHist CreateDistributionCalculationHist(DistributionCalculation distribution, string message, int objType)
        {
            var result = DBContractOne.CreateObject<DistributionCalculationHist>();

            result.DistributionCalculationId = distribution.Id;
            result.DistributionCalculationStatusEnum = distribution.StatusEnum;
            result.Hist = message;
            result.DateAdd = Obberel.DI.DataBaseAdapter.GetServerDate();
            // The user name comes from the parameters of the current Obberel connection.
            result.UserName = Obberel.DI.Connection.Instance.ConnectionParameter.UserName;
            result.ObjType = objType;

            return result;
        }
    }
}
