/*
 * Builds SAP Business One sales orders, through the DI API, from a measurement apportionment of a
 * contract. Provisione passes the contract and setting, with a new repository and provision
 * helper, to OrderProvisionServiceDiApi and returns its result. The static helpers fill a
 * Documents order: a header from the apportionment, contract and quotation; lines that are either
 * grouped or one per apportionment line, each linked to a matching open quotation line; and
 * approval, branch assignment and the add. The line loops share the DI API current-line cursor, so
 * each loop fills the order's existing first line before it calls Add.
 */
using System;
using System.Globalization;
using System.Linq;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Services.OrdersProvision;
using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Helpers;
using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Services;
using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.ServiceParams;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.ApprovationSbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.Common.Verifications;
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using SAPbobsCOM;
using Document = Obberel.DI.B1.Documents.Document;

namespace ContractOne.DI.Contracts.Billings.Services
{
    /// <summary>
    /// Holds no fields, so every member works only on its arguments and on what it reads from
    /// settings or the database.
    /// </summary>
    public class MeasurementApportionmentProvisoinSbo
    {
        /// <summary>
        /// Creates a new repository and provision helper on each call. The contract and setting
        /// travel inside the service params, and the apportionment goes straight to
        /// ProvisionSalesOrderGroup, whose return value is passed back unchanged.
        /// </summary>
        public IOrderProvisionReturn Provisione(Contract contract, MeasurementApportionment msrApportionment, Setting setting)
        {
            ISboRepository sboRepository = new SboRepository();
            ProvisionHelper provisionHelper = new ProvisionHelper();
            
            var orderProvisionServiceParams = new OrderProvisionServiceParams
                                                  {
                                                      Contract = contract,
                                                      Setting = setting
                                                  };
            var orderProvisionReturn = new OrderProvisionServiceDiApi(orderProvisionServiceParams, provisionHelper, sboRepository).ProvisionSalesOrderGroup(msrApportionment);
            return orderProvisionReturn;
        }
        

        /// <summary>
        /// Activates approval templates for the order, keyed by contract and measurement id. It may
        /// then assign the company branch, and it adds the order through the repository.
        /// </summary>
        private static void ApproveDocument(Documents salesOrder, MeasurementApportionment msrApportionment, ISboRepository sboRepository)
        {
            var approvationSboService = new ApprovationSboService();
            IApprovationSboParams parameters = new ApprovationSboParams
            {
                ContractId = msrApportionment.ContractId,
                MeasurementId = msrApportionment.MeasurementId
            };
            approvationSboService.ActiveAndCheckApproval(salesOrder, parameters);

            // Reads the branch from the company record loaded by CompanyId, and only when
            // UseTaxLogon is off.
            if (!Setting.GetSetting().UseTaxLogon)
            {
                CompanySource company = Factory.DBContractOne.GetByKey<CompanySource>(msrApportionment.CompanyId);
                
                // In multi-branch mode a BusinessPlaceId of 0 means the company has no branch, and
                // the message tells the user where to set one. Outside multi-branch mode a zero is
                // assigned as it is.
                if(Setting.IsMultiBranch() && company.BusinessPlaceId == 0)
                    throw new Exception($"Não definida filial para empresa {company.CompanyName}, para resolver esse problema acesse:\n[C1 - Adm de Contratos/Configuração/Parâmetros Gerais/Empresas] e defina a filial.");

                salesOrder.BPL_IDAssignedToInvoice = company.BusinessPlaceId;
                
            }
            
            try
            {
                sboRepository.Add(salesOrder, "Erro ao provisionar pedido agrupado");
            }
            finally
            {
                // Sits in finally, so templates activated for this order are switched off even
                // when Add throws, and they do not stay active for later documents.
                approvationSboService.DisableApprovalTemplates();
            }
        }

        /// <summary>
        /// Loads the wrapper's lines and tax extension only when the contract has an attached sales
        /// quotation. Otherwise the document is left as it is.
        /// </summary>
        private static void FillDocumentLines(Document document, Contract contract)
        {
            if (contract.HasSalesQuotationAtached())
            {
                document.FillLines(true);
                document.FillTaxExtension();
            }
        }

