
/*
 * Owner statuses in a condominium measurement, from Allowed (1) through WaitingRelease (3); None
 * is zero.
 */
namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements {
    public enum CondominiumMeasurementOwnerStatusEnum {
        None = 0,
        Allowed = 1,
        Provisioned = 2,
        WaitingRelease = 3
    }
}
