/*
 * Maps the negotiation applied to a measurement line and links it to an owner measurement and an
 * owner line. It keeps the base and negotiated values and the owner document total, and stores the
 * negotiation type as an int with an enum view.
 */
using ContractOne.Domain.Contracts.ContractLines;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineNegotiations;

[Table(Name = "IV_C1_MeasurementLineNegotiation")]
public class MeasurementLineNegotiation
{
    [LinqToDB.Mapping.Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [LinqToDB.Mapping.Column] public int MeasurementLineId { get; set; }
    [LinqToDB.Mapping.Column] public int MeasurementToOwnerId { get; set; }
    [LinqToDB.Mapping.Column] public int MeasurementLineToOwnerId { get; set; }
    [LinqToDB.Mapping.Column] public decimal BaseValue { get; set; }
    [LinqToDB.Mapping.Column] public decimal NegotiatedValue { get; set; }
    [LinqToDB.Mapping.Column] public int NegotiationType { get; set; }
    [NotColumn]
    public ExpParamNegotiationTypeEnum NegotiationTypeEnum
    {
        get => (ExpParamNegotiationTypeEnum)NegotiationType;
        set => NegotiationType = (int)value;
    }
    [LinqToDB.Mapping.Column] public decimal DocTotalToOwner { get; set; }

    /// <summary>
    /// Enum Equals compares values, so these helpers behave like ==; an int with no enum member
    /// makes all three return false.
    /// </summary>
    public bool IsNegotiationTypeNone() => ExpParamNegotiationTypeEnum.None.Equals(NegotiationTypeEnum);
    public bool IsNegotiationTypeNegotiatedLimit() => ExpParamNegotiationTypeEnum.NegotiatedLimit.Equals(NegotiationTypeEnum);
    public bool IsNegotiationTypeFixedValue() => ExpParamNegotiationTypeEnum.FixedValue.Equals(NegotiationTypeEnum);
}
