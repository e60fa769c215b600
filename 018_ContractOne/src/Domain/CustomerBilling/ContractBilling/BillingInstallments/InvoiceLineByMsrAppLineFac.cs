/*
 * Turns the lines of a measurement apportionment into invoice lines and adds them to a marketing
 * document. SetInvoiceLine picks one of two paths by setting. On the grouped path, apportionment
 * lines that share usage, item and the first four cost centers collapse into one document line; on
 * the other path, each apportionment line yields its own document line. Both paths fill quantity
 * and price through a SetValues overload and then share SetLine. SetLine copies item, account and
 * cost-center data and pulls sales person, segment, project, unit and user fields from the
 * contract line, and, for billing measurements, from the measurement line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Sbo;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Sbo.MeasuresUnits;
using ContractOne.Domain.Settings;
using ContractOne.Domain.UserFieldsDoc;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments
{
    public class InvoiceLineByMsrAppLineFac : IInvoiceLineByMsrAppLineFac
    {
        private readonly IBillingInstallmentEntityLoader _billingInstallmentEntityLoader;
        private readonly IInvoiceLineFacHelper _billingInvoiceLineFacHelper;
        private readonly IMeasurementLineService _measurementLineService;
        private readonly IUoMMasterDataService _uoMMasterDataService;
        private readonly IContractLineService _contractLineService;
        private readonly IUserFieldDService _userFieldDService;

        public InvoiceLineByMsrAppLineFac(IBillingInstallmentEntityLoader billingInstallmentEntityLoader, IInvoiceLineFacHelper billingInvoiceLineFacHelper, IMeasurementLineService measurementLineService, IUoMMasterDataService uoMMasterDataService, IContractLineService contractLineService, IUserFieldDService userFieldDService)
        {
            _billingInstallmentEntityLoader = billingInstallmentEntityLoader;
            _billingInvoiceLineFacHelper = billingInvoiceLineFacHelper;
            _measurementLineService = measurementLineService;
            _uoMMasterDataService = uoMMasterDataService;
            _contractLineService = contractLineService;
            _userFieldDService = userFieldDService;
        }

        public void SetInvoiceLine(IMarketingDocument document, MeasurementApportionment msrApp, Setting setting, Contract contract, BillingLine billingLine,
            decimal rate)
        {
            // Only the per-line path uses billingLine and rate, so the grouped path never converts
            // prices into system currency.
            if (setting.GroupApportionmentItem)
                SetLinesGrouped(document, setting, msrApp, contract, billingLine, rate);
            else
                SetLines(document, setting, msrApp, contract, billingLine, rate);
        }

        public void SetLinesGrouped(IMarketingDocument document, Setting setting, MeasurementApportionment msrApp, Contract contract, BillingLine billingLine, decimal rate)
        {
            // OcrCode5 is not part of the key, so lines that differ only there merge, and the
            // group keeps the first line's value.
            foreach (var group in msrApp.Lines.GroupBy(c =>
                         new
                         {
                             c.UsageId,
                             c.ItemCode,
                             c.OcrCode,
                             c.OcrCode2,
                             c.OcrCode3,
                             c.OcrCode4
                         }))
                document.Lines.Add(SetLineByGroup(setting, group, contract, msrApp));
        }

        public IMarketingDocumentLine SetLineByGroup(Setting setting, IGrouping<object, MeasurementApportionmentLine> line, Contract contract, MeasurementApportionment msrApportionment)
        {
            IMarketingDocumentLine documentLine = new MarketingDocumentLine();
            // The first line in the group supplies every descriptive field, such as item name,
            // project, warehouse, discount, account and contract line. Group members that differ
            // in these fields end up under the first line's values.
            var msrApporLine = line.First();
            SetValues(documentLine, line);
            SetLine(documentLine, setting, msrApporLine, contract, msrApportionment);
            return documentLine;
        }

        public void SetLines(IMarketingDocument document, Setting setting, MeasurementApportionment msrApp, Contract contract, BillingLine billingLine,
            decimal rate)
        {
            foreach (MeasurementApportionmentLine line in msrApp.Lines)
                document.Lines.Add(CreateLine(setting, line, contract, msrApp, billingLine, rate));
        }

        public IMarketingDocumentLine CreateLine(Setting setting, MeasurementApportionmentLine line, Contract contract, MeasurementApportionment msrApp,
            BillingLine billingLine, decimal rate)
        {
            IMarketingDocumentLine documentLine = new MarketingDocumentLine();
            SetValues(documentLine, line, contract, setting, billingLine, rate);
            SetLine(documentLine, setting, line, contract, msrApp);
            return documentLine;
        }

        /// <summary>
        /// Define os valores para criar uma linha de documento
        /// com base no preço unitário fixando a quantidade em 1
        /// </summary>
        /// <exception cref="Exception"></exception>
        public void SetValues(IMarketingDocumentLine documentLine, IGrouping<object, MeasurementApportionmentLine> msrAppLineGroup)
        {
            // Example: lines with quantities 2 and 1 and totals 100 and 50.005 give totalSum 3 and
            // sumLinesTotal 150.005. If GetQuantity returns 1, the unit price is 150.005; if it
            // returns 3, the price is 50.001667 after rounding to six places.
            decimal totalSum = msrAppLineGroup.Sum(c => c.Quantity);
            decimal quantity = _billingInvoiceLineFacHelper.GetQuantity(totalSum);
            decimal sumLinesTotal = msrAppLineGroup.Sum(c => c.LineTotal);

            // Quantities that cancel out, such as 1 and -1, also sum to zero and throw here.
            // Groups already added by SetLinesGrouped stay on the document when this happens.
            if (totalSum == decimal.Zero)
                throw new Exception("Erro ao somar linhas para lançamento agrupado, a soma da quantidades é zero");

            documentLine.Quantity = quantity;
            documentLine.UnitPrice = Math.Round(sumLinesTotal / quantity, 6, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Define os valores para criar a linha do documento,
        /// com base na quantidade e o preço unitário,
        /// caso a quantidade do contrato for menor que 1,
        /// passa a quantidade para 1 e o preço unitário recebe o valor da linha
        /// </summary>
        public void SetValues(IMarketingDocumentLine documentLine, MeasurementApportionmentLine line, Contract contract, Setting setting,
            BillingLine billingLine, decimal rate)
        {
            // Any quantity under one, including zero and negatives, is billed as one unit at the
            // line total. For example, quantity 0.5 with LineTotal 40 becomes 1 x 40.
            if (line.Quantity < 1M)
            {
                documentLine.Quantity = 1;
                documentLine.UnitPrice = Math.Round(line.LineTotal, 6, MidpointRounding.AwayFromZero);
            }
            else
            {
                documentLine.Quantity = line.Quantity;
                documentLine.UnitPrice = Math.Round(line.PriceUnit, 6, MidpointRounding.AwayFromZero);
            }

            // Example: a unit price of 10.5 at rate 5.123456 becomes 53.796288. The converted
            // price is also written to billingLine.NewValueAfterRate. When several apportionment
            // lines share one billing line, the last line processed leaves its price there.
            if (contract.ShouldBillInSystemCurrency(setting))
            {
                billingLine.NewValueAfterRate = documentLine.UnitPrice = Math.Round(documentLine.UnitPrice * rate, 6, MidpointRounding.AwayFromZero);
            }
        }

        public void SetLine(IMarketingDocumentLine documentLine, Setting setting, MeasurementApportionmentLine line, Contract contract,
            MeasurementApportionment msrApp)
        {
            documentLine.ItemCode = line.ItemCode;
            documentLine.ItemDescription = _billingInvoiceLineFacHelper.GetItemDescription(line.ItemName);
            documentLine.DiscountPercent = line.DiscPercent;
            documentLine.ProjectCode = line.PrjCode;
            documentLine.Usage = line.UsageId;
            documentLine.WarehouseCode = line.WhsCode;
            documentLine.U_ContractLineId = line.ContractLineId;
            documentLine.U_MeasurementLineId = line.MeasurementLineId;
            documentLine.U_MsrApportmntId = line.MeasurementApportionmentId;
            documentLine.CostingCode = line.OcrCode;
            documentLine.CostingCode2 = line.OcrCode2;
            documentLine.CostingCode3 = line.OcrCode3;
            documentLine.CostingCode4 = line.OcrCode4;
            documentLine.CostingCode5 = line.OcrCode5;

            // The account is set only when TransId is above zero and Account is non-empty;
            // otherwise AccountCode is not touched.
            if (msrApp.TransId > 0 && !string.IsNullOrEmpty(msrApp.Account))
                documentLine.AccountCode = msrApp.Account;

            // SetProjectFromProductUnit, called inside this, runs after ProjectCode was copied
            // from the apportionment line and also receives that PrjCode.
            SetFieldsByContractLine(documentLine, setting, line, contract);

            if (line.IsBillingMeasurement())
            {
                // The measurement line's user fields are filled after the contract line's user
                // fields, which SetFieldsByContractLine has already written.
                List<UserFieldD> userFieldIsExtraordinary = _measurementLineService.GetUserFieldsWithValue(line.MeasurementLineId, eYesNo.tYES);
                _userFieldDService.FillDocumentLineByUserFields(documentLine, userFieldIsExtraordinary);
            }
        }

        public void SetFieldsByContractLine(IMarketingDocumentLine documentLine, Setting setting, MeasurementApportionmentLine line, Contract contract)
        {
            // The contract line is loaded by the apportionment line's ContractLineId on every
            // call, even when many lines share it.
            ContractLine contractLine = _contractLineService.Get(line.ContractLineId);
            List<UserFieldD> userFieldsLine = _contractLineService.GetUserFieldsWithValue(contractLine.Id, eYesNo.tYES);
            documentLine.SalesPersonCode = contractLine.SlpCode;
            // An empty or null segment is stored as a dash, so the field is never left blank.
            documentLine.U_SegRecDLO = string.IsNullOrEmpty(contractLine.Segment) ? "-" : contractLine.Segment;

            _billingInvoiceLineFacHelper.SetProjectFromProductUnit(documentLine, contractLine, contract.AvailableProduct, line.PrjCode);
            _userFieldDService.FillDocumentLineByUserFields(documentLine, userFieldsLine);

            if (setting.UseUnitContratSale)
            {
                // The loaded DTO is stored on the contract line object itself before IsManual is
                // read from it.
                contractLine.ItemToBillDTO = _billingInstallmentEntityLoader.GetItemToBillDTO(contractLine.ItemCode);
                documentLine.MeasureUnit = contractLine.MeasureUnitId;

                // Manual items keep only the unit code. The UoM entry is looked up and set only
                // for items that are not manual.
                if (!contractLine.ItemToBillDTO.IsManual())
                {
                    UoMMasterData unitMasterData = _uoMMasterDataService.GetUnitMeasureByUomCode(contractLine.MeasureUnitId);
                    documentLine.UoMEntry = unitMasterData.UomEntry;
                }
            }
        }
    }
}
