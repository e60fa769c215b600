/*
 * Table-adapter row shape with four columns: a document id, a decimal value, a revenue type and a
 * transaction count. Each public property reads and writes through its private TableAdapterField,
 * which carries the column name, a display label and a database type. Create is overridden with an
 * empty body.
 */
using Obberel.DI;
using System.Data;


namespace ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;

public class BillingCalculationSaleReport : TableAdapter
{
    public override void Create()
    {
    }

    /// <summary>
    /// The column keys used by the fields; FieldsDescription holds the matching labels under the
    /// same member names.
    /// </summary>
    public struct FieldsName
    {
        /// <summary>
        /// The DocId property maps to a column named "Id", so queries must name that column Id and
        /// not DocId.
        /// </summary>
        public static readonly string DocId = "Id";
        public static readonly string DocValue = "DocValue";
        public static readonly string RevenueTypeId = "RevenueTypeId";
        public static readonly string TransactionsNumber = "TransactionsNumber";
    }

    public struct FieldsDescription
    {
        public static readonly string DocId = "Código";
        public static readonly string DocValue = "Valor";
        public static readonly string RevenueTypeId = "Tipo de Receita";
        public static readonly string TransactionsNumber = "Nº de Transações";
    }

    private readonly TableAdapterField m_Id = new(FieldsName.DocId, FieldsDescription.DocId, DbType.Int32);

    public int DocId
    {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }

    /// <summary>
    /// Decimal column declared with the 18, 6 size arguments, the same as the money columns of the
    /// range adapter.
    /// </summary>
    private readonly TableAdapterField m_DocValue = new(FieldsName.DocValue, FieldsDescription.DocValue, DbType.Decimal, 18, 6);

    public decimal DocValue
    {
        get => m_DocValue.GetDecimal();
        set => m_DocValue.Value = value;
    }

    private readonly TableAdapterField m_RevenueTypeId = new(FieldsName.RevenueTypeId, FieldsDescription.RevenueTypeId, DbType.Int32);

    public int RevenueTypeId
    {
        get => m_RevenueTypeId.GetInt32();
        set => m_RevenueTypeId.Value = value;
    }

    private readonly TableAdapterField m_TransactionsNumber = new(FieldsName.TransactionsNumber, FieldsDescription.TransactionsNumber, DbType.Int32);

    public int TransactionsNumber
    {
        get => m_TransactionsNumber.GetInt32();
        set => m_TransactionsNumber.Value = value;
    }
}
