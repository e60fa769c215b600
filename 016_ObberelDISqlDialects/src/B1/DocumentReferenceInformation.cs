/*
 * Maps the reference table of any document kind. The constructor builds the table name from the
 * type's TableCode followed by 21, so one class serves invoices, purchase invoices and the rest. A
 * row is keyed on DocEntry and LineNum together. Each property reads or writes one
 * TableAdapterField that the base adapter fills and saves. Create is empty.
 */
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Documents
{
    /// <summary>
    /// A reference of a marketing document of the company to another document (INV21, PCH21...),
    /// DocEntry being the document's entry. The table is the company's own: it is read and written, never created.
    /// </summary>
    public class DocumentReferenceInformation : TableAdapter
    {
        public struct FieldsName
        {
            public static readonly string DocEntry = "DocEntry";
            public static readonly string LineNum = "LineNum";
            public static readonly string RefDocEntr = "RefDocEntr";
            public static readonly string RefDocNum = "RefDocNum";
            public static readonly string RefObjType = "RefObjType";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// DocEntry is the one field whose label differs from its column name; the other labels
            /// repeat their names.
            /// </summary>
            public static readonly string DocEntry = "Nº Documento";
            public static readonly string LineNum = "LineNum";
            public static readonly string RefDocEntr = "RefDocEntr";
            public static readonly string RefDocNum = "RefDocNum";
            public static readonly string RefObjType = "RefObjType";
        }

        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32, isKey: true);
        /// <summary>
        /// LineNum becomes a key through the IsKey initializer rather than the isKey argument.
        /// Together with DocEntry it forms a two-part key, so one document can hold several
        /// reference rows told apart by LineNum.
        /// </summary>
        private readonly TableAdapterField m_LineNum = new TableAdapterField(FieldsName.LineNum, FieldsDescription.LineNum, DbType.Int32) { IsKey = true };
        private readonly TableAdapterField m_RefDocEntr = new TableAdapterField(FieldsName.RefDocEntr, FieldsDescription.RefDocEntr, DbType.Int32);
        private readonly TableAdapterField m_RefDocNum = new TableAdapterField(FieldsName.RefDocNum, FieldsDescription.RefDocNum, DbType.Int32);
        private readonly TableAdapterField m_RefObjType = new TableAdapterField(FieldsName.RefObjType, FieldsDescription.RefObjType, DbType.Int32);

        /// <summary>
        /// Example: oInvoices gives INV21 and oPurchaseInvoices gives PCH21. TableCode is evaluated
        /// before the base constructor runs. A type with no TableCode case, such as None or
        /// oContracts, makes construction throw ArgumentOutOfRangeException. There is no
        /// parameterless form, so the caller always names the database and the type.
        /// </summary>
        public DocumentReferenceInformation(string companyDb, eDocumentObjectType documentObjectType) : base(companyDb, documentObjectType.TableCode() + "21")
        {
        }

        /// <summary>
        /// Empty, so calling Create here does nothing.
        /// </summary>
        public override void Create()
        {
        }

        public int DocEntry { get { return m_DocEntry.GetInt32(); } set { m_DocEntry.Value = value; } }
        public int LineNum { get { return m_LineNum.GetInt32(); } set { m_LineNum.Value = value; } }
        public int RefDocEntr { get { return m_RefDocEntr.GetInt32(); } set { m_RefDocEntr.Value = value; } }
        public int RefDocNum { get { return m_RefDocNum.GetInt32(); } set { m_RefDocNum.Value = value; } }
        public int RefObjType { get { return m_RefObjType.GetInt32(); } set { m_RefObjType.Value = value; } }
    }
}
