/*
 * Measurement import states; ImportError is an alias of Error (3).
 */
namespace ContractOne.DI.Contracts.Measurements.MeasurementImports
{
    public enum MeasurementImportStatusEnum
    {
        None = 0,
        WaintingImportation = 1,
        Imported = 2,
        Error = 3,
        ImportError = Error
    }
}
