/*
 * Maps the company's warehouse table OWHS to typed properties. Each property reads or writes one
 * TableAdapterField, and the base TableAdapter works on the table named by Definition.TableName in
 * the company database it is given. Create is overridden to do nothing. So when
 * DataBaseAdapter.Start calls Create on the add-on's adapters, this class neither creates the
 * table nor adds columns to it.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Warehouses
{
    /// <summary>
    /// A warehouse of the company (OWHS). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class Warehouse : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OWHS";
        }

        public struct FieldsName
        {
            public static readonly string WhsCode = "WhsCode";
            public static readonly string WhsName = "WhsName";
            public static readonly string BPLid = "BPLid";
            public static readonly string BinActivat = "BinActivat";
        }

        public struct Description
        {
            public static readonly string WhsCode = "WhsCode";
            public static readonly string WhsName = "WhsName";
            public static readonly string BPLid = "BPLid";
            public static readonly string BinActivat = "BinActivat";
        }

        /// <summary>
        /// WhsCode is the only field marked as key, so it alone identifies a warehouse row.
        /// </summary>
        private readonly TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode, Description.WhsCode, 8) { IsKey = true };
        private readonly TableAdapterField m_WhsName = new TableAdapterField(FieldsName.WhsName, Description.WhsName, 100);
        private readonly TableAdapterField m_BPLid = new TableAdapterField(FieldsName.BPLid, Description.BPLid, DbType.Int32);
        private readonly TableAdapterField m_BinActivat = new TableAdapterField(FieldsName.BinActivat, Description.BinActivat, 1);

        /// <summary>
        /// CompanyDb is read from the shared Connection when the object is built. Before
        /// DataBaseAdapter.Start assigns the connection's parameters, the default
        /// ConnectionParameter has no CompanyDb, and null is passed on to the base.
        /// </summary>
        public Warehouse() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public Warehouse(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        public string WhsCode { get { return m_WhsCode.GetString(); } set { m_WhsCode.Value = value; } }
        public string WhsName { get { return m_WhsName.GetString(); } set { m_WhsName.Value = value; } }
        public int BPLid { get { return m_BPLid.GetInt32(); } set { m_BPLid.Value = value; } }
        public string BinActivat { get { return m_BinActivat.GetString(); } set { m_BinActivat.Value = value; } }
    }
}
