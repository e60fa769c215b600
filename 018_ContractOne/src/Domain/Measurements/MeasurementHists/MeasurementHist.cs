/*
 * Holds one history entry attached to a measurement and offers two checks. The first gathers every
 * missing required field into a single ArgumentException. The second stamps the user, machine and
 * local time before it requires a source.
 */
using static ContractOne.Common.Localizations.LanguageExtension;
using ContractOne.Domain.Historics;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Measurements.MeasurementHists;

[Table(Name = "IV_C1_MeasurementHist")]
public class MeasurementHist : HistoricAbstract
{
    [LinqToDB.Mapping.Column] public int MeasurementId { get; set; }

    /// <summary>
    /// Collects every failure before throwing, so a record missing both MeasurementId and Hist
    /// reports both lines under one header.
    /// </summary>
    public void Validate()
    {
        List<string> msg = [];
        if (MeasurementId == 0) msg.Add(i18n("Número da medição não informado."));
        if (string.IsNullOrWhiteSpace(Hist)) msg.Add(i18n("Histórico não informado."));
        if (DateAdd == DateTime.MinValue) msg.Add(i18n("Data de adição não informada."));
        if (msg.Count > 0)
        {
            string newLine = Environment.NewLine;
            string message = i18n("Histórico da medição:") + newLine + string.Join(newLine, msg);
            throw new ArgumentException(message);
        }
    }

    /// <summary>
    /// The audit fields are written before the source check, so they stay set even when it throws.
    /// None of the checks in Validate() run here.
    /// </summary>
    public void Validate(string UserName)
    {
        DateAdd = DateTime.Now;
        this.UserName = UserName;
        MachineName = Environment.MachineName;
        if (SourceEnum == HistSourceEnum.None)
        {
            throw new Exception(MessageService.Message(MessageSystem.HistWithNoSource));
        }
    }
}
