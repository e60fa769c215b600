/*
 * Ways a billing is produced, numbered 0 to 5 in declaration order.
 */
namespace ContractOne.Domain.Enums
{
    public enum BillingTypeEnum
    {
        None,
        Measurement,
        Installment,
        Recurrence,
        Calculation,
        MeasuredInstallment
    }
}
