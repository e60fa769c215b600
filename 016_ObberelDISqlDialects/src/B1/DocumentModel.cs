/*
 * Maps the ONFM table onto typed properties. Each property reads or writes one TableAdapterField.
 * The constructor binds the TableAdapter base to a company database and the table name. The base
 * then works with those fields, and AbsEntry is the only field marked as key. Create is overridden
 * with an empty body, so nothing here ever builds the table.
 */
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Documents
{
    /// <summary>
    /// A fiscal document model (ONFM), e.g. NF-e. The table is the company's own: it is read, never created.
    /// </summary>
    public partial class DocumentModel : TableAdapter
    {
        /// <summary>
        /// Holds the table name that the constructor hands to the base. It is static readonly, so
        /// it can be read without an instance.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = "ONFM";
        }

        public struct FieldsName
        {
            public static readonly string AbsEntry = "AbsEntry";
            public static readonly string NfmCode = "NfmCode";
            public static readonly string NfmName = "NfmName";
            public static readonly string NfmDescrip = "NfmDescrip";
        }

        public struct Description
        {
            public static readonly string AbsEntry = "AbsEntry";
            public static readonly string NfmCode = "NfmCode";
            public static readonly string NfmName = "NfmName";
            public static readonly string NfmDescrip = "NfmDescrip";
        }

        /// <summary>
        /// AbsEntry alone is flagged as key, so it is the single value that identifies a row. The
        /// three text fields pass a number as their third argument, where the numeric key passes a
        /// DbType.
        /// </summary>
        private readonly TableAdapterField m_AbsEntry = new TableAdapterField(FieldsName.AbsEntry, Description.AbsEntry, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_NfmCode = new TableAdapterField(FieldsName.NfmCode, Description.NfmCode, 20);
        private readonly TableAdapterField m_NfmName = new TableAdapterField(FieldsName.NfmName, Description.NfmName, 100);
        private readonly TableAdapterField m_NfmDescrip = new TableAdapterField(FieldsName.NfmDescrip, Description.NfmDescrip, 100);

        /// <summary>
        /// Reads the company database from the Connection singleton while the object is being
        /// built. Connection.Instance must already carry its connection parameters at that point.
        /// </summary>
        public DocumentModel() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public DocumentModel(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// The override does not call the base, so calling Create on this adapter does nothing.
        /// </summary>
        public override void Create()
        {
        }

        public int AbsEntry { get { return m_AbsEntry.GetInt32(); } set { m_AbsEntry.Value = value; } }
        public string NfmCode { get { return m_NfmCode.GetString(); } set { m_NfmCode.Value = value; } }
        public string NfmName { get { return m_NfmName.GetString(); } set { m_NfmName.Value = value; } }
        public string NfmDescrip { get { return m_NfmDescrip.GetString(); } set { m_NfmDescrip.Value = value; } }
    }
}
