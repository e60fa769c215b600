/*
 * Maps the company's OFRT table to a typed object. Two TableAdapterField instances hold the AbsId
 * key and the Name text, and the public properties read and write their values, so records pass
 * through the TableAdapter base bound to the chosen company database.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.FinancialTemplates
{
    /// <summary>
    /// A financial report template (OFRT). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class FinancialReportTemplate : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OFRT";
        }

        public struct FieldsName
        {
            public static readonly string AbsId = "AbsId";
            public static readonly string Name = "Name";
        }

        public struct Description
        {
            public static readonly string AbsId = "AbsId";
            public static readonly string Name = "Name";
        }

        /// <summary>
        /// AbsId is the only field marked as key, so it alone identifies a template record.
        /// </summary>
        private readonly TableAdapterField m_AbsId = new TableAdapterField(FieldsName.AbsId, Description.AbsId, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, Description.Name, 100);

        public FinancialReportTemplate() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public FinancialReportTemplate(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty override: calling Create runs no statement for this type.
        /// </summary>
        public override void Create()
        {
        }

        public int AbsId { get { return m_AbsId.GetInt32(); } set { m_AbsId.Value = value; } }
        public string Name { get { return m_Name.GetString(); } set { m_Name.Value = value; } }
    }
}
