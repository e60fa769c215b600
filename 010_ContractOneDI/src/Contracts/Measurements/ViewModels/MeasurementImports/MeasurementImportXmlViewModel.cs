/*
 * Holds one row of contract, partner and item data, with the balances and the quantity and value
 * to record, plus an error flag, an error message and the source of the partner code. Properties
 * read and write through private TableAdapterField objects built from the FieldsName and
 * FieldsDescription statics. CardCodeSourceEnum sits on the integer CardCodeSource. HasError and
 * ErrorMessage are separate fields, and nothing here sets one from the other.
 */
using System.Data;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Measurements.MeasurementImports;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Measurements.ViewModels.MeasurementImports;

public class MeasurementImportXmlViewModel : TableAdapter
{
    public override void Create()
    {
    }
    
    /// <summary>
    /// For the columns it shares with MeasurementImportViewModel.FieldsName, this struct produces
    /// the same strings, so one name identifies the column in both classes; ErrorMessage, HasError
    /// and CardCodeSource appear only here.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string ContractId = nameof(ContractId);
        public static readonly string CardCode = nameof(CardCode);
        public static readonly string CardName = nameof(CardName);
        public static readonly string Cnpj = nameof(Cnpj); 
        public static readonly string ContractLineId = nameof(ContractLineId);
        public static readonly string ItemCode = nameof(ItemCode);
        public static readonly string ItemName = nameof(ItemName);
        public static readonly string QuantityBalance = nameof(QuantityBalance);
        public static readonly string LineTotalBalance = nameof(LineTotalBalance);
        public static readonly string Quantity = nameof(Quantity);
        public static readonly string Value = nameof(Value);
        public static readonly string ErrorMessage = nameof(ErrorMessage);
        public static readonly string HasError = nameof(HasError);
        public static readonly string CardCodeSource = nameof(CardCodeSource);
    }
    
    /// <summary>
    /// As in MeasurementImportViewModel, the labels pass through i18n() once at static
    /// initialization, and Cnpj uses its bare identifier as its label.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string ContractId = "Contrato".i18n();
        public static readonly string CardCode = "Parceiro".i18n();
        public static readonly string CardName = "Nome do Parceiro".i18n();
        public static readonly string Cnpj = nameof(Cnpj); 
        public static readonly string ContractLineId = "Cód. Linha".i18n();
        public static readonly string ItemCode = "Nº do Item".i18n();
        public static readonly string ItemName = "Descrição".i18n();
        public static readonly string QuantityBalance = "Saldo (Quantidade)".i18n();
        public static readonly string LineTotalBalance = "Saldo ($)".i18n();
        public static readonly string Quantity = "Quantidade".i18n();
        public static readonly string Value = "Valor".i18n();
        public static readonly string ErrorMessage = "Mensagem de Erro".i18n();
        public static readonly string HasError = "Possui Erro".i18n();
        public static readonly string CardCodeSource = "Origem do Cód. Parceiro".i18n();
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

    public string? ErrorMessage
    {
        get => m_ErrorMessage.GetString();
        set => m_ErrorMessage.Value = value;
    }

    /// <summary>
    /// HasError reads with GetBoolean to match the DbType.Boolean its field is declared with below,
    /// so the getter and the declaration must change together.
    /// </summary>
    public bool HasError
    {
        get => m_HasError.GetBoolean();
        set => m_HasError.Value = value;
    }

    public int CardCodeSource
    {
        get => m_CardCodeSource.GetInt32();
        set => m_CardCodeSource.Value = value;
    }

    /// <summary>
    /// CardCodeSourceEnum casts the stored integer to MeasurementImportCardCodeSourceEnum and back
    /// with no range check. It uses the same enum that MsrImportContractViewModel sets through
    /// SetCardCodeSourceContract and SetCardCodeSourceRepresentative, but here the value is kept in
    /// a TableAdapterField.
    /// </summary>
    public MeasurementImportCardCodeSourceEnum CardCodeSourceEnum
    {
        get => (MeasurementImportCardCodeSourceEnum)CardCodeSource;
        set => CardCodeSource = (int)value;
    }
    
    /// <summary>
    /// Types and lengths match MeasurementImportViewModel for the shared columns: CardCode 15, Cnpj
    /// 20, ItemCode 40, ItemName 200, and CardName as DbType.String with no length.
    /// </summary>
    private readonly TableAdapterField m_ContractId = new (FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
    private readonly TableAdapterField m_CardCode = new (FieldsName.CardCode, FieldsDescription.CardCode, 15);
    private readonly TableAdapterField m_CardName = new (FieldsName.CardName, FieldsDescription.CardName, DbType.String);
    private readonly TableAdapterField m_Cnpj = new (FieldsName.Cnpj, FieldsDescription.Cnpj, 20);
    private readonly TableAdapterField m_ContractLineId = new (FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
    private readonly TableAdapterField m_ItemCode = new (FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
    private readonly TableAdapterField m_ItemName = new (FieldsName.ItemName, FieldsDescription.ItemName, 200);
    private readonly TableAdapterField m_QuantityBalance = new (FieldsName.QuantityBalance, FieldsDescription.QuantityBalance, DbType.Decimal);
    private readonly TableAdapterField m_LineTotalBalance = new (FieldsName.LineTotalBalance, FieldsDescription.LineTotalBalance, DbType.Decimal);
    private readonly TableAdapterField m_Quantity = new (FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
    private readonly TableAdapterField m_Value = new (FieldsName.Value, FieldsDescription.Value, DbType.Decimal);
    /// <summary>
    /// ErrorMessage is declared like CardName, as DbType.String with no length.
    /// </summary>
    private readonly TableAdapterField m_ErrorMessage = new (FieldsName.ErrorMessage, FieldsDescription.ErrorMessage, DbType.String);
    private readonly TableAdapterField m_HasError = new (FieldsName.HasError, FieldsDescription.HasError, DbType.Boolean);
    private readonly TableAdapterField m_CardCodeSource = new (FieldsName.CardCodeSource, FieldsDescription.CardCodeSource, DbType.Int32);
}
