/*
 * Result shape holding an int DocEntry paired with a PreInvoiceStatusEnum from Billings, both
 * read-write.
 */
using ContractOne.Domain.Billings;

namespace ContractOne.Domain.TransactionNotifications
{
    public interface IProcessAuthorizationAlternativeReturn
    {
        int DocEntry { get; set; }
        PreInvoiceStatusEnum PreInvoiceStatusEnum { get; set; }
    }
}
