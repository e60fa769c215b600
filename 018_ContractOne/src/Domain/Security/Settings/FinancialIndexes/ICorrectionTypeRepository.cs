/*
 * Declares a single read that lists every CorrectionType.
 */
namespace ContractOne.Domain.Security.Settings.FinancialIndexes;

public interface ICorrectionTypeRepository
{
    List<CorrectionType> GetCorrectionTypes();
}
