/*
 * Same origins and values as HistSourceEnum from 1 to 4, without UserFieldD.
 */
namespace ContractOne.Domain.Enums
{
    public enum HistorySourceEnum
    {
        None = 0,
        RequestPurchase = 1,
        Approval = 2,
        Quotation = 3,
        Contract = 4
    }
}
