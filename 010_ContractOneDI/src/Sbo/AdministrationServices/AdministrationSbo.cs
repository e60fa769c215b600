/*
 * Maps the OADM table's company settings (country, multi-branch flag, decimal places, system and
 * local currency) onto typed properties through TableAdapter fields. Each property reads or writes
 * its own TableAdapterField, and the nested structs supply the column names and Portuguese labels
 * those fields are built from. The two Is methods turn the raw flag and the country code into
 * booleans.
 */
using Obberel.DI;
using System.Data;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Sbo.AdministrationServices;

public class AdministrationSbo : TableAdapter
{
    public override void Create()
    {
    }

    private TableAdapterField
        m_Code = new(FieldsName.Code, FieldsDescription.Code, DbType.Int32),
        m_Country = new(FieldsName.Country, FieldsDescription.Country, 3),
        m_MltpBrnchs = new(FieldsName.MltpBrnchs, FieldsDescription.MltpBrnchs, 1),
        m_PercentDec = new(FieldsName.PercentDec, FieldsDescription.PercentDec, DbType.Int16),
        m_SumDec = new(FieldsName.SumDec, FieldsDescription.SumDec, DbType.Int16),
        m_SysCurrncy = new(FieldsName.SysCurrncy, FieldsDescription.SysCurrncy, DbType.String),
        m_MainCurncy = new(FieldsName.MainCurncy, FieldsDescription.MainCurncy, DbType.String);

    public AdministrationSbo()
        : base(Definition.TableName, false) { }

    /// <summary>
    /// Sets DBName after the base setup done by the parameterless constructor, so the adapter
    /// targets the given company database.
    /// </summary>
    public AdministrationSbo(string companyDb) : this()
    {
        DBName = companyDb;
    }

    public int Code
    {
        get => m_Code.GetInt32();
        set => m_Code.Value = value;
    }

    public string Country
    {
        get => m_Country.GetString();
        set => m_Country.Value = value;
    }

    public string MltpBrnchs
    {
        get => m_MltpBrnchs.GetString();
        set => m_MltpBrnchs.Value = value;
    }

    public short PercentDec
    {
        get => m_PercentDec.GetInt16();
        set => m_PercentDec.Value = value;
    }

    public short SumDec
    {
        get => m_SumDec.GetInt16();
        set => m_SumDec.Value = value;
    }

    public string SysCurrncy
    {
        get => m_SysCurrncy.GetString();
        set => m_SysCurrncy.Value = value;
    }

    public string MainCurncy
    {
        get => m_MainCurncy.GetString();
        set => m_MainCurncy.Value = value;
    }

    /// <summary>
    /// True only for the exact string "Y"; "N", a lowercase "y" or a null value all give false, and
    /// null does not throw because Equals is called on the literal.
    /// </summary>
    public bool IsMultiBranch()
    {
        return "Y".Equals(MltpBrnchs);
    }

    /// <summary>
    /// Same pattern: only the exact code "BR" returns true, so "br" or null gives false.
    /// </summary>
    public bool IsBrCompany()
    {
        return "BR".Equals(Country);
    }

    public struct Definition
    {
        public static readonly string
            TableName = "OADM";
    }

    public struct FieldsName
    {
        public static readonly string
            Code = "Code",
            Country = "Country",
            MltpBrnchs = "MltpBrnchs",
            PercentDec = "PercentDec",
            SumDec = "SumDec",
            SysCurrncy = "SysCurrncy",
            MainCurncy = "MainCurncy";
    }

    public struct FieldsDescription
    {
        public static readonly string
            Code = "Código",
            Country = "País",
            MltpBrnchs = "Ativar filiais múltiplas",
            PercentDec = "Casas Decimais (%)",
            SumDec = "Casas Decimais (Valores)",
            SysCurrncy = "Moeda do sistema".i18n(),
            MainCurncy = "Moeda local";
    }
}
