/*
 * Request body carrying a list of documents together with a Remakes text.
 */
namespace ContractOne.Web.Models.Approvals
{
    public class DocumentRepprovalModel
    {
        public List<Domain.Sbo.Documents.Document>? Documents { get; set; }
        public string? Remakes { get; set; }
    }
}
