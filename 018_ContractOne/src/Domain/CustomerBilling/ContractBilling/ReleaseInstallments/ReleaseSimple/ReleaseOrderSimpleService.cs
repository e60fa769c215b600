/*
 * Builds one service-type sales order from a single measurement apportionment and its installment.
 * The header comes from the apportionment and the contract, and is overridden from the attached
 * sales quotation when the contract has one. User fields are then set, and exactly one line is
 * added from the apportionment, the contract line and the first measurement line. The document is
 * finished by a rounding correction against the apportionment's DocTotal. Document and tax dates
 * come either from the billing calculation or from the server date and the installment billing
 * date.
 */
using ContractOne.Common.Sbo;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using static ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders.ReleaseOrderParams;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Settings;
using ContractOne.Common.Extentions;
using static ContractOne.Common.Extentions.ConvertExtentions;
using static ContractOne.Common.Extentions.StringExtentions;
using DocumentSboTypeEnum = ContractOne.Domain.Sbo.DocumentSboTypeEnum;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple
{
    public class ReleaseOrderSimpleService : IReleaseOrderSimpleService
    {
        #region FIELDS

        private readonly IContractLineService _contractLineService;
        private readonly IReleaseOrderSharedService _releaseOrderSharedService;
        private readonly IBillingInstallmentEntityLoader _billingInstallmentEntityLoader;

        #endregion
        #region FIELDS

        /// <summary>
        /// Limit used with MaxLengthRight for both the line's item description and its free text.
        /// </summary>
        private const int TextMaxSize = 100;

        #endregion

        #region CONSTRUCTORS

        public ReleaseOrderSimpleService(IContractLineService contractLineService, IReleaseOrderSharedService releaseOrderSharedService, IBillingInstallmentEntityLoader billingInstallmentEntityLoader)
        {
            _contractLineService = contractLineService;
            _releaseOrderSharedService = releaseOrderSharedService;
            _billingInstallmentEntityLoader = billingInstallmentEntityLoader;
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// The order matters: the header is built first, quotation values then override payment
        /// fields, and user fields are applied before the single line is added. The rounding
        /// correction comes last, so it sees the finished line total.
        /// </summary>
        public IMarketingDocument CreateMarketingDocument(IReleaseOrderParams releaseOrderParams, Installment installment)
        {
            var msrApportionment = releaseOrderParams.MsrApportionment;
            var measurement = releaseOrderParams.Measurement;
            var contract = releaseOrderParams.Contract;
            var setting = releaseOrderParams.Setting;
            var billingCalcParams = releaseOrderParams.BillingCalcParams;
            var bplId = releaseOrderParams.BplId;

            var quotationOnSap = _releaseOrderSharedService.GetQuotation(contract);
            var marketingDocument = CreateMarketingDocumentHeader(msrApportionment, contract, setting, billingCalcParams, installment, bplId);
            // Only the first measurement line is used; it is null when the measurement has no
            // lines, and that null is passed on to the line user field step.
            var measurementLine = measurement.Lines.FirstOrDefault();

            FillFromDocumentSbo(marketingDocument, quotationOnSap, contract, setting);
            _releaseOrderSharedService.SetUserFields(marketingDocument, contract, measurement);
            SetMarketingDocumentLine(marketingDocument, quotationOnSap, msrApportionment, measurementLine, contract, setting);

            // DocTotal of the apportionment is the target total that the last line is adjusted
            // toward.
            marketingDocument.CorrectRoundingDifferenceOnLastLine(marketingDocument, msrApportionment.DocTotal);

            return marketingDocument;
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Marks the document as a confirmed, picked service sales order. The apportionment id
        /// becomes the integration key, with integration type PreInvoice, and installment id and
        /// sequence are stored in user fields. The comment lookup passes 0 as its last argument.
        /// </summary>
        private IMarketingDocument CreateMarketingDocumentHeader(MeasurementApportionment msrApportionment, Contract contract, Setting setting, IBillingCalcParams billingCalcParams, Installment installment, int bplId)
        {
            IMarketingDocument marketingDocument = new MarketingDocument();
            var shipFromBpCode = _billingInstallmentEntityLoader.GetShipFromBusinessPartner(contract, msrApportionment.CardCode);

            marketingDocument.BoObjectTypesEnum = eDocObjectType.SalesOrder;
            marketingDocument.BoDocumentTypesEnum = eDocType.Service;
            marketingDocument.CardCode = msrApportionment.CardCode;
            marketingDocument.DocDueDate = msrApportionment.DueDate;
            marketingDocument.Project = contract.ProjectId;
            marketingDocument.ClosingRemarks = msrApportionment.Footer;
            marketingDocument.OpeningRemarks = msrApportionment.Header;
            marketingDocument.SalesPersonCode = contract.SlpCode;
            marketingDocument.Confirmed = eYesNo.Yes.ToYesNoString();
            marketingDocument.Pick = eYesNo.Yes.ToYesNoString();
            marketingDocument.Series = msrApportionment.Series;
            marketingDocument.DiscountPercent = msrApportionment.HeaderDiscPerc;
            marketingDocument.DocCurrency = msrApportionment.Currency;
            marketingDocument.PaymentMethod = contract.PaymentMethod;
            marketingDocument.PaymentGroupCode = contract.GroupNum;
            marketingDocument.U_ContractId = msrApportionment.ContractId;
            marketingDocument.U_MeasureId = msrApportionment.MeasurementId;
            marketingDocument.U_InstallmentId = installment.Id;
            marketingDocument.U_InstallmentSeq = installment.Sequence;
            marketingDocument.U_C1_IntegrationKey = msrApportionment.Id;
            marketingDocument.U_C1_IntegrationType = (int)DocumentSboTypeEnum.PreInvoice;
            marketingDocument.ShipToCode = shipFromBpCode;
            marketingDocument.Comments = _releaseOrderSharedService.GetComments(eDocObjectType.SalesOrder, msrApportionment.ContractId, 0);
            
            // The business place is assigned to the document only when UseTaxLogon is off.
            if (!setting.UseTaxLogon)
                marketingDocument.BPL_IDAssignedToInvoice = bplId;

            SetDocDateAndTaxDate(marketingDocument, billingCalcParams, setting, installment);

            return marketingDocument;
        }

        /// <summary>
        /// Loads the contract line by the apportionment's ContractLineId and adds exactly one line
        /// to the document.
        /// </summary>
        private void SetMarketingDocumentLine(IMarketingDocument marketingDocument, Document quotationOnSap, MeasurementApportionment msrApportionment, MeasurementLine measurementLine, Contract contract, Setting setting)
        {
            var contractLine = _contractLineService.Get(msrApportionment.ContractLineId);
            var documentLine = CreateMarketingDocumentLine(msrApportionment, quotationOnSap, contractLine, measurementLine, contract, setting);

            marketingDocument.Lines.Add(documentLine);
        }

        /// <summary>
        /// Values are set from the apportionment first, then contract line fields overwrite
        /// project, costing codes and sales person. Temporary user fields of the contract line are
        /// filled before the measure unit and line user fields are set, which read from it.
        /// </summary>
        private IMarketingDocumentLine CreateMarketingDocumentLine(MeasurementApportionment msrApportionment, Document quotationOnSap, ContractLine contractLine, MeasurementLine measurementLine, Contract contract, Setting setting)
        {
            IMarketingDocumentLine documentLine = new MarketingDocumentLine();
            SetValues(documentLine, msrApportionment);

            documentLine.ItemCode = msrApportionment.ItemCode;
            documentLine.ItemDescription = msrApportionment.ItemName.MaxLengthRight(TextMaxSize);
            documentLine.Usage = msrApportionment.UsageId;
            documentLine.DiscountPercent = msrApportionment.DiscPercent;
            documentLine.WarehouseCode = msrApportionment.WhsCode;
            documentLine.U_ContractLineId = contractLine.Id;
            documentLine.U_MeasurementLineId = msrApportionment.MeasurementLineId;
            // An empty or null segment is stored as "-" rather than left blank.
            documentLine.U_SegRecDLO = string.IsNullOrEmpty(contractLine.Segment) ? "-" : contractLine.Segment;

            SetFieldsByContractLine(documentLine, contractLine);

            _contractLineService.FillUserFieldsTempInContractLine(contractLine, eYesNo.Yes);
            _releaseOrderSharedService.SetMeasureUnit(documentLine, setting, contractLine);
            _releaseOrderSharedService.SetUserFields(documentLine, measurementLine, contractLine);
            
            // The account code is taken from the apportionment only when it has a positive
            // TransId.
            if (msrApportionment.TransId > 0)
                documentLine.AccountCode = msrApportionment.Account;

            // Base document links to the quotation are set only when the contract has a sales
            // quotation attached.
            if (contract.HasSalesQuotationAtached())
                FillFieldsByQuotation(documentLine, quotationOnSap, msrApportionment);

            return documentLine;
        }

        /// <summary>
        /// When calculation dates are not used, DocDate is the server date and TaxDate depends on
        /// ConsiderBillingDateOnBilling. For example, with that setting on, DocDate is the server
        /// date and TaxDate is the installment's DateBilling; with it off, both are the server
        /// date.
        /// </summary>
        private void SetDocDateAndTaxDate(IMarketingDocument document, IBillingCalcParams billingCalcParams, Setting setting, Installment installment)
        {
            if (billingCalcParams.UseDatesFromBillCalc)
            {
                document.DocDate = billingCalcParams.CalculationDocDate;
                document.TaxDate = billingCalcParams.CalculationTaxDate;
            }
            else
            {
                var serverDate = billingCalcParams.ServerDate;
                var billingDateOrDocDate = setting.ConsiderBillingDateOnBilling ? installment.DateBilling : serverDate; 
                
                document.DocDate = serverDate;
                document.TaxDate = billingDateOrDocDate;
            }
        }

        /// <summary>
        /// Does nothing without an attached quotation. Otherwise the payment group and the tax
        /// extension (main usage and incoterms) always come from the quotation. The payment method
        /// is replaced only when ConsiderContractPaymentMethodOnRelease is off, so the contract's
        /// method from the header stays when that setting is on.
        /// </summary>
        private void FillFromDocumentSbo(IMarketingDocument marketingDocument, Document document, Contract contract, Setting setting)
        {
            if (!contract.HasSalesQuotationAtached()) return;

            if (!setting.ConsiderContractPaymentMethodOnRelease)
                marketingDocument.PaymentMethod = document.PeyMethod;

            marketingDocument.PaymentGroupCode = document.GroupNum;

            marketingDocument.TaxExtension = new MarketingDocumentTaxExtension
            {
                MainUsage = document.TaxExtension.MainUsage,
                Incoterms = document.TaxExtension.Incoterms
            };
        }

        private void SetFieldsByContractLine(IMarketingDocumentLine documentLine, ContractLine contractLine)
        {
            documentLine.ProjectCode = contractLine.PrjCode;
            documentLine.FreeText = contractLine.Notes.MaxLengthRight(TextMaxSize);

            documentLine.CostingCode = contractLine.OcrCode;
            documentLine.CostingCode2 = contractLine.OcrCode2;
            documentLine.CostingCode3 = contractLine.OcrCode3;
            documentLine.CostingCode4 = contractLine.OcrCode4;
            documentLine.CostingCode5 = contractLine.OcrCode5;
            documentLine.SalesPersonCode = contractLine.SlpCode;
        }

        /// <summary>
        /// A quantity below 1 is raised to 1 while the line total stays DocTotal. Both branches
        /// round DocTotal to 2 decimals away from zero. For example, quantity 0.5 with DocTotal
        /// 10.125 gives quantity 1 and LineTotal 10.13.
        /// </summary>
        private void SetValues(IMarketingDocumentLine documentLine, MeasurementApportionment msrApportionment)
        {
            if (msrApportionment.Quantity < 1)
            {
                documentLine.Quantity = 1;
                documentLine.LineTotal = Math.Round(msrApportionment.DocTotal, 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                documentLine.Quantity = msrApportionment.Quantity;
                documentLine.LineTotal = Math.Round(msrApportionment.DocTotal, 2, MidpointRounding.AwayFromZero);
            }
        }

        private void FillFieldsByQuotation(IMarketingDocumentLine documentLine, Document quotationOnSap, MeasurementApportionment msrApportionment)
        {
            foreach (var line in quotationOnSap.Lines)
            {
                if (msrApportionment.ItemCode == line.ItemCode && msrApportionment.Quantity == line.Quantity && line.LineStatusEnum != eDocStatus.Closed)
                {
                    documentLine.BaseLine = line.LineNum;
                    documentLine.BaseEntry = line.DocEntry;
                    // The sales quotation enum is converted to int and cast back, so the base type
                    // is the sales quotation object type.
                    documentLine.BaseTypeEnum = (eDocObjectType)ConvertExtentions.To<int>(eDocObjectType.SalesQuotation);
                }
            }
        }

        #endregion
    }
}
