/*
 * Describes one measurement line's guaranteed record as a set of typed columns. Each private
 * TableAdapterField pairs a column key from FieldsName with a localized label from
 * FieldsDescription. Each public property reads the stored value through that field's typed getter
 * and writes by assigning its Value. TypeEnum places the GuaranteedTypeEnum view over the integer
 * Type column, and the three IsType helpers compare against that view. Create is overridden with
 * an empty body, so the field initializers are the only setup done when the class is built.
 */
namespace ContractOne.DI.Contracts.Measurements.ViewModels;

using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Obberel.DI;
using Common.Localizations;

public class MsrLineGuaranteedViewModel : TableAdapter {

    public override void Create()
    {
    }

    #region Definição da Visão

    /// <summary>
    /// Column keys are kept as static readonly strings, each equal to the name of the property that
    /// exposes it. Changing one changes the key handed to its TableAdapterField but leaves the
    /// property name as it is.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string MeasurementLineId = "MeasurementLineId";
        public static readonly string MeasurementRefId = "MeasurementRefId";
        public static readonly string MeasurementLineRefId = "MeasurementLineRefId";
        public static readonly string ItemCode = "ItemCode";
        public static readonly string ItemName = "ItemName";
        public static readonly string MeasurementDiscount = "MeasurementDiscount";
        public static readonly string MeasurementBaseValue = "MeasurementBaseValue";
        public static readonly string MeasurementBaseTotal = "MeasurementBaseTotal";
        public static readonly string MeasurementValue = "MeasurementValue";
        public static readonly string Sequence = "Sequence";
        public static readonly string Type = "Type";
        public static readonly string MeasurementLineRefOwnerId = "MeasurementLineRefOwnerId";
    }

    /// <summary>
    /// Every field is built from its FieldsName key, its FieldsDescription label and a column kind.
    /// Field initializers run in declaration order, so the keys and labels are read as each field
    /// is created.
    /// </summary>
    private readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32);
    public int Id {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }

    private readonly TableAdapterField m_MeasurementLineId = new(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
    public int MeasurementLineId
    {
        get => m_MeasurementLineId.GetInt32();
        set => m_MeasurementLineId.Value = value;
    }

    private readonly TableAdapterField m_MeasurementRefId = new(FieldsName.MeasurementRefId, FieldsDescription.MeasurementRefId, DbType.Int32);
    public int MeasurementRefId
    {
        get => m_MeasurementRefId.GetInt32();
        set => m_MeasurementRefId.Value = value;
    }
    
    private readonly TableAdapterField m_MeasurementLineRefId = new(FieldsName.MeasurementLineRefId, FieldsDescription.MeasurementLineRefId, DbType.Int32);
    public int MeasurementLineRefId
    {
        get => m_MeasurementLineRefId.GetInt32();
        set => m_MeasurementLineRefId.Value = value;
    }

    /// <summary>
    /// ItemCode and ItemName pass an integer where the other fields pass a DbType: 50 here and 200
    /// for ItemName.
    /// </summary>
    private readonly TableAdapterField m_ItemCode = new(FieldsName.ItemCode, FieldsDescription.ItemCode, 50);
    public string ItemCode
    {
        get => m_ItemCode.GetString();
        set => m_ItemCode.Value = value;
    }

    private readonly TableAdapterField m_ItemName = new(FieldsName.ItemName, FieldsDescription.ItemName, 200);
    public string ItemName
    {
        get => m_ItemName.GetString();
        set => m_ItemName.Value = value;
    }

    /// <summary>
    /// The four decimal columns in this class pass 18 and 6 after DbType.Decimal.
    /// MsrOwnerViewModel's decimal fields leave these arguments out.
    /// </summary>
    private readonly TableAdapterField m_MeasurementDiscount = new(FieldsName.MeasurementDiscount, FieldsDescription.MeasurementDiscount, DbType.Decimal,
        18, 6);
    public decimal MeasurementDiscount
    {
        get => m_MeasurementDiscount.GetDecimal();
        set => m_MeasurementDiscount.Value = value;
    }

    private readonly TableAdapterField m_MeasurementBaseValue = new(FieldsName.MeasurementBaseValue, FieldsDescription.MeasurementBaseValue, DbType.Decimal,
        18, 6);
    public decimal MeasurementBaseValue
    {
        get => m_MeasurementBaseValue.GetDecimal();
        set => m_MeasurementBaseValue.Value = value;
    }

    private readonly TableAdapterField m_MeasurementBaseTotal = new(FieldsName.MeasurementBaseTotal, FieldsDescription.MeasurementBaseTotal, DbType.Decimal,
        18, 6);
    public decimal MeasurementBaseTotal
    {
        get => m_MeasurementBaseTotal.GetDecimal();
        set => m_MeasurementBaseTotal.Value = value;
    }
    
    private readonly TableAdapterField m_MeasurementValue = new(FieldsName.MeasurementValue, FieldsDescription.MeasurementValue, DbType.Decimal,
        18, 6);
    public decimal MeasurementValue
    {
        get => m_MeasurementValue.GetDecimal();
        set => m_MeasurementValue.Value = value;
    }
    
    private readonly TableAdapterField m_Sequence = new(FieldsName.Sequence, FieldsDescription.Sequence, DbType.Int32);
    public int Sequence
    {
        get => m_Sequence.GetInt32();
        set => m_Sequence.Value = value;
    }

    private readonly TableAdapterField m_Type = new(FieldsName.Type, FieldsDescription.Type, DbType.Int32);
    public int Type
    {
        get => m_Type.GetInt32();
        set => m_Type.Value = value;
    }

    /// <summary>
    /// TypeEnum stores nothing of its own. The getter casts Type and the setter writes back through
    /// Type, so both properties always show the same stored integer. C# enum casts do not check
    /// membership, so an integer that matches no GuaranteedTypeEnum member comes through as that
    /// raw value instead of failing.
    /// </summary>
    public GuaranteedTypeEnum TypeEnum
    {
        get => (GuaranteedTypeEnum) Type;
        set => Type = (int) value;
    }
    
    private readonly TableAdapterField m_MeasurementLineRefOwnerId = new(FieldsName.MeasurementLineRefOwnerId, FieldsDescription.MeasurementLineRefOwnerId, DbType.Int32);
    public int MeasurementLineRefOwnerId
    {
        get => m_MeasurementLineRefOwnerId.GetInt32();
        set => m_MeasurementLineRefOwnerId.Value = value;
    }
    
    /// <summary>
    /// Each label is computed by LanguageExtension.i18n once, when the struct's static fields are
    /// initialized. After that the same string is kept for the life of the process and shared by
    /// every instance's fields.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string Id = LanguageExtension.i18n("Id");
        public static readonly string MeasurementLineId = LanguageExtension.i18n("Linha da Medição");
        public static readonly string MeasurementRefId = LanguageExtension.i18n("Medição");
        public static readonly string MeasurementLineRefId = LanguageExtension.i18n("Linha de Ref.");
        public static readonly string ItemCode = LanguageExtension.i18n("Nº do Item");
        public static readonly string ItemName = LanguageExtension.i18n("Descrição");
        public static readonly string MeasurementDiscount = LanguageExtension.i18n("Desconto");
        public static readonly string MeasurementBaseValue = LanguageExtension.i18n("Valor Base");
        public static readonly string MeasurementBaseTotal = LanguageExtension.i18n("Total Base");
        public static readonly string MeasurementValue = LanguageExtension.i18n("Valor Considerado");
        public static readonly string Sequence = LanguageExtension.i18n("Sequência");
        public static readonly string Type = LanguageExtension.i18n("Tipo");
        public static readonly string MeasurementLineRefOwnerId = LanguageExtension.i18n("Linha da Med. p/ Proprietário");
    }
    #endregion
    

    /// <summary>
    /// Enum Equals boxes TypeEnum and compares both type and value, which gives the same answer as
    /// ==. If Type holds an integer that matches no member, this check and the other two all return
    /// false.
    /// </summary>
    public bool IsTypeNone() => 
        GuaranteedTypeEnum.None.Equals(TypeEnum);

    /// <summary>
    /// Setting TypeEnum to Customer writes Customer's integer into Type, which makes this check
    /// return true.
    /// </summary>
    public bool IsTypeCustomer() => 
        GuaranteedTypeEnum.Customer.Equals(TypeEnum);
    
    /// <summary>
    /// TypeEnum reads Type on every call, so this result follows the latest value written to either
    /// Type or TypeEnum.
    /// </summary>
    public bool IsTypeOwner() => 
        GuaranteedTypeEnum.Owner.Equals(TypeEnum);

}
