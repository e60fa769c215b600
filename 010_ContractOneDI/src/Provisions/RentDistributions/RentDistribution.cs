/*
 * Holds one rent distribution record as typed columns. Each column is a TableAdapterField built
 * from a FieldsName entry, a FieldsDescription label and either a DbType or a number, and each
 * public property reads through the field's typed getter and writes to its Value. Two enum
 * properties wrap the int columns for provision type and beneficiary status by casting, and the
 * Is* helpers compare those casts with single enum members. CalcRentTotal derives RentTotal from
 * TransferValue and PercentageParticipationRent, so those two must be set before it is called.
 * ValidDistributionPrct throws an exception naming the undertaking when the distribution
 * percentage is zero.
 */
using System;
using Obberel.DI;
using ContractOne.DI.Contracts;

using ContractOne.DI.Provisions.RentMeasurements;
using System.Data;
using ContractOne.DI.Measurements;
using static Obberel.DI.SqlInject.SqlInject;
using ContractOne.Common.Enums;

namespace ContractOne.DI.Provisions.RentDistributions
{
    /// <summary>
    /// Derives from TableAdapter. Every column field is a readonly instance member, so each
    /// RentDistribution carries its own field objects. The properties only read and replace a
    /// field's Value and never swap the field itself.
    /// </summary>
    public class RentDistribution : TableAdapter
    {
        #region[Campos]
        /// <summary>
        /// Each column follows one pattern. The readonly field is built from its FieldsName entry,
        /// its FieldsDescription label and a DbType. The getter reads through the typed accessor
        /// that matches that DbType, and the setter stores into Value. A new column needs all three
        /// parts plus an entry in both structs, and its getter's accessor should agree with the
        /// DbType passed here.
        /// </summary>
        readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        /// <summary>
        /// ClassificationId and ClassificationProvisionType are separate int columns. Nothing in
        /// this class derives one from the other.
        /// </summary>
        readonly TableAdapterField m_ClassificationId = new TableAdapterField(FieldsName.ClassificationId, FieldsDescription.ClassificationId, DbType.Int32);
        public int ClassificationId
        {
            get { return m_ClassificationId.GetInt32(); }
            set { m_ClassificationId.Value = value; }
        }
        /// <summary>
        /// Kept as a plain int holding the raw column value. ClassificationProvisionTypeEnum below
        /// is a typed view over this same field.
        /// </summary>
        readonly TableAdapterField m_ClassificationProvisionType = new TableAdapterField(FieldsName.ClassificationProvisionType, FieldsDescription.ClassificationProvisionType, DbType.Int32);
        public int ClassificationProvisionType
        {
            get { return m_ClassificationProvisionType.GetInt32(); }
            set { m_ClassificationProvisionType.Value = value; }
        }
        /// <summary>
        /// Casts the int to the enum and back with no range check. An int outside the enum's
        /// members reads as an unnamed enum value, and each IsClassificationProvisionType helper
        /// then returns false. Setting either property changes the same stored value.
        /// </summary>
        public ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum
        {
            get { return (ClassificationProvisionTypeEnum)ClassificationProvisionType; }
            set { ClassificationProvisionType = (int)value; }
        }
        /// <summary>
        /// A plain auto-property with no TableAdapterField and no FieldsName entry, so it is not
        /// one of the adapter's columns. It starts as null, so reading its members before it is
        /// assigned throws a NullReferenceException.
        /// </summary>
        public RentDistributionTaxValueRange RentDistributionTaxValueRange { get; set; } = null;

        /// <summary>
        /// String columns pass a number in place of a DbType after the description: 10 here, and
        /// 20, 50, 100 or 200 elsewhere. They read through GetString.
        /// </summary>
        readonly TableAdapterField m_DistributionTaxWtCode = new TableAdapterField(FieldsName.DistributionTaxWtCode, FieldsDescription.DistributionTaxWtCode, 10);
        public string DistributionTaxWtCode
        {
            get { return m_DistributionTaxWtCode.GetString(); }
            set { m_DistributionTaxWtCode.Value = value; }
        }
        readonly TableAdapterField m_DistributionTaxWtName = new TableAdapterField(FieldsName.DistributionTaxWtName, FieldsDescription.DistributionTaxWtName, 50);
        public string DistributionTaxWtName
        {
            get { return m_DistributionTaxWtName.GetString(); }
            set { m_DistributionTaxWtName.Value = value; }
        }

