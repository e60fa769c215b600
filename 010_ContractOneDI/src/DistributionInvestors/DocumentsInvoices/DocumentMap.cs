/*
 * Maps a document header onto a TableAdapter. Each column is a private readonly TableAdapterField
 * whose name and description come from the library Document type's FieldsName and Description
 * members, and each public property reads or writes that field's Value. Because the names are
 * reused instead of being written out, the columns follow the Document definitions. No constructor
 * is declared, so only the base parameterless constructor runs, and no event handlers are
 * attached, unlike DistributionCalculation. Create is overridden with an empty body.
 */
using Obberel.DI;
using Obberel.DI.B1.Documents;
using System;
using System.Text;

namespace ContractOne.DI.DistributionInvestors.DocumentsInvoices
{
    public class DocumentMap : TableAdapter
    {
        #region Propriedades
        /// <summary>
        /// DocEntry is declared with the same trailing arguments (11, 0, true, true) as
        /// DistributionCalculation's Id, and is the only field here that passes them.
        /// </summary>
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, System.Data.DbType.Int32, 11, 0, true, true);
        public int DocEntry
        {
            get => m_DocEntry.GetInt32(); 
            set => m_DocEntry.Value = value; 
        }
        /// <summary>
        /// ObjType and DocNum are Int32 columns exposed as int through GetInt32.
        /// </summary>
        private readonly TableAdapterField m_ObjType = new TableAdapterField(FieldsName.ObjType, FieldsDescription.ObjType, System.Data.DbType.Int32);
        public int ObjType
        {
            get => m_ObjType.GetInt32();
            set => m_ObjType.Value = value;
        }
        private readonly TableAdapterField m_DocNum = new TableAdapterField(FieldsName.DocNum, FieldsDescription.DocNum, System.Data.DbType.Int32);
        public int DocNum
        {
            get => m_DocNum.GetInt32();
            set => m_DocNum.Value = value;
        }
        /// <summary>
        /// DocStatus and Canceled use the string overload with the number 1 and are exposed as
        /// strings.
        /// </summary>
        private readonly TableAdapterField m_DocStatus = new TableAdapterField(FieldsName.DocStatus, FieldsDescription.DocStatus, 1);
        public string DocStatus
        {
            get => m_DocStatus.GetString();
            set => m_DocStatus.Value = value;
        }
        private readonly TableAdapterField m_Canceled = new TableAdapterField(FieldsName.Canceled, FieldsDescription.Canceled, 1);
        public string Canceled
        {
            get => m_Canceled.GetString();
            set => m_Canceled.Value = value;
        }
        /// <summary>
        /// CardCode passes 30 here, while DistributionCalculation declares its CardCode field with
        /// 20.
        /// </summary>
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 30);
        public string CardCode
        {
            get => m_CardCode.GetString();
            set => m_CardCode.Value = value;
        }
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 100);
        public string CardName
        {
            get => m_CardName.GetString();
            set => m_CardName.Value = value;
        }
        /// <summary>
        /// The three date columns (TaxDate, DocDueDate, DocDate) are declared as DbType.DateTime
        /// and read through GetDateTime.
        /// </summary>
        private readonly TableAdapterField m_TaxDate = new TableAdapterField(FieldsName.TaxDate, FieldsDescription.TaxDate, System.Data.DbType.DateTime);
        public DateTime TaxDate
        {
            get => m_TaxDate.GetDateTime();
            set => m_TaxDate.Value = value;
        }
        private readonly TableAdapterField m_DocDueDate = new TableAdapterField(FieldsName.DocDueDate, FieldsDescription.DocDueDate, System.Data.DbType.DateTime);
        public DateTime DocDueDate
        {
            get => m_DocDueDate.GetDateTime();
            set => m_DocDueDate.Value = value;
        }
        private readonly TableAdapterField m_DocDate = new TableAdapterField(FieldsName.DocDate, FieldsDescription.DocDate, System.Data.DbType.DateTime);
        public DateTime DocDate
        {
            get => m_DocDate.GetDateTime();
            set => m_DocDate.Value = value;
        }
        /// <summary>
        /// DocTotal passes DbType.Decimal without the 18 and 6 that DistributionCalculation's
        /// decimal columns add.
        /// </summary>
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, System.Data.DbType.Decimal);
        public decimal DocTotal
        {
            get => m_DocTotal.GetDecimal();
            set => m_DocTotal.Value = value;
        }
        private readonly TableAdapterField m_PayToCode = new TableAdapterField(FieldsName.PayToCode, FieldsDescription.PayToCode, 100);
        public string PayToCode
        {
            get => m_PayToCode.GetString();
            set => m_PayToCode.Value = value;
        }
        /// <summary>
        /// GroupNum's column is declared as DbType.Int16, but the property reads it through
        /// GetInt32 and exposes an int. The setter stores the int it is given.
        /// </summary>
        private readonly TableAdapterField m_GroupNum = new TableAdapterField(FieldsName.GroupNum, FieldsDescription.GroupNum, System.Data.DbType.Int16);
        public int GroupNum
        {
            get => m_GroupNum.GetInt32();
            set => m_GroupNum.Value = value;
        }
        private readonly TableAdapterField m_Project = new TableAdapterField(FieldsName.Project, FieldsDescription.Project, 100);
        public string Project
        {
            get => m_Project.GetString();
            set => m_Project.Value = value;
        }
        #endregion

        #region Metodos e Funções
        /// <summary>
        /// Because the override has an empty body and does not call base.Create, calling Create on
        /// a DocumentMap performs no work.
        /// </summary>
        public override void Create()
        {
            
        }
        #endregion

        #region Nomes e Descrições dos Campos
        /// <summary>
        /// Every column name here is taken from Document.FieldsName, so renaming a column there
        /// changes it here too.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string DocEntry = Document.FieldsName.DocEntry;
            public static readonly string ObjType = Document.FieldsName.ObjType;
            public static readonly string DocNum = Document.FieldsName.DocNum;
            public static readonly string DocStatus = Document.FieldsName.DocStatus;
            /// <summary>
            /// The property is named Canceled, but its column name comes from the library member
            /// spelled CANCELED.
            /// </summary>
            public static readonly string Canceled = Document.FieldsName.CANCELED;
            public static readonly string CardCode = Document.FieldsName.CardCode;
            public static readonly string CardName = Document.FieldsName.CardName;
            public static readonly string TaxDate = Document.FieldsName.TaxDate;
            public static readonly string DocDueDate = Document.FieldsName.DocDueDate;
            public static readonly string DocDate = Document.FieldsName.DocDate;
            public static readonly string DocTotal = Document.FieldsName.DocTotal;
            public static readonly string PayToCode = Document.FieldsName.PayToCode;
            public static readonly string GroupNum = Document.FieldsName.GroupNum;
            public static readonly string Project = Document.FieldsName.Project;
        }
        /// <summary>
        /// Descriptions come from Document.Description member by member, matching the names above,
        /// so this class defines no labels of its own.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string DocEntry = Document.Description.DocEntry;
            public static readonly string ObjType = Document.Description.ObjType;
            public static readonly string DocNum = Document.Description.DocNum;
            public static readonly string DocStatus = Document.Description.DocStatus;
            /// <summary>
            /// As with the name, the Canceled description is read from the CANCELED member.
            /// </summary>
            public static readonly string Canceled = Document.Description.CANCELED;
            public static readonly string CardCode = Document.Description.CardCode;
            public static readonly string CardName = Document.Description.CardName;
            public static readonly string TaxDate = Document.Description.TaxDate;
            public static readonly string DocDueDate = Document.Description.DocDueDate;
            public static readonly string DocDate = Document.Description.DocDate;
            public static readonly string DocTotal = Document.Description.DocTotal;
            public static readonly string PayToCode = Document.Description.PayToCode;
            public static readonly string GroupNum = Document.Description.GroupNum;
            public static readonly string Project = Document.Description.Project;
        }
        #endregion
    }
}
