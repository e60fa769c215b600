/*
 * Output formats for drafts, starting at 1, so the default value 0 names no member.
 */
namespace ContractOne.DI.Contracts.Drafts
{
    public enum FileExtensionTypeEnum
    {
        Pdf = 1,
        Rtf = 2
    }
}
