/*
 * Maps the withholding tax table of a document kind. The table name is the type's TableCode
 * followed by 5, so the same class reads INV5 for invoices and PCH5 for purchase invoices. A row
 * is keyed on AbsEntry and WTCode together. It holds the taxable and withheld amounts as decimals
 * and a short text category. Create is empty.
 */
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Documents
{
    /// <summary>
    /// A withholding tax of a marketing document of the company (INV5, PCH5...), AbsEntry being the
    /// document's entry. The table is the company's own: it is read and written, never created.
    /// </summary>
    public class DocumentWithholdingTax : TableAdapter
    {
        public struct FieldsName
        {
            public static readonly string AbsEntry = "AbsEntry";
            public static readonly string WTCode = "WTCode";
            public static readonly string TaxbleAmnt = "TaxbleAmnt";
            public static readonly string WTAmnt = "WTAmnt";
            public static readonly string Category = "Category";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// AbsEntry carries a document number label instead of its column name; the other
            /// labels repeat the column names.
            /// </summary>
            public static readonly string AbsEntry = "Nº Documento";
            public static readonly string WTCode = "WTCode";
            public static readonly string TaxbleAmnt = "TaxbleAmnt";
            public static readonly string WTAmnt = "WTAmnt";
            public static readonly string Category = "Category";
        }

        private readonly TableAdapterField m_AbsEntry = new TableAdapterField(FieldsName.AbsEntry, FieldsDescription.AbsEntry, DbType.Int32, isKey: true);
        /// <summary>
        /// WTCode joins the key through the IsKey initializer. With AbsEntry it makes a two-part
        /// key, giving one row per tax code of a document.
        /// </summary>
        private readonly TableAdapterField m_WTCode = new TableAdapterField(FieldsName.WTCode, FieldsDescription.WTCode, 4) { IsKey = true };
        private readonly TableAdapterField m_TaxbleAmnt = new TableAdapterField(FieldsName.TaxbleAmnt, FieldsDescription.TaxbleAmnt, DbType.Decimal);
        private readonly TableAdapterField m_WTAmnt = new TableAdapterField(FieldsName.WTAmnt, FieldsDescription.WTAmnt, DbType.Decimal);
        private readonly TableAdapterField m_Category = new TableAdapterField(FieldsName.Category, FieldsDescription.Category, 1);

        /// <summary>
        /// TableCode runs before the base is built. A type with no case there, such as None or
        /// oContracts, throws ArgumentOutOfRangeException and no adapter is created.
        /// </summary>
        public DocumentWithholdingTax(string companyDb, eDocumentObjectType documentObjectType) : base(companyDb, documentObjectType.TableCode() + "5")
        {
        }

        /// <summary>
        /// Empty, so Create does nothing on this adapter.
        /// </summary>
        public override void Create()
        {
        }

        public int AbsEntry { get { return m_AbsEntry.GetInt32(); } set { m_AbsEntry.Value = value; } }
        public string WTCode { get { return m_WTCode.GetString(); } set { m_WTCode.Value = value; } }
        public decimal TaxbleAmnt { get { return m_TaxbleAmnt.GetDecimal(); } set { m_TaxbleAmnt.Value = value; } }
        public decimal WTAmnt { get { return m_WTAmnt.GetDecimal(); } set { m_WTAmnt.Value = value; } }
        public string Category { get { return m_Category.GetString(); } set { m_Category.Value = value; } }
    }
}
