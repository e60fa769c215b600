/*
 * Maps one row of IV_C1_MeasurementApportionmentHist, a history entry for a measurement
 * apportionment with an optional DocEntry and payload name, path and extension. Validate requires
 * a nonzero MeasurementApportionmentId, a non-blank Hist and a CreatedAt other than
 * DateTime.MinValue. It throws one ArgumentException listing every failed check under a heading.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentHists;

[LinqToDB.Mapping.Table(Name = "IV_C1_MeasurementApportionmentHist")]
public class MeasurementApportionmentHist
{
    [LinqToDB.Mapping.Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [LinqToDB.Mapping.Column] public int MeasurementApportionmentId { get; set; }

    [LinqToDB.Mapping.Column] public DateTime CreatedAt { get; set; }

    [LinqToDB.Mapping.Column] public int DocEntry { get; set; }

    [LinqToDB.Mapping.Column] public string? Hist { get; set; }

    [LinqToDB.Mapping.Column] public string? PayloadName { get; set; }

    [LinqToDB.Mapping.Column] public string? PayloadPath { get; set; }

    [LinqToDB.Mapping.Column] public string? PayloadExtension { get; set; }

    public void Validate()
    {
        var erros = new List<string>();

        if (MeasurementApportionmentId == 0) erros.Add("Código do histórico do rateio da medição não informado.".i18n());
        if (string.IsNullOrWhiteSpace(Hist)) erros.Add("Histórico não informado.".i18n());
        if (CreatedAt == DateTime.MinValue) erros.Add("Data de adição não informada.".i18n());

        // For example, a new entry with only Hist set produces the heading followed by two error
        // lines.
        if (erros.Any())
        {
            var enter = Environment.NewLine;
            var msg = "Histórico do rateio da medição:".i18n() + enter + string.Join(enter, erros);
            throw new ArgumentException(msg);
        }
    }
}
