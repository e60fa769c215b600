/*
 * Lists message kinds with explicit values. Error is 0, so it is the default value of the enum.
 */
namespace ContractOne.Domain.Enums;

public enum MessageType
{
    Error = 0,
    Information = 1,
    None = 2,
    Success = 3,
    Warning = 4,
}
