/*
 * Maps the OEXD table onto a typed adapter. Two field descriptors, built once per instance from
 * the name constants, back the ExpnsCode and ExpnsName properties. The constructors hand the
 * company database and the table name to the TableAdapter base. Only ExpnsCode is marked as key.
 */
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.AdditionalExpenses
{
    /// <summary>
    /// An additional expense of documents, e.g. freight (OEXD). The table is the company's own: it is read, never created.
    /// </summary>
    public partial class AdditionalExpense : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OEXD";
        }

        public struct FieldsName
        {
            public static readonly string ExpnsCode = "ExpnsCode";
            public static readonly string ExpnsName = "ExpnsName";
        }

        public struct Description
        {
            public static readonly string ExpnsCode = "ExpnsCode";
            public static readonly string ExpnsName = "ExpnsName";
        }

        /// <summary>
        /// The code is an Int32 key. The name is declared with a number (20) in place of a DbType
        /// and is read back as a string.
        /// </summary>
        private readonly TableAdapterField m_ExpnsCode = new TableAdapterField(FieldsName.ExpnsCode, Description.ExpnsCode, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_ExpnsName = new TableAdapterField(FieldsName.ExpnsName, Description.ExpnsName, 20);

        public AdditionalExpense() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public AdditionalExpense(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        public int ExpnsCode { get { return m_ExpnsCode.GetInt32(); } set { m_ExpnsCode.Value = value; } }
        public string ExpnsName { get { return m_ExpnsName.GetString(); } set { m_ExpnsName.Value = value; } }
    }
}
