/*
 * Groups a rent measurement, its measurement and its contract with a QtdRentDist count as plain
 * auto-properties with no behaviour.
 */
using Obberel.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Provisions.RentMeasurements;
using ContractOne.DI.Measurements;
namespace ContractOne.DI.Provisions.RentDistributions
{
    public class RentDistributionDocToAllow
    {
        public RentMeasurement RentMeasurement { get; set; }
        public Measurement Measurement { get; set; }
        public Contract Contract { get; set; }
        public int QtdRentDist { get; set; }
    }
}
