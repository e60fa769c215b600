/*
 * Loads the quotations of one financial index, optionally limited to a date range.
 * DateTime.MinValue stands for an open bound, and the date filter chosen depends on which bounds
 * are set. The result comes from FillCollection on a query built against a freshly created
 * quotation object.
 */
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Factory;
using Obberel.DI;
using static Obberel.Framework.DateTimeExtentions;

namespace ContractOne.Infra.FinancialIndexes;

public class FinancialIndexQuotationRepository : IFinancialIndexQuotationRepository
{
    public List<FinancialIndexQuotation>? GetFinancialQuotation(int financialIndexId, DateTime startDate, DateTime endDate)
    {
        FinancialIndexQuotation financialIndexQuotation = DBContractOne.CreateObject<FinancialIndexQuotation>();

        TableQuery query = new(financialIndexQuotation);
        query.Where.Add(new(financialIndexQuotation.Collumns[FinancialIndexQuotation.FieldsName.FinancialIndex], financialIndexId));

        // With both bounds set, the filter is a Between from startDate.FirstHour() to
        // endDate.LastHour(). With one bound set, it is a one-sided filter. With both at MinValue,
        // no date filter is added, so every quotation of the index is returned. The three
        // conditions exclude each other, so at most one date filter is added.
        if (startDate > DateTime.MinValue && endDate > DateTime.MinValue)
            query.Where.Add(new(financialIndexQuotation.Collumns[FinancialIndexQuotation.FieldsName.DateQotation], eCondition.Between,
                                                                        startDate.FirstHour(), endDate.LastHour()));
        if (startDate > DateTime.MinValue && endDate == DateTime.MinValue)
            query.Where.Add(new(financialIndexQuotation.Collumns[FinancialIndexQuotation.FieldsName.DateQotation], eCondition.GreaterThanOrEqual,
                                                                        startDate.FirstHour()));

        if (startDate == DateTime.MinValue && endDate > DateTime.MinValue)
            query.Where.Add(new(financialIndexQuotation.Collumns[FinancialIndexQuotation.FieldsName.DateQotation], eCondition.LessThanOrEqual,
                                                                        endDate.LastHour()));

        return financialIndexQuotation.FillCollection<FinancialIndexQuotation>(query);
    }
}
