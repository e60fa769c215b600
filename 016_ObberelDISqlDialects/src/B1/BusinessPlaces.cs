/*
 * Maps the OBPL table onto a typed object. Each column is a TableAdapterField, given the column
 * name, a description and either a DbType or a number. Each public property reads its field back
 * through a typed getter and writes by assigning Value. The table name from Definition goes to the
 * TableAdapter base constructor along with the company database, which by default comes from
 * Connection.Instance.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.BusinessPlaces
{
    /// <summary>
    /// A branch of the company (OBPL). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class BusinessPlace : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OBPL";
        }

        public struct FieldsName
        {
            public static readonly string DflWhs = "DflWhs";
            public static readonly string BPLId = "BPLId";
            public static readonly string BPLName = "BPLName";
            public static readonly string BPLFrName = "BPLFrName";
            public static readonly string Address = "Address";
            public static readonly string TaxIdNum = "TaxIdNum";
            public static readonly string Disabled = "Disabled";
        }

        public struct Description
        {
            public static readonly string DflWhs = "DflWhs";
            public static readonly string BPLId = "BPLId";
            public static readonly string BPLName = "BPLName";
            public static readonly string BPLFrName = "BPLFrName";
            public static readonly string Address = "Address";
            public static readonly string TaxIdNum = "TaxIdNum";
            public static readonly string Disabled = "Disabled";
        }

        /// <summary>
        /// BPLId is the only field marked as key, through the named isKey argument; the other
        /// fields here take a number in place of a DbType and are read back as strings.
        /// </summary>
        private readonly TableAdapterField m_BPLId = new TableAdapterField(FieldsName.BPLId, Description.BPLId, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_BPLName = new TableAdapterField(FieldsName.BPLName, Description.BPLName, 100);
        private readonly TableAdapterField m_BPLFrName = new TableAdapterField(FieldsName.BPLFrName, Description.BPLFrName, 100);
        private readonly TableAdapterField m_Address = new TableAdapterField(FieldsName.Address, Description.Address, 254);
        private readonly TableAdapterField m_TaxIdNum = new TableAdapterField(FieldsName.TaxIdNum, Description.TaxIdNum, 32);
        private readonly TableAdapterField m_Disabled = new TableAdapterField(FieldsName.Disabled, Description.Disabled, 1);
        private readonly TableAdapterField m_DflWhs = new TableAdapterField(FieldsName.DflWhs, Description.DflWhs, 8);

        /// <summary>
        /// Reads the company database from the shared Connection.Instance when the object is built;
        /// pass a name to the other constructor to address a different company.
        /// </summary>
        public BusinessPlace() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public BusinessPlace(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// The override is empty, so a call to Create on this adapter does nothing.
        /// </summary>
        public override void Create()
        {
        }

        /// <summary>
        /// Each getter converts the field's value with a typed reader (GetInt32 here, GetString
        /// below), and each setter assigns the given value to Value unchanged.
        /// </summary>
        public int BPLId { get { return m_BPLId.GetInt32(); } set { m_BPLId.Value = value; } }
        public string BPLName { get { return m_BPLName.GetString(); } set { m_BPLName.Value = value; } }
        public string BPLFrName { get { return m_BPLFrName.GetString(); } set { m_BPLFrName.Value = value; } }
        public string Address { get { return m_Address.GetString(); } set { m_Address.Value = value; } }
        public string TaxIdNum { get { return m_TaxIdNum.GetString(); } set { m_TaxIdNum.Value = value; } }
        public string Disabled { get { return m_Disabled.GetString(); } set { m_Disabled.Value = value; } }
        public string DflWhs { get { return m_DflWhs.GetString(); } set { m_DflWhs.Value = value; } }
    }
}
