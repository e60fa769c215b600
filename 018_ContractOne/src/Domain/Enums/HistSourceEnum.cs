/*
 * Names the origin of a history entry; adds UserFieldD beyond HistorySourceEnum's values.
 */
namespace ContractOne.Domain.Enums
{
    public enum HistSourceEnum
    {
        None = 0,
        RequestPurchase = 1,
        Approval = 2,
        Quotation = 3,
        Contract = 4,
        UserFieldD = 5,
    }
}
