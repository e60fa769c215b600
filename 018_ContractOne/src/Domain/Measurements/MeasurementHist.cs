/*
 * Records one history entry for a measurement line, with its text, author, machine and source.
 * Validate stamps the entry before it checks it.
 */
using ContractOne.Domain.Enums;
using System.Text.Json.Serialization;

namespace ContractOne.Domain.Measurements;

public class MeasurementHist
{
    public int Id { get; set; }
    public int LineId { get; set; }
    public string? Hist { get; set; }
    public DateTime DateAdd { get; set; }
    public string? UserName { get; set; }
    public string? MachineName { get; set; }
    public int SourceId{ get; set; }
    public int MeasurementId { get; set; }

    [JsonPropertyName("SourceEnum")]
    public HistSourceEnum SourceEnum
    {
        get => (HistSourceEnum)SourceId;
        set => SourceId = (int)value;
    }

    /// <summary>
    /// DateAdd, UserName and MachineName are set before the source check, so the entry is changed
    /// even when a NONE source makes it throw; the parameter shadows the property, hence
    /// this.UserName.
    /// </summary>
    public void Validate(string UserName)
    {
        DateAdd = DateTime.Now;
        this.UserName = UserName;
        MachineName = Environment.MachineName;
        if (SourceEnum == HistSourceEnum.NONE)
        {
            throw new Exception(MessageService.Message(MessageSystem.HistWithNoSource));
        }       
    }

}
