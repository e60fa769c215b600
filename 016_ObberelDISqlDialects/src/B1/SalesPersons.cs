/*
 * Maps the sales employee table onto three properties keyed by the integer SlpCode. Code and name
 * pass straight through their descriptors. Active is translated between the stored one-character
 * text and the eYesNo enum on every get and set. The company database comes from the shared
 * connection unless one is given, and Create is empty.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.SalesPersons
{
    /// <summary>
    /// A sales employee (OSLP). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class SalesPerson : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OSLP";
        }

        public struct FieldsName
        {
            public static readonly string Active = "Active";
            public static readonly string SlpCode = "SlpCode";
            public static readonly string SlpName = "SlpName";
        }

        public struct Description
        {
            public static readonly string Active = "Active";
            public static readonly string SlpCode = "SlpCode";
            public static readonly string SlpName = "SlpName";
        }

        /// <summary>
        /// An integer key marked through the isKey argument. The text keys of the other adapters
        /// use the IsKey initializer instead; both forms mark the key column.
        /// </summary>
        private readonly TableAdapterField m_SlpCode = new TableAdapterField(FieldsName.SlpCode, Description.SlpCode, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_SlpName = new TableAdapterField(FieldsName.SlpName, Description.SlpName, 155);
        private readonly TableAdapterField m_Active = new TableAdapterField(FieldsName.Active, Description.Active, 1);

        public SalesPerson() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public SalesPerson(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        public int SlpCode { get { return m_SlpCode.GetInt32(); } set { m_SlpCode.Value = value; } }
        public string SlpName { get { return m_SlpName.GetString(); } set { m_SlpName.Value = value; } }

        /// <summary>
        /// Stored as Y/N.
        /// </summary>
        public eYesNo Active
        {
            // Reads the raw column text and converts it through YesNoClass on each get. Nothing is
            // cached in this class, so a newly loaded value shows at once.
            get { return YesNoClass.ToYesNoEnum(m_Active.GetString()); }
            // Stores the text produced by ToYesNoString, so the column receives the Y/N form
            // rather than the enum itself.
            set { m_Active.Value = value.ToYesNoString(); }
        }
    }
}
