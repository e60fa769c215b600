/*
 * Holds approval-pending counts and the pending purchase request documents for a response.
 */
using System.Collections.Generic;

namespace ContractOne.Web.Models.Approvals
{
    public class ApprovalsReturn
    {
        public ApprovalsReturn()
        {
            RequestsPurchase = new List<Domain.Sbo.Documents.Document>();
        }

        public int All { get; set; }
        public int RequestPurchaseApprovalPendingCount { get; set; }
        public int ContractsApprovalPendingCount { get; set; }

        public List<Domain.Sbo.Documents.Document> RequestsPurchase { get; set; }

        /// <summary>
        /// Appends documents and resets RequestPurchaseApprovalPendingCount to the running list
        /// size. Calls with 2 and then 3 documents leave it at 5. All and the contracts count are
        /// not touched.
        /// </summary>
        internal void Add(List<Domain.Sbo.Documents.Document> requests)
        {
            RequestsPurchase.AddRange(requests);
            RequestPurchaseApprovalPendingCount = RequestsPurchase.Count;
        }
    }
}
