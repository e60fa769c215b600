using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1
{
    /// <summary>
    /// A company database of the server, as the common database lists them (SRGC). The list lives in
    /// the common database whatever database the caller gives it. The table is the ERP's own: it is
    /// read, never created.
    /// </summary>
    public partial class CompanyDb : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "SRGC";
        }

        public struct FieldsName
        {
            public static readonly string dbName = "dbName";
            public static readonly string cmpName = "cmpName";
        }

        public struct Description
        {
            public static readonly string dbName = "dbName";
            public static readonly string cmpName = "cmpName";
        }

        private readonly TableAdapterField m_dbName = new TableAdapterField(FieldsName.dbName, Description.dbName, 100) { IsKey = true };
        private readonly TableAdapterField m_cmpName = new TableAdapterField(FieldsName.cmpName, Description.cmpName, 100);

        public CompanyDb() : base(Definition.TableName)
        {
        }

        public override string DBName
        {
            get { return Connection.Instance.Dialect.CommomDb; }
            set { }
        }

        public override void Create()
        {
        }

        public string dbName { get { return m_dbName.GetString(); } set { m_dbName.Value = value; } }
        public string cmpName { get { return m_cmpName.GetString(); } set { m_cmpName.Value = value; } }
    }
}
