/*
 * Exposes the usage table as three properties keyed by the integer ID: the usage name and a longer
 * description. The column called Usage surfaces as UsageName because C# forbids a member named
 * like its enclosing type. Construction passes a company database and the table name to the base,
 * and Create adds nothing.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Usages
{
    /// <summary>
    /// A usage (purpose of a document line) (OUSG). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class Usage : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OUSG";
        }

        public struct FieldsName
        {
            public static readonly string ID = "ID";
            public static readonly string Usage = "Usage";
            public static readonly string Descr = "Descr";
        }

        public struct Description
        {
            public static readonly string ID = "ID";
            public static readonly string Usage = "Usage";
            public static readonly string Descr = "Descr";
        }

        private readonly TableAdapterField m_ID = new TableAdapterField(FieldsName.ID, Description.ID, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_Usage = new TableAdapterField(FieldsName.Usage, Description.Usage, 100);
        private readonly TableAdapterField m_Descr = new TableAdapterField(FieldsName.Descr, Description.Descr, 254);

        public Usage() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public Usage(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        public int ID { get { return m_ID.GetInt32(); } set { m_ID.Value = value; } }
        /// <summary>
        /// Maps the column named in FieldsName.Usage. Code that builds column names should take
        /// them from FieldsName, not from this property's name.
        /// </summary>
        public string UsageName { get { return m_Usage.GetString(); } set { m_Usage.Value = value; } }
        public string Descr { get { return m_Descr.GetString(); } set { m_Descr.Value = value; } }
    }
}
