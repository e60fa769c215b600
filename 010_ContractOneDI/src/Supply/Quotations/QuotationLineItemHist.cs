/*
 * Records a dated history note for one quotation line item. AddHist copies the item's identifiers
 * (item, quotation, company, line, DocEntry, LineNum) into a new record, sets the note text and
 * inserts it. The before-add handler then fills DateAdd from DataBaseAdapter.GetServerDate(), so
 * the insert date never comes from the caller.
 */
namespace ContractOne.DI.Supply.Quotations
{
    using System;
    using System.Data;
    using System.Text;
    using ContractOne.Common;
    using ContractOne.DI.Factory;
    using Obberel.DI;

    public class QuotationLineItemHist : TableAdapter
    {
        /// <summary>
        /// Only the before-add event is wired, so DateAdd is set on insert and left untouched by
        /// updates.
        /// </summary>
        public QuotationLineItemHist() : base(QuotationLineItemHist.Definition.TableName, false)
        {
            OnBeforeAdd += QuotationLineItemHist_OnBeforeAdd;
        }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        /// <summary>
        /// The note text is declared with length 1000.
        /// </summary>
        private readonly TableAdapterField m_Hist = new TableAdapterField(FieldsName.Hist, FieldsDescription.Hist, 1000);

        /// <summary>
        /// These six identifier columns are copied from the item by AddHist, so a history row can
        /// be matched by item, line or quotation.
        /// </summary>
        private readonly TableAdapterField m_QuotationLineItemId = new TableAdapterField(FieldsName.QuotationLineItemId, FieldsDescription.QuotationLineItemId, DbType.Int32);
        private readonly TableAdapterField m_QuotationId = new TableAdapterField(FieldsName.QuotationId, FieldsDescription.QuotationId, DbType.Int32);
        private readonly TableAdapterField m_QuotationLineId = new TableAdapterField(FieldsName.QuotationLineId, FieldsDescription.QuotationLineId, DbType.Int32);
        private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        private readonly TableAdapterField m_LineNum = new TableAdapterField(FieldsName.LineNum, FieldsDescription.LineNum, DbType.Int32);
        /// <summary>
        /// Chains to the parameterless constructor so the date handler is wired before CopyBy fills
        /// the fields.
        /// </summary>
        public QuotationLineItemHist(QuotationLineItemHist quotationLineItemHist) : this()
        {
            this.CopyBy(quotationLineItemHist);
        }

        /// <summary>
        /// Overwrites any DateAdd set before Add, including one copied in by the copy constructor.
        /// </summary>
        private void QuotationLineItemHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            this.DateAdd = DataBaseAdapter.GetServerDate();
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("QuotationLineItemHist");
        }
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string Hist = "Hist";

            public static readonly string QuotationLineItemId = "QuotationLineItemId";
            public static readonly string QuotationId = "QuotationId";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string QuotationLineId = "QuotationLineId";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string LineNum = "LineNum";
        }

        /// <summary>
        /// Unlike QuotationLine, these captions are plain strings and are not passed through
        /// i18n().
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string DateAdd = "Date de Adição";
            public static readonly string Hist = "Histórico";

            public static readonly string QuotationLineItemId = "Item da linha da cotação";
            public static readonly string QuotationId = "Nº Cotação";
            public static readonly string CompanyId = "Empresa";
            public static readonly string QuotationLineId = "Nº Linha Cotação";
            public static readonly string DocEntry = "Nº Doc.";
            public static readonly string LineNum = "Nº Linha";
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        public DateTime DateAdd
        {
            get { return m_DateAdd.GetDateTime(); }
            set { m_DateAdd.Value = value; }
        }

        public string Hist
        {
            get { return m_Hist.GetString(); }
            set { m_Hist.Value = value; }
        }

        public int QuotationLineItemId
        {
            get { return m_QuotationLineItemId.GetInt32(); }
            set { m_QuotationLineItemId.Value = value; }
        }
        public int QuotationId
        {
            get { return m_QuotationId.GetInt32(); }
            set { m_QuotationId.Value = value; }
        }
        public int CompanyId
        {
            get { return m_CompanyId.GetInt32(); }
            set { m_CompanyId.Value = value; }
        }
        public int QuotationLineId
        {
            get { return m_QuotationLineId.GetInt32(); }
            set { m_QuotationLineId.Value = value; }
        }
        public int DocEntry
        {
            get { return m_DocEntry.GetInt32(); }
            set { m_DocEntry.Value = value; }
        }
        public int LineNum
        {
            get { return m_LineNum.GetInt32(); }
            set { m_LineNum.Value = value; }
        }

        /// <summary>
        /// Every value is copied as it stands, zero included, so the item should already be saved
        /// for QuotationLineItemId to point at a stored row. commentsHist goes into Hist unchanged.
        /// </summary>
        public static void AddHist(QuotationLineItens item, string commentsHist)
        {
            QuotationLineItemHist quotationLineItemHist = Factory.DBContractOne.CreateObject<QuotationLineItemHist>();
            quotationLineItemHist.QuotationLineItemId = item.Id;
            quotationLineItemHist.QuotationId = item.QuotationId;
            quotationLineItemHist.CompanyId = item.CompanyId;
            quotationLineItemHist.QuotationLineId = item.QuotationLineId;
            quotationLineItemHist.DocEntry = item.DocEntry;
            quotationLineItemHist.LineNum = item.LineNum;

            quotationLineItemHist.Hist = commentsHist;
            // Add fires OnBeforeAdd, which stamps DateAdd just before the insert.
            quotationLineItemHist.Add();
        }
    }
}
