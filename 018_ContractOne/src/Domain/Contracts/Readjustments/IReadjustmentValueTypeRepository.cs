/*
 * Read-only source of readjustment value types that offers only a full listing.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.Readjustments
{
    public interface IReadjustmentValueTypeRepository
    {
        IEnumerable<ReadjustmentValueType> GetAll();
    }
}
