/*
 * Builds unsaved MeasurementApportionmentLine objects from a measurement line; Get, Add and Update
 * pass straight to the repository. One builder splits a line by an apportionment's percentage, and
 * the other carries the whole line over. Both follow the same order: set total and unit price,
 * derive Quantity, copy item and OcrCode fields, apply discount or gross-up, then let
 * SetQuantityAndPrice override quantity and price. Because the discount is computed from LineTotal
 * before that override, reordering the steps changes the amounts.
 */
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;

public class MeasurementApportionmentLineService : IMeasurementApportionmentLineService
{
    private readonly IMeasurementApportionmentLineRepository _measurementApportionmentLineRepository;

    public MeasurementApportionmentLineService(IMeasurementApportionmentLineRepository measurementApportionmentLineRepository)
    {
        _measurementApportionmentLineRepository = measurementApportionmentLineRepository;
    }

    public MeasurementApportionmentLine Get(int id)
    {
        return _measurementApportionmentLineRepository.Get(id);
    }

    public List<MeasurementApportionmentLine> GetByMeasurementApportionmentId(int measurementApportionmentId)
    {
        return _measurementApportionmentLineRepository.GetByMeasurementApportionmentId(measurementApportionmentId);
    }

    public void Add(MeasurementApportionmentLine measurementApportionmentLine)
    {
        _measurementApportionmentLineRepository.Add(measurementApportionmentLine);
    }

    public void Update(MeasurementApportionmentLine measurementApportionmentLine)
    {
        _measurementApportionmentLineRepository.Update(measurementApportionmentLine);
    }

    /// <summary>
    /// Item code, name, usage and warehouse come from the apportionment, and a non-empty
    /// AlternativeItemName replaces ItemName. Ids, OcrCode values, billing type and PrjCode come
    /// from the measurement line.
    /// </summary>
    public MeasurementApportionmentLine CreateMeasurementApportionmentLineToAllow(Measurement measurement, MeasurementLine measurementLine, Apportionment apportionment,
        Setting setting)
    {
        var lineAllowToInvoice = new MeasurementApportionmentLine
        {
            MeasurementId = measurement.Id,
            ContractId = measurement.ContractId,
            MeasurementLineId = measurementLine.Id,
            ContractLineId = measurementLine.ContractLineId,
            UseGrossUp = measurementLine.UseGrossUp
        };

        // CalcQuantity on the next step uses the total and price set here; SetQuantityAndPrice may
        // replace both later.
        SetTotalsToAllow(measurementLine, apportionment, lineAllowToInvoice);

        lineAllowToInvoice.Quantity = lineAllowToInvoice.CalcQuantity();
        lineAllowToInvoice.UsageId = apportionment.Usages;
        lineAllowToInvoice.BillingTypeEnum = measurementLine.BillingTypeEnum;
        lineAllowToInvoice.ItemCode = apportionment.ItemCode;
        lineAllowToInvoice.ItemName = !string.IsNullOrEmpty(apportionment.AlternativeItemName) ? apportionment.AlternativeItemName : apportionment.ItemName;
        lineAllowToInvoice.OcrCode = measurementLine.OcrCode;
        lineAllowToInvoice.OcrCode2 = measurementLine.OcrCode2;
        lineAllowToInvoice.OcrCode3 = measurementLine.OcrCode3;
        lineAllowToInvoice.OcrCode4 = measurementLine.OcrCode4;
        lineAllowToInvoice.OcrCode5 = measurementLine.OcrCode5;
        lineAllowToInvoice.WhsCode = apportionment.WhsCode;

        SetDiscountByGrossUp(measurementLine, apportionment, lineAllowToInvoice);
        SetQuantityAndPrice(measurementLine, setting, lineAllowToInvoice);

        lineAllowToInvoice.PrjCode = measurementLine.PrjCode;

        return lineAllowToInvoice;
    }

    /// <summary>
    /// LineTotal is the apportionment percentage of either TotalAfterGuaranteedOwnerValue or
    /// MeasurementTotal, rounded to 6 places with midpoints away from zero. For example, 40 percent
    /// of 1000 gives 400. In the first branch PriceUnit is the whole
    /// TotalAfterGuaranteedOwnerValue, so CalcQuantity yields the share as a fraction: 400 / 1000 =
    /// 0.4.
    /// </summary>
    private void SetTotalsToAllow(MeasurementLine measurementLine, Apportionment apportionment, MeasurementApportionmentLine msrApportionmentLine)
    {
        var percentageItem = apportionment.Percentage;

        if (measurementLine.ConsiderGuaranteedOwnerValueInOrder)
        {
            msrApportionmentLine.LineTotal = Math.Round(percentageItem * (measurementLine.TotalAfterGuaranteedOwnerValue / 100), 6, MidpointRounding.AwayFromZero);
            msrApportionmentLine.PriceUnit = measurementLine.TotalAfterGuaranteedOwnerValue;
        }
        else
        {
            msrApportionmentLine.LineTotal = Math.Round(percentageItem * (measurementLine.MeasurementTotal / 100), 6, MidpointRounding.AwayFromZero);
            msrApportionmentLine.PriceUnit = apportionment.PriceUnit;
        }
    }

