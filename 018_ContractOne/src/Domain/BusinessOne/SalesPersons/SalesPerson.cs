/*
 * Carries a sales person's numeric code and name as a plain data holder.
 */
namespace ContractOne.Domain.BusinessOne.SalesPersons
{
    public class SalesPerson
    {
        public int SlpCode { get; set; }
        public string SlpName { get; set; }
    }
}
