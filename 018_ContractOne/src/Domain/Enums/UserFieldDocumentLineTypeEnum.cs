/*
 * Says whether a user field belongs to a document header or to a line.
 */
namespace ContractOne.Domain.Enums
{
    public enum UserFieldDocumentLineTypeEnum
    {
        None = 0,
        Header = 1,
        Line = 2,
    }
}
