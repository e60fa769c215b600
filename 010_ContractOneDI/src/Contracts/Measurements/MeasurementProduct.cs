/*
 * Maps one product row of a measurement to its table through TableAdapter, with one
 * TableAdapterField per column and a property for each field. Construction passes the table name
 * and true to the base and hooks OnBeforeAdd, whose handler stamps CreateDate from
 * DataBaseAdapter.GetServerDate before an add. The copy constructor goes through this(), so a copy
 * also gets that hook before CopyBy brings in the source values.
 */
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Contracts.Measurements;

public class MeasurementProduct : TableAdapter
{
    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("MeasurementProduct");
    }
    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string MeasurementId = "MeasurementId";
        public static readonly string ProductUnitId = "ProductUnitId";
        public static readonly string ProductUnitCode = "ProductUnitCode";
        public static readonly string CreateDate = "CreateDate";
        public static readonly string CalculationFactor = "CalculationFactor";
        public static readonly string AreaTotal = "AreaTotal";
    }
    public struct FieldsDescription
    {
        public static readonly string Id = "Id";
        public static readonly string MeasurementId = "Medição";
        public static readonly string ProductUnitId = "Produto";
        public static readonly string ProductUnitCode = "Código";
        public static readonly string CreateDate = "Data de Cadastro";
        public static readonly string CalculationFactor = "Fator de Cálculo";
        public static readonly string AreaTotal = "Área Total";
    }

    private readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, size: 11, defaultValue: 0, isPrimaryKey: true, isAutoIncrement: true);
    private readonly TableAdapterField m_MeasurementId = new(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
    private readonly TableAdapterField m_ProductUnitId = new(FieldsName.ProductUnitId, FieldsDescription.ProductUnitId, DbType.Int32);
    /// <summary>
    /// ProductUnitCode passes only size 20 and no DbType, and AreaTotal passes a DbType but no size
    /// or precision, so what they leave out falls to TableAdapterField's defaults.
    /// </summary>
    private readonly TableAdapterField m_ProductUnitCode = new(FieldsName.ProductUnitCode, FieldsDescription.ProductUnitCode, size:20);
    private readonly TableAdapterField m_CreateDate = new(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
    private readonly TableAdapterField m_CalculationFactor = new(FieldsName.CalculationFactor, FieldsDescription.CalculationFactor, DbType.Decimal, size:18, precision:6);
    private readonly TableAdapterField m_AreaTotal = new(FieldsName.AreaTotal, FieldsDescription.AreaTotal, DbType.Decimal);

    /// <summary>
    /// A plain auto-property not backed by a TableAdapterField, so it is not one of the columns
    /// declared here and stays null until a caller assigns it.
    /// </summary>
    public UndertakingProduct UndertakingProduct { get; set; }

    public MeasurementProduct() : base(Definition.TableName, true)
    {
        OnBeforeAdd += MeasurementProduct_OnBeforeAdd;
    }
    public MeasurementProduct(MeasurementProduct measurementProduct) : this()
    {
        CopyBy(measurementProduct);
    }
    private void MeasurementProduct_OnBeforeAdd(object? sender, TableAdapterEventArgs e)
    {
        // Any CreateDate a caller set beforehand is overwritten here, so the stored value comes
        // from GetServerDate rather than from the caller.
        CreateDate = DataBaseAdapter.GetServerDate();
    }

    /// <summary>
    /// The getters convert through the field's typed Get method, and the setters store the value
    /// unchanged, without checks.
    /// </summary>
    public int Id
    {
        get { return m_Id.GetInt32(); }
        set { m_Id.Value = value; }
    }

    public int MeasurementId
    {
        get { return m_MeasurementId.GetInt32(); }
        set { m_MeasurementId.Value = value; }
    }

    public int ProductUnitId
    {
        get { return m_ProductUnitId.GetInt32(); }
        set { m_ProductUnitId.Value = value; }
    }

    public string ProductUnitCode
    {
        get { return m_ProductUnitCode.GetString(); }
        set { m_ProductUnitCode.Value = value; }
    }

    public decimal CalculationFactor
    {

        get { return m_CalculationFactor.GetDecimal(); }
        set { m_CalculationFactor.Value = value; }
    }

    public decimal AreaTotal
    {

        get { return m_AreaTotal.GetDecimal(); }
        set { m_AreaTotal.Value = value; }
    }

    public DateTime CreateDate
    {
        get { return m_CreateDate.GetDateTime(); }
        set { m_CreateDate.Value = value; }
    }
}
