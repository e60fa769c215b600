/*
 * Read-only source of recurrence types, listed in full or fetched one by id.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.RecurrenceTypes
{
    public interface IRecurrenceTypeRepository
    {
        IEnumerable<RecurrenceType> GetAll();
        RecurrenceType GetById(int id);
    }
}
