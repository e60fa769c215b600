/*
 * Maps the OFRC report-category table onto typed properties. These work like the ones in Employee:
 * each property reads or assigns the value of its own TableAdapterField. The base TableAdapter
 * receives the company database and the OFRC table name.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.FinancialReportCategories
{
    /// <summary>
    /// A category of a financial report template (OFRC). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class FinancialReportCategories : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OFRC";
        }

        public struct FieldsName
        {
            public static readonly string CatId = "CatId";
            public static readonly string TemplateId = "TemplateId";
            public static readonly string Name = "Name";
        }

        /// <summary>
        /// These labels repeat the FieldsName strings exactly and are handed to TableAdapterField
        /// beside them.
        /// </summary>
        public struct Description
        {
            public static readonly string CatId = "CatId";
            public static readonly string TemplateId = "TemplateId";
            public static readonly string Name = "Name";
        }

        /// <summary>
        /// CatId alone carries isKey. TemplateId is a plain Int32 column, and Name uses the integer
        /// overload with 100.
        /// </summary>
        private readonly TableAdapterField m_CatId = new TableAdapterField(FieldsName.CatId, Description.CatId, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_TemplateId = new TableAdapterField(FieldsName.TemplateId, Description.TemplateId, DbType.Int32);
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, Description.Name, 100);

        /// <summary>
        /// The parameterless form depends on Connection.Instance already holding parameters. Pass a
        /// database name to avoid that dependency.
        /// </summary>
        public FinancialReportCategories() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public FinancialReportCategories(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Create is overridden to do nothing, so calling it leaves the database untouched.
        /// </summary>
        public override void Create()
        {
        }

        public int CatId { get { return m_CatId.GetInt32(); } set { m_CatId.Value = value; } }
        public int TemplateId { get { return m_TemplateId.GetInt32(); } set { m_TemplateId.Value = value; } }
        public string Name { get { return m_Name.GetString(); } set { m_Name.Value = value; } }
    }
}
