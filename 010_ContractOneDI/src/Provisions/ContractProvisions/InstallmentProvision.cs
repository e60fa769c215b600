/*
 * Holds one contract installment provision as a table row. Each column is a TableAdapterField
 * built from a column name in FieldsName, a localized caption in FieldsDescription and a DbType,
 * and each public property reads and writes its field through typed getters and the Value setter.
 * Enum-typed properties cast to and from the integer columns, so the stored value is always the
 * plain int. The predicate methods combine these columns to classify how the provision is
 * distributed and how it is billed, and IsCalculationScript needs both calculation billing and a
 * user-defined calculation type. Distributions, the selection and validation flags and the
 * calculation script are plain auto-properties with no TableAdapterField behind them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Obberel.DI;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;

namespace ContractOne.DI.Provisions.ContractProvisions
{
    /// <summary>
    /// Implements IDocumentTotalToAllow so code that only needs an amount can take this provision
    /// and read DocTotal through GetDocTotalToAllow.
    /// </summary>
    public class InstallmentProvision : TableAdapter, IDocumentTotalToAllow
    {
        #region Override TableAdapter Methods
        /// <summary>
        /// Create has an empty body, so calling it on this adapter performs no work defined in this
        /// class.
        /// </summary>
        public override void Create()
        {
        }
        #endregion

        #region TableAdapter Fields
        /// <summary>
        /// Every field below is an instance member initialized inline, so each InstallmentProvision
        /// gets its own set, and constructing the first instance also initializes FieldsName and
        /// FieldsDescription, whose static members supply the name and caption.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(
            FieldsName.Id, FieldsDescription.Id, DbType.Int32);

        private readonly TableAdapterField m_CompanyId = new TableAdapterField(
            FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);

        private readonly TableAdapterField m_ContractId = new TableAdapterField(
            FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);

        private readonly TableAdapterField m_ClassificationId = new TableAdapterField(
            FieldsName.ClassificationId, FieldsDescription.ClassificationId, DbType.Int32);

        /// <summary>
        /// Holds the integer form of ClassificationProvisionTypeEnum, which the
        /// IsClassificationProvision predicates compare against.
        /// </summary>
        private readonly TableAdapterField m_ClassificationProvisionType = new TableAdapterField(
            FieldsName.ClassificationProvisionType, FieldsDescription.ClassificationProvisionType, DbType.Int32);

        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(
            FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);

        private readonly TableAdapterField m_ItemCode = new TableAdapterField(
            FieldsName.ItemCode, FieldsDescription.ItemCode, DbType.String);

        private readonly TableAdapterField m_ItemName = new TableAdapterField(
            FieldsName.ItemName, FieldsDescription.ItemName, DbType.String);

        private readonly TableAdapterField m_CardCode = new TableAdapterField(
            FieldsName.CardCode, FieldsDescription.CardCode, DbType.String);

        private readonly TableAdapterField m_CardName = new TableAdapterField(
            FieldsName.CardName, FieldsDescription.CardName, DbType.String);

        /// <summary>
        /// Integer column behind BillingTypeEnum, which IsBillingByCalculation and
        /// IsCalculationScript check.
        /// </summary>
        private readonly TableAdapterField m_BillingTypeId = new TableAdapterField(
            FieldsName.BillingTypeId, FieldsDescription.BillingTypeId, DbType.Int32);

        private readonly TableAdapterField m_RecurrenceType = new TableAdapterField(
            FieldsName.RecurrenceType, FieldsDescription.RecurrenceType, DbType.Int32);

        private readonly TableAdapterField m_Sequence = new TableAdapterField(
            FieldsName.Sequence, FieldsDescription.Sequence, DbType.Int32);

        private readonly TableAdapterField m_DueDate = new TableAdapterField(
            FieldsName.DueDate, FieldsDescription.DueDate, DbType.DateTime);

        private readonly TableAdapterField m_InstallmentStatusId = new TableAdapterField(
            FieldsName.InstallmentStatusId, FieldsDescription.InstallmentStatusId, DbType.Int32);

        /// <summary>
        /// Decimal amount returned both by DocTotal and by GetDocTotalToAllow.
        /// </summary>
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(
            FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);

        private readonly TableAdapterField m_DateBilling = new TableAdapterField(
            FieldsName.DateBilling, FieldsDescription.DateBilling, DbType.DateTime);

        private readonly TableAdapterField m_SourceId = new TableAdapterField(
            FieldsName.SourceId, FieldsDescription.SourceId, DbType.Int32);

        private readonly TableAdapterField m_PrjCode = new TableAdapterField(
            FieldsName.PrjCode, FieldsDescription.PrjCode, DbType.String);

        private readonly TableAdapterField m_Currency = new TableAdapterField(
            FieldsName.Currency, FieldsDescription.Currency, DbType.String);

        private readonly TableAdapterField m_PaymentMethod = new TableAdapterField(
            FieldsName.PaymentMethod, FieldsDescription.PaymentMethod, DbType.String);

        private readonly TableAdapterField m_BusinessPlaceId = new TableAdapterField(
            FieldsName.BusinessPlaceId, FieldsDescription.BusinessPlaceId, DbType.Int32);

        private readonly TableAdapterField m_UseMarketingDocNumbering = new TableAdapterField(
            FieldsName.UseMarketingDocNumbering, FieldsDescription.UseMarketingDocNumbering, DbType.Boolean);

        /// <summary>
        /// Passed to CalculationType.IsFromSystem to decide whether the calculation type counts as
        /// user-defined.
        /// </summary>
        private readonly TableAdapterField m_CalculationTypeId = new TableAdapterField(
            FieldsName.CalculationTypeId, FieldsDescription.CalculationTypeId, DbType.Int32);

        /// <summary>
        /// Uses DbType.Date, unlike the other date columns here, which use DbType.DateTime.
        /// </summary>
        private readonly TableAdapterField m_DueDateBase = new TableAdapterField(
            FieldsName.DueDateBase, FieldsDescription.DueDateBase, DbType.Date);

        private readonly TableAdapterField m_ReferenceDate = new TableAdapterField(
            FieldsName.ReferenceDate, FieldsDescription.ReferenceDate, DbType.DateTime);

        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField(
            FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime);

        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField(
            FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime);

        /// <summary>
        /// Expression and ExpressionFinal use a constructor overload that takes the integer 4000 in
        /// the position where the other fields pass a DbType.
        /// </summary>
        private readonly TableAdapterField m_Expression = new TableAdapterField(
            FieldsName.Expression, FieldsDescription.Expression, 4000);

        private readonly TableAdapterField m_ExpressionFinal = new TableAdapterField(
            FieldsName.ExpressionFinal, FieldsDescription.ExpressionFinal, 4000);
        #endregion

        #region Constructor
        /// <summary>
        /// Starts Distributions as an empty list, so a new provision can have entries added without
        /// a null check; the public setter can still replace it later.
        /// </summary>
        public InstallmentProvision()
            => Distributions = new List<BeneficiaryProvisionDistribution>();
        #endregion

        #region Properties List

        /// <summary>
        /// Distribution entries belonging to this provision; the list is an ordinary property
        /// rather than a TableAdapterField column.
        /// </summary>
        public List<BeneficiaryProvisionDistribution> Distributions { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Sel, IsNotValid and ErrorMessage are auto-properties with no backing TableAdapterField,
        /// so they hold values only on this object.
        /// </summary>
        public bool Sel { get; set; }

        public bool IsNotValid { get; set; }

        public string ErrorMessage { get; set; }

        public int Id
        {
            // Each column property follows this pattern: the getter converts the field's stored
            // value with the typed Get method, and the setter assigns Value directly.
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int CompanyId
        {
            get => m_CompanyId.GetInt32();
            set => m_CompanyId.Value = value;
        }

        public int ContractId
        {
            get => m_ContractId.GetInt32();
            set => m_ContractId.Value = value;
        }

        /// <summary>
        /// The setter is private, so code outside this class can only read this column; inside the
        /// class the enum property below writes through it.
        /// </summary>
        public int ClassificationProvisionType
        {
            get => m_ClassificationProvisionType.GetInt32();
            private set => m_ClassificationProvisionType.Value = value;
        }

        public ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum
        {
            // Casting an int to an enum in C# does not check that the value is a defined member,
            // so any stored number comes back as an enum value, including ones with no name.
            get => (ClassificationProvisionTypeEnum)ClassificationProvisionType;
            // Writes the enum's underlying integer through the private setter above, so the column
            // and the enum view never disagree.
            private set => ClassificationProvisionType = (int)value;
        }

        public int ClassificationId
        {
            get => m_ClassificationId.GetInt32();
            set => m_ClassificationId.Value = value;
        }

        public int ContractLineId
        {
            get => m_ContractLineId.GetInt32();
            set => m_ContractLineId.Value = value;
        }

        public string ItemCode
        {
            get => m_ItemCode.GetString();
            set => m_ItemCode.Value = value;
        }

        public string ItemName
        {
            get => m_ItemName.GetString();
            set => m_ItemName.Value = value;
        }

        public string CardCode
        {
            get => m_CardCode.GetString();
            set => m_CardCode.Value = value;
        }

        public string CardName
        {
            get => m_CardName.GetString();
            set => m_CardName.Value = value;
        }

        public int BillingTypeId
        {
            get => m_BillingTypeId.GetInt32();
            set => m_BillingTypeId.Value = value;
        }

        public BillingTypeEnum BillingTypeEnum
        {
            // Both directions are plain casts over BillingTypeId, so assigning BillingTypeEnum and
            // assigning BillingTypeId update the same field.
            get => (BillingTypeEnum)BillingTypeId;
            set => BillingTypeId = (int)value;
        }

        public int RecurrenceType
        {
            get => m_RecurrenceType.GetInt32();
            set => m_RecurrenceType.Value = value;
        }

        public RecurrenceTypeEnum RecurrenceTypeEnum
        {
            // Same cast pattern over RecurrenceType: reads convert the stored int, and writes
            // store the enum's underlying integer.
            get => (RecurrenceTypeEnum)RecurrenceType;
            set => RecurrenceType = (int)value;
        }

        public int Sequence
        {
            get => m_Sequence.GetInt32();
            set => m_Sequence.Value = value;
        }

        public DateTime DueDate
        {
            get => m_DueDate.GetDateTime();
            set => m_DueDate.Value = value;
        }

        public int InstallmentStatusId
        {
            get => m_InstallmentStatusId.GetInt32();
            set => m_InstallmentStatusId.Value = value;
        }

        /// <summary>
        /// The same decimal is returned by GetDocTotalToAllow, so changing this setter or field
        /// changes the amount seen through IDocumentTotalToAllow too.
        /// </summary>
        public decimal DocTotal
        {
            get => m_DocTotal.GetDecimal();
            set => m_DocTotal.Value = value;
        }

        public DateTime DateBilling
        {
            get => m_DateBilling.GetDateTime();
            set => m_DateBilling.Value = value;
        }

        public int SourceId
        {
            get => m_SourceId.GetInt32();
            set => m_SourceId.Value = value;
        }

        public string PrjCode
        {
            get => m_PrjCode.GetString();
            set => m_PrjCode.Value = value;
        }

        public string Currency
        {
            get => m_Currency.GetString();
            set => m_Currency.Value = value;
        }

        public string PaymentMethod
        {
            get => m_PaymentMethod.GetString();
            set => m_PaymentMethod.Value = value;
        }

        public int BusinessPlaceId
        {
            get => m_BusinessPlaceId.GetInt32();
            set => m_BusinessPlaceId.Value = value;
        }

        public bool UseMarketingDocNumbering
        {
            get => m_UseMarketingDocNumbering.GetBoolean();
            set => m_UseMarketingDocNumbering.Value = value;
        }

        public int CalculationTypeId
        {
            get => m_CalculationTypeId.GetInt32();
            set => m_CalculationTypeId.Value = value;
        }

        /// <summary>
        /// Read and written as DateTime even though the column is declared as DbType.Date.
        /// </summary>
        public DateTime DueDateBase
        {
            get => m_DueDateBase.GetDateTime();
            set => m_DueDateBase.Value = value;
        }

        public DateTime ReferenceDate
        {
            get => m_ReferenceDate.GetDateTime();
            set => m_ReferenceDate.Value = value;
        }

        public DateTime ReferenceDateInitial
        {
            get => m_ReferenceDateInitial.GetDateTime();
            set => m_ReferenceDateInitial.Value = value;
        }

        public DateTime ReferenceDateFinal
        {
            get => m_ReferenceDateFinal.GetDateTime();
            set => m_ReferenceDateFinal.Value = value;
        }

        public string Expression
        {
            get => m_Expression.GetString();
            set => m_Expression.Value = value;
        }

        public string ExpressionFinal
        {
            get => m_ExpressionFinal.GetString();
            set => m_ExpressionFinal.Value = value;
        }

        #endregion

        #region Billing Calculation Script

        /// <summary>
        /// Calculation script attached to this provision; like Distributions it is an auto-property
        /// and is not backed by a column.
        /// </summary>
        public BillingCalculationScript BillCalcSript { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Equals on the enum constant compares it with the value cast from the stored int, so this
        /// is true only when the column holds exactly None's underlying number.
        /// </summary>
        public bool IsClassificationProvisionNone()
            => ClassificationProvisionTypeEnum.None.Equals(ClassificationProvisionTypeEnum);

        /// <summary>
        /// True only when the stored classification integer equals Sprayed's underlying value; any
        /// other number, defined or not, gives false.
        /// </summary>
        public bool IsClassificationProvisionSprayed()
            => ClassificationProvisionTypeEnum.Sprayed.Equals(ClassificationProvisionTypeEnum);

        /// <summary>
        /// True only when the stored classification integer equals Centralized's underlying value.
        /// </summary>
        public bool IsClassificationProvisionCentralized()
            => ClassificationProvisionTypeEnum.Centralized.Equals(ClassificationProvisionTypeEnum);

        /// <summary>
        /// Compares the cast BillingTypeId with BillingTypeEnum.Calculation; IsCalculationScript
        /// depends on this check.
        /// </summary>
        public bool IsBillingByCalculation()
            => BillingTypeEnum.Calculation.Equals(BillingTypeEnum);

        /// <summary>
        /// Negates CalculationType.IsFromSystem, so any CalculationTypeId that helper does not
        /// report as a system type is treated as user-defined.
        /// </summary>
        public bool IsCalculationTypeByUser()
            => !CalculationType.IsFromSystem(CalculationTypeId);

        /// <summary>
        /// The &amp;&amp; short-circuits, so CalculationType.IsFromSystem is reached only when the
        /// billing type is Calculation; a provision with another billing type returns false at
        /// once, whatever its calculation type.
        /// </summary>
        public bool IsCalculationScript()
            => IsBillingByCalculation() && IsCalculationTypeByUser();

        #endregion

        #region IDocumentTotalToAllow
        /// <summary>
        /// Returns DocTotal unchanged, with no adjustment for distributions or status, as the
        /// amount exposed through IDocumentTotalToAllow.
        /// </summary>
        public decimal GetDocTotalToAllow()
            => DocTotal;
        #endregion

        #region Struct Fields

        /// <summary>
        /// Column names come from nameof, so each string equals its member name; for example
        /// FieldsName.DocTotal is "DocTotal", and renaming a member here changes the column name
        /// given to the matching field.
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// static readonly rather than const, so the values are set when the struct's static
            /// fields are initialized, before the instance fields above use them.
            /// </summary>
            public static readonly string Id = nameof(Id);
            public static readonly string CompanyId = nameof(CompanyId);
            public static readonly string ContractId = nameof(ContractId);
            public static readonly string ClassificationId = nameof(ClassificationId);
            public static readonly string ClassificationProvisionType = nameof(ClassificationProvisionType);
            public static readonly string UseMarketingDocNumbering = nameof(UseMarketingDocNumbering);
            public static readonly string ContractLineId = nameof(ContractLineId);
            public static readonly string ItemCode = nameof(ItemCode);
            public static readonly string ItemName = nameof(ItemName);
            public static readonly string CardCode = nameof(CardCode);
            public static readonly string CardName = nameof(CardName);
            public static readonly string BillingTypeId = nameof(BillingTypeId);
            public static readonly string RecurrenceType = nameof(RecurrenceType);
            public static readonly string Sequence = nameof(Sequence);
            public static readonly string DueDate = nameof(DueDate);
            public static readonly string InstallmentStatusId = nameof(InstallmentStatusId);
            public static readonly string DocTotal = nameof(DocTotal);
            public static readonly string DateBilling = nameof(DateBilling);
            public static readonly string SourceId = nameof(SourceId);
            public static readonly string PrjCode = nameof(PrjCode);
            public static readonly string Currency = nameof(Currency);
            public static readonly string PaymentMethod = nameof(PaymentMethod);
            public static readonly string BusinessPlaceId = nameof(BusinessPlaceId);
            public static readonly string CalculationTypeId = nameof(CalculationTypeId);
            public static readonly string DueDateBase = nameof(DueDateBase);
            public static readonly string ReferenceDate = nameof(ReferenceDate);
            public static readonly string ReferenceDateInitial = nameof(ReferenceDateInitial);
            public static readonly string ReferenceDateFinal = nameof(ReferenceDateFinal);
            public static readonly string Expression = nameof(Expression);
            public static readonly string ExpressionFinal = nameof(ExpressionFinal);
        }

        #endregion

        #region Struct Fields Description

        /// <summary>
        /// Each caption goes through LanguageExtension.i18n once, when these static fields are
        /// initialized, so the text reflects the language in effect on first use of the struct, not
        /// at later reads.
        /// </summary>
        public struct FieldsDescription
        {
            /// <summary>
            /// Members match FieldsName by name, and each TableAdapterField above pairs the two
            /// entries of the same name with its DbType.
            /// </summary>
            public static readonly string Id = LanguageExtension.i18n("Nº");
            public static readonly string CompanyId = LanguageExtension.i18n("Empresa");
            public static readonly string ContractId = LanguageExtension.i18n("Contrato");
            public static readonly string ClassificationId = LanguageExtension.i18n("Classificação");
            public static readonly string ClassificationProvisionType = LanguageExtension.i18n("Tipo de Provisionamento (Distribuição)");
            public static readonly string UseMarketingDocNumbering = LanguageExtension.i18n("Utilizar Numeração Doc. Marketing");
            public static readonly string ContractLineId = LanguageExtension.i18n("Cód. Linha do Contrato");
            public static readonly string ItemCode = LanguageExtension.i18n("Nº do Item");
            public static readonly string ItemName = LanguageExtension.i18n("Descrição");
            public static readonly string CardCode = LanguageExtension.i18n("Parceiro");
            public static readonly string CardName = LanguageExtension.i18n("Nome do Parceiro");
            public static readonly string BillingTypeId = LanguageExtension.i18n("Tipo do faturamento");
            public static readonly string RecurrenceType = LanguageExtension.i18n("Recorrência");
            public static readonly string Sequence = LanguageExtension.i18n("Parcela");
            public static readonly string DueDate = LanguageExtension.i18n("Vencimento");
            public static readonly string InstallmentStatusId = LanguageExtension.i18n("Status");
            public static readonly string DocTotal = LanguageExtension.i18n("Total da parcela");
            public static readonly string DateBilling = LanguageExtension.i18n("Data do Faturamento");
            public static readonly string SourceId = LanguageExtension.i18n("Origem");
            public static readonly string PrjCode = LanguageExtension.i18n("Projeto");
            public static readonly string Currency = LanguageExtension.i18n("Moeda");
            public static readonly string PaymentMethod = LanguageExtension.i18n("Forma de Pagamento");
            public static readonly string BusinessPlaceId = LanguageExtension.i18n("Código da Filial");
            public static readonly string CalculationTypeId = LanguageExtension.i18n("Tipo de Cálculo");
            public static readonly string DueDateBase = LanguageExtension.i18n("Vencimento Base");
            public static readonly string ReferenceDate = LanguageExtension.i18n("Referência");
            public static readonly string ReferenceDateInitial = LanguageExtension.i18n("Referência Inicial");
            public static readonly string ReferenceDateFinal = LanguageExtension.i18n("Referência Final");
            public static readonly string Expression = LanguageExtension.i18n("Expressão");
            public static readonly string ExpressionFinal = LanguageExtension.i18n("Expressão Final");
        }

        #endregion
    }
}
