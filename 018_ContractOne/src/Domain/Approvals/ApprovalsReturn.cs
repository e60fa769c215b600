/*
 * Gathers pending approval counts and the pending purchase request documents for display.
 */
using ContractOne.Domain.Sbo.Documents;

namespace ContractOne.Domain.Approvals
{
    public class ApprovalsReturn
    {
        public ApprovalsReturn()
        {
            RequestsPurchase = new List<Document>();
        }
        public int All { get; set; }
        public int RequestPurchaseApprovalPendingCount { get; set; }
        public int ContractsApprovalPendingCount { get; set; }
        public List<Document> RequestsPurchase { get; set; }

        /// <summary>
        /// Sets the count to the total list length, not the batch size. For example, adding 3 and
        /// then 2 gives 5. All and ContractsApprovalPendingCount are never changed here.
        /// </summary>
        public void Add(List<Document> requests)
        {
            RequestsPurchase.AddRange(requests);

            RequestPurchaseApprovalPendingCount = RequestsPurchase.Count;
        }
    }
}
