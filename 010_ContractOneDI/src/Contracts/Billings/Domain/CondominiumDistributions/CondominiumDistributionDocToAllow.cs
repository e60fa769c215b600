/*
 * Groups a condominium measurement, a measurement, a contract, a Setting, an integer QtdDist and a
 * BplId into one object. It holds only settable properties and no logic.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;

public class CondominiumDistributionDocToAllow
{
    public CondominiumMeasurement CondominiumMeasurement { get; set; }
    public Measurement Measurement { get; set; }
    public Contract Contract { get; set; }
    public int QtdDist { get; set; }
    public Setting Setting { get; set; }
    public int BplId { get; set; }
}
