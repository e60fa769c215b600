/*
 * Condominium measurement document statuses, with Canceled at 2 coming before Closed at 3.
 */
namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements {
    public enum CondominiumMeasurementDocStatusEnum {
        None = 0,
        Open = 1,
        Canceled = 2,
        Closed = 3
    }
}
