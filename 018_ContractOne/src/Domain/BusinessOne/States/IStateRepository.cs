/*
 * Lists every State, or only those for a country code.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.States
{
    public interface IStateRepository
    {
        IEnumerable<State> GetAll();
        IEnumerable<State> GetAllByCountryCode(string countryCode);
    }
}