    /// <summary>
    /// Without gross-up, DiscPercent is the installment discount and DiscValue is that percentage
    /// of LineTotal, which stays unchanged; for example, 400 at 5 percent gives 20. With gross-up,
    /// AddGrossUp lowers LineTotal instead.
    /// </summary>
    private static void SetDiscountByGrossUp(MeasurementLine measurementLine, Apportionment measurementLineApportionment, MeasurementApportionmentLine msrApportionmentLine)
    {
        if (!msrApportionmentLine.UseGrossUp)
        {
            msrApportionmentLine.DiscPercent = measurementLine.DiscPercentInstallment;
            msrApportionmentLine.DiscValue = msrApportionmentLine.LineTotal * (msrApportionmentLine.DiscPercent / 100);
            return;
        }

        msrApportionmentLine.AddGrossUp(measurementLine, measurementLineApportionment);
    }

    /// <summary>
    /// The first test to match wins. Billing by calculation, or by installments when
    /// ConsiderCalculatedQuantityWhenReleasing is off, makes the line one unit priced at LineTotal.
    /// Otherwise, a measurement billed by quantity takes the measured quantity and LineTotal
    /// divided by it, for example 900 over 4 gives 225. Any other line keeps its earlier Quantity
    /// and PriceUnit.
    /// </summary>
    private static void SetQuantityAndPrice(MeasurementLine measurementLine, Setting setting, MeasurementApportionmentLine msrApportionmentLine)
    {
        var isMeasurement = measurementLine.IsBillingMeasurement();
        var isMeasurementByQuantity = measurementLine.IsMeasurementByQuantity();

        var isItemWithBillingByCalc = measurementLine.IsBillingByCalculation() ||
                                      (measurementLine.IsBillingWithInstallments() && !setting.ConsiderCalculatedQuantityWhenReleasing);
        if (isItemWithBillingByCalc)
        {
            msrApportionmentLine.PriceUnit = msrApportionmentLine.LineTotal;
            msrApportionmentLine.Quantity = 1;
        }
        else if (isMeasurement && isMeasurementByQuantity)
        {
            msrApportionmentLine.Quantity = measurementLine.MeasurementQuantityTotal;
            // A MeasurementQuantityTotal of zero leaves the unit price as already set.
            if (msrApportionmentLine.Quantity != 0)
                msrApportionmentLine.PriceUnit = Math.Round(msrApportionmentLine.LineTotal / msrApportionmentLine.Quantity, 6, MidpointRounding.AwayFromZero);
        }
    }

    /// <summary>
    /// Copies the whole measurement line, with no percentage split. ContractLineItemDesc is stored
    /// as AlternativeDescription and does not replace ItemName.
    /// </summary>
    public MeasurementApportionmentLine CreateMeasurementApportionmentLineByMeasurementLines(Measurement measurement, MeasurementLine measurementLine, Setting setting)
    {
        var msrApportionmentLine = new MeasurementApportionmentLine
        {
            MeasurementId = measurement.Id,
            ContractId = measurement.ContractId,
            MeasurementLineId = measurementLine.Id,
            ContractLineId = measurementLine.ContractLineId,
            UseGrossUp = measurementLine.UseGrossUp
        };

        SetTotals(measurementLine, msrApportionmentLine);

        msrApportionmentLine.Quantity = msrApportionmentLine.CalcQuantity();
        msrApportionmentLine.UsageId = measurementLine.UsageId;
        msrApportionmentLine.BillingTypeEnum = measurementLine.BillingTypeEnum;
        msrApportionmentLine.ItemCode = measurementLine.ItemCode;
        msrApportionmentLine.ItemName = measurementLine.ItemName;
        msrApportionmentLine.AlternativeDescription = measurementLine.ContractLineItemDesc;
        msrApportionmentLine.OcrCode = measurementLine.OcrCode;
        msrApportionmentLine.OcrCode2 = measurementLine.OcrCode2;
        msrApportionmentLine.OcrCode3 = measurementLine.OcrCode3;
        msrApportionmentLine.OcrCode4 = measurementLine.OcrCode4;
        msrApportionmentLine.OcrCode5 = measurementLine.OcrCode5;
        msrApportionmentLine.WhsCode = measurementLine.WhsCode;

        SetDiscount(measurementLine, msrApportionmentLine);
        SetQuantityAndPrice(measurementLine, setting, msrApportionmentLine);

        msrApportionmentLine.PrjCode = measurementLine.PrjCode;

        return msrApportionmentLine;
    }

    /// <summary>
    /// LineTotal is the full MeasurementTotal, unrounded. The unit price is the contract line's
    /// item price when IsListItemOrigin is true, otherwise the measurement line's own price.
    /// </summary>
    private void SetTotals(MeasurementLine measurementLine, MeasurementApportionmentLine msrApportionmentLine)
    {
        msrApportionmentLine.LineTotal = measurementLine.MeasurementTotal;
        msrApportionmentLine.PriceUnit = measurementLine.IsListItemOrigin ? measurementLine.ContractLineItemPrice : measurementLine.PriceUnit;
    }

    /// <summary>
    /// Sets the discount fields the same way whether or not UseGrossUp is set; this path never
    /// calls AddGrossUp. For example, LineTotal 1000 at 2.5 percent gives a DiscValue of 25.
    /// </summary>
    private static void SetDiscount(MeasurementLine measurementLine, MeasurementApportionmentLine msrApportionmentLine)
    {
        msrApportionmentLine.DiscPercent = measurementLine.DiscPercentInstallment;
        msrApportionmentLine.DiscValue = msrApportionmentLine.LineTotal * (msrApportionmentLine.DiscPercent / 100);
    }
}
