/*
 * Maps the company's profit center table onto four typed properties, with PrcCode as the single
 * key. Each property only moves a value in or out of its TableAdapterField descriptor. Reading
 * rows is the base TableAdapter's work. Create is left empty, so the table is never built from
 * here and must already exist.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.ProfitCenters
{
    /// <summary>
    /// A profit center (cost center) of the company (OPRC), PrcCode being its code. The table is the
    /// company's own: it is read, never created; the database is the one the query names.
    /// </summary>
    public class ProfitCenter : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OPRC";
        }

        public struct FieldsName
        {
            public static readonly string PrcCode = "PrcCode";
            public static readonly string PrcName = "PrcName";
            public static readonly string DimCode = "DimCode";
            public static readonly string ValidTo = "ValidTo";
        }

        public struct Description
        {
            public static readonly string PrcCode = "PrcCode";
            public static readonly string PrcName = "PrcName";
            public static readonly string DimCode = "DimCode";
            public static readonly string ValidTo = "ValidTo";
        }

        /// <summary>
        /// PrcCode is the only key, so one code names one row. Like the other text columns here, it
        /// is declared with a bare number (8) rather than a DbType.
        /// </summary>
        private readonly TableAdapterField m_PrcCode = new TableAdapterField(FieldsName.PrcCode, Description.PrcCode, 8) { IsKey = true };
        private readonly TableAdapterField m_PrcName = new TableAdapterField(FieldsName.PrcName, Description.PrcName, 30);
        private readonly TableAdapterField m_DimCode = new TableAdapterField(FieldsName.DimCode, Description.DimCode, DbType.Int32);
        private readonly TableAdapterField m_ValidTo = new TableAdapterField(FieldsName.ValidTo, Description.ValidTo, DbType.DateTime);

        /// <summary>
        /// Passes only the table name to the base, with no company database. The other adapters of
        /// this namespace instead pass one taken from the shared connection or given by the caller.
        /// </summary>
        public ProfitCenter() : base(Definition.TableName)
        {
        }

        /// <summary>
        /// Overrides the base step with an empty body, so nothing creates OPRC or its columns.
        /// </summary>
        public override void Create()
        {
        }

        public string PrcCode { get { return m_PrcCode.GetString(); } set { m_PrcCode.Value = value; } }
        public string PrcName { get { return m_PrcName.GetString(); } set { m_PrcName.Value = value; } }
        public int DimCode { get { return m_DimCode.GetInt32(); } set { m_DimCode.Value = value; } }
        public DateTime ValidTo { get { return m_ValidTo.GetDateTime(); } set { m_ValidTo.Value = value; } }
    }
}
