/*
 * Maps one row of a measurement alert query onto typed properties. Each property reads and writes
 * a TableAdapterField that holds the actual value. The FieldsName strings serve both as column
 * names and as the bracketed tags that ToString lists, so renaming one changes both.
 */
using ContractOne.Common.Localizations;
using Obberel.DI;
using System.Data;
using System.Text;

namespace ContractOne.DI.Settings.EmailManagers.Results;

public class EmailManagerMeasurementResult : TableAdapter
{
    /// <summary>
    /// Each field object keeps its column's value. Text columns take a number as the third
    /// argument, while the others take a DbType.
    /// </summary>
    readonly TableAdapterField
        m_ContractId = new(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32),
        m_AlternativeNumber = new(FieldsName.AlternativeNumber, FieldsDescription.AlternativeNumber, 100),
        m_CardCode = new(FieldsName.CardCode, FieldsDescription.CardCode, 25),
        m_CardName = new(FieldsName.CardName, FieldsDescription.CardName, 200),
        m_DateStart = new(FieldsName.DateStart, FieldsDescription.DateStart, DbType.DateTime),
        m_DateEnd = new(FieldsName.DateEnd, FieldsDescription.DateEnd, DbType.DateTime),
        m_MeasurementId = new(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32),
        m_MeasurementNumber = new(FieldsName.MeasurementNumber, FieldsDescription.MeasurementNumber, DbType.Int32),
        m_MeasurementCreateDate = new(FieldsName.MeasurementCreateDate, FieldsDescription.MeasurementCreateDate, DbType.DateTime),
        m_CompanyId = new(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32),
        m_CompanyName = new(FieldsName.CompanyName, FieldsDescription.CompanyName, 200);

    /// <summary>
    /// Create does nothing for this type.
    /// </summary>
    public override void Create()
    {
    }

    /// <summary>
    /// Column names, also printed as template tags by ToString.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string
            ContractId = "ContractId",
            AlternativeNumber = "AlternativeNumber",
            CardCode = "CardCode",
            CardName = "CardName",
            DateStart = "DateStart",
            DateEnd = "DateEnd",
            MeasurementId = "MeasurementId",
            MeasurementNumber = "MeasurementNumber",
            MeasurementCreateDate = "MeasurementCreateDate",
            CompanyId = "CompanyId",
            CompanyName = "CompanyName";
    }

    /// <summary>
    /// Translated labels passed to the fields as their descriptions.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string
            ContractId = "Código do Contrato".i18n(),
            AlternativeNumber = "Número Alternativo".i18n(),
            CardCode = "Código do Parceiro".i18n(),
            CardName = "Nome do Parceiro".i18n(),
            DateStart = "Data Inicial".i18n(),
            DateEnd = "Data Final".i18n(),
            MeasurementId = "Código da Medição".i18n(),
            MeasurementNumber = "Nº da Medição".i18n(),
            MeasurementCreateDate = "Data de Criação da Medição".i18n(),
            CompanyId = "Código da Filial".i18n(),
            CompanyName = "Nome da Filial".i18n();
    }

    /// <summary>
    /// Reads through GetInt32 on the backing field, and assigning stores the int in Value; the
    /// other properties follow the same pattern with their own typed getter.
    /// </summary>
    public int ContractId
    {
        get => m_ContractId.GetInt32();
        set => m_ContractId.Value = value;
    }

    public string AlternativeNumber
    {
        get => m_AlternativeNumber.GetString();
        set => m_AlternativeNumber.Value = value;
    }

    public string CardCode
    {
        get => m_CardCode.GetString();
        set => m_CardCode.Value = value;
    }

    public string CardName
    {
        get => m_CardName.GetString();
        set => m_CardName.Value = value;
    }

    /// <summary>
    /// DateStart and DateEnd are DateTime columns read back through GetString, so callers receive
    /// text rather than a DateTime.
    /// </summary>
    public string DateStart
    {
        get => m_DateStart.GetString();
        set => m_DateStart.Value = value;
    }

    public string DateEnd
    {
        get => m_DateEnd.GetString();
        set => m_DateEnd.Value = value;
    }

    public int MeasurementId
    {
        get => m_MeasurementId.GetInt32();
        set => m_MeasurementId.Value = value;
    }

    public int MeasurementNumber
    {
        get => m_MeasurementNumber.GetInt32();
        set => m_MeasurementNumber.Value = value;
    }

    /// <summary>
    /// Unlike DateStart and DateEnd, this date is read through GetDateTime.
    /// </summary>
    public DateTime MeasurementCreateDate
    {
        get => m_MeasurementCreateDate.GetDateTime();
        set => m_MeasurementCreateDate.Value = value;
    }

    public int CompanyId
    {
        get => m_CompanyId.GetInt32();
        set => m_CompanyId.Value = value;
    }

    public string CompanyName
    {
        get => m_CompanyName.GetString();
        set => m_CompanyName.Value = value;
    }

    /// <summary>
    /// Prints a translated heading and then one bracketed tag per line, for the fields from
    /// ContractId through MeasurementCreateDate. CompanyId and CompanyName are not listed.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.AppendLine("Tags do template".i18n());
        builder.AppendLine($"[{FieldsName.ContractId}]");
        builder.AppendLine($"[{FieldsName.AlternativeNumber}]");
        builder.AppendLine($"[{FieldsName.CardCode}]");
        builder.AppendLine($"[{FieldsName.CardName}]");
        builder.AppendLine($"[{FieldsName.DateStart}]");
        builder.AppendLine($"[{FieldsName.DateEnd}]");
        builder.AppendLine($"[{FieldsName.MeasurementId}]");
        builder.AppendLine($"[{FieldsName.MeasurementNumber}]");
        builder.AppendLine($"[{FieldsName.MeasurementCreateDate}]");

        return builder.ToString();
    }
}
