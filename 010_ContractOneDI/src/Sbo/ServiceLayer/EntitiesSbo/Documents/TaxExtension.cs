/*
 * Tax extension block of a DocumentMark: a main usage number and Incoterms text.
 */
namespace ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Documents
{
    public class TaxExtension
    {
        public int MainUsage { get; set; }

        public string Incoterms { get; set; }
    }
}
