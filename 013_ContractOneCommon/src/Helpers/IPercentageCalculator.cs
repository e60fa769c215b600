/*
 * Contract for integer progress percentages, from a document within a sequence or from an index
 * and a count.
 */
using System.Collections.Generic;

namespace ContractOne.Common.Helpers
{
    public interface IPercentageCalculator
    {
        int CalcPercentageProcess<TT>(IEnumerable<TT> listDocs, TT currentDoc);

        int CalcPercentageProcess(int index, int qtdDocs);
    }
}
