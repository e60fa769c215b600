/*
 * Holds one row of a condominium cost distribution. Each column is a TableAdapterField built from
 * a FieldsName key, a FieldsDescription label and either a DbType or a number, and typed
 * properties read and write those fields. Enum-typed properties wrap the integer columns for
 * provision type, index type, line source and owner status with plain casts. The calculation
 * methods need to run in order on the same instance: SetCalculationIndexBy picks the index from
 * CommonCharges or CondominiumFee, then CalcTransferValue uses that index with BaseValue, then
 * CalcDocTotal applies the owner's participation percentage to TransferValue.
 * ValidDistributionPrct rejects a row whose distribution percentage is zero.
 */
using System;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;

/// <summary>
/// Derives from TableAdapter. The column fields below are private readonly and are reached only
/// through the typed properties in the Defs region.
/// </summary>
public class CondominiumDistribution : TableAdapter
{
    /// <summary>
    /// Overrides the base Create with an empty body, so calling Create on this type does no work of
    /// its own.
    /// </summary>
    public override void Create()
    {
    }

    /// <summary>
    /// Plain auto-property that is not backed by a TableAdapterField. Unlike the other data
    /// properties, it is not one of the declared column fields.
    /// </summary>
    public string BusinessPlaceCnpjSubscription { get; set; }

    #region FieldsName

    /// <summary>
    /// Column keys. Each string equals the name of its matching property and is passed as the first
    /// constructor argument of the matching TableAdapterField, so changing a value here changes the
    /// key that field is created with.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string ContractId = "ContractId";
        public static readonly string ClassificationId = "ClassificationId";
        public static readonly string ClassificationProvisionType = "ClassificationProvisionType";
        public static readonly string CondominiumIndexTypeId = "CondominiumIndexTypeId";

        public static readonly string BusinessPlaceId = "BusinessPlaceId";
        public static readonly string BusinessPlaceName = "BusinessPlaceName";

        public static readonly string UndertakingId = "UndertakingId";
        public static readonly string UndertakingCode = "UndertakingCode";
        public static readonly string UndertakingName = "UndertakingName";
        public static readonly string DistributionPrct = "DistributionPrct";
        public static readonly string DistributionValue = "DistributionValue";

        public static readonly string ProductId = "ProductId";
        public static readonly string ProductCode = "ProductCode";
        public static readonly string ProductName = "ProductName";

        public static readonly string CommonCharges = "CommonCharges";
        public static readonly string CondominiumFee = "CondominiumFee";
        public static readonly string CalculationIndex = "CalculationIndex";
        public static readonly string BaseValue = "BaseValue";
        public static readonly string TransferValue = "TransferValue";

        public static readonly string PeriodId = "PeriodId";
        public static readonly string EffectiveDateInitial = "EffectiveDateInitial";
        public static readonly string EffectiveDateFinal = "EffectiveDateFinal";

        public static readonly string OwnerId = "OwnerId";
        public static readonly string OwnerCode = "OwnerCode";
        public static readonly string OwnerName = "OwnerName";
        public static readonly string PercentageParticipation = "PercentageParticipation";
        public static readonly string DocTotal = "DocTotal";

