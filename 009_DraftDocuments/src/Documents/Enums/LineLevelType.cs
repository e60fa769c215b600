/*
 * Nesting depth of a field: accessor count minus one, with Header at the top level.
 */
namespace DraftDocuments.Documents.Enums
{
    public enum LineLevelType
    {
        Header = 0,
        LineLevelOne = 1,
        LineLevelTwo = 2,
        LineLevelTree = 3,
        LineLevelFour = 4,
        LineLevelFive = 5
    }
}
