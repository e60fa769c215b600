/*
 * Read-only source of line process types that offers only a full listing.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.LineProcessTypes
{
    public interface ILineProcessTypeRepository
    {
        IEnumerable<LineProcessType> GetAll();
    }
}
