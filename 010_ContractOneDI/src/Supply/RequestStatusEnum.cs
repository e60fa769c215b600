/*
 * Purchase request statuses 0 to 10. The numbers do not follow workflow order; for example,
 * InApproving is 6, while Approved is 3.
 */
namespace ContractOne.DI.Supply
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
        Canceled = 10
    }
}
