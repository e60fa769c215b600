/*
 * Computes integer progress percentages with truncating division, and returns zero rather than
 * dividing when the count is zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Helpers.Events
{
    public class PercentageCalculator : IPercentageCalculator
    {
        private const int ZERO = 0;
        public int CalcPercentageProcess<TT>(IEnumerable<TT> listDocs, TT currentDoc)
        {
            var listDocuments = listDocs.ToList();
            if (listDocuments.Count == ZERO) return ZERO;

            // IndexOf finds the first equal item, and one is added to it: the last of 4 docs gives
            // 4*100/4 = 100, the second gives 50, and an item that is not found gives 0.
            var index = listDocuments.IndexOf(currentDoc) + 1;
            var percentualProcess = (index * 100) / listDocuments.Count;
            return percentualProcess;
        }

        public int CalcPercentageProcess(int index, int qtdDocs)
        {
            if(qtdDocs == ZERO) return ZERO;

            var percentualProcess = (index * 100) / qtdDocs;
            return percentualProcess;
        }
    }
}
