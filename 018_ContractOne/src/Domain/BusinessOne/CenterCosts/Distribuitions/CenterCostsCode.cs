/*
 * Plain data holder for a cost center code. DimCode is nullable, so a code may carry no dimension.
 */
namespace ContractOne.Domain.BusinessOne.CenterCosts.Distribuitions
{
    public class CenterCostsCode
    {
        public string OcrCode { get; set; }
        public string OcrName { get; set; }
        public string Locked { get; set; }
        public short? DimCode { get; set; }
        public string Active { get; set; }
    }
}
