/*
 * Maps the company's OUOM table. Three TableAdapterField instances carry a unit's entry number,
 * code and name, and the properties convert between them and typed values. The parameterless
 * constructor binds to the company database named by the current connection; the other constructor
 * binds to one given by the caller.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.MeasuresUnits
{
    /// <summary>
    /// A unit of measure of the company (OUOM). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class UoMMasterData : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OUOM";
        }

        public struct FieldsName
        {
            public static readonly string UomEntry = "UomEntry";
            public static readonly string UomCode = "UomCode";
            public static readonly string UomName = "UomName";
        }

        public struct Description
        {
            public static readonly string UomEntry = "UomEntry";
            public static readonly string UomCode = "UomCode";
            public static readonly string UomName = "UomName";
        }

        /// <summary>
        /// UomEntry, an Int32, is the sole key field. UomCode and UomName are plain text fields
        /// sized 20 and 100, so finding a unit by its code means filtering on that column rather
        /// than on the key.
        /// </summary>
        private readonly TableAdapterField m_UomEntry = new TableAdapterField(FieldsName.UomEntry, Description.UomEntry, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_UomCode = new TableAdapterField(FieldsName.UomCode, Description.UomCode, 20);
        private readonly TableAdapterField m_UomName = new TableAdapterField(FieldsName.UomName, Description.UomName, 100);

        public UoMMasterData() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public UoMMasterData(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty override: calling Create runs no statement for OUOM.
        /// </summary>
        public override void Create()
        {
        }

        public int UomEntry { get { return m_UomEntry.GetInt32(); } set { m_UomEntry.Value = value; } }
        public string UomCode { get { return m_UomCode.GetString(); } set { m_UomCode.Value = value; } }
        public string UomName { get { return m_UomName.GetString(); } set { m_UomName.Value = value; } }
    }
}
