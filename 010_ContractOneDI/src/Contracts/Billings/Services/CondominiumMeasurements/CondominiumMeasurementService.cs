/*
 * Builds a condominium measurement tree from a contract measurement, then moves its status and its
 * owners' statuses as owner shares are provisioned or canceled. CreateCondominiumMeasurement turns
 * each measurement line and extra cost into a line. Under each line it nests undertakings grouped
 * by UndertakingId, products grouped by ProductId, and one owner per distribution record. Owner
 * DocTotal values are summed upward into product TransferValue, undertaking DistributionValue and,
 * for contract lines whose flag allows it, the line MeasurementValue. The status methods work on
 * persisted records read through _msrOwnerQuery, so each owner update is saved before the header
 * status is re-evaluated.
 */
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.MeasurementLinkeds;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Measurements;
using Obberel.DI;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts.Billings.Services.CondominiumMeasurements
{
    public class CondominiumMeasurementService : ICondominiumMeasurementService
    {
        /// <summary>
        /// Collaborators are supplied by the constructor and only read afterwards; the owner and
        /// order queries read saved records, while the order, invoice and linked services carry out
        /// cancellations outside this class.
        /// </summary>
        private ICondominiumMeasurementOwnerQuery _msrOwnerQuery;
        private ICondominiumMeasurementOrderQuery _msrOrderQuery;
        private ICondominiumMeasurementOrderService _msrOrderServ;
        private ICondominiumMeasurementInvoiceService _msrInvoiceServ;
        private IMeasurementLinkedService _msrLinkedServ;
        private ITableAdapterHelper _tableAdapterHelper;

        public CondominiumMeasurementService(ICondominiumMeasurementOwnerQuery msrOwnerQuery,
                                             ICondominiumMeasurementOrderQuery msrOrderQuery,
                                             ICondominiumMeasurementOrderService msrOrderServ,
                                             ICondominiumMeasurementInvoiceService msrInvoiceServ,
                                             IMeasurementLinkedService msrLinkedServ,
                                             ITableAdapterHelper tableAdapterHelper)
        {
            _msrOwnerQuery = msrOwnerQuery;
            _msrOrderQuery = msrOrderQuery;
            _msrOrderServ = msrOrderServ;
            _msrInvoiceServ = msrInvoiceServ;
            _msrLinkedServ = msrLinkedServ;
            _tableAdapterHelper = tableAdapterHelper;
        }

        /// <summary>
        /// Header-level distribution data (classification provision type and business place) comes
        /// from the first distribution of the first line that has a BillingCalculation, so the
        /// measurement needs at least one such line with at least one distribution.
        /// </summary>
        public CondominiumMeasurement CreateCondominiumMeasurement(Measurement measurement)
        {
            CondominiumDistribution condDist = measurement.Lines.FirstOrDefault(c => c.BillingCalculation != null).BillingCalculation.Condominiums.FirstOrDefault();

            CondominiumMeasurement condMeasurement = DBContractOne.CreateObject<CondominiumMeasurement>();
            condMeasurement.ContractId = measurement.ContractId;
            condMeasurement.ClassificationProvisionTypeEnum = condDist.ClassificationProvisionTypeEnum;
            condMeasurement.MeasurementId = measurement.Id;
            condMeasurement.CompanyId = measurement.CompanyId;
            condMeasurement.BusinessPlaceId = condDist.BusinessPlaceId;
            condMeasurement.BusinessPlaceName = condDist.BusinessPlaceName;
            condMeasurement.DueDate = measurement.DueDate;
            // DateTime.MinValue marks an unset date and leaves the header date untouched; set
            // dates keep only their date part.
            if (measurement.ReferenceDateInitial != DateTime.MinValue) condMeasurement.ReferenceDateInitial = measurement.ReferenceDateInitial.Date;
            if (measurement.ReferenceDateFinal != DateTime.MinValue) condMeasurement.ReferenceDateFinal = measurement.ReferenceDateFinal.Date;
            // A new header starts in the status set by SetPartialAllowedProvisioned;
            // SetCondMeasurementAllowed and the provision and cancel paths move it from there.
            condMeasurement.SetPartialAllowedProvisioned();
            condMeasurement.DateAdd = measurement.DateAdd;
            condMeasurement.UserCode = Connection.Instance.ConnectionParameter.UserName;
            // Contract lines are added before extra costs, and each kind goes through its own
            // overload of CreateCondMeasurementLines.
            condMeasurement.Lines.AddRange(CreateCondMeasurementLines(measurement.Lines.ToList(), condMeasurement));
            condMeasurement.Lines.AddRange(CreateCondMeasurementLines(measurement.ExtraCosts.ToList(), condMeasurement));
            // Runs after both line sets are built, because the total may be the sum of the lines'
            // MeasurementValue.
            SetDocTotal(condMeasurement, measurement);
            return condMeasurement;
        }

        private List<CondominiumMeasurementLine> CreateCondMeasurementLines(List<MeasurementLine> msrLines, CondominiumMeasurement condMsr)
        {
            List<CondominiumMeasurementLine> condMsrLines = new List<CondominiumMeasurementLine>();

            foreach (MeasurementLine msrLine in msrLines)
                condMsrLines.Add(CreateMeasurementLine(msrLine, condMsr));

            return condMsrLines;
        }

        /// <summary>
        /// For a contract line, DocLineId holds the contract line id and MeasurementDocLineId the
        /// measurement line id. The line value is set last, since it can depend on the undertaking
        /// totals built just before.
        /// </summary>
        private CondominiumMeasurementLine CreateMeasurementLine(MeasurementLine msrLine, CondominiumMeasurement condMsr)
        {
            BillingCalculation billingCalculation = msrLine.BillingCalculation;

            CondominiumMeasurementLine condMsrLine = DBContractOne.CreateObject<CondominiumMeasurementLine>();
            condMsrLine.DocLineId = msrLine.ContractLineId;
            condMsrLine.MeasurementDocLineId = msrLine.Id;
            condMsrLine.ItemCode = msrLine.ItemCode;
            condMsrLine.ItemName = msrLine.ItemName;
            condMsrLine.PriceUnit = msrLine.PriceUnit;
            condMsrLine.CondominiumIndexTypeEnum = billingCalculation.CondominiumIndexTypeEnum;
            condMsrLine.SourceEnum = CondominiumMeasurementLineSourceEnum.ContractLine;
            condMsrLine.AllowSumOfOwnersSmallerThanTotalToRelease = billingCalculation.AllowSumOfOwnersValuesSmallerThanTotalToRelease;
            if (msrLine.ReferenceDateInitial != DateTime.MinValue) condMsrLine.ReferenceDateInitial = msrLine.ReferenceDateInitial.Date;
            if (msrLine.ReferenceDateFinal != DateTime.MinValue) condMsrLine.ReferenceDateFinal = msrLine.ReferenceDateFinal.Date;

            // GroupBy keeps undertakings in the order their UndertakingId first appears in
            // Condominiums, and each group becomes one undertaking on this line.
            IEnumerable<IGrouping<int, CondominiumDistribution>> dists = billingCalculation.Condominiums.GroupBy(p => p.UndertakingId);

            condMsrLine.Undertakings.AddRange(CreateMeasurementUndertakings(dists, condMsrLine, condMsr));

            // Must follow the AddRange above, because with the flag set the value is the sum of
            // the undertakings' DistributionValue.
            SetMeasurementValue(condMsrLine, billingCalculation);

            return condMsrLine;
        }


        private List<CondominiumMeasurementLine> CreateCondMeasurementLines(List<MeasurementExtraCost> extraCosts, CondominiumMeasurement condMsr)
        {
            List<CondominiumMeasurementLine> condMsrLines = new List<CondominiumMeasurementLine>();

            foreach (MeasurementExtraCost msrExtraCost in extraCosts)
                condMsrLines.Add(CreateMeasurementLine(msrExtraCost, condMsr));

            return condMsrLines;
        }

        /// <summary>
        /// An extra cost line takes MeasurementValue and DocTotalAllowed straight from LineTotal
        /// instead of from owner sums. Its reference dates are copied without the MinValue check
        /// used for contract lines, and DocLineId holds the product extra cost id.
        /// </summary>
        private CondominiumMeasurementLine CreateMeasurementLine(MeasurementExtraCost msrExtraCost, CondominiumMeasurement condMsr)
        {
            BillingCalculation billingCalculation = msrExtraCost.BillingCalculation;

            CondominiumMeasurementLine condMsrLine = DBContractOne.CreateObject<CondominiumMeasurementLine>();
            condMsrLine.DocLineId = msrExtraCost.ProductExtraCostId;
            condMsrLine.MeasurementDocLineId = msrExtraCost.Id;
            condMsrLine.ItemCode = msrExtraCost.ItemCode;
            condMsrLine.ItemName = msrExtraCost.ItemName;
            condMsrLine.PriceUnit = msrExtraCost.PriceUnit;
            condMsrLine.MeasurementValue = msrExtraCost.LineTotal;
            condMsrLine.DocTotalAllowed = msrExtraCost.LineTotal;
            condMsrLine.CondominiumIndexTypeEnum = billingCalculation.CondominiumIndexTypeEnum;
            condMsrLine.ReferenceDateInitial = msrExtraCost.ReferenceDateInitial.Date;
            condMsrLine.ReferenceDateFinal = msrExtraCost.ReferenceDateFinal.Date;
            condMsrLine.SourceEnum = CondominiumMeasurementLineSourceEnum.ExtraCost;

            IEnumerable<IGrouping<int, CondominiumDistribution>> dists = billingCalculation.Condominiums.GroupBy(p => p.UndertakingId);

            condMsrLine.Undertakings.AddRange(CreateMeasurementUndertakings(dists, condMsrLine, condMsr));

            return condMsrLine;
        }

        /// <summary>
        /// Yields one undertaking per UndertakingId group, in the order the groups are enumerated.
        /// </summary>
        private List<CondominiumMeasurementUndertaking> CreateMeasurementUndertakings(IEnumerable<IGrouping<int, CondominiumDistribution>> distsGroupedUndertaking,
                                                                                      CondominiumMeasurementLine condMsrLine, CondominiumMeasurement condMsr)
        {
            List<CondominiumMeasurementUndertaking> undertakings = new List<CondominiumMeasurementUndertaking>();

            foreach (IGrouping<int, CondominiumDistribution> distGroupedUndertaking in distsGroupedUndertaking)
                undertakings.Add(CreateMeasurementUndertaking(distGroupedUndertaking, condMsrLine, condMsr));

            return undertakings;
        }

        /// <summary>
        /// Id, code, name and DistributionPrct come from the first record of the group, so all
        /// records sharing an UndertakingId are expected to agree on them. DistributionValue is the
        /// sum of the products' TransferValue; for example, products of 100 and 50 give 150.
        /// </summary>
        private CondominiumMeasurementUndertaking CreateMeasurementUndertaking(IGrouping<int, CondominiumDistribution> distGroupedUndertaking, CondominiumMeasurementLine condMsrLine, CondominiumMeasurement condMsr)
        {
            CondominiumDistribution distUndertaking = distGroupedUndertaking.FirstOrDefault();

            CondominiumMeasurementUndertaking condUndertaking = DBContractOne.CreateObject<CondominiumMeasurementUndertaking>();
            condUndertaking.UndertakingId = distUndertaking.UndertakingId;
            condUndertaking.UndertakingCode = distUndertaking.UndertakingCode;
            condUndertaking.UndertakingName = distUndertaking.UndertakingName;
            condUndertaking.DistributionPrct = distUndertaking.DistributionPrct;

            IEnumerable<IGrouping<int, CondominiumDistribution>> dists = distGroupedUndertaking.GroupBy(p => p.ProductId);

            condUndertaking.Products.AddRange(CreateMeasurementProducts(dists, condMsrLine, condMsr));
            condUndertaking.DistributionValue = condUndertaking.Products.Sum(c => c.TransferValue);
            return condUndertaking;
        }

        private List<CondominiumMeasurementProduct> CreateMeasurementProducts(IEnumerable<IGrouping<int, CondominiumDistribution>> distsGroupedProduct,
                                                                              CondominiumMeasurementLine condMsrLine, CondominiumMeasurement condMsr)
        {
            List<CondominiumMeasurementProduct> products = new List<CondominiumMeasurementProduct>();

            foreach (IGrouping<int, CondominiumDistribution> distGroupedProduct in distsGroupedProduct)
                products.Add(CreateMeasurementProduct(distGroupedProduct, condMsrLine, condMsr));

            return products;
        }

        /// <summary>
        /// Product fields come from the first record sharing the ProductId. No further grouping is
        /// done, so each distribution record yields its own owner, and TransferValue is the sum of
        /// those owners' DocTotal.
        /// </summary>
        private CondominiumMeasurementProduct CreateMeasurementProduct(IGrouping<int, CondominiumDistribution> distGroupedProduct,
                                                                       CondominiumMeasurementLine condMsrLine, CondominiumMeasurement condMsr)
        {
            CondominiumDistribution distProduct = distGroupedProduct.FirstOrDefault();

            CondominiumMeasurementProduct condProduct = DBContractOne.CreateObject<CondominiumMeasurementProduct>();
            condProduct.ProductId = distProduct.ProductId;
            condProduct.Code = distProduct.ProductCode;
            condProduct.Name = distProduct.ProductName;
            condProduct.CommonCharges = distProduct.CommonCharges;
            condProduct.CondominiumFee = distProduct.CondominiumFee;
            condProduct.CalculationIndex = distProduct.CalculationIndex;

            List<CondominiumMeasurementOwner> msrOwnersTmp = CreateMeasurementOwners(distGroupedProduct, condMsrLine);

            condProduct.Owners.AddRange(msrOwnersTmp);
            // The same owner instances are added both to the product and to the header's
            // OwnersTemp, which ends up as a flat list of every owner across all lines and extra
            // costs.
            condMsr.OwnersTemp.AddRange(msrOwnersTmp);

            condProduct.TransferValue = condProduct.Owners.Sum(c => c.DocTotal);

            return condProduct;
        }

        private List<CondominiumMeasurementOwner> CreateMeasurementOwners(IGrouping<int, CondominiumDistribution> distProduct,
                                                                          CondominiumMeasurementLine condMsrLine)
        {
            List<CondominiumMeasurementOwner> condOwners = new List<CondominiumMeasurementOwner>();

            foreach (CondominiumDistribution distOwner in distProduct)
                condOwners.Add(CreateMeasurementOwner(distOwner, condMsrLine));

            return condOwners;
        }

        /// <summary>
        /// Each owner starts waiting for release and keeps a reference back to its line.
        /// IsCentralized is taken from the distribution's classification provision type.
        /// </summary>
        private CondominiumMeasurementOwner CreateMeasurementOwner(CondominiumDistribution distOwner,
                                                                   CondominiumMeasurementLine condMsrLine)
        {
            CondominiumMeasurementOwner owner = DBContractOne.CreateObject<CondominiumMeasurementOwner>();
            owner.OwnerId = distOwner.OwnerId;
            owner.CardCode = distOwner.OwnerCode;
            owner.CardName = distOwner.OwnerName;
            owner.PercentageParticipation = distOwner.PercentageParticipation;
            owner.DocTotal = distOwner.DocTotal;
            owner.SetWaitingRelease();
            owner.UndertakingId = distOwner.UndertakingId;
            owner.ProductId = distOwner.ProductId;
            owner.IsCentralized = distOwner.IsClassificationProvisionTypeCentralized();
            owner.CondominiumMeasurementLine = condMsrLine;
            return owner;
        }

        /// <summary>
        /// Reads saved owners by the header Id, so the owners must already be stored. If any owner
        /// is not allowed, the header is left unchanged.
        /// </summary>
        public void SetCondMeasurementAllowed(CondominiumMeasurement condMeasurement)
        {
            bool allMsrOwnerAlloweds = _msrOwnerQuery.AllMsrOwnersAlloweds(condMeasurement.Id);

            if (!allMsrOwnerAlloweds)
                return;

            condMeasurement.SetAllowed();
            // SetModifyState precedes each Update in this class, marking the object as changed
            // before it is saved.
            condMeasurement.SetModifyState();
            condMeasurement.Update();
        }

        /// <summary>
        /// Each owner of the order receives the order's invoice id and the provisioned status, and
        /// is saved one at a time. The header is re-evaluated afterwards, because that check
        /// queries the stored owners.
        /// </summary>
        public void SetOwnersProvisioneds(CondominiumMeasurementOrder msrOrder)
        {
            List<CondominiumMeasurementOwner> msrOwners = _msrOwnerQuery.GetMsrOwnersByMsrOrderId(msrOrder.Id);

            foreach (CondominiumMeasurementOwner msrOwner in msrOwners)
            {
                msrOwner.CondominiumMeasurementInvoiceId = msrOrder.CondominiumMeasurementInvoiceId;
                msrOwner.SetProvisioned();
                msrOwner.SetModifyState();
                msrOwner.Update();
            }

            SetCondMeasurementProvisioned(msrOrder);
        }

        /// <summary>
        /// When every owner is provisioned, the header becomes provisioned. Otherwise it drops to
        /// the partial status only if it is currently allowed, and any other status is kept. For
        /// example, with 2 of 3 owners provisioned and the header allowed, it becomes partial.
        /// </summary>
        private void SetCondMeasurementProvisioned(CondominiumMeasurementOrder msrOrder)
        {
            CondominiumMeasurement condMeasurement = DBContractOne.GetByKey<CondominiumMeasurement>(msrOrder.CondominiumMeasurementId);

            bool allMsrOwnersProvisioneds = _msrOwnerQuery.AllMsrOwnersProvisioneds(msrOrder.CondominiumMeasurementId);
            if (allMsrOwnersProvisioneds)
            {
                condMeasurement.SetProvisioned();
                condMeasurement.SetModifyState();
                condMeasurement.Update();
            }
            else if (condMeasurement.IsStatusAllowed())
            {
                condMeasurement.SetPartialAllowedProvisioned();
                condMeasurement.SetModifyState();
                condMeasurement.Update();
            }
        }

        /// <summary>
        /// The invoice is canceled through the invoice service first. Then every order linked to
        /// that invoice id is canceled, which in turn resets its owners and re-evaluates the
        /// header.
        /// </summary>
        public void CancelMeasurementInvoice(CondominiumMeasurementInvoice msrInvoice, bool cancelOnDocDate)
        {
            _msrInvoiceServ.CancelMeasurementInvoice(msrInvoice, cancelOnDocDate);

            List<CondominiumMeasurementOrder> msrOrders = _msrOrderQuery.GetMsrOrdersByMsrInvoiceId(msrInvoice.Id);

            foreach (CondominiumMeasurementOrder msrOrder in msrOrders)
                CancelMeasurementOrder(msrOrder);
        }

        /// <summary>
        /// The order itself is canceled before its owners, and the owners' reset then triggers the
        /// header check.
        /// </summary>
        public void CancelMeasurementOrder(CondominiumMeasurementOrder msrOrder)
        {
            _msrOrderServ.CancelMeasurementOrder(msrOrder);

            CancelMeasurementOwners(msrOrder);
        }

        /// <summary>
        /// All owners of the order are reset and saved before the header is checked once, since
        /// that check reads the stored owner statuses.
        /// </summary>
        private void CancelMeasurementOwners(CondominiumMeasurementOrder msrOrder)
        {
            List<CondominiumMeasurementOwner> msrOwners = _msrOwnerQuery.GetMsrOwnersByMsrOrderId(msrOrder.Id);

            foreach (CondominiumMeasurementOwner msrOwner in msrOwners)
                CancelMeasurementOwner(msrOwner);

            CancelMeasurement(msrOrder);
        }

        /// <summary>
        /// The history record is written after the update, so it captures the reset status together
        /// with whatever order and invoice ids the owner still holds.
        /// </summary>
        private void CancelMeasurementOwner(CondominiumMeasurementOwner msrOwner)
        {
            msrOwner.SetWaitingRelease();
            msrOwner.SetModifyState();
            msrOwner.Update();
            AddMsrOwnerHist(msrOwner);
        }

        /// <summary>
        /// When the owner query reports every owner canceled, the source measurement is canceled
        /// before the header is set to canceled. Otherwise an allowed or provisioned header drops
        /// to the partial status, and any other status is kept.
        /// </summary>
        private void CancelMeasurement(CondominiumMeasurementOrder msrOrder)
        {
            CondominiumMeasurement condMeasurement = DBContractOne.GetByKey<CondominiumMeasurement>(msrOrder.CondominiumMeasurementId);

            bool allMsrOwnersCanceleds = _msrOwnerQuery.AllMsrOwnersCanceleds(condMeasurement.Id);
            if (allMsrOwnersCanceleds)
            {
                CancelMeasurement(condMeasurement.MeasurementId);

                condMeasurement.SetCanceled();
                condMeasurement.SetModifyState();
                condMeasurement.Update();
            }
            else if (condMeasurement.IsStatusAllowed() || condMeasurement.IsStatusProvisioned())
            {
                condMeasurement.SetPartialAllowedProvisioned();
                condMeasurement.SetModifyState();
                condMeasurement.Update();
            }
        }

        /// <summary>
        /// Logging for the loaded measurement is switched off through the table adapter helper
        /// before it and its linked documents are canceled. The linked measurement service is then
        /// called with the same id.
        /// </summary>
        private void CancelMeasurement(int measurementId)
        {
            Measurement measurement = DBContractOne.GetByKey<Measurement>(measurementId, "Medição");
            _tableAdapterHelper.DisableLog<Measurement>(measurement);
            measurement.CancelMeasurementAndDocsLinkeds();

            _msrLinkedServ.SetMeasurementsApprove(measurementId);
        }

        /// <summary>
        /// Each field is copied from the owner as it stands when the history record is added.
        /// </summary>
        private void AddMsrOwnerHist(CondominiumMeasurementOwner msrOwner)
        {
            CondominiumMeasurementOwnerHist ownerHist = DBContractOne.CreateObject<CondominiumMeasurementOwnerHist>();
            ownerHist.CondominiumMeasurementOwnerId = msrOwner.Id;
            ownerHist.CondominiumMeasurementProductId = msrOwner.CondominiumMeasurementProductId;
            ownerHist.OwnerId = msrOwner.OwnerId;
            ownerHist.CardCode = msrOwner.CardCode;
            ownerHist.CardName = msrOwner.CardName;
            ownerHist.PercentageParticipation = msrOwner.PercentageParticipation;
            ownerHist.DocTotal = msrOwner.DocTotal;
            ownerHist.Status = msrOwner.Status;
            ownerHist.CondominiumMeasurementOrderId = msrOwner.CondominiumMeasurementOrderId;
            ownerHist.CondominiumMeasurementInvoiceId = msrOwner.CondominiumMeasurementInvoiceId;
            ownerHist.Add();
        }

        /// <summary>
        /// With the flag set, the line value is the owners' total and may fall short of
        /// DocTotalToAllow; DocTotalAllowed always keeps DocTotalToAllow. For example, with
        /// DocTotalToAllow 1000, owners summing to 900 and the flag set, MeasurementValue is 900
        /// and DocTotalAllowed is 1000.
        /// </summary>
        private void SetMeasurementValue(CondominiumMeasurementLine condMsrLine, BillingCalculation billCalc)
        {
            if (condMsrLine.AllowSumOfOwnersSmallerThanTotalToRelease)
                condMsrLine.MeasurementValue = condMsrLine.Undertakings.Sum(u => u.DistributionValue);
            else
                condMsrLine.MeasurementValue = billCalc.DocTotalToAllow;

            condMsrLine.DocTotalAllowed = billCalc.DocTotalToAllow;
        }

        /// <summary>
        /// If any line has the flag, the total is the sum of every line's MeasurementValue, extra
        /// cost lines included: 900 plus an extra cost of 50 gives 950. Otherwise it is
        /// ValueProvision plus the extra costs: 1000 plus 50 gives 1050.
        /// </summary>
        private void SetDocTotal(CondominiumMeasurement condMeasurement, Measurement measurement)
        {
            if (condMeasurement.Lines.Any(c => c.AllowSumOfOwnersSmallerThanTotalToRelease))
                condMeasurement.DocTotal = condMeasurement.Lines.Sum(c => c.MeasurementValue);
            else
                condMeasurement.DocTotal = measurement.ValueProvision + measurement.ExtraCosts.Sum(c => c.LineTotal);
        }
    }
}
