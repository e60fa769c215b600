/*
 * Kinds of draft document; numbering starts at 1, so default(DraftDocumentTypeEnum), which is 0,
 * matches no member.
 */
namespace ContractOne.DI.Contracts.Drafts
{
    public enum DraftDocumentTypeEnum
    {
        Contract = 1,
        Installment = 2,
        Query = 3
    }
}
