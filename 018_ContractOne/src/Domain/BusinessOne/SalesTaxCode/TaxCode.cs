/*
 * Holds a tax code with its name and decimal rate, without any behaviour.
 */
namespace ContractOne.Domain.BusinessOne.SalesTaxCode
{
    public class TaxCode
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal Rate { get; set; }
    }
}
