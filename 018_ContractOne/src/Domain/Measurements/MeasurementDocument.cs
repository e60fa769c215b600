
/*
 * Represents a document required for a measurement, with integer flags that the Is methods read as
 * booleans, where any value above zero means set. Validate requires a measurement id and, for a
 * received document that needs an attachment, at least one attachment.
 */
namespace ContractOne.Domain.Measurements;

public class MeasurementDocument
{
    /// <summary>
    /// Attachments starts empty so the Any() check in Validate has a list to read.
    /// </summary>
    public MeasurementDocument()
    {
        Attachments = new List<MeasurementDocumentAttach>();
    }

    public int Id { get; set; }
    public int MeasurementId { get; set; }
    public int ContractDocumentId { get; set; }
    public int TypeDocumentId { get; set; }
    public string Description { get; set; }
    public int NeedAttach { get; set; }
    public int Received { get; set; }
    public int ArchiveId { get; set; }
    public string Comments { get; set; }
    public DateTime DateAdd { get; set; }
    public int NeedAttachInTheLastMeasurement { get; set; }
    public int SaveAttachmentInNfe { get; set; }
    public List<MeasurementDocumentAttach> Attachments { get; set; }
    public int PaymentBlock { get; set; }

    public void Validate()
    {
        if (MeasurementId == 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.NoMeasurement));
        }
        // Because of short-circuit order, Attachments is read only when both flags are set, and an
        // empty list then throws.
        if (IsReceived() && IsNeedAttach() && !Attachments.Any())
        {
            throw new Exception(MessageService.Message(MessageSystem.NoAttachment));
        }
    }

    public bool IsNeedAttach()
    {
        return NeedAttach > 0;
    }

    public bool IsReceived()
    {
        return Received > 0;
    }

    public bool IsNeedAttachInTheLastMeasurement()
    {
        return NeedAttachInTheLastMeasurement > 0;
    }

    public bool IsPaymentBlock()
    {
        return PaymentBlock > 0;
    }

    /// <summary>
    /// Writes 0, so IsPaymentBlock returns false afterwards.
    /// </summary>
    public void SetPaymentBlock()
    {
        PaymentBlock = 0;
    }

}
