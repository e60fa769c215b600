/*
 * Pairs a list of documents being disapproved with a single remarks text that applies to all of
 * them.
 */
using ContractOne.Domain.Sbo.Documents;

namespace ContractOne.Domain.Approvals
{
    public class DocumentRepprovalModel
    {
        public List<Document> Documents { get; set; }
        public string Remakes { get; set; }
    }
}
