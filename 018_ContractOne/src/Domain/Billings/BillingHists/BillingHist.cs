/*
 * Maps one row of the IV_C1_BillingHist table through LinqToDB attributes. Validate gathers every
 * missing required value into one list, then throws a single ArgumentException that names them
 * all. A caller therefore sees all the problems at once, not just the first.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Billings.BillingHists;

[LinqToDB.Mapping.Table(Name = "IV_C1_BillingHist")]
public class BillingHist
{
    /// <summary>
    /// Identity column, so the database generates its value on insert.
    /// </summary>
    [LinqToDB.Mapping.Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [LinqToDB.Mapping.Column] public int BillingId { get; set; }

    [LinqToDB.Mapping.Column] public DateTime CreatedAt { get; set; }

    [LinqToDB.Mapping.Column] public int DocEntry { get; set; }

    [LinqToDB.Mapping.Column] public string? Hist { get; set; }

    [LinqToDB.Mapping.Column] public string? PayloadName { get; set; }

    [LinqToDB.Mapping.Column] public string? PayloadPath { get; set; }

    [LinqToDB.Mapping.Column] public string? PayloadExtension { get; set; }

    public void Validate()
    {
        var erros = new List<string>();

        // A new object's defaults count as not given: zero for BillingId and DateTime.MinValue for
        // CreatedAt. A Hist that is null, empty or only whitespace is also rejected.
        if (BillingId == 0) erros.Add("Código do histórico do faturamento não informado.".i18n());
        if (string.IsNullOrWhiteSpace(Hist)) erros.Add("Histórico não informado.".i18n());
        if (CreatedAt == DateTime.MinValue) erros.Add("Data de adição não informada.".i18n());

        if (erros.Count > 0)
        {
            var enter = Environment.NewLine;
            // The message is the heading followed by one error per line. For example, BillingId 0
            // with a blank Hist gives the heading plus two lines.
            var msg = "Histórico do faturamento:".i18n() + enter + string.Join(enter, erros);
            throw new ArgumentException(msg);
        }
    }
}
