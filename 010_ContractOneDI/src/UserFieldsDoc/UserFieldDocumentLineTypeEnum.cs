/*
 * Whether a user field belongs to a document header or line. None is 0.
 */
namespace ContractOne.DI.UserFieldsDoc
{
    public enum UserFieldDocumentLineTypeEnum
    {
        None = 0,
        Header = 1,
        Line = 2,
    }
}
