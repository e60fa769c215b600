/*
 * Lists every Country, with no filter parameter.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.Countries
{
    public interface ICountryRepository
    {
        IEnumerable<Country> GetAll();
    }
}
