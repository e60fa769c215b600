/*
 * Maps the OOCR table onto typed properties through one TableAdapterField per column, passing the
 * table name and the company database to the TableAdapter base. The key is OcrCode, set through
 * the IsKey initializer; DimCode is the one integer column, read with GetInt32.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.CenterCosts
{
    /// <summary>
    /// A cost centre (distribution rule) of a dimension (OOCR). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class CenterCostsCode : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OOCR";
        }

        public struct FieldsName
        {
            public static readonly string OcrCode = "OcrCode";
            public static readonly string OcrName = "OcrName";
            public static readonly string DimCode = "DimCode";
            public static readonly string Active = "Active";
        }

        public struct Description
        {
            public static readonly string OcrCode = "OcrCode";
            public static readonly string OcrName = "OcrName";
            public static readonly string DimCode = "DimCode";
            public static readonly string Active = "Active";
        }

        /// <summary>
        /// IsKey is set after construction through an object initializer, the form the string-keyed
        /// adapters use.
        /// </summary>
        private readonly TableAdapterField m_OcrCode = new TableAdapterField(FieldsName.OcrCode, Description.OcrCode, 8) { IsKey = true };
        private readonly TableAdapterField m_OcrName = new TableAdapterField(FieldsName.OcrName, Description.OcrName, 30);
        private readonly TableAdapterField m_DimCode = new TableAdapterField(FieldsName.DimCode, Description.DimCode, DbType.Int32);
        private readonly TableAdapterField m_Active = new TableAdapterField(FieldsName.Active, Description.Active, 1);

        /// <summary>
        /// Takes the company database from Connection.Instance at construction; the string overload
        /// addresses another company.
        /// </summary>
        public CenterCostsCode() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public CenterCostsCode(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty override: calling Create here has no effect.
        /// </summary>
        public override void Create()
        {
        }

        public string OcrCode { get { return m_OcrCode.GetString(); } set { m_OcrCode.Value = value; } }
        public string OcrName { get { return m_OcrName.GetString(); } set { m_OcrName.Value = value; } }
        /// <summary>
        /// Typed int here, while Dimension in the same namespace types its DimCode column as short.
        /// </summary>
        public int DimCode { get { return m_DimCode.GetInt32(); } set { m_DimCode.Value = value; } }
        public string Active { get { return m_Active.GetString(); } set { m_Active.Value = value; } }
    }
}
