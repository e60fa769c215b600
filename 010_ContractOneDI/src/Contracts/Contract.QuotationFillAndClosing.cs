/*
 * Builds a contract from an SAP Business One sales document and supports closing it and deciding
 * what may still be edited. FillByQuotation reads the source document through the repository and
 * turns each open line that is not a tree ingredient into a ContractLine. It then copies header
 * data, applies payment terms and billing dates, and, when the company's tree pricing setting is
 * ePrices, adds component prices onto sales-tree parent lines. The other members check conditions
 * for closing (pending disagreements, deliveries, open orders), close a contract inside a
 * transaction, query contracts and deliveries, and answer edit-permission questions from status
 * and settings. Lines is the shared state: FillByQuotation rebuilds it and most other methods read
 * it.
 */
using ContractOne.Common.Extentions;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Importations;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.UnitMeasures;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Administrations;
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts
{
    public partial class Contract : TableAdapter
    {
        /// <summary>
        /// Replaces Lines with lines built from the document with key docId and type boObjectTypes,
        /// then overwrites the header fields. It throws when an open line has a hired-quantity user
        /// field at or below zero. Lines is cleared before that throw, so the caller never sees a
        /// partial set of lines.
        /// </summary>
        public void FillByQuotation(int docId, BoObjectTypes boObjectTypes, ISboRepository _sboRepository)
        {
            var currenciesService = new CurrenciesService();
            var company = ContractSboService.GetSboCompany();
            var unitMeasurementService = new UnitMeasurementService();

            var quotation = _sboRepository.GetByKey(boObjectTypes, docId);
            // The administration record of the current company database is loaded once. Its
            // TreePricOn value decides whether a tree parent line takes the document price (eYes)
            // or gets a price summed from its components afterwards (ePrices).
            var sboAdministration = new Administration(Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb);
            sboAdministration.GetByKey();
            var lineNum = 0;
            // Clearing first keeps repeated calls from appending to lines left by an earlier fill.
            Lines.Clear();

            for (var index = 0; index < quotation.Lines.Count; index++)
            {
                // SetCurrentLine moves the COM line cursor, and every quotation.Lines property
                // read after it refers to the line at index.
                quotation.Lines.SetCurrentLine(index);

                // Ingredient lines are skipped because only the tree parent becomes a contract
                // line. Lines that are no longer open are skipped as well.
                if (quotation.Lines.TreeType == BoItemTreeTypes.iIngredient || !ContractSboService.IsDocumentLineOpen(quotation.Lines)) continue;

                // A null hired quantity is accepted and becomes zero below. Only a present value
                // of zero or less, such as 0 or -1, is rejected.
                if (quotation.Lines.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.QtdHired).Value != null && quotation.Lines.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.QtdHired).Value.To<decimal>() <= decimal.Zero)
                {
                    Lines.Clear();
                    throw new Exception(("A [{0}] não foi preenchida corretamente na cotação [{1}], item [{2}] - [{3}], a mesma não pode ter o valor menor ou igual a zero, atualize o valor do campo e tente novamente.").i18n(QueryUserService.UserFieldsDescription.QtdHired, quotation.DocEntry, quotation.Lines.ItemCode, quotation.Lines.ItemDescription));
                }

                // Standalone items also copy price, project, free text and InicialBalance, which
                // the tree branch below does not set.
                if (quotation.Lines.TreeType == BoItemTreeTypes.iNotATree)
                {
                    var ctl = DBContractOne.CreateObject<ContractLine>();
                    // lineNum is passed by ref, so one counter is shared by both branches for the
                    // whole loop.
                    ctl.SetLineNum(ref lineNum);
                    ctl.TreeType = (int)quotation.Lines.TreeType;
                    ctl.ItemCode = quotation.Lines.ItemCode;
                    ctl.ItemName = quotation.Lines.ItemDescription;
                    ctl.SlpCode = quotation.Lines.SalesPersonCode;
                    ctl.Quantity = quotation.Lines.Quantity.To<decimal>();
                    ctl.QuantityHired = quotation.Lines.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.QtdHired).Value == null ? decimal.Zero : quotation.Lines.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.QtdHired).Value.To<decimal>();
                    ctl.PriceUnit = quotation.Lines.Price.To<decimal>();
                    ctl.UsageId = quotation.Lines.Usage.To<int>();
                    ctl.MeasureUnitId = unitMeasurementService.GetUnitFromDocLine(quotation.Lines, ctl.ItemCode);
                    ctl.OcrCode = quotation.Lines.CostingCode;
                    ctl.OcrCode2 = quotation.Lines.CostingCode2;
                    ctl.OcrCode3 = quotation.Lines.CostingCode3;
                    ctl.OcrCode4 = quotation.Lines.CostingCode4;
                    ctl.OcrCode5 = quotation.Lines.CostingCode5;
                    ctl.WhsCode = quotation.Lines.WarehouseCode;
                    ctl.QuotationLineNum = quotation.Lines.LineNum;
                    ctl.SourceEnum = LineSourceNum.Contract;
                    ctl.PrjCode = quotation.Lines.ProjectCode;
                    ctl.Notes = quotation.Lines.FreeText;
                    ctl.InicialBalance = quotation.Lines.UserFields.Fields.Item("U_InicialBalance").Value == null ? decimal.Zero : quotation.Lines.UserFields.Fields.Item("U_InicialBalance").Value.To<decimal>();
                    // User fields from the document line are applied before
                    // SetFieldsBillingMeasurement and IsBillingByLineValue, so those calls see
                    // values taken from the document line. Installments are refreshed only when
                    // billing is by line value.
                    ctl.FillByUserFieldsSbo(quotation.Lines.UserFields.Fields);
                    ctl.SetFieldsBillingMeasurement();
                    if (ctl.IsBillingByLineValue()) ctl.RefreshInstallments();
                    ctl.FillUserFieldsByDocument(quotation.Lines);

                    Lines.Add(ctl);
                }
                else if ((quotation.Lines.TreeType == BoItemTreeTypes.iSalesTree || quotation.Lines.TreeType == BoItemTreeTypes.iTemplateTree || quotation.Lines.TreeType == BoItemTreeTypes.iAssemblyTree) || quotation.Lines.TreeType == BoItemTreeTypes.iProductionTree)
                {
                    var ctl = DBContractOne.CreateObject<ContractLine>();
                    ctl.SetLineNum(ref lineNum);
                    ctl.TreeType = (int)quotation.Lines.TreeType;
                    ctl.ItemCode = quotation.Lines.ItemCode;
                    ctl.ItemName = quotation.Lines.ItemDescription;
                    ctl.SlpCode = quotation.Lines.SalesPersonCode;
                    ctl.Quantity = quotation.Lines.Quantity.To<decimal>();
                    ctl.QuantityHired = quotation.Lines.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.QtdHired).Value == null ? decimal.Zero : quotation.Lines.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.QtdHired).Value.To<decimal>();

                    // With TreePricOn set to eYes, the parent keeps the document price. Otherwise
                    // PriceUnit stays as created, and under ePrices it is filled in later by
                    // CalcPriceUnitForTreeProductLineOfQuotation.
                    if (sboAdministration.TreePricOn == eYesNo.eYes)
                        ctl.PriceUnit = quotation.Lines.Price.To<decimal>();

                    ctl.UsageId = quotation.Lines.Usage.To<int>();
                    ctl.MeasureUnitId = unitMeasurementService.GetUnitFromDocLine(quotation.Lines, ctl.ItemCode);
                    ctl.OcrCode = quotation.Lines.CostingCode;
                    ctl.OcrCode2 = quotation.Lines.CostingCode2;
                    ctl.OcrCode3 = quotation.Lines.CostingCode3;
                    ctl.OcrCode4 = quotation.Lines.CostingCode4;
                    ctl.OcrCode5 = quotation.Lines.CostingCode5;
                    ctl.WhsCode = quotation.Lines.WarehouseCode;
                    ctl.QuotationLineNum = quotation.Lines.LineNum;
                    ctl.SourceEnum = LineSourceNum.Contract;
                    ctl.FillByUserFieldsSbo(quotation.Lines.UserFields.Fields);
                    ctl.SetFieldsBillingMeasurement();

                    if (ctl.IsBillingByLineValue())
                        ctl.RefreshInstallments();

                    ctl.FillUserFieldsByDocument(quotation.Lines);
                    Lines.Add(ctl);
                }
            }

            CardCode = quotation.CardCode;
            CardName = quotation.CardName;
            // DateConclusion and DateEnd both start at the document due date.
            // UpdateDateConclusionOfContract may later move DateConclusion forward.
            DateConclusion = DateEnd = quotation.DocDueDate;
            DateStart = quotation.DocDate;
            // Balance and DocTotal both equal the sum of LineTotalBalance over the lines just
            // built. They are recomputed further down once tree prices have been added.
            Balance = DocTotal = Lines.Sum(x => x.LineTotalBalance);
            ProjectId = quotation.Project;
            EngineerId = quotation.SalesPersonCode;
            SlpCode = quotation.SalesPersonCode;
            PaymentMethod = quotation.PaymentMethod;
            GroupNum = quotation.PaymentGroupCode.To<short>();
            Comments = quotation.Comments;
            Header = quotation.OpeningRemarks;
            Footer = quotation.ClosingRemarks;
            // The contract currency is resolved from the document currency together with the
            // business partner, rather than copied as is.
            Currency = currenciesService.GetCurrencyFromPartnerIfNecessary(quotation.DocCurrency, quotation.CardCode);
            // The source object type and DocEntry are kept so the contract can refer back to the
            // document it came from.
            ObjTypeSboEnum = boObjectTypes;
            DocEntrySbo = quotation.DocEntry;

            FillUserFieldsByDocument(quotation);
            FillByUserFieldsSbo(quotation.UserFields.Fields);
            // This runs after the line user fields are filled, so a line that already has
            // installments from those fields is left alone.
            SetPaymentGroup(company, quotation);
            // Billing dates are set only after SetPaymentGroup may have changed installments, so
            // the dates follow the final installment count.
            Lines.ToList().ForEach(c => c.SetDateBillingFromInstallments(c.BillingMonth, c.BillingDay));

            var documentTypeEnum = _sboRepository.GetDocumentObjType(boObjectTypes);

            if (sboAdministration.TreePricOn == eYesNo.ePrices)
            {
                // The component prices are added onto each sales-tree parent's PriceUnit. The
                // totals are then summed again because line balances have changed.
                CalcPriceUnitForTreeProductLineOfQuotation(docId, documentTypeEnum);
                Balance = DocTotal = Lines.Sum(x => x.LineTotalBalance);
            }
        }

        /// <summary>
        /// For each non-deleted line with zero installments that bills by contract, this loads the
        /// payment term of the document's PaymentGroupCode. The line becomes monthly installment
        /// billing with as many installments as the term's InstNum; for example, a term with
        /// InstNum 3 gives three monthly installments. The term is loaded again for each such line.
        /// </summary>
        private void SetPaymentGroup(Company company, global::SAPbobsCOM.Documents quotation)
        {
            foreach (var contractLine in Lines.Where(c => c.StateRecord != eState.Deleted))
            {
                if (contractLine.InstallmentsTotal != 0) continue;

                if (contractLine.IsBillingByContract())
                {
                    var paymentTerm = new Obberel.DI.B1.PaymentTerms.PaymentTerm(company.CompanyDB);
                    paymentTerm.GetByKey(quotation.PaymentGroupCode);

                    contractLine.BillingTypeEnum = Billings.BillingTypeEnum.Installment;
                    contractLine.RecurrenceTypeEnum = Billings.RecurrenceTypeEnum.Monthly;
                    contractLine.InstallmentsTotal = paymentTerm.InstNum;

                    contractLine.RefreshInstallments();
                }
            }
        }

        /// <summary>
        /// Unlike the private overload, this applies the term to every non-deleted line, whatever
        /// its billing type or existing installment count, and loads the term only once.
        /// </summary>
        public void SetPaymentGroup(Company company, short paymentGroupCode)
        {
            var paymentTerm = new Obberel.DI.B1.PaymentTerms.PaymentTerm(company.CompanyDB);
            paymentTerm.GetByKey(paymentGroupCode);

            foreach (var contractLine in Lines.Where(c => c.StateRecord != eState.Deleted))
            {
                contractLine.BillingTypeEnum = Billings.BillingTypeEnum.Installment;
                contractLine.RecurrenceTypeEnum = Billings.RecurrenceTypeEnum.Monthly;
                contractLine.InstallmentsTotal = paymentTerm.InstNum;

                contractLine.RefreshInstallments();
            }
        }

        /// <summary>
        /// Reloads the source document with its lines. For each child of each sales-tree contract
        /// line, it adds that item's unit price to the parent's PriceUnit. The unit price is
        /// LineTotal divided by Quantity, rounded to six places (LineTotal 100 over Quantity 3 adds
        /// 33.333333); when Quantity is not above zero it falls back to Price.
        /// </summary>
        private void CalcPriceUnitForTreeProductLineOfQuotation(int quotationId, eDocumentObjectType objectType)
        {
            var quotation = new Obberel.DI.B1.Documents.Document(Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb, objectType);
            quotation.GetByKey(quotationId);
            quotation.FillLines(true);
            var lines = Lines.Where(c=>c.TreeTypeEnum == BoItemTreeTypesEnum.iSalesTree);

            foreach (var t in lines)
            {
                foreach (var lineTree in t.Lines)
                {
                    // Document lines are matched by item code only. When the same item appears on
                    // several document lines, the first one is used.
                    var line = quotation.Lines.Where(c => c.ItemCode == lineTree.ItemCode).FirstOrDefault();

                    if (line.Quantity > 0)
                        t.PriceUnit += Math.Round((line.LineTotal / line.Quantity),6);
                    else
                        t.PriceUnit += line.Price;
                }
            }
        }

        /// <summary>
        /// Same summing rule as the quotation version, but the component prices come from an
        /// imported document's lines. The fallback when Quantity is not above zero is that line's
        /// PriceUnit.
        /// </summary>
        public void CalcPriceUnitForTreeProductLineOfDocumentImport(DocumentImport documentImport)
        {
            var lines = Lines.Where(c => c.TreeTypeEnum == BoItemTreeTypesEnum.iSalesTree);

            foreach (var contractLine in lines)
            {
                foreach (var lineTree in contractLine.Lines)
                {
                    var line = documentImport.Lines.Where(c => c.ItemCode == lineTree.ItemCode).FirstOrDefault();

                    if (line.Quantity > 0)
                        contractLine.PriceUnit += Math.Round((line.LineTotal / line.Quantity), 6);
                    else
                        contractLine.PriceUnit += line.PriceUnit;
                }
            }
        }

        /// <summary>
        /// Same summing rule again, taking component prices from another contract's lines, matched
        /// by item code.
        /// </summary>
        public void CalcPriceUnitForTreeProductLineOfDocumentImport(Contract contractBase)
        {
            var lines = Lines.Where(c => c.TreeTypeEnum == BoItemTreeTypesEnum.iSalesTree);

            foreach (var contractLine in lines)
            {
                foreach (var lineTree in contractLine.Lines)
                {
                    var line = contractBase.Lines.Where(c => c.ItemCode == lineTree.ItemCode).FirstOrDefault();

                    if (line.Quantity > 0)
                        contractLine.PriceUnit += Math.Round((line.LineTotal / line.Quantity), 6);
                    else
                        contractLine.PriceUnit += line.PriceUnit;
                }
            }
        }

        /// <summary>
        /// True when any line came from an additive and carries a nonzero ContractAdditiveId.
        /// </summary>
        public bool HasAdditiveOfContract()
        {
            return Lines.Any(c => c.SourceId == (int)LineSourceNum.Additive && c.ContractAdditiveId != decimal.Zero);
        }

        public bool HasDeliveryInTheContract()
        {
            return Lines.Any(c => c.Delivered);
        }

        /// <summary>
        /// Loads the contract by contractId rather than using this instance. Inside the "default"
        /// transaction it first rejects a pending disagreement, then lets CloseContractIfNotPending
        /// apply the CloseContractsWithBalance setting and saves with Update. trans.Complete is
        /// reached only when the saved contract reports IsClosed; either exception leaves it
        /// uncalled.
        /// </summary>
        public void CloseContract(int contractId)
        {
            using (var trans = Obberel.DI.TransManager.GetTrans("default", true))
            {
                var setting = Setting.GetSetting();

                if (DisagreementQueryService.ExistDisagreementPendingOfAprovation(contractId))
                    throw new Exception("Não é possível encerrar o contrato. Há distrato pendente de aprovação/correção".i18n());

                var contract = DBContractOne.GetByKey<Contract>(contractId, "Contrato".i18n());
                contract.CloseContractIfNotPending(setting.CloseContractsWithBalance);
                contract.Update();

                if (!contract.IsClosed())
                    throw new Exception("O contrato {0} ainda possui saldo em aberto.".i18n(contract.Id));

                trans.Complete();
            }
        }

        /// <summary>
        /// An empty or null errorMessage is replaced by the default text. Each delivery of the
        /// contract is checked by its SalesOrderId, and the first one that still has SBO delivery
        /// lines throws.
        /// </summary>
        public void CheckDeliveryWithoutDevolution(int contractId, string errorMessage = "")
        {
            errorMessage = string.IsNullOrEmpty(errorMessage) ? "O contrato possui item entregue com pendência de devolução.".i18n() : errorMessage;
            var deliveries = GetDeliveries(contractId);

            foreach (var contractLineDelivery in deliveries)
            {
                var linesSbo = ContractSboService.GetSboDeliveryLines(contractLineDelivery.SalesOrderId);

                if (!linesSbo.IsEmpty())
                    throw new Exception(errorMessage);
            }
        }

        /// <summary>
        /// Throws when the SBO query returns any document with open orders derived from this
        /// contract's deliveries. An empty errorMessage falls back to the default text.
        /// </summary>
        public void CheckDeliveryWithOpenOrders(int contractId, string errorMessage = "")
        {
            errorMessage = string.IsNullOrEmpty(errorMessage) ? "O contrato possui pedido de venda com status em aberto derivado de entrega.".i18n() : errorMessage;
            var docsWithOpenDeliveries = ContractSboService.GetDeliveriesWithOpenOrders(contractId);

            if (!docsWithOpenDeliveries.IsEmpty())
                throw new Exception(errorMessage);
        }

        /// <summary>
        /// Uses this instance's Id and builds messages that include it. The delivery-without-return
        /// check runs first, so its message wins when both conditions hold.
        /// </summary>
        public void CheckPendingLinkedDocument()
        {
            var msgDeliveryWithoutDevolution = "Não foi possível encerrar o contrato [{0}]{1}O mesmo possui item entregue com pendência de devolução.".i18n(Id,Environment.NewLine);
            var msgDeliveryWithOpenOrders = "Não foi possível encerrar o contrato [{0}]{1}O mesmo possui pedido de venda com status em aberto derivado de entrega.".i18n(Id, Environment.NewLine);
            CheckDeliveryWithoutDevolution(Id,msgDeliveryWithoutDevolution);
            CheckDeliveryWithOpenOrders(Id,msgDeliveryWithOpenOrders);
        }

        /// <summary>
        /// Filters on AlternateNumber equal to contractOriginId and on ContractTypeId equal to
        /// contractType. Only Id and CardCode are selected, so the other fields of the returned
        /// contracts are not filled by this query.
        /// </summary>
        public List<Contract> GetContractsByAlternativeNumber(string contractOriginId, ContractTypeEnum contractType)
        {
            var contractDao = DBContractOne.CreateObject<Contract>();
            var queryContracts = new TableQuery(contractDao);

            queryContracts.Where.Add(new QueryParam(contractDao.Collumns[Contract.FieldsName.AlternateNumber],contractOriginId));
            queryContracts.Where.Add(new QueryParam(contractDao.Collumns[Contract.FieldsName.ContractTypeId],contractType));
            queryContracts.Fields.Add(contractDao.Collumns[Contract.FieldsName.Id]);
            queryContracts.Fields.Add(contractDao.Collumns[Contract.FieldsName.CardCode]);

            return contractDao.FillCollection<Contract>(queryContracts);
        }

        /// <summary>
        /// Customer contracts map to Invoice, and every other contract type maps to
        /// PurchaseInvoice.
        /// </summary>
        public eDocumentObjectType GetObjectType()
        {
            return ContractTypeEnum == ContractTypeEnum.Customer ? eDocumentObjectType.Invoice : eDocumentObjectType.PurchaseInvoice;
        }

        /// <summary>
        /// Returns all delivery records whose ContractId equals contractId, with no filter on
        /// state.
        /// </summary>
        public List<ContractLineDelivery> GetDeliveries(int contractId)
        {
            var deliveryDao = DBContractOne.CreateObject<ContractLineDelivery>();
            var queryLineDelivery = new TableQuery(deliveryDao);

            queryLineDelivery.Where.Add(new QueryParam(deliveryDao.Collumns[ContractLineDelivery.FieldsName.ContractId],contractId));

            return deliveryDao.FillCollection<ContractLineDelivery>(queryLineDelivery);
        }

        /// <summary>
        /// Does nothing unless the contract is editable and ExtendToBillingDate is on. In that
        /// case, when a line's latest installment billing date (date part only) falls after
        /// DateConclusion, DateConclusion moves to it. Lines without installments are skipped, and
        /// the date is never moved earlier.
        /// </summary>
        public void UpdateDateConclusionOfContract(Setting setting)
        {
            if (!IsEditbale())
                return;
            
            if (setting.ExtendToBillingDate)
            {
                foreach (var contractLine in Lines)
                {
                    var installments = contractLine.GetInstallments();

                    if (installments.IsEmpty())
                    {
                        continue;
                    }

                    var lastBillingLine = installments.Max(c => c.DateBilling).Date;
                    if (lastBillingLine > DateConclusion.Date)
                        DateConclusion = lastBillingLine;
                }
            }
        }

        /// <summary>
        /// True for the four statuses that block editing: Disapproved, Canceled, Closed and
        /// Disagreement.
        /// </summary>
        public bool NotEditContract()
        {
            return ContractStatusEnum == ContractStatusEnum.Disapproved || ContractStatusEnum == ContractStatusEnum.Canceled ||
                   ContractStatusEnum == ContractStatusEnum.Closed || ContractStatusEnum == ContractStatusEnum.Disagreement;
        }

        /// <summary>
        /// Pairs of field name and display description for reporting. The literal "Lines" entry
        /// stands for the line collection.
        /// </summary>
        public List<KeyValuePair<string, string>> GetFieldsToReport()
        {
            var fields = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(FieldsName.Id,FieldsDescription.Id),
                new KeyValuePair<string, string>(FieldsName.AlternateNumber,FieldsDescription.AlternateNumber),
                new KeyValuePair<string, string>(FieldsName.CardCode,FieldsDescription.CardCode),
                new KeyValuePair<string, string>(FieldsName.CardName,FieldsDescription.CardName),
                new KeyValuePair<string, string>(FieldsName.CardFName,FieldsDescription.CardFName),
                new KeyValuePair<string, string>(FieldsName.DateStart,FieldsDescription.DateStart),
                new KeyValuePair<string, string>(FieldsName.DateEnd,FieldsDescription.DateEnd),
                new KeyValuePair<string, string>(FieldsName.DateConclusion,FieldsDescription.DateConclusion),
                new KeyValuePair<string, string>(FieldsName.Comments,FieldsDescription.Comments),
                new KeyValuePair<string, string>(FieldsName.Header,FieldsDescription.Header),
                new KeyValuePair<string, string>(FieldsName.Footer,FieldsDescription.Footer),
                new KeyValuePair<string, string>(FieldsName.Currency,FieldsDescription.Currency),
                new KeyValuePair<string, string>("Lines","Itens")
            };

            return fields;
        }

        /// <summary>
        /// Draft and pending-approval contracts always allow changing the cost center. Otherwise
        /// the status must not be a blocked one and the ChangeCostCenterOnContractLine setting must
        /// be on.
        /// </summary>
        public bool EditCostCenterOnContractLine()
        {
            if (IsPendingApproval() || IsDraft())
                return true;

            return !NotEditContract() && Setting.GetSetting().ChangeCostCenterOnContractLine;

        }

        /// <summary>
        /// Returns false only when the contract is not editable and its status is one of the
        /// blocked ones in NotEditContract.
        /// </summary>
        public bool EditGuaranteedSeq()
        {
            if (IsEditbale() || !NotEditContract())
                return true;

            return false;
        }

        /// <summary>
        /// Header user fields are validated first, then those of every line in Lines, with no
        /// filter on StateRecord.
        /// </summary>
        public void ValidUserFieldsOnBeforeUpdate()
        {
            ValidUserFields();

            foreach (var contractLine in Lines)
                contractLine.ValidUserFields();
        }
    }
}
