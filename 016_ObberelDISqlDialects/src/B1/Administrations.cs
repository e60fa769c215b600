/*
 * Three company-settings tables, OADM, ADM1 and OCRN, are mapped onto TableAdapter subclasses that
 * share one layout. Each class keeps its table name and column names as static readonly strings in
 * nested structs and builds one TableAdapterField per column from them. It then passes the company
 * database and the table name to the base constructor. The typed properties read through the
 * field's Get methods and write by assigning the field's Value; only TreePricOn converts between
 * the stored letter and an enum. Each class overrides Create with an empty body.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Administrations
{
    /// <summary>
    /// The company administration settings (OADM). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class Administration : TableAdapter
    {
        /// <summary>
        /// This table name goes to the base constructor. FieldsName holds the column names, and
        /// Description holds the per-column texts, which here equal the names.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = "OADM";
        }

        public struct FieldsName
        {
            public static readonly string CompnyName = "CompnyName";
            public static readonly string PercentDec = "PercentDec";
            public static readonly string TreePricOn = "TreePricOn";
        }

        public struct Description
        {
            public static readonly string CompnyName = "CompnyName";
            public static readonly string PercentDec = "PercentDec";
            public static readonly string TreePricOn = "TreePricOn";
        }

        /// <summary>
        /// CompnyName is the only field flagged as key in OADM. It is flagged through the IsKey
        /// initializer rather than the isKey argument that the Int32 keys in these files use.
        /// </summary>
        private readonly TableAdapterField m_CompnyName = new TableAdapterField(FieldsName.CompnyName, Description.CompnyName, 100) { IsKey = true };
        /// <summary>
        /// PercentDec is declared as Int16, so its property is a short read through GetInt16.
        /// </summary>
        private readonly TableAdapterField m_PercentDec = new TableAdapterField(FieldsName.PercentDec, Description.PercentDec, DbType.Int16);
        private readonly TableAdapterField m_TreePricOn = new TableAdapterField(FieldsName.TreePricOn, Description.TreePricOn, 1);

        /// <summary>
        /// The parameterless constructor reads the company database from Connection.Instance when
        /// the object is built, then chains to the explicit constructor.
        /// </summary>
        public Administration() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public Administration(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// The body is empty, so calling Create on this adapter issues nothing.
        /// </summary>
        public override void Create()
        {
        }

        public string CompnyName { get { return m_CompnyName.GetString(); } set { m_CompnyName.Value = value; } }
        public short PercentDec { get { return m_PercentDec.GetInt16(); } set { m_PercentDec.Value = value; } }

        /// <summary>
        /// Whether a product tree's price is taken from the tree (Y) or from its components; stored as Y/N.
        /// </summary>
        public eYesNo TreePricOn
        {
            // The getter passes the stored text to YesNoClass.ToYesNoEnum. The setter writes
            // whatever ToYesNoString gives for the enum, so both directions go through the same
            // pair of converters.
            get { return YesNoClass.ToYesNoEnum(m_TreePricOn.GetString()); }
            set { m_TreePricOn.Value = value.ToYesNoString(); }
        }
    }

    /// <summary>
    /// The company address settings, the extension of the administration (ADM1). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class AdministrationExtension : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "ADM1";
        }

        public struct FieldsName
        {
            public static readonly string Code = "Code";
        }

        public struct Description
        {
            public static readonly string Code = "Code";
        }

        /// <summary>
        /// The ADM1 adapter maps a single column, the Int32 key Code.
        /// </summary>
        private readonly TableAdapterField m_Code = new TableAdapterField(FieldsName.Code, Description.Code, DbType.Int32, isKey: true);

        public AdministrationExtension() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public AdministrationExtension(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        public int Code { get { return m_Code.GetInt32(); } set { m_Code.Value = value; } }
    }

    /// <summary>
    /// A currency of the company (OCRN). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class Currency : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OCRN";
        }

        public struct FieldsName
        {
            public static readonly string CurrCode = "CurrCode";
            public static readonly string CurrName = "CurrName";
            public static readonly string DocCurrCod = "DocCurrCod";
            public static readonly string Locked = "Locked";
        }

        public struct Description
        {
            public static readonly string CurrCode = "CurrCode";
            public static readonly string CurrName = "CurrName";
            public static readonly string DocCurrCod = "DocCurrCod";
            public static readonly string Locked = "Locked";
        }

        /// <summary>
        /// CurrCode is the 3-character key; DocCurrCod is declared with the same width.
        /// </summary>
        private readonly TableAdapterField m_CurrCode = new TableAdapterField(FieldsName.CurrCode, Description.CurrCode, 3) { IsKey = true };
        private readonly TableAdapterField m_CurrName = new TableAdapterField(FieldsName.CurrName, Description.CurrName, 20);
        private readonly TableAdapterField m_DocCurrCod = new TableAdapterField(FieldsName.DocCurrCod, Description.DocCurrCod, 3);
        /// <summary>
        /// Locked is exposed as the raw one-character string, unlike TreePricOn above, so callers
        /// compare the letter themselves.
        /// </summary>
        private readonly TableAdapterField m_Locked = new TableAdapterField(FieldsName.Locked, Description.Locked, 1);

        public Currency() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public Currency(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        public string CurrCode { get { return m_CurrCode.GetString(); } set { m_CurrCode.Value = value; } }
        public string CurrName { get { return m_CurrName.GetString(); } set { m_CurrName.Value = value; } }
        public string DocCurrCod { get { return m_DocCurrCod.GetString(); } set { m_DocCurrCod.Value = value; } }
        public string Locked { get { return m_Locked.GetString(); } set { m_Locked.Value = value; } }
    }
}