        /// <summary>
        /// The BusinessPlace group pairs an int id with name and Cnpj strings, each stored in its
        /// own field with no link between them in this class.
        /// </summary>
        readonly TableAdapterField m_BusinessPlaceId = new TableAdapterField(FieldsName.BusinessPlaceId, FieldsDescription.BusinessPlaceId, DbType.Int32);
        public int BusinessPlaceId
        {
            get { return m_BusinessPlaceId.GetInt32(); }
            set { m_BusinessPlaceId.Value = value; }
        }

        readonly TableAdapterField m_BusinessPlaceName = new TableAdapterField(FieldsName.BusinessPlaceName, FieldsDescription.BusinessPlaceName, 200);
        public string BusinessPlaceName
        {
            get { return m_BusinessPlaceName.GetString(); }
            set { m_BusinessPlaceName.Value = value; }
        }

        readonly TableAdapterField m_BusinessPlaceCnpj = new TableAdapterField(FieldsName.BusinessPlaceCnpj, FieldsDescription.BusinessPlaceCnpj, 50);
        public string BusinessPlaceCnpj
        {
            get { return m_BusinessPlaceCnpj.GetString(); }
            set { m_BusinessPlaceCnpj.Value = value; }
        }
        /// <summary>
        /// Like RentDistributionTaxValueRange, it lives only on the object, with no backing field
        /// and no FieldsName entry.
        /// </summary>
        public string BusinessPlaceCnpjSubscription { get; set; }

        readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        public int UndertakingId
        {
            get { return m_UndertakingId.GetInt32(); }
            set { m_UndertakingId.Value = value; }
        }

        /// <summary>
        /// UndertakingCode and UndertakingName are read by ValidDistributionPrct to build its error
        /// message, so set them before that check to get a useful message.
        /// </summary>
        readonly TableAdapterField m_UndertakingCode = new TableAdapterField(FieldsName.UndertakingCode, FieldsDescription.UndertakingCode, 20);
        public string UndertakingCode
        {
            get { return m_UndertakingCode.GetString(); }
            set { m_UndertakingCode.Value = value; }
        }

        readonly TableAdapterField m_UndertakingName = new TableAdapterField(FieldsName.UndertakingName, FieldsDescription.UndertakingName, 100);
        public string UndertakingName
        {
            get { return m_UndertakingName.GetString(); }
            set { m_UndertakingName.Value = value; }
        }
        /// <summary>
        /// DistributionPrct is the value ValidDistributionPrct tests for zero. No code here derives
        /// DistributionValue from it, so the two are set independently.
        /// </summary>
        readonly TableAdapterField m_DistributionPrct = new TableAdapterField(FieldsName.DistributionPrct, FieldsDescription.DistributionPrct, DbType.Decimal);
        public decimal DistributionPrct
        {
            get { return m_DistributionPrct.GetDecimal(); }
            set { m_DistributionPrct.Value = value; }
        }

        readonly TableAdapterField m_DistributionValue = new TableAdapterField(FieldsName.DistributionValue, FieldsDescription.DistributionValue, DbType.Decimal);
        public decimal DistributionValue
        {
            get { return m_DistributionValue.GetDecimal(); }
            set { m_DistributionValue.Value = value; }
        }
        /// <summary>
        /// WeightSum, WeightValue and TaxBase pass 18 and 6 after DbType.Decimal, which the other
        /// decimal columns leave out. Keep those arguments when editing these fields so their
        /// declaration stays the same.
        /// </summary>
        readonly TableAdapterField m_WeightSum = new TableAdapterField(FieldsName.WeightSum, FieldsDescription.WeightSum, DbType.Decimal, 18, 6);
        public decimal WeightSum
        {
            get { return m_WeightSum.GetDecimal(); }
            set { m_WeightSum.Value = value; }
        }
        readonly TableAdapterField m_WeightValue = new TableAdapterField(FieldsName.WeightValue, FieldsDescription.WeightValue, DbType.Decimal, 18, 6);
        public decimal WeightValue
        {
            get { return m_WeightValue.GetDecimal(); }
            set { m_WeightValue.Value = value; }
        }

