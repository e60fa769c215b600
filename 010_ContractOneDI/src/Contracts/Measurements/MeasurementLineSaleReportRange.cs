/*
 * Represents one row of the MeasurementLineSaleReportRange table as a TableAdapter. Each column is
 * a private TableAdapterField built from a name in FieldsName, a label in FieldsDescription and a
 * DbType, and each public property reads or writes exactly one of those fields. The table name
 * from Definition goes to the base constructor. The copy constructor runs that constructor first
 * and then CopyBy, so a copy starts as a fresh adapter for the same table before taking the
 * source's values. Besides the key and a MeasurementLineId, a row holds InitialValue/EndValue and
 * EffectiveDateInitial/EffectiveDateFinal pairs, a RevenueTypeId and four decimal amounts.
 */
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Contracts.Measurements;

public class MeasurementLineSaleReportRange : TableAdapter
{
    /// <summary>
    /// Instance field initializers run before the base constructor call, so these field objects
    /// already exist when TableAdapter(Definition.TableName) executes. Id is the only field here
    /// marked as primary key and auto-increment, with size 11 and default value 0.
    /// </summary>
    private readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, size: 11, defaultValue: 0, isPrimaryKey: true, isAutoIncrement: true);
    private readonly TableAdapterField m_MeasurementLineId = new(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
    /// <summary>
    /// Every decimal column in this class passes size 18 and precision 6, except Percent, which
    /// passes precision 2.
    /// </summary>
    private readonly TableAdapterField m_InitialValue = new(FieldsName.InitialValue, FieldsDescription.InitialValue, DbType.Decimal, size: 18, precision: 6);
    private readonly TableAdapterField m_EndValue = new(FieldsName.EndValue, FieldsDescription.EndValue, DbType.Decimal, size: 18, precision: 6);
    private readonly TableAdapterField m_RevenueTypeId = new(FieldsName.RevenueTypeId, FieldsDescription.RevenueTypeId, DbType.Int32);
    /// <summary>
    /// The two dates are independent DateTime columns, as are InitialValue and EndValue; nothing in
    /// this class compares one end of a pair with the other.
    /// </summary>
    private readonly TableAdapterField m_EffectiveDateInitial = new(FieldsName.EffectiveDateInitial, FieldsDescription.EffectiveDateInitial, DbType.DateTime);
    private readonly TableAdapterField m_EffectiveDateFinal = new(FieldsName.EffectiveDateFinal, FieldsDescription.EffectiveDateFinal, DbType.DateTime);
    private readonly TableAdapterField m_BaseValue = new(FieldsName.BaseValue, FieldsDescription.BaseValue, DbType.Decimal, size: 18, precision: 6);
    private readonly TableAdapterField m_Percent = new(FieldsName.Percent, FieldsDescription.Percent, DbType.Decimal, size: 18, precision: 2);
    private readonly TableAdapterField m_Total = new(FieldsName.Total, FieldsDescription.Total, DbType.Decimal, size: 18, precision: 6);

    public struct Definition
    {
        /// <summary>
        /// The physical table name comes from Prefix.DefaultTableName, so it differs from
        /// the bare class name.
        /// </summary>
        public static readonly string TableName = Prefix.DefaultTableName("MeasurementLineSaleReportRange");
    }
    /// <summary>
    /// The fields above take their names from these strings, so editing one changes the name handed
    /// to the matching TableAdapterField.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string MeasurementLineId = "MeasurementLineId";
        public static readonly string InitialValue = "InitialValue";
        public static readonly string EndValue = "EndValue";
        public static readonly string RevenueTypeId = "RevenueTypeId";
        public static readonly string EffectiveDateInitial = "EffectiveDateInitial";
        public static readonly string EffectiveDateFinal = "EffectiveDateFinal";
        public static readonly string BaseValue = "BaseValue";
        public static readonly string Percent = "Percent";
        public static readonly string Total = "Total";
    }
    /// <summary>
    /// Each label goes through LanguageExtension.i18n once, when this struct's statics are first
    /// initialized, and later reads return that stored result.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string Id = Common.Localizations.LanguageExtension.i18n("Id");
        public static readonly string MeasurementLineId = Common.Localizations.LanguageExtension.i18n("Linha da Medição");
        public static readonly string InitialValue = Common.Localizations.LanguageExtension.i18n("A Partir do Valor");
        public static readonly string EndValue = Common.Localizations.LanguageExtension.i18n("Até o Valor");
        public static readonly string RevenueTypeId = Common.Localizations.LanguageExtension.i18n("Tipo de Receita");
        public static readonly string EffectiveDateInitial = Common.Localizations.LanguageExtension.i18n("Vigência Inicial");
        public static readonly string EffectiveDateFinal = Common.Localizations.LanguageExtension.i18n("Vigência Final");
        public static readonly string BaseValue = Common.Localizations.LanguageExtension.i18n("Valor Base");
        public static readonly string Percent = Common.Localizations.LanguageExtension.i18n("Valor %");
        public static readonly string Total = Common.Localizations.LanguageExtension.i18n("Total");
    }

    /// <summary>
    /// Only passes the table name and hooks no events, unlike MeasurementProduct, which stamps a
    /// date before add.
    /// </summary>
    public MeasurementLineSaleReportRange() : base(Definition.TableName)
    {

    }

    /// <summary>
    /// Chaining to this() sets up the table first, then CopyBy brings in the values of the given
    /// instance.
    /// </summary>
    public MeasurementLineSaleReportRange(MeasurementLineSaleReportRange measurementLineSaleReportRange) : this()
    {
        CopyBy(measurementLineSaleReportRange);
    }


    /// <summary>
    /// Each property is a thin pass-through: the getter converts the stored Value with the field's
    /// typed Get method, and the setter assigns the value with no range or order checks.
    /// </summary>
    public int Id
    {
        get { return m_Id.GetInt32(); }
        set { m_Id.Value = value; }
    }
    public int MeasurementLineId
    {
        get { return m_MeasurementLineId.GetInt32(); }
        set { m_MeasurementLineId.Value = value; }
    }
    public decimal InitialValue
    {
        get { return m_InitialValue.GetDecimal(); }
        set { m_InitialValue.Value = value; }
    }
    public decimal EndValue
    {
        get { return m_EndValue.GetDecimal(); }
        set { m_EndValue.Value = value; }
    }
    public int RevenueTypeId
    {
        get { return m_RevenueTypeId.GetInt32(); }
        set { m_RevenueTypeId.Value = value; }
    }
    public DateTime EffectiveDateInitial
    {
        get { return m_EffectiveDateInitial.GetDateTime(); }
        set { m_EffectiveDateInitial.Value = value; }
    }
    public DateTime EffectiveDateFinal
    {
        get { return m_EffectiveDateFinal.GetDateTime(); }
        set { m_EffectiveDateFinal.Value = value; }
    }
    public decimal BaseValue
    {
        get { return m_BaseValue.GetDecimal(); }
        set { m_BaseValue.Value = value; }
    }
    public decimal Percent
    {
        get { return m_Percent.GetDecimal(); }
        set { m_Percent.Value = value; }
    }
    public decimal Total
    {
        get { return m_Total.GetDecimal(); }
        set { m_Total.Value = value; }
    }

}
