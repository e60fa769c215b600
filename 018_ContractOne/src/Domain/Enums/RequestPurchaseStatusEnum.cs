/*
 * Purchase request states from pending through approval, quotation and fulfilment to canceled;
 * RequestStatusEnum repeats the same names with the same values.
 */
namespace ContractOne.Domain.Enums
{
    public enum RequestPurchaseStatusEnum
    {
        None = 0,
        Pending = 1,
        Disapproved = 2,
        Approved = 3,
        OnQuotation = 4,
        RequestCorrection = 5,
        InApproving = 6,
        PartialApproved = 7,
        Attended = 8,
        AttendedPartial = 9,
        Canceled = 10,
    }
}
