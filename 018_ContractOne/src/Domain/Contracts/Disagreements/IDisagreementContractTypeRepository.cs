/*
 * Read-only source of disagreement contract types that offers only a full listing.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.Disagreements
{
    public interface IDisagreementContractTypeRepository
    {
        IEnumerable<DisagreementContractType> GetAll();
    }
}
