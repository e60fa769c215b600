/*
 * Maps one guaranteed row of a measurement line. The guarantee type and the minimum type are
 * stored as int columns, each with a typed enum view and predicate helpers that read through it.
 */
using ContractOne.Domain.Contracts.ContractLines;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Measurements.MeasurementLineGuaranteeds;

[Table(Name = "IV_C1_MeasurementLineGuaranteed")]
public class MeasurementLineGuaranteed
{
    /// <summary>
    /// NotColumn members are ignored by the LinqToDB mapping, so FromMeasurementGrouped and
    /// ContractLineRefId live only in memory and are lost when the row is reloaded.
    /// </summary>
    [NotColumn] public bool FromMeasurementGrouped { get; set; }
    [NotColumn] public int ContractLineRefId { get; set; }

    [LinqToDB.Mapping.Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [LinqToDB.Mapping.Column] public int MeasurementLineId { get; set; }
    [LinqToDB.Mapping.Column] public int MeasurementLineRefId { get; set; }
    [LinqToDB.Mapping.Column] public decimal MeasurementDiscount { get; set; }
    [LinqToDB.Mapping.Column] public decimal MeasurementBaseValue { get; set; }
    [LinqToDB.Mapping.Column] public decimal MeasurementBaseTotal { get; set; }
    [LinqToDB.Mapping.Column] public decimal MeasurementValue { get; set; }
    [LinqToDB.Mapping.Column] public int Sequence { get; set; }
    [LinqToDB.Mapping.Column] public int Type { get; set; }
    /// <summary>
    /// The enum view only casts the stored int, so writing TypeEnum changes Type and the reverse.
    /// An int with no matching enum member still casts, and then every Is-type predicate below
    /// returns false.
    /// </summary>
    [NotColumn]
    public GuaranteedTypeEnum TypeEnum
    {
        get => (GuaranteedTypeEnum)Type;
        set => Type = (int)value;
    }
    [LinqToDB.Mapping.Column] public int MeasurementLineRefOwnerId { get; set; }
    [LinqToDB.Mapping.Column] public int GuaranteedMinimumType { get; set; }
    /// <summary>
    /// Same pattern as TypeEnum, backed by GuaranteedMinimumType; the two minimum-type predicates
    /// read through this cast.
    /// </summary>
    [NotColumn] public GuaranteedMinimumTypeEnum GuaranteedMinimumTypeEnum
    {
        get => (GuaranteedMinimumTypeEnum)GuaranteedMinimumType;
        set => GuaranteedMinimumType = (int)value;
    }

    public bool IsTypeNone() =>
        TypeEnum == GuaranteedTypeEnum.None;
    
    public bool IsTypeCustomer() =>
        GuaranteedTypeEnum.Customer == TypeEnum;
    
    public bool IsTypeOwner() =>
        GuaranteedTypeEnum.Owner == TypeEnum;

    public bool IsGuaranteedMinimumTypeNone() =>
        GuaranteedMinimumTypeEnum == GuaranteedMinimumTypeEnum.None;
    
    public bool IsGuaranteedMinimumTypeMinimumValue() =>
        GuaranteedMinimumTypeEnum.MinimumValue == GuaranteedMinimumTypeEnum;
}
