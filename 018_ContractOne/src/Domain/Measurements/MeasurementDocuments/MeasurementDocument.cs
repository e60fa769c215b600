/*
 * Maps a document required for a measurement to IV_C1_MeasurementDocument. The Attachments list
 * carries no Column attribute, and the constructor starts it empty. Validate requires a
 * measurement id, and requires an attachment when the document is both received and marked as
 * needing one. The Is methods read the flags, and SetPaymentBlock sets PaymentBlock to false.
 */
using System.Collections.Generic;
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Measurements.MeasurementDocuments;


[Table(Name = "IV_C1_MeasurementDocument")]
public class MeasurementDocument
{
    public MeasurementDocument() {
        Attachments = new List<MeasurementDocumentAttach>();
    }

    public List<MeasurementDocumentAttach> Attachments { get; set; }
        
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [Column] public int MeasurementId { get; set; }
    [Column] public int ContractDocumentId { get; set; }
    [Column] public int TypeDocumentId { get; set; }
    [Column] public string Description { get; set; }
    [Column] public bool NeedAttach { get; set; }
    [Column] public bool Received { get; set; }
    [Column] public int ArchiveId { get; set; }
    [Column] public string Comments { get; set; }
    [Column] public DateTime DateAdd { get; set; }
    [Column] public bool NeedAttachInTheLastMeasurement { get; set; }
    [Column] public bool SaveAttachmentInNfe { get; set; }
    [Column] public bool PaymentBlock { get; set; }

    public void Validate() {
        if(MeasurementId == 0) throw new ArgumentException("O id da medição é obrigatório.".i18n());
        // A document that is not yet received, or that has NeedAttach false, passes with an empty
        // list. Only the in-memory Attachments list is checked, and it relies on the constructor
        // having made it non-null.
        if (Received && NeedAttach && Attachments.IsEmpty())
            throw new ArgumentException("O anexo é obrigatório na entrega do documento.".i18n());
    }

    public bool IsNeedAttach() => NeedAttach;

    public bool IsReceived() => Received;

    public bool IsNeedAttachInTheLastMeasurement() => NeedAttachInTheLastMeasurement;

    public bool IsPaymentBlock() => PaymentBlock;

    /// <summary>
    /// Clears the block.
    /// </summary>
    public void SetPaymentBlock() => PaymentBlock = false;
}
