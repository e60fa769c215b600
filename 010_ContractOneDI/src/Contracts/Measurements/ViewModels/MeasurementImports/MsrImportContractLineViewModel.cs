/*
 * Holds one contract line as an item code and name with its quantity and money balances, stored in
 * TableAdapterField objects that the five properties read with typed getters and write through
 * Value.
 */
using System.Data;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Measurements.ViewModels.MeasurementImports;

public class MsrImportContractLineViewModel : TableAdapter
{
    public override void Create()
    {
    }
    
    public struct FieldsName
    {
        public static readonly string ContractLineId = nameof(ContractLineId);
        public static readonly string ItemCode = nameof(ItemCode);
        public static readonly string ItemName = nameof(ItemName);
        public static readonly string QuantityBalance = nameof(QuantityBalance);
        public static readonly string LineTotalBalance = nameof(LineTotalBalance);
    }
    
    /// <summary>
    /// Unlike the labels in MeasurementImportViewModel and MeasurementImportXmlViewModel, these are
    /// plain strings with no i18n() call, so they stay exactly as written.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string ContractLineId = "Cód. Linha";
        public static readonly string ItemCode = "Nº do Item";
        public static readonly string ItemName = "Descrição";
        public static readonly string QuantityBalance = "Saldo (Quantidade)";
        public static readonly string LineTotalBalance = "Saldo ($)";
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
    
    /// <summary>
    /// Types and lengths match the same columns in MeasurementImportViewModel: ContractLineId as
    /// Int32, ItemCode 40, ItemName 200, and decimal for both balances.
    /// </summary>
    private readonly TableAdapterField m_ContractLineId = new (FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
    private readonly TableAdapterField m_ItemCode = new (FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
    private readonly TableAdapterField m_ItemName = new (FieldsName.ItemName, FieldsDescription.ItemName, 200);
    private readonly TableAdapterField m_QuantityBalance = new (FieldsName.QuantityBalance, FieldsDescription.QuantityBalance, DbType.Decimal);
    private readonly TableAdapterField m_LineTotalBalance = new (FieldsName.LineTotalBalance, FieldsDescription.LineTotalBalance, DbType.Decimal);
}
