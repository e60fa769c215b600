/*
 * Payload shape for one apportionment of a contract line; each field is copied one to one onto a
 * DocumentImportApportionment.
 */
namespace ContractOne.DI.WebHook
{
    public class ApportionmentImportWebHook
    {
        public string itemCode { get; set; }
        public string itemName { get; set; }
        public string cardCode { get; set; }
        public string cardName { get; set; }
        public decimal percentage { get; set; }
        public int companyId { get; set; }
        public int usage { get; set; }
        public string whsCode { get; set; }
        public string alternativeItemName { get; set; }
    }
}
