/*
 * Holds one installment that failed to import, together with the reason in ErrorMessage. The other
 * columns keep the sequence, due and billing dates, reference period, total, discount and the
 * DiscountContractInstallment code that came with the rejected row. Each TableAdapterField pairs a
 * FieldsName column with a fixed Portuguese label and a type, and each property is a thin typed
 * accessor over one field. No constructor passes a table name to TableAdapter, and Create is
 * overridden with an empty body.
 */
using Obberel.DI;
using System;
using System.Data.Common;
using ContractOne.Common;

namespace ContractOne.DI.Contracts.Billings.Domain
{
    public class InstallmentNotImported : TableAdapter
    {
        #region TableAdapterFields
        /// <summary>
        /// Labels on these fields are literal strings passed without i18n(). Id carries only its
        /// Int32 type, with no size or flags as in InstallmentHist.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, "Id", System.Data.DbType.Int32);

        /// <summary>
        /// Declared as a text column of 500 characters and read with GetString.
        /// </summary>
        private readonly TableAdapterField m_ErrorMessage = new TableAdapterField(FieldsName.ErrorMessage, "Mensagem de Erro", 500);

        private readonly TableAdapterField m_Sequence = new TableAdapterField(FieldsName.Sequence, "Sequência", System.Data.DbType.Int32);

        private readonly TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate, "Vencimento", System.Data.DbType.DateTime);

        private readonly TableAdapterField m_DateBilling = new TableAdapterField(FieldsName.DateBilling, "Data Faturamento", System.Data.DbType.DateTime);

        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField(FieldsName.ReferenceDateInitial, "Referência Inicial", System.Data.DbType.DateTime);

        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField(FieldsName.ReferenceDateFinal, "Referência Final", System.Data.DbType.DateTime);

        /// <summary>
        /// Both money fields use precision 18 and scale 6, the same as DocTotal in
        /// InstallmentProrated.
        /// </summary>
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, "Valor", System.Data.DbType.Decimal, 18, 6);

        private readonly TableAdapterField m_Discount = new TableAdapterField(FieldsName.Discount, "Desconto", System.Data.DbType.Decimal, 18, 6);

        /// <summary>
        /// Stored and read as an Int32 code through GetInt32, not as an amount, even though it sits
        /// next to Discount.
        /// </summary>
        private readonly TableAdapterField m_DiscountContractInstallment = new TableAdapterField(FieldsName.DiscountContractInstallment, "Motivo Desconto", System.Data.DbType.Int32);
        #endregion

        /// <summary>
        /// Empty override: the base Create is replaced by nothing for this type.
        /// </summary>
        public override void Create()
        {

        }

        /// <summary>
        /// Column names are kept as static readonly strings, so the field declarations and any
        /// caller share one spelling.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ErrorMessage = "ErrorMessage";
            public static readonly string Sequence = "Sequence";
            public static readonly string DueDate = "DueDate";
            public static readonly string DateBilling = "DateBilling";
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string Discount = "Discount";
            public static readonly string DiscountContractInstallment = "DiscountContractInstallment";
        }

        #region Field Properties
        public int Id
        {
            get
            {
                return m_Id.GetInt32();
            }
            set
            {
                m_Id.Value = value;
            }
        }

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

        public int Sequence
        {
            get
            {
                return m_Sequence.GetInt32();
            }
            set
            {
                m_Sequence.Value = value;
            }
        }

        public DateTime DueDate
        {
            get
            {
                return m_DueDate.GetDateTime();
            }
            set
            {
                m_DueDate.Value = value;
            }
        }

        public DateTime DateBilling
        {
            get
            {
                return m_DateBilling.GetDateTime();
            }
            set
            {
                m_DateBilling.Value = value;
            }
        }

        public DateTime ReferenceDateInitial
        {
            get
            {
                return m_ReferenceDateInitial.GetDateTime();
            }
            set
            {
                m_ReferenceDateInitial.Value = value;
            }
        }

        public DateTime ReferenceDateFinal
        {
            get
            {
                return m_ReferenceDateFinal.GetDateTime();
            }
            set
            {
                m_ReferenceDateFinal.Value = value;
            }
        }

        public decimal DocTotal
        {
            get
            {
                return m_DocTotal.GetDecimal();
            }
            set
            {
                m_DocTotal.Value = value;
            }
        }

        public decimal Discount
        {
            get
            {
                return m_Discount.GetDecimal();
            }
            set
            {
                m_Discount.Value = value;
            }
        }

        public int DiscountContractInstallment
        {
            get
            {
                return m_DiscountContractInstallment.GetInt32();
            }
            set
            {
                m_DiscountContractInstallment.Value = value;
            }
        }

        #endregion

    }
}
