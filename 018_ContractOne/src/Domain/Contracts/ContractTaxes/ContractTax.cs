/*
 * Maps a withholding tax row of a contract and computes its tax sum. RefreshTaxSum feeds the row's
 * own date, base, base percentage and rate into GetTaxSum. GetTaxSum uses only its parameters.
 */
using LinqToDB.Mapping;
using System;

namespace ContractOne.Domain.Contracts.ContractTaxes;

[Table(Name = @"IV_C1_ContractTax")]
public class ContractTax
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [Column] public int ContractId { get; set; }
    [Column] public string WtCode { get; set; }
    [Column] public string WtName { get; set; }
    [Column] public decimal Rate { get; set; }
    [Column] public DateTime EffecDate { get; set; }
    [Column] public decimal PrctBsAmnt { get; set; }
    [Column] public decimal TaxBase { get; set; }
    [Column] public decimal TaxCalcBase { get; set; }
    [Column] public decimal TaxSum { get; set; }
    [Column] public string Category { get; set; }

    public void RefreshTaxSum()
    {
        TaxSum = GetTaxSum(EffecDate, TaxBase, PrctBsAmnt, Rate);
    }

    /// <summary>
    /// For example, a base of 1000 at 50 percent and a rate of 10 gives 1000 × 0.5 × 0.1 = 50. Any
    /// effective date after today gives 0, whatever the other inputs are.
    /// </summary>
    public decimal GetTaxSum(DateTime pEffecDate, decimal pTaxBase, decimal pPrctBsAmnt, decimal pRate)
    {
        var result = pEffecDate > DateTime.Today
            ? 0
            : pTaxBase * (pPrctBsAmnt / 100) * (pRate / 100);
        return result;
    }
}
