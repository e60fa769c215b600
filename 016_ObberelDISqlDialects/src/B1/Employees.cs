/*
 * Maps the OHEM employee table onto typed properties. Each column is a TableAdapterField held by
 * the instance. Each property reads its column through GetInt32 or GetString and writes it by
 * assigning Value. The constructors pass the company database and the table name to the base
 * TableAdapter.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Employees
{
    /// <summary>
    /// An employee (OHEM). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class Employee : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OHEM";
        }

        public struct FieldsName
        {
            public static readonly string empID = "empID";
            public static readonly string firstName = "firstName";
            public static readonly string lastName = "lastName";
            public static readonly string userId = "userId";
        }

        /// <summary>
        /// These labels repeat the FieldsName strings one for one and are passed as the second
        /// TableAdapterField argument.
        /// </summary>
        public struct Description
        {
            public static readonly string empID = "empID";
            public static readonly string firstName = "firstName";
            public static readonly string lastName = "lastName";
            public static readonly string userId = "userId";
        }

        /// <summary>
        /// empID is the only field here marked isKey, so it is the column that identifies a row.
        /// The name fields use the overload that takes an integer instead of a DbType.
        /// </summary>
        private readonly TableAdapterField m_empID = new TableAdapterField(FieldsName.empID, Description.empID, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_firstName = new TableAdapterField(FieldsName.firstName, Description.firstName, 50);
        private readonly TableAdapterField m_lastName = new TableAdapterField(FieldsName.lastName, Description.lastName, 50);
        private readonly TableAdapterField m_userId = new TableAdapterField(FieldsName.userId, Description.userId, DbType.Int32);

        /// <summary>
        /// The company database is read from the shared Connection instance when the object is
        /// built, so that connection must be set up before this constructor is used.
        /// </summary>
        public Employee() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public Employee(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// The empty body makes a call to Create a no-op for this table.
        /// </summary>
        public override void Create()
        {
        }

        public int empID { get { return m_empID.GetInt32(); } set { m_empID.Value = value; } }
        public string firstName { get { return m_firstName.GetString(); } set { m_firstName.Value = value; } }
        public string lastName { get { return m_lastName.GetString(); } set { m_lastName.Value = value; } }
        public int userId { get { return m_userId.GetInt32(); } set { m_userId.Value = value; } }
    }
}
