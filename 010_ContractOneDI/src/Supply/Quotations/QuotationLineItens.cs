/*
 * Maps one item row of a quotation line: a quantity tied to a purchase request line, with request,
 * project, warehouse and note fields, linked to a quotation and a quotation line. Before both
 * insert and update it rejects a QuotationLineId of zero, so an item can only be stored once its
 * parent line has an Id. QuotationLine sets QuotationId and QuotationLineId on these items,
 * inserts new ones as they join its Itens, and sums their Quantity into its own.
 */
namespace ContractOne.DI.Supply.Quotations
{
    using ContractOne.Common;
    using Obberel.DI;
    using System;
    using System.Data;

    public class QuotationLineItens : TableAdapter
    {
        /// <summary>
        /// The same handler is attached to before-add and before-update, so the parent check runs
        /// on every save.
        /// </summary>
        public QuotationLineItens() : base(QuotationLineItens.Definition.TableName, true)
        {
            this.OnBeforeAdd += QuotationLineItens_OnBeforeAdd;
            this.OnBeforeUpdate += QuotationLineItens_OnBeforeAdd;                       
        }

        /// <summary>
        /// Only zero is rejected; any other value, negative included, passes, and the check does
        /// not confirm that the line exists.
        /// </summary>
        private void QuotationLineItens_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            if (QuotationLineId == 0)
                throw new Exception(@"Núemro da linha da cotação não pode ser zero");
        }

        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_QuotationId = new TableAdapterField(FieldsName.QuotationId, FieldsDescription.QuotationId, DbType.Int32);
        /// <summary>
        /// QuotationLineId is the required link, and QuotationLine.FillLines and
        /// FillQuotationLineItens both load items by this column.
        /// </summary>
        private TableAdapterField m_QuotationLineId = new TableAdapterField(FieldsName.QuotationLineId, FieldsDescription.QuotationLineId, DbType.Int32);
        private TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        /// <summary>
        /// RequestPurchaseId and RequestPurchaseLineId hold the request and request line this item
        /// is tied to.
        /// </summary>
        private TableAdapterField m_RequestPurchaseId = new TableAdapterField(FieldsName.RequestPurchaseId, FieldsDescription.RequestPurchaseId, DbType.Int32);
        private TableAdapterField m_RequestPurchaseLineId = new TableAdapterField(FieldsName.RequestPurchaseLineId, FieldsDescription.RequestPurchaseLineId, DbType.Int32);
        private readonly TableAdapterField m_PrjCode = new TableAdapterField(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);
        private readonly TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, 30);
        /// <summary>
        /// Declared with precision 16 and six decimals, narrower than the 18 used for
        /// QuotationLine.Quantity, which holds the sum of these values.
        /// </summary>
        private TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal, 16, 6);
        private readonly TableAdapterField m_Mark = new TableAdapterField(FieldsName.Mark, FieldsDescription.Mark, 100);
        /// <summary>
        /// AddInfo and Comments are each declared with length 1000.
        /// </summary>
        private readonly TableAdapterField m_AddInfo = new TableAdapterField(FieldsName.AddInfo, FieldsDescription.AddInfo, 1000);
        private TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 1000);
        /// <summary>
        /// DocEntry and LineNum are copied into QuotationLineItemHist by AddHist; ObjType is not.
        /// </summary>
        private TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        private TableAdapterField m_LineNum = new TableAdapterField(FieldsName.LineNum, FieldsDescription.LineNum, DbType.Int32);
        private TableAdapterField m_ObjType = new TableAdapterField(FieldsName.ObjType, FieldsDescription.ObjType, DbType.Int32);
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("QuotationLineItens");
        }
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string QuotationId = "QuotationId";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string QuotationLineId = "QuotationLineId";
            public static readonly string RequestPurchaseId = "RequestPurchaseId";
            public static readonly string RequestPurchaseLineId = "RequestPurchaseLineId";
            public static readonly string PrjCode = "PrjCode";
            public static readonly string WhsCode = "WhsCode";
            public static readonly string Quantity = "Quantity";
            public static readonly string Mark = "Mark";
            public static readonly string AddInfo = "AddInfo";
            public static readonly string Comments = "Comments";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string LineNum = "LineNum";
            public static readonly string ObjType = "ObjType";
        }

        /// <summary>
        /// These captions are plain strings and are not passed through i18n().
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string QuotationId = "Nº Cotação";
            public static readonly string CompanyId = "Empresa";
            public static readonly string QuotationLineId = "Nº Linha Cotação";
            public static readonly string RequestPurchaseId = "Nº Requisição";
            public static readonly string RequestPurchaseLineId = "Nº Linha Req.";
            public static readonly string PrjCode = "Projeto";
            public static readonly string WhsCode = "Depósito";
            public static readonly string Quantity = "Quantidade";
            public static readonly string Mark = "Marca";
            public static readonly string AddInfo = "Complemento";
            public static readonly string Comments = "Observações";
            public static readonly string DocEntry = "Nº Doc.";
            public static readonly string LineNum = "Nº Linha";
            public static readonly string ObjType = "Tipo Obj.";
        }

        /// <summary>
        /// Chains to the parameterless constructor so the parent check is wired before CopyBy fills
        /// the fields.
        /// </summary>
        public QuotationLineItens(QuotationLineItens pQuotationLineItens)
            : this()
        {
            this.CopyBy(pQuotationLineItens);
        }
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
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

        public string PrjCode
        {
            get { return m_PrjCode.GetString(); }
            set { m_PrjCode.Value = value; }
        }

        public string WhsCode
        {
            get { return m_WhsCode.GetString(); }
            set { m_WhsCode.Value = value; }
        }

        public int QuotationLineId
        {
            get { return m_QuotationLineId.GetInt32(); }
            set { m_QuotationLineId.Value = value; }
        }
        public int RequestPurchaseId
        {
            get { return m_RequestPurchaseId.GetInt32(); }
            set { m_RequestPurchaseId.Value = value; }
        }
        public int RequestPurchaseLineId
        {
            get { return m_RequestPurchaseLineId.GetInt32(); }
            set { m_RequestPurchaseLineId.Value = value; }
        }
        /// <summary>
        /// Changing this value does not update the parent's total, because QuotationLine recomputes
        /// only when its Itens collection itself changes.
        /// </summary>
        public decimal Quantity
        {
            get { return m_Quantity.GetDecimal(); }
            set { m_Quantity.Value = value; }
        }
        public string Mark
        {
            get { return m_Mark.GetString(); }
            set { m_Mark.Value = value; }
        }
        public string AddInfo
        {
            get { return m_AddInfo.GetString(); }
            set { m_AddInfo.Value = value; }
        }

        public string Comments
        {
            get { return m_Comments.GetString(); }
            set { m_Comments.Value = value; }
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

        public int ObjType
        {
            get { return m_ObjType.GetInt32(); }
            set { m_ObjType.Value = value; }
        }
    }
}
