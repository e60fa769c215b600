/*
 * Outcome levels for an import reason, with None as zero default.
 */
namespace ContractOne.DI.Importations;

public enum ReasonTypeEnum
{
    None    = 0,
    Error   = 1,
    Warning = 2,
    Sucess  = 3
}