        /// <summary>
        /// The Product group, like the Owner and Beneficiary groups, stores an int id beside a code
        /// and a name, each as its own column.
        /// </summary>
        readonly TableAdapterField m_ProductId = new TableAdapterField(FieldsName.ProductId, FieldsDescription.ProductId, DbType.Int32);
        public int ProductId
        {
            get { return m_ProductId.GetInt32(); }
            set { m_ProductId.Value = value; }
        }

        readonly TableAdapterField m_ProductCode = new TableAdapterField(FieldsName.ProductCode, FieldsDescription.ProductCode, 20);
        public string ProductCode
        {
            get { return m_ProductCode.GetString(); }
            set { m_ProductCode.Value = value; }
        }

        readonly TableAdapterField m_ProductName = new TableAdapterField(FieldsName.ProductName, FieldsDescription.ProductName, 100);
        public string ProductName
        {
            get { return m_ProductName.GetString(); }
            set { m_ProductName.Value = value; }
        }
        readonly TableAdapterField m_Weight = new TableAdapterField(FieldsName.Weight, FieldsDescription.Weight, DbType.Decimal);
        public decimal Weight
        {
            get { return m_Weight.GetDecimal(); }
            set { m_Weight.Value = value; }
        }
        readonly TableAdapterField m_BaseValue = new TableAdapterField(FieldsName.BaseValue, FieldsDescription.BaseValue, DbType.Decimal);
        public decimal BaseValue
        {
            get { return m_BaseValue.GetDecimal(); }
            set { m_BaseValue.Value = value; }
        }
        /// <summary>
        /// TransferValue is the amount CalcRentTotal multiplies by the participation percentage.
        /// </summary>
        readonly TableAdapterField m_TransferValue = new TableAdapterField(FieldsName.TransferValue, FieldsDescription.TransferValue, DbType.Decimal);
        public decimal TransferValue
        {
            get { return m_TransferValue.GetDecimal(); }
            set { m_TransferValue.Value = value; }
        }
        /// <summary>
        /// Divides the percentage by 100 before multiplying, so PercentageParticipationRent is read
        /// as a percentage. For example, TransferValue 2000 with 25 gives 2000 × 0.25 = 500, which
        /// is stored in RentTotal. It uses whatever the two inputs hold at call time, overwrites
        /// any earlier RentTotal, and yields zero when either input is zero.
        /// </summary>
        public void CalcRentTotal()
        {
            RentTotal = TransferValue * (PercentageParticipationRent / 100);
        }

        /// <summary>
        /// PeriodId is an int column alongside the two effective dates below. This class does not
        /// compare it with them.
        /// </summary>
        readonly TableAdapterField m_PeriodId = new TableAdapterField(FieldsName.PeriodId, FieldsDescription.PeriodId, DbType.Int32);
        public int PeriodId
        {
            get { return m_PeriodId.GetInt32(); }
            set { m_PeriodId.Value = value; }
        }

        /// <summary>
        /// EffectiveDateInitial and EffectiveDateFinal are independent DateTime columns read
        /// through GetDateTime. This class never compares them.
        /// </summary>
        readonly TableAdapterField m_EffectiveDateInitial = new TableAdapterField(FieldsName.EffectiveDateInitial, FieldsDescription.EffectiveDateInitial, DbType.DateTime);
        public DateTime EffectiveDateInitial
        {
            get { return m_EffectiveDateInitial.GetDateTime(); }
            set { m_EffectiveDateInitial.Value = value; }
        }

