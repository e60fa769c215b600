/*
 * Enums for financial indexes: source level, correction mode and type, index category and
 * quotation type.
 */
namespace ContractOne.DI.Contracts.FinancialIndexes
{
    /// <summary>
    /// Every enum here gives 0 to an eNone member, so an unset field reads as none.
    /// </summary>
    public enum eSourceIndex
    {
        eNone = 0,
        Federal = 1,
        State = 2,
        Municipal = 3,
    }

    
    public enum eCorrectionMode
    {
        eNone = 0,
        eBefore = 1,
        eAfter = 2
    }

    public enum eCorrectionType
    {
        eNone = 0,
        Monthly = 1,
        Daily = 2
    }

    public enum eIndexCategory
    {
        eNone = 0,
        eContruction = 1,
        eMarket = 2,
    }

    /// <summary>
    /// eReal is 1 and eProjected is 2, so a quotation type stored as 1 is the real one.
    /// </summary>
    public enum eFinancialIndexQuotationType
    {
        eNone = 0,
        eReal = 1,
        eProjected = 2,
        // The name the readjustment tests use for a published (real) index quotation.
        Index = eReal,
    }
}
