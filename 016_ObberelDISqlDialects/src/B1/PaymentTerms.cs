/*
 * Maps the company's OCTG table to a typed object. One TableAdapterField per column holds the
 * group number, the group text and three integer settings, and the properties convert them to int
 * or string on read and back on write. The parameterless constructor binds to the company database
 * the current connection names; the other binds to one the caller passes, and both hand the table
 * name to the TableAdapter base.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.PaymentTerms
{
    /// <summary>
    /// A payment term (OCTG). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class PaymentTerm : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OCTG";
        }

        public struct FieldsName
        {
            public static readonly string GroupNum = "GroupNum";
            public static readonly string PymntGroup = "PymntGroup";
            public static readonly string ExtraDays = "ExtraDays";
            public static readonly string ExtraMonth = "ExtraMonth";
            public static readonly string InstNum = "InstNum";
        }

        public struct Description
        {
            public static readonly string GroupNum = "GroupNum";
            public static readonly string PymntGroup = "PymntGroup";
            public static readonly string ExtraDays = "ExtraDays";
            public static readonly string ExtraMonth = "ExtraMonth";
            public static readonly string InstNum = "InstNum";
        }

        /// <summary>
        /// GroupNum, an Int32, is the only key; PymntGroup is text sized 100.
        /// </summary>
        private readonly TableAdapterField m_GroupNum = new TableAdapterField(FieldsName.GroupNum, Description.GroupNum, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_PymntGroup = new TableAdapterField(FieldsName.PymntGroup, Description.PymntGroup, 100);
        /// <summary>
        /// ExtraDays, ExtraMonth and InstNum are Int32 fields read through GetInt32. They come back
        /// as bare integers, with no date or unit conversion applied in this class.
        /// </summary>
        private readonly TableAdapterField m_ExtraDays = new TableAdapterField(FieldsName.ExtraDays, Description.ExtraDays, DbType.Int32);
        private readonly TableAdapterField m_ExtraMonth = new TableAdapterField(FieldsName.ExtraMonth, Description.ExtraMonth, DbType.Int32);
        private readonly TableAdapterField m_InstNum = new TableAdapterField(FieldsName.InstNum, Description.InstNum, DbType.Int32);

        /// <summary>
        /// Reads the company database from Connection.Instance when the object is made, so it
        /// relies on that connection already being available at that moment.
        /// </summary>
        public PaymentTerm() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public PaymentTerm(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty override: calling Create runs no statement for OCTG.
        /// </summary>
        public override void Create()
        {
        }

        public int GroupNum { get { return m_GroupNum.GetInt32(); } set { m_GroupNum.Value = value; } }
        public string PymntGroup { get { return m_PymntGroup.GetString(); } set { m_PymntGroup.Value = value; } }
        public int ExtraDays { get { return m_ExtraDays.GetInt32(); } set { m_ExtraDays.Value = value; } }
        public int ExtraMonth { get { return m_ExtraMonth.GetInt32(); } set { m_ExtraMonth.Value = value; } }
        public int InstNum { get { return m_InstNum.GetInt32(); } set { m_InstNum.Value = value; } }
    }
}
