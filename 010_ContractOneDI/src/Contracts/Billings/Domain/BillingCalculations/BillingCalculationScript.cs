/*
 * Table-adapter row shape for one calculation type. It holds an id, a name, two query-text
 * columns, a document total and a base value, each read and written through its own
 * TableAdapterField. Text fields are declared with a length instead of a DbType, and the two
 * decimals carry no size arguments, unlike the other calculation adapters. Create is overridden
 * with an empty body. Nothing in this class runs the stored query text.
 */
using Obberel.DI;
using System.Data;


namespace ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;

public class BillingCalculationScript : TableAdapter
{
    public override void Create()
    {
    }

    /// <summary>
    /// Column keys; FieldsDescription gives each one a display label under the same member name.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string CalculationTypeId = "CalculationTypeId";
        public static readonly string CalculationTypeDesc = "CalculationTypeDesc";
        public static readonly string CalculationTypeQuery = "CalculationTypeQuery";
        public static readonly string CalculationTypeQueryFinal = "CalculationTypeQueryFinal";
        public static readonly string DocTotal = "DocTotal";
        public static readonly string BaseValue = "BaseValue";
    }

    public struct FieldsDescription
    {
        public static readonly string CalculationTypeId = "Código";
        public static readonly string CalculationTypeDesc = "Nome";
        public static readonly string CalculationTypeQuery = "Consulta";
        public static readonly string CalculationTypeQueryFinal = "Consulta Final";
        public static readonly string DocTotal = "Total";
        public static readonly string BaseValue = "Valor Base";
    }

    private readonly TableAdapterField m_CalculationTypeId = new(FieldsName.CalculationTypeId, FieldsDescription.CalculationTypeId, DbType.Int32);

    public int CalculationTypeId
    {
        get => m_CalculationTypeId.GetInt32();
        set => m_CalculationTypeId.Value = value;
    }

    /// <summary>
    /// The name column is declared with a length of 200 rather than a DbType.
    /// </summary>
    private readonly TableAdapterField m_CalculationTypeDesc = new(FieldsName.CalculationTypeDesc, FieldsDescription.CalculationTypeDesc, 200);

    public string CalculationTypeDesc
    {
        get => m_CalculationTypeDesc.GetString();
        set => m_CalculationTypeDesc.Value = value;
    }

    /// <summary>
    /// Query text is stored as a string with a length of 4000; CalculationTypeQueryFinal uses the
    /// same length.
    /// </summary>
    private readonly TableAdapterField m_CalculationTypeQuery = new(FieldsName.CalculationTypeQuery, FieldsDescription.CalculationTypeQuery, 4000);

    public string CalculationTypeQuery
    {
        get => m_CalculationTypeQuery.GetString();
        set => m_CalculationTypeQuery.Value = value;
    }

    private readonly TableAdapterField m_CalculationTypeQueryFinal = new(FieldsName.CalculationTypeQueryFinal, FieldsDescription.CalculationTypeQueryFinal, 4000);

    public string CalculationTypeQueryFinal
    {
        get => m_CalculationTypeQueryFinal.GetString();
        set => m_CalculationTypeQueryFinal.Value = value;
    }

    /// <summary>
    /// DocTotal and BaseValue use the decimal type without the 18, 6 arguments given to the
    /// decimals of the other calculation adapters.
    /// </summary>
    private readonly TableAdapterField m_DocTotal = new(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);

    public decimal DocTotal
    {
        get => m_DocTotal.GetDecimal();
        set => m_DocTotal.Value = value;
    }

    private readonly TableAdapterField m_BaseValue = new(FieldsName.BaseValue, FieldsDescription.BaseValue, DbType.Decimal);

    public decimal BaseValue
    {
        get => m_BaseValue.GetDecimal();
        set => m_BaseValue.Value = value;
    }
}
