/*
 * A plain data row tying a DraftEntry to a WddCode, plus the Status and ProcesStat strings.
 */
namespace ContractOne.Domain.MarketingDocuments
{
    public class DocumentsForconfirmation
    {
        public int DraftEntry { get; set; }
        public int WddCode { get; set; }
        public string Status { get; set; }
        public string ProcesStat { get; set; }
    }
}
