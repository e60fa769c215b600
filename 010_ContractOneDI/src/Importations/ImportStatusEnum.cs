/*
 * Enumerates import states with implicit values: None 0, WaintingImportation 1, Imported 2 and
 * Error 3.
 */
namespace ContractOne.DI.Importations
{
    public enum ImportStatusEnum
    {
        None = 0,
        WaintingImportation,
        Imported,
        Error
    }
}
