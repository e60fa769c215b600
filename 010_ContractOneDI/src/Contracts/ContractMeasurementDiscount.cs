/*
 * Maps one row of the ContractMeasurementDiscount table to typed properties. Each stored column is
 * a private TableAdapterField, and its public property reads through GetInt32 or GetString and
 * writes by assigning the field's Value. The nested structs supply the table name, the column
 * names and the captions the fields are built with, so all three must stay in step when a column
 * is added. Five name properties sit beside the stored columns without a backing field.
 */
using ContractOne.Common.Localizations;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Contracts;

public class ContractMeasurementDiscount : TableAdapter
{
    /// <summary>
    /// Id is the only field built with the longer overload, taking DbType.Int32 plus further size
    /// and flag arguments; ContractId passes only its DbType.
    /// </summary>
    private TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
    private TableAdapterField m_ContractId = new(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
    /// <summary>
    /// The string columns use the overload that takes an integer after the caption: 20 here and 10
    /// for each of the five OcrCode columns. Their getters go through GetString.
    /// </summary>
    private TableAdapterField m_ProjectId = new(FieldsName.ProjectId, FieldsDescription.ProjectId, 20);
    private TableAdapterField m_OcrCode = new(FieldsName.OcrCode, FieldsDescription.OcrCode, 10);
    private TableAdapterField m_OcrCode2 = new(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 10);
    private TableAdapterField m_OcrCode3 = new(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 10);
    private TableAdapterField m_OcrCode4 = new(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 10);
    private TableAdapterField m_OcrCode5 = new(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 10);

    /// <summary>
    /// Binds the adapter to the table name from Definition; the second base argument is false.
    /// </summary>
    public ContractMeasurementDiscount() : base(Definition.TableName, false) { }

    /// <summary>
    /// Chains to the parameterless constructor so the instance is bound to its table before CopyBy
    /// fills it from the given instance.
    /// </summary>
    public ContractMeasurementDiscount(ContractMeasurementDiscount contractMeasurement) : this()
    {
        CopyBy(contractMeasurement);
    }

    #region [ FIELDS ]

    public int Id
    {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }

    public int ContractId
    {
        get => m_ContractId.GetInt32();
        set => m_ContractId.Value = value;
    }

    public string ProjectId
    {
        get => m_ProjectId.GetString();
        set => m_ProjectId.Value = value;
    }

    public string OcrCode
    {
        get => m_OcrCode.GetString();
        set => m_OcrCode.Value = value;
    }

    public string OcrCode2
    {
        get => m_OcrCode2.GetString();
        set => m_OcrCode2.Value = value;
    }

    public string OcrCode3
    {
        get => m_OcrCode3.GetString();
        set => m_OcrCode3.Value = value;
    }

    public string OcrCode4
    {
        get => m_OcrCode4.GetString();
        set => m_OcrCode4.Value = value;
    }

    public string OcrCode5
    {
        get => m_OcrCode5.GetString();
        set => m_OcrCode5.Value = value;
    }
    /// <summary>
    /// These five name properties are plain auto-properties, not TableAdapterField values like the
    /// columns above, so nothing in this class hands them to the adapter. FieldsName lists them,
    /// but FieldsDescription has no caption for them.
    /// </summary>
    public string OcrCodeName
    {
        get;
        set;
    }
    public string OcrCode2Name
    {
        get;
        set;
    }
    public string OcrCode3Name
    {
        get;
        set;
    }
    public string OcrCode4Name
    {
        get;
        set;
    }
    public string OcrCode5Name
    {
        get;
        set;
    }

   
    #endregion

    #region [ STRUCT ]
    public struct Definition
    {
        /// <summary>
        /// The table name comes from Prefix.DefaultTableName applied to
        /// "ContractMeasurementDiscount", and both constructors depend on it.
        /// </summary>
        public static readonly string TableName = Prefix.DefaultTableName("ContractMeasurementDiscount");
    }

    /// <summary>
    /// These column names are the strings the fields above are constructed with, so renaming one
    /// changes the column its property maps to.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string ContractId = "ContractId";
        public static readonly string ProjectId = "ProjectId";
        public static readonly string OcrCode = "OcrCode";
        public static readonly string OcrCode2 = "OcrCode2";
        public static readonly string OcrCode3 = "OcrCode3";
        public static readonly string OcrCode4 = "OcrCode4";
        public static readonly string OcrCode5 = "OcrCode5";
        public static readonly string OcrCodeName = "OcrCodeName";
        public static readonly string OcrCode2Name = "OcrCode2Name";
        public static readonly string OcrCode3Name = "OcrCode3Name";
        public static readonly string OcrCode4Name = "OcrCode4Name";
        public static readonly string OcrCode5Name = "OcrCode5Name";
    }

    /// <summary>
    /// These are the captions given to each field; every caption except Id passes through i18n().
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string Id = "Nº do Disconto da Medição no Contrato";
        public static readonly string ContractId = "Contrato".i18n();
        public static readonly string ProjectId = "Projeto".i18n();
        public static readonly string OcrCode = "Centro de Lucro 1".i18n();
        public static readonly string OcrCode2 = "Centro de Lucro 2".i18n();
        public static readonly string OcrCode3 = "Centro de Lucro 3".i18n();
        public static readonly string OcrCode4 = "Centro de Lucro 4".i18n();
        public static readonly string OcrCode5 = "Centro de Lucro 5".i18n();
    }

    #endregion

}
