/*
 * Places where a default reason applies; None (0) is the unset default.
 */
namespace ContractOne.DI.Settings.DefaultReasons
{
    public enum DefaultReasonPlaceEnum
    {
        None = 0,
        MeasurementCancel = 1,
        DisagreementCreate = 2,
        DiscountContractInstallments = 3
    }
}
