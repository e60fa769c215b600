/*
 * Source of a condominium measurement line: a contract line or an extra cost.
 */
namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements {
    public enum CondominiumMeasurementLineSourceEnum {
        None = 0,
        ContractLine = 1,
        ExtraCost = 2,
    }
}
