/*
 * Lists every Currency, with no filter parameter.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.Currencies
{
    public interface ICurrenciesRepository
    {

        public List<Currency> GetAllCurrencies();
    }
}
