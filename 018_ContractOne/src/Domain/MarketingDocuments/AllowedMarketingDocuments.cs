/*
 * Holds a single ObjType number as a plain settable property.
 */
namespace ContractOne.Domain.MarketingDocuments
{
    public class AllowedMarketingDocuments
    {
        public int ObjType { get; set; }
    }
}
