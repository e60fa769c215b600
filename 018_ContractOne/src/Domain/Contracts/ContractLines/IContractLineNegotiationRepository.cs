/*
 * Read-only access to line negotiations: all of them, or those of one contract line.
 */
namespace ContractOne.Domain.Contracts.ContractLines
{
    public interface IContractLineNegotiationRepository
    {
        List<ContractLineNegotiation> GetAll();
        List<ContractLineNegotiation> GetAllByContractLineId(int contractLineId);
    }
}
