/*
 * Maps one contract discount row to its table through TableAdapterField columns and guards it with
 * validation hooks. The constructor wires the hooks: before an add the full set of checks runs,
 * before an update a smaller set runs, and after an add ContractDiscountLineBalance.Append writes
 * the opening ledger entry and saves the line's DiscBalance back through Update. Changes to
 * DiscValue on a record being edited re-run CheckDiscValue unless DisableCollectionChanged is set.
 * GetDiscTotal derives DiscTotal, and for a new fixed-value line DiscBalance, from DocTotal,
 * DiscValue and InstallmentId.
 */
using ContractOne.Common;
using static ContractOne.Common.Localizations.LanguageExtension;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace ContractOne.DI.Contracts
{
    /// <summary>
    /// Column names come from FieldsName and labels from FieldsDescription, so renaming a column
    /// means changing the FieldsName entry that both the field and the property-change filter use.
    /// </summary>
    public class ContractDiscountLine : TableAdapter
    {
        /// <summary>
        /// Ledger rows reference a line through this Id as their ContractDiscountLineId, and
        /// GetLastDiscountBalanceByDiscountLineId looks rows up by it.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private TableAdapterField m_DiscountGroupId = new TableAdapterField(FieldsName.DiscountGroupId, FieldsDescription.DiscountGroupId, DbType.Int32);
        /// <summary>
        /// Text column given a length of 200 instead of a DbType; CheckIfDescriptionIsEmpty rejects
        /// null or empty values on both add and update.
        /// </summary>
        private TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);
        private TableAdapterField m_TypeValueId = new TableAdapterField(FieldsName.TypeValueId, FieldsDescription.TypeValueId, DbType.Int32);
        private TableAdapterField m_DiscValue = new TableAdapterField(FieldsName.DiscValue, FieldsDescription.DiscValue, DbType.Decimal);
        private TableAdapterField m_DiscTotal = new TableAdapterField(FieldsName.DiscTotal, FieldsDescription.DiscTotal, DbType.Decimal);
        /// <summary>
        /// Filled from the discount group's NotDeduceBaseCalc by SetNotDeducedByDiscount.
        /// </summary>
        private TableAdapterField m_NotDeduce = new TableAdapterField(FieldsName.NotDeduce, FieldsDescription.NotDeduce, DbType.Boolean);
        private TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);
        /// <summary>
        /// Mirrors the Amount of the newest ContractDiscountLineBalance row each time the ledger
        /// updates this line.
        /// </summary>
        private TableAdapterField m_DiscBalance = new TableAdapterField(FieldsName.DiscBalance, FieldsDescription.DiscBalance, DbType.Decimal);
        /// <summary>
        /// A non-zero value requires a DueDate, is allowed only for TypeValueEnum.Value, and
        /// multiplies DiscValue in GetDiscTotal.
        /// </summary>
        private TableAdapterField m_InstallmentId = new TableAdapterField(FieldsName.InstallmentId, FieldsDescription.InstallmentId, DbType.Int32);
        private TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate, FieldsDescription.DueDate, DbType.DateTime);
        private TableAdapterField m_Manual = new TableAdapterField(FieldsName.Manual, FieldsDescription.Manual, DbType.Boolean);

        public ContractDiscountLine() : base(Definition.TableName, true)
        {
            // Registers DiscValue under the same name that ContractDiscountPropertyChanged filters
            // on.
            PropertyChangedNotify = new List<String>
            {
                FieldsName.DiscValue
            };
            // The after-add hook calls Append, which ends in Update on this line, so the
            // ContractDiscountLine_OnBeforeUpdate checks also run as part of every add.
            OnAfterAdd += ContractDiscountLine_OnAfterAdd;
            OnBeforeAdd += ContractDiscount_OnBeforeSave;
            OnBeforeUpdate += ContractDiscountLine_OnBeforeUpdate;
            base.PropertyChanged += new PropertyChangedEventHandler(ContractDiscountPropertyChanged);
        }

        private void ContractDiscountLine_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            // GetDiscTotal is evaluated inside Append and becomes the AmountIn of the opening
            // ledger entry.
            ContractDiscountLineBalance.Append(this);
        }
        private void ContractDiscountPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Lets a caller change DiscValue without validation after calling
            // SetDisableCollectionChangedEnable.
            if (DisableCollectionChanged) return;

            var sPropertys = new List<String>
            {
                FieldsName.DiscValue
            };

            // Records in the None or Normal state are not checked, so only edits to a record in
            // another state can throw here.
            if (sPropertys.Contains(e.PropertyName)
                && StateRecord != eState.None
                && StateRecord != eState.Normal) CheckDiscValue();
        }

        /// <summary>
        /// Set only through the two Set methods below; true suppresses the DiscValue check in
        /// ContractDiscountPropertyChanged.
        /// </summary>
        public bool DisableCollectionChanged { get; private set; }

        /// <summary>
        /// Runs before an add; the checks run in this order and the first failing one throws, so a
        /// missing ContractId is reported before any other problem.
        /// </summary>
        private void ContractDiscount_OnBeforeSave(Object Sender, TableAdapterEventArgs e)
        {
            if (ContractId == 0) throw new ArgumentException(i18n("Não definido id do contrato."));
            CheckIfDiscountGroupIsEmpty();
            CheckIfDescriptionIsEmpty();
            if (TypeValueEnum == TypeValueEnum.None) throw new ArgumentException(i18n("Não definido tipo do valor do desconto."));
            // Both due-date checks apply only to lines with a non-zero InstallmentId, and the
            // past-date check runs only on add.
            CheckIfExistsDueDate();
            CheckIfDueDateIsSmallerNow();

            // A non-Value type with an installment number throws, for example
            // TypeValueEnum.Percentage with InstallmentId 2.
            if ((TypeValueEnum != TypeValueEnum.Value)
                && InstallmentId != 0)
                throw new Exception(i18n("Este tipo de desconto não permite informar parcelas."));

            CheckDiscValue();
        }
        /// <summary>
        /// Repeats the add checks except the discount-group check and the past-date check, so an
        /// existing installment whose DueDate has passed can still be saved.
        /// </summary>
        private void ContractDiscountLine_OnBeforeUpdate(Object Sender, TableAdapterEventArgs e)
        {
            if (ContractId == 0) throw new ArgumentException(i18n("Não definido id do contrato."));
            CheckIfDescriptionIsEmpty();
            if (TypeValueEnum == TypeValueEnum.None) throw new ArgumentException(i18n("Não definido tipo do valor do desconto."));
            CheckIfExistsDueDate();

            if ((TypeValueEnum != TypeValueEnum.Value)
                && InstallmentId != 0)
                throw new Exception(i18n("Este tipo de desconto não permite informar parcelas."));

            CheckDiscValue();
        }

        public void CheckIfExistsDueDate()
        {
            // DateTime.MinValue is treated as no date set.
            if (DueDate == DateTime.MinValue && InstallmentId != 0) throw new Exception(i18n("Data de vencimento é obrigatório por se tratar de uma parcela de desconto."));
        }

        public void CheckIfDueDateIsSmallerNow()
        {
            // Compares against the server date passed through FirstHour rather than the local
            // clock.
            var sNow = DataBaseAdapter.GetServerDate().FirstHour();
            if (DueDate < sNow && InstallmentId != 0) throw new Exception(i18n("Data de vencimento do desconto não pode ser inferior a hoje."));
        }

        public void CheckIfDiscountGroupIsEmpty()
        {
            // Zero and negative group ids are both rejected.
            if (DiscountGroupId <= 0) throw new ArgumentException(i18n("O grupo do desconto é obrigatório"));
            
        }

        public void CheckIfDescriptionIsEmpty()
        {
            if (String.IsNullOrEmpty(Description)) throw new ArgumentException(i18n("Não definido descrição do desconto."));
        }
        public void CheckDiscValue()
        {
            // The extension checks on DiscValue run first, and the percentage check applies only
            // to Percentage lines.
            DiscValue.ThowExceptionIfLessOrEqualZero();
            if (TypeValueEnum == TypeValueEnum.Percentage) DiscValue.ThowExceptionIfNotPercentValue();
            // A fixed value may not exceed DocTotal: DiscValue 120 against DocTotal 100 throws,
            // while 100 against 100 passes.
            if (TypeValueEnum == TypeValueEnum.Value && DiscValue > DocTotal) throw new Exception(i18n("Total do desconto não pode ser maior que o total do contrato"));
        }

        /// <summary>
        /// Chains to the parameterless constructor first so all hooks are wired before CopyBy
        /// copies the field values.
        /// </summary>
        public ContractDiscountLine(ContractDiscountLine pContractDiscount) : this()
        {
            CopyBy(pContractDiscount);
        }

        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }
        public bool Manual { get { return m_Manual.GetBoolean(); } set { m_Manual.Value = value; } }
        public int ContractId { get { return m_ContractId.GetInt32(); } set { m_ContractId.Value = value; } }
        public int DiscountGroupId { get { return m_DiscountGroupId.GetInt32(); } set { m_DiscountGroupId.Value = value; } }
        public String Description { get { return m_Description.GetString(); } set { m_Description.Value = value; } }
        public int TypeValueId { get { return m_TypeValueId.GetInt32(); } set { m_TypeValueId.Value = value; } }
        /// <summary>
        /// Plain cast of the stored int, so an id that matches no member still casts without error.
        /// </summary>
        public TypeValueEnum TypeValueEnum { get { return (TypeValueEnum)TypeValueId; } set { TypeValueId = value.To<int>(); } }
        public Decimal DiscValue { get { return m_DiscValue.GetDecimal(); } set { m_DiscValue.Value = value; } }
        public Decimal DocTotal { get { return m_DocTotal.GetDecimal(); } set { m_DocTotal.Value = value; } }
        public Decimal DiscTotal { get { return m_DiscTotal.GetDecimal(); } set { m_DiscTotal.Value = value; } }
        public bool NotDeduce { get { return m_NotDeduce.GetBoolean(); } set { m_NotDeduce.Value = value; } }
        public int InstallmentId { get { return m_InstallmentId.GetInt32(); } set { m_InstallmentId.Value = value; } }
        public DateTime DueDate { get { return m_DueDate.GetDateTime(); } set { m_DueDate.Value = value; } }
        public Decimal DiscBalance { get { return m_DiscBalance.GetDecimal(); } set { m_DiscBalance.Value = value; } }

        /// <summary>
        /// Writes DiscTotal as a side effect as well as returning it; any other type leaves
        /// DiscTotal as stored.
        /// </summary>
        public Decimal GetDiscTotal()
        {
            switch (TypeValueEnum)
            {
                case TypeValueEnum.Percentage:
                    // For example, DocTotal 2000 and DiscValue 10 give 2000 * 10 / 100 = 200.
                    DiscTotal = DocTotal * DiscValue / 100;
                    break;
                case TypeValueEnum.Value:
                    DiscTotal = DiscValue;
                    // Only for a record being added, DiscBalance becomes DiscValue times
                    // InstallmentId, with 0 treated as 1: DiscValue 50 with InstallmentId 3 gives
                    // 150.
                    if(StateRecord == eState.Adding) DiscBalance = DiscValue * (InstallmentId == 0 ? 1 : InstallmentId);
                    break;
            }

            return DiscTotal;
        }
        public bool IsDue()
        {
            // Compares with the full server date and time, unlike CheckIfDueDateIsSmallerNow,
            // which applies FirstHour.
            var sNow = DataBaseAdapter.GetServerDate();
            return DueDate < sNow;
        }
        public bool HasDiscountBalance()
        {
            // Zero and negative balances both count as no balance.
            return DiscBalance > Decimal.Zero;
        }

        public void SetNotDeducedByDiscount(Int32 discountGroupId)
        {
            // The group is loaded before DiscountGroupId is assigned; the second argument is the
            // localized label passed to GetByKey.
            var sDiscountGroup = Factory.DBContractOne.GetByKey<DiscountGroup>(discountGroupId, i18n("Grupo de Desconto"));
            DiscountGroupId = discountGroupId;
            NotDeduce = sDiscountGroup.NotDeduceBaseCalc;
        }
        public void SetDisableCollectionChangedEnable() => DisableCollectionChanged = true;
        public void SetDisableCollectionChangedNotEnable() => DisableCollectionChanged = false;

        public struct Definition
        {
            /// <summary>
            /// The table name is built from "ContractDiscount", not from the class name.
            /// </summary>
            public static readonly String TableName = Prefix.DefaultTableName("ContractDiscount");
        }
        public struct FieldsName
        {
            /// <summary>
            /// These are the column keys for the fields above, and DiscValue is also the name used
            /// in PropertyChangedNotify and the property-change filter.
            /// </summary>
            public static readonly String Id = "Id";
            public static readonly String ContractId = "ContractId";
            public static readonly String DiscountGroupId = "DiscountGroupId";
            public static readonly String Description = "Description";
            public static readonly String TypeValueId = "TypeValueId";
            public static readonly String InstallmentId = "InstallmentId";
            public static readonly String DiscValue = "DiscValue";
            public static readonly String DocTotal = "DocTotal";
            public static readonly String DiscTotal = "DiscTotal";
            public static readonly String NotDeduce = "NotDeduce";
            public static readonly String DiscBalance = "DiscBalance";
            public static readonly String DueDate = "DueDate";
            public static readonly String Manual = "Manual";
        }
        public struct FieldsDescription
        {
            /// <summary>
            /// Each label passes through i18n once, when the struct's static fields are
            /// initialized.
            /// </summary>
            public static readonly String Id = i18n("Código");
            public static readonly String ContractId = i18n("ID do Contrato");
            public static readonly String DiscountGroupId = i18n("Grupo");
            public static readonly String Description = i18n("Descrição");
            public static readonly String TypeValueId = i18n("Tipo do Desconto");
            public static readonly String InstallmentId = i18n("Número da Parcela");
            public static readonly String DiscValue = i18n("Valor");
            public static readonly String DocTotal = i18n("Total do Contrato");
            public static readonly String DiscTotal = i18n("Desconto Total");
            public static readonly String NotDeduce = i18n("Não Deduzir na Base de Cálculo");
            public static readonly String DiscBalance = i18n("Saldo do Desconto");
            public static readonly String DueDate = i18n("Data de Vencimento");
            public static readonly String Manual = i18n("Manual");
        }
    }
}
