/*
 * Turns a measurement into a beneficiary provision document. For each measurement line that
 * carries an InstallmentProvision, the flat distribution rows are regrouped into a tree: provision
 * line, then undertaking, then product, then owner, then beneficiary. Each node is created through
 * the table adapter helper. Totals roll up from the bottom: beneficiary DocTotal sums into owner
 * ValueParticipation, owners sum into product TransferValue, and products sum into undertaking
 * DistributionValue. Every created beneficiary is also collected flat on the header's
 * BneficiariesTemp list. The remaining methods load and save stored provisions and measurements
 * and change their status through the repository and the measurement service.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Measurements;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Repositories;
using Obberel.DI;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Services
{
    public class BeneficiaryProvisionService : IBeneficiaryProvisionService
    {
        /// <summary>
        /// Backs Get, Add and Update, so the status-changing methods below read and persist
        /// provisions through this repository.
        /// </summary>
        private readonly IBeneficiaryProvisionRepository _beneficiaryProvisionRepository;
        private readonly IBeneficiaryProvisionBenefService _beneficiaryProvisionBenefService;
        private readonly ITableAdapterHelper _tableAdapterHelper;
        private readonly IBeneficiaryProvisionInvoiceService _invoiceService;
        private readonly IBeneficiaryProvisionOrderService _orderService;
        /// <summary>
        /// Loads, updates and cancels measurements in SetMeasurementProvisioned and
        /// CancelMeasurement.
        /// </summary>
        private readonly IMeasurementService _measurementService;

        public BeneficiaryProvisionService(
            IBeneficiaryProvisionRepository beneficiaryProvisionRepository,
            IBeneficiaryProvisionBenefService beneficiaryProvisionBenefService,
            ITableAdapterHelper tableAdapterHelper,
            IBeneficiaryProvisionInvoiceService invoiceService,
            IBeneficiaryProvisionOrderService orderService,
            IMeasurementService measurementService)
        {
            _beneficiaryProvisionRepository = beneficiaryProvisionRepository;
            _beneficiaryProvisionBenefService = beneficiaryProvisionBenefService;
            _tableAdapterHelper = tableAdapterHelper;
            _invoiceService = invoiceService;
            _orderService = orderService;
            _measurementService = measurementService;
        }

        public BeneficiaryProvision CreateBeneficiaryProvision(Measurement measurement)
        {
            // Header fields such as classification type and business place come only from the
            // first distribution of the first line that has an InstallmentProvision, so they are
            // treated as shared by all rows. At least one such line with at least one distribution
            // is required; otherwise a null is dereferenced here or at the next use and a
            // NullReferenceException is thrown.
            var beneficiaryProvisionDistribution = measurement.Lines
                .FirstOrDefault(c => c.InstallmentProvision != null).InstallmentProvision.Distributions
                .FirstOrDefault();

            var benefProvision = _tableAdapterHelper.CreateObject<BeneficiaryProvision>();

            benefProvision.ContractId = measurement.ContractId;
            benefProvision.ClassificationProvisionTypeEnum = beneficiaryProvisionDistribution.ClassificationProvisionTypeEnum;
            benefProvision.MeasurementId = measurement.Id;
            benefProvision.CompanyId = measurement.CompanyId;
            benefProvision.BusinessPlaceId = beneficiaryProvisionDistribution.BusinessPlaceId;
            benefProvision.BusinessPlaceName = beneficiaryProvisionDistribution.BusinessPlaceName;
            benefProvision.DueDate = measurement.DueDate;
            // Taking .Date drops the time of day, so the reference range holds calendar dates
            // only; lines do the same.
            benefProvision.ReferenceDateInitial = measurement.ReferenceDateInitial.Date;
            benefProvision.ReferenceDateFinal = measurement.ReferenceDateFinal.Date;
            benefProvision.SetAllowed();
            benefProvision.DateAdd = measurement.DateAdd;
            // The user code comes from the current connection's user name, not from the
            // measurement.
            benefProvision.UserCode = Connection.Instance.ConnectionParameter.UserName;

            // Lines without an InstallmentProvision are skipped, so the provision can have fewer
            // lines than the measurement.
            foreach (var msrLine in measurement.Lines.Where(c => c.InstallmentProvision != null))
                benefProvision.Lines.Add(CreateLine(msrLine, benefProvision));

            // The header total is copied from the measurement's ValueProvision rather than summed
            // from the lines built above.
            benefProvision.DocTotal = measurement.ValueProvision;

            return benefProvision;

        }

        public BeneficiaryProvisionLine CreateLine(MeasurementLine msrLine, BeneficiaryProvision benefProvision)
        {
            var instProv = msrLine.InstallmentProvision;

            var benefProvLine = _tableAdapterHelper.CreateObject<BeneficiaryProvisionLine>();

            benefProvLine.DocLineId = msrLine.ContractLineId;
            benefProvLine.MeasurementDocLineId = msrLine.Id;
            benefProvLine.ItemCode = msrLine.ItemCode;
            benefProvLine.ItemName = msrLine.ItemName;
            benefProvLine.PriceUnit = msrLine.PriceUnit;
            benefProvLine.ReferenceDateInitial = msrLine.ReferenceDateInitial.Date;
            benefProvLine.ReferenceDateFinal = msrLine.ReferenceDateFinal.Date;

            // GroupBy keeps the order in which each key first appears. For example, rows with
            // undertaking ids 5, 7, 5 give group 5 with two rows, followed by group 7 with one
            // row.
            var groupedUndertakings = instProv.Distributions
               .GroupBy(p => p.UndertakingId);

            foreach (var distGroupedUndertaking in groupedUndertakings)
                benefProvLine.Undertakings.Add(CreateUndertaking(distGroupedUndertaking, benefProvLine, benefProvision));

            // The chained assignment sets both DocTotalAllowed and MeasurementValue to the
            // measurement line's value.
            benefProvLine.DocTotalAllowed = benefProvLine.MeasurementValue = msrLine.MeasurementValue;

            return benefProvLine;
        }

        public BeneficiaryProvisionUndertaking CreateUndertaking(
            IGrouping<int, BeneficiaryProvisionDistribution> distGroupedUndertaking,
            BeneficiaryProvisionLine benefProvLine,
            BeneficiaryProvision benefProvision
            )
        {
            // A GroupBy group is never empty, so this row is never null. Undertaking-level fields
            // are read from the group's first row only.
            var dist = distGroupedUndertaking.FirstOrDefault();

            var benefProvUndertaking = _tableAdapterHelper.CreateObject<BeneficiaryProvisionUndertaking>();

            benefProvUndertaking.UndertakingId = dist.UndertakingId;
            benefProvUndertaking.UndertakingCode = dist.UndertakingCode;
            benefProvUndertaking.UndertakingName = dist.UndertakingName;
            benefProvUndertaking.DistributionPrct = dist.DistributionPrct;

            var groupedProducts = distGroupedUndertaking
               .GroupBy(p => p.ProductId);

            foreach (var distGroupedProduct in groupedProducts)
                benefProvUndertaking.Products.Add(CreateProduct(distGroupedProduct, benefProvLine, benefProvision));

            // For example, products with TransferValue 100 and 50 give a DistributionValue of 150.
            // This works only because each product's TransferValue was set before it was added.
            benefProvUndertaking.DistributionValue = benefProvUndertaking.Products.Sum(c => c.TransferValue);

            return benefProvUndertaking;


        }

        public BeneficiaryProvisionProduct CreateProduct(
            IGrouping<int, BeneficiaryProvisionDistribution> distGroupedProduct,
            BeneficiaryProvisionLine benefProvLine,
            BeneficiaryProvision benefProvision
            )
        {
            // Weight, WeightSum and WeightValue are copied from the first row of the product group
            // and are not aggregated.
            var dist = distGroupedProduct.FirstOrDefault();

            var benefProvProduct = _tableAdapterHelper.CreateObject<BeneficiaryProvisionProduct>();

            benefProvProduct.ProductId = dist.ProductId;
            benefProvProduct.ProductCode = dist.ProductCode;
            benefProvProduct.ProductName = dist.ProductName;
            benefProvProduct.Weight = dist.Weight;
            benefProvProduct.WeightSum = dist.WeightSum;
            benefProvProduct.WeightValue = dist.WeightValue;

            // Grouping is done inside a product group that is itself inside an undertaking group.
            // The same owner therefore gets a separate node under each undertaking and product
            // pair.
            var groupedOwners = distGroupedProduct
               .GroupBy(p => p.OwnerId);

            foreach (var distGroupedOwner in groupedOwners)
                benefProvProduct.Owners.Add(CreateOwner(distGroupedOwner, benefProvLine, benefProvision));

            benefProvProduct.TransferValue = benefProvProduct.Owners.Sum(c => c.ValueParticipation);

            return benefProvProduct;
        }

        public BeneficiaryProvisionOwner CreateOwner(
            IGrouping<int, BeneficiaryProvisionDistribution> distGroupedOwner,
            BeneficiaryProvisionLine benefProvLine,
            BeneficiaryProvision benefProvision
            )
        {
            var dist = distGroupedOwner.FirstOrDefault();

            var benefProvOwner = _tableAdapterHelper.CreateObject<BeneficiaryProvisionOwner>();

            benefProvOwner.OwnerId = dist.OwnerId;
            benefProvOwner.OwnerCardCode = dist.OwnerCode;
            benefProvOwner.OwnerCardName = dist.OwnerName;
            benefProvOwner.PercentageParticipation = dist.OwnerPercentageParticipation;
            // Centralized status is derived from the first row's classification provision type.
            benefProvOwner.IsCentralized = dist.IsClassificationProvisionTypeCentralized();

            // Each distribution row in the owner group becomes its own beneficiary without further
            // grouping, so repeated beneficiary rows stay separate entries.
            var benefs = CreateBeneficiaries(distGroupedOwner, benefProvLine);

            benefProvOwner.Beneficiaries.AddRange(benefs);

            // For example, beneficiaries with DocTotal 30 and 70 give a ValueParticipation of 100,
            // which then feeds the product's TransferValue.
            benefProvOwner.ValueParticipation = benefProvOwner.Beneficiaries.Sum(c => c.DocTotal);

            // The same beneficiary instances go into both the owner and the header's flat list, so
            // a change made through one list is seen through the other.
            benefProvision.BneficiariesTemp.AddRange(benefs);

            return benefProvOwner;
        }

        public List<BeneficiaryProvisionBenef> CreateBeneficiaries(
            IGrouping<int, BeneficiaryProvisionDistribution> distGroupedOwner,
            BeneficiaryProvisionLine benefProvLine
            )
        {
            var benefList = new List<BeneficiaryProvisionBenef>();

            foreach (var distBeneficiary in distGroupedOwner)
                benefList.Add(CreateBeneficiary(distBeneficiary, benefProvLine));

            return benefList;

        }

        public BeneficiaryProvisionBenef CreateBeneficiary(
            BeneficiaryProvisionDistribution distBeneficiary,
            BeneficiaryProvisionLine benefProvLine
            )
        {
            var benefProvisionBenef = _tableAdapterHelper.CreateObject<BeneficiaryProvisionBenef>();

            benefProvisionBenef.BeneficiaryId = distBeneficiary.BeneficiaryId;
            benefProvisionBenef.CardCode = distBeneficiary.BeneficiaryCardCode;
            benefProvisionBenef.CardName = distBeneficiary.BeneficiaryCardName;
            benefProvisionBenef.PercentageParticipation = distBeneficiary.BeneficiaryPercentageParticipation;
            benefProvisionBenef.DocTotal = distBeneficiary.DocTotal;
            benefProvisionBenef.CntctPrsnCode = distBeneficiary.CntctPrsnCode;
            benefProvisionBenef.CntctPrsnName = distBeneficiary.CntctPrsnName;
            benefProvisionBenef.BankAbsEntry = distBeneficiary.BankAbsEntry;
            benefProvisionBenef.BankCode = distBeneficiary.BankCode;
            benefProvisionBenef.BankAccount = distBeneficiary.BankAccount;
            benefProvisionBenef.BankAccountName = distBeneficiary.BankAccountName;
            benefProvisionBenef.BankBranch = distBeneficiary.BankBranch;
            benefProvisionBenef.SetAllowed();
            benefProvisionBenef.IsCentralized = distBeneficiary.IsClassificationProvisionTypeCentralized();

            // These ids record where the beneficiary sits in the tree, so entries in the header's
            // flat list can be matched back to their undertaking, product and owner.
            benefProvisionBenef.UndertakingId = distBeneficiary.UndertakingId;
            benefProvisionBenef.ProductId = distBeneficiary.ProductId;
            benefProvisionBenef.OwnerId = distBeneficiary.OwnerId;

            // A back-reference to the provision line the beneficiary belongs to.
            benefProvisionBenef.BeneficiaryProvisionLine = benefProvLine;

            return benefProvisionBenef;
        }

        public BeneficiaryProvision Get(int id)
            => _beneficiaryProvisionRepository.Get(id);

        public void Add(BeneficiaryProvision beneficiaryProvision) =>
            _beneficiaryProvisionRepository.Add(beneficiaryProvision);

        public void Update(BeneficiaryProvision beneficiaryProvision) =>
            _beneficiaryProvisionRepository.Update(beneficiaryProvision);

        /// <summary>
        /// Loads the provision, marks it provisioned, flags it as modified and saves it through
        /// Update.
        /// </summary>
        public void SetBeneficiaryProvisionProvisioned(int beneficiaryProvisionId)
        {
            var benefProv = Get(beneficiaryProvisionId);

            benefProv.SetProvisioned();
            benefProv.SetModifyState();

            Update(benefProv);
        }

        public void SetMeasurementProvisioned(int measurementId, int docEntry)
        {
            // DisableLog is applied to the loaded measurement, and its return value is the object
            // that is changed and updated.
            var msr = _tableAdapterHelper.DisableLog(_measurementService.GetByKey(measurementId));

            // The given docEntry is stored on the measurement before it is marked provisioned and
            // saved.
            msr.DocEntry = docEntry;
            msr.SetProvisioned();
            msr.SetModifyState();

            _measurementService.Update(msr);
        }

        public void CancelBeneficiaryProvision(int beneficiaryProvisionId)
        {
            var benefProv = Get(beneficiaryProvisionId);

            // An already canceled provision returns early with no update, so repeated calls change
            // nothing.
            if (benefProv.IsStatusCanceled())
                return;

            benefProv.SetCanceled();
            benefProv.SetModifyState();

            Update(benefProv);
        }

        public void CancelMeasurement(int measurementId)
        {
            var msr = _measurementService.GetByKey(measurementId);

            // Same early return as for provisions. DisableLog is called only after this check, and
            // its return value is ignored here.
            if (msr.IsCanceled())
                return;

            _tableAdapterHelper.DisableLog(msr);

            _measurementService.Cancel(msr, false);
        }

    }
}
