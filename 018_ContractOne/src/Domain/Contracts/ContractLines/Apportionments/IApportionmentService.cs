/*
 * Service view of apportionments: get, update, and the effective and per-line lists. Add, remove
 * and the effective-date lookup are not exposed here.
 */
namespace ContractOne.Domain.Contracts.ContractLines.Apportionments;

public interface IApportionmentService
{
    Apportionment Get(int id);
    void UpdateApportionment(Apportionment apportionment);
    List<Apportionment> GetEffectiveApportionments(int contractId, int contractLineId, DateTime currentDate);
    List<Apportionment> GetApportionmentsByContractLine(int contractLineId);
}
