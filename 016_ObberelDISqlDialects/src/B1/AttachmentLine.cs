/*
 * The ATC1 table, one row per attached file, is mapped onto a TableAdapter subclass in the root
 * Obberel.DI namespace. Two Int32 keys, AbsEntry and Line, together identify a row. The path, name
 * and extension are text columns, and Date is a DateTime column. Properties read through the field
 * getters and write to Value, and Create does nothing.
 */
using System;
using System.Data;

namespace Obberel.DI
{
    /// <summary>
    /// A file attached to a record of the company (ATC1): AbsEntry is the attachment, Line its file.
    /// The table is the company's own: it is read, never created.
    /// </summary>
    public class AttachmentLine : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "ATC1";
        }

        public struct FieldsName
        {
            public static readonly string AbsEntry = "AbsEntry";
            public static readonly string Line = "Line";
            public static readonly string trgtPath = "trgtPath";
            public static readonly string FileName = "FileName";
            public static readonly string FileExt = "FileExt";
            public static readonly string Date = "Date";
        }

        public struct Description
        {
            public static readonly string AbsEntry = "AbsEntry";
            public static readonly string Line = "Line";
            public static readonly string trgtPath = "trgtPath";
            public static readonly string FileName = "FileName";
            public static readonly string FileExt = "FileExt";
            public static readonly string Date = "Date";
        }

        /// <summary>
        /// Both AbsEntry and Line carry isKey, so a row is identified only by the pair, and several
        /// lines can share one AbsEntry.
        /// </summary>
        private readonly TableAdapterField m_AbsEntry = new TableAdapterField(FieldsName.AbsEntry, Description.AbsEntry, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_Line = new TableAdapterField(FieldsName.Line, Description.Line, DbType.Int32, isKey: true);
        /// <summary>
        /// The path and the file name are declared with 254 and the extension with 30, and each is
        /// read back as a string.
        /// </summary>
        private readonly TableAdapterField m_trgtPath = new TableAdapterField(FieldsName.trgtPath, Description.trgtPath, 254);
        private readonly TableAdapterField m_FileName = new TableAdapterField(FieldsName.FileName, Description.FileName, 254);
        private readonly TableAdapterField m_FileExt = new TableAdapterField(FieldsName.FileExt, Description.FileExt, 30);
        private readonly TableAdapterField m_Date = new TableAdapterField(FieldsName.Date, Description.Date, DbType.DateTime);

        /// <summary>
        /// This constructor reads the company database from Connection.Instance when the object is
        /// built; the second constructor takes it explicitly.
        /// </summary>
        public AttachmentLine() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public AttachmentLine(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        public int AbsEntry { get { return m_AbsEntry.GetInt32(); } set { m_AbsEntry.Value = value; } }
        public int Line { get { return m_Line.GetInt32(); } set { m_Line.Value = value; } }
        /// <summary>
        /// trgtPath keeps the column's lower-case spelling as the property name.
        /// </summary>
        public string trgtPath { get { return m_trgtPath.GetString(); } set { m_trgtPath.Value = value; } }
        public string FileName { get { return m_FileName.GetString(); } set { m_FileName.Value = value; } }
        public string FileExt { get { return m_FileExt.GetString(); } set { m_FileExt.Value = value; } }
        /// <summary>
        /// Date is read through GetDateTime, so the property is a non-nullable DateTime.
        /// </summary>
        public DateTime Date { get { return m_Date.GetDateTime(); } set { m_Date.Value = value; } }
    }
}
