using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Administrations
{
    /// <summary>
    /// The company administration settings (OADM). The table is the company's own: it is read and written, never created.
    /// </summary>
    public class Administration : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OADM";
        }

        public struct FieldsName
        {
            public static readonly string CompnyName = "CompnyName";
            public static readonly string PercentDec = "PercentDec";
        }

        public struct Description
        {
            public static readonly string CompnyName = "CompnyName";
            public static readonly string PercentDec = "PercentDec";
        }

        private readonly TableAdapterField m_CompnyName = new TableAdapterField(FieldsName.CompnyName, Description.CompnyName, 100) { IsKey = true };
        private readonly TableAdapterField m_PercentDec = new TableAdapterField(FieldsName.PercentDec, Description.PercentDec, DbType.Int16);

        public Administration() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public Administration(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        public string CompnyName { get { return m_CompnyName.GetString(); } set { m_CompnyName.Value = value; } }
        public short PercentDec { get { return m_PercentDec.GetInt16(); } set { m_PercentDec.Value = value; } }
    }
}
