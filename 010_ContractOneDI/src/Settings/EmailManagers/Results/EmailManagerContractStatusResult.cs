/*
 * Holds one contract status change alert row as a TableAdapter whose values live in fifteen
 * TableAdapterField instances. Each typed property reads its field through GetInt32, GetString or
 * GetDateTime and writes it by assigning Value, so the properties keep no state of their own.
 * FieldsName supplies the names the fields are created with and, wrapped in brackets by ToString,
 * the tag names a template can use. FieldsDescription supplies each field's localized caption.
 * ToString reports only the tag list, never the row's values.
 */
using ContractOne.Common.Localizations;
using Obberel.DI;
using System.Data;
using System.Text;

namespace ContractOne.DI.Settings.EmailManagers.Results;

/// <summary>
/// Result row for a contract status change alert; the status descriptions and the change date are filled by the service from the status change row.
/// </summary>
public class EmailManagerContractStatusResult : TableAdapter
{
    /// <summary>
    /// Each field is built from its entry in FieldsName and its caption in FieldsDescription. The
    /// third argument is either a DbType or a number, and every field given a number is exposed
    /// below as a string property.
    /// </summary>
    readonly TableAdapterField
        m_ContractId = new(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32),
        m_AlternativeNumber = new(FieldsName.AlternativeNumber, FieldsDescription.AlternativeNumber, 100),
        m_CardCode = new(FieldsName.CardCode, FieldsDescription.CardCode, 25),
        m_CardName = new(FieldsName.CardName, FieldsDescription.CardName, 200),
        m_DateStart = new(FieldsName.DateStart, FieldsDescription.DateStart, DbType.DateTime),
        m_DateEnd = new(FieldsName.DateEnd, FieldsDescription.DateEnd, DbType.DateTime),
        m_CompanyId = new(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32),
        m_CompanyName = new(FieldsName.CompanyName, FieldsDescription.CompanyName, 200),
        m_ContractStatusChangeId = new(FieldsName.ContractStatusChangeId, FieldsDescription.ContractStatusChangeId, DbType.Int32),
        m_ContractStatusId = new(FieldsName.ContractStatusId, FieldsDescription.ContractStatusId, DbType.Int32),
        m_PreviousContractStatusId = new(FieldsName.PreviousContractStatusId, FieldsDescription.PreviousContractStatusId, DbType.Int32),
        m_ChangeDate = new(FieldsName.ChangeDate, FieldsDescription.ChangeDate, DbType.DateTime),
        m_StatusChangeDate = new(FieldsName.StatusChangeDate, FieldsDescription.StatusChangeDate, 20),
        m_ContractStatus = new(FieldsName.ContractStatus, FieldsDescription.ContractStatus, 100),
        m_PreviousContractStatus = new(FieldsName.PreviousContractStatus, FieldsDescription.PreviousContractStatus, 100);

    /// <summary>
    /// Left empty because this adapter only holds query results and never creates a table of its
    /// own.
    /// </summary>
    public override void Create()
    {
    }

    /// <summary>
    /// These names are read both when the fields above are created and by ToString, so changing an
    /// entry renames the field and its template tag at the same time.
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
            CompanyId = "CompanyId",
            CompanyName = "CompanyName",
            ContractStatusChangeId = "ContractStatusChangeId",
            ContractStatusId = "ContractStatusId",
            PreviousContractStatusId = "PreviousContractStatusId",
            ChangeDate = "ChangeDate",
            StatusChangeDate = "StatusChangeDate",
            ContractStatus = "ContractStatus",
            PreviousContractStatus = "PreviousContractStatus";
    }

    /// <summary>
    /// i18n runs once, when these static fields are first initialized, and the translated text is
    /// kept for the rest of the process.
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
            CompanyId = "Código da Filial".i18n(),
            CompanyName = "Nome da Filial".i18n(),
            ContractStatusChangeId = "Código da Alteração de Status".i18n(),
            ContractStatusId = "Código do Status".i18n(),
            PreviousContractStatusId = "Código do Status Anterior".i18n(),
            ChangeDate = "Data da Alteração".i18n(),
            StatusChangeDate = "Data da Alteração de Status".i18n(),
            ContractStatus = "Status do Contrato".i18n(),
            PreviousContractStatus = "Status Anterior do Contrato".i18n();
    }

    /// <summary>
    /// A thin wrapper over m_ContractId: the getter converts through GetInt32 and the setter stores
    /// the int as the field's Value. The other properties follow the same pattern with their own
    /// field and getter.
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

    public int ContractStatusChangeId
    {
        get => m_ContractStatusChangeId.GetInt32();
        set => m_ContractStatusChangeId.Value = value;
    }

    public int ContractStatusId
    {
        get => m_ContractStatusId.GetInt32();
        set => m_ContractStatusId.Value = value;
    }

    public int PreviousContractStatusId
    {
        get => m_PreviousContractStatusId.GetInt32();
        set => m_PreviousContractStatusId.Value = value;
    }

    /// <summary>
    /// ChangeDate keeps the change as a DateTime, while StatusChangeDate below is a text property.
    /// ToString offers only the text form as a tag.
    /// </summary>
    public DateTime ChangeDate
    {
        get => m_ChangeDate.GetDateTime();
        set => m_ChangeDate.Value = value;
    }

    public string StatusChangeDate
    {
        get => m_StatusChangeDate.GetString();
        set => m_StatusChangeDate.Value = value;
    }

    public string ContractStatus
    {
        get => m_ContractStatus.GetString();
        set => m_ContractStatus.Value = value;
    }

    public string PreviousContractStatus
    {
        get => m_PreviousContractStatus.GetString();
        set => m_PreviousContractStatus.Value = value;
    }

    /// <summary>
    /// Lists the tags a template may use, one per line in brackets, under a localized heading.
    /// </summary>
    public override string ToString()
    {
        // Builds a heading line followed by one bracketed tag per line, for example [ContractId].
        // AppendLine ends every line, so the result ends with a line break.
        var builder = new StringBuilder();
        builder.AppendLine("Tags do template".i18n());
        builder.AppendLine($"[{FieldsName.ContractId}]");
        builder.AppendLine($"[{FieldsName.AlternativeNumber}]");
        builder.AppendLine($"[{FieldsName.CardCode}]");
        builder.AppendLine($"[{FieldsName.CardName}]");
        builder.AppendLine($"[{FieldsName.DateStart}]");
        builder.AppendLine($"[{FieldsName.DateEnd}]");
        // Nine tags are listed. CompanyId, CompanyName, ContractStatusChangeId, ContractStatusId,
        // PreviousContractStatusId and ChangeDate are fields of the row but are not listed here.
        builder.AppendLine($"[{FieldsName.ContractStatus}]");
        builder.AppendLine($"[{FieldsName.PreviousContractStatus}]");
        builder.AppendLine($"[{FieldsName.StatusChangeDate}]");

        return builder.ToString();
    }
}
