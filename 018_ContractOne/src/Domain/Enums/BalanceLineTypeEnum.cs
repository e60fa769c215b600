/*
 * Kinds of balance line. Default equals None (0) and InitialBalance equals InitialMeasurement (2),
 * so each pair is one value under two names.
 */
namespace ContractOne.Domain.Enums
{
    public enum BalanceLineTypeEnum
    {
        None,
        Contract,
        InitialMeasurement,
        Additive,
        Dissolution,
        Measurement,
        Billing,
        SalesOrder,
        Default = None,
        InitialBalance = InitialMeasurement
    }
}
