/*
 * What an email alert is based on. None is 0, and Custom sits at 7, before ContractNotReadjusted
 * at 8.
 */
namespace ContractOne.DI.Settings.EmailManagers
{
    public enum AlertDateBaseTypeEnum
    {
        None = 0,
        ContractDateEnd = 1,
        LineBirthdayDate = 2,
        InstallmentNotReleased = 3,
        ContractStatusChange = 4,
        MeasurementPendingApproval = 5,
        GuaranteePaymentPendingApproval = 6,
        Custom = 7,
        ContractNotReadjusted = 8
    }
}
