/*
 * Holds one sale record together with an error message and an alternative number, on a
 * TableAdapter base. Unlike the other types here, it passes no table name, hooks no events and
 * overrides Create with an empty body. It carries a subset of ProductSaleReport's columns under
 * the same names: contract, sale date, sale value, status, revenue type and transaction count. Two
 * text columns of size 200 are added for the error and the alternative number. Properties read and
 * write the TableAdapterField values directly, with no validation.
 */
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Text;

namespace ContractOne.DI.Undertakings.Products.ProductSaleReports
{
    public class ProductSaleReportNotImported : TableAdapter
    {
        /// <summary>
        /// Overridden with an empty body, so calling Create on this type does nothing.
        /// </summary>
        public override void Create()
        {

        }

        #region structure of field

        /// <summary>
        /// These strings match the corresponding ProductSaleReport.FieldsName entries. There is no
        /// Id column, so no key field is declared here.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string ContractId = "ContractId";
            public static readonly string SaleDate = "SaleDate";
            public static readonly string SaleValue = "SaleValue";
            public static readonly string Status = "Status";
            public static readonly string RevenueTypeId = "RevenueTypeId";
            public static readonly string TransactionsNumber = "TransactionsNumber";
            public static readonly string ErrorMessage = "ErrorMessage";
            public static readonly string AlternativeNumber = "AlternativeNumber";
        }

        /// <summary>
        /// Labels are localized once, when the static fields initialize, and repeat
        /// ProductSaleReport's wording for the shared columns.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string ContractId = "Contrato".i18n();
            public static readonly string SaleDate = "Data da Venda".i18n();
            public static readonly string SaleValue = "Valor da Venda".i18n();
            public static readonly string Status = "Status".i18n();
            public static readonly string RevenueTypeId = "Tipo de Receita".i18n();
            public static readonly string TransactionsNumber = "Nº de Transações".i18n();
            public static readonly string ErrorMessage = "Erro".i18n();
            public static readonly string AlternativeNumber = "Nº Alternativo".i18n();
        }
        #endregion

        #region fields

        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_SaleDate = new TableAdapterField(FieldsName.SaleDate, FieldsDescription.SaleDate, System.Data.DbType.DateTime);
        /// <summary>
        /// Declared with 18 and 2, the same arguments as ProductSaleReport.SaleValue, so values
        /// move between the two without changing the declaration.
        /// </summary>
        private readonly TableAdapterField m_SaleValue = new TableAdapterField(FieldsName.SaleValue, FieldsDescription.SaleValue, System.Data.DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, System.Data.DbType.Int32);
        private readonly TableAdapterField m_RevenueTypeId = new TableAdapterField(FieldsName.RevenueTypeId, FieldsDescription.RevenueTypeId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_TransactionsNumber = new TableAdapterField(FieldsName.TransactionsNumber, FieldsDescription.TransactionsNumber, System.Data.DbType.Int32);
        /// <summary>
        /// The error text and the alternative number both get a size of 200.
        /// </summary>
        private readonly TableAdapterField m_ErrorMessage = new TableAdapterField(FieldsName.ErrorMessage, FieldsDescription.ErrorMessage, 200);
        private readonly TableAdapterField m_AlternativeNumber = new TableAdapterField(FieldsName.AlternativeNumber, FieldsDescription.AlternativeNumber, 200);

        #endregion

        #region construct

        /// <summary>
        /// Empty body with no base arguments, so the base parameterless constructor runs and no
        /// handlers are attached.
        /// </summary>
        public ProductSaleReportNotImported()
        {

        }
        #endregion

        #region property
        /// <summary>
        /// Plain pass-through to the field. A ContractId of 0 is stored as given, since nothing
        /// here validates it.
        /// </summary>
        public int ContractId
        {
            get
            {
                return m_ContractId.GetInt32();
            }
            set
            {
                m_ContractId.Value = value;
            }
        }
        public DateTime SaleDate
        {
            get
            {
                return m_SaleDate.GetDateTime();
            }
            set
            {
                m_SaleDate.Value = value;
            }
        }
        public decimal SaleValue
        {
            get
            {
                return m_SaleValue.GetDecimal();
            }
            set
            {
                m_SaleValue.Value = value;
            }
        }
        public int Status
        {
            get
            {
                return m_Status.GetInt32();
            }
            set
            {
                m_Status.Value = value;
            }
        }

        /// <summary>
        /// Uses the same status enum as ProductSaleReport, but no Is* helpers are defined on this
        /// type.
        /// </summary>
        public ProductSaleReportStatusEnum StatusEnum
        {
            get { return (ProductSaleReportStatusEnum)Status; }
            set { Status = (int)value; }
        }
        public int RevenueTypeId
        {
            get
            {
                return m_RevenueTypeId.GetInt32();
            }
            set
            {
                m_RevenueTypeId.Value = value;
            }
        }
        public int TransactionsNumber
        {
            get
            {
                return m_TransactionsNumber.GetInt32();
            }
            set
            {
                m_TransactionsNumber.Value = value;
            }
        }
        /// <summary>
        /// Free text stored as given; nothing here limits it to the declared size of 200.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return m_ErrorMessage.GetString();
            }
            set
            {
                m_ErrorMessage.Value = value;
            }
        }
        /// <summary>
        /// Kept as a string rather than an integer, so leading zeros or letters are preserved.
        /// </summary>
        public string AlternativeNumber
        {
            get
            {
                return m_AlternativeNumber.GetString();
            }
            set
            {
                m_AlternativeNumber.Value = value;
            }
        }

        #endregion
    }
}
