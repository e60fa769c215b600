/*
 * Quotation states, with explicit values 0 to 10. None, at 0, is the value of an unset field, and
 * reordering members leaves their numbers unchanged.
 */
namespace ContractOne.DI.Supply.Quotations
{
    public enum QuotationStatusEnum
    {
        None = 0,
        OnQuotation = 1,
        PendingApproval = 2,
        Approved = 3,
        PartialApproved = 4,
        Disapproved = 5,
        RequestCorrection = 6,
        Canceled = 7,
        Finished = 8,
        SendedToSupplier = 9,
        FinalizedPricing = 10,
    }
}
