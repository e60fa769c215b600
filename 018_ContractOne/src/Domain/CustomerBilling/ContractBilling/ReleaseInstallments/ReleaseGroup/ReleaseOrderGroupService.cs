/*
 * Builds a sales order from a measurement apportionment when installments are released.
 * CreateMarketingDocument fetches the contract's quotation and builds the header, filling payment,
 * dates, branch and ship-to data from the apportionment, contract, settings and business partner.
 * If the contract has a quotation attached, payment and tax fields are then overwritten from that
 * quotation. Next come user fields and the lines, either grouped or one per apportionment line,
 * each linked to a matching open quotation line where one exists. Last, a rounding correction is
 * applied against the apportionment's DocTotal, and because later steps overwrite fields set
 * earlier, the order of these calls decides the final values.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Sbo;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.Sbo.BusinessPartners;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Contracts.ContractLines;
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentSboTypeEnum = ContractOne.Domain.Sbo.DocumentSboTypeEnum;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup
{
    public class ReleaseOrderGroupService : IReleaseOrderGroupService
    {
        private readonly IReleaseOrderSharedService _releaseOrderSharedService;
        private readonly IBusinessPartnerService _businessPartnerService;
        private readonly IContractLineService _contractLineService;
        private readonly IBillingInstallmentEntityLoader _billingInstallmentEntityLoader;

        /// <summary>
        /// Cap passed to MaxLengthRight for each line's item description and free text.
        /// </summary>
        private const int TextMaxSize = 100;

        public ReleaseOrderGroupService(IReleaseOrderSharedService releaseOrderSharedService,
                                        IBusinessPartnerService businessPartnerService,
                                        IContractLineService contractLineService,
                                        IBillingInstallmentEntityLoader billingInstallmentEntityLoader
                                        )
        {
            _releaseOrderSharedService = releaseOrderSharedService;
            _businessPartnerService = businessPartnerService;
            _contractLineService = contractLineService;
            _billingInstallmentEntityLoader = billingInstallmentEntityLoader;
        }

        /// <summary>
        /// Later steps override earlier ones. The header's payment method and group code are
        /// replaced by the business partner step, and then possibly by the quotation step. The
        /// rounding correction runs last, so it sees every line already added.
        /// </summary>
        public IMarketingDocument CreateMarketingDocument(IReleaseOrderParams releaseOrderParams)
        {
            var msrApportionment = releaseOrderParams.MsrApportionment;
            var measurement = releaseOrderParams.Measurement;
            var contract = releaseOrderParams.Contract;
            var setting = releaseOrderParams.Setting;
            var billingCalcParams = releaseOrderParams.BillingCalcParams;
            var bplId = releaseOrderParams.BplId;

            // The quotation is fetched for every contract; it is used both for the header fill and
            // for the base-line links on each line.
            var quotationOnSap = _releaseOrderSharedService.GetQuotation(contract);

            var newOrder = CreateMarketingDocumentHeader(msrApportionment, measurement, contract, setting, billingCalcParams, bplId);

            FillFromDocumentSbo(newOrder, quotationOnSap, contract, setting);

            _releaseOrderSharedService.SetUserFields(newOrder, contract, measurement);

            SetLinesGroupedOrSimple(newOrder, msrApportionment, contract, setting, quotationOnSap, measurement);
                        
            newOrder.CorrectRoundingDifferenceOnLastLine(newOrder, msrApportionment.DocTotal);

            return newOrder;
        }

        private IMarketingDocument CreateMarketingDocumentHeader(MeasurementApportionment msrApportionment, Measurements.Measurement measurement, Contracts.Contract contract, Setting setting, BillingInstallments.Params.IBillingCalcParams billingCalcParams, int bplId)
        {
            // The PaymentGroupCode set here, including the UseGroupNumFromMeasurement choice, does
            // not last: SetFieldsByBusinessPartner below assigns PaymentGroupCode again in both of
            // its branches.
            IMarketingDocument newOrder = new MarketingDocument
            {
                BoObjectTypesEnum = eDocObjectType.oOrders,
                CardCode = msrApportionment.CardCode,
                DocDueDate = msrApportionment.DueDate,
                Project = contract.ProjectId,
                ClosingRemarks = msrApportionment.Footer,
                OpeningRemarks = msrApportionment.Header,
                SalesPersonCode = contract.SlpCode,
                Confirmed = eYesNo.Y.ToYesNoString(),
                Pick = eYesNo.Y.ToYesNoString(),
                Series = msrApportionment.Series,
                DiscountPercent = msrApportionment.HeaderDiscPerc,
                DocCurrency = msrApportionment.Currency,
                PaymentMethod = contract.PaymentMethod,
                PaymentGroupCode = setting.UseGroupNumFromMeasurement ? measurement.GroupNum : contract.GroupNum,
                U_ContractId = msrApportionment.ContractId,
                U_MeasureId = msrApportionment.MeasurementId,
                U_C1_IntegrationKey = msrApportionment.Id,
                U_C1_IntegrationType = (int)DocumentSboTypeEnum.PreInvoice,
                Comments = _releaseOrderSharedService.GetComments(eDocObjectType.oOrders, msrApportionment.ContractId, 0)
            };

            // The branch ID is assigned only when tax logon is off; otherwise it is left unset.
            if (!setting.UseTaxLogon)
                newOrder.BPL_IDAssignedToInvoice = bplId;

            SetDocDateAndTaxDate(newOrder, billingCalcParams);
            SetFieldsByBusinessPartner(msrApportionment, contract, newOrder);
            return newOrder;
        }

        private void SetDocDateAndTaxDate(IMarketingDocument document, IBillingCalcParams billingCalcParams)
        {
            // DocDate and TaxDate come either both from the billing calculation or both from its
            // server date, so they are never mixed.
            if (billingCalcParams.UseDatesFromBillCalc)
            {
                document.DocDate = billingCalcParams.CalculationDocDate;
                document.TaxDate = billingCalcParams.CalculationTaxDate;
            }
            else
                document.DocDate = document.TaxDate = billingCalcParams.ServerDate;
        }

        private void SetFieldsByBusinessPartner(MeasurementApportionment msrApportionment, Contracts.Contract contract, IMarketingDocument document)
        {
            var businessPartner = _businessPartnerService.GetBusinessPartnerDto(msrApportionment.CardCode);

            document.ShipToCode = _billingInstallmentEntityLoader.GetShipFromBusinessPartner(contract, businessPartner);

            // For orders to the owner, payment data comes from the business partner. A PymCode of
            // "-1" keeps the payment method already on the document, which is the contract's
            // method from the header. In the else branch both fields come from the contract.
            if (msrApportionment.GenerateSalesOrderToOwner)
            {
                if (businessPartner.PymCode != "-1")
                    document.PaymentMethod = businessPartner.PymCode;

                document.PaymentGroupCode = businessPartner.GroupNum;
            }
            else
            {
                document.PaymentMethod = contract.PaymentMethod;
                document.PaymentGroupCode = contract.GetGroupNumToSalesOrder();
            }
        }

        private void FillFromDocumentSbo(IMarketingDocument marketingDocument, Document document, Contracts.Contract contract, Setting setting)
        {
            // Without an attached quotation, the business partner and contract values set in the
            // header stay.
            if (!contract.HasSalesQuotationAtached())
                return;

            // Unless the setting says to keep the contract's payment method, the quotation's
            // method wins.
            if (!setting.ConsiderContractPaymentMethodOnRelease)
                marketingDocument.PaymentMethod = document.PeyMethod;

            // With the setting on, the contract group number goes to PaymentGroupCode. Otherwise
            // the quotation's value goes to GroupNumber, a separate property, and PaymentGroupCode
            // keeps its earlier value.
            if (setting.AlwaysUseGroupNumFromMsr)
                marketingDocument.PaymentGroupCode = contract.GetGroupNumToSalesOrder();
            else
                marketingDocument.GroupNumber = document.GroupNum;

            // Only MainUsage and Incoterms are copied, into a new tax extension object that
            // replaces whatever the document held.
            marketingDocument.TaxExtension = new MarketingDocumentTaxExtension
            {
                MainUsage = document.TaxExtension.MainUsage,
                Incoterms = document.TaxExtension.Incoterms
            };
        }

        private void SetLinesGroupedOrSimple(IMarketingDocument marketingDocument, MeasurementApportionment msrApportionment, Contracts.Contract contract, Setting setting, Document quotationOnSap, Measurements.Measurement measurement)
        {
            if (setting.GroupApportionmentItem)
                CreateLinesGrouped(marketingDocument, msrApportionment, contract, setting, quotationOnSap, measurement);
            else
                CreateLines(marketingDocument, msrApportionment, contract, setting, quotationOnSap, measurement);
        }

        private void CreateLinesGrouped(IMarketingDocument marketingDocument, MeasurementApportionment msrApportionment, Contracts.Contract contract, Setting setting, Document quotationOnSap, Measurements.Measurement measurement)
        {
            // Apportionment lines that share usage, item and the first four costing codes become
            // one order line. Fields outside this key, such as warehouse, discount, OcrCode5,
            // project and description, are taken from the first line of each group only.
            var linesGrouppedByParameters = msrApportionment.Lines.GroupBy(c => new
            {
                c.UsageId,
                c.ItemCode,
                c.OcrCode,
                c.OcrCode2,
                c.OcrCode3,
                c.OcrCode4
            });

            // GroupBy yields groups in the order their first line appears, so order lines follow
            // the apportionment order.
            foreach (var lineGroup in linesGrouppedByParameters)
            {
                var newOrderLine = CreateOrderLineByGroup(lineGroup.ToList(), msrApportionment, contract, setting, quotationOnSap, measurement);

                marketingDocument.Lines.Add(newOrderLine);
            }
        }

        private void CreateLines(IMarketingDocument marketingDocument, MeasurementApportionment msrApportionment, Contracts.Contract contract, Setting setting, Document quotationOnSap, Measurements.Measurement measurement)
        {
            foreach (var line in msrApportionment.Lines)
            {
                var newOrderLine = CreateOrderLine(line, msrApportionment, contract, setting, quotationOnSap, measurement);

                marketingDocument.Lines.Add(newOrderLine);
            }
        }

        private IMarketingDocumentLine CreateOrderLineByGroup(List<MeasurementApportionmentLine> lines, MeasurementApportionment msrApportionment, Contracts.Contract contract, Setting setting, Document quotationOnSap, Measurements.Measurement measurement)
        {
            IMarketingDocumentLine newOrderLine = new MarketingDocumentLine();
            var firstGroupLine = lines.First();
            // The contract line and measurement line are looked up from the group's first line
            // only.
            var contractLine = _contractLineService.Get(firstGroupLine.ContractLineId);

            // Throws if the measurement has no line with the apportionment line's
            // MeasurementLineId, so no order is built with a line that cannot be traced.
            var measurementLine = measurement.Lines.FirstOrDefault(c => c.Id == firstGroupLine.MeasurementLineId)
                                        ?? throw new MeasurementLineNotFoundOnApportionmentLineException(firstGroupLine.MeasurementLineId, firstGroupLine.MeasurementApportionmentId);

            SetValues(newOrderLine, lines);

            FillLines(newOrderLine, firstGroupLine, contractLine, contract, msrApportionment, setting, measurementLine);
            // The whole group is passed so the quotation match compares the group's summed
            // quantity.
            FillFieldsByQuotation(contract, newOrderLine, firstGroupLine, lines.ToList(), quotationOnSap.Lines);
            return newOrderLine;
        }

        private IMarketingDocumentLine CreateOrderLine(MeasurementApportionmentLine line, MeasurementApportionment msrApportionment, Contracts.Contract contract, Setting setting, Document quotationOnSap, Measurements.Measurement measurement)
        {
            IMarketingDocumentLine newOrderLine = new MarketingDocumentLine();
            var contractLine = _contractLineService.Get(line.ContractLineId);
            // Same lookup rule as the grouped path: a missing measurement line aborts the order.
            var measurementLine = measurement.Lines.FirstOrDefault(c => c.Id == line.MeasurementLineId)
                                  ?? throw new MeasurementLineNotFoundOnApportionmentLineException(line.MeasurementLineId, line.MeasurementApportionmentId);

            SetValues(newOrderLine, line);

            FillLines(newOrderLine, line, contractLine, contract, msrApportionment, setting, measurementLine);
            FillFieldsByQuotation(contract, newOrderLine, line, new List<MeasurementApportionmentLine>() { line }, quotationOnSap.Lines);
            return newOrderLine;
        }

        /// <summary>
        /// Quantities are summed and raised to at least 1, and the line totals are summed and
        /// rounded to two decimals away from zero. For example, quantities 0.3 and 0.4 give a sum
        /// of 0.7 and a quantity of 1, while totals 5.004 and 5.001 give 10.005, which rounds to
        /// 10.01.
        /// </summary>
        private void SetValues(IMarketingDocumentLine documentLine, List<MeasurementApportionmentLine> msrAppLines)
        {
            var total = msrAppLines.Sum(c => c.Quantity);
            var quantity = GetQuantity(total);
            var lineTotal = msrAppLines.Sum(c => c.LineTotal);

            // A group whose quantities sum to exactly zero throws before anything is written to
            // the line. A negative sum passes this check and becomes quantity 1.
            if (total == decimal.Zero)
                throw new GroupedPostingLineSumZeroException();

            documentLine.Quantity = quantity;
            documentLine.LineTotal = Math.Round(lineTotal, 2, MidpointRounding.AwayFromZero);
        }

        private void SetValues(IMarketingDocumentLine documentLine, MeasurementApportionmentLine line)
        {
            // A single line below quantity 1 (zero and negatives included) is sent as quantity 1,
            // while its total is kept. For example, 0.5 units worth 40.00 becomes 1 unit with a
            // total of 40.00.
            if (line.Quantity < 1)
            {
                documentLine.Quantity = 1;
                documentLine.LineTotal = Math.Round(line.LineTotal, 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                documentLine.Quantity = line.Quantity;
                documentLine.LineTotal = Math.Round(line.LineTotal, 2, MidpointRounding.AwayFromZero);
            }
        }

        private void FillLines(IMarketingDocumentLine documentLine, MeasurementApportionmentLine msrAppLine, Contracts.ContractLines.ContractLine contractLine, Contracts.Contract contract, MeasurementApportionment msrApportionment, Setting setting, Measurements.MeasurementLines.MeasurementLine measurementLine)
        {
            // Kept aside so SetProject can prefer the apportionment's project over the contract
            // line's.
            var projectFromMsrApportionment = msrAppLine.PrjCode;
            
            documentLine.ItemCode = msrAppLine.ItemCode;
            documentLine.ItemDescription = msrAppLine.ItemName.MaxLengthRight(TextMaxSize);
            documentLine.Usage = msrAppLine.UsageId;
            documentLine.DiscountPercent = msrAppLine.DiscPercent;
            documentLine.WarehouseCode = msrAppLine.WhsCode;
            documentLine.CostingCode = msrAppLine.OcrCode;
            documentLine.CostingCode2 = msrAppLine.OcrCode2;
            documentLine.CostingCode3 = msrAppLine.OcrCode3;
            documentLine.CostingCode4 = msrAppLine.OcrCode4;
            documentLine.CostingCode5 = msrAppLine.OcrCode5;
            documentLine.U_ContractLineId = msrAppLine.ContractLineId;
            documentLine.U_MeasurementLineId = msrAppLine.MeasurementLineId;
            documentLine.U_LineItemDesc = msrAppLine.AlternativeDescription;

            SetFieldsByContractLine(documentLine, contractLine, contract, setting, projectFromMsrApportionment);

            // The apportionment's account is set only when it carries a positive TransId;
            // otherwise AccountCode stays unset.
            if (msrApportionment.TransId > 0)
                documentLine.AccountCode = msrApportionment.Account;

            // This runs on the contract line before SetUserFields receives the same contract line.
            _contractLineService.FillUserFieldsTempInContractLine(contractLine, eYesNo.Y);
            _releaseOrderSharedService.SetUserFields(documentLine, measurementLine, contractLine);
        }

        private void SetFieldsByContractLine(IMarketingDocumentLine documentLine, Contracts.ContractLines.ContractLine contractLine, Contracts.Contract contract, Setting setting, string projectFromMsrApportionment)
        {
            documentLine.FreeText = contractLine.Notes.MaxLengthRight(TextMaxSize);
            documentLine.SalesPersonCode = contractLine.SlpCode;
            // An empty or null segment is sent as "-".
            documentLine.U_SegRecDLO = string.IsNullOrEmpty(contractLine.Segment) ? "-" : contractLine.Segment;

            _releaseOrderSharedService.SetMeasureUnit(documentLine, setting, contractLine);

            SetProject(documentLine, contract, contractLine, projectFromMsrApportionment);
        }

        private void SetProject(IMarketingDocumentLine documentLine, Contracts.Contract contract, ContractLine contractLine, string projectFromMsrApportionment)
        {
            // The apportionment's project is used only when the contract has AvailableProduct set
            // and the project is non-empty; in every other case the contract line's project
            // applies.
            if (contract.AvailableProduct && !string.IsNullOrEmpty(projectFromMsrApportionment))
                documentLine.ProjectCode = projectFromMsrApportionment;
            else
                documentLine.ProjectCode = contractLine.PrjCode;
        }

        /// <summary>
        /// Clamps quantities below 1 up to 1: 0.25 gives 1, -2 gives 1, and 2.5 stays 2.5.
        /// </summary>
        public decimal GetQuantity(decimal quantity)
        {
            return quantity < 1 ? 1 : quantity;
        }

        private void FillFieldsByQuotation(Contracts.Contract contract, IMarketingDocumentLine marketingDocumentLine, MeasurementApportionmentLine msrAppLine, List<MeasurementApportionmentLine> msrAppLines, List<Line> linesSbo)
        {
            // Without an attached quotation, the line gets no base document link.
            if (!contract.HasSalesQuotationAtached())
                return;

            // Candidates are quotation lines with the same item, a quantity equal to the summed
            // quantity, and a status that is not closed.
            var linesWithSameItemAndQuantity = linesSbo.Where(lineSbo =>
                                                     SameItem(msrAppLine, msrAppLines, lineSbo));

            // Each match overwrites the base fields, so when several quotation lines match, the
            // last one wins; with no match, the line stays unlinked.
            foreach (var line in linesWithSameItemAndQuantity)
            {
                marketingDocumentLine.BaseLine = line.LineNum;
                marketingDocumentLine.BaseEntry = line.DocEntry;
                // The base type is always the quotation object type, reached through an int
                // conversion.
                marketingDocumentLine.BaseTypeEnum = (eDocObjectType)eDocObjectType.oQuotations.To<int>();
            }
        }

        private bool SameItem(MeasurementApportionmentLine msrAppLine, List<MeasurementApportionmentLine> msrAppLines, Line lineSbo)
        {
            // The quantity is compared against the sum of all lines passed. For a group with
            // quantities 2 and 3, only a quotation line of 5 matches; for a single line, the list
            // holds just that line. The item is checked on msrAppLine alone, which is the group's
            // first line.
            return (msrAppLine.ItemCode == lineSbo.ItemCode
                    && msrAppLines.Sum(c => c.Quantity) == lineSbo.Quantity
                    && lineSbo.LineStatusEnum != eDocStatus.Closed);
        }
    }
}
