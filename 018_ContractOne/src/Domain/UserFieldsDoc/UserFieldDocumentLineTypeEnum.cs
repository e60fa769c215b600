/*
 * Header versus line targeting for user fields; None = 0 is the default.
 */
namespace ContractOne.Domain.UserFieldsDoc
{
    public enum UserFieldDocumentLineTypeEnum
    {
        None = 0,
        Header = 1,
        Line = 2
    }
}