        public static readonly string SourceId = "SourceId";
        public static readonly string CondominiumMeasurementOwnerStatus = "CondominiumMeasurementOwnerStatus";
        public static readonly string CondominiumMeasurementProductId = "CondominiumMeasurementProductId";
        public static readonly string CondominiumMeasurementId = "CondominiumMeasurementId";
        public static readonly string CondominiumMeasurementOwnerId = "CondominiumMeasurementOwnerId";
    }

    #endregion

    #region FieldsDescription

    /// <summary>
    /// Portuguese display labels for the same columns, each passed through i18n(). As static
    /// readonly fields they are computed once, when the struct's static fields are initialized.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string ContractId = "Contrato".i18n();
        public static readonly string ClassificationId = "Classificação".i18n();

        public static readonly string ClassificationProvisionType =
            "Tipo de faturamento (Distribuição)".i18n();

        public static readonly string CondominiumIndexTypeId = "Índice de Cál. do Condomínio".i18n();

        public static readonly string BusinessPlaceId = "Código da Filial".i18n();
        public static readonly string BusinessPlaceName = "Nome da Filial".i18n();

        public static readonly string UndertakingId = "Emp. Cód. Interno".i18n();
        public static readonly string UndertakingCode = "Código Empreendimento".i18n();
        public static readonly string UndertakingName = "Nome Empreendimento".i18n();
        public static readonly string DistributionPrct = "% Para Distribuição".i18n();
        public static readonly string DistributionValue = "Valor Para Distribuição".i18n();

        public static readonly string ProductId = "Prod. Cód. Interno".i18n();
        public static readonly string ProductCode = "Código Produto".i18n();
        public static readonly string ProductName = "Nome Produto".i18n();

        public static readonly string CommonCharges = "Encargos Comuns".i18n();
        public static readonly string CondominiumFee = "Taxa de Condomínio".i18n();
        public static readonly string CalculationIndex = "Índice de Cálculo".i18n();
        public static readonly string BaseValue = "Valor Base".i18n();
        public static readonly string TransferValue = "Valor Repasse".i18n();

        public static readonly string PeriodId = "Período Cód. Interno".i18n();
        public static readonly string EffectiveDateInitial = "Vigência Inicial".i18n();
        public static readonly string EffectiveDateFinal = "Vigência Final".i18n();

        public static readonly string OwnerId = "Prop. Cód. Interno".i18n();
        public static readonly string OwnerCode = "Código Proprietário".i18n();
        public static readonly string OwnerName = "Nome Proprietário".i18n();
        public static readonly string PercentageParticipation = "% Participação".i18n();
        public static readonly string DocTotal = "Total da Cobrança".i18n();

        public static readonly string SourceId = "Origem do Item".i18n();
        public static readonly string CondominiumMeasurementOwnerStatus = "Status".i18n();
        public static readonly string CondominiumMeasurementProductId = "Cód. Med. Produto".i18n();
        public static readonly string CondominiumMeasurementId = "Med. de Cond.".i18n();
        public static readonly string CondominiumMeasurementOwnerId = "Cód. Proprietário Med.".i18n();
    }

    #endregion

    #region Rule

    /// <summary>
    /// Each column field pairs a FieldsName key with its FieldsDescription label and a
    /// System.Data.DbType. The string columns further down take a number in place of the DbType.
    /// </summary>
    private readonly TableAdapterField m_ContractId = new(FieldsName.ContractId,
        FieldsDescription.ContractId,
        System.Data.DbType.Int32);

    private readonly TableAdapterField m_ClassificationId = new(FieldsName.ClassificationId,
        FieldsDescription.ClassificationId,
        System.Data.DbType.Int32);

    private readonly TableAdapterField m_ClassificationProvisionType = new(FieldsName.ClassificationProvisionType,
        FieldsDescription.ClassificationProvisionType,
        System.Data.DbType.Int32);

    private readonly TableAdapterField m_CondominiumIndexTypeId = new(FieldsName.CondominiumIndexTypeId,
        FieldsDescription.CondominiumIndexTypeId,
        System.Data.DbType.Int32);

    private readonly TableAdapterField m_BusinessPlaceId = new(FieldsName.BusinessPlaceId,
        FieldsDescription.BusinessPlaceId,
        System.Data.DbType.Int32);

    /// <summary>
    /// Uses the numeric third argument. UndertakingCode, UndertakingName, ProductCode, ProductName,
    /// OwnerCode and OwnerName are declared the same way, and their properties read them with
    /// GetString.
    /// </summary>
    private readonly TableAdapterField m_BusinessPlaceName = new(FieldsName.BusinessPlaceName,
        FieldsDescription.BusinessPlaceName,
        200);

    private readonly TableAdapterField m_UndertakingId = new(FieldsName.UndertakingId,
        FieldsDescription.UndertakingId,
        System.Data.DbType.Int32);

    private readonly TableAdapterField m_UndertakingCode = new(FieldsName.UndertakingCode,
        FieldsDescription.UndertakingCode,
        20);

    private readonly TableAdapterField m_UndertakingName = new(FieldsName.UndertakingName,
        FieldsDescription.UndertakingName,
        100);

    private readonly TableAdapterField m_DistributionPrct = new(FieldsName.DistributionPrct,
        FieldsDescription.DistributionPrct,
        System.Data.DbType.Decimal);

    private readonly TableAdapterField m_DistributionValue = new(FieldsName.DistributionValue,
        FieldsDescription.DistributionValue,
        System.Data.DbType.Decimal);

    private readonly TableAdapterField m_ProductId = new(FieldsName.ProductId,
        FieldsDescription.ProductId,
        System.Data.DbType.Int32);

    private readonly TableAdapterField m_ProductCode = new(FieldsName.ProductCode,
        FieldsDescription.ProductCode,
        20);

    private readonly TableAdapterField m_ProductName = new(FieldsName.ProductName,
        FieldsDescription.ProductName,
        100);

    private readonly TableAdapterField m_CommonCharges = new(FieldsName.CommonCharges,
        FieldsDescription.CommonCharges,
        System.Data.DbType.Decimal);

    private readonly TableAdapterField m_CondominiumFee = new(FieldsName.CondominiumFee,
        FieldsDescription.CondominiumFee,
        System.Data.DbType.Decimal);

    private readonly TableAdapterField m_CalculationIndex = new(FieldsName.CalculationIndex,
        FieldsDescription.CalculationIndex,
        System.Data.DbType.Decimal);

    private readonly TableAdapterField m_BaseValue = new(FieldsName.BaseValue,
        FieldsDescription.BaseValue,
        System.Data.DbType.Decimal);

    private readonly TableAdapterField m_TransferValue = new(FieldsName.TransferValue,
        FieldsDescription.TransferValue,
        System.Data.DbType.Decimal);

    private readonly TableAdapterField m_PeriodId = new(FieldsName.PeriodId,
        FieldsDescription.PeriodId,
        System.Data.DbType.Int32);

    /// <summary>
    /// The two effective dates are DateTime columns, read back through GetDateTime.
    /// </summary>
    private readonly TableAdapterField m_EffectiveDateInitial = new(FieldsName.EffectiveDateInitial,
        FieldsDescription.EffectiveDateInitial,
        System.Data.DbType.DateTime);

    private readonly TableAdapterField m_EffectiveDateFinal = new(FieldsName.EffectiveDateFinal,
        FieldsDescription.EffectiveDateFinal,
        System.Data.DbType.DateTime);

    private readonly TableAdapterField m_OwnerId = new(FieldsName.OwnerId,
        FieldsDescription.OwnerId,
        System.Data.DbType.Int32);

    private readonly TableAdapterField m_OwnerCode = new(FieldsName.OwnerCode,
        FieldsDescription.OwnerCode,
        20);

    private readonly TableAdapterField m_OwnerName = new(FieldsName.OwnerName,
        FieldsDescription.OwnerName,
        200);

    private readonly TableAdapterField m_PercentageParticipation = new(FieldsName.PercentageParticipation,
        FieldsDescription.PercentageParticipation,
        System.Data.DbType.Decimal);

    private readonly TableAdapterField m_DocTotal = new(FieldsName.DocTotal,
        FieldsDescription.DocTotal,
        System.Data.DbType.Decimal);

    private readonly TableAdapterField m_SourceId = new(FieldsName.SourceId,
        FieldsDescription.SourceId,
        System.Data.DbType.Int32);

    private readonly TableAdapterField m_CondominiumMeasurementOwnerStatus = new(FieldsName.CondominiumMeasurementOwnerStatus, 
        FieldsDescription.CondominiumMeasurementOwnerStatus,
        System.Data.DbType.Int32);

    private readonly TableAdapterField m_CondominiumMeasurementProductId = new(FieldsName.CondominiumMeasurementProductId,
        FieldsDescription.CondominiumMeasurementProductId,
        System.Data.DbType.Int32);

    private readonly TableAdapterField m_CondominiumMeasurementId = new(FieldsName.CondominiumMeasurementId,
        FieldsDescription.CondominiumMeasurementId,
        System.Data.DbType.Int32);

    private readonly TableAdapterField m_CondominiumMeasurementOwnerId = new(FieldsName.CondominiumMeasurementOwnerId,
        FieldsDescription.CondominiumMeasurementOwnerId,
        System.Data.DbType.Int32);

    #endregion

    #region Defs

    /// <summary>
    /// Each property reads its field through the getter that matches the field's type (GetInt32,
    /// GetDecimal, GetString or GetDateTime) and writes by assigning Value. The field object is
    /// therefore the only storage behind the property.
    /// </summary>
    public int ContractId
    {
        get => m_ContractId.GetInt32();
        set => m_ContractId.Value = value;
    }

    public int ClassificationId
    {
        get => m_ClassificationId.GetInt32();
        set => m_ClassificationId.Value = value;
    }

    public int ClassificationProvisionType
    {
        get => m_ClassificationProvisionType.GetInt32();
        set => m_ClassificationProvisionType.Value = value;
    }

    /// <summary>
    /// Typed view over the integer column. The cast runs in both directions without a range check,
    /// so an integer with no matching member comes back as an undefined enum value and does not
    /// fail.
    /// </summary>
    public ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum
    {
        get => (ClassificationProvisionTypeEnum)ClassificationProvisionType;
        set => ClassificationProvisionType = (int)value;
    }

    public int CondominiumIndexTypeId
    {
        get => m_CondominiumIndexTypeId.GetInt32();
        set => m_CondominiumIndexTypeId.Value = value;
    }

    /// <summary>
    /// Uses the same unchecked cast as above. SetCalculationIndexBy switches on this value.
    /// </summary>
    public CondominiumIndexTypeEnum CondominiumIndexTypeEnum
    {
        get => (CondominiumIndexTypeEnum)CondominiumIndexTypeId;
        set => CondominiumIndexTypeId = (int)value;
    }

    public int UndertakingId
    {
        get => m_UndertakingId.GetInt32();
        set => m_UndertakingId.Value = value;
    }

    public string UndertakingCode
    {
        get => m_UndertakingCode.GetString();
        set => m_UndertakingCode.Value = value;
    }

    public string UndertakingName
    {
        get => m_UndertakingName.GetString();
        set => m_UndertakingName.Value = value;
    }

    public decimal DistributionPrct
    {
        get => m_DistributionPrct.GetDecimal();
        set => m_DistributionPrct.Value = value;
    }

    public decimal DistributionValue
    {
        get => m_DistributionValue.GetDecimal();
        set => m_DistributionValue.Value = value;
    }

    public int BusinessPlaceId
    {
        get => m_BusinessPlaceId.GetInt32();
        set => m_BusinessPlaceId.Value = value;
    }

    public string BusinessPlaceName
    {
        get => m_BusinessPlaceName.GetString();
        set => m_BusinessPlaceName.Value = value;
    }

    public int ProductId
    {
        get => m_ProductId.GetInt32();
        set => m_ProductId.Value = value;
    }

    public string ProductCode
    {
        get => m_ProductCode.GetString();
        set => m_ProductCode.Value = value;
    }

    public string ProductName
    {
        get => m_ProductName.GetString();
        set => m_ProductName.Value = value;
    }

    public decimal BaseValue
    {
        get => m_BaseValue.GetDecimal();
        set => m_BaseValue.Value = value;
    }

    public decimal CommonCharges
    {
        get => m_CommonCharges.GetDecimal();
        set => m_CommonCharges.Value = value;
    }

    public decimal CondominiumFee
    {
        get => m_CondominiumFee.GetDecimal();
        set => m_CondominiumFee.Value = value;
    }

    public decimal CalculationIndex
    {
        get => m_CalculationIndex.GetDecimal();
        set => m_CalculationIndex.Value = value;
    }

    public decimal TransferValue
    {
        get => m_TransferValue.GetDecimal();
        set => m_TransferValue.Value = value;
    }

    public int PeriodId
    {
        get => m_PeriodId.GetInt32();
        set => m_PeriodId.Value = value;
    }

    public DateTime EffectiveDateInitial
    {
        get => m_EffectiveDateInitial.GetDateTime();
        set => m_EffectiveDateInitial.Value = value;
    }

    public DateTime EffectiveDateFinal
    {
        get => m_EffectiveDateFinal.GetDateTime();
        set => m_EffectiveDateFinal.Value = value;
    }

    public int OwnerId
    {
        get => m_OwnerId.GetInt32();
        set => m_OwnerId.Value = value;
    }

    public string OwnerCode
    {
        get => m_OwnerCode.GetString();
        set => m_OwnerCode.Value = value;
    }

    public string OwnerName
    {
        get => m_OwnerName.GetString();
        set => m_OwnerName.Value = value;
    }

    public decimal PercentageParticipation
    {
        get => m_PercentageParticipation.GetDecimal();
        set => m_PercentageParticipation.Value = value;
    }

    public decimal DocTotal
    {
        get => m_DocTotal.GetDecimal();
        set => m_DocTotal.Value = value;
    }

    public int SourceId
    {
        get => m_SourceId.GetInt32();
        set => m_SourceId.Value = value;
    }

    /// <summary>
    /// Typed view of SourceId. IsSourceExtraCost reads it to decide which formula CalcTransferValue
    /// uses.
    /// </summary>
    public CondominiumMeasurementLineSourceEnum SourceEnum
    {
        get => (CondominiumMeasurementLineSourceEnum)SourceId;
        set => SourceId = (int)value;
    }

    /// <summary>
    /// Owner status stored as an integer. The enum property below and the IsCondominiumOwnerStatus
    /// predicates all read it.
    /// </summary>
    public int CondominiumMeasurementOwnerStatus { get => m_CondominiumMeasurementOwnerStatus.GetInt32(); set => m_CondominiumMeasurementOwnerStatus.Value = value; }

    public CondominiumMeasurementOwnerStatusEnum CondominiumMeasurementOwnerStatusEnum
    {
        get => (CondominiumMeasurementOwnerStatusEnum)CondominiumMeasurementOwnerStatus;
        set => CondominiumMeasurementOwnerStatus = (int)value;
    }

    /// <summary>
    /// Measurement-related integer ids, each a one-line property over its own field, following the
    /// same read and write pattern as the others.
    /// </summary>
    public int CondominiumMeasurementProductId { get => m_CondominiumMeasurementProductId.GetInt32(); set => m_CondominiumMeasurementProductId.Value = value; }

    public int CondominiumMeasurementId { get => m_CondominiumMeasurementId.GetInt32(); set => m_CondominiumMeasurementId.Value = value; }

    public int CondominiumMeasurementOwnerId { get => m_CondominiumMeasurementOwnerId.GetInt32(); set => m_CondominiumMeasurementOwnerId.Value = value; }

    #endregion

    #region

    /// <summary>
    /// Extra-cost lines pass BaseValue through unchanged, and any other source value is scaled by
    /// CalculationIndex. Example: an index of 0.25 and a base of 1000 give 250, while an extra-cost
    /// line with a base of 1000 gives 1000. CalculationIndex is read as it stands, so
    /// SetCalculationIndexBy has to run first for it to reflect the chosen index type.
    /// </summary>
    public void CalcTransferValue()
    {
        TransferValue = IsSourceExtraCost() ?
            BaseValue :
            CalculationIndex * BaseValue;
    }

    /// <summary>
    /// Applies the owner's share, stored as a percentage, to TransferValue, so CalcTransferValue
    /// has to run first. Example: a TransferValue of 250 and a PercentageParticipation of 40 give
    /// 250 × 0.40 = 100. The 100m literal keeps the division in decimal arithmetic, and a
    /// participation of 0 yields a DocTotal of 0.
    /// </summary>
    public void CalcDocTotal()
    {
        DocTotal = TransferValue * (PercentageParticipation / 100m);
    }

    /// <summary>
    /// Each predicate compares one enum constant with the current enum property through Equals, so
    /// it is true only for exactly that member.
    /// </summary>
    public bool IsClassificationProvisionTypeNone()
        => ClassificationProvisionTypeEnum.None.Equals(ClassificationProvisionTypeEnum);

    public bool IsClassificationProvisionTypeCentralized()
        => ClassificationProvisionTypeEnum.Centralized.Equals(ClassificationProvisionTypeEnum);

    public bool IsClassificationProvisionTypeSprayed()
        => ClassificationProvisionTypeEnum.Sprayed.Equals(ClassificationProvisionTypeEnum);

    /// <summary>
    /// Owner-status predicates follow the same pattern, each over
    /// CondominiumMeasurementOwnerStatusEnum.
    /// </summary>
    public bool IsCondominiumOwnerStatusNone()
        => CondominiumMeasurementOwnerStatusEnum.None.Equals(CondominiumMeasurementOwnerStatusEnum);

    public bool IsCondominiumOwnerStatusAllowed()
        => CondominiumMeasurementOwnerStatusEnum.Allowed.Equals(CondominiumMeasurementOwnerStatusEnum);

    public bool IsCondominiumOwnerStatusProvisioned()
        => CondominiumMeasurementOwnerStatusEnum.Provisioned.Equals(CondominiumMeasurementOwnerStatusEnum);

    /// <summary>
    /// True only when the owner status is WaitingRelease.
    /// </summary>
    public bool IsCondominiumOwnerStatusCanceled()
        => CondominiumMeasurementOwnerStatusEnum.WaitingRelease.Equals(CondominiumMeasurementOwnerStatusEnum);

    /// <summary>
    /// Source predicates over SourceEnum. IsSourceExtraCost is the one CalcTransferValue depends
    /// on.
    /// </summary>
    public bool IsSourceNone() =>
        CondominiumMeasurementLineSourceEnum.None.Equals(SourceEnum);

    public bool IsSourceContractLine() =>
        CondominiumMeasurementLineSourceEnum.ContractLine.Equals(SourceEnum);

    public bool IsSourceExtraCost() =>
        CondominiumMeasurementLineSourceEnum.ExtraCost.Equals(SourceEnum);

    /// <summary>
    /// Throws a plain Exception when DistributionPrct is exactly zero, with a message built by i18n
    /// from UndertakingCode and UndertakingName. Any nonzero value, including a negative one,
    /// passes. Callers get no specific exception type to catch.
    /// </summary>
    public void ValidDistributionPrct()
    {
        var zero = decimal.Zero;
        if (zero.Equals(DistributionPrct))
            throw new Exception(@"Não definido % para distribuição referente a empresa [{0}]-[{1}]".i18n(UndertakingCode, UndertakingName));
    }

    /// <summary>
    /// Copies the rate that matches CondominiumIndexTypeEnum into CalculationIndex, taking either
    /// CommonCharges or CondominiumFee. For None, and for any integer that has no case here,
    /// CalculationIndex keeps whatever value it already held.
    /// </summary>
    public void SetCalculationIndexBy()
    {
        switch (CondominiumIndexTypeEnum)
        {
            case CondominiumIndexTypeEnum.None:
                break;
            case CondominiumIndexTypeEnum.CommonCharges:
                CalculationIndex = CommonCharges;
                break;
            case CondominiumIndexTypeEnum.CondominiumFee:
                CalculationIndex = CondominiumFee;
                break;
        }
    }

    #endregion


}
