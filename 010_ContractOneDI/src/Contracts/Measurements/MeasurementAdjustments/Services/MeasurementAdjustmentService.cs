/*
 * Reconciles contract measurements with the purchase invoices that billed them.
 * GetMeasurementsToAdjustment merges two repository queries, the second keyed by document
 * reference information, and keeps each measurement whose line total or discount differs from its
 * invoices. For each chosen measurement, AdjustmentMeasurements checks the contract and copies the
 * measurement. It then rebuilds the copy's line values, discounts and taxes from the invoice
 * lines, and cancels the original and saves the copy with a history record inside one transaction.
 * Progress is reported through the three events: start at 0, one step per measurement, and end at
 * 100.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Measurements.MeasurementAdjustments.Repositories;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Historics;
using ContractOne.DI.Importations;
using ContractOne.DI.Measurements;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts.Measurements.MeasurementAdjustments.Services
{
    /// <summary>
    /// Holds no per-call state: the data of an adjustment travels through method parameters, and
    /// the fields hold only collaborators and constants.
    /// </summary>
    public class MeasurementAdjustmentService : IMeasurementAdjustmentService
    {
        private const int DEFAULT_ID = 0;
        private const int ZERO = 0;
        private const int SIX_DECIMAL_PLACES = 6;
        /// <summary>
        /// Divisor that turns a percentage field into a fraction; for example, a DiscPrcnt of 12.5
        /// becomes 0.125.
        /// </summary>
        private static readonly decimal ONE_HUNDRED = 100;

        private readonly IPercentageCalculator _percCalculator;
        private readonly IMeasurementAdjustmentRepository _msrAdjustmentRep;
        private readonly IMeasurementService _measurementService;
        private readonly IDiscountGroupService _discountGroupService;
        private readonly IContractService _contractService;
        /// <summary>
        /// These four collaborators are created in the constructor rather than received, so each
        /// service instance builds its own.
        /// </summary>
        private ContractDownPaymentQueryService _contractDownPaymentQueryServ;
        private MeasurementQuerys _measurementQuerys;
        private ContractAdditiveQueryService _additiveQueryServ;
        private UserFieldHelper _fieldHelper;

        #region Events
        /// <summary>
        /// Progress events: OnStartProcessDoc and OnEndProcessDoc bracket a batch run by
        /// AdjustmentMeasurements, and OnProcessDoc reports each step between them.
        /// </summary>
        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;
        #endregion

        public MeasurementAdjustmentService(IMeasurementAdjustmentRepository msrAdjustmentRep, IPercentageCalculator percCalculator, IMeasurementService measurementService, IDiscountGroupService discountGroupService, IContractService contractService)
        {
            _percCalculator = percCalculator;
            _msrAdjustmentRep = msrAdjustmentRep;
            _measurementService = measurementService;
            _discountGroupService = discountGroupService;
            _contractService = contractService;
            _contractDownPaymentQueryServ = new ContractDownPaymentQueryService();
            _measurementQuerys = new MeasurementQuerys();
            _additiveQueryServ = new ContractAdditiveQueryService();
            _fieldHelper = new UserFieldHelper();
        }

        public List<MeasurementAdjustmentInvoice> GetMsrAdjInvoices(string companyDb, int measurementId)
        {
            return _msrAdjustmentRep.GetMsrAdjInvoices(companyDb, measurementId);
        }

        public List<MeasurementAdjustmentInvoice> GetMeasurementAdjustmentInvoicesByDocRefInformation(MeasurementAdjustment msrAdjustment)
        {
            // ConsiderDelivery picks the delivery-based query, whose result is reduced to one
            // entry per DocEntry; otherwise the repository's doc-reference result is returned as
            // is.
            return msrAdjustment.ConsiderDelivery ? GetMsrAdjInvoicesByDeliveryLineAndDocRefInformation(msrAdjustment.MeasurementId) : _msrAdjustmentRep.GetMsrAdjInvoicesByDocRefInformation(msrAdjustment.MeasurementId);
        }

        public List<MeasurementAdjustmentInvoice> GetMsrAdjInvoicesByDeliveryLineAndDocRefInformation(int measurementId)
        {
            var msrAdjInvoices = _msrAdjustmentRep.GetMsrAdjInvoicesByDeliveryLineAndDocRefInformation(measurementId);
            // Keeps one invoice per DocEntry. Ordering a group by its own key changes nothing, so
            // the kept entry is the first one the repository returned for that DocEntry.
            return msrAdjInvoices.GroupBy(x => x.DocEntry, (key, g) => g.OrderBy(e => e.DocEntry).First()).ToList();
        }

        /// <summary>
        /// Rows from both queries are merged and grouped by MeasurementId, so a measurement found
        /// by both queries is judged once over all of its rows. A group is skipped when any of its
        /// rows has IsListItemOrigin; otherwise its first row is returned when the line totals or
        /// the discounts differ.
        /// </summary>
        public List<MeasurementAdjustment> GetMeasurementsToAdjustment(string companyDb, MeasurementAdjustmentFilter filters, bool considerDelivery)
        {
            var msrToAdj = new List<MeasurementAdjustment>();
            var allMsrAdjustments = new List<MeasurementAdjustment>();

            var msrForAdjustment = _msrAdjustmentRep.GetMeasurementsToAdjustment(companyDb, filters, considerDelivery);
            var msrForAdjustmentByDocRefInformation = _msrAdjustmentRep.GetMeasurementsToAdjustmentByDocRefInformation(companyDb, filters, considerDelivery);

            allMsrAdjustments.AddRange(msrForAdjustment);
            allMsrAdjustments.AddRange(msrForAdjustmentByDocRefInformation);

            var msrAdjustmentsGroupByMsrIds = allMsrAdjustments.GroupBy(c => c.MeasurementId);

            foreach (var msrAdjustmentsByMsrId in msrAdjustmentsGroupByMsrIds)
            {
                var msrAdjustment = msrAdjustmentsByMsrId.FirstOrDefault();
                var measurementAdjustments = msrAdjustmentsByMsrId.ToList();

                // A single row of list-item origin excludes the whole measurement, whatever its
                // totals are.
                if (measurementAdjustments.Any(c => c.IsListItemOrigin))
                    continue;

                // Only the first row of the group is returned, and its MeasurementDiscount is the
                // value compared with the invoice discount.
                if (IsTotalBetweenMeasurementAndInvoiceDifferent(measurementAdjustments) || IsDiscountBetweenMeasurementAndInvoiceDifferent(msrAdjustment, measurementAdjustments))
                    msrToAdj.Add(msrAdjustment);
            }

            return msrToAdj;
        }

        /// <summary>
        /// Compares exactly, with no tolerance: the measurement line totals, each line counted
        /// once, against the sum of InvoiceLineTotal over every row. A difference of 0.01 is enough
        /// to flag the measurement.
        /// </summary>
        private bool IsTotalBetweenMeasurementAndInvoiceDifferent(List<MeasurementAdjustment> measurementAdjustments)
        {
            var msrLineTotal = GetMeasurementLineTotal(measurementAdjustments.ToList());
            var invLineTotal = measurementAdjustments.Sum(c => c.InvoiceLineTotal);

            return msrLineTotal != invLineTotal;
        }

        private bool IsDiscountBetweenMeasurementAndInvoiceDifferent(MeasurementAdjustment msrAdjustment, List<MeasurementAdjustment> measurementAdjustments)
        {
            var invDiscTotal = GetInvoicesDiscount(measurementAdjustments.ToList());
            return msrAdjustment.MeasurementDiscount != invDiscTotal;
        }

        private decimal GetMeasurementLineTotal(List<MeasurementAdjustment> measurementAdjustments)
        {
            var measurementLines = measurementAdjustments.GroupBy(c => c.MeasurementLineId);
            var measurementTotal = 0M;

            foreach (var lineId in measurementLines)
            {
                var measurementLine = lineId.FirstOrDefault();
                measurementTotal += measurementLine.MeasurementLineTotal;
            }

            return measurementTotal;
        }

        /// <summary>
        /// Computes each invoice's header discount per InvoiceDocEntry as the sum of that invoice's
        /// line totals times the first row's InvoiceDiscountPrc over 100. Example: lines of 200 and
        /// 300 at 10% give 50. The amounts of all invoices are then added together.
        /// </summary>
        private decimal GetInvoicesDiscount(List<MeasurementAdjustment> measurementAdjustments)
        {
            var invoiceDocEntries = measurementAdjustments.GroupBy(c => c.InvoiceDocEntry);
            var invDiscTotal = 0M;

            foreach (var docEntry in invoiceDocEntries)
            {
                var invoice = docEntry.FirstOrDefault();
                var invoiceLineTotal = docEntry.Sum(c => c.InvoiceLineTotal);
                var invDiscTotalByDocEntry = invoiceLineTotal * (invoice.InvoiceDiscountPrc / ONE_HUNDRED);
                invDiscTotal += invDiscTotalByDocEntry;
            }

            return invDiscTotal;
        }

        /// <summary>
        /// Runs the adjustment for each selected measurement in list order, raising the start event
        /// before the first and the end event after the last. An exception from any measurement
        /// leaves the loop, so the end event is not raised and the remaining measurements are not
        /// processed.
        /// </summary>
        public void AdjustmentMeasurements(string companyDb, List<MeasurementAdjustment> msrAdjustments)
        {
            SetOnStartProcessDoc(LanguageExtension.i18n("Ajuste de medições..."), true);

            foreach (var msrAdjustment in msrAdjustments)
            {
                // IsDocRefInformation decides how invoices and lines are found. They come either
                // from document reference information on the purchase order, matched by item code,
                // or from the measurement link, matched by contract line.
                if (msrAdjustment.IsDocRefInformation)
                    AdjustmentMeasurementByDocRefInformation(companyDb, msrAdjustment);
                else
                    AdjustmentMeasurement(companyDb, msrAdjustment);

                // Progress is reported after each measurement, with the percentage worked out by
                // the calculator from the list and the current item.
                SetOnProcessDoc(_percCalculator.CalcPercentageProcess(msrAdjustments, msrAdjustment));
            }

            SetOnEndProcessDoc();
        }

        /// <summary>
        /// Rebuilds one measurement from the invoices linked to it. The steps run in order:
        /// contract checks, loading, checks on the line match and on a single source order per
        /// invoice, resetting the copy to a new record, rewriting its lines, resetting its other
        /// child records, copying user fields and saving. A failed lookup or check throws before
        /// anything is cancelled or saved.
        /// </summary>
        public void AdjustmentMeasurement(string companyDb, MeasurementAdjustment msrAdjustment)
        {
            ValidateDocLinkedContract(msrAdjustment.MeasurementContractId);

            var measurementId = msrAdjustment.MeasurementId;
            var measurement = _measurementService.GetByKey(measurementId);
            // The copy becomes the new measurement, while the loaded original is read as the
            // source and is later cancelled in the save step.
            var msrTemp = new Measurement(measurement);
            var documents = GetDocument(companyDb, measurementId);
            var invLines = GetLines(companyDb, measurementId);

            ValidLineReferences(measurementId, measurement.Lines.ToList(), invLines);
            ValidOrderLinkedToInvoice(measurementId, invLines);
            SetDefaultFieldsOnNewMeasurement(msrTemp);
            SetMeasurementLinesTemp(measurement, msrTemp, invLines);
            SetStatusOfLines(msrTemp);
            _fieldHelper.FillUserFieldsByDocument(measurement, msrTemp.UserFields, msrTemp.UserFieldItems, false, false);
            SaveMeasurementToReadjustment(measurement, msrTemp, documents, invLines, msrAdjustment);
        }

        /// <summary>
        /// Same flow as AdjustmentMeasurement, except that invoices are found from the
        /// measurement's purchase order through document reference information, lines are matched
        /// by item code, and the single-source-order check is not run.
        /// </summary>
        public void AdjustmentMeasurementByDocRefInformation(string companyDb, MeasurementAdjustment msrAdjustment)
        {
            ValidateDocLinkedContract(msrAdjustment.MeasurementContractId);

            var measurementId = msrAdjustment.MeasurementId;
            var measurement = _measurementService.GetByKey(measurementId);
            var msrTemp = new Measurement(measurement);
            var documents = GetDocumentByDocRefInformation(measurement.PurchaseOrderId, msrAdjustment.ConsiderDelivery);
            // With ConsiderDelivery the lines are loaded by the DocEntry values of the invoices
            // found above; otherwise they are queried by the purchase order again.
            var invLines = msrAdjustment.ConsiderDelivery ? GetLinesByDocRefInformation(companyDb, measurementId, documents.Select(c => c.DocEntry).ToList()) : GetLinesByDocRefInformation(companyDb, measurementId, measurement.PurchaseOrderId);

            ValidLineReferencesByItemCode(measurementId, measurement.Lines.ToList(), invLines);
            SetDefaultFieldsOnNewMeasurement(msrTemp);
            SetMeasurementLinesTempByDocRefInformation(measurement, msrTemp, invLines);
            SetStatusOfLines(msrTemp);
            _fieldHelper.FillUserFieldsByDocument(measurement, msrTemp.UserFields, msrTemp.UserFieldItems, false, false);
            SaveMeasurementToReadjustment(measurement, msrTemp, documents, invLines, msrAdjustment);
        }

        /// <summary>
        /// Id 0 and state New make Add insert the copy as a new record. Approval sequence
        /// generation is turned off for the copy, and an unset contract type is read from the
        /// contract.
        /// </summary>
        public void SetDefaultFieldsOnNewMeasurement(Measurement measurement)
        {
            measurement.Id = 0;
            measurement.StateRecord = Obberel.DI.eState.New;
            measurement.NotGenerateApprovalSequence = true;

            if (measurement.IsContractTypeNone())
                measurement.ContractTypeEnum = _contractService.GetContractType(measurement.ContractId);
        }

        /// <summary>
        /// Cancels the original and inserts the copy inside one transaction. Complete is reached
        /// only when every step before it has succeeded; an exception skips it. The history record
        /// needs msrTemp.Id, so it can only be built after Add.
        /// </summary>
        public void SaveMeasurementToReadjustment(Measurement measurement, Measurement msrTemp, List<DocumentSbo> documents, List<DocumentLineSbo> docLines, MeasurementAdjustment msrAdjustment)
        {
            using (var trans = TransManager.GetTrans("default", true))
            {
                // The flag is set before the cancellation call, which covers both the original and
                // its linked documents.
                measurement.ForceCancelatioByMeasurementAdjustment = true;
                msrTemp.Adjusted = true;
                measurement.CancelMeasurementAndDocsLinkeds();

                // Header discounts are set from the invoices just before the insert, after the
                // lines have been rebuilt.
                SetDiscountsTemp(documents, docLines, msrTemp);
                msrTemp.Add();

                var msrAdjustmentHist = CreateMsrAdjustmentHist(msrAdjustment, msrTemp.Id);
                AddMsrAdjustmentHist(msrAdjustmentHist);
                trans.Complete();
            }
        }

        /// <summary>
        /// Rebuilds each copied line from the invoice lines that share its ContractLineId. The copy
        /// keeps the original line Ids, so each temp line is found by Id. Example: one invoice line
        /// with PriceBefDi 10, Quantity 5 and DiscPrcnt 10 gives a value of 50 and a discount of 5.
        /// If the line's Discount was not already 5, it becomes 5 and MeasurementValue becomes 55.
        /// </summary>
        private void SetMeasurementLinesTemp(Measurement measurement, Measurement msrTemp, List<DocumentLineSbo> docLines)
        {
            foreach (var msrLine in measurement.Lines)
            {
                var lineTemp = msrTemp.Lines.FirstOrDefault(c => c.Id == msrLine.Id);
                var invLines = docLines.Where(c => c.ContractLineId == msrLine.ContractLineId);

                // Each line is reset to a new record with no parent measurement and switched to
                // measuring by value.
                lineTemp.MeasurementId = 0;
                lineTemp.StateRecord = Obberel.DI.eState.New;
                lineTemp.MeasurementByEnum = MeasurementByEnum.ByValue;

                var msrValue = 0M;
                var discount = 0M;

                foreach (var invLine in invLines)
                {
                    var tempValue = invLine.PriceBefDi * invLine.Quantity;
                    msrValue += tempValue;
                    discount += tempValue * (invLine.DiscPrcnt / ONE_HUNDRED);
                }

                lineTemp.MeasurementValue = msrValue;
                // SetDiscountOnLine adds the line discount back onto the value in both branches,
                // so MeasurementValue stays on one base.
                SetDiscountOnLine(lineTemp, discount);
                // Taxes are copied after the value is set, because each tax base is taken from
                // MeasurementValue at that moment.
                SetTaxesTemp(msrLine, lineTemp);
                _fieldHelper.FillUserFieldsByDocument(msrLine, lineTemp.UserFields, lineTemp.UserFieldItems, false, false);
            }
        }

        /// <summary>
        /// Rebuilds lines per item code. The invoice value for an item is spread over that item's
        /// lines in proportion to their original MeasurementValue. The item's invoice discount is
        /// then handed out to the lines in their order until none is left. Example: lines of 60 and
        /// 40 with an invoice value of 120 give a ratio of 1.2 and new values of 72 and 48.
        /// </summary>
        private void SetMeasurementLinesTempByDocRefInformation(Measurement measurement, Measurement msrTemp, List<DocumentLineSbo> docLines)
        {
            var measurementLinesByItemCode = measurement.Lines.GroupBy(c => c.ItemCode);

            foreach (var msrLines in measurementLinesByItemCode)
            {
                var invLines = docLines.Where(c => c.ItemCode == msrLines.Key);

                var msrValue = 0M;
                var discount = 0M;

                foreach (var invLine in invLines)
                {
                    var tempValue = invLine.PriceBefDi * invLine.Quantity;
                    msrValue += tempValue;
                    discount += tempValue * (invLine.DiscPrcnt / ONE_HUNDRED);
                }

                var totalPricesBefDiscByItem = msrLines.Sum(c => c.MeasurementValue);
                var totalLinesDiscByItem = msrLines.Sum(c => c.Discount);
                // Ratio of invoice value to original measured value for the item; it is applied to
                // each line below and rounded to six decimal places.
                var percentage = msrValue / totalPricesBefDiscByItem;

                foreach (var msrLine in msrLines)
                {
                    var lineTemp = msrTemp.Lines.FirstOrDefault(c => c.Id == msrLine.Id);

                    lineTemp.MeasurementId = 0;
                    lineTemp.StateRecord = Obberel.DI.eState.New;
                    lineTemp.MeasurementByEnum = MeasurementByEnum.ByValue;
                    lineTemp.MeasurementValue = Math.Round(lineTemp.MeasurementValue * percentage, SIX_DECIMAL_PLACES);

                    // Example: with a remainder of 30 and lines of 72 and 48, the first line gets
                    // Discount 30 and a value of 102, leaving 0. The second line enters only if
                    // its own Discount is not zero, and then gets Discount 0.
                    if (discount != decimal.Zero || lineTemp.Discount != discount)
                    {
                        lineTemp.UseDiscountLine = true;

                        if (discount <= lineTemp.MeasurementValue)
                        {
                            lineTemp.Discount = discount;
                            // Subtracting the remainder from itself leaves zero, so no discount is
                            // left for the item's later lines.
                            discount -= discount;
                        }
                        else
                        {
                            // When the discount is larger than the line value, this line gets its
                            // whole value and that amount is taken off the remainder. Example:
                            // discount 150 on a line of 100 sets Discount = 100 and leaves 50 for
                            // the next line.
                            var discValue = lineTemp.MeasurementValue;
                            lineTemp.Discount = discValue;
                            discount -= discValue;
                        }

                        // The assigned discount is added on top of the scaled value, as
                        // SetDiscountOnLine does.
                        lineTemp.MeasurementValue += lineTemp.Discount;
                    }
                    else
                    {
                        if (lineTemp.Discount != decimal.Zero)
                            lineTemp.MeasurementValue += lineTemp.Discount;
                    }

                    SetTaxesTemp(msrLine, lineTemp);
                    _fieldHelper.FillUserFieldsByDocument(msrLine, lineTemp.UserFields, lineTemp.UserFieldItems, false, false);
                }

                // Receives the lines of msrTemp for this item, so the correction is applied to the
                // new measurement.
                var linesTemp = msrTemp.Lines.Where(c => msrLines.Any(m => m.Id == c.Id)).ToList();
                // The target is the invoice value plus the discounts now on the lines, matching
                // how each line value had its discount added.
                SetDiffOnLastLines(linesTemp, msrValue + linesTemp.Sum(c => c.Discount));
            }
        }

        /// <summary>
        /// When the discount differs from the line's current one, the line also gets
        /// UseDiscountLine set. When it is equal, that flag is left as copied from the original
        /// line.
        /// </summary>
        private void SetDiscountOnLine(MeasurementLine lineTemp, decimal discountValue)
        {
            if (lineTemp.Discount != discountValue)
            {
                lineTemp.Discount = discountValue;
                lineTemp.UseDiscountLine = true;
                lineTemp.MeasurementValue += lineTemp.Discount;
            }
            else
            {
                if (lineTemp.Discount != decimal.Zero)
                    lineTemp.MeasurementValue += lineTemp.Discount;
            }
        }

        public void SetDiffOnLastLines(List<MeasurementLine> msrLinesTemp, decimal sumTotalBefDisc)
        {
            var sumMsrValue = msrLinesTemp.Sum(c => c.MeasurementValue);

            if (sumMsrValue != sumTotalBefDisc)
            {
                var diff = sumTotalBefDisc - sumMsrValue;
                var lastLine = msrLinesTemp.LastOrDefault();
                lastLine.MeasurementValue += diff;
            }
        }

        /// <summary>
        /// Gives the copied line a new copy of each tax of the original line, reset to a new
        /// record. TaxBase and TaxCalcBase are taken from the line's MeasurementValue at the time
        /// of the call, and the line recalculates its tax fields after each addition.
        /// </summary>
        private void SetTaxesTemp(MeasurementLine msrLine, MeasurementLine lineTemp)
        {
            foreach (var tax in msrLine.Taxes)
            {
                var tempTax = new MeasurementLineTax(tax);
                tempTax.Id = tempTax.MeasurementId = DEFAULT_ID;
                tempTax.StateRecord = Obberel.DI.eState.New;
                tempTax.TaxBase = tempTax.TaxCalcBase = lineTemp.MeasurementValue;
                lineTemp.Taxes.Add(tempTax);
                lineTemp.ChangeFieldsOfTaxWhenChangeMsrLineValue();
            }

        }

        /// <summary>
        /// Resets the copy's header-level discounts, documents, taxes and down payments to Id 0 and
        /// state New and clears their parent id, so they are saved with the copy as new records.
        /// </summary>
        private void SetStatusOfLines(Measurement msrTemp)
        {
            foreach (var discount in msrTemp.Discounts)
            {
                discount.MeasurementId = discount.Id = DEFAULT_ID;
                discount.StateRecord = Obberel.DI.eState.New;
            }

            foreach (var document in msrTemp.Documents)
            {
                document.MeasurementId = document.Id = DEFAULT_ID;
                document.StateRecord = Obberel.DI.eState.New;
            }

            foreach (var tax in msrTemp.Taxes)
            {
                tax.MeasurementId = tax.Id = DEFAULT_ID;
                tax.StateRecord = Obberel.DI.eState.New;
            }

            foreach (var dp in msrTemp.MsrDownPayments)
            {
                dp.MeasurId = dp.Id = DEFAULT_ID;
                dp.StateRecord = Obberel.DI.eState.New;
            }
        }

        /// <summary>
        /// Sets the copy's header discounts from the invoice header discounts. The total is, for
        /// each invoice, its lines' PriceBefDi times Quantity times its DiscPrcnt over 100, summed
        /// over all invoices; that total is then matched against the copied discounts in order.
        /// </summary>
        private void SetDiscountsTemp(List<DocumentSbo> documents, List<DocumentLineSbo> lines, Measurement msrTemp)
        {
            var discsMarckToRemove = new List<MeasurementDiscount>();
            var discValue = 0M;

            foreach (var document in documents)
            {
                var invLines = lines.Where(c => c.DocEntry == document.DocEntry);
                var total = invLines.Sum(c => c.PriceBefDi * c.Quantity);
                var disc = total * (document.DiscPrcnt / ONE_HUNDRED);
                discValue += disc;
            }

            // Walk example: a total of 30 against discounts with DiscTotal 20 and 25. The first is
            // covered and left as is, leaving 10; the second gets DiscValue 10 and the remainder
            // drops to 0, so any later discount is marked for removal.
            foreach (var discountDoc in msrTemp.Discounts)
            {
                var discTotal = discountDoc.DiscTotal;
                var zero = decimal.Zero;

                if (zero.Equals(discValue))
                    discsMarckToRemove.Add(discountDoc);

                if (discValue >= discountDoc.DiscTotal)
                {
                    discValue -= discTotal;
                    continue;
                }

                discountDoc.DiscValue = discValue;
                discValue = default;
            }

            // Marked discounts are removed only after the walk over the collection has finished.
            foreach (var disc in discsMarckToRemove)
                msrTemp.Discounts.Remove(disc);

            // Whatever remains after the copied discounts are covered becomes one new discount;
            // for example, a total of 50 against a single discount of 20 adds a new one of 30.
            if (discValue > decimal.Zero)
                AddDiscount(msrTemp, discValue);
        }

        /// <summary>
        /// Adds a value-type discount under the default discount group. It throws when no default
        /// group exists; because it runs inside the save transaction, that exception makes the save
        /// skip Complete.
        /// </summary>
        private void AddDiscount(Measurement measurement, decimal discValue)
        {
            if (discValue <= decimal.Zero) return;

            var defaultGroup = _discountGroupService.GetDefault();

            if (defaultGroup is null)
                throw new Exception("Grupo de desconto padrão não encontrado.\nDefina um grupo de desconto padrão em: \"Configuração -> Grupo de Desconto\"");

            var discount = DBContractOne.CreateObject<MeasurementDiscount>();
            discount.DiscountGroupId = defaultGroup.Id;
            discount.Description = "Desconto de processo de ajuste de medição";
            discount.TypeEnum = TypeValueEnum.Value;
            discount.DocTotal = measurement.DocTotal;
            discount.DiscValue = discount.DiscBalance = discValue;

            measurement.Discounts.Add(discount);
        }

        /// <summary>
        /// Loads the invoices linked to the measurement; an empty result stops the adjustment with
        /// an error naming the measurement.
        /// </summary>
        private List<DocumentSbo> GetDocument(string companyDb, int measurementId)
        {
            var documents = _msrAdjustmentRep.GetInvoices(companyDb, measurementId);

            if (!documents.Any())
                throw new Exception($"Não foi possível localizar nota fiscal de entrada vinculada a medição [{measurementId}]");

            return documents;
        }

        private List<DocumentSbo> GetDocumentByDocRefInformation(int purchaseOrderDocEntry, bool considerDelivery)
        {
            // The error message shows the purchase order DocEntry in brackets, not a measurement
            // id.
            var documents = considerDelivery ? GetInvoicesByDeliveryAndDocRefInformation(purchaseOrderDocEntry) : _msrAdjustmentRep.GetInvoicesByDocRefInformation(purchaseOrderDocEntry);

            if (!documents.Any())
                throw new Exception($"Não foi possível localizar nota fiscal de entrada vinculada a medição [{purchaseOrderDocEntry}] via informação de referência do documento");

            return documents;
        }

        /// <summary>
        /// Keeps one document per DocEntry: the first row the repository returned for it.
        /// </summary>
        private List<DocumentSbo> GetInvoicesByDeliveryAndDocRefInformation(int purchaseOrderDocEntry)
        {
            var invoiceLines = _msrAdjustmentRep.GetInvoicesByDeliveryAndDocRefInformation(purchaseOrderDocEntry);
            return invoiceLines.GroupBy(x => x.DocEntry, (key, g) => g.OrderBy(e => e.DocEntry).First()).ToList();
        }

        /// <summary>
        /// Throws when the repository finds no lines; the lines found are then reloaded in full.
        /// </summary>
        private List<DocumentLineSbo> GetLines(string companyDb, int measurementId)
        {
            var invoicesLines = _msrAdjustmentRep.GetInvoicesLines(companyDb, measurementId);

            if (!invoicesLines.Any())
                throw new Exception($"Não foi possível localizar os itens das notas fiscais vinculadas a medição [{measurementId}]");

            return GetDocumentLinesSbo(companyDb, invoicesLines);
        }

        private List<DocumentLineSbo> GetLinesByDocRefInformation(string companyDb, int measurementId, int purchaseOrderDocEntry)
        {
            var invoicesLines = _msrAdjustmentRep.GetInvoicesLinesByDocRefInformation(purchaseOrderDocEntry);
            if (!invoicesLines.Any())
                throw new Exception($"Não foi possível localizar os itens das notas fiscais vinculadas a medição [{measurementId}]");

            return GetDocumentLinesSbo(companyDb, invoicesLines);
        }

        private List<DocumentLineSbo> GetLinesByDocRefInformation(string companyDb, int measurementId, List<int> invoiceDocEntries)
        {
            // Lines are sorted by invoice and then by line number before being reloaded.
            var invoicesLines = _msrAdjustmentRep.GetInvoicesLines(invoiceDocEntries).OrderBy(c => c.DocEntry).ThenBy(c => c.LineNum).ToList();

            if (!invoicesLines.Any())
                throw new Exception($"Não foi possível localizar os itens das notas fiscais vinculadas a medição [{measurementId}]");

            return GetDocumentLinesSbo(companyDb, invoicesLines);
        }

        /// <summary>
        /// Reloads each line as a purchase invoice line by DocEntry and LineNum. A line whose
        /// GetByKey returns false is left out, so the result can be shorter than the input.
        /// </summary>
        private List<DocumentLineSbo> GetDocumentLinesSbo(string companyDb, List<DocumentLineSbo> docLinesSbo)
        {
            var newDocLinesSbo = new List<DocumentLineSbo>();

            foreach (var docLineSbo in docLinesSbo)
            {
                var docLine = new DocumentLineSbo(companyDb, eDocumentObjectType.PurchaseInvoice);
                if (docLine.GetByKey(docLineSbo.DocEntry, docLineSbo.LineNum))
                    newDocLinesSbo.Add(docLine);
            }

            return newDocLinesSbo;
        }

        /// <summary>
        /// Builds, without saving, a history record that links the source measurement to the new
        /// one; LineId 0 and the fixed text mark it as the creation of an adjustment.
        /// </summary>
        public MeasurementAdjustmentHist CreateMsrAdjustmentHist(MeasurementAdjustment msrAdjustment, int measurementDestId)
        {
            var msrAdjHist = DBContractOne.CreateObject<MeasurementAdjustmentHist>();
            msrAdjHist.MeasurementSourceId = msrAdjustment.MeasurementId;
            msrAdjHist.ContractId = msrAdjustment.MeasurementContractId;
            msrAdjHist.MeasurementDestId = measurementDestId;
            msrAdjHist.LineId = 0;
            msrAdjHist.Hist = "Criação de ajuste de medição";
            msrAdjHist.SourceEnum = HistSourceEnum.MeasurementAdjustment;
            return msrAdjHist;
        }

        /// <summary>
        /// Validates the record before the repository insert, and marks it Saved only after the
        /// insert returns.
        /// </summary>
        public void AddMsrAdjustmentHist(MeasurementAdjustmentHist hist)
        {
            hist.Validate();
            _msrAdjustmentRep.AddMsrAdjustmentHist(hist);
            hist.StateRecord = Obberel.DI.eState.Saved;
        }

        /// <summary>
        /// Requires a two-way match by ContractLineId: every measurement line must have an invoice
        /// line, and every invoice line a measurement line. Counts and amounts are not compared
        /// here.
        /// </summary>
        private void ValidLineReferences(int msrId, List<MeasurementLine> msrLines, List<DocumentLineSbo> docLines)
        {
            var hasMsrLine = msrLines.All(msrLine => docLines.Any(docLine => docLine.ContractLineId == msrLine.ContractLineId));
            var hasDocLine = docLines.All(docLine => msrLines.Any(msrLine => msrLine.ContractLineId == docLine.ContractLineId));

            if (!hasMsrLine)
                throw new Exception($"A medição [{msrId}] possui itens/linhas que não estão presentes na nota fiscal de entrada");

            if (!hasDocLine)
                throw new Exception($"A nota fiscal de entrada vinculada a medição [{msrId}] possui itens/linhas que não estão presentes na medição");
        }

        /// <summary>
        /// Same two-way check as ValidLineReferences, but by ItemCode, since this path works per
        /// item.
        /// </summary>
        private void ValidLineReferencesByItemCode(int msrId, List<MeasurementLine> msrLines, List<DocumentLineSbo> docLines)
        {
            var hasMsrLine = msrLines.All(msrLine => docLines.Any(docLine => docLine.ItemCode == msrLine.ItemCode));
            var hasDocLine = docLines.All(docLine => msrLines.Any(msrLine => msrLine.ItemCode == docLine.ItemCode));

            if (!hasMsrLine)
                throw new Exception($"A medição [{msrId}] possui itens/linhas que não estão presentes na nota fiscal de entrada");

            if (!hasDocLine)
                throw new Exception($"A nota fiscal de entrada vinculada a medição [{msrId}] possui itens/linhas que não estão presentes na medição");
        }

        /// <summary>
        /// All lines of an invoice must share one BaseEntry; the loop stops at the first invoice
        /// whose lines have two or more.
        /// </summary>
        private void ValidOrderLinkedToInvoice(int msrId, List<DocumentLineSbo> docLines)
        {
            var linesGroupByInvoiceDocEntry = docLines.GroupBy(c => c.DocEntry);
            var validTotal = true;

            foreach (var docEntry in linesGroupByInvoiceDocEntry)
            {
                validTotal = docEntry.GroupBy(c => c.BaseEntry).Count() == 1;

                if (!validTotal)
                    break;
            }

            if (!validTotal)
                throw new Exception($"A nota fiscal de entrada vinculada a medição [{msrId}] possui dois ou mais documentos de origem vinculados");
        }

        /// <summary>
        /// Runs the contract checks in order and throws on the first failure: contract not active,
        /// a pending or approved down payment, a measurement pending approval or correction, a
        /// pending disagreement, or a pending additive. Consumer contracts then go through two
        /// delivery checks.
        /// </summary>
        public void ValidateDocLinkedContract(int contractId)
        {
            var contract = _contractService.Get(contractId);

            if (!contract.IsActived())
                throw new Exception("Contrato não está ativo.");

            if (_contractDownPaymentQueryServ.ExistAnyPendingOrApproved(contractId))
                throw new Exception(LanguageExtension.i18n("Contrato está em processo de adiantamento: Existe adiantamento pendente de aprovação ou aprovado."));

            if (_measurementQuerys.CheckThatMeasurementPendingApprovalOrCorrection(contractId))
                throw new Exception("Existe medição pendente de aprovação/correção.");

            if (DisagreementQueryService.ExistDisagreementPendingOfAprovation(contractId))
                throw new Exception("Contrato está em processo de distrato.");

            if (ValidAdditive(contractId, 0))
                throw new Exception("Contrato está em processo de aditivo: Existe aditivo pendente de aprovação/correção.");

            if (contract.IsConstumerContract())
            {
                contract.CheckDeliveryWithoutDevolution(contractId, "");
                contract.CheckDeliveryWithOpenOrders(contractId, "");
            }
        }

        /// <summary>
        /// Checks for a pending additive of the five listed types; ValidateDocLinkedContract passes
        /// additiveId 0.
        /// </summary>
        private bool ValidAdditive(int contractId, int additiveId)
        {
            var typesToValidate = new List<ContractAdditiveTypeEnum>() { ContractAdditiveTypeEnum.Readjust, ContractAdditiveTypeEnum.DateConclusion, ContractAdditiveTypeEnum.ReactivationAdditive, ContractAdditiveTypeEnum.MultipleAdjustments, ContractAdditiveTypeEnum.BusinessPartnerChange };
            return _additiveQueryServ.ExistAdditivePendingBy(typesToValidate, contractId, additiveId);
        }

        /// <summary>
        /// The events are raised with the null-conditional operator, so nothing happens when no
        /// handler is attached. Start always reports 0 and end always reports 100.
        /// </summary>
        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, showProgressBar, string.Empty));
        }

        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar, string.Empty));
        }

        /// <summary>
        /// Reports one step with the given percent and an empty description.
        /// </summary>
        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
        {
            OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, string.Empty, showProgressBar, string.Empty));
        }
    }
}
