/*
 * Storage contract for contract line apportionments. Besides add, update and remove, it lists all
 * apportionments of a line and those effective for a contract and line at a given date, and
 * returns the effective date that applies at that date.
 */
namespace ContractOne.Domain.Contracts.ContractLines.Apportionments;

public interface IApportionmentRepository
{
    Apportionment Get(int id);
    void Update(Apportionment apportionment);
    void Add(Apportionment apportionment);
    void Remove(Apportionment apportionment);
    List<Apportionment> GetEffectiveApportionments(int contractId, int contractLineId, DateTime currentDate);
    List<Apportionment> GetApportionmentsByContractLine(int contractLineId);
    DateTime GeteCurrentEffectiveDate(int contractId, int contractLineId, DateTime currentDate);
}
