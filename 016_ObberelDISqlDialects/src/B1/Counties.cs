/*
 * Maps the OCNT table onto typed properties, one TableAdapterField per column, with the integer
 * AbsId as key and Code, Name, State and Country as string columns. The table name and the company
 * database are handed to the TableAdapter base; properties read through GetInt32 or GetString and
 * write by assigning Value.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Counties
{
    /// <summary>
    /// A county (municipality) (OCNT). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class County : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OCNT";
        }

        public struct FieldsName
        {
            public static readonly string AbsId = "AbsId";
            public static readonly string Code = "Code";
            public static readonly string Name = "Name";
            public static readonly string State = "State";
            public static readonly string Country = "Country";
        }

        public struct Description
        {
            public static readonly string AbsId = "AbsId";
            public static readonly string Code = "Code";
            public static readonly string Name = "Name";
            public static readonly string State = "State";
            public static readonly string Country = "Country";
        }

        /// <summary>
        /// Key marked through the named isKey argument, the form the integer-keyed adapters use.
        /// </summary>
        private readonly TableAdapterField m_AbsId = new TableAdapterField(FieldsName.AbsId, Description.AbsId, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_Code = new TableAdapterField(FieldsName.Code, Description.Code, 10);
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, Description.Name, 100);
        /// <summary>
        /// State and Country share the number 3, which the key field Code of the Country adapter
        /// also uses.
        /// </summary>
        private readonly TableAdapterField m_State = new TableAdapterField(FieldsName.State, Description.State, 3);
        private readonly TableAdapterField m_Country = new TableAdapterField(FieldsName.Country, Description.Country, 3);

        /// <summary>
        /// The company database comes from Connection.Instance when the object is built.
        /// </summary>
        public County() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public County(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty override, so Create does nothing.
        /// </summary>
        public override void Create()
        {
        }

        /// <summary>
        /// The setter stores the int as given; the getter converts back through GetInt32.
        /// </summary>
        public int AbsId { get { return m_AbsId.GetInt32(); } set { m_AbsId.Value = value; } }
        public string Code { get { return m_Code.GetString(); } set { m_Code.Value = value; } }
        public string Name { get { return m_Name.GetString(); } set { m_Name.Value = value; } }
        public string State { get { return m_State.GetString(); } set { m_State.Value = value; } }
        public string Country { get { return m_Country.GetString(); } set { m_Country.Value = value; } }
    }
}