        readonly TableAdapterField m_EffectiveDateFinal = new TableAdapterField(FieldsName.EffectiveDateFinal, FieldsDescription.EffectiveDateFinal, DbType.DateTime);
        public DateTime EffectiveDateFinal
        {
            get { return m_EffectiveDateFinal.GetDateTime(); }
            set { m_EffectiveDateFinal.Value = value; }
        }

        readonly TableAdapterField m_OwnerId = new TableAdapterField(FieldsName.OwnerId, FieldsDescription.OwnerId, DbType.Int32);
        public int OwnerId
        {
            get { return m_OwnerId.GetInt32(); }
            set { m_OwnerId.Value = value; }
        }

        readonly TableAdapterField m_OwnerCode = new TableAdapterField(FieldsName.OwnerCode, FieldsDescription.OwnerCode, 20);
        public string OwnerCode
        {
            get { return m_OwnerCode.GetString(); }
            set { m_OwnerCode.Value = value; }
        }

        readonly TableAdapterField m_OwnerName = new TableAdapterField(FieldsName.OwnerName, FieldsDescription.OwnerName, 200);
        public string OwnerName
        {
            get { return m_OwnerName.GetString(); }
            set { m_OwnerName.Value = value; }
        }

        /// <summary>
        /// BeneficiaryId identifies the beneficiary, while RentMeasurementBeneficiaryId further
        /// down is a separate int column.
        /// </summary>
        readonly TableAdapterField m_BeneficiaryId = new TableAdapterField(FieldsName.BeneficiaryId, FieldsDescription.BeneficiaryId, DbType.Int32);
        public int BeneficiaryId
        {
            get { return m_BeneficiaryId.GetInt32(); }
            set { m_BeneficiaryId.Value = value; }
        }

        readonly TableAdapterField m_BeneficiaryCardCode = new TableAdapterField(FieldsName.BeneficiaryCardCode, FieldsDescription.BeneficiaryCardCode, 20);
        public string BeneficiaryCardCode
        {
            get { return m_BeneficiaryCardCode.GetString(); }
            set { m_BeneficiaryCardCode.Value = value; }
        }

        readonly TableAdapterField m_BeneficiaryCardName = new TableAdapterField(FieldsName.BeneficiaryCardName, FieldsDescription.BeneficiaryCardName, 200);
        public string BeneficiaryCardName
        {
            get { return m_BeneficiaryCardName.GetString(); }
            set { m_BeneficiaryCardName.Value = value; }
        }

        /// <summary>
        /// Feeds CalcRentTotal, where it is divided by 100, so a value of 25 means a quarter of
        /// TransferValue.
        /// </summary>
        readonly TableAdapterField m_PercentageParticipationRent = new TableAdapterField(FieldsName.PercentageParticipationRent, FieldsDescription.PercentageParticipationRent, DbType.Decimal);
        public decimal PercentageParticipationRent
        {
            get { return m_PercentageParticipationRent.GetDecimal(); }
            set { m_PercentageParticipationRent.Value = value; }
        }
        /// <summary>
        /// Written by CalcRentTotal, but it also has a public setter, so a value assigned directly
        /// stays until CalcRentTotal runs again.
        /// </summary>
        readonly TableAdapterField m_RentTotal = new TableAdapterField(FieldsName.RentTotal, FieldsDescription.RentTotal, DbType.Decimal);
        public decimal RentTotal
        {
            get { return m_RentTotal.GetDecimal(); }
            set { m_RentTotal.Value = value; }
        }
        readonly TableAdapterField m_BeneficiaryCnpj = new TableAdapterField(FieldsName.BeneficiaryCnpj, FieldsDescription.BeneficiaryCnpj, 100);
        public string BeneficiaryCnpj
        {
            get { return m_BeneficiaryCnpj.GetString(); }
            set { m_BeneficiaryCnpj.Value = value; }
        }
        /// <summary>
        /// Raw int for the beneficiary status. RentMeasurementBeneficiaryStatusEnum below casts
        /// over this same field.
        /// </summary>
        readonly TableAdapterField m_RentMeasurementBeneficiaryStatus = new TableAdapterField(FieldsName.RentMeasurementBeneficiaryStatus, FieldsDescription.RentMeasurementBeneficiaryStatus, DbType.Int32);
        public int RentMeasurementBeneficiaryStatus
        {
            get { return m_RentMeasurementBeneficiaryStatus.GetInt32(); }
            set { m_RentMeasurementBeneficiaryStatus.Value = value; }
        }
        /// <summary>
        /// Uses the same unchecked cast as ClassificationProvisionTypeEnum, so writing through
        /// either property changes one stored int.
        /// </summary>
        public RentMeasurementBeneficiaryStatusEnum RentMeasurementBeneficiaryStatusEnum
        {
            get { return (RentMeasurementBeneficiaryStatusEnum)RentMeasurementBeneficiaryStatus; }
            set { RentMeasurementBeneficiaryStatus = (int)value; }
        }

