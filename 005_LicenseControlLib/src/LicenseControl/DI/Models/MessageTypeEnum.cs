/*
 * Message severities; no member is 0, so default(MessageTypeEnum) is unnamed.
 */
namespace LicenseControl.DI.Models
{
    public enum MessageTypeEnum
    {
        None = -1,
        Warning = 1,
        Error = 2,
        Success = 3
    }
}
