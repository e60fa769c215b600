/*
 * Maps one row of IV_C1_MeasurementApportionmentLine, the share of a measurement line prepared for
 * billing. It also carries the arithmetic used while building that share. AddGrossUp lowers the
 * line total by the installment discount when gross-up is on, and CalcQuantity derives a quantity
 * from total and unit price. MeasurementApportionmentLineFilter supplies expressions for querying
 * rows by id or by parent apportionment.
 */
using System.Linq.Expressions;
using ContractOne.Domain.Contracts.ContractLines;

namespace ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;

[LinqToDB.Mapping.Table(Name = "IV_C1_MeasurementApportionmentLine")]
public class MeasurementApportionmentLine
{
    [LinqToDB.Mapping.Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [LinqToDB.Mapping.Column] public int MeasurementApportionmentId { get; set; }

    [LinqToDB.Mapping.Column] public int ContractId { get; set; }

    [LinqToDB.Mapping.Column] public int ContractLineId { get; set; }

    [LinqToDB.Mapping.Column] public int MeasurementId { get; set; }

    [LinqToDB.Mapping.Column] public string? ItemCode { get; set; }

    [LinqToDB.Mapping.Column] public string? ItemName { get; set; }

    [LinqToDB.Mapping.Column] public decimal Quantity { get; set; }

    [LinqToDB.Mapping.Column] public decimal PriceUnit { get; set; }

    [LinqToDB.Mapping.Column] public int UsageId { get; set; }

    [LinqToDB.Mapping.Column] public decimal LineTotal { get; set; }

    [LinqToDB.Mapping.Column] public string? OcrCode { get; set; }

    [LinqToDB.Mapping.Column] public string? OcrCode2 { get; set; }

    [LinqToDB.Mapping.Column] public string? OcrCode3 { get; set; }

    [LinqToDB.Mapping.Column] public string? OcrCode4 { get; set; }

    [LinqToDB.Mapping.Column] public string? OcrCode5 { get; set; }

    [LinqToDB.Mapping.Column] public string? WhsCode { get; set; }

    [LinqToDB.Mapping.Column] public decimal DiscPercent { get; set; }

    [LinqToDB.Mapping.Column] public decimal DiscValue { get; set; }

    [LinqToDB.Mapping.Column] public int MeasurementLineId { get; set; }

    [LinqToDB.Mapping.Column] public decimal GrossUpPercent { get; set; }

    [LinqToDB.Mapping.Column] public decimal GrossUpValue { get; set; }

    [LinqToDB.Mapping.Column] public bool UseGrossUp { get; set; }

    [LinqToDB.Mapping.Column] public decimal ValueProvisionBeforeGrossUp { get; set; }

    [LinqToDB.Mapping.Column] public int BillingType { get; set; }

    /// <summary>
    /// Typed view over BillingType: setting it writes the int, and reading it casts with no range
    /// check.
    /// </summary>
    public BillingTypeEnum BillingTypeEnum
    {
        get => (BillingTypeEnum)BillingType;
        set => BillingType = (int)value;
    }

    [LinqToDB.Mapping.NotColumn] public string? PrjCode { get; set; }

    [LinqToDB.Mapping.NotColumn] public string? AlternativeDescription { get; set; }

    /// <summary>
    /// Does nothing when UseGrossUp is false. Otherwise, the gross-up share is GrossUpValue times
    /// the apportionment percentage, and the installment discount is taken from LineTotal minus
    /// that share. LineTotal then loses only the discount, not the share. Example: LineTotal 1000,
    /// GrossUpValue 200, Percentage 50 and DiscPercentInstallment 10 give a share of 100, a base of
    /// 900 and a discount of 90. The results are ValueProvisionBeforeGrossUp 810, GrossUpValue 100
    /// and LineTotal 910. DiscPercent and DiscValue are left untouched.
    /// </summary>
    public void AddGrossUp(Domain.Measurements.MeasurementLines.MeasurementLine measurementLine, Contracts.ContractLines.Apportionments.Apportionment apportionment)
    {
        if (!UseGrossUp) return;
        
        var grossUpInOrder = measurementLine.GrossUpValue * (apportionment.Percentage / 100);
        var totalAfterGrossUp = LineTotal - grossUpInOrder;
        var installmentDiscountValue = totalAfterGrossUp * (measurementLine.DiscPercentInstallment / 100);

        ValueProvisionBeforeGrossUp = totalAfterGrossUp - installmentDiscountValue;

        GrossUpPercent = measurementLine.GrossUpPercent;
        GrossUpValue = grossUpInOrder;
        LineTotal -= installmentDiscountValue;
    }

    /// <summary>
    /// Divides total by unit price, or returns 1 when the price is zero or negative, which also
    /// avoids dividing by zero. For example, LineTotal 250 with PriceUnit 50 gives 5.
    /// </summary>
    public decimal CalcQuantity()
    {
        return PriceUnit > decimal.Zero ? LineTotal / PriceUnit : decimal.One;
    }

    public bool IsBillingMeasurement() => BillingTypeEnum == BillingTypeEnum.Measurement;
}

public class MeasurementApportionmentLineFilter
{
    /// <summary>
    /// Returns expression trees rather than delegates, so a LINQ provider can translate the
    /// comparison into a query.
    /// </summary>
    public static Expression<Func<MeasurementApportionmentLine, bool>> Get(int id)
    {
        return x => x.Id == id;
    }

    public static Expression<Func<MeasurementApportionmentLine, bool>> GetByMeasurementApportionmentId(int measurementApportionmentId)
    {
        return x => x.MeasurementApportionmentId == measurementApportionmentId;
    }
}
