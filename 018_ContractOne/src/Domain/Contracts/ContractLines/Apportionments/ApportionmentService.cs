/*
 * Thin service over the apportionment repository; only GetEffectiveApportionments adds logic of
 * its own.
 */
namespace ContractOne.Domain.Contracts.ContractLines.Apportionments
{
    using System.Collections.Generic;

    public class ApportionmentService : IApportionmentService
    {
        private readonly IApportionmentRepository _apportionmentRepository;

        public ApportionmentService(IApportionmentRepository apportionmentRepository)
        {
            _apportionmentRepository = apportionmentRepository;
        }

        public Apportionment Get(int id) => _apportionmentRepository.Get(id);

        public List<Apportionment> GetApportionmentsByContractLine(int contractLineId) => _apportionmentRepository.GetApportionmentsByContractLine(contractLineId);

        public List<Apportionment> GetEffectiveApportionments(int contractId, int contractLineId, System.DateTime currentDate)
        {
            // The repository first picks an effective date for the contract line from currentDate,
            // then the rows for that date are fetched; the second query depends on the first one's
            // result.
            var effectiveDate = _apportionmentRepository.GeteCurrentEffectiveDate(contractId, contractLineId, currentDate);
            return _apportionmentRepository.GetEffectiveApportionments(contractId, contractLineId, effectiveDate);
        }

        public void UpdateApportionment(Apportionment apportionment) => _apportionmentRepository.Update(apportionment);
    }
}
