/*
 * Declares one line of a distribution accounting entry. It holds an account and its name, separate
 * Debit and Credit amounts, a TypeNatureEnum nature and a percentage, and a memo. It also carries
 * a project and five OcrCode fields, numbered by LineNum.
 */
using ContractOne.DI.Accountings;
using System;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public interface IDistributionAccountingLine
    {
        int LineNum { get; set; }
        String ReleaseType { get; set; }
        TypeNatureEnum Nature { get; set; }
        decimal ValuePercentage { get; set; }
        String Account { get; set; }
        String AccountName { get; set; }
        decimal Debit { get; set; }
        decimal Credit { get; set; }
        string LineMemo { get; set; }
        string Project { get; set; }
        string OcrCode { get; set; }
        string OcrCode2 { get; set; }
        string OcrCode3 { get; set; }
        string OcrCode4 { get; set; }
        string OcrCode5 { get; set; }
    }
}