        private static void FillSalesOrderHeader(Documents salesOrder, Document quotationOnSap, MeasurementApportionment msrApportionment, Contract contract)
        {
            // Read once, so DocDate and TaxDate always hold the same server date rather than the
            // client clock.
            DateTime serverDate = Obberel.DI.DataBaseAdapter.GetServerDate();
            salesOrder.CardCode = msrApportionment.CardCode;
            salesOrder.CardName = msrApportionment.CardName;
            salesOrder.DocDate = serverDate;
            salesOrder.DocDueDate = msrApportionment.DueDate;
            salesOrder.TaxDate = serverDate;
            salesOrder.Project = contract.ProjectId;
            salesOrder.DocType = BoDocumentTypes.dDocument_Items;
            salesOrder.ClosingRemarks = msrApportionment.Footer;
            salesOrder.OpeningRemarks = msrApportionment.Header;
            salesOrder.DocCurrency = contract.Currency;
            salesOrder.SalesPersonCode = contract.SlpCode;
            // GroupNum is cast to int because the DI property is an int.
            salesOrder.PaymentGroupCode = (int)contract.GroupNum;
            // An empty contract payment method leaves the order's default in place rather than
            // writing an empty value.
            if(!Verify.IsNullOrEmpty(contract.PaymentMethod))
                salesOrder.PaymentMethod = contract.PaymentMethod;
            // Runs after the contract's payment fields are set, so an attached quotation's payment
            // method and group overwrite them.
            FillSalesOrderFieldsFromDocument(salesOrder, quotationOnSap, contract);
            // MainUsage is a string on the wrapper. It is converted to int only when it is not
            // empty, and otherwise the order keeps its default usage.
            if(!string.IsNullOrEmpty(quotationOnSap.TaxExtension.MainUsage))
                salesOrder.TaxExtension.MainUsage = quotationOnSap.TaxExtension.MainUsage.To<int>();
            salesOrder.Confirmed = BoYesNoEnum.tYES;
            salesOrder.Pick = BoYesNoEnum.tYES;
            // Passing orders picks the contract-only comment format, so the installment id does
            // not appear in the text.
            salesOrder.Comments = GetComments(eDocumentObjectType.orders, msrApportionment.ContractId, msrApportionment.InstallmentId);
            salesOrder.TaxExtension.Incoterms = quotationOnSap.TaxExtension.Incoterms;
            // Links the order back to its contract and measurement through user fields.
            salesOrder.UserFields.Fields.Item("U_ContractId").Value = msrApportionment.ContractId;
            salesOrder.UserFields.Fields.Item("U_MeasureId").Value = msrApportionment.MeasurementId;
        }

        /// <summary>
        /// With an attached quotation, the quotation's payment method and group replace the
        /// contract's. Without one, nothing changes.
        /// </summary>
        private static void FillSalesOrderFieldsFromDocument(Documents salesOrder, Document quotationOnSap, Contract contract)
        {
            if (contract.HasSalesQuotationAtached())
            {
                salesOrder.PaymentMethod = quotationOnSap.PeyMethod;
                salesOrder.PaymentGroupCode = quotationOnSap.GroupNum;
            }
        }

