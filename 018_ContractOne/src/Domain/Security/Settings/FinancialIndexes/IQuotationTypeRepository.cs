/*
 * Declares a single read that lists every QuotationType.
 */
namespace ContractOne.Domain.Security.Settings.FinancialIndexes;

public interface IQuotationTypeRepository
{
    List<QuotationType> GetAllQuotationTypes();
}
