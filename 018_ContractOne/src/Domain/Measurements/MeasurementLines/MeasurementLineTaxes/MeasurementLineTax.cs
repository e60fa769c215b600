/*
 * Maps a tax applied to a measurement line that refers to a contract tax, with its rate, effective
 * date, share of the base amount, calculated base and sum. It also checks the code, base share and
 * parent line.
 */
using static ContractOne.Common.Localizations.LanguageExtension;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;

[Table(Name = "IV_C1_MeasurementLineTax")]
public class MeasurementLineTax
{
    [LinqToDB.Mapping.Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [LinqToDB.Mapping.Column] public int MeasurementLineId { get; set; }
    [LinqToDB.Mapping.Column] public int ContractTaxId { get; set; }
    [LinqToDB.Mapping.Column] public string WtCode { get; set; }
    [LinqToDB.Mapping.Column] public string WtName { get; set; }
    [LinqToDB.Mapping.Column] public decimal Rate { get; set; }
    [LinqToDB.Mapping.Column] public DateTime EffecDate { get; set; }
    [LinqToDB.Mapping.Column] public decimal PrctBsAmnt { get; set; }
    [LinqToDB.Mapping.Column] public decimal TaxBase { get; set; }
    [LinqToDB.Mapping.Column] public decimal TaxCalcBase { get; set; }
    [LinqToDB.Mapping.Column] public decimal TaxSum { get; set; }
    [LinqToDB.Mapping.Column] public string Category { get; set; }

    /// <summary>
    /// The checks run in order and the first failure throws. PrctBsAmnt must be above 0 and at most
    /// 100, so 100 passes while 0 or 100.5 fail. The non-short-circuit | evaluates both sides but
    /// gives the same result as ||.
    /// </summary>
    public void Validate()
    {
        if (string.IsNullOrEmpty(WtCode)) throw new Exception(i18n("O Código do imposto é obrigatório."));

        if ((PrctBsAmnt > 100) | (PrctBsAmnt <= 0))
            throw new Exception(i18n("Valor inválido para o campo [% do valor Base]"));

        if (MeasurementLineId == 0)
            throw new Exception(i18n("Medição é obrigatório no imposto."));
    }

    /// <summary>
    /// Exact, case-sensitive match on "P", so a null or lowercase category returns false.
    /// </summary>
    public bool IsPaymentCategory()
    {
        return Category == "P";
    }
}