        /// <summary>
        /// Works on a raw DI Documents quotation. It writes one order line per group of
        /// apportionment lines that share usage, item and the first four cost codes. OcrCode5 is
        /// not in the key, so it comes from the group's first line.
        /// </summary>
        private static void SetLinesGrouped(MeasurementApportionment msrApportionment,
                                            Contract contract, Documents quotationOnSap, Documents salesOrder)
        {
            var serviceBilling = new ServiceBilling();
            bool isFirstLine = true;
            foreach(var item in msrApportionment.Lines.GroupBy( c=> new { c.UsageId, c.ItemCode, c.OcrCode,  c.OcrCode2, c.OcrCode3, c.OcrCode4  }))
            {
                // The document already has one current line, so Add runs before every group except
                // the first.
                if (!isFirstLine)
                    salesOrder.Lines.Add();
                isFirstLine = false;
                var firstGroupLine= item.First();
                salesOrder.Lines.ItemCode = firstGroupLine.ItemCode;
                // Names longer than 100 characters are cut to their first 99.
                if (firstGroupLine.ItemName.Length > 100)
                    salesOrder.Lines.ItemDescription = firstGroupLine.ItemName.Substring(0, 99);
                else
                {
                    salesOrder.Lines.ItemDescription = firstGroupLine.ItemName;
                }

                // Example: quantities 2 and 3 with totals 40 and 35.55 give sum 5, total 75.55 and
                // unit price 15.11. Quantities 0.2 and 0.3 sum to 0.5, which is raised to 1, so
                // the unit price equals the total.
                double sumQtd = item.Sum(c => c.Quantity.To<double>());
                double qtyUpdated = GetQuantity(sumQtd);
                double lineTotal = Math.Round(item.Sum(c => c.LineTotal).To<double>(), 4);

                // Only an exact zero sum throws. The division below uses qtyUpdated, which
                // GetQuantity keeps at 1 or more.
                if (sumQtd == 0)
                    throw new Exception("Erro ao somar linhas para lançamento agrupado, a soma da quantidades é zero");
                
                salesOrder.Lines.Quantity = qtyUpdated;
                // The price is derived from the rounded group total, so quantity times price gives
                // back that total. The discount is forced to 0 so the total is not reduced.
                salesOrder.Lines.UnitPrice = lineTotal / qtyUpdated;
                salesOrder.Lines.ProjectCode = salesOrder.Project;
                salesOrder.Lines.DiscountPercent = 0;
                salesOrder.Lines.Usage = firstGroupLine.UsageId.ToString(CultureInfo.InvariantCulture);
                salesOrder.Lines.CostingCode = firstGroupLine.OcrCode;
                salesOrder.Lines.CostingCode2 = firstGroupLine.OcrCode2;
                salesOrder.Lines.CostingCode3 = firstGroupLine.OcrCode3;
                salesOrder.Lines.CostingCode4 = firstGroupLine.OcrCode4;
                salesOrder.Lines.CostingCode5 = firstGroupLine.OcrCode5;
                // Finds the contract line in the already loaded contract by the first group line's
                // ContractLineId.
                ContractLine line = contract.Lines.Where(c => c.Id == firstGroupLine.ContractLineId).FirstOrDefault();
                // An empty segment is stored as "-". A project on the contract line overrides the
                // header project.
                salesOrder.Lines.UserFields.Fields.Item("U_SegRecDLO").Value = string.IsNullOrEmpty(line.Segment) ? "-" : line.Segment;
                salesOrder.Lines.ProjectCode = !string.IsNullOrEmpty(line.PrjCode) ?  line.PrjCode : salesOrder.Project;
                serviceBilling.FillUserFieldsInSalesOrderLine(salesOrder.Lines, line);
                if (!string.IsNullOrEmpty(firstGroupLine.WhsCode))
                    salesOrder.Lines.WarehouseCode = firstGroupLine.WhsCode;
                // Without an attached quotation there is no base document to link, so the line is
                // done.
                if (!contract.HasSalesQuotationAtached())
                    continue;

                // Moves the quotation cursor over every line. A line matches on equal item code,
                // on a quantity exactly equal to the group sum, and on not being closed. Each
                // match overwrites the base fields, so the last open match wins.
                for (int i = 0; i < quotationOnSap.Lines.Count; i++)
                {
                    quotationOnSap.Lines.SetCurrentLine(i);
                    if (firstGroupLine.ItemCode != quotationOnSap.Lines.ItemCode || item.Sum(c => c.Quantity.To<double>()) != quotationOnSap.Lines.Quantity || quotationOnSap.Lines.LineStatus == BoStatus.bost_Close) 
                        continue;
                    
                    salesOrder.Lines.BaseLine = quotationOnSap.Lines.LineNum;
                    salesOrder.Lines.BaseEntry = quotationOnSap.Lines.DocEntry;
                    salesOrder.Lines.BaseType = eDocumentObjectType.quotations.To<int>();

                }
            }
        }

