/*
 * Same names and values as RequestPurchaseStatusEnum, so a cast between the two through int keeps
 * each state.
 */
namespace ContractOne.Domain.Enums
{
    public enum RequestStatusEnum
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
