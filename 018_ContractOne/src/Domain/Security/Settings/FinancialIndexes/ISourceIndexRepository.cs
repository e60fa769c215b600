/*
 * Declares a single read that lists every SourceIndex.
 */
namespace ContractOne.Domain.Security.Settings.FinancialIndexes;

public interface ISourceIndexRepository
{
    List<SourceIndex> GetAllSourceIndices();
}
