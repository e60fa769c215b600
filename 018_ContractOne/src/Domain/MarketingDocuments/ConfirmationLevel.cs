/*
 * Pairs a WstCode number with a Name and has no behaviour.
 */
namespace ContractOne.Domain.MarketingDocuments
{
    public class ConfirmationLevel
    {
        public int WstCode { get; set; }
        public string Name { get; set; }
    }
}
