/*
 * Contract for turning a document's position, or an index and a count, into a whole-number
 * percentage.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Helpers.Events
{
    public interface IPercentageCalculator
    {
        int CalcPercentageProcess<TT>(IEnumerable<TT> listDocs, TT currentDoc);
        int CalcPercentageProcess(int index, int qtdDocs);
    }
}
