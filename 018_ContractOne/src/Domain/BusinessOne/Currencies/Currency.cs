/*
 * Plain data holder pairing a currency code with its name.
 */
namespace ContractOne.Domain.BusinessOne.Currencies
{
    public class Currency
    {
        public string CurrCode { get; set; }
        public string CurrName { get; set; }
    }
}
