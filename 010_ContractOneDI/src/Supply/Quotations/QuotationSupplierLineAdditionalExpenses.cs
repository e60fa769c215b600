/*
 * Holds one additional expense attached to a supplier quotation line, stored in its own table and
 * linked back through QuotationSupplierLineId. QuotationSupplierLine keeps these in its Expenses
 * collection and adds their LineTotal values into AdditionalExpenses while they are not in the
 * stDelete state. It stamps its own Id on the expenses that pass IsValid after an add or update,
 * and removes the stored expenses when the line itself is removed.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System.Collections.Generic;
using System.ComponentModel;

namespace ContractOne.DI.Supply.Quotations
{
    /// <summary>
    /// Percent and LineTotal both have precision 16 and scale 6, and this class does not derive one
    /// from the other.
    /// </summary>
    public class QuotationSupplierLineAdditionalExpenses : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("QuotationSupplierLineAdditionalExpenses");
        }

        /// <summary>
        /// The parent line also uses QuotationSupplierLineId as the filter key when loading the
        /// expenses that belong to it.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string QuotationSupplierLineId = "QuotationSupplierLineId";
            public static readonly string ExpnsCode = "ExpnsCode";
            public static readonly string ExpnsName = "ExpnsName";
            public static readonly string Percent = "Percent";
            public static readonly string LineTotal = "LineTotal";
            public static readonly string Comments = "Comments";
        }

        /// <summary>
        /// These captions are literal strings and are not passed through i18n.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string QuotationSupplierLineId = "Cód. Linha item";
            public static readonly string ExpnsCode = "Cód. despesas adicional";
            public static readonly string ExpnsName = "Nome despesas Adicional";
            public static readonly string Percent = "%";
            public static readonly string LineTotal = "Valor";
            public static readonly string Comments = "Obs";
        }

        #region Private Properties
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_QuotationSupplierLineId = new TableAdapterField(FieldsName.QuotationSupplierLineId, FieldsDescription.QuotationSupplierLineId, System.Data.DbType.Int32);
        private TableAdapterField m_ExpnsCode = new TableAdapterField(FieldsName.ExpnsCode, FieldsDescription.ExpnsCode, System.Data.DbType.Int32);
        private TableAdapterField m_ExpnsName = new TableAdapterField(FieldsName.ExpnsName, FieldsDescription.ExpnsName, 200);
        private TableAdapterField m_Percent = new TableAdapterField(FieldsName.Percent, FieldsDescription.Percent, System.Data.DbType.Decimal, 16, 6);
        private TableAdapterField m_LineTotal = new TableAdapterField(FieldsName.LineTotal, FieldsDescription.LineTotal, System.Data.DbType.Decimal, 16, 6);
        private TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 200);
        #endregion

        #region Public Properties  

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int QuotationSupplierLineId
        {
            get { return m_QuotationSupplierLineId.GetInt32(); }
            set { m_QuotationSupplierLineId.Value = value; }
        }

        public int ExpnsCode
        {
            get { return m_ExpnsCode.GetInt32(); }
            set { m_ExpnsCode.Value = value; }
        }

        public string ExpnsName
        {
            get { return m_ExpnsName.GetString(); }
            set { m_ExpnsName.Value = value; }
        }

        public decimal Percent
        {
            get { return m_Percent.GetDecimal(); }
            set { m_Percent.Value = value; }
        }

        public decimal LineTotal
        {
            get { return m_LineTotal.GetDecimal(); }
            set { m_LineTotal.Value = value; }
        }

        public string Comments
        {
            get { return m_Comments.GetString(); }
            set { m_Comments.Value = value; }
        }
        #endregion

        /// <summary>
        /// Percent and LineTotal are listed for change notification. Editing an expense's LineTotal
        /// does not raise the parent's CollectionChanged, which reacts only to items being added,
        /// removed or reset.
        /// </summary>
        public QuotationSupplierLineAdditionalExpenses() : base(Definition.TableName, false)
        {
            PropertyChangedNotify = new List<string>() { FieldsName.Percent, FieldsName.LineTotal };
            PropertyChanged += QuotationSupplierLineAdditionalExpenses_PropertyChanged;
        }

        private void QuotationSupplierLineAdditionalExpenses_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs the parameterless constructor for its notify list and handler, then copies values
        /// with CopyBy.
        /// </summary>
        public QuotationSupplierLineAdditionalExpenses(QuotationSupplierLineAdditionalExpenses pQuotationSupplierLineAdditionalExpenses) : this()
        {
            CopyBy(pQuotationSupplierLineAdditionalExpenses);
        }

        /// <summary>
        /// An expense is valid only with a positive LineTotal. At 0 or below it fails, and the
        /// parent line then leaves its QuotationSupplierLineId unchanged when saving.
        /// </summary>
        public bool IsValid()
        {
            return LineTotal > 0;
        }
    }
}
