/*
 * Holds an owner row for a measurement line: card code and name, partner name, base and negotiated
 * values, a negotiation type and a total. Each property reads its TableAdapterField through a
 * typed getter and writes by assigning Value, with keys from FieldsName and localized labels from
 * FieldsDescription. NegotiationTypeEnum places ExpParamNegotiationTypeEnum over the integer
 * NegotiationType column and stores nothing of its own. Create is empty, so the field initializers
 * are the only setup.
 */
namespace ContractOne.DI.Contracts.Measurements.ViewModels;

using System.Data;
using System.Diagnostics.CodeAnalysis;
using Obberel.DI;
using Common.Localizations;

public class MsrOwnerViewModel : TableAdapter {

    public override void Create()
    {
    }
    
    #region Definição da Visão

    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string PartnerName = "PartnerName";
        public static readonly string CardCode = "CardCode";
        public static readonly string CardName = "CardName";
        public static readonly string MeasurementLineId = "MeasurementLineId";
        public static readonly string MeasurementToOwnerId = "MeasurementToOwnerId";
        public static readonly string MeasurementLineToOwnerId = "MeasurementLineToOwnerId";
        public static readonly string BaseValue = "BaseValue";
        public static readonly string NegotiatedValue = "NegotiatedValue";
        public static readonly string NegotiationType = "NegotiationType";
        public static readonly string DocTotalToOwner = "DocTotalToOwner";
    }

    /// <summary>
    /// Id is the only field in these view models built with the extra arguments 11, 0, true and
    /// true after DbType.Int32. Every other integer field passes only the DbType.
    /// </summary>
    private readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, 
        true);
    public int Id {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }
    
    /// <summary>
    /// CardCode, CardName and PartnerName are strings built with 200 where other fields pass a
    /// DbType. Their declaration order here differs from FieldsName, which lists PartnerName first.
    /// </summary>
    private readonly TableAdapterField m_CardCode = new(FieldsName.CardCode, FieldsDescription.CardCode, 200);
    public string CardCode {
        get => m_CardCode.GetString();
        set => m_CardCode.Value = value;
    }
    
    private readonly TableAdapterField m_CardName = new (FieldsName.CardName, FieldsDescription.CardName, 200);
    public string CardName {
        get => m_CardName.GetString();
        set => m_CardName.Value = value;
    }
    
    private readonly TableAdapterField m_PartnerName = new(FieldsName.PartnerName, FieldsDescription.PartnerName, 200);
    public string PartnerName {
        get => m_PartnerName.GetString();
        set => m_PartnerName.Value = value;
    }

    private readonly TableAdapterField m_MeasurementLineId = new(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
    public int MeasurementLineId
    {
        get => m_MeasurementLineId.GetInt32();
        set => m_MeasurementLineId.Value = value;
    }

    private readonly TableAdapterField m_MeasurementToOwnerId = new(FieldsName.MeasurementToOwnerId, FieldsDescription.MeasurementToOwnerId, DbType.Int32);
    public int MeasurementToOwnerId
    {
        get => m_MeasurementToOwnerId.GetInt32();
        set => m_MeasurementToOwnerId.Value = value;
    }

    private readonly TableAdapterField m_MeasurementLineToOwnerId = new(FieldsName.MeasurementLineToOwnerId, FieldsDescription.MeasurementLineToOwnerId, DbType.Int32);
    public int MeasurementLineToOwnerId
    {
        get => m_MeasurementLineToOwnerId.GetInt32();
        set => m_MeasurementLineToOwnerId.Value = value;
    }

    /// <summary>
    /// The decimal fields in this class pass DbType.Decimal with no trailing numbers.
    /// MsrLineGuaranteedViewModel and MsrLineSaleReportViewModel pass 18 and 6 for theirs.
    /// </summary>
    private readonly TableAdapterField m_BaseValue = new(FieldsName.BaseValue, FieldsDescription.BaseValue, DbType.Decimal);
    public decimal BaseValue {
        get => m_BaseValue.GetDecimal();
        set => m_BaseValue.Value = value;
    }
    
    private readonly TableAdapterField m_NegotiatedValue = new(FieldsName.NegotiatedValue, FieldsDescription.NegotiatedValue, DbType.Decimal);
    public decimal NegotiatedValue {
        get => m_NegotiatedValue.GetDecimal();
        set => m_NegotiatedValue.Value = value;
    }

    private readonly TableAdapterField m_NegotiationType = new(FieldsName.NegotiationType, FieldsDescription.NegotiationType, DbType.Int32);
    public int NegotiationType {
        get => m_NegotiationType.GetInt32();
        set => m_NegotiationType.Value = value;
    }

    /// <summary>
    /// The getter casts NegotiationType and the setter writes through it, so both properties always
    /// show the same stored value. C# enum casts do not check membership, so an integer outside
    /// ExpParamNegotiationTypeEnum comes back unchanged. For example, setting NegotiationType to 2
    /// makes NegotiationTypeEnum equal (ExpParamNegotiationTypeEnum)2.
    /// </summary>
    public ExpParamNegotiationTypeEnum NegotiationTypeEnum {
        get => (ExpParamNegotiationTypeEnum) NegotiationType;
        set => NegotiationType = (int) value;
    }
    
    /// <summary>
    /// DocTotalToOwner is a plain stored column. Nothing in this class derives it from BaseValue,
    /// NegotiatedValue or NegotiationType, and each of those is set on its own.
    /// </summary>
    private readonly TableAdapterField m_DocTotalToOwner = new(FieldsName.DocTotalToOwner, FieldsDescription.DocTotalToOwner, DbType.Decimal);
    public decimal DocTotalToOwner {
        get => m_DocTotalToOwner.GetDecimal();
        set => m_DocTotalToOwner.Value = value;
    }
    
    /// <summary>
    /// Labels are computed by LanguageExtension.i18n once, when these static fields initialize, and
    /// every instance's fields receive the same strings. Id and CardCode are given the same label
    /// text, so only their keys tell them apart.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string Id = LanguageExtension.i18n("Código");
        public static readonly string PartnerName = LanguageExtension.i18n("Parceiro");
        public static readonly string CardCode = LanguageExtension.i18n("Código");
        public static readonly string CardName = LanguageExtension.i18n("Descrição");
        public static readonly string MeasurementLineId = LanguageExtension.i18n("Linha da Medição");
        public static readonly string MeasurementToOwnerId = LanguageExtension.i18n("Medição p/ Prop.");
        public static readonly string MeasurementLineToOwnerId = LanguageExtension.i18n("Linha da Medição p/ Prop.");
        public static readonly string BaseValue = LanguageExtension.i18n("Valor Base");
        public static readonly string NegotiatedValue = LanguageExtension.i18n("Valor Negociado");
        public static readonly string NegotiationType = LanguageExtension.i18n("Tipo de Negociação");
        public static readonly string DocTotalToOwner = LanguageExtension.i18n("Total p/ Prop.");

    }

    #endregion

}
