/*
 * Looks up tax code determinations by withholding code and reference date, for one code or many.
 */
using ContractOne.Domain.DistributionInvestors.TaxCodeDeterminations;

namespace ContractOne.DI.DistributionInvestors.TaxCodeDeterminations
{
    public interface ITaxCodeDeterminationService
    {
        /// <summary>
        /// Returns a nullable single match when a value is also given, while the other overloads
        /// return whole lists.
        /// </summary>
        TaxCodeDetermination? GetBy(string wtCode, DateTime referenceDate, decimal value);

        List<TaxCodeDetermination> GetBy(string wtCode, DateTime referenceDate);

        List<TaxCodeDetermination> GetBy(List<String> wtCodes, DateTime referenceDate);

        /// <summary>
        /// Picks, from a list already fetched, at most one determination for the given value.
        /// </summary>
        TaxCodeDetermination? FilterByValue(List<TaxCodeDetermination> taxCodeDeterminations, decimal value);
    }
}
