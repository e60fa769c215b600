/*
 * Describes one line of a distribution accounting entry: its number, release type, nature,
 * percentage, account, debit and credit amounts, memo, project and five OcrCode slots. It is a
 * plain property bag behind IDistributionAccountingLine.
 */
using ContractOne.DI.Accountings;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public class DistributionAccountingLine : IDistributionAccountingLine
    {
        #region Propriedades
        public int LineNum { get; set; }
        public string ReleaseType { get; set; }
        public TypeNatureEnum Nature { get; set; }
        public decimal ValuePercentage { get; set; }
        public string Account { get; set; }
        public string AccountName { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        public string LineMemo { get; set; }
        public string Project { get; set; }
        public string OcrCode { get; set; }
        public string OcrCode2 { get; set; }
        public string OcrCode3 { get; set; }
        public string OcrCode4 { get; set; }
        public string OcrCode5 { get; set; }
        #endregion
    }
}
