/*
 * Maps one row of IV_C1_InstallmentHist, a history entry for an installment. Validate treats an
 * InstallmentId of zero, a blank Hist and a CreatedAt of DateTime.MinValue as missing. It then
 * throws one ArgumentException listing every missing value under a heading, one per line.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Billings.InstallmentHists;

[LinqToDB.Mapping.Table(Name = "IV_C1_InstallmentHist")]
public class InstallmentHist
{
    [LinqToDB.Mapping.Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [LinqToDB.Mapping.Column] public int InstallmentId { get; set; }

    [LinqToDB.Mapping.Column] public DateTime CreatedAt { get; set; }

    [LinqToDB.Mapping.Column] public string? Hist { get; set; }

    public void Validate()
    {
        var erros = new List<string>();

        if (InstallmentId == 0) erros.Add("Código da parcela não informado.".i18n());
        if (string.IsNullOrWhiteSpace(Hist)) erros.Add("Histórico não informado.".i18n());
        if (CreatedAt == DateTime.MinValue) erros.Add("Data de adição não informada.".i18n());

        if (erros.Count > 0)
        {
            var enter = Environment.NewLine;
            var msg = "Histórico da parcela:".i18n() + enter + string.Join(enter, erros);
            throw new ArgumentException(msg);
        }
    }
}
