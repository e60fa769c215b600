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
            public static readonly string TableName = "OWHT";
        }

        public struct FieldsName
        {
            public static readonly string WTCode = "WTCode";
            public static readonly string WTName = "WTName";
            public static readonly string Rate = "Rate";
            public static readonly string Category = "Category";
            public static readonly string Inactive = "Inactive";
        }

        public struct Description
        {
            public static readonly string WTCode = "WTCode";
            public static readonly string WTName = "WTName";
            public static readonly string Rate = "Rate";
            public static readonly string Category = "Category";
            public static readonly string Inactive = "Inactive";
        }

        private readonly TableAdapterField m_WTCode = new TableAdapterField(FieldsName.WTCode, Description.WTCode, 4) { IsKey = true };
        private readonly TableAdapterField m_WTName = new TableAdapterField(FieldsName.WTName, Description.WTName, 50);
        private readonly TableAdapterField m_Rate = new TableAdapterField(FieldsName.Rate, Description.Rate, DbType.Decimal);
        private readonly TableAdapterField m_Category = new TableAdapterField(FieldsName.Category, Description.Category, 1);
        private readonly TableAdapterField m_Inactive = new TableAdapterField(FieldsName.Inactive, Description.Inactive, 1);

        public WithholdingTax() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public WithholdingTax(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        public string WTCode { get { return m_WTCode.GetString(); } set { m_WTCode.Value = value; } }
        public string WTName { get { return m_WTName.GetString(); } set { m_WTName.Value = value; } }
        public decimal Rate { get { return m_Rate.GetDecimal(); } set { m_Rate.Value = value; } }
        public string Category { get { return m_Category.GetString(); } set { m_Category.Value = value; } }
        public string Inactive { get { return m_Inactive.GetString(); } set { m_Inactive.Value = value; } }
    }
}
