/*
 * Which source a measurement import takes the card code from; None is 0.
 */
namespace ContractOne.DI.Contracts.Measurements.MeasurementImports
{
    public enum MeasurementImportCardCodeSourceEnum
    {
        None = 0, 
        Contract = 1,
        Representative = 2
    }
}
