/*
 * Lists the transaction kinds; None is 0, so an unset field reads as None.
 */
namespace ContractOne.DI.Sbo.SboTransactionControls
{
    public enum TransactionTypeEnum
    {
        None = 0,
        Add = 1,
        Update = 2,
        Delete = 3,
        Cancel = 4,
        Close = 5
    }
}