        /// <summary>
        /// RentMeasurementProductId, RentMeasurementId and RentMeasurementBeneficiaryId are three
        /// independent int columns. Setting one does not touch the others.
        /// </summary>
        readonly TableAdapterField m_RentMeasurementProductId = new TableAdapterField(FieldsName.RentMeasurementProductId, FieldsDescription.RentMeasurementProductId, DbType.Int32);
        public int RentMeasurementProductId
        {
            get { return m_RentMeasurementProductId.GetInt32(); }
            set { m_RentMeasurementProductId.Value = value; }
        }
        readonly TableAdapterField m_RentMeasurementId = new TableAdapterField(FieldsName.RentMeasurementId, FieldsDescription.RentMeasurementId, DbType.Int32);
        public int RentMeasurementId
        {
            get { return m_RentMeasurementId.GetInt32(); }
            set { m_RentMeasurementId.Value = value; }
        }
        readonly TableAdapterField m_RentMeasurementBeneficiaryId = new TableAdapterField(FieldsName.RentMeasurementBeneficiaryId, FieldsDescription.RentMeasurementBeneficiaryId, DbType.Int32);
        public int RentMeasurementBeneficiaryId
        {
            get { return m_RentMeasurementBeneficiaryId.GetInt32(); }
            set { m_RentMeasurementBeneficiaryId.Value = value; }
        }
        /// <summary>
        /// TaxBase carries the same 18 and 6 arguments as WeightSum and WeightValue, while TaxSum
        /// just below does not.
        /// </summary>
        readonly TableAdapterField m_TaxBase = new TableAdapterField(FieldsName.TaxBase, FieldsDescription.TaxBase, DbType.Decimal,18,6);
        public decimal TaxBase
        {
            get { return m_TaxBase.GetDecimal(); }
            set { m_TaxBase.Value = value; }
        }

        readonly TableAdapterField m_TaxSum = new TableAdapterField(FieldsName.TaxSum, FieldsDescription.TaxSum, DbType.Decimal);
        public decimal TaxSum
        {
            get { return m_TaxSum.GetDecimal(); }
            set { m_TaxSum.Value = value; }
        }

        /// <summary>
        /// ValidToTax is the only Boolean column and reads through GetBoolean.
        /// </summary>
        readonly TableAdapterField m_ValidToTax = new TableAdapterField(FieldsName.ValidToTax, FieldsDescription.ValidToTax, DbType.Boolean);
        public bool ValidToTax
        {
            get { return m_ValidToTax.GetBoolean(); }
            set { m_ValidToTax.Value = value; }
        }
        #endregion[Campos]

