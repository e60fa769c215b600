/*
 * Declares a general version comparison from a string, plus three fixed-version checks.
 */
namespace ContractOne.DI.Sbo.Repositories
{
    public interface ISboVersion
    {
        bool IsVersionEqualOrHigher(string sapVersion);
        bool IsSap92Pl04OrHigher();
        bool IsSap93OrHigher();
        bool IsSap10OrHigher();
    }
}
