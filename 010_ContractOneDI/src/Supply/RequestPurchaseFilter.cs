/*
 * Holds the criteria for listing purchase requisitions. Every value except QuotationId is fixed by
 * the constructor; QuotationId has a public setter and stays 0 until assigned.
 */
namespace ContractOne.DI.Supply
{
    public class RequestPurchaseFilter
    {
        public RequestStatusEnum Status { get; }
        public string UserName { get; }
        public string Description { get; }
        public int GroupId { get; }
        public string CompanyDb { get; }
        public int CompanyId { get; }
        public string ProjectCode { get; }
        /// <summary>
        /// Kept as a string here, while RequestPurchase stores its requester as an int.
        /// </summary>
        public string RequesterId { get; }
        public int QuotationId { get; set; }

        public RequestPurchaseFilter(RequestStatusEnum status, string userName, string description, int groupId, string companyDb, int companyId, string projectCode, string requesterId)
        {
            Status = status;
            UserName = userName;
            Description = description;
            GroupId = groupId;
            CompanyDb = companyDb;
            CompanyId = companyId;
            ProjectCode = projectCode;
            RequesterId = requesterId;
        }

    }
}
