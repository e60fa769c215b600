/*
 * Status values for quotations and for the suppliers taking part in them; None is each enum's
 * default zero value.
 */
namespace ContractOne.Domain.Quotations;

public enum QuotationStatusEnum
{
    None,
    OnQuotation,
    PendingApproval,
    Approved,
    PartialApproved,
    Disapproved,
    RequestCorrection,
    Canceled,
    Finished,
    SendedToSupplier,
    FinalizedPricing
}

public enum QuotationSupplierStatusEnum
{
    None,
    OnQuotation,
    Finalized
}