        /// <summary>
        /// GroupApportionmentItem decides between one order line per group and one per
        /// apportionment line.
        /// </summary>
        private static void SetLinesGroupedOrSimple(Setting setting, MeasurementApportionment msrApportionment, Contract contract,
                                                    Document quotationOnSap, Documents salesOrder)
        {
            if (setting.GroupApportionmentItem)
                SetLinesGrouped(msrApportionment, contract, quotationOnSap, salesOrder);
            else
                SetLines(msrApportionment, contract, quotationOnSap, salesOrder);
            
        }
        
        
        /// <summary>
        /// Works on the Document wrapper and uses the same grouping key. Filling, user fields taken
        /// from the contract line, and the quotation link are done by separate helpers, in that
        /// order, on the current order line.
        /// </summary>
        private static void SetLinesGrouped(MeasurementApportionment msrApportionment,
                                            Contract contract, Document quotationOnSap, Documents salesOrder)
        {
            var serviceBilling = new ServiceBilling();
            UserFieldHelper userFieldHelper = new UserFieldHelper();
            bool isFirstLine = true;
            foreach(var item in msrApportionment.Lines.GroupBy( c=> new { c.UsageId, c.ItemCode, c.OcrCode,  c.OcrCode2, c.OcrCode3, c.OcrCode4  }))
            {
                if (!isFirstLine)
                    salesOrder.Lines.Add();
                isFirstLine = false;
                var msrAppLine = item.First();
                FillLines(salesOrder, msrAppLine, contract, item);
                userFieldHelper.FillUserFieldsInDocumentLineByCntLine(salesOrder.Lines,  msrAppLine.ContractLineId);
                FillFieldsByQuotation(contract, msrAppLine, item, salesOrder, quotationOnSap);
            }
        }

        /// <summary>
        /// Writes one order line per apportionment line, in list order, with the same fill,
        /// user-field and link steps as the grouped variant.
        /// </summary>
        private static void SetLines(MeasurementApportionment msrApportionment, Contract contract,
                                     Document quotationOnSap, Documents salesOrder)
        {
            UserFieldHelper userFieldHelper= new UserFieldHelper();
            var serviceBilling = new ServiceBilling();
            bool isFirstLine = true;
            foreach (var line in msrApportionment.Lines)
            {
                if (!isFirstLine)
                    salesOrder.Lines.Add();
                isFirstLine = false;
                FillLines(salesOrder, line, contract);
                userFieldHelper.FillUserFieldsInDocumentLineByCntLine(salesOrder.Lines,  line.ContractLineId);
                FillFieldsByQuotation(contract, line, salesOrder, quotationOnSap);
            }
            
        }

        /// <summary>
        /// The grouped fill reads the contract line from the database through ContractQuery rather
        /// than from contract.Lines. Unit price comes from the rounded group total divided by the
        /// adjusted quantity.
        /// </summary>
        private static void FillLines(Documents salesOrder, MeasurementApportionmentLine msrAppLine, Contract contract,
                                      IGrouping<object, MeasurementApportionmentLine> msrAppLineGroup)
        {
            ContractQuery cntQuery = new ContractQuery();
            var sumQtd = msrAppLineGroup.Sum(c=> c.Quantity.To<double>());
            double qtyUpdated = GetQuantity(sumQtd);
            double lineTotal = Math.Round(msrAppLineGroup.Sum(c => c.LineTotal).To<double>(), 4);

            if (sumQtd == 0)
                throw new Exception("Erro ao somar linhas para lançamento agrupado, a soma da quantidades é zero");
            
            salesOrder.Lines.ItemCode = msrAppLine.ItemCode;
            SetItemDescription(salesOrder, msrAppLine);
            salesOrder.Lines.Quantity = qtyUpdated;
            salesOrder.Lines.UnitPrice = lineTotal / qtyUpdated;
            salesOrder.Lines.ProjectCode = salesOrder.Project;
            salesOrder.Lines.DiscountPercent = 0;
            salesOrder.Lines.Usage = msrAppLine.UsageId.ToString(CultureInfo.InvariantCulture);
            salesOrder.Lines.CostingCode = msrAppLine.OcrCode;
            salesOrder.Lines.CostingCode2 = msrAppLine.OcrCode2;
            salesOrder.Lines.CostingCode3 = msrAppLine.OcrCode3;
            salesOrder.Lines.CostingCode4 = msrAppLine.OcrCode4;
            salesOrder.Lines.CostingCode5 = msrAppLine.OcrCode5;
            ContractLine line = cntQuery.GetContractLineById(msrAppLine.ContractLineId);
            salesOrder.Lines.UserFields.Fields.Item("U_SegRecDLO").Value = string.IsNullOrEmpty(line.Segment) ? "-" : line.Segment;
            salesOrder.Lines.ProjectCode = !string.IsNullOrEmpty(line.PrjCode) ?  line.PrjCode : salesOrder.Project;
            if (!string.IsNullOrEmpty(msrAppLine.WhsCode))
                salesOrder.Lines.WarehouseCode = msrAppLine.WhsCode;
        }

