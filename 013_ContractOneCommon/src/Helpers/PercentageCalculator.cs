/*
 * Turns a document's position into a whole-number percentage using integer division, so fractions
 * are truncated.
 */
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Common.Helpers
{
    public class PercentageCalculator : IPercentageCalculator
    {
        private const int ZERO = 0;
        public int CalcPercentageProcess<TT>(IEnumerable<TT> listDocs, TT currentDoc)
        {
            var listDocsToProcess = listDocs.ToList();
            // The position is one-based, so the last of four documents gives 4 * 100 / 4 = 100 and
            // the first gives 25.
            var realPosition = listDocsToProcess.IndexOf(currentDoc) + 1;
            var calcPercentageProcess = realPosition * 100 / listDocsToProcess.Count;
            return calcPercentageProcess;
        }

        public int CalcPercentageProcess(int index, int qtdDocs)
        {
            if (qtdDocs.Equals(ZERO)) return ZERO;
            // index is used as given, so 3 of 8 yields 300 / 8 = 37.
            var calcPercentageProcess = index * 100 / qtdDocs;
            return calcPercentageProcess;
        }
    }
}
