/*
 * Maps a document expression field value kept for a measurement line. Source and type are stored
 * as int columns behind enum views. Validation requires a source, field name, description and a
 * non-zero value.
 */
using static ContractOne.Common.Localizations.LanguageExtension;
using ContractOne.Domain.Settings.DocumentExpressions;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineExpressionFields;

[Table(Name = "IV_C1_MeasurementLineExpressionField")]
public class MeasurementLineExpressionField
{
    [LinqToDB.Mapping.Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [LinqToDB.Mapping.Column] public int MeasurementLineId { get; set; }
    [LinqToDB.Mapping.Column] public int DocId { get; set; }
    [LinqToDB.Mapping.Column] public int SourceId { get; set; }
    /// <summary>
    /// Writing SourceEnum stores its int in SourceId, and IsSourceNone reads back through this
    /// cast.
    /// </summary>
    [NotColumn]
    public DocumentExpressionLineSourceEnum SourceEnum
    {
        get => (DocumentExpressionLineSourceEnum)SourceId;
        set => SourceId = (int)value;
    }
    [LinqToDB.Mapping.Column] public string DocFieldName { get; set; }
    [LinqToDB.Mapping.Column] public string DocFieldDescription { get; set; }
    [LinqToDB.Mapping.Column] public decimal DocValue { get; set; }
    [LinqToDB.Mapping.Column] public int TypeId { get; set; }
    [NotColumn]
    public DocumentExpressionLineTypeEnum TypeEnum
    {
        get => (DocumentExpressionLineTypeEnum)TypeId;
        set => TypeId = (int)value;
    }

    /// <summary>
    /// Throws on the first failing check, so only one message is reported. IsNullOrEmpty lets names
    /// made only of whitespace pass. A DocValue of 0 is rejected, but negative values are accepted.
    /// </summary>
    public void Validate()
    {
        if (IsSourceNone()) throw new Exception(i18n("Local do documento não informado."));
        if (string.IsNullOrEmpty(DocFieldName)) throw new Exception(i18n("Campo não informado."));
        if (string.IsNullOrEmpty(DocFieldDescription)) throw new Exception(i18n("Descrição não informada."));
        if (0 == DocValue) throw new Exception(i18n("Valor do campo não informado."));
    }

    public bool IsSourceNone() => DocumentExpressionLineSourceEnum.None == SourceEnum;
}
