/*
 * Installment release modes, simple or grouped, with None as zero.
 */
namespace ContractOne.DI.Contracts.Billings.Domain {
    public enum ReleaseInstallmentTypeEnum {
        None = 0,
        Simple = 1,
        Grouped = 2
    }
}
