/*
 * Defines a TableAdapter row with no table name passed to the base and an empty Create override,
 * so calling Create on it does nothing. Its columns combine document, line, company, item,
 * dimension, project, warehouse and requester data for a request line. Every property is a thin
 * getter and setter over its own TableAdapterField, with column names from FieldsName and labels
 * from FieldsDescription. The labels are routed through i18n, unlike the plain labels of
 * RequestPurchaseLine. No validation, events or status logic are attached here, so callers fill
 * and read the fields directly.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;


namespace ContractOne.DI.Supply
{
    public class RequestPurchaseLineSbo : TableAdapter
    {
        /// <summary>
        /// Column names used to build each TableAdapterField below; ItemCode, ItemName, Quantity,
        /// MeasureUnitId and the five OcrCode names match those in RequestPurchaseLine.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string ObjType = "ObjType";
            public static readonly string DocId = "DocId";
            public static readonly string DocNum = "DocNum";
            public static readonly string LineId = "LineId";
            public static readonly string LineNum = "LineNum";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string CompanyName = "CompanyName";
            public static readonly string RequireDate = "RequireDate";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string Quantity = "Quantity";

            /// <summary>
            /// Group name and free text sit apart from the item fields but are plain text columns
            /// like them.
            /// </summary>
            public static readonly string ItmsGrpNam = "ItmsGrpNam";
            public static readonly string FreeTxt = "FreeTxt";

            /// <summary>
            /// Five dimension columns with the same names and size of 20 as in RequestPurchaseLine.
            /// </summary>
            public static readonly string OcrCode = "OcrCode";
            public static readonly string OcrCode2 = "OcrCode2";
            public static readonly string OcrCode3 = "OcrCode3";
            public static readonly string OcrCode4 = "OcrCode4";
            public static readonly string OcrCode5 = "OcrCode5";

            /// <summary>
            /// Project and warehouse each come as a code plus a name column.
            /// </summary>
            public static readonly string Project  = "Project";
            public static readonly string PrjName  = "PrjName";

            public static readonly string WhsCode  = "WhsCode";
            public static readonly string WhsName  = "WhsName";

            /// <summary>
            /// Requester-related columns: a user name, a requester code and a requester name.
            /// </summary>
            public static readonly string UndtUserName = "UndtUserName";
            public static readonly string Requester = "Requester";
            public static readonly string ReqName = "ReqName";
            public static readonly string MeasureUnitId = "MeasureUnitId";

            /// <summary>
            /// Integer column whose meaning is not set anywhere in this class; callers decide what
            /// its values signify.
            /// </summary>
            public static readonly string ExistInQuotation = "ExistInQuotation";
        }

        /// <summary>
        /// Each label is passed through i18n once, when these static fields are initialized, and
        /// the result is then reused by every field built from it.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string ObjType                 = "Tipo Doc.".i18n();
            public static readonly string DocId                   = "Solicitação".i18n();
            public static readonly string DocNum                  = "Nº Documento".i18n();
            public static readonly string LineId                  = "Cód. Solicitação".i18n();
            public static readonly string LineNum                 = "Nº Linha".i18n();
            public static readonly string CompanyId               = "Cód. Empresa".i18n();
            public static readonly string CompanyName             = "Empresa".i18n();
            public static readonly string RequireDate             = "Data de Necessidade".i18n();
            public static readonly string ItemCode                = "Nº do Item".i18n();
            public static readonly string ItemName                = "Descrição".i18n();
            public static readonly string Quantity                = "Quantidade".i18n();
            public static readonly string ItmsGrpNam              = "Grupo".i18n();
            public static readonly string FreeTxt                 = "Texto Livre".i18n();
            public static readonly string OcrCode                 = "Dimensão 1".i18n();
            public static readonly string OcrCode2                = "Dimensão 2".i18n();
            public static readonly string OcrCode3                = "Dimensão 3".i18n();
            public static readonly string OcrCode4                = "Dimensão 4".i18n();
            public static readonly string OcrCode5                = "Dimensão 5".i18n();
            public static readonly string Project                 = "Projeto".i18n();
            public static readonly string PrjName                 = "Nome projeto".i18n();
            public static readonly string WhsCode                 = "Depósito".i18n();
            public static readonly string WhsName                 = "Nome Depósito".i18n();
            public static readonly string UndtUserName            = "Usuário".i18n();
            public static readonly string Requester               = "Cód. Solicitante".i18n();
            public static readonly string ReqName                 = "Nome solicitante".i18n();
            public static readonly string MeasureUnitId           = "Und. Medida".i18n();
            public static readonly string ExistInQuotation        = "Existe na Cotação".i18n();
        }

        /// <summary>
        /// Calls the parameterless base constructor, so no table name or flag is handed over here,
        /// unlike RequestPurchaseLine.
        /// </summary>
        public RequestPurchaseLineSbo() : base()
        {
        }

        /// <summary>
        /// Overriding with an empty body means a Create call on this type does nothing instead of
        /// running the base behaviour.
        /// </summary>
        public override void Create()
        {
        }

        /// <summary>
        /// These fields are not marked readonly, unlike most fields in RequestPurchaseLine, so code
        /// inside this class could replace them.
        /// </summary>
        private TableAdapterField m_ObjType = new TableAdapterField(FieldsName.ObjType,
                                                                    FieldsDescription.ObjType,
                                                                    DbType.Int32);

        /// <summary>
        /// DocId, DocNum, LineId and LineNum are separate Int32 columns, so a document id and its
        /// displayed number are stored independently, as are a line id and line number.
        /// </summary>
        private TableAdapterField m_DocId = new TableAdapterField(FieldsName.DocId,
                                                                    FieldsDescription.DocId,
                                                                    DbType.Int32);

        private TableAdapterField m_DocNum = new TableAdapterField(FieldsName.DocNum,
                                                                    FieldsDescription.DocNum,
                                                                    DbType.Int32);

        private TableAdapterField m_LineId = new TableAdapterField(FieldsName.LineId,
                                                                        FieldsDescription.LineId,
                                                                        DbType.Int32);

        private TableAdapterField m_LineNum= new TableAdapterField(FieldsName.LineNum,
                                                                        FieldsDescription.LineNum,
                                                                        DbType.Int32);

        /// <summary>
        /// Company is stored as an Int32 id plus a text name of size 200.
        /// </summary>
        private TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId,
                                                                        FieldsDescription.CompanyId,
                                                                        DbType.Int32);

        private TableAdapterField m_CompanyName = new TableAdapterField(FieldsName.CompanyName,
                                                                        FieldsDescription.CompanyName,
                                                                        200);

        /// <summary>
        /// Date column; its label matches the one used for DateNeed in RequestPurchaseLine.
        /// </summary>
        private TableAdapterField m_RequireDate = new TableAdapterField(FieldsName.RequireDate,
                                                                        FieldsDescription.RequireDate,
                                                                        DbType.DateTime);

        /// <summary>
        /// Item code and name use the same sizes as in RequestPurchaseLine, 40 and 250.
        /// </summary>
        private TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode,
                                                                        FieldsDescription.ItemCode,
                                                                        40);

        private TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName,
                                                                        FieldsDescription.ItemName,
                                                                        250);

        /// <summary>
        /// Decimal column with no positivity check here, unlike Quantity in RequestPurchaseLine.
        /// </summary>
        private TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity,
                                                                        FieldsDescription.Quantity,
                                                                        DbType.Decimal);

        private TableAdapterField m_ItmsGrpNam = new TableAdapterField(FieldsName.ItmsGrpNam,
                                                                        FieldsDescription.ItmsGrpNam,
                                                                        200);

        /// <summary>
        /// Largest text column in this class, size 1000, matching AddInfo and Comments in
        /// RequestPurchaseLine.
        /// </summary>
        private TableAdapterField m_FreeTxt    = new TableAdapterField(FieldsName.FreeTxt,
                                                                        FieldsDescription.FreeTxt,
                                                                        1000);
        private TableAdapterField m_OcrCode = new TableAdapterField(FieldsName.OcrCode,
                                                                        FieldsDescription.OcrCode,
                                                                        20);

        private TableAdapterField m_OcrCode2 = new TableAdapterField(FieldsName.OcrCode2,
                                                                        FieldsDescription.OcrCode2,
                                                                        20);
        private TableAdapterField m_OcrCode3 = new TableAdapterField(FieldsName.OcrCode3,
                                                                        FieldsDescription.OcrCode3,
                                                                        20);
        private TableAdapterField m_OcrCode4 = new TableAdapterField(FieldsName.OcrCode4,
                                                                        FieldsDescription.OcrCode4,
                                                                        20);
        private TableAdapterField m_OcrCode5 = new TableAdapterField(FieldsName.OcrCode5,
                                                                        FieldsDescription.OcrCode5,
                                                                        20);

        /// <summary>
        /// Project code size 20 with a 200-size name; the warehouse code below uses 30 with a
        /// 100-size name.
        /// </summary>
        private TableAdapterField m_Project = new TableAdapterField(FieldsName.Project,
                                                                        FieldsDescription.Project,
                                                                        20);

        private TableAdapterField m_PrjName = new TableAdapterField(FieldsName.PrjName,
                                                                        FieldsDescription.PrjName,
                                                                        200);

        private TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode,
                                                                        FieldsDescription.WhsCode,
                                                                        30);

        private TableAdapterField m_WhsName = new TableAdapterField(FieldsName.WhsName,
                                                                        FieldsDescription.WhsName,
                                                                        100);

        /// <summary>
        /// User name and requester name both use size 200.
        /// </summary>
        private TableAdapterField m_UndtUserName = new TableAdapterField(FieldsName.UndtUserName,
                                                                        FieldsDescription.UndtUserName,
                                                                        200);

        private TableAdapterField m_Requester = new TableAdapterField(FieldsName.Requester,
                                                                        FieldsDescription.Requester,
                                                                        DbType.Int32);

        private TableAdapterField m_ReqName = new TableAdapterField(FieldsName.ReqName,
                                                                        FieldsDescription.ReqName,
                                                                        200);

        /// <summary>
        /// Unit column of size 20, matching MeasureUnitId in RequestPurchaseLine.
        /// </summary>
        private TableAdapterField m_MeasureUnitId = new TableAdapterField(FieldsName.MeasureUnitId,
                                                                        FieldsDescription.MeasureUnitId,
                                                                        20);

        private TableAdapterField m_ExistInQuotation = new TableAdapterField(FieldsName.ExistInQuotation,
                                                                        FieldsDescription.ExistInQuotation,
                                                                        DbType.Int32);
        
        /// <summary>
        /// Each property below reads its field with the typed getter matching the column (GetInt32,
        /// GetString, GetDateTime, GetDecimal) and stores the value as given on set.
        /// </summary>
        public int ObjType
        {
            get { return m_ObjType.GetInt32(); }
            set { m_ObjType.Value = value; }
        }
        public int DocId
        {
            get { return m_DocId.GetInt32(); }
            set { m_DocId.Value = value; }
        }
        public int DocNum
        {
            get { return m_DocNum.GetInt32(); }
            set { m_DocNum.Value = value; }
        }
        public int LineId
        {
            get { return m_LineId.GetInt32(); }
            set { m_LineId.Value = value; }
        }
        public int LineNum
        {
            get { return m_LineNum.GetInt32(); }
            set { m_LineNum.Value = value; }
        }
        public int CompanyId
        {
            get { return m_CompanyId.GetInt32(); }
            set { m_CompanyId.Value = value; }
        }

        public string CompanyName
        {
            get { return m_CompanyName.GetString(); }
            set { m_CompanyName.Value = value; }
        }

        /// <summary>
        /// Returned as a DateTime through GetDateTime; there is no default assigned in this class's
        /// constructor.
        /// </summary>
        public DateTime RequireDate
        {
            get { return m_RequireDate.GetDateTime(); }
            set { m_RequireDate.Value = value; }
        }

        public string ItemCode
        {
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; }
        }

        public string ItemName
        {
            get { return m_ItemName.GetString(); }
            set { m_ItemName.Value = value; }
        }

        /// <summary>
        /// Read through GetDecimal, the same accessor RequestPurchaseLine uses for its quantities.
        /// </summary>
        public decimal Quantity
        {
            get { return m_Quantity.GetDecimal(); }
            set { m_Quantity.Value = value; }
        }

        public string ItmsGrpNam
        {
            get { return m_ItmsGrpNam.GetString(); }
            set { m_ItmsGrpNam.Value = value; }
        }

        public string FreeTxt
        {
            get { return m_FreeTxt.GetString(); }
            set { m_FreeTxt.Value = value; }
        }

        /// <summary>
        /// The five dimension properties map one-to-one onto m_OcrCode through m_OcrCode5.
        /// </summary>
        public string OcrCode
        {
            get { return m_OcrCode.GetString(); }
            set { m_OcrCode.Value = value; }
        }

        public string OcrCode2
        {
            get { return m_OcrCode2.GetString(); }
            set { m_OcrCode2.Value = value; }
        }

        public string OcrCode3
        {
            get { return m_OcrCode3.GetString(); }
            set { m_OcrCode3.Value = value; }
        }

        public string OcrCode4
        {
            get { return m_OcrCode4.GetString(); }
            set { m_OcrCode4.Value = value; }
        }

        public string OcrCode5
        {
            get { return m_OcrCode5.GetString(); }
            set { m_OcrCode5.Value = value; }
        }

        public string Project
        {
            get { return m_Project.GetString(); }
            set { m_Project.Value = value; }
        }

        public string PrjName
        {
            get { return m_PrjName.GetString(); }
            set { m_PrjName.Value = value; }
        }

        /// <summary>
        /// Warehouse code and name are set independently, so nothing here keeps them consistent
        /// with each other.
        /// </summary>
        public string WhsCode
        {
            get { return m_WhsCode.GetString(); }
            set { m_WhsCode.Value = value; }
        }

        public string WhsName
        {
            get { return m_WhsName.GetString(); }
            set { m_WhsName.Value = value; }
        }

        public string UndtUserName
        {
            get { return m_UndtUserName.GetString(); }
            set { m_UndtUserName.Value = value; }
        }

        public string Requester
        {
            get { return m_Requester.GetString(); }
            set { m_Requester.Value = value; }
        }

        public string ReqName
        {
            get { return m_ReqName.GetString(); }
            set { m_ReqName.Value = value; }
        }

        public string MeasureUnitId
        {
            get { return m_MeasureUnitId.GetString(); }
            set { m_MeasureUnitId.Value = value; }
        }

        /// <summary>
        /// Read and written as an int through GetInt32, with no range check in this class.
        /// </summary>
        public int ExistInQuotation
        {
            get { return m_ExistInQuotation.GetInt32(); }
            set { m_ExistInQuotation.Value = value; }
        }
    }
}
