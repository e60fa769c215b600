using System;
using ContractOne.DI.Approvals;

namespace ContractOne.DI.Helpers.Filters
{
    /// <summary>
    /// Search filter of the quotation and purchase request approval lists: flow status, approver,
    /// contract, company, project, item text, requester, urgency and the interval of the flow date.
    /// A date left empty stays DateTime.MinValue, which the queries read as no limit.
    /// </summary>
    public class QuotationApprovalFilter
    {
        public ApprovalFlowStatusEnum Status { get; set; }
        public string UserName { get; set; }
        public int ContractId { get; set; }
        public int CompanyId { get; set; }
        public string PrjCode { get; set; }
        public string SerchValue { get; set; }
        public int RequesterId { get; set; }
        public bool Urgent { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Takes the two editor values; a value that is not a date leaves its end of the interval
        /// open.
        /// </summary>
        public void SetDateInterval(object startDate, object endDate)
        {
            StartDate = startDate is DateTime start ? start : DateTime.MinValue;
            EndDate = endDate is DateTime end ? end : DateTime.MinValue;
        }
    }
}
