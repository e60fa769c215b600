/*
 * Service-level lookup of a CurrencyRate by currency code.
 */
namespace ContractOne.Domain.Sbo
{
    public interface ICurrencyRateService
    {
        CurrencyRate GetCurrencyRate(string currency);
    }
}
