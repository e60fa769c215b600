/*
 * Holds one beneficiary distribution row as typed fields: each public property reads its value
 * from a private TableAdapterField through a typed getter (GetInt32, GetDecimal, GetString,
 * GetBoolean, GetDateTime) and writes by assigning that field's Value. Every field is built from a
 * column key in FieldsName and a localized label in FieldsDescription. Numeric, boolean and date
 * fields also get a DbType, some decimal ones with an added 18 and 6, and string fields get an
 * integer instead of a DbType. Enum-typed properties are casts over integer columns, so both views
 * share one stored value. CalcDocTotal derives DocTotal from the owner value and the beneficiary
 * percentage, ValidDistributionPrct rejects a zero distribution percentage, and small predicates
 * test the enum views.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions
{
    /// <summary>
    /// Row adapter for one distribution line that ties a contract, an undertaking, a product, an
    /// owner and a beneficiary together with their percentages, values and bank details, each
    /// property backed by its own TableAdapterField.
    /// </summary>
    public class BeneficiaryProvisionDistribution : TableAdapter
    {
        /// <summary>
        /// The override has an empty body, so this adapter adds no setup of its own when Create is
        /// called; all of its fields are built by their initializers when the object is
        /// constructed.
        /// </summary>
        public override void Create()
        {
        }

        /// <summary>
        /// Every property below follows this pattern: the getter converts the backing field with
        /// the matching typed getter and the setter stores the value in that field's Value, so the
        /// property holds no state of its own.
        /// </summary>
        public int ContractId { get { return this.m_ContractId.GetInt32(); } set { this.m_ContractId.Value = value; } }
        public int ClassificationId { get { return this.m_ClassificationId.GetInt32(); } set { this.m_ClassificationId.Value = value; } }
        public int ClassificationProvisionType { get { return this.m_ClassificationProvisionType.GetInt32(); } set { this.m_ClassificationProvisionType.Value = value; } }
        /// <summary>
        /// Enum view over the same integer column: the getter casts ClassificationProvisionType
        /// with no range check, so a stored integer with no named member comes back as an unnamed
        /// enum value, and the setter writes back through ClassificationProvisionType, so both
        /// properties always agree.
        /// </summary>
        public ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum { get { return (ClassificationProvisionTypeEnum)ClassificationProvisionType; } set { ClassificationProvisionType = (int)value; } }
        public int CondominiumIndexTypeId { get { return this.m_CondominiumIndexTypeId.GetInt32(); } set { this.m_CondominiumIndexTypeId.Value = value; } }
        /// <summary>
        /// Same cast-based view as ClassificationProvisionTypeEnum, sharing
        /// m_CondominiumIndexTypeId with CondominiumIndexTypeId; setting either property changes
        /// what the other returns.
        /// </summary>
        public CondominiumIndexTypeEnum CondominiumIndexTypeEnum { get { return (CondominiumIndexTypeEnum)CondominiumIndexTypeId; } set { CondominiumIndexTypeId = (int)value; } }
        /// <summary>
        /// Backed by a DbType.Boolean field and read with GetBoolean.
        /// </summary>
        public bool UseMarketingDocNumbering { get { return this.m_UseMarketingDocNumbering.GetBoolean(); } set { this.m_UseMarketingDocNumbering.Value = value; } }
        public int BusinessPlaceId { get { return this.m_BusinessPlaceId.GetInt32(); } set { this.m_BusinessPlaceId.Value = value; } }
        public string BusinessPlaceName { get { return this.m_BusinessPlaceName.GetString(); } set { this.m_BusinessPlaceName.Value = value; } }
        public int UndertakingId { get { return this.m_UndertakingId.GetInt32(); } set { this.m_UndertakingId.Value = value; } }
        public string UndertakingCode { get { return this.m_UndertakingCode.GetString(); } set { this.m_UndertakingCode.Value = value; } }
        public string UndertakingName { get { return this.m_UndertakingName.GetString(); } set { this.m_UndertakingName.Value = value; } }
        /// <summary>
        /// ValidDistributionPrct reads this value and throws when it is exactly zero.
        /// </summary>
        public decimal DistributionPrct { get { return this.m_DistributionPrct.GetDecimal(); } set { this.m_DistributionPrct.Value = value; } }
        public decimal DistributionValue { get { return this.m_DistributionValue.GetDecimal(); } set { this.m_DistributionValue.Value = value; } }
        /// <summary>
        /// WeightSum, WeightValue and Weight are the fields declared with the extra 18 and 6
        /// arguments, unlike the plain decimal fields such as DistributionPrct.
        /// </summary>
        public decimal WeightSum { get { return this.m_WeightSum.GetDecimal(); } set { this.m_WeightSum.Value = value; } }
        public decimal WeightValue { get { return this.m_WeightValue.GetDecimal(); } set { this.m_WeightValue.Value = value; } }
        public int ProductId { get { return this.m_ProductId.GetInt32(); } set { this.m_ProductId.Value = value; } }
        public string ProductCode { get { return this.m_ProductCode.GetString(); } set { this.m_ProductCode.Value = value; } }
        public string ProductName { get { return this.m_ProductName.GetString(); } set { this.m_ProductName.Value = value; } }
        /// <summary>
        /// Declared here between ProductName and Weight, while its backing field is declared after
        /// CondominiumFee; property order and field order are independent.
        /// </summary>
        public decimal BaseValue { get { return this.m_BaseValue.GetDecimal(); } set { this.m_BaseValue.Value = value; } }
        public decimal Weight { get { return this.m_Weight.GetDecimal(); } set { this.m_Weight.Value = value; } }
        public decimal CommonCharges { get { return this.m_CommonCharges.GetDecimal(); } set { this.m_CommonCharges.Value = value; } }
        public decimal CondominiumFee { get { return this.m_CondominiumFee.GetDecimal(); } set { this.m_CondominiumFee.Value = value; } }
        public decimal TransferValue { get { return this.m_TransferValue.GetDecimal(); } set { this.m_TransferValue.Value = value; } }
        public int PeriodId { get { return this.m_PeriodId.GetInt32(); } set { this.m_PeriodId.Value = value; } }
        /// <summary>
        /// The two effective dates are separate DateTime fields; nothing in this class compares
        /// them or checks their order.
        /// </summary>
        public DateTime EffectiveDateInitial { get { return this.m_EffectiveDateInitial.GetDateTime(); } set { this.m_EffectiveDateInitial.Value = value; } }
        public DateTime EffectiveDateFinal { get { return this.m_EffectiveDateFinal.GetDateTime(); } set { this.m_EffectiveDateFinal.Value = value; } }
        public int OwnerId { get { return this.m_OwnerId.GetInt32(); } set { this.m_OwnerId.Value = value; } }
        public string OwnerCode { get { return this.m_OwnerCode.GetString(); } set { this.m_OwnerCode.Value = value; } }
        public string OwnerName { get { return this.m_OwnerName.GetString(); } set { this.m_OwnerName.Value = value; } }
        /// <summary>
        /// Owner figures; OwnerValueParticipation is one of the two inputs to CalcDocTotal.
        /// </summary>
        public decimal OwnerPercentageParticipation { get { return this.m_OwnerPercentageParticipation.GetDecimal(); } set { this.m_OwnerPercentageParticipation.Value = value; } }
        public decimal OwnerValueParticipation { get { return this.m_OwnerValueParticipation.GetDecimal(); } set { this.m_OwnerValueParticipation.Value = value; } }
        public int BeneficiaryId { get { return this.m_BeneficiaryId.GetInt32(); } set { this.m_BeneficiaryId.Value = value; } }
        public string BeneficiaryCardCode { get { return this.m_BeneficiaryCardCode.GetString(); } set { this.m_BeneficiaryCardCode.Value = value; } }
        public string BeneficiaryCardName { get { return this.m_BeneficiaryCardName.GetString(); } set { this.m_BeneficiaryCardName.Value = value; } }
        /// <summary>
        /// Read by CalcDocTotal as a percentage on a 0 to 100 scale, since it is divided by 100
        /// there: 25 means a quarter of OwnerValueParticipation.
        /// </summary>
        public decimal BeneficiaryPercentageParticipation { get { return this.m_BeneficiaryPercentageParticipation.GetDecimal(); } set { this.m_BeneficiaryPercentageParticipation.Value = value; } }
        public int CntctPrsnCode { get { return this.m_CntctPrsnCode.GetInt32(); } set { this.m_CntctPrsnCode.Value = value; } }
        public string CntctPrsnName { get { return this.m_CntctPrsnName.GetString(); } set { this.m_CntctPrsnName.Value = value; } }
        public int BankAbsEntry { get { return this.m_BankAbsEntry.GetInt32(); } set { this.m_BankAbsEntry.Value = value; } }
        public string BankCode { get { return this.m_BankCode.GetString(); } set { this.m_BankCode.Value = value; } }
        public string BankAccount { get { return this.m_BankAccount.GetString(); } set { this.m_BankAccount.Value = value; } }
        public string BankAccountName { get { return this.m_BankAccountName.GetString(); } set { this.m_BankAccountName.Value = value; } }
        public string BankBranch { get { return this.m_BankBranch.GetString(); } set { this.m_BankBranch.Value = value; } }
        /// <summary>
        /// Written by CalcDocTotal; it can also be set directly, and then holds whatever was
        /// assigned until CalcDocTotal runs again.
        /// </summary>
        public decimal DocTotal { get { return this.m_DocTotal.GetDecimal(); } set { this.m_DocTotal.Value = value; } }

        /// <summary>
        /// A separate block of identifiers kept in their own group of fields, each with its own
        /// FieldsName key and FieldsDescription label.
        /// </summary>
        public int BenefProvDistributionId { get { return this.m_BenefProvDistributionId.GetInt32(); } set { this.m_BenefProvDistributionId.Value = value; } }
        public int BenefProvDistributionProductId { get { return this.m_BenefProvDistributionProductId.GetInt32(); } set { this.m_BenefProvDistributionProductId.Value = value; } }
        public int BenefProvDistributionOwnerId { get { return this.m_BenefProvDistributionOwnerId.GetInt32(); } set { this.m_BenefProvDistributionOwnerId.Value = value; } }
        public int BenefProvDistributionBeneficiaryId { get { return this.m_BenefProvDistributionBeneficiaryId.GetInt32(); } set { this.m_BenefProvDistributionBeneficiaryId.Value = value; } }
        /// <summary>
        /// The setter is private, so outside code can read the status but can only change it
        /// through the underlying field, not through this property.
        /// </summary>
        public int BenefProvDistributionBeneficiaryStatus { get { return this.m_BenefProvDistributionBeneficiaryStatus.GetInt32(); } private set { this.m_BenefProvDistributionBeneficiaryStatus.Value = value; } }
        /// <summary>
        /// Enum view over BenefProvDistributionBeneficiaryStatus with the same cast in both
        /// directions; its private setter routes through that property, so it also stays
        /// unavailable to callers.
        /// </summary>
        public BeneficiaryProvisionBenefStatusEnum BeneficiaryProvisionBenefStatusEnum { get { return (BeneficiaryProvisionBenefStatusEnum)this.BenefProvDistributionBeneficiaryStatus; } private set { this.BenefProvDistributionBeneficiaryStatus = (int)value; } }

        /// <summary>
        /// Sets DocTotal to the beneficiary's share of the owner value. Example:
        /// OwnerValueParticipation 1000 and BeneficiaryPercentageParticipation 12.5 give 1000 ×
        /// 0.125 = 125. With 100.123457 and 50 the product is 50.0617285; Math.Round on a decimal
        /// uses round-half-to-even by default, so the midpoint goes to 50.061728 rather than
        /// 50.061729. A zero on either input gives a zero total, and nothing here calls
        /// ValidDistributionPrct or checks for negative values.
        /// </summary>
        public void CalcDocTotal()
        {
            // Six decimal places, matching the 18 and 6 given to the OwnerValueParticipation
            // field; the DocTotal field itself is declared with only DbType.Decimal.
            int v_decimalPrecision = 6;

            // The percentage is divided by 100 before the multiplication. All the arithmetic is in
            // decimal, so 12.5 / 100 is exactly 0.125 and no binary floating-point error enters
            // before the rounding.
            DocTotal = Math.Round(OwnerValueParticipation * (BeneficiaryPercentageParticipation / 100), v_decimalPrecision);
        }

        /// <summary>
        /// Each predicate calls Equals on a fixed enum member with the current enum view. That
        /// boxes the value and returns true only for the same enum type and the same underlying
        /// integer, so an unnamed stored integer makes all three of these return false.
        /// </summary>
        public bool IsClassificationProvisionTypeNone() => ClassificationProvisionTypeEnum.None.Equals(ClassificationProvisionTypeEnum);
        public bool IsClassificationProvisionTypeCentralized() => ClassificationProvisionTypeEnum.Centralized.Equals(ClassificationProvisionTypeEnum);
        public bool IsClassificationProvisionTypeSprayed() => ClassificationProvisionTypeEnum.Sprayed.Equals(ClassificationProvisionTypeEnum);
        /// <summary>
        /// These three test the beneficiary status enum view in the same way; the names say
        /// Measurement but they read BeneficiaryProvisionBenefStatusEnum.
        /// </summary>
        public bool IsBenefProvMeasurementBeneficiaryStatusNone() => BeneficiaryProvisionBenefStatusEnum.None.Equals(BeneficiaryProvisionBenefStatusEnum);
        public bool IsBenefProvMeasurementBeneficiaryStatusAllowed() => BeneficiaryProvisionBenefStatusEnum.Allowed.Equals(BeneficiaryProvisionBenefStatusEnum);
        public bool IsBenefProvMeasurementBeneficiaryStatusProvisioned() => BeneficiaryProvisionBenefStatusEnum.Provisioned.Equals(BeneficiaryProvisionBenefStatusEnum);

        /// <summary>
        /// Guard meant to run before a distribution is used: it throws a plain Exception when
        /// DistributionPrct is zero and returns silently for any other value, including negative
        /// ones.
        /// </summary>
        public void ValidDistributionPrct()
        {
            // Decimal equality ignores scale, so a stored 0.00 or 0.000000 still equals
            // decimal.Zero and triggers the exception.
            decimal v_decimalZero = decimal.Zero;

            // The i18n call receives UndertakingCode and UndertakingName as extra arguments
            // matching the {0} and {1} placeholders, so the message names the undertaking whose
            // percentage is missing.
            if (v_decimalZero.Equals(DistributionPrct))
                throw new Exception(Common.Localizations.LanguageExtension.i18n("Não definido % para distribuição referente a empresa [{0}]-[{1}]", UndertakingCode, UndertakingName));
        }

        /// <summary>
        /// Backing fields are readonly and created per instance by their initializers, so every
        /// adapter object owns its own set. Each constructor call takes the key from FieldsName,
        /// the label from FieldsDescription and a DbType.
        /// </summary>
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_ClassificationId = new TableAdapterField(FieldsName.ClassificationId, FieldsDescription.ClassificationId, DbType.Int32);
        private readonly TableAdapterField m_ClassificationProvisionType = new TableAdapterField(FieldsName.ClassificationProvisionType, FieldsDescription.ClassificationProvisionType, DbType.Int32);
        private readonly TableAdapterField m_CondominiumIndexTypeId = new TableAdapterField(FieldsName.CondominiumIndexTypeId, FieldsDescription.CondominiumIndexTypeId, DbType.Int32);
        private readonly TableAdapterField m_UseMarketingDocNumbering = new TableAdapterField(FieldsName.UseMarketingDocNumbering, FieldsDescription.UseMarketingDocNumbering, DbType.Boolean);
        private readonly TableAdapterField m_BusinessPlaceId = new TableAdapterField(FieldsName.BusinessPlaceId, FieldsDescription.BusinessPlaceId, DbType.Int32);
        /// <summary>
        /// String-valued fields pass an integer as the third argument instead of a DbType; the same
        /// integer pattern is used for every string property in this class.
        /// </summary>
        private readonly TableAdapterField m_BusinessPlaceName = new TableAdapterField(FieldsName.BusinessPlaceName, FieldsDescription.BusinessPlaceName, 200);
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        private readonly TableAdapterField m_UndertakingCode = new TableAdapterField(FieldsName.UndertakingCode, FieldsDescription.UndertakingCode, 20);
        private readonly TableAdapterField m_UndertakingName = new TableAdapterField(FieldsName.UndertakingName, FieldsDescription.UndertakingName, 100);
        private readonly TableAdapterField m_DistributionPrct = new TableAdapterField(FieldsName.DistributionPrct, FieldsDescription.DistributionPrct, DbType.Decimal);
        private readonly TableAdapterField m_DistributionValue = new TableAdapterField(FieldsName.DistributionValue, FieldsDescription.DistributionValue, DbType.Decimal);
        /// <summary>
        /// These decimal fields pass two extra integers, 18 and 6, after DbType.Decimal; other
        /// decimal fields such as DistributionPrct and DocTotal pass none.
        /// </summary>
        private readonly TableAdapterField m_WeightSum = new TableAdapterField(FieldsName.WeightSum, FieldsDescription.WeightSum, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_WeightValue = new TableAdapterField(FieldsName.WeightValue, FieldsDescription.WeightValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_ProductId = new TableAdapterField(FieldsName.ProductId, FieldsDescription.ProductId, DbType.Int32);
        private readonly TableAdapterField m_ProductCode = new TableAdapterField(FieldsName.ProductCode, FieldsDescription.ProductCode, 20);
        private readonly TableAdapterField m_ProductName = new TableAdapterField(FieldsName.ProductName, FieldsDescription.ProductName, 100);
        /// <summary>
        /// Field declaration order here differs from property order, with Weight before BaseValue;
        /// the property to field link is by name in each accessor, not by position.
        /// </summary>
        private readonly TableAdapterField m_Weight = new TableAdapterField(FieldsName.Weight, FieldsDescription.Weight, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_CommonCharges = new TableAdapterField(FieldsName.CommonCharges, FieldsDescription.CommonCharges, DbType.Decimal);
        private readonly TableAdapterField m_CondominiumFee = new TableAdapterField(FieldsName.CondominiumFee, FieldsDescription.CondominiumFee, DbType.Decimal);
        private readonly TableAdapterField m_BaseValue = new TableAdapterField(FieldsName.BaseValue, FieldsDescription.BaseValue, DbType.Decimal);
        private readonly TableAdapterField m_TransferValue = new TableAdapterField(FieldsName.TransferValue, FieldsDescription.TransferValue, DbType.Decimal);
        private readonly TableAdapterField m_PeriodId = new TableAdapterField(FieldsName.PeriodId, FieldsDescription.PeriodId, DbType.Int32);
        private readonly TableAdapterField m_EffectiveDateInitial = new TableAdapterField(FieldsName.EffectiveDateInitial, FieldsDescription.EffectiveDateInitial, DbType.DateTime);
        private readonly TableAdapterField m_EffectiveDateFinal = new TableAdapterField(FieldsName.EffectiveDateFinal, FieldsDescription.EffectiveDateFinal, DbType.DateTime);
        private readonly TableAdapterField m_OwnerId = new TableAdapterField(FieldsName.OwnerId, FieldsDescription.OwnerId, DbType.Int32);
        private readonly TableAdapterField m_OwnerCode = new TableAdapterField(FieldsName.OwnerCode, FieldsDescription.OwnerCode, 20);
        private readonly TableAdapterField m_OwnerName = new TableAdapterField(FieldsName.OwnerName, FieldsDescription.OwnerName, 200);
        private readonly TableAdapterField m_OwnerPercentageParticipation = new TableAdapterField(FieldsName.OwnerPercentageParticipation, FieldsDescription.OwnerPercentageParticipation, DbType.Decimal);
        /// <summary>
        /// OwnerValueParticipation also takes 18 and 6, the same six places that CalcDocTotal
        /// rounds its result to.
        /// </summary>
        private readonly TableAdapterField m_OwnerValueParticipation = new TableAdapterField(FieldsName.OwnerValueParticipation, FieldsDescription.OwnerValueParticipation, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_BeneficiaryId = new TableAdapterField(FieldsName.BeneficiaryId, FieldsDescription.BeneficiaryId, DbType.Int32);
        private readonly TableAdapterField m_BeneficiaryCardCode = new TableAdapterField(FieldsName.BeneficiaryCardCode, FieldsDescription.BeneficiaryCardCode, 20);
        private readonly TableAdapterField m_BeneficiaryCardName = new TableAdapterField(FieldsName.BeneficiaryCardName, FieldsDescription.BeneficiaryCardName, 200);
        private readonly TableAdapterField m_BeneficiaryPercentageParticipation = new TableAdapterField(FieldsName.BeneficiaryPercentageParticipation, FieldsDescription.BeneficiaryPercentageParticipation, DbType.Decimal);
        private readonly TableAdapterField m_CntctPrsnCode = new TableAdapterField(FieldsName.CntctPrsnCode, FieldsDescription.CntctPrsnCode, DbType.Int32);
        private readonly TableAdapterField m_CntctPrsnName = new TableAdapterField(FieldsName.CntctPrsnName, FieldsDescription.CntctPrsnName, 100);
        private readonly TableAdapterField m_BankAbsEntry = new TableAdapterField(FieldsName.BankAbsEntry, FieldsDescription.BankAbsEntry, DbType.Int32);
        private readonly TableAdapterField m_BankCode = new TableAdapterField(FieldsName.BankCode, FieldsDescription.BankCode, 30);
        private readonly TableAdapterField m_BankAccount = new TableAdapterField(FieldsName.BankAccount, FieldsDescription.BankAccount, 50);
        private readonly TableAdapterField m_BankAccountName = new TableAdapterField(FieldsName.BankAccountName, FieldsDescription.BankAccountName, 50);
        private readonly TableAdapterField m_BankBranch = new TableAdapterField(FieldsName.BankBranch, FieldsDescription.BankBranch, 250);
        /// <summary>
        /// DocTotal is declared with DbType.Decimal only, although CalcDocTotal fills it with a
        /// value rounded to six places.
        /// </summary>
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);

        /// <summary>
        /// Fields for the second group of identifiers, all DbType.Int32, including the status read
        /// through BeneficiaryProvisionBenefStatusEnum.
        /// </summary>
        private readonly TableAdapterField m_BenefProvDistributionId = new TableAdapterField(FieldsName.BenefProvDistributionId, FieldsDescription.BenefProvDistributionId, DbType.Int32);
        private readonly TableAdapterField m_BenefProvDistributionProductId = new TableAdapterField(FieldsName.BenefProvDistributionProductId, FieldsDescription.BenefProvDistributionProductId, DbType.Int32);
        private readonly TableAdapterField m_BenefProvDistributionOwnerId = new TableAdapterField(FieldsName.BenefProvDistributionOwnerId, FieldsDescription.BenefProvDistributionOwnerId, DbType.Int32);
        private readonly TableAdapterField m_BenefProvDistributionBeneficiaryId = new TableAdapterField(FieldsName.BenefProvDistributionBeneficiaryId, FieldsDescription.BenefProvDistributionBeneficiaryId, DbType.Int32);
        private readonly TableAdapterField m_BenefProvDistributionBeneficiaryStatus = new TableAdapterField(FieldsName.BenefProvDistributionBeneficiaryStatus, FieldsDescription.BenefProvDistributionBeneficiaryStatus, DbType.Int32);

        /// <summary>
        /// Column keys used as the first constructor argument of each TableAdapterField. The struct
        /// has only static members, so it is never instantiated; its fields are static readonly
        /// strings rather than const. Each value is the same text as its property name.
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// Renaming a key here changes the name its field is built with, while the C# property
            /// name stays as it is.
            /// </summary>
            public static readonly string ContractId = "ContractId";
            public static readonly string ClassificationId = "ClassificationId";
            public static readonly string ClassificationProvisionType = "ClassificationProvisionType";
            public static readonly string CondominiumIndexTypeId = "CondominiumIndexTypeId";
            public static readonly string UseMarketingDocNumbering = "UseMarketingDocNumbering";
            public static readonly string BusinessPlaceId = "BusinessPlaceId";
            public static readonly string BusinessPlaceName = "BusinessPlaceName";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string UndertakingCode = "UndertakingCode";
            public static readonly string UndertakingName = "UndertakingName";
            public static readonly string DistributionPrct = "DistributionPrct";
            public static readonly string DistributionValue = "DistributionValue";
            public static readonly string WeightSum = "WeightSum";
            public static readonly string WeightValue = "WeightValue";
            public static readonly string ProductId = "ProductId";
            public static readonly string ProductCode = "ProductCode";
            public static readonly string ProductName = "ProductName";
            public static readonly string Weight = "Weight";
            public static readonly string CommonCharges = "CommonCharges";
            public static readonly string CondominiumFee = "CondominiumFee";
            public static readonly string BaseValue = "BaseValue";
            public static readonly string TransferValue = "TransferValue";
            public static readonly string PeriodId = "PeriodId";
            public static readonly string EffectiveDateInitial = "EffectiveDateInitial";
            public static readonly string EffectiveDateFinal = "EffectiveDateFinal";
            public static readonly string OwnerId = "OwnerId";
            public static readonly string OwnerCode = "OwnerCode";
            public static readonly string OwnerName = "OwnerName";
            public static readonly string OwnerPercentageParticipation = "OwnerPercentageParticipation";
            public static readonly string OwnerValueParticipation = "OwnerValueParticipation";
            public static readonly string BeneficiaryId = "BeneficiaryId";
            public static readonly string BeneficiaryCardCode = "BeneficiaryCardCode";
            public static readonly string BeneficiaryCardName = "BeneficiaryCardName";
            public static readonly string BeneficiaryPercentageParticipation = "BeneficiaryPercentageParticipation";
            public static readonly string CntctPrsnCode = "CntctPrsnCode";
            public static readonly string CntctPrsnName = "CntctPrsnName";
            public static readonly string BankAbsEntry = "BankAbsEntry";
            public static readonly string BankCode = "BankCode";
            public static readonly string BankAccount = "BankAccount";
            public static readonly string BankAccountName = "BankAccountName";
            public static readonly string BankBranch = "BankBranch";
            public static readonly string DocTotal = "DocTotal";

            /// <summary>
            /// Keys for the second identifier group, matching the fields declared after the blank
            /// line above.
            /// </summary>
            public static readonly string BenefProvDistributionId = "BenefProvDistributionId";
            public static readonly string BenefProvDistributionProductId = "BenefProvDistributionProductId";
            public static readonly string BenefProvDistributionOwnerId = "BenefProvDistributionOwnerId";
            public static readonly string BenefProvDistributionBeneficiaryId = "BenefProvDistributionBeneficiaryId";
            public static readonly string BenefProvDistributionBeneficiaryStatus = "BenefProvDistributionBeneficiaryStatus";
        }

        /// <summary>
        /// Display labels used as the second constructor argument of each TableAdapterField. Most
        /// pass Portuguese text through LanguageExtension.i18n, and as static readonly initializers
        /// they run once, when the struct's static fields are first initialized. The translated
        /// text therefore reflects the language in effect at that moment and is not recomputed
        /// later.
        /// </summary>
        public struct FieldsDescription
        {
            /// <summary>
            /// Every instance field of the adapter reads one of these labels, so the first adapter
            /// construction is at the latest the point where these translations are fixed.
            /// </summary>
            public static readonly string ContractId = Common.Localizations.LanguageExtension.i18n("Contrato");
            public static readonly string ClassificationId = Common.Localizations.LanguageExtension.i18n("Classificação");
            public static readonly string ClassificationProvisionType = Common.Localizations.LanguageExtension.i18n("Tipo de faturamento (Distribuição)");
            public static readonly string CondominiumIndexTypeId = Common.Localizations.LanguageExtension.i18n("Índice de Cál. do Condomínio");
            public static readonly string UseMarketingDocNumbering = Common.Localizations.LanguageExtension.i18n("Utilizar Numeração Doc. Marketing");
            public static readonly string BusinessPlaceId = Common.Localizations.LanguageExtension.i18n("Código da Filial");
            public static readonly string BusinessPlaceName = Common.Localizations.LanguageExtension.i18n("Nome da Filial");
            public static readonly string UndertakingId = Common.Localizations.LanguageExtension.i18n("Emp. Cód. Interno");
            public static readonly string UndertakingCode = Common.Localizations.LanguageExtension.i18n("Código Empreendimento");
            public static readonly string UndertakingName = Common.Localizations.LanguageExtension.i18n("Nome Empreendimento");
            public static readonly string DistributionPrct = Common.Localizations.LanguageExtension.i18n("% Para Distribuição");
            public static readonly string DistributionValue = Common.Localizations.LanguageExtension.i18n("Valor Para Distribuição");
            public static readonly string WeightSum = Common.Localizations.LanguageExtension.i18n("Somatório do Peso");
            /// <summary>
            /// Unlike its neighbours, this label is assigned as a literal and is not passed through
            /// i18n, so it keeps the same text whatever the language is.
            /// </summary>
            public static readonly string WeightValue = "Valor do Peso";
            public static readonly string ProductId = Common.Localizations.LanguageExtension.i18n("Prod. Cód. Interno");
            public static readonly string ProductCode = Common.Localizations.LanguageExtension.i18n("Código Produto");
            public static readonly string ProductName = Common.Localizations.LanguageExtension.i18n("Nome Produto");
            public static readonly string Weight = Common.Localizations.LanguageExtension.i18n("Peso (Distribuição)");
            public static readonly string CommonCharges = Common.Localizations.LanguageExtension.i18n("Encargos Comuns");
            public static readonly string CondominiumFee = Common.Localizations.LanguageExtension.i18n("Taxa de Condomínio");
            public static readonly string BaseValue = Common.Localizations.LanguageExtension.i18n("Valor Base");
            public static readonly string TransferValue = Common.Localizations.LanguageExtension.i18n("Valor Repasse");
            public static readonly string PeriodId = Common.Localizations.LanguageExtension.i18n("Período Cód. Interno");
            public static readonly string EffectiveDateInitial = Common.Localizations.LanguageExtension.i18n("Vigência Inicial");
            public static readonly string EffectiveDateFinal = Common.Localizations.LanguageExtension.i18n("Vigência Final");
            public static readonly string OwnerId = Common.Localizations.LanguageExtension.i18n("Prop. Cód. Interno");
            public static readonly string OwnerCode = Common.Localizations.LanguageExtension.i18n("Código Proprietário");
            public static readonly string OwnerName = Common.Localizations.LanguageExtension.i18n("Nome Proprietário");
            public static readonly string OwnerPercentageParticipation = Common.Localizations.LanguageExtension.i18n("% Participação Proprietário");
            public static readonly string OwnerValueParticipation = Common.Localizations.LanguageExtension.i18n("Valor Proprietário");
            public static readonly string BeneficiaryId = Common.Localizations.LanguageExtension.i18n("Beneficiário Cód. Interno");
            public static readonly string BeneficiaryCardCode = Common.Localizations.LanguageExtension.i18n("Código Beneficiário");
            public static readonly string BeneficiaryCardName = Common.Localizations.LanguageExtension.i18n("Nome Beneficiário");
            public static readonly string BeneficiaryPercentageParticipation = Common.Localizations.LanguageExtension.i18n("% Participação Beneficiário");
            public static readonly string CntctPrsnCode = Common.Localizations.LanguageExtension.i18n("Cód. Pessoa de Contato");
            public static readonly string CntctPrsnName = Common.Localizations.LanguageExtension.i18n("Contato");
            public static readonly string BankAbsEntry = Common.Localizations.LanguageExtension.i18n("Nº Interno do Banco");
            public static readonly string BankCode = Common.Localizations.LanguageExtension.i18n("Código do Banco");
            public static readonly string BankAccount = Common.Localizations.LanguageExtension.i18n("Nº da Conta");
            public static readonly string BankAccountName = Common.Localizations.LanguageExtension.i18n("Nome da Conta");
            public static readonly string BankBranch = Common.Localizations.LanguageExtension.i18n("Agência");
            /// <summary>
            /// This label is shown for the field that CalcDocTotal fills.
            /// </summary>
            public static readonly string DocTotal = Common.Localizations.LanguageExtension.i18n("Total do pagamento");

            /// <summary>
            /// Assigned directly as a literal like WeightValue, so it also bypasses i18n.
            /// </summary>
            public static readonly string BenefProvDistributionId = "Med. Prvovisão Beneficiário";
            public static readonly string BenefProvDistributionProductId = Common.Localizations.LanguageExtension.i18n("Cód. Med. Produto");
            public static readonly string BenefProvDistributionOwnerId = Common.Localizations.LanguageExtension.i18n("Cód. Proprietário Med.");
            /// <summary>
            /// Also a direct literal, while the neighbouring labels at 237, 238 and 240 go through
            /// i18n.
            /// </summary>
            public static readonly string BenefProvDistributionBeneficiaryId = "Cód. Beneficiário Med.";
            /// <summary>
            /// Label for the status field behind BeneficiaryProvisionBenefStatusEnum, passed
            /// through i18n like most labels.
            /// </summary>
            public static readonly string BenefProvDistributionBeneficiaryStatus = Common.Localizations.LanguageExtension.i18n("Status");
        }
    }
}
