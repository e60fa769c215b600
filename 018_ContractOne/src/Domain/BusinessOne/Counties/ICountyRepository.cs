/*
 * Lists every County, or only those for a state code.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.Counties
{
    public interface ICountyRepository
    {
        IEnumerable<County> GetAll();

        public IEnumerable<County> GetAllByStateCode(string stateCode);
    }
}
