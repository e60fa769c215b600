/*
 * Wraps IBillingLineRepository. Reads, Add and Update pass straight to the repository with no
 * checks of their own. CreateBillingLineByMeasurementApportionment builds a new, unsaved
 * BillingLine from a measurement apportionment by copying its ids, item, amounts, discount and
 * gross-up fields, and it keeps a reference to the source.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;

namespace ContractOne.Domain.Billings.BillingLines;

public class BillingLineService : IBillingLineService
{
    private readonly IBillingLineRepository _billingLineRepository;

    public BillingLineService(IBillingLineRepository billingLineRepository)
    {
        _billingLineRepository = billingLineRepository;
    }

    public BillingLine Get(int id)
    {
        return _billingLineRepository.Get(id);
    }

    public List<BillingLine> GetByBillingId(int billingId)
    {
        return _billingLineRepository.GetByBillingId(billingId);
    }

    public void Add(BillingLine billingLine)
    {
        _billingLineRepository.Add(billingLine);
    }

    public void Update(BillingLine billingLine)
    {
        _billingLineRepository.Update(billingLine);
    }

    /// <summary>
    /// BillingId, DocEntry, DateAdd, ObjType and NewValueAfterRate are not set, so they stay at
    /// their defaults until a caller fills them. The apportionment's Id becomes
    /// MeasurementApportionmentId, and its DiscPercent goes into DiscPrcnt. The source object is
    /// assigned, not copied, so later changes to it show through MeasurementApportionment.
    /// </summary>
    public BillingLine CreateBillingLineByMeasurementApportionment(MeasurementApportionment msrApportionment)
    {
        var billingLine = new BillingLine
        {
            ContractId = msrApportionment.ContractId,
            MeasurementId = msrApportionment.MeasurementId,
            MeasurementApportionmentId = msrApportionment.Id,
            DueDate = msrApportionment.DueDate,
            InstallmentId = msrApportionment.InstallmentId,
            InstallmentSequence = msrApportionment.InstallmentSequence,
            ContractLineId = msrApportionment.ContractLineId,
            MeasurementLineId = msrApportionment.MeasurementLineId,
            BillingTypeEnum = msrApportionment.BillingTypeEnum,
            ItemCode = msrApportionment.ItemCode,
            ItemName = msrApportionment.ItemName,
            Quantity = msrApportionment.Quantity,
            PriceUnit = msrApportionment.PriceUnit,
            DocTotal = msrApportionment.DocTotal,
            UsageId = msrApportionment.UsageId,
            SalesOrderDocEntry = msrApportionment.SalesOrderDocEntry,
            DiscPrcnt = msrApportionment.DiscPercent,
            DiscTotal = msrApportionment.DiscTotal,
            PrjCode = msrApportionment.PrjCode,
            WhsCode = msrApportionment.WhsCode,
            GrossUpPercent = msrApportionment.GrossUpPercent,
            GrossUpValue = msrApportionment.GrossUpValue,
            UseGrossUp = msrApportionment.UseGrossUp,
            MeasurementApportionment = msrApportionment
        };

        return billingLine;
    }
}
