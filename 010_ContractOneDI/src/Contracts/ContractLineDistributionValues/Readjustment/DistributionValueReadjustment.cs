/*
 * Represents one readjustment row for a contract line's distribution value as a TableAdapter
 * record. Each column is a private TableAdapterField, and each public property reads or writes
 * that field's Value. Integer code columns also get enum-typed wrappers that cast both ways, and
 * boolean flags built on those wrappers let the readjustment service keep only the rows it can
 * process. After the rows are loaded, the service fills the suggested and readjustment columns and
 * NewBirthdayDate. It later reads ReferenceValue and ReadjustmentPercent to recompute either the
 * value or the percentage when one of them is edited.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using Obberel.DI;
using Obberel.Framework;
using System;

namespace ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment
{
    public class DistributionValueReadjustment : TableAdapter
    {
        /// <summary>
        /// Each field pairs a column name from FieldsName with a display label from
        /// FieldsDescription and a DbType. The property that wraps a field is the only public way
        /// to reach it, so renaming a column means changing its FieldsName entry.
        /// </summary>
        private readonly TableAdapterField m_DistributionValueId = new TableAdapterField(FieldsName.DistributionValueId, FieldsDescription.DistributionValueId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, System.Data.DbType.Int32);
        /// <summary>
        /// UndertakingId is the numeric key, while UndertakingCode and UndertakingName below are
        /// separate text columns. This class never derives one from another.
        /// </summary>
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, System.Data.DbType.Int32);
        /// <summary>
        /// DistributionReleaseTypeId and ReleaseTypeName are stored as independent columns, and
        /// nothing here keeps them consistent.
        /// </summary>
        private readonly TableAdapterField m_DistributionReleaseTypeId = new TableAdapterField(FieldsName.DistributionReleaseTypeId, FieldsDescription.DistributionReleaseTypeId, System.Data.DbType.Int32);
        /// <summary>
        /// ReferenceValue is the only column declared with a precision and scale (18, 2). It is the
        /// base amount the service multiplies by the readjustment factor, and the service drops
        /// rows whose value is zero or less.
        /// </summary>
        private readonly TableAdapterField m_ReferenceValue = new TableAdapterField(FieldsName.ReferenceValue, FieldsDescription.ReferenceValue, System.Data.DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_AlternateNumber = new TableAdapterField(FieldsName.AlternateNumber, FieldsDescription.AlternateNumber, System.Data.DbType.String);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, System.Data.DbType.String);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, System.Data.DbType.String);
        /// <summary>
        /// Status and type are stored as integer codes. ContractStatusEnum and ContractTypeEnum
        /// below cast them, and IsContractActive and IsContractProvider compare against them.
        /// </summary>
        private readonly TableAdapterField m_ContractStatusId = new TableAdapterField(FieldsName.ContractStatusId, FieldsDescription.ContractStatusId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ContractTypeId = new TableAdapterField(FieldsName.ContractTypeId, FieldsDescription.ContractTypeId, System.Data.DbType.Int32);
        /// <summary>
        /// FinancialIndexId, together with DueDateBase and BirthdayDate, is what the service passes
        /// to the quotation lookup whose results are compounded into the suggested percentage.
        /// </summary>
        private readonly TableAdapterField m_FinancialIndexId = new TableAdapterField(FieldsName.FinancialIndexId, FieldsDescription.FinancialIndexId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_DueDateBase = new TableAdapterField(FieldsName.DueDateBase, FieldsDescription.DueDateBase, System.Data.DbType.DateTime);
        /// <summary>
        /// BirthdayDate is declared as DbType.Date, while DueDateBase and NewBirthdayDate use
        /// DbType.DateTime, although all three properties expose System.DateTime.
        /// </summary>
        private readonly TableAdapterField m_BirthdayDate = new TableAdapterField(FieldsName.BirthdayDate, FieldsDescription.BirthdayDate, System.Data.DbType.Date);
        private readonly TableAdapterField m_FinancialIndexName = new TableAdapterField(FieldsName.FinancialIndexName, FieldsDescription.FinancialIndexName, System.Data.DbType.String);
        /// <summary>
        /// BillingType is read by BillingTypeEnum and IsBillingCalculation; only the Calculation
        /// billing type lets a row through the service filter.
        /// </summary>
        private readonly TableAdapterField m_BillingType = new TableAdapterField(FieldsName.BillingType, FieldsDescription.BillingType, System.Data.DbType.Int32);
        /// <summary>
        /// DisagreedStatusId feeds IsNotDisagreementTotal, where only the Total status excludes a
        /// row.
        /// </summary>
        private readonly TableAdapterField m_DisagreedStatusId = new TableAdapterField(FieldsName.DisagreedStatusId, FieldsDescription.DisagreedStatusId, System.Data.DbType.Int32);
        /// <summary>
        /// CalculationTypeId and ClassificationProvisionType feed IsCalculationDistributionInvestor
        /// and IsClassificationProvisionCentralizedOrSprayed respectively.
        /// </summary>
        private readonly TableAdapterField m_CalculationTypeId = new TableAdapterField(FieldsName.CalculationTypeId, FieldsDescription.CalculationTypeId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ClassificationProvisionType = new TableAdapterField(FieldsName.ClassificationProvisionType, FieldsDescription.ClassificationProvisionType, System.Data.DbType.Int32);
        private readonly TableAdapterField m_UndertakingCode = new TableAdapterField(FieldsName.UndertakingCode, FieldsDescription.UndertakingCode, System.Data.DbType.String);
        private readonly TableAdapterField m_UndertakingName = new TableAdapterField(FieldsName.UndertakingName, FieldsDescription.UndertakingName, System.Data.DbType.String);
        private readonly TableAdapterField m_ReleaseTypeName = new TableAdapterField(FieldsName.ReleaseTypeName, FieldsDescription.ReleaseTypeName, System.Data.DbType.String);
        /// <summary>
        /// ValueOrigin is compared against ReleaseValueOriginEnum.Contract, so only contract-origin
        /// values pass the service filter.
        /// </summary>
        private readonly TableAdapterField m_ValueOrigin = new TableAdapterField(FieldsName.ValueOrigin, FieldsDescription.ValueOrigin, System.Data.DbType.Int32);
        /// <summary>
        /// SuggestedPercentage and SuggestedReadJustment hold the computed proposal.
        /// ReadjustmentPercent and ReadjustmentValue first receive the same numbers, but only they
        /// are rewritten when the percent or value is edited, so the suggested pair keeps the
        /// original proposal.
        /// </summary>
        private readonly TableAdapterField m_SuggestedPercentage = new TableAdapterField(FieldsName.SuggestedPercentage, FieldsDescription.SuggestedPercentage, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_SuggestedReadJustment = new TableAdapterField(FieldsName.SuggestedReadJustment, FieldsDescription.SuggestedReadJustment, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_ReadjustmentPercent = new TableAdapterField(FieldsName.ReadjustmentPercent, FieldsDescription.ReadjustmentPercent, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_ReadjustmentValue = new TableAdapterField(FieldsName.ReadjustmentValue, FieldsDescription.ReadjustmentValue, System.Data.DbType.Decimal);
        /// <summary>
        /// NewBirthdayDate is not derived from BirthdayDate. The service sets it from the date
        /// helper repository's GetServerDate.
        /// </summary>
        private readonly TableAdapterField m_NewBirthdayDate = new TableAdapterField(FieldsName.NewBirthdayDate, FieldsDescription.NewBirthdayDate, System.Data.DbType.DateTime);

        /// <summary>
        /// Column names used by the TableAdapterField declarations above. Each value is identical
        /// to the name of the property that wraps it.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string DistributionValueId = "DistributionValueId";
            public static readonly string ContractId = "ContractId";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string DistributionReleaseTypeId = "DistributionReleaseTypeId";
            public static readonly string ReferenceValue = "ReferenceValue";
            public static readonly string AlternateNumber = "AlternateNumber";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string ContractStatusId = "ContractStatusId";
            public static readonly string ContractTypeId = "ContractTypeId";
            public static readonly string FinancialIndexId = "FinancialIndexId";
            public static readonly string DueDateBase = "DueDateBase";
            public static readonly string BirthdayDate = "BirthdayDate";
            public static readonly string FinancialIndexName = "FinancialIndexName";
            public static readonly string BillingType = "BillingType";
            public static readonly string DisagreedStatusId = "DisagreedStatusId";
            public static readonly string CalculationTypeId = "CalculationTypeId";
            public static readonly string ClassificationProvisionType = "ClassificationProvisionType";
            public static readonly string UndertakingCode = "UndertakingCode";
            public static readonly string UndertakingName = "UndertakingName";
            public static readonly string ReleaseTypeName = "ReleaseTypeName";
            public static readonly string ValueOrigin = "ValueOrigin";
            public static readonly string SuggestedPercentage = "SuggestedPercentage";
            public static readonly string SuggestedReadJustment = "SuggestedReadJustment";
            public static readonly string ReadjustmentPercent = "ReadjustmentPercent";
            public static readonly string ReadjustmentValue = "ReadjustmentValue";
            public static readonly string NewBirthdayDate = "NewBirthdayDate";
        }

        /// <summary>
        /// Display labels for each column, passed through LanguageExtension.i18n. Because they are
        /// static readonly, each label is computed once when the struct is first used and is not
        /// recomputed afterwards.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string DistributionValueId = LanguageExtension.i18n("Cód. Valor Distribuição");
            public static readonly string ContractId = LanguageExtension.i18n("Cód. Contrato");
            public static readonly string ContractLineId = LanguageExtension.i18n("Cód. Linha");
            public static readonly string UndertakingId = LanguageExtension.i18n("Empreendimento");
            public static readonly string DistributionReleaseTypeId = LanguageExtension.i18n("Cód. Tipo de Lançamento");
            public static readonly string ReferenceValue = LanguageExtension.i18n("Valor Referência");
            public static readonly string AlternateNumber = LanguageExtension.i18n("Nº Alternativo");
            public static readonly string CardCode = LanguageExtension.i18n("Parceiro");
            public static readonly string CardName = LanguageExtension.i18n("Nome do Parceiro");
            public static readonly string ContractStatusId = LanguageExtension.i18n("Status");
            public static readonly string ContractTypeId = LanguageExtension.i18n("Tipo de Contrato");
            public static readonly string FinancialIndexId = LanguageExtension.i18n("Cód. Índice Financeiro");
            public static readonly string DueDateBase = LanguageExtension.i18n("Vencimento Base");
            public static readonly string BirthdayDate = LanguageExtension.i18n("Aniversário da linha");
            public static readonly string FinancialIndexName = LanguageExtension.i18n("Índice Financeiro");
            public static readonly string BillingType = LanguageExtension.i18n("Faturamento");
            public static readonly string DisagreedStatusId = LanguageExtension.i18n("Distratado");
            public static readonly string CalculationTypeId = LanguageExtension.i18n("Tipo de Cálculo");
            public static readonly string ClassificationProvisionType = LanguageExtension.i18n("Tipo de Provisionamento (Distribuição)");
            public static readonly string UndertakingCode = LanguageExtension.i18n("Cód. Empreendimento");
            public static readonly string UndertakingName = LanguageExtension.i18n("Nome Empreendimento");
            public static readonly string ReleaseTypeName = LanguageExtension.i18n("Tipo de Lançamento");
            public static readonly string ValueOrigin = LanguageExtension.i18n("Origem do Valor");
            public static readonly string SuggestedPercentage = LanguageExtension.i18n("% Sugerido");
            public static readonly string SuggestedReadJustment = LanguageExtension.i18n("Reajuste Sugerido");
            public static readonly string ReadjustmentPercent = LanguageExtension.i18n("% de Reajuste");
            public static readonly string ReadjustmentValue = LanguageExtension.i18n("Valor de Reajuste");
            public static readonly string NewBirthdayDate = LanguageExtension.i18n("Novo Aniversário");
        }


        public DistributionValueReadjustment() : base()
        {
        }

        /// <summary>
        /// Create is overridden with an empty body, so calling it does nothing for this row type.
        /// </summary>
        public override void Create()
        {
        }

        /// <summary>
        /// Each plain property reads through the field's typed getter and writes by assigning Value
        /// directly. The setter does no validation or range check.
        /// </summary>
        public int DistributionValueId { get => m_DistributionValueId.GetInt32(); set => m_DistributionValueId.Value = value; }
        public int ContractId { get => m_ContractId.GetInt32(); set => m_ContractId.Value = value; }
        public int ContractLineId { get => m_ContractLineId.GetInt32(); set => m_ContractLineId.Value = value; }
        public int UndertakingId { get => m_UndertakingId.GetInt32(); set => m_UndertakingId.Value = value; }
        public int DistributionReleaseTypeId { get => m_DistributionReleaseTypeId.GetInt32(); set => m_DistributionReleaseTypeId.Value = value; }
        public decimal ReferenceValue { get => m_ReferenceValue.GetDecimal(); set => m_ReferenceValue.Value = value; }
        /// <summary>
        /// The nullable annotations differ between AlternateNumber, CardName and CardCode, yet all
        /// three read through the same GetString call.
        /// </summary>
        public string? AlternateNumber { get => m_AlternateNumber.GetString(); set => m_AlternateNumber.Value = value; }
        public string CardCode { get => m_CardCode.GetString(); set => m_CardCode.Value = value; }
        public string? CardName { get => m_CardName.GetString(); set => m_CardName.Value = value; }
        public int ContractStatusId { get => m_ContractStatusId.GetInt32(); set => m_ContractStatusId.Value = value; }
        /// <summary>
        /// Enum wrappers cast the stored integer directly, so a code with no matching enum member
        /// still casts without error and fails every Is comparison below. The setter converts back
        /// through the To&lt;int&gt; extension.
        /// </summary>
        public ContractStatusEnum ContractStatusEnum { get => (ContractStatusEnum)ContractStatusId; set => ContractStatusId = value.To<int>(); }
        public int ContractTypeId { get => m_ContractTypeId.GetInt32(); set => m_ContractTypeId.Value = value; }
        public ContractTypeEnum ContractTypeEnum { get => (ContractTypeEnum)ContractTypeId; set => ContractTypeId = value.To<int>(); }
        public int FinancialIndexId { get => m_FinancialIndexId.GetInt32(); set => m_FinancialIndexId.Value = value; }

        /// <summary>
        /// DueDateBase and BirthdayDate are passed, in that order, with FinancialIndexId to the
        /// quotation service that supplies the index rates for the suggested percentage.
        /// </summary>
        public DateTime DueDateBase
        {
            get
            {
                return m_DueDateBase.GetDateTime();
            }
            set
            {
                m_DueDateBase.Value = value;
            }
        }
        public DateTime BirthdayDate { get => m_BirthdayDate.GetDateTime(); set => m_BirthdayDate.Value = value; }
        public string FinancialIndexName { get => m_FinancialIndexName.GetString(); set => m_FinancialIndexName.Value = value; }

        public int BillingType { get => m_BillingType.GetInt32(); set => m_BillingType.Value = value; }
        /// <summary>
        /// Unlike the other wrappers, the getter reads the field directly and the setter uses a
        /// plain cast, but the result is the same as going through BillingType.
        /// </summary>
        public BillingTypeEnum BillingTypeEnum { get => (BillingTypeEnum)m_BillingType.GetInt32(); set => BillingType = (int)value; }

        public int DisagreedStatusId { get => m_DisagreedStatusId.GetInt32(); set => m_DisagreedStatusId.Value = value; }
        public DisagreementContractTypeEnum DisagreedStatusEnum { get => (DisagreementContractTypeEnum)DisagreedStatusId; set => DisagreedStatusId = value.To<int>(); }

        public int CalculationTypeId { get => m_CalculationTypeId.GetInt32(); set => m_CalculationTypeId.Value = value; }
        public CalculationTypeEnum CalculationTypeEnum { get => (CalculationTypeEnum)CalculationTypeId; set => CalculationTypeId = (int)value; }
        public int ClassificationProvisionType { get => m_ClassificationProvisionType.GetInt32(); set => m_ClassificationProvisionType.Value = value; }
        /// <summary>
        /// Casts ClassificationProvisionType both ways with a plain cast; read by
        /// IsClassificationProvisionCentralizedOrSprayed.
        /// </summary>
        public ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum { get => (ClassificationProvisionTypeEnum)this.ClassificationProvisionType; set => this.ClassificationProvisionType = (int)value; }
        public string UndertakingCode { get => m_UndertakingCode.GetString(); set => m_UndertakingCode.Value = value; }
        public string UndertakingName { get => m_UndertakingName.GetString(); set => m_UndertakingName.Value = value; }
        public string ReleaseTypeName { get => m_ReleaseTypeName.GetString(); set => m_ReleaseTypeName.Value = value; }
        public int ValueOrigin { get => m_ValueOrigin.GetInt32(); set => m_ValueOrigin.Value = value; }
        /// <summary>
        /// Casts ValueOrigin both ways with a plain cast; read by IsValueOriginContract.
        /// </summary>
        public ReleaseValueOriginEnum ValueOriginEnum { get => (ReleaseValueOriginEnum)ValueOrigin; set => ValueOrigin = (int)value; }
        public decimal SuggestedPercentage { get => m_SuggestedPercentage.GetDecimal(); set => m_SuggestedPercentage.Value = value; }
        public decimal SuggestedReadJustment { get => m_SuggestedReadJustment.GetDecimal(); set => m_SuggestedReadJustment.Value = value; }
        public decimal ReadjustmentPercent { get => m_ReadjustmentPercent.GetDecimal(); set => m_ReadjustmentPercent.Value = value; }
        public decimal ReadjustmentValue { get => m_ReadjustmentValue.GetDecimal(); set => m_ReadjustmentValue.Value = value; }
        public DateTime NewBirthdayDate { get => m_NewBirthdayDate.GetDateTime(); set => m_NewBirthdayDate.Value = value; }

        /// <summary>
        /// These flags are the row-level conditions the service's GetReadjustments combines with
        /// ReferenceValue &gt; 0, and a row is kept only when every one is true.
        /// </summary>
        public bool IsContractActive => Contracts.ContractStatusEnum.Active.Equals(ContractStatusEnum);
        public bool IsContractProvider => Contracts.ContractTypeEnum.Provider.Equals(ContractTypeEnum);
        public bool IsBillingCalculation => BillingTypeEnum.Calculation.Equals(this.BillingTypeEnum);
        public bool IsCalculationDistributionInvestor => CalculationTypeEnum.DistributionInvestor.Equals(this.CalculationTypeEnum);
        public bool IsValueOriginContract => ReleaseValueOriginEnum.Contract.Equals(this.ValueOriginEnum);
        /// <summary>
        /// True for either the Centralized or the Sprayed provisioning type. Any other code,
        /// including one outside the enum, makes it false.
        /// </summary>
        public bool IsClassificationProvisionCentralizedOrSprayed => Contracts.ClassificationProvisionTypeEnum.Centralized.Equals(this.ClassificationProvisionTypeEnum) || Contracts.ClassificationProvisionTypeEnum.Sprayed.Equals(this.ClassificationProvisionTypeEnum);
        /// <summary>
        /// This is a negated test, true for every disagreement status other than Total, including
        /// codes with no enum member, so only Total excludes a row.
        /// </summary>
        public bool IsNotDisagreementTotal => DisagreementContractTypeEnum.Total.Equals(this.DisagreedStatusEnum) is false;
    }
}
