/*
 * A plain data row linking a WddCode to a StepCode, a UserID and a Status string.
 */
namespace ContractOne.Domain.MarketingDocuments
{
    public class DocumentsForApprovalAuthorizers
    {
        public int WddCode { get; set; }
        public string Status { get; set; }
        public int StepCode { get; set; }
        public int UserID { get; set; }
    }
}