        /// <summary>
        /// Single-line fill. Unit price and line total are each rounded to 4 decimals from the
        /// apportionment line. If no contract line is found, the null-conditional checks give
        /// segment "-" and the header project.
        /// </summary>
        private static void FillLines(Documents salesOrder, MeasurementApportionmentLine line, Contract contract)
        {
            ContractQuery cntQuery = new ContractQuery();
            salesOrder.Lines.ItemCode = line.ItemCode;
            SetItemDescription(salesOrder, line);
            var qtyUpdated = GetQuantity(line.Quantity.To<double>());
            salesOrder.Lines.Quantity =qtyUpdated;
            salesOrder.Lines.UnitPrice = Math.Round(line.PriceUnit.To<double>(), 4);
            salesOrder.Lines.ProjectCode = salesOrder.Project;
            // Written after UnitPrice, so the apportionment's own total is stored as is and is not
            // derived from quantity times price.
            salesOrder.Lines.LineTotal = Math.Round(line.LineTotal.To<double>(), 4);
            salesOrder.Lines.Usage = line.UsageId.ToString(CultureInfo.InvariantCulture);
            salesOrder.Lines.CostingCode = line.OcrCode;
            salesOrder.Lines.CostingCode2 = line.OcrCode2;
            salesOrder.Lines.CostingCode3 = line.OcrCode3;
            salesOrder.Lines.CostingCode4 = line.OcrCode4;
            salesOrder.Lines.CostingCode5 = line.OcrCode5;
            ContractLine contractLine = cntQuery.GetContractLineById(line.ContractLineId);
            salesOrder.Lines.UserFields.Fields.Item("U_SegRecDLO").Value = string.IsNullOrEmpty(contractLine?.Segment) ? "-" : contractLine.Segment;
            salesOrder.Lines.ProjectCode = !string.IsNullOrEmpty(contractLine?.PrjCode) ?  contractLine.PrjCode : salesOrder.Project;
            if (!string.IsNullOrEmpty(line.WhsCode))
                salesOrder.Lines.WarehouseCode = line.WhsCode;
        }

        /// <summary>
        /// Compares the group's summed raw Quantity with each quotation line's quantity, and skips
        /// closed lines. The last open match sets the base line, entry and type.
        /// </summary>
        private static void FillFieldsByQuotation(Contract contract, MeasurementApportionmentLine msrAppLine, IGrouping<object, MeasurementApportionmentLine> msrAppLineGroup, Documents salesOrder, Document quotationOnSap)
        {
            if (contract.HasSalesQuotationAtached())
            {
                foreach (Line line in quotationOnSap.Lines)
                {
                    if (msrAppLine.ItemCode != line.ItemCode || msrAppLineGroup.Sum(c => c.Quantity) != line.Quantity || line.LineStatus == eDocStatus.Closed) 
                        continue;
                    salesOrder.Lines.BaseLine = line.LineNum;
                    salesOrder.Lines.BaseEntry = line.DocEntry;
                    salesOrder.Lines.BaseType = eDocumentObjectType.quotations.To<int>();

                }
            }
        }

        /// <summary>
        /// Matches on the apportionment line's own quantity instead of a group sum. As with the
        /// grouped variant, the last open match wins.
        /// </summary>
        private static void FillFieldsByQuotation(Contract contract, MeasurementApportionmentLine line, Documents salesOrder, Document quotationOnSap)
        {
            if (contract.HasSalesQuotationAtached())
            {
                foreach (Line quatCell in quotationOnSap.Lines)
                {
                    if (line.ItemCode != quatCell.ItemCode || line.Quantity != quatCell.Quantity || quatCell.LineStatus == eDocStatus.Closed) 
                        continue;
                    salesOrder.Lines.BaseLine = quatCell.LineNum;
                    salesOrder.Lines.BaseEntry = quatCell.DocEntry;
                    salesOrder.Lines.BaseType = eDocumentObjectType.quotations.To<int>();

                }
            }
        }

