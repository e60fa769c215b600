/*
 * Exposes one row of the company's project table as typed properties over six column descriptors,
 * keyed by PrjCode alone. Values pass straight through the descriptors: the text columns as
 * strings and the two validity limits as DateTime. Loading and storing rows is left to the base
 * adapter. Both constructors end in the one that hands a company database and the table name to
 * the base. Create adds nothing, so the table is only worked on as it already exists.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Projects
{
    /// <summary>
    /// A project of the company (OPRJ). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class ProjectCode : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OPRJ";
        }

        public struct FieldsName
        {
            public static readonly string PrjCode = "PrjCode";
            public static readonly string PrjName = "PrjName";
            public static readonly string Active = "Active";
            public static readonly string Locked = "Locked";
            public static readonly string ValidFrom = "ValidFrom";
            public static readonly string ValidTo = "ValidTo";
        }

        public struct Description
        {
            public static readonly string PrjCode = "PrjCode";
            public static readonly string PrjName = "PrjName";
            public static readonly string Active = "Active";
            public static readonly string Locked = "Locked";
            public static readonly string ValidFrom = "ValidFrom";
            public static readonly string ValidTo = "ValidTo";
        }

        /// <summary>
        /// The project code is the only key; it is declared with 20, against 8 for a profit
        /// center's code.
        /// </summary>
        private readonly TableAdapterField m_PrjCode = new TableAdapterField(FieldsName.PrjCode, Description.PrjCode, 20) { IsKey = true };
        private readonly TableAdapterField m_PrjName = new TableAdapterField(FieldsName.PrjName, Description.PrjName, 100);
        /// <summary>
        /// Active and Locked are one-character text columns exposed as raw strings. They get no Y/N
        /// conversion of the kind SalesPerson.Active has.
        /// </summary>
        private readonly TableAdapterField m_Active = new TableAdapterField(FieldsName.Active, Description.Active, 1);
        private readonly TableAdapterField m_Locked = new TableAdapterField(FieldsName.Locked, Description.Locked, 1);
        private readonly TableAdapterField m_ValidFrom = new TableAdapterField(FieldsName.ValidFrom, Description.ValidFrom, DbType.DateTime);
        private readonly TableAdapterField m_ValidTo = new TableAdapterField(FieldsName.ValidTo, Description.ValidTo, DbType.DateTime);

        /// <summary>
        /// Reads the company database from the shared Connection instance when the object is built.
        /// Use the other constructor to work on another company.
        /// </summary>
        public ProjectCode() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public ProjectCode(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Left empty, so OPRJ is never created or altered through this adapter.
        /// </summary>
        public override void Create()
        {
        }

        public string PrjCode { get { return m_PrjCode.GetString(); } set { m_PrjCode.Value = value; } }
        public string PrjName { get { return m_PrjName.GetString(); } set { m_PrjName.Value = value; } }
        public string Active { get { return m_Active.GetString(); } set { m_Active.Value = value; } }
        public string Locked { get { return m_Locked.GetString(); } set { m_Locked.Value = value; } }
        public DateTime ValidFrom { get { return m_ValidFrom.GetDateTime(); } set { m_ValidFrom.Value = value; } }
        public DateTime ValidTo { get { return m_ValidTo.GetDateTime(); } set { m_ValidTo.Value = value; } }
    }
}
