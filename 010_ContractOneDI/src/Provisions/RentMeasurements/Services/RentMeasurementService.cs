/*
 * Builds a rent-measurement tree from a measurement and its rent distributions, and moves the
 * tree's statuses through release, provisioning and cancellation. CreateRentMeasurement groups
 * distributions by undertaking and then by product. Each distribution row becomes one beneficiary,
 * and each beneficiary gets one item per measurement line. Amounts are computed at the item level
 * and summed upward: item prices make the beneficiary RentTotal, beneficiary totals make the
 * product TransferValue, and those make the undertaking DistributionValue. The status methods read
 * beneficiary states through the query, then roll the result up to the rent measurement.
 * Cancelling an invoice cascades to its orders, then to their beneficiaries, then to the rent
 * measurement, and finally, once every beneficiary is cancelled, to the base measurement. Each
 * status change calls SetModifyState before Update.
 */
using ContractOne.DI.Contracts.Measurements.MeasurementLinkeds;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Measurements;
using ContractOne.DI.Provisions.RentDistributions;
using ContractOne.DI.Provisions.RentMeasurements.Queries;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Provisions.RentMeasurements.Services;

public class RentMeasurementService( IRentMeasurementBeneficiaryQuery rentMsrQuery
                                   , IRentMeasurementOrderQuery rentMsrOrderQuery
                                   , IRentMeasurementOrderService rentMsrOrderServ
                                   , IRentMeasurementInvoiceService rentMsrInvoiceServ
                                   , IMeasurementLinkedService msrLinkedServ
                                   , ITableAdapterHelper tableAdapterHelper ) : IRentMeasurementService
{
    private const int A_HUNDRED_PERCENT = 100;
    private IRentMeasurementBeneficiaryQuery _rentMsrBeneficiaryQuery = rentMsrQuery;
    private IRentMeasurementOrderQuery _rentMsrOrderQuery = rentMsrOrderQuery;
    private IRentMeasurementOrderService _rentMsrOrderServ = rentMsrOrderServ;
    private IRentMeasurementInvoiceService _rentMsrInvoiceServ = rentMsrInvoiceServ;
    private IMeasurementLinkedService _msrLinkedServ = msrLinkedServ;
    private ITableAdapterHelper _tableAdapterHelper = tableAdapterHelper;
    /// <summary>
    /// rentDistributions must not be empty, because First throws on an empty list. Classification,
    /// business place and CNPJ come from the first distribution only. The new rent measurement
    /// starts in the PartialAllowedProvisioned status. It is returned without calling Add or
    /// Update.
    /// </summary>
    public RentMeasurement CreateRentMeasurement( Measurement measurement
                                                , List<RentDistribution> rentDistributions )
    {
        // Each distinct UndertakingId becomes one undertaking. The grouping is lazy and is only
        // enumerated when the undertakings are built.
        var distsGroupedUndertaking = rentDistributions.GroupBy(p => p.UndertakingId);
        var distributionFirst = rentDistributions.First();

        var rentMeasurement = DBContractOne.CreateObject<RentMeasurement>();
        rentMeasurement.ContractId = measurement.ContractId;
        rentMeasurement.ClassificationProvisionTypeEnum = distributionFirst.ClassificationProvisionTypeEnum;
        rentMeasurement.MeasurementId = measurement.Id;
        rentMeasurement.CompanyId = measurement.CompanyId;
        rentMeasurement.BusinessPlaceId = distributionFirst.BusinessPlaceId;
        rentMeasurement.BusinessPlaceName = distributionFirst.BusinessPlaceName;
        rentMeasurement.Cnpj = distributionFirst.BusinessPlaceCnpj;
        rentMeasurement.DueDate = measurement.DueDate;
        rentMeasurement.DocTotal = measurement.DocTotal;
        rentMeasurement.SetPartialAllowedProvisioned();
        rentMeasurement.SetReferenceInitialAndFinal(measurement.ReferenceDateInitial, measurement.ReferenceDateFinal);
        rentMeasurement.Lines.AddRange(CreateRentMeasurementLines(measurement.Lines.ToList()));
        rentMeasurement.Undertakings.AddRange(CreateRentMeasurementUndertakings(distsGroupedUndertaking, measurement));
        return rentMeasurement;
    }
    /// <summary>
    /// Copies every measurement line into one rent line, keeping the order of the measurement's
    /// lines.
    /// </summary>
    private List<RentMeasurementLine> CreateRentMeasurementLines(List<MeasurementLine> msrLines)
    {
        List<RentMeasurementLine> rentLines = new();
        foreach (var msrLine in msrLines) rentLines.Add(CreateRentMeasurementLine(msrLine));
        return rentLines;
    }
    private RentMeasurementLine CreateRentMeasurementLine(MeasurementLine msrLine)
    {
        var rentLine = DBContractOne.CreateObject<RentMeasurementLine>();
        rentLine.ContractLineId = msrLine.ContractLineId;
        rentLine.MeasurementLineId = msrLine.Id;
        rentLine.ItemCode = msrLine.ItemCode;
        rentLine.ItemName = msrLine.ItemName;
        rentLine.PriceUnit = msrLine.PriceUnit;
        rentLine.MeasurementValue = msrLine.MeasurementValue;
        rentLine.SetReferenceInitialAndFinal(msrLine.ReferenceDateInitial, msrLine.ReferenceDateFinal);
        return rentLine;
    }
    private List<RentMeasurementUndertaking> CreateRentMeasurementUndertakings( IEnumerable<IGrouping<int, RentDistribution>> distsGroupedUndertaking
                                                                              , Measurement measurement )
    {
        List<RentMeasurementUndertaking> rentUndertakings = new();
        foreach (var distGroupedUndertaking in distsGroupedUndertaking)
            rentUndertakings.Add(CreateRentMeasurementUndertaking(distGroupedUndertaking, measurement));
        return rentUndertakings;
    }
    /// <summary>
    /// Descriptive and weight fields come from the first distribution in the group. BaseValue is
    /// the whole measurement's DocTotal, not a share of it.
    /// </summary>
    private RentMeasurementUndertaking CreateRentMeasurementUndertaking( IGrouping<int, RentDistribution> distGroupedUndertaking
                                                                       , Measurement measurement )
    {
        var distUndertaking = distGroupedUndertaking.FirstOrDefault();
        var rentUndertaking = DBContractOne.CreateObject<RentMeasurementUndertaking>();
        rentUndertaking.UndertakingId = distUndertaking.UndertakingId;
        rentUndertaking.UndertakingCode = distUndertaking.UndertakingCode;
        rentUndertaking.UndertakingName = distUndertaking.UndertakingName;
        rentUndertaking.BaseValue = measurement.DocTotal;
        rentUndertaking.WeightSum = distUndertaking.WeightSum;
        rentUndertaking.WeightValue = distUndertaking.WeightValue;
        rentUndertaking.DistributionPrct = distUndertaking.DistributionPrct;

        // Within one undertaking, each distinct ProductId becomes one product, and every product
        // is given all of the measurement's lines.
        var distsGroupedProduct = distGroupedUndertaking.GroupBy(p => p.ProductId);
        rentUndertaking.Products.AddRange(CreateRentMeasurementProducts(distsGroupedProduct, measurement.Lines.ToList()));
        // Summed only after the products and their beneficiaries exist, because each product's
        // TransferValue is itself a sum of beneficiary totals.
        rentUndertaking.DistributionValue = rentUndertaking.Products.Sum(c => c.TransferValue);
        return rentUndertaking;
    }
    private List<RentMeasurementProduct> CreateRentMeasurementProducts( IEnumerable<IGrouping<int, RentDistribution>> distsGroupedProduct
                                                                      , List<MeasurementLine> msrLines )
    {
        List<RentMeasurementProduct> rentProducts = new();
        foreach (var distGroupedProduct in distsGroupedProduct)
            rentProducts.Add(CreateRentMeasurementProduct(distGroupedProduct, msrLines));
        return rentProducts;
    }
    /// <summary>
    /// The product's Weight is read from the first distribution of the group. The same
    /// distribution's WeightSum and Weight drive each item's price in CalcPriceUnitFromItem.
    /// </summary>
    private RentMeasurementProduct CreateRentMeasurementProduct( IGrouping<int, RentDistribution> distGroupedProduct
                                                               , List<MeasurementLine> msrLines )
    {
        var distProduct = distGroupedProduct.FirstOrDefault();
        var rentProduct = DBContractOne.CreateObject<RentMeasurementProduct>();
        rentProduct.ProductId = distProduct.ProductId;
        rentProduct.Code = distProduct.ProductCode;
        rentProduct.Name = distProduct.ProductName;
        rentProduct.Weight = distProduct.Weight;

        rentProduct.Beneficiaries.AddRange(CreateRentMeasurementBeneficiaries(distGroupedProduct, msrLines));
        rentProduct.TransferValue = rentProduct.Beneficiaries.Sum(c => c.RentTotal);
        return rentProduct;
    }
    /// <summary>
    /// No further grouping happens here: each distribution row in the product group yields its own
    /// beneficiary.
    /// </summary>
    private List<RentMeasurementBeneficiary> CreateRentMeasurementBeneficiaries( IGrouping<int, RentDistribution> distGroupedProduct
                                                                               , List<MeasurementLine> msrLines )
    {
        List<RentMeasurementBeneficiary> rentBeneficiaries = new();
        foreach (var distBeneficiary in distGroupedProduct)
            rentBeneficiaries.Add(CreateRentMeasurementBeneficiary(distBeneficiary, msrLines));
        return rentBeneficiaries;
    }
    /// <summary>
    /// The beneficiary starts in WaitingRelease. A tax value range id is set only for the sprayed
    /// classification, and it falls back to 0 when the distribution has no range.
    /// </summary>
    private RentMeasurementBeneficiary CreateRentMeasurementBeneficiary( RentDistribution distBeneficiary
                                                                       , List<MeasurementLine> msrLines )
    {
        var rentBeneficiary = DBContractOne.CreateObject<RentMeasurementBeneficiary>();
        rentBeneficiary.BeneficiaryId = distBeneficiary.BeneficiaryId;
        rentBeneficiary.CardCode = distBeneficiary.BeneficiaryCardCode;
        rentBeneficiary.CardName = distBeneficiary.BeneficiaryCardName;
        rentBeneficiary.PercentageRent = distBeneficiary.PercentageParticipationRent;
        rentBeneficiary.TaxSum = distBeneficiary.TaxSum;
        rentBeneficiary.SetWaitingRelease();
        if (distBeneficiary.IsClassificationProvisionTypeSprayed()) 
            rentBeneficiary.TaxValueRangeId = distBeneficiary.RentDistributionTaxValueRange?.RentMeasurementTaxValueRangeId ?? 0;

        rentBeneficiary.Items.AddRange(CreateRentMeasurementItems(distBeneficiary, msrLines));
        rentBeneficiary.RentTotal = rentBeneficiary.Items.Sum(c => c.PriceUnit); // Faz a soma antes do calc taxSum
        // Each item's tax is its share of the beneficiary's TaxSum, in proportion to its price.
        // For example, a 125 item of a 250 total with a TaxSum of 30 gets 15. The item taxes add
        // up to TaxSum, give or take the 6-place rounding.
        foreach (var item in rentBeneficiary.Items)
            item.TaxSum = Math.Round(CalcTaxSumFromItem(item, rentBeneficiary), 6);
        // Set after the amounts and independent of them. The sprayed check only decides whether
        // TaxValueRangeId is filled.
        rentBeneficiary.IsCentralized = distBeneficiary.IsClassificationProvisionTypeCentralized();
        return rentBeneficiary;
    }
    /// <summary>
    /// Every beneficiary gets one item per measurement line, whether or not the line relates to its
    /// product.
    /// </summary>
    private List<RentMeasurementItem> CreateRentMeasurementItems( RentDistribution distBeneficiary
                                                                , List<MeasurementLine> msrLines )
    {
        List<RentMeasurementItem> rentItems = new();
        foreach (var msrLine in msrLines) 
            rentItems.Add(CreateRentMeasurementItem(distBeneficiary, msrLine));
        return rentItems;
    }
    private RentMeasurementItem CreateRentMeasurementItem( RentDistribution distBeneficiary
                                                         , MeasurementLine msrLine )
    {
        var rentItem = DBContractOne.CreateObject<RentMeasurementItem>();
        rentItem.ContractLineId = msrLine.ContractLineId;
        rentItem.MeasurementLineId = msrLine.Id;
        rentItem.ItemCode = msrLine.ItemCode;
        rentItem.ItemName = msrLine.ItemName;
        // Rounded to 6 places before it is summed into RentTotal, so the totals are built from the
        // rounded values.
        rentItem.PriceUnit = Math.Round(CalcPriceUnitFromItem(distBeneficiary, msrLine), 6);
        return rentItem;
    }
    /// <summary>
    /// Splits the line value by weight, then applies the participation percent. For example, value
    /// 1000, WeightSum 4, Weight 1 and 50 percent give 1000 / 4 * 1 * 0.5 = 125.
    /// </summary>
    private decimal CalcPriceUnitFromItem( RentDistribution distBeneficiary
                                         , MeasurementLine msrLine )
    {
        return msrLine.MeasurementValue / distBeneficiary.WeightSum 
             * distBeneficiary.Weight * (distBeneficiary.PercentageParticipationRent / A_HUNDRED_PERCENT);
    }
    /// <summary>
    /// Uses the RentTotal already summed from rounded item prices. The caller rounds the result to
    /// 6 places.
    /// </summary>
    private decimal CalcTaxSumFromItem( RentMeasurementItem item
                                      , RentMeasurementBeneficiary rentMsrBeneficiary )
    {
        return item.PriceUnit / rentMsrBeneficiary.RentTotal * rentMsrBeneficiary.TaxSum;
    }
    /// <summary>
    /// The rent measurement becomes Allowed only when the query reports every beneficiary allowed.
    /// Otherwise it is left untouched.
    /// </summary>
    public void SetRentMeasurementAllowed(RentMeasurement rentMeasurement)
    {
        var isAllowed = _rentMsrBeneficiaryQuery.AllRentMsrBeneficiariesAlloweds(rentMeasurement.Id);
        if (!isAllowed) return;

        rentMeasurement.SetAllowed();
        rentMeasurement.SetModifyState();
        rentMeasurement.Update();
    }
    /// <summary>
    /// The beneficiaries linked to the order take the order's invoice id and become Provisioned,
    /// one Update each. The rent measurement's status is rolled up afterwards.
    /// </summary>
    public void SetBeneficiariesProvisioneds(RentMeasurementOrder rentMsrOrder)
    {
        var rentBeneficiaries = _rentMsrBeneficiaryQuery.GetRentBeneficiariesByRentOrderId(rentMsrOrder.Id);
        foreach (var rentBeneficiary in rentBeneficiaries)
        {
            rentBeneficiary.RentMeasurementInvoiceId = rentMsrOrder.RentMeasurementInvoiceId;
            rentBeneficiary.SetProvisioned();
            rentBeneficiary.SetModifyState();
            rentBeneficiary.Update();
        }
        SetRentMeasurementProvisioned(rentMsrOrder);
    }
    /// <summary>
    /// When every beneficiary is provisioned, the measurement becomes Provisioned. When some are
    /// not and the measurement is Allowed, it goes back to PartialAllowedProvisioned. Any other
    /// status is left as it is.
    /// </summary>
    private void SetRentMeasurementProvisioned(RentMeasurementOrder rentMsrOrder)
    {
        var rentMeasurement = DBContractOne.GetByKey<RentMeasurement>(rentMsrOrder.RentMeasurementId);
        var isProvisioned = _rentMsrBeneficiaryQuery.AllRentMsrBeneficiariesProvisioneds(rentMsrOrder.RentMeasurementId);
        if (isProvisioned)
        {
            rentMeasurement.SetProvisioned();
            rentMeasurement.SetModifyState();
            rentMeasurement.Update();
        }
        else if (rentMeasurement.IsStatusAllowed())
        {
            rentMeasurement.SetPartialAllowedProvisioned();
            rentMeasurement.SetModifyState();
            rentMeasurement.Update();
        }
    }
    /// <summary>
    /// The invoice is cancelled first, then each order linked to that invoice id is cancelled along
    /// with its beneficiaries.
    /// </summary>
    public void CancelRentMeasurementInvoice(RentMeasurementInvoice rentMsrInvoice)
    {
        _rentMsrInvoiceServ.CancelRentMeasurementInvoice(rentMsrInvoice);
        var rentOrders = _rentMsrOrderQuery.GetRentOrdersByRentInvoiceId(rentMsrInvoice.Id);
        foreach (var rentOrder in rentOrders)
            CancelRentMeasurementOrder(rentOrder);
    }
    /// <summary>
    /// The SAP order and its local record are cancelled before the beneficiaries and the rent
    /// measurement are updated.
    /// </summary>
    public void CancelRentMeasurementOrder(RentMeasurementOrder rentMsrOrder)
    {
        _rentMsrOrderServ.CancelRentMeasurementOrder(rentMsrOrder);
        CancelRentMeasurementBeneficiaries(rentMsrOrder);
    }
    /// <summary>
    /// The order's beneficiaries go back to WaitingRelease before the rent measurement is checked,
    /// so the check sees their new state.
    /// </summary>
    private void CancelRentMeasurementBeneficiaries(RentMeasurementOrder rentMsrOrder)
    {
        var rentBeneficiaries = _rentMsrBeneficiaryQuery.GetRentBeneficiariesByRentOrderId(rentMsrOrder.Id);
        foreach (var rentBeneficiary in rentBeneficiaries)
            CancelRentMeasurementBeneficiary(rentBeneficiary);
        CancelRentMeasurement(rentMsrOrder);
    }
    private void CancelRentMeasurementBeneficiary(RentMeasurementBeneficiary rentMsrBenef)
    {
        rentMsrBenef.SetWaitingRelease();
        rentMsrBenef.SetModifyState();
        rentMsrBenef.Update();
    }
    /// <summary>
    /// When the query reports every beneficiary cancelled, the base measurement is cancelled and
    /// the rent measurement becomes Canceled. Otherwise an Allowed or Provisioned measurement goes
    /// back to PartialAllowedProvisioned, and any other status is left as it is.
    /// </summary>
    private void CancelRentMeasurement(RentMeasurementOrder rentMsrOrder)
    {
        var rentMeasurement = DBContractOne.GetByKey<RentMeasurement>(rentMsrOrder.RentMeasurementId);
        var isAllCanceled = _rentMsrBeneficiaryQuery.AllRentMsrBenefCanceleds(rentMeasurement.Id);
        if (isAllCanceled)
        {
            CancelMeasurement(rentMeasurement.MeasurementId);
            rentMeasurement.SetCanceled();
            rentMeasurement.SetModifyState();
            rentMeasurement.Update();
        }
        else if (rentMeasurement.IsStatusAllowed() || rentMeasurement.IsStatusProvisioned())
        {
            rentMeasurement.SetPartialAllowedProvisioned();
            rentMeasurement.SetModifyState();
            rentMeasurement.Update();
        }
    }
    /// <summary>
    /// Logging is disabled on the measurement before it and its linked documents are cancelled.
    /// After that, the approval of the linked measurements is set again for the same id.
    /// </summary>
    private void CancelMeasurement(int measurementId)
    {
        var measurement = DBContractOne.GetByKey<Measurement>(measurementId, "Medição");
        _tableAdapterHelper.DisableLog<Measurement>(measurement);
        measurement.CancelMeasurementAndDocsLinkeds();
        _msrLinkedServ.SetMeasurementsApprove(measurementId);
    }
}