        /// <summary>
        /// Inline version for a raw DI quotation. It fills each line directly, reads the contract
        /// line from contract.Lines, and sets user fields through ServiceBilling.
        /// </summary>
        private static void SetLines(MeasurementApportionment msrApportionment,
                                     Contract contract, Documents quotationOnSap, Documents salesOrder)
        {
            var serviceBilling = new ServiceBilling();
            bool isFirstLine = true;
            foreach (var line in msrApportionment.Lines)
            {
                if (!isFirstLine)
                    salesOrder.Lines.Add();
                isFirstLine = false;
                salesOrder.Lines.ItemCode = line.ItemCode;
                if (line.ItemName.Length > 100)
                    salesOrder.Lines.ItemDescription = line.ItemName.Substring(0, 99);
                else
                {
                    salesOrder.Lines.ItemDescription = line.ItemName;
                }

                var qtyUpdated = GetQuantity(line.Quantity.To<double>());
                salesOrder.Lines.Quantity =qtyUpdated;
                salesOrder.Lines.UnitPrice = Math.Round(line.PriceUnit.To<double>(), 4);
                salesOrder.Lines.ProjectCode = salesOrder.Project;
                salesOrder.Lines.LineTotal = Math.Round(line.LineTotal.To<double>(), 4);
                salesOrder.Lines.Usage = line.UsageId.ToString(CultureInfo.InvariantCulture);
                salesOrder.Lines.CostingCode = line.OcrCode;
                salesOrder.Lines.CostingCode2 = line.OcrCode2;
                salesOrder.Lines.CostingCode3 = line.OcrCode3;
                salesOrder.Lines.CostingCode4 = line.OcrCode4;
                salesOrder.Lines.CostingCode5 = line.OcrCode5;
                ContractLine contractLine = contract.Lines.Where(c => c.Id == line.ContractLineId).FirstOrDefault();
                salesOrder.Lines.UserFields.Fields.Item("U_SegRecDLO").Value = string.IsNullOrEmpty(contractLine?.Segment) ? "-" : contractLine.Segment;
                salesOrder.Lines.ProjectCode = !string.IsNullOrEmpty(contractLine?.PrjCode) ?  contractLine.PrjCode : salesOrder.Project;
                serviceBilling.FillUserFieldsInSalesOrderLine(salesOrder.Lines, contractLine);
                if (!string.IsNullOrEmpty(line.WhsCode))
                    salesOrder.Lines.WarehouseCode = line.WhsCode;
                if (!contract.HasSalesQuotationAtached())
                    continue;

                // Uses SetCurrentLine to walk the DI quotation lines. The quantity must equal the
                // converted apportionment quantity exactly for a link.
                for (int i = 0; i < quotationOnSap.Lines.Count; i++)
                {
                    quotationOnSap.Lines.SetCurrentLine(i);
                    if (line.ItemCode != quotationOnSap.Lines.ItemCode || line.Quantity.To<double>() != quotationOnSap.Lines.Quantity ||
                        quotationOnSap.Lines.LineStatus == BoStatus.bost_Close) 
                        continue;
                    salesOrder.Lines.BaseLine = quotationOnSap.Lines.LineNum;
                    salesOrder.Lines.BaseEntry = quotationOnSap.Lines.DocEntry;
                    salesOrder.Lines.BaseType = eDocumentObjectType.quotations.To<int>();

                }
            }
        }

        /// <summary>
        /// Same truncation rule as the inline loops: a name over 100 characters keeps its first 99.
        /// </summary>
        private static void SetItemDescription(Documents salesOrder, MeasurementApportionmentLine msrAppLine)
        {
            if (msrAppLine.ItemName.Length > 100)
                salesOrder.Lines.ItemDescription = msrAppLine.ItemName.Substring(0, 99);
            else
            {
                salesOrder.Lines.ItemDescription = msrAppLine.ItemName;
            }
        }

        /// <summary>
        /// Orders get "Baseado no Contrato [15]" for contract 15. Any other object type also names
        /// the installment and ends with a newline.
        /// </summary>
        private static string GetComments(eDocumentObjectType objectType, int contractId, int installmentId)
        {
            if (objectType == eDocumentObjectType.orders)
                return string.Format("Baseado no Contrato [{0}]", contractId);
            else
                return string.Format("Baseado no rateio Faturamento[{0}] do Contrato [{1}]\n", installmentId, contractId);
        }

        /// <summary>
        /// Raises any quantity below 1, including zero and negatives, to 1. So 0 and 0.5 become 1,
        /// while 2.5 stays 2.5.
        /// </summary>
        private static double GetQuantity(double quantity)
        {
            double qtyZero = 1;
            return quantity < qtyZero ? qtyZero : quantity;
        }
    }
}
