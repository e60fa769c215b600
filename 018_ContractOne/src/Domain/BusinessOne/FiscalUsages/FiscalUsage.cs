/*
 * Plain data holder pairing a usage id with its usage text and description.
 */
namespace ContractOne.Domain.BusinessOne.FiscalUsages
{
    public class FiscalUsage
    {
        public int ID { get; set; }
        public string Usage { get; set; }
        public string Descr { get; set; }
    }
}
