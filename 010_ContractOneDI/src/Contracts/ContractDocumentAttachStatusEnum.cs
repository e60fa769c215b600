/*
 * Statuses of a contract's attached document, from Open (1) to Declined (5).
 */
namespace ContractOne.DI.Contracts {


    public enum ContractDocumentAttachStatusEnum {
        None = 0,
        Open = 1,
        Sent = 2,
        Signed = 3,
        Cancelled = 4,
        Declined = 5
    }
}
