/*
 * Declares tax code determination lookups by withholding code and reference date, for one code or
 * for a list. The single-result overload also takes a value, as does FilterByValue over a list
 * already fetched.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.TaxCodeDeterminations
{
    public interface ITaxCodeDeterminationService
    {
        /// <summary>
        /// Buscar o código do imposto com base no valor informado
        /// </summary>
        TaxCodeDetermination GetBy(String wtCode, DateTime referenceDate, decimal value);

        List<TaxCodeDetermination> GetBy(String wtCode, DateTime referenceDate);

        List<TaxCodeDetermination> GetBy(List<String> wtCodes, DateTime referenceDate);

        TaxCodeDetermination FilterByValue(List<TaxCodeDetermination> taxCodeDeterminations, decimal value);
    }
}
