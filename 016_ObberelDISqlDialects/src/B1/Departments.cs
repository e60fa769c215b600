/*
 * Maps the OUDP table onto an integer Code key and a string Name, through TableAdapterField
 * instances handed with the company database to the TableAdapter base.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Departments
{
    /// <summary>
    /// A department of the company (OUDP). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class Department : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OUDP";
        }

        public struct FieldsName
        {
            public static readonly string Code = "Code";
            public static readonly string Name = "Name";
        }

        public struct Description
        {
            public static readonly string Code = "Code";
            public static readonly string Name = "Name";
        }

        /// <summary>
        /// Unlike Country, whose Code is a three-character string key, Code here is an Int32 key
        /// marked with isKey.
        /// </summary>
        private readonly TableAdapterField m_Code = new TableAdapterField(FieldsName.Code, Description.Code, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, Description.Name, 20);

        /// <summary>
        /// Defaults to the company database of Connection.Instance.
        /// </summary>
        public Department() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public Department(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty override: nothing happens when Create is called.
        /// </summary>
        public override void Create()
        {
        }

        /// <summary>
        /// Read with GetInt32 to match the Int32 declaration.
        /// </summary>
        public int Code { get { return m_Code.GetInt32(); } set { m_Code.Value = value; } }
        public string Name { get { return m_Name.GetString(); } set { m_Name.Value = value; } }
    }
}
