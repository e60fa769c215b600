/*
 * Plain data holder pairing a country code with its name.
 */
namespace ContractOne.Domain.BusinessOne.Countries
{
    public class Country
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
