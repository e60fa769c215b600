/*
 * Maps the company's withholding tax table OWHT to typed properties in the same way as the
 * warehouse class. Each property reads or writes one TableAdapterField, and the base TableAdapter
 * works on the table named by Definition.TableName in the given company database. Create does
 * nothing, so DataBaseAdapter.Start, which calls Create on an assembly's adapters, never makes or
 * alters this table. Rate and PrctBsAmnt are read as decimals and EffecDate as a DateTime; the
 * other fields are read as strings.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.WithholdingTaxes
{
    /// <summary>
    /// A withholding tax (OWHT). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class WithholdingTax : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// This is the one place the table is named; both constructors reach the base through
            /// it.
            /// </summary>
            public static readonly string TableName = "OWHT";
        }

        public struct FieldsName
        {
            public static readonly string WTCode = "WTCode";
            public static readonly string WTName = "WTName";
            public static readonly string Rate = "Rate";
            public static readonly string Category = "Category";
            public static readonly string Inactive = "Inactive";
            public static readonly string EffecDate = "EffecDate";
            public static readonly string PrctBsAmnt = "PrctBsAmnt";
            public static readonly string Account = "Account";
        }

        public struct Description
        {
            public static readonly string WTCode = "WTCode";
            public static readonly string WTName = "WTName";
            public static readonly string Rate = "Rate";
            public static readonly string Category = "Category";
            public static readonly string Inactive = "Inactive";
            public static readonly string EffecDate = "EffecDate";
            public static readonly string PrctBsAmnt = "PrctBsAmnt";
            public static readonly string Account = "Account";
        }

        /// <summary>
        /// WTCode is the only field marked as key, so it alone identifies a tax row.
        /// </summary>
        private readonly TableAdapterField m_WTCode = new TableAdapterField(FieldsName.WTCode, Description.WTCode, 4) { IsKey = true };
        private readonly TableAdapterField m_WTName = new TableAdapterField(FieldsName.WTName, Description.WTName, 50);
        private readonly TableAdapterField m_Rate = new TableAdapterField(FieldsName.Rate, Description.Rate, DbType.Decimal);
        private readonly TableAdapterField m_Category = new TableAdapterField(FieldsName.Category, Description.Category, 1);
        private readonly TableAdapterField m_Inactive = new TableAdapterField(FieldsName.Inactive, Description.Inactive, 1);
        private readonly TableAdapterField m_EffecDate = new TableAdapterField(FieldsName.EffecDate, FieldsName.EffecDate, DbType.DateTime);
        private readonly TableAdapterField m_PrctBsAmnt = new TableAdapterField(FieldsName.PrctBsAmnt, FieldsName.PrctBsAmnt, DbType.Decimal);
        private readonly TableAdapterField m_Account = new TableAdapterField(FieldsName.Account, FieldsName.Account, 15);

        /// <summary>
        /// The company database is taken from the shared Connection when the object is built. A
        /// WithholdingTax made before the connection parameters are assigned therefore passes a
        /// null CompanyDb to the base.
        /// </summary>
        public WithholdingTax() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        /// <summary>
        /// Takes the database explicitly, for callers that do not rely on the shared connection's
        /// CompanyDb.
        /// </summary>
        public WithholdingTax(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty, so calling Create on this adapter sends nothing to the database.
        /// </summary>
        public override void Create()
        {
        }

        public string WTCode { get { return m_WTCode.GetString(); } set { m_WTCode.Value = value; } }
        public string WTName { get { return m_WTName.GetString(); } set { m_WTName.Value = value; } }
        public decimal Rate { get { return m_Rate.GetDecimal(); } set { m_Rate.Value = value; } }
        public string Category { get { return m_Category.GetString(); } set { m_Category.Value = value; } }
        public string Inactive { get { return m_Inactive.GetString(); } set { m_Inactive.Value = value; } }
        public DateTime EffecDate { get { return m_EffecDate.GetDateTime(); } set { m_EffecDate.Value = value; } }
        /// <summary>
        /// The percentage of the base amount the tax applies to.
        /// </summary>
        public decimal PrctBsAmnt { get { return m_PrctBsAmnt.GetDecimal(); } set { m_PrctBsAmnt.Value = value; } }
        public string Account { get { return m_Account.GetString(); } set { m_Account.Value = value; } }
    }
}
