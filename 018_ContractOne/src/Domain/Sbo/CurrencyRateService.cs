using System;

namespace ContractOne.Domain.Sbo
{
    public class CurrencyRateService : ICurrencyRateService
    {
        private readonly ICurrencyRateRepository _currencyRateRepository;

        public CurrencyRateService(ICurrencyRateRepository currencyRateRepository)
        {
            _currencyRateRepository = currencyRateRepository;
        }

        /// <summary>
        /// The rate of the day; a currency with no rate recorded for today throws.
        /// </summary>
        public CurrencyRate GetCurrencyRate(string currency)
        {
            return _currencyRateRepository.GetCurrencyRate(currency)
                   ?? throw new Exception($"Não encontrato câmbio para a moeda {currency}");
        }
    }
}
