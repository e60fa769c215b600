/*
 * Maps the ONFN sequence table onto typed properties: SeqCode as the numeric key, SeqName as text
 * and BPLId as a number. Each property goes through a TableAdapterField, and the constructor binds
 * these to a company database and the table name for the base adapter. Create is empty.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Documents
{
    /// <summary>
    /// A fiscal document number sequence (ONFN). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class NotaFiscalSequence : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "ONFN";
        }

        public struct FieldsName
        {
            public static readonly string SeqCode = "SeqCode";
            public static readonly string SeqName = "SeqName";
            public static readonly string BPLId = "BPLId";
        }

        public struct Description
        {
            public static readonly string SeqCode = "SeqCode";
            public static readonly string SeqName = "SeqName";
            public static readonly string BPLId = "BPLId";
        }

        /// <summary>
        /// SeqCode is the single key. SeqName is text and passes a number where the numeric fields
        /// pass a DbType.
        /// </summary>
        private readonly TableAdapterField m_SeqCode = new TableAdapterField(FieldsName.SeqCode, Description.SeqCode, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_SeqName = new TableAdapterField(FieldsName.SeqName, Description.SeqName, 100);
        private readonly TableAdapterField m_BPLId = new TableAdapterField(FieldsName.BPLId, Description.BPLId, DbType.Int32);

        /// <summary>
        /// Reads the company database from the Connection singleton, which must already hold its
        /// parameters when the object is built.
        /// </summary>
        public NotaFiscalSequence() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public NotaFiscalSequence(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Left empty, so Create on this adapter issues no statement.
        /// </summary>
        public override void Create()
        {
        }

        public int SeqCode { get { return m_SeqCode.GetInt32(); } set { m_SeqCode.Value = value; } }
        public string SeqName { get { return m_SeqName.GetString(); } set { m_SeqName.Value = value; } }
        public int BPLId { get { return m_BPLId.GetInt32(); } set { m_BPLId.Value = value; } }
    }
}
