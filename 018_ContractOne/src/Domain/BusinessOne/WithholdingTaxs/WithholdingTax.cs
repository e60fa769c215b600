/*
 * Plain data holder for one withholding tax code, with its rate, effective date, base settings,
 * account and type id; BaseType and Inactive are single characters.
 */
namespace ContractOne.Domain.BusinessOne.WithholdingTaxs;

public class WithholdingTax
{
    public string WTCode { get; set; }
    public string WTName { get; set; }
    public string Category { get; set; }
    public decimal Rate { get; set; }
    public DateTime EffecDate { get; set; }
    public char BaseType { get; set; }
    public decimal PrctBsAmnt { get; set; }
    public string Account { get; set; }
    public char Inactive { get; set; }
    public int WTTypeId { get; set; }
}