        #region[Struct]
        /// <summary>
        /// Gives each column its name through nameof, so every string equals its own member name,
        /// which matches the outer property name. Renaming a member here changes the name passed to
        /// its TableAdapterField.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string ContractId = nameof(ContractId);
            public static readonly string ClassificationId = nameof(ClassificationId);
            public static readonly string ClassificationProvisionType = nameof(ClassificationProvisionType);
            public static readonly string DistributionTaxWtCode = nameof(DistributionTaxWtCode);
            public static readonly string DistributionTaxWtName = nameof(DistributionTaxWtName);
            public static readonly string BusinessPlaceId = nameof(BusinessPlaceId);
            public static readonly string BusinessPlaceName = nameof(BusinessPlaceName);
            public static readonly string BusinessPlaceCnpj = nameof(BusinessPlaceCnpj);
            public static readonly string UndertakingId = nameof(UndertakingId);
            public static readonly string UndertakingCode = nameof(UndertakingCode);
            public static readonly string UndertakingName = nameof(UndertakingName);
            public static readonly string DistributionPrct = nameof(DistributionPrct);
            public static readonly string DistributionValue = nameof(DistributionValue);
            public static readonly string WeightSum = nameof(WeightSum);
            public static readonly string WeightValue = nameof(WeightValue);
            public static readonly string ProductId = nameof(ProductId);
            public static readonly string ProductCode = nameof(ProductCode);
            public static readonly string ProductName = nameof(ProductName);
            public static readonly string Weight = nameof(Weight);
            public static readonly string BaseValue = nameof(BaseValue);
            public static readonly string TransferValue = nameof(TransferValue);
            public static readonly string PeriodId = nameof(PeriodId);
            public static readonly string EffectiveDateInitial = nameof(EffectiveDateInitial);
            public static readonly string EffectiveDateFinal = nameof(EffectiveDateFinal);
            public static readonly string OwnerId = nameof(OwnerId);
            public static readonly string OwnerCode = nameof(OwnerCode);
            public static readonly string OwnerName = nameof(OwnerName);
            public static readonly string BeneficiaryId = nameof(BeneficiaryId);
            public static readonly string BeneficiaryCardCode = nameof(BeneficiaryCardCode);
            public static readonly string BeneficiaryCardName = nameof(BeneficiaryCardName);
            public static readonly string PercentageParticipationRent = nameof(PercentageParticipationRent);
            public static readonly string RentTotal = nameof(RentTotal);
            public static readonly string BeneficiaryCnpj = nameof(BeneficiaryCnpj);
            public static readonly string RentMeasurementBeneficiaryStatus = nameof(RentMeasurementBeneficiaryStatus);
            public static readonly string RentMeasurementProductId = nameof(RentMeasurementProductId);
            public static readonly string RentMeasurementId = nameof(RentMeasurementId);
            public static readonly string RentMeasurementBeneficiaryId = nameof(RentMeasurementBeneficiaryId);
            public static readonly string TaxBase = nameof(TaxBase);
            public static readonly string TaxSum = nameof(TaxSum);
            public static readonly string ValidToTax = nameof(ValidToTax);
        }
        /// <summary>
        /// Supplies the Portuguese labels passed as the second constructor argument of each field.
        /// Each entry pairs with the FieldsName entry of the same name.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string ContractId = "Contrato";
            public static readonly string ClassificationId = "Classificação";
            public static readonly string ClassificationProvisionType = "Tipo de faturamento (Distribuição)";
            public static readonly string DistributionTaxWtCode = "Cód. Imposto (Distribuição)";
            public static readonly string DistributionTaxWtName = "Nome Imposto";
            public static readonly string BusinessPlaceId = "Código da Filial";
            public static readonly string BusinessPlaceName = "Nome da Filial";
            public static readonly string BusinessPlaceCnpj = "Cnpj";
            public static readonly string UndertakingId = "Emp. Cód. Interno";
            public static readonly string UndertakingCode = "Código Empreendimento";
            public static readonly string UndertakingName = "Nome Empreendimento";
            public static readonly string DistributionPrct = "% Para Distribuição";
            public static readonly string DistributionValue = "Valor Para Distribuição";
            public static readonly string WeightSum = "Somatório do Peso";
            public static readonly string WeightValue = "Valor do Peso";
            public static readonly string ProductId = "Prod. Cód. Interno";
            public static readonly string ProductCode = "Código Produto";
            public static readonly string ProductName = "Nome Produto";
            public static readonly string Weight = "Peso";
            public static readonly string BaseValue = "Valor Base";
            public static readonly string TransferValue = "Valor Repasse";
            public static readonly string PeriodId = "Período Cód. Interno";
            public static readonly string EffectiveDateInitial = "Vigência Inicial";
            public static readonly string EffectiveDateFinal = "Vigência Final";
            public static readonly string OwnerId = "Prop. Cód. Interno";
            public static readonly string OwnerCode = "Código Proprietário";
            public static readonly string OwnerName = "Nome Proprietário";
            public static readonly string BeneficiaryId = "Benef. Cód. Interno";
            public static readonly string BeneficiaryCardCode = "Código Beneficiário";
            public static readonly string BeneficiaryCardName = "Nome Beneficiário";
            public static readonly string PercentageParticipationRent = "% Participação";
            public static readonly string RentTotal = "Total a Distribuir";
            public static readonly string BeneficiaryCnpj = "CNPJ Beneficiário";
            public static readonly string RentMeasurementBeneficiaryStatus = "Status";
            public static readonly string RentMeasurementProductId = "Cód. Med. Produto";
            public static readonly string RentMeasurementId = nameof(RentMeasurementId);
            public static readonly string RentMeasurementBeneficiaryId = "Cód. Beneficiário Med.";
            public static readonly string TaxBase = "Base de cálculo";
            public static readonly string TaxSum = "Total do Imposto";
            public static readonly string ValidToTax = "Válido p/ Imposto";
        }
        #endregion
        public override void Create()
        { }
        /// <summary>
        /// Each helper calls Equals on one named enum member against the current cast value. It
        /// returns true only when the stored int equals that member's value.
        /// </summary>
        public bool IsClassificationProvisionTypeNone() => ClassificationProvisionTypeEnum.None.Equals(ClassificationProvisionTypeEnum);
        public bool IsClassificationProvisionTypeCentralized() => ClassificationProvisionTypeEnum.Centralized.Equals(ClassificationProvisionTypeEnum);
        public bool IsClassificationProvisionTypeSprayed() => ClassificationProvisionTypeEnum.Sprayed.Equals(ClassificationProvisionTypeEnum);

        /// <summary>
        /// The status helpers work the same way over RentMeasurementBeneficiaryStatus. Each one
        /// tests the single enum member written in its expression.
        /// </summary>
        public bool IsRentBeneficiaryStatusNone() => RentMeasurementBeneficiaryStatusEnum.None.Equals(RentMeasurementBeneficiaryStatusEnum);
        public bool IsRentBeneficiaryStatusAllowed() => RentMeasurementBeneficiaryStatusEnum.Allowed.Equals(RentMeasurementBeneficiaryStatusEnum);
        public bool IsRentBeneficiaryStatusProvisioned() => RentMeasurementBeneficiaryStatusEnum.Provisioned.Equals(RentMeasurementBeneficiaryStatusEnum);
        public bool IsRentBeneficiaryStatusCanceled() => RentMeasurementBeneficiaryStatusEnum.WaitingRelease.Equals(RentMeasurementBeneficiaryStatusEnum);
        /// <summary>
        /// Throws a plain Exception whose Portuguese message shows UndertakingCode and
        /// UndertakingName in brackets when DistributionPrct is zero. Only zero fails, so negative
        /// values or values above 100 pass. Because decimal equality ignores trailing zeros, 0.00
        /// is rejected just like 0, while 0.5 passes.
        /// </summary>
        public void ValidDistributionPrct()
        {
            decimal val = decimal.Zero;
            if (val.Equals(DistributionPrct))
                throw new Exception($"Não definido % para distribuição referente a empresa [{UndertakingCode}]-[{UndertakingName}]");
        }
    }
}
