using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Contracts.Disagreement;

/// <summary>
/// History entry for a dispute line. Validate stamps it with the time, user and machine.
/// </summary>
public class DisagreementContractHist
{
    /// <summary>
    ///  Id
    /// </summary>		
    public int Id { get; set; }

    /// <summary>
    ///  Código da linha de divergência
    /// </summary>		
    public int LineId { get; set; }

    /// <summary>
    ///  Histórico
    /// </summary>		
    public string Hist { get; set; }

    /// <summary>
    ///  Data de adição
    /// </summary>		
    public DateTime DateAdd { get; set; }

    /// <summary>
    ///  Nome do Usuário
    /// </summary>		
    public string UserName { get; set; }

    /// <summary>
    ///  Máquina
    /// </summary>		
    public string MachineName { get; set; }

    /// <summary>
    ///  Código da origem
    /// </summary>		
    public int SourceId { get; set; }

    /// <summary>
    ///  Divergência
    /// </summary>		
    public int DisagreementId { get; set; }

    /// <summary>
    /// Validate relies on this view to reject entries with no source.
    /// </summary>
    public HistSourceEnum SourceEnum
    {
        get => (HistSourceEnum)SourceId;
        set => SourceId = (int)value;
    }

    /// <summary>
    /// Sets the time, user and machine before checking the source, so those fields are already
    /// overwritten even if the check then throws.
    /// </summary>
    public void Validate(string UserName)
    {
        // Uses local time, not UTC.
        DateAdd = DateTime.Now;
        this.UserName = UserName;
        MachineName = Environment.MachineName;

        // A SourceId of zero, or any value mapping to None, is refused.
        if (SourceEnum is HistSourceEnum.None)
        {
            throw new Exception(MessageService.Message(MessageSystem.HistWithNoSource));
        }
    }
}
