/*
 * Gets the CurrencyRate for a currency code; the return type is non-nullable.
 */
namespace ContractOne.Domain.Sbo
{
    public interface ICurrencyRateRepository
    {
        CurrencyRate GetCurrencyRate(string currency);
    }
}
