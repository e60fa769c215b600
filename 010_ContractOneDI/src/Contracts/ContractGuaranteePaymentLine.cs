/*
 * Maps one line of a guarantee payment to a table row. The row holds the source document, the
 * withholding tax code and name, the accounting account, the retained amount, and the line's
 * origin. It has no save hooks or checks, so values are stored exactly as set.
 * ContractGuaranteePaymentId links the line to its parent payment.
 */
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;

namespace ContractOne.DI.Contracts
{
    public class ContractGuaranteePaymentLine : TableAdapter
    {
        /// <summary>
        /// Key column, and the only field built with the extra size and flag arguments.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_ContractGuaranteePaymentId = new TableAdapterField(FieldsName.ContractGuaranteePaymentId, FieldsDescription.ContractGuaranteePaymentId, System.Data.DbType.Int32);
        private TableAdapterField m_AbsEntry = new TableAdapterField(FieldsName.AbsEntry, FieldsDescription.AbsEntry, System.Data.DbType.Int32);
        private TableAdapterField m_WtCode = new TableAdapterField(FieldsName.WtCode, FieldsDescription.WtCode, 15);
        private TableAdapterField m_WtName = new TableAdapterField(FieldsName.WtName, FieldsDescription.WtName, 100);
        private TableAdapterField m_Account = new TableAdapterField(FieldsName.Account, FieldsDescription.Account, 15);
        /// <summary>
        /// Decimal column declared without a size, unlike the text columns.
        /// </summary>
        private TableAdapterField m_WTAmnt = new TableAdapterField(FieldsName.WTAmnt, FieldsDescription.WTAmnt, System.Data.DbType.Decimal);
        private TableAdapterField m_Origin = new TableAdapterField(FieldsName.Origin, FieldsDescription.Origin, System.Data.DbType.Int32);

        #region [Definitions]

        public struct Definition
        {
            /// <summary>
            /// Passes through the same domain prefix helper as the other tables.
            /// </summary>
            public static readonly string TableName = ContractOne.Domain.Prefix.DefaultTableName("ContractGuaranteePaymentLine");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractGuaranteePaymentId = "ContractGuaranteePaymentId";
            public static readonly string AbsEntry = "AbsEntry";
            public static readonly string WtCode = "WtCode";
            public static readonly string WtName = "WtName";
            public static readonly string Account = "Account";
            public static readonly string WTAmnt = "WTAmnt";
            public static readonly string Origin = "Origin";
        }

        /// <summary>
        /// Labels are localized through i18n when the struct is first used.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Número".i18n();
            public static readonly string ContractGuaranteePaymentId = "Pagto. Retenção Técnica".i18n();
            public static readonly string WtCode = "Imposto Med.".i18n();
            public static readonly string WtName = "Nome Imposto Med".i18n();
            public static readonly string Account = "Conta Contábil".i18n();
            public static readonly string AbsEntry = "Nº Documento".i18n();
            public static readonly string WTAmnt = "Valor Retido".i18n();
            public static readonly string Origin = "Origem".i18n();
        }
        #endregion

        /// <summary>
        /// Registers no hooks, so saving performs no validation on this row.
        /// </summary>
        public ContractGuaranteePaymentLine()
            : base(Definition.TableName, false)
        {

        }

        /// <summary>
        /// this() runs the base setup before CopyBy copies the source's values.
        /// </summary>
        public ContractGuaranteePaymentLine(ContractGuaranteePaymentLine pContractGuaranteePaymentLine)
            : this()
        {
            CopyBy(pContractGuaranteePaymentLine);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        /// <summary>
        /// Set by the caller; nothing here checks that it is nonzero.
        /// </summary>
        public int ContractGuaranteePaymentId
        {
            get { return m_ContractGuaranteePaymentId.GetInt32(); }
            set { m_ContractGuaranteePaymentId.Value = value; }
        }

        public string AbsEntry
        {
            get { return m_AbsEntry.GetString(); }
            set { m_AbsEntry.Value = value; }
        }

        public string WtCode
        {
            get { return m_WtCode.GetString(); }
            set { m_WtCode.Value = value; }
        }

        public string WtName
        {
            get { return m_WtName.GetString(); }
            set { m_WtName.Value = value; }
        }

        public string Account
        {
            get { return m_Account.GetString(); }
            set { m_Account.Value = value; }
        }

        /// <summary>
        /// Retained amount, read back through GetDecimal.
        /// </summary>
        public decimal WTAmnt
        {
            get { return m_WTAmnt.GetDecimal(); }
            set { m_WTAmnt.Value = value; }
        }

        /// <summary>
        /// Origin and OriginEnum share one column, so setting either changes the other.
        /// </summary>
        public int Origin
        {
            get { return m_Origin.GetInt32(); }
            set { m_Origin.Value = value; }
        }

        /// <summary>
        /// Casts without a range check, so a stored number outside
        /// ContractGuaranteePaymentLineOriginEnum yields an undefined member. The lookup table
        /// lists None, Measurement and DocUnrelated.
        /// </summary>
        public ContractGuaranteePaymentLineOriginEnum OriginEnum
        {
            get { return (ContractGuaranteePaymentLineOriginEnum)m_Origin.GetInt32(); }
            set { m_Origin.Value = (int)value; }
        }

    }
}
