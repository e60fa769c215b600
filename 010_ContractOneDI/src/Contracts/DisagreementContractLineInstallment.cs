/*
 * Represents one installment row attached to a disagreement contract line, keeping each column in
 * a TableAdapterField and exposing it through a typed property. FillByInstallment copies the id,
 * due date and DocTotal from an Installment, and puts that total in both the value and the new
 * value, so the two start out equal. The constructor registers a handler that rejects adding a row
 * with a zero or negative installment id or a due date of DateTime.MinValue. The copy constructor
 * runs the parameterless constructor first, so the handler is wired before CopyBy copies the field
 * values.
 */
using System;
using System.Data;
using Obberel.DI;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts.Billings.Domain;

namespace ContractOne.DI.Contracts
{
    public class DisagreementContractLineInstallment : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_DisagreementContractLineId = new TableAdapterField(FieldsName.DisagreementContractLineId , FieldsDescription.DisagreementContractLineId, DbType.Int32);
        private TableAdapterField m_InstallmentId = new TableAdapterField(FieldsName.InstallmentId, FieldsDescription.InstallmentId, DbType.Int32);
        private TableAdapterField m_InstallmentDueDate = new TableAdapterField(FieldsName.InstallmentDueDate, FieldsDescription.InstallmentDueDate, DbType.DateTime);
        /// <summary>
        /// InstallmentValue holds the installment's original amount. InstallmentNewValue starts
        /// equal to it; the service subtracts one from the other when it recomputes a line's
        /// balance.
        /// </summary>
        private TableAdapterField m_InstallmentValue = new TableAdapterField(FieldsName.InstallmentValue, FieldsDescription.InstallmentValue, DbType.Decimal, 16, 6);
        private TableAdapterField m_InstallmentNewValue = new TableAdapterField(FieldsName.InstallmentNewValue, FieldsDescription.InstallmentNewValue, DbType.Decimal, 16, 6);

        public struct Definition
        {
            /// <summary>
            /// The stored table name is whatever Prefix.DefaultTableName builds from this base
            /// name.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("DisagreementContractLineInstallment");
        }

        /// <summary>
        /// These strings are the column names handed to each field above, so changing one changes
        /// the column that field maps to.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DisagreementContractLineId = "DisagreementContractLineId";
            public static readonly string InstallmentId = "InstallmentId";
            public static readonly string InstallmentDueDate = "InstallmentDueDate";
            public static readonly string InstallmentValue = "InstallmentValue";
            public static readonly string InstallmentNewValue = "InstallmentNewValue";
        }

        /// <summary>
        /// Each label passes through i18n() once, when the struct's static fields are initialized.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string DisagreementContractLineId = "Linha".i18n();
            public static readonly string InstallmentId = "Nº Prc".i18n();
            public static readonly string InstallmentDueDate = "Vencimento".i18n(); 
            public static readonly string InstallmentValue = "Valor".i18n();
            public static readonly string InstallmentNewValue = "Novo Valor da Parcela".i18n();
        }

        public DisagreementContractLineInstallment() : base(Definition.TableName, false) 
        {
            // The subscription is made here so that every instance, including copies built through
            // the copy constructor, runs the checks before it is added.
            OnBeforeAdd += DisagreementContractLineInstallment_OnBeforeAdd;
        }

        /// <summary>
        /// The checks run in order and the first failure throws, which aborts the add. For example,
        /// a row with InstallmentId 0 fails the first check even when its due date is set.
        /// </summary>
        private void DisagreementContractLineInstallment_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            if (InstallmentId <= 0)
                throw new Exception("Parcela não informada".i18n());

            // DateTime.MinValue is treated as "no due date given".
            if (InstallmentDueDate == DateTime.MinValue)
                throw new Exception("Vencimento não informado".i18n());
        }

        /// <summary>
        /// Chaining to this() registers the OnBeforeAdd handler before CopyBy copies the other
        /// row's values.
        /// </summary>
        public DisagreementContractLineInstallment(DisagreementContractLineInstallment pDisagreementContractLineInstallment) : this() { base.CopyBy(pDisagreementContractLineInstallment); }

        /// <summary>
        /// Each property reads its field through a typed getter and writes straight to the field's
        /// Value.
        /// </summary>
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int DisagreementContractLineId
        {
            get { return m_DisagreementContractLineId.GetInt32(); }
            set { m_DisagreementContractLineId.Value = value; }
        }

        public int InstallmentId
        {
            get { return m_InstallmentId.GetInt32(); }
            set { m_InstallmentId.Value = value; }
        }

        public DateTime InstallmentDueDate
        {
            get { return m_InstallmentDueDate.GetDateTime(); }
            set { m_InstallmentDueDate.Value = value; }
        }

        public decimal InstallmentValue
        {
            get { return m_InstallmentValue.GetDecimal(); }
            set { m_InstallmentValue.Value = value; }
        }

        public decimal InstallmentNewValue
        {
            get { return m_InstallmentNewValue.GetDecimal(); }
            set { m_InstallmentNewValue.Value = value; }
        }

        /// <summary>
        /// DisagreementContractLineId is left unset here; the service attaches the row by adding it
        /// to the line's Installments collection. For example, an Installment with DocTotal 150.00
        /// gives InstallmentValue 150.00 and InstallmentNewValue 150.00.
        /// </summary>
        public void FillByInstallment(Installment installment)
        {
            InstallmentId = installment.Id;
            InstallmentDueDate = installment.DueDate;
            InstallmentValue = installment.DocTotal;
            InstallmentNewValue = installment.DocTotal;
        }
    }
}
