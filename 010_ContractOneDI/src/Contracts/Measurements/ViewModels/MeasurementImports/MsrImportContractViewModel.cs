/*
 * Holds a contract's id and its partner's code and name as TableAdapter fields, plus a record of
 * where the partner code came from. That source is a plain auto-property set through
 * SetCardCodeSourceContract or SetCardCodeSourceRepresentative, with no TableAdapterField behind
 * it, unlike CardCodeSource in MeasurementImportXmlViewModel.
 */
using System.Data;
using ContractOne.DI.Contracts.Measurements.MeasurementImports;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Measurements.ViewModels.MeasurementImports;

public class MsrImportContractViewModel : TableAdapter
{
    public override void Create()
    {
    }
    
    public struct FieldsName
    {
        public static readonly string ContractId = nameof(ContractId);
        public static readonly string CardCode = nameof(CardCode);
        public static readonly string CardName = nameof(CardName);
    }
    
    /// <summary>
    /// The labels are plain strings with no i18n() call.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string ContractId = "Contrato";
        public static readonly string CardCode = "Parceiro";
        public static readonly string CardName = "Nome do Parceiro";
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

    /// <summary>
    /// Until one of the Set methods runs, this holds default(MeasurementImportCardCodeSourceEnum),
    /// the enum's zero value.
    /// </summary>
    public MeasurementImportCardCodeSourceEnum CardCodeSourceEnum { get; set; }

    public void SetCardCodeSourceContract() =>
        CardCodeSourceEnum = MeasurementImportCardCodeSourceEnum.Contract;

    public void SetCardCodeSourceRepresentative() =>
        CardCodeSourceEnum = MeasurementImportCardCodeSourceEnum.Representative;
    
    private readonly TableAdapterField m_ContractId = new (FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
    private readonly TableAdapterField m_CardCode = new (FieldsName.CardCode, FieldsDescription.CardCode, 15);
    /// <summary>
    /// CardName is limited to 20 here, while the other import view models declare it as
    /// DbType.String with no length.
    /// </summary>
    private readonly TableAdapterField m_CardName = new (FieldsName.CardName, FieldsDescription.CardName, 20);
}
