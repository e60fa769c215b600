/*
 * Holds one measurement import record as typed fields of a TableAdapter, covering the file it came
 * from, its status, and the contract, partner and item data of one import line. Each property
 * reads its private TableAdapterField through a typed getter and writes to that field's Value, so
 * the property and the field share one stored value. Column names come from FieldsName and labels
 * from FieldsDescription, and both are read when the field objects are built. StatusEnum and the
 * IsStatus checks sit on top of the integer Status. Archive holds the file content outside the
 * field set.
 */
using System.Data;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Measurements.MeasurementImports;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Measurements.ViewModels.MeasurementImports;

public class MeasurementImportViewModel : TableAdapter
{
    public override void Create()
    {
    }
    
    /// <summary>
    /// Each entry is the nameof its own member, so FieldsName.Quantity is the string "Quantity",
    /// and renaming a member here renames the column that its TableAdapterField is built with.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string DateAdd = nameof(DateAdd);
        public static readonly string UserName = nameof(UserName);
        public static readonly string FileName = nameof(FileName);
        public static readonly string FileExtension = nameof(FileExtension);
        public static readonly string ArchiveId = nameof(ArchiveId);
        public static readonly string MeasurementImportId = nameof(MeasurementImportId);
        public static readonly string MeasurementImportLineId = nameof(MeasurementImportLineId);
        public static readonly string Status = nameof(Status);
        public static readonly string StatusDesc = nameof(StatusDesc);
        public static readonly string ContractId = nameof(ContractId);
        public static readonly string CardCode = nameof(CardCode);
        public static readonly string CardName = nameof(CardName);
        public static readonly string Cnpj = nameof(Cnpj);
        public static readonly string ContractLineId = nameof(ContractLineId);
        public static readonly string QuantityBalance = nameof(QuantityBalance);
        public static readonly string LineTotalBalance = nameof(LineTotalBalance);
        public static readonly string ItemCode = nameof(ItemCode);
        public static readonly string ItemName = nameof(ItemName);
        public static readonly string Quantity = nameof(Quantity);
        public static readonly string Value = nameof(Value);
        public static readonly string MeasurementId = nameof(MeasurementId);
    }
    
    /// <summary>
    /// The Portuguese labels go through i18n() once, when the struct's statics are first
    /// initialized, and the resulting text is then fixed for the life of the process because the
    /// fields are static readonly; Cnpj is the one label built with nameof, so it reads as the bare
    /// identifier.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string DateAdd = "Data de Adição".i18n();
        public static readonly string UserName = "Usuário".i18n();
        public static readonly string FileName = "Nome do Arquivo".i18n();
        public static readonly string FileExtension = "Extensão".i18n();
        public static readonly string ArchiveId = "Cód. Arquivo".i18n();
        public static readonly string MeasurementImportId = "Cód. Importação".i18n();
        public static readonly string MeasurementImportLineId = "Cód. Linha Importação".i18n();
        public static readonly string Status = "Status".i18n();
        public static readonly string StatusDesc = "Status".i18n();
        public static readonly string ContractId = "Contrato".i18n();
        public static readonly string CardCode = "Parceiro".i18n();
        public static readonly string CardName = "Nome do Parceiro".i18n();
        public static readonly string Cnpj = nameof(Cnpj);
        public static readonly string ContractLineId = "Cód. Linha".i18n();
        public static readonly string QuantityBalance = "Saldo (Quantidade)".i18n();
        public static readonly string LineTotalBalance = "Saldo ($)".i18n();
        public static readonly string ItemCode = "Nº do Item".i18n();
        public static readonly string ItemName = "Descrição".i18n();
        public static readonly string Quantity = "Quantidade".i18n();
        public static readonly string Value = "Valor".i18n();
        public static readonly string MeasurementId = "Medição".i18n();
    }

    /// <summary>
    /// Archive is a plain auto-property with no TableAdapterField behind it, so it has no column
    /// name or label and stays null until a caller assigns a stream.
    /// </summary>
    public MemoryStream? Archive { get; set; }

    /// <summary>
    /// Every typed property follows this pattern: the getter converts the field's stored value with
    /// GetDateTime, GetString, GetInt32 or GetDecimal, and the setter assigns the raw value to
    /// Value, so the data lives in the field object rather than in a C# backing variable.
    /// </summary>
    public DateTime DateAdd
    {
        get => m_DateAdd.GetDateTime();
        set => m_DateAdd.Value = value;
    }

    public string? UserName
    {
        get => m_UserName.GetString();
        set => m_UserName.Value = value;
    }

    public string? FileName
    {
        get => m_FileName.GetString();
        set => m_FileName.Value = value;
    }

    public string? FileExtension
    {
        get => m_FileExtension.GetString();
        set => m_FileExtension.Value = value;
    }

    public int ArchiveId
    {
        get => m_ArchiveId.GetInt32();
        set => m_ArchiveId.Value = value;
    }

    public int MeasurementImportId
    {
        get => m_MeasurementImportId.GetInt32();
        set => m_MeasurementImportId.Value = value;
    }

    public int MeasurementImportLineId
    {
        get => m_MeasurementImportLineId.GetInt32();
        set => m_MeasurementImportLineId.Value = value;
    }

    public int Status
    {
        get => m_Status.GetInt32();
        set => m_Status.Value = value;
    }

    /// <summary>
    /// StatusEnum keeps no state of its own: reading it casts the stored Status integer to
    /// MeasurementImportStatusEnum, and writing it stores the enum's integer in Status. The cast
    /// does no range check, so an integer that matches no member still comes back as an enum value,
    /// and none of the IsStatus checks is then true.
    /// </summary>
    public MeasurementImportStatusEnum StatusEnum
    {
        get => (MeasurementImportStatusEnum)Status;
        set => Status = (int)value;
    }

    public string? StatusDesc
    {
        get => m_StatusDesc.GetString();
        set => m_StatusDesc.Value = value;
    }

    public int ContractId
    {
        get => m_ContractId.GetInt32();
        set => m_ContractId.Value = value;
    }

    public string? CardCode
    {
        get => m_CardCode.GetString();
        set => m_CardCode.Value = value;
    }

    public string? CardName
    {
        get => m_CardName.GetString();
        set => m_CardName.Value = value;
    }

    public string? Cnpj
    {
        get => m_Cnpj.GetString();
        set => m_Cnpj.Value = value;
    }

    public int ContractLineId
    {
        get => m_ContractLineId.GetInt32();
        set => m_ContractLineId.Value = value;
    }

    public decimal QuantityBalance
    {
        get => m_QuantityBalance.GetDecimal();
        set => m_QuantityBalance.Value = value;
    }

    public decimal LineTotalBalance
    {
        get => m_LineTotalBalance.GetDecimal();
        set => m_LineTotalBalance.Value = value;
    }

    public string? ItemCode
    {
        get => m_ItemCode.GetString();
        set => m_ItemCode.Value = value;
    }

    public string? ItemName
    {
        get => m_ItemName.GetString();
        set => m_ItemName.Value = value;
    }

    public decimal Quantity
    {
        get => m_Quantity.GetDecimal();
        set => m_Quantity.Value = value;
    }

    public decimal Value
    {
        get => m_Value.GetDecimal();
        set => m_Value.Value = value;
    }

    public int MeasurementId
    {
        get => m_MeasurementId.GetInt32();
        set => m_MeasurementId.Value = value;
    }

    // Status --------------------
    public bool IsStatusNone() => MeasurementImportStatusEnum.None.Equals(StatusEnum);
    /// <summary>
    /// Each check reads StatusEnum afresh and compares it with Equals, so setting StatusEnum to
    /// Imported makes IsStatusImported true on the next call, with nothing cached in between.
    /// </summary>
    public bool IsStatusWaintingImportation() => MeasurementImportStatusEnum.WaintingImportation.Equals(StatusEnum);
    public bool IsStatusImported() => MeasurementImportStatusEnum.Imported.Equals(StatusEnum);
    public bool IsStatusError() => MeasurementImportStatusEnum.Error.Equals(StatusEnum);
    
    /// <summary>
    /// The field objects are built as instance initializers in declaration order from the static
    /// names and labels above; dates, integers, decimals and unbounded strings take the DbType form
    /// of the constructor.
    /// </summary>
    private readonly TableAdapterField m_DateAdd = new (FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
    /// <summary>
    /// String fields that get a number instead of a DbType carry that number as their length, which
    /// is the form the CardName note contrasts with: 50 for UserName, 200 for FileName and 10 for
    /// FileExtension.
    /// </summary>
    private readonly TableAdapterField m_UserName = new (FieldsName.UserName, FieldsDescription.UserName, 50);
    private readonly TableAdapterField m_FileName = new (FieldsName.FileName, FieldsDescription.FileName, 200);
    private readonly TableAdapterField m_FileExtension = new (FieldsName.FileExtension, FieldsDescription.FileExtension, 10);
    private readonly TableAdapterField m_ArchiveId = new (FieldsName.ArchiveId, FieldsDescription.ArchiveId, DbType.Int32);
    private readonly TableAdapterField m_MeasurementImportId = new (FieldsName.MeasurementImportId, FieldsDescription.MeasurementImportId, DbType.Int32);
    private readonly TableAdapterField m_MeasurementImportLineId = new (FieldsName.MeasurementImportLineId, FieldsDescription.MeasurementImportLineId, DbType.Int32);
    /// <summary>
    /// Status and StatusDesc both have the label "Status". StatusEnum and the IsStatus checks read
    /// only the integer, and nothing in this class keeps the unbounded StatusDesc string in step
    /// with it.
    /// </summary>
    private readonly TableAdapterField m_Status = new (FieldsName.Status, FieldsDescription.Status, DbType.Int32);
    private readonly TableAdapterField m_StatusDesc = new (FieldsName.StatusDesc, FieldsDescription.StatusDesc, DbType.String);
    private readonly TableAdapterField m_ContractId = new (FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
    private readonly TableAdapterField m_CardCode = new (FieldsName.CardCode, FieldsDescription.CardCode, 15);
    /// <summary>
    /// CardName uses DbType.String with no length, so long partner names are kept whole; other view
    /// models that repeat this field may still limit it.
    /// </summary>
    private readonly TableAdapterField m_CardName = new (FieldsName.CardName, FieldsDescription.CardName, DbType.String);
    private readonly TableAdapterField m_Cnpj = new (FieldsName.Cnpj, FieldsDescription.Cnpj, 20);
    private readonly TableAdapterField m_ContractLineId = new (FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
    private readonly TableAdapterField m_QuantityBalance = new (FieldsName.QuantityBalance, FieldsDescription.QuantityBalance, DbType.Decimal);
    private readonly TableAdapterField m_LineTotalBalance = new (FieldsName.LineTotalBalance, FieldsDescription.LineTotalBalance, DbType.Decimal);
    /// <summary>
    /// ItemCode (40) and ItemName (200) have the same limits as in MsrImportContractLineViewModel
    /// and MeasurementImportXmlViewModel.
    /// </summary>
    private readonly TableAdapterField m_ItemCode = new (FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
    private readonly TableAdapterField m_ItemName = new (FieldsName.ItemName, FieldsDescription.ItemName, 200);
    private readonly TableAdapterField m_Quantity = new (FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
    private readonly TableAdapterField m_Value = new (FieldsName.Value, FieldsDescription.Value, DbType.Decimal);
    private readonly TableAdapterField m_MeasurementId = new (FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
}
