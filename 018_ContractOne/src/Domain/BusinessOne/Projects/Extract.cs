/*
 * Builds a project budget statement from ledger lines and budget items. The constructor sorts the
 * lines by PrcName and takes the project code and name from the first line. It then computes
 * header totals and percentages from the item budgets and line credits and debits, and finally
 * writes a running balance into each line per PrcCode. Cordinator, Vigency, Account and CenterCost
 * are left for the caller to set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.BusinessOne.Projects
{
    public class Extract
    {
        public string Cordinator { get; set; }
        public string PrjCode { get; set; }
        public string PrjName { get; set; }
        public DateTime Vigency { get; set; }
        public string Account { get; set; }
        public string CenterCost { get; set; }

        public decimal PreviusBalance { get; set; }

        public List<ExtractLine> Lines { get; set; }

        public List<Rubricas> Rubricas { get; set; }
        public decimal Realized { get; private set; }
        public decimal Remaning { get; private set; }
        public decimal PercentRemaning { get; private set; }
        public decimal PercentRealized { get; private set; }
        public decimal PercentEarnings { get; private set; }
        public decimal BalanceTotal { get; private set; }
        public decimal PercentRealizedOverTotalBalance { get; private set; }
        public decimal PercentRemaningOverTotalBalance { get; private set; }
        public decimal Earnings { get; private set; }


        public Extract(List<ExtractLine> extractLines, List<Rubricas> rubricas)
        {
            // A null list throws in OrderBy. The sort is stable, so lines with equal PrcName keep
            // their input order, and that order fixes how running balances accumulate.
            Lines = extractLines.OrderBy(x => x.PrcName).ToList();
            Rubricas = rubricas;
            FillHeader();
            BuildBalanceHeader();
            BuildBalanceLines();
        }

        /// <summary>
        /// Keeps a running balance per PrcCode in rubricasAux, seeded from the item's BGTValue, and
        /// these copies leave the caller's budgets unchanged. Example: with budget 1000, a line
        /// crediting 200 gets PreviusBalance 1000 and Balance 1200, and a later debit of 300 gets
        /// 1200 and 900. Lines matching no item keep zero balances.
        /// </summary>
        private void BuildBalanceLines()
        {
            var rubricasAux = new List<Rubricas>();
            foreach (var line in Lines)
            {
                // When several items share a PrcCode, only the first is used.
                var rubrica = Rubricas.FirstOrDefault(x => x.PrcCode == line.PrcCode);
                if (rubrica != null)
                {
                    line.RubricaGeneralInitBalance = rubrica.BGTValue;
                    line.RubricaGeneralRemaningBalance = rubrica.Remaning;
                    line.RubricaGeneralRealizedBalance = rubrica.Realized;

                    if (!rubricasAux.Any(x => x.PrcCode == line.PrcCode))
                    {
                        rubricasAux.Add(new Rubricas
                        {
                            PrcCode = line.PrcCode,
                            BGTValue = rubrica.BGTValue
                        });
                    }
                    var rubricaRow = rubricasAux.FirstOrDefault(x => x.PrcCode == line.PrcCode);
                    line.PreviusBalance = rubricaRow.BGTValue;
                    line.Balance = rubricaRow.BGTValue + line.Credit - line.Debit;
                    rubricaRow.BGTValue = line.Balance;
                }
            }
        }

        /// <summary>
        /// Example: budgets summing to 1000, credits 200 and debits 300 give BalanceTotal 1200,
        /// Remaning 900, PercentRealized 30, PercentRealizedOverTotalBalance 25, remaining percents
        /// 70 and 75, and PercentEarnings 20.
        /// </summary>
        private void BuildBalanceHeader()
        {
            PreviusBalance = Rubricas.Sum(x => x.BGTValue);
            Earnings = Lines.Sum(x=>x.Credit);
            BalanceTotal = PreviusBalance + Lines.Sum(x => x.Credit);
            Realized = Lines.Sum(x => x.Debit);
            Remaning = Math.Round((BalanceTotal - Realized),2);

            // Both percent helpers divide by a header total, so they must run after the sums
            // above. A zero total gives a percentage of zero.
            PercentRealized = _getPercent();
            PercentRealizedOverTotalBalance = _getPercentOverTotalBalance();
            PercentRemaning = Math.Round(100 - PercentRealized, 2);
            PercentRemaningOverTotalBalance = Math.Round(100 - PercentRealizedOverTotalBalance, 2);
            PercentEarnings = _getPercentEarnings(Lines);
        }

        private decimal _getPercentOverTotalBalance()
        {
            if (BalanceTotal == 0) return 0;
            // Divides 100 by the total first and rounds only the final value to two places.
            return Math.Round(100 / BalanceTotal * Realized, 2);
        }
        /// <summary>
        /// Recomputes the credit sum, equal to Earnings here, and measures it against the budget
        /// total rather than BalanceTotal.
        /// </summary>
        private decimal _getPercentEarnings(List<ExtractLine> lines)
        {
            var sum = lines.Sum(x => x.Credit);
            if (PreviusBalance == 0) return 0;
            return Math.Round(100 / PreviusBalance * sum, 2);
        }
        private decimal _getPercent()
        {
            if (PreviusBalance == 0) return 0;
            return Math.Round(100 / PreviusBalance * Realized, 2);
        }

        /// <summary>
        /// Code and name come from the first line after the PrcName sort. An empty list leaves them
        /// null.
        /// </summary>
        private void FillHeader()
        {
            if (!Lines.Any())
            {
                return;
            }
            var line = Lines.FirstOrDefault();
            PrjCode = line.PrjCode;
            PrjName = line.PrjName;
        }
    }

    /// <summary>
    /// The five balance fields are filled by Extract.BuildBalanceLines and stay zero when no item
    /// shares the line's PrcCode.
    /// </summary>
    public class ExtractLine
    {
        public int TransId { get; set; }
        public DateTime RefDate { get; set; }
        public string LineMemo { get; set; }
        public string PrjCode { get; set; }
        public string PrjName { get; set; }
        public string CctName { get; set; }
        public string PrcCode { get; set; }
        public string PrcName { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        public decimal PreviusBalance { get; set; }
        public decimal Balance { get; set; }
        public decimal RubricaGeneralInitBalance { get; set; }
        public decimal RubricaGeneralRemaningBalance { get; set; }
        public decimal RubricaGeneralRealizedBalance { get; set; }
    }
}
