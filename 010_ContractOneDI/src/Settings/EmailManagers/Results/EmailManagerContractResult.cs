/*
 * Holds one row of a contract alert query and fills e-mail templates from it. The
 * TableAdapterFields are keyed by FieldsName, the typed properties read and write them, and
 * ReplaceTags swaps each [FieldsName] tag in a template for that property's value. ToString lists
 * the same tags for whoever writes the template, so FieldsName, ReplaceTags and ToString must
 * change together. Create is empty, so this adapter is only filled with results and is never made
 * into a table.
 */
using ContractOne.Common.Localizations;
using Obberel.DI;
using System.Data;
using System.Text;

namespace ContractOne.DI.Settings.EmailManagers.Results;

/// <summary>
/// Result row for a contract alert (contract end, installments not released, custom query); each field name doubles as a template tag written as [Name] in the e-mail body.
/// </summary>
public class EmailManagerContractResult : TableAdapter
{
    /// <summary>
    /// The string fields take a number where the others take a DbType. Each field's name and label
    /// come from the static structs below, which are read when an instance is created.
    /// </summary>
    readonly TableAdapterField
        m_ContractId = new(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32),
        m_AlternativeNumber = new(FieldsName.AlternativeNumber, FieldsDescription.AlternativeNumber, 100),
        m_CardCode = new(FieldsName.CardCode, FieldsDescription.CardCode, 25),
        m_CardName = new(FieldsName.CardName, FieldsDescription.CardName, 200),
        m_DateStart = new(FieldsName.DateStart, FieldsDescription.DateStart, DbType.DateTime),
        m_DateEnd = new(FieldsName.DateEnd, FieldsDescription.DateEnd, DbType.DateTime),
        m_CompanyId = new(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32),
        m_CompanyName = new(FieldsName.CompanyName, FieldsDescription.CompanyName, 200);

    /// <summary>
    /// Left empty because this adapter only holds query results and never creates a table of its
    /// own.
    /// </summary>
    public override void Create()
    {
    }

    public struct FieldsName
    {
        public static readonly string
            ContractId = "ContractId",
            AlternativeNumber = "AlternativeNumber",
            CardCode = "CardCode",
            CardName = "CardName",
            DateStart = "DateStart",
            DateEnd = "DateEnd",
            CompanyId = "CompanyId",
            CompanyName = "CompanyName";
    }

    public struct FieldsDescription
    {
        /// <summary>
        /// These are translated once, at the struct's first use, in the language in effect at that
        /// moment; switching language afterwards leaves them as they were.
        /// </summary>
        public static readonly string
            ContractId = "Código do Contrato".i18n(),
            AlternativeNumber = "Número Alternativo".i18n(),
            CardCode = "Código do Parceiro".i18n(),
            CardName = "Nome do Parceiro".i18n(),
            DateStart = "Data Inicial".i18n(),
            DateEnd = "Data Final".i18n(),
            CompanyId = "Código da Filial".i18n(),
            CompanyName = "Nome da Filial".i18n();
    }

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
    /// DateStart and DateEnd are exposed as strings, so ReplaceTags puts them into the body as
    /// GetString returns them, with no date formatting here.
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
    /// Replaces the template tags with this contract's values.
    /// </summary>
    public string ReplaceTags(string template)
    {
        // A null or empty template gives an empty string rather than null.
        if (string.IsNullOrEmpty(template)) return string.Empty;
        // Replace is ordinal and case-sensitive, so a tag written as "[contractid]" stays in the
        // text unchanged. A null value, such as a missing AlternativeNumber, removes its tag.
        // CompanyId is padded to four digits, so 7 becomes "0007" while 12345 stays "12345".
        // ContractId is not padded.
        return template.Replace($"[{FieldsName.ContractId}]", ContractId.ToString())
            .Replace($"[{FieldsName.AlternativeNumber}]", AlternativeNumber)
            .Replace($"[{FieldsName.CardCode}]", CardCode)
            .Replace($"[{FieldsName.CardName}]", CardName)
            .Replace($"[{FieldsName.DateStart}]", DateStart)
            .Replace($"[{FieldsName.DateEnd}]", DateEnd)
            .Replace($"[{FieldsName.CompanyId}]", CompanyId.ToString("D4"))
            .Replace($"[{FieldsName.CompanyName}]", CompanyName);
    }

    /// <summary>
    /// Lists the tags a template may use, one per line in brackets, under a localized heading.
    /// </summary>
    public override string ToString()
    {
        // AppendLine ends each line with Environment.NewLine, so the result is the heading, then
        // the eight tags one per line, then a trailing newline.
        var builder = new StringBuilder();
        builder.AppendLine("Tags do template".i18n());
        builder.AppendLine($"[{FieldsName.ContractId}]");
        builder.AppendLine($"[{FieldsName.AlternativeNumber}]");
        builder.AppendLine($"[{FieldsName.CardCode}]");
        builder.AppendLine($"[{FieldsName.CardName}]");
        builder.AppendLine($"[{FieldsName.DateStart}]");
        builder.AppendLine($"[{FieldsName.DateEnd}]");
        builder.AppendLine($"[{FieldsName.CompanyId}]");
        builder.AppendLine($"[{FieldsName.CompanyName}]");

        return builder.ToString();
    }
}
