/*
 * Reports progress through a sequence as a whole percentage, truncated by integer division.
 */
namespace ContractOne.Domain.Helper
{
    public static class PercentageCalculator
    {
        public static int CalcPercentageProcess<TT>(IEnumerable<TT> listDocs, TT currentDoc)
        {
            var list = listDocs.ToList();

            // The position is one-based: the 2nd of 3 documents gives 200 / 3 = 66. A document
            // that is not found gets index 0 and gives 0%.
            var indexDoc = list.IndexOf(currentDoc) + 1;

            return (indexDoc * 100) / list.Count;
        }

        public static int CalcPercentageProcess(int index, int qtdDocs)
        {
            return (index * 100) / qtdDocs;
        }
    }
}
