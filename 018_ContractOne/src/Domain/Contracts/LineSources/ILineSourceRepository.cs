/*
 * Read-only source of line sources, listed in full or fetched one by id.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.LineSources
{
    public interface ILineSourceRepository
    {
        IEnumerable<LineSource> GetAll();
        LineSource GetById(int id);
    }
}
