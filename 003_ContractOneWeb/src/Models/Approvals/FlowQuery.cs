/*
 * Request body wrapping a single optional query string.
 */
namespace ContractOne.Web.Models.Approvals
{
    public class FlowQuery
    {
        public string? Query { get; set; }
    }
}
