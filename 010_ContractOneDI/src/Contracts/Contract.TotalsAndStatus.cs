/*
 * Keeps a contract's totals, status and linked SAP Business One documents in step with its lines.
 * RefreshTotal recomputes totals in a fixed order: it sums the valid lines, copies those sums into
 * the taxes, renumbers the lines, recomputes discounts, and for customer contracts rebuilds the
 * balance. The status methods move a contract through pending approval, approved or disapproved,
 * active and canceled, and each checks the current status first. Line release and delivery only
 * mark lines in memory, so the caller must run Update to persist them; most public entry points do
 * this inside a TransManager transaction.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ContractOne.DI.Contracts
{
    public partial class Contract : TableAdapter
    {
        private void RefreshTotal()
        {
            // While DisableCollectionChanged is set, nothing is recomputed, so totals stay stale
            // until a later call.
            if (DisableCollectionChanged) return;

            var lines = GetValidLines();
            // This must run before UpdateDiscountLines, because it sets DocTotal from the balance
            // query, and the discounts read DocTotal.
            UpdateTotalLines(lines, out var sumTaxBase, out var sumTaxCalcBase);
            // UpdateTaxes and UpdateTaxCalcBase both re-sum TaxTotal, so TaxTotal ends as the sum
            // read after both bases are assigned.
            UpdateTaxes(sumTaxBase);
            UpdateTaxCalcBase(sumTaxCalcBase);
            // Renumbers only lines that are not deleted, giving them LineNum 1..n in list order.
            UpdateLineId(lines);
            UpdateDiscountLines();

            // For customer contracts, the balance from the line-balance query is replaced by a sum
            // built from the lines themselves.
            if (IsConstumerContract())
            {
                var balance = 0m;

                // This loop walks every line in Lines, including those marked for deletion, unlike
                // the valid-line list used above.
                foreach (var line in Lines)
                {
                    // A line billed by line value adds the DocTotal of its open installments only;
                    // any other line adds its LineTotalBalance. For example, open installments of
                    // 40 and 60 plus another line with balance 25 give 125.
                    if (line.IsBillingByLineValue())
                        balance += line.GetInstallments().Where(c => c.InstallmentStatusEnum == InstallmentStatusEnum.Open).Sum(c => c.DocTotal);
                    else
                        balance += line.LineTotalBalance;
                }

                Balance = balance;
            }
        }

        private void UpdateTaxCalcBase(decimal pSumTaxCalcBase)
        {
            // Every tax not marked for deletion gets the same contract-wide calculation base; if
            // no such taxes exist, TaxTotal is left unchanged.
            var taxes = Taxes.Where(pC => pC.StateRecord != eState.Delete).ToList();

            taxes.ForEach(pC => pC.TaxCalcBase = pSumTaxCalcBase);

            if (!taxes.IsEmpty())
                TaxTotal = taxes.Sum(pC => pC.TaxSum);
        }

        private void UpdateDiscountLines()
        {
            var discounts = Discounts.Where(c => c.StateRecord != eState.Delete).ToList();

            // Falls back to the sum of the non-deleted LineTotal values only when DocTotal is
            // exactly zero. For example, if DocTotal is 0 and two lines have totals 300 and 200,
            // each discount gets 500.
            decimal total = DocTotal != 0 ? DocTotal : Lines.Where(c => c.StateRecord != eState.Delete).Sum(c => c.LineTotal);

            discounts.ForEach((c) =>
            {
                c.DocTotal = total;
                // GetDiscTotal is called after DocTotal is assigned so that each discount is
                // worked out against the new total.
                c.GetDiscTotal();
            });
        }

        private List<ContractLine> GetValidLines()
        {
            return Lines.Where(pC => pC.StateRecord != eState.Delete).ToList();
        }

        private static void UpdateLineId(IEnumerable<ContractLine> pLines)
        {
            var lineNum = 1;

            // Lines left out of pLines keep their old LineNum, so numbers can repeat between
            // deleted and live lines.
            foreach (var line in pLines) line.LineNum = lineNum++;
        }

        private void UpdateTotalLines(IEnumerable<ContractLine> pLines, out decimal pSumTaxBase, out decimal pSumTaxCalcBase)
        {
            // The out values are zero when there are no valid lines. In that case DocTotal,
            // Balance, MeasurementTotal and AdditiveTotal keep their previous values instead of
            // being reset.
            pSumTaxBase = 0;
            pSumTaxCalcBase = 0;

            if (!pLines.IsEmpty())
            {
                // These sums read only valid lines, the same lines the empty check uses.
                pSumTaxBase = pLines.Sum(pC => pC.TaxBase);
                pSumTaxCalcBase = pLines.Sum(pC => pC.TaxCalcBase);

                // These totals come from stored balance data keyed by Id, not from the in-memory
                // lines, so unsaved line edits do not show here.
                var balance = new BalanceQuery().GetBalanceDataBy(Id);

                DocTotal = balance.Contract;

                // Balance is net movement per contract line. For example, entries with AmountIn
                // 100/AmountOut 30 and 50/0 give 120.
                Balance = ContractLineBalanceQuery.GetContracLineBalances(Id).Sum(c => c.AmountIn - c.AmountOut);

                MeasurementTotal = balance.Measurement;
                AdditiveTotal = balance.Additive;
            }
        }

        private decimal GetAdditiveTotal(int contractId)
        {
            // Only additive lines with Approved status are counted.
            var listContractAdditiveLine = new ContractAdditiveQuerys().GetAdditiveLinesByContract(contractId, ContractStatusEnum.Approved);

            // Lines from the contract, and additive lines that have a nonzero parent additive id,
            // contribute their AdditiveLineTotal.
            decimal sumOriginAndAdditiveInPreContract = listContractAdditiveLine.Where(c => c.IsSourceContract() || (c.IsSourceAdditive() && !Verify.IsNullOrZero(c.ContractAdditiveFatherId)))
                .Sum(c => c.AdditiveLineTotal);

            // Additive lines with a null or zero parent id contribute their LineTotalBalance
            // instead. For example, 100 from the first group plus 50 here returns 150.
            decimal sumNewAdditive = listContractAdditiveLine.Where(c => c.IsSourceAdditive() && Verify.IsNullOrZero(c.ContractAdditiveFatherId))
                .Sum(c => c.LineTotalBalance);

            decimal sum = sumOriginAndAdditiveInPreContract + sumNewAdditive;

            return sum;
        }

        public decimal GetMeasurmentTotal(int contractId, bool sendingToCorrection = false)
        {
            var sumInicialMeasurementFromLines = new ContractQuery().GetInicialBalanceSumFromLines(contractId);
            // The sendingToCorrection flag is passed through unchanged to the measurement sum.
            var sumMeasurement = Measurement.GetSumMeasurementedBy(contractId, sendingToCorrection);

            return sumMeasurement + sumInicialMeasurementFromLines;
        }

        private void UpdateTaxes(decimal pSumTaxBase)
        {
            var taxes = Taxes.Where(pC => pC.StateRecord != eState.Delete).ToList();

            taxes.ForEach(pC => pC.TaxBase = pSumTaxBase);

            if (!taxes.IsEmpty())
                TaxTotal = taxes.Sum(pC => pC.TaxSum);
        }

        public bool IsActived()
        {
            return ContractStatusEnum == ContractStatusEnum.Active;
        }

        public bool IsDraft()
        {
            return this.ContractStatusEnum == ContractStatusEnum.Draft;
        }

        public void SetDraft()
        {
            this.ContractStatusEnum = ContractStatusEnum.Draft;
        }

        public bool IsEditDetailsContract()
        {
            // Editing details is allowed when the contract is active or approved, or when
            // IsEditbale holds.
            return IsActived() || IsApproved() || IsEditbale();
        }

        public bool IsEditDateInstallment()
        {
            return IsActived() || IsApproved();
        }

        internal bool HasAnyLineLiberad()
        {
            // Checks every line, including ones marked for deletion.
            return Lines.Any(c => c.Liberated);
        }

        public void Active()
        {
            // Reads the settings before the status checks, because they decide below whether lines
            // are released.
            var setting = Setting.GetSetting();

            if (IsActived())
                throw new Exception("Contrato está ativo.".i18n());

            if (!IsApproved())
                throw new Exception("Apenas contratos com status aprovado podem ser ativados.".i18n());

            // Loads the approval flows recorded for this contract as a document of the contract
            // place.
            var approvalFlows = DBContractOne.GetAll<ApprovalFlow>(new KeyValuePair<string, object>(ApprovalFlow.FieldsName.PlaceId, (int)ApprovalPlaceEnum.Contract),
                new KeyValuePair<string, object>(ApprovalFlow.FieldsName.DocId, Id));

            // TrueForAll returns true for an empty list, so a contract with no approval flows
            // passes this check.
            if (!approvalFlows.TrueForAll((c) => c.IsApproved()))
                throw new Exception("Contrato não pode ser ativado, pois ainda não foi aprovado.".i18n());

            // The status must be set before ReleaseLines, which throws NotContractAtiveException
            // unless the contract is active.
            SetActive();


            if ((setting.ReleaseServWhenActiveProviderContract && IsProviderContract()) || (setting.ReleaseServWhenActiveCustomerContract && IsConstumerContract()))
                this.ReleaseLines();

            // Update persists the new status together with any lines marked as released.
            Update();
        }

        public void ActiveNewContract(int id)
        {
            // Does nothing unless the contract is already approved. The id argument is not read.
            if (!IsApproved()) return;

            var setting = Setting.GetSetting();

            // Auto-activation is controlled by separate settings for provider and customer
            // contracts. Release on activation uses the same two settings as Active.
            if ((setting.ActivateContractWhenApproving && IsProviderContract()) || (setting.ActivateCustomerCntWhenApproving && IsConstumerContract()))
            {
                SetActive();

                if ((setting.ReleaseServWhenActiveProviderContract && IsProviderContract()) || (setting.ReleaseServWhenActiveCustomerContract && IsConstumerContract()))
                    this.ReleaseLines();

                Update();
            }
        }

        public void CloseDocumentsSboLines(Setting setting)
        {
            // Every call passes true for onlyCloseDocument, so linked documents are closed as a
            // whole rather than line by line; the quotation path has its own rules.
            if (IsConstumerContract())
            {
                CloseLinesOfQuotation(setting);
                CloseLinesOfOrder(true);
            }
            else
            {
                CloseLinesOfPurchaseQuotation(true);
                CloseLinesOfPurchaseOrder(true);
                CloseLinesOfPurchaseRequest(true);
            }
        }

        private void CloseLinesOfQuotation(Setting setting)
        {
            // Skipped when the Service Layer setting is on, and also for non-customer contracts or
            // when no sales quotation is attached.
            if (!IsConstumerContract() || !HasSalesQuotationAtached() || setting.UseServiceLayer) return;

            var documents = ContractSboService.GetDocumentSbo(BoObjectTypes.oQuotations, DocEntrySbo);

            // The contract id is written to the quotation before the closed check, so even an
            // already closed quotation gets linked.
            ContractSboService.SetContractIdInDocSbo(documents, Id);

            if (ContractSboService.IsDocumentClosed(documents)) return;

            // Reloads the quotation after stamping, before it is edited and saved.
            documents = ContractSboService.GetDocumentSbo(BoObjectTypes.oQuotations, DocEntrySbo);

            // With the setting off, only lines whose items have no stock control among the
            // contract item codes are closed; with it on, the whole quotation is closed.
            if (!setting.DoNotCloseSalesQuotationLines)
            {
                var itemCodes = Lines.Select(c => c.ItemCode);
                ContractSboService.CloseLinesWithNotStockControl(documents, itemCodes);
                ContractSboService.UpdateDocSbo(documents);
            }
            else
            {
                if (!ContractSboService.IsDocumentClosed(documents))
                    ContractSboService.CloseDocSbo(documents);

                // After closing, the contract id is stamped again by object type and DocEntrySbo,
                // not through the loaded object.
                ContractSboService.SetContractIdInDocSbo(BoObjectTypes.oQuotations, Id, DocEntrySbo);
            }
        }


        private void CloseLinesOfOrder(bool onlyCloseDocument)
        {
            if (!IsConstumerContract() || !HasSalesOrderAtached()) return;

            var documents = ContractSboService.GetDocumentSbo(BoObjectTypes.oOrders, DocEntrySbo);

            // The false branch stamps the order, returns if it is already closed, reloads it, and
            // then closes only the lines matching the contract item codes.
            if (!onlyCloseDocument)
            {
                ContractSboService.SetContractIdInDocSbo(documents, Id);

                if (ContractSboService.IsDocumentClosed(documents)) return;

                documents = ContractSboService.GetDocumentSbo(BoObjectTypes.oOrders, DocEntrySbo);

                var itemCodes = Lines.Select(c => c.ItemCode);

                ContractSboService.CloseLinesWithNotStockControl(documents, itemCodes);
                ContractSboService.UpdateDocSbo(documents);
            }
            else
            {
                // The whole order is closed only if it is still open; the contract id is written
                // in either case.
                if (!ContractSboService.IsDocumentClosed(documents))
                    ContractSboService.CloseDocSbo(documents);

                ContractSboService.SetContractIdInDocSbo(BoObjectTypes.oOrders, Id, DocEntrySbo);
            }
        }

        private void CloseLinesOfPurchaseQuotation(bool onlyCloseDocument)
        {
            if (!IsProviderContract() || !HasPurchaseQuotationAtached()) return;

            var documents = ContractSboService.GetDocumentSbo(BoObjectTypes.oPurchaseQuotations, DocEntrySbo);

            // Same two modes as the sales order, but the line branch does not reload the document
            // before closing lines.
            if (!onlyCloseDocument)
            {
                ContractSboService.SetContractIdInDocSbo(documents, Id);

                if (ContractSboService.IsDocumentClosed(documents)) return;

                var itemCodes = Lines.Select(c => c.ItemCode);

                ContractSboService.CloseLinesSbo(documents, itemCodes);
               
                ContractSboService.UpdateDocSbo(documents);
            }
            else
            {
                if (!ContractSboService.IsDocumentClosed(documents))
                    ContractSboService.CloseDocSbo(documents);

                ContractSboService.SetContractIdInDocSbo(BoObjectTypes.oPurchaseQuotations, Id, DocEntrySbo);
            }
        }

        private void CloseLinesOfPurchaseOrder(bool onlyCloseDocument)
        {
            if (!IsProviderContract() || !HasPurchaseOrderAtached()) return;

            var documents = ContractSboService.GetDocumentSbo(BoObjectTypes.oPurchaseOrders, DocEntrySbo);

            // Same pattern as the purchase quotation: stamp, stop if closed, close matching lines
            // and save; otherwise close the whole order.
            if (!onlyCloseDocument)
            {
                ContractSboService.SetContractIdInDocSbo(documents, Id);

                if (ContractSboService.IsDocumentClosed(documents)) return;

                var itemCods = Lines.Select(c => c.ItemCode);

                 ContractSboService.CloseLinesSbo(documents, itemCods);
                ContractSboService.UpdateDocSbo(documents);
            }
            else
            {
                if (!ContractSboService.IsDocumentClosed(documents))
                    ContractSboService.CloseDocSbo(documents);

                ContractSboService.SetContractIdInDocSbo(BoObjectTypes.oPurchaseOrders, Id, DocEntrySbo);
            }
        }

        private void CloseLinesOfPurchaseRequest(bool onlyCloseDocument)
        {
            if (!IsProviderContract() || !HasPurchaseRequestAtached()) return;

            var documents = ContractSboService.GetDocumentSbo(BoObjectTypes.oPurchaseRequest, DocEntrySbo);

            // Unlike the other documents, the purchase request is closed as a whole in both modes;
            // the flag only changes how the contract id is written.
            if (!onlyCloseDocument)
            {
                ContractSboService.SetContractIdInDocSbo(documents, Id);
            }

            if (!ContractSboService.IsDocumentClosed(documents))
                ContractSboService.CloseDocSbo(documents);

            if (onlyCloseDocument)
                ContractSboService.SetContractIdInDocSbo(BoObjectTypes.oPurchaseRequest, Id, DocEntrySbo);
        }

        private void SetActive()
        {
            this.ContractStatusEnum = ContractStatusEnum.Active;
        }

        public void Approve(Obberel.DI.B1.Users.User pUser, ContractApprovalSequence pContractApprovalSequence)
        {
            using (var trans = TransManager.GetTrans())
            {
                // Throws unless the status is PendingApproval, so approving twice or approving an
                // active contract fails.
                CheckIfStatusIsPendingApproval("Somente documentos pendentes de aprovação podem ser aprovados.".i18n());

                var contractApprovalSequenceList = this.GetContractApprovalSequences().ToList();

                // The given sequence is approved only when the contract has approval sequences at
                // all.
                if (!contractApprovalSequenceList.IsEmpty())
                    pContractApprovalSequence.Approve(pUser);

                // With no sequences the contract is approved at once. Otherwise it is approved
                // only when every stored sequence, read again after the approval above, is
                // Approved.
                if (contractApprovalSequenceList.IsEmpty() || AllAreSequencesApproved())
                    SetApproved();

                // Update and Complete run only if nothing above threw, so a failed check leaves
                // the transaction uncompleted.
                this.Update();

                trans.Complete();
            }
        }

        private void SetApproved()
        {
            this.ContractStatusEnum = ContractStatusEnum.Approved;
        }

        private void CheckIfStatusIsPendingApproval(string pMessageIfNotApproved)
        {
            if (!IsPendingApproval())
                throw new Exception(pMessageIfNotApproved);
        }

        private bool AllAreSequencesApproved()
        {
            var ContractApprovalSequences = this.GetContractApprovalSequences().ToList();
            // Returns true for an empty list.
            return ContractApprovalSequences.TrueForAll(c => c.StatusEnum == ContractStatusEnum.Approved);
        }

        public IEnumerable<ContractApprovalSequence> GetContractApprovalSequences()
        {
            // Queries the stored sequences by ContractId each time, so the result reflects the
            // database, not cached objects.
            return Factory.DBContractOne.GetAll<ContractApprovalSequence>(new KeyValuePair<string, object>(ContractApprovalSequence.FieldsName.ContractId, Id));
        }

        public void Disapprove(Obberel.DI.B1.Users.User pUser, string pReason, ContractApprovalSequence pContractApprovalSequence)
        {
            using (var trans = TransManager.GetTrans())
            {
                CheckIfStatusIsPendingApproval("Somente documentos pendentes de aprovação podem ser reprovados.".i18n());

                var contractApprovalSequenceList = this.GetContractApprovalSequences().ToList();

                // A single disapproval marks the whole contract Disapproved, whatever the state of
                // the other sequences.
                if (!contractApprovalSequenceList.IsEmpty())
                    pContractApprovalSequence.Disapprove(pUser, pReason);

                SetDisaproved();

                this.Update();

                trans.Complete();
            }
        }

        private void SetDisaproved()
        {
            ContractStatusEnum = ContractStatusEnum.Disapproved;
        }

        public bool CanLiberateCustomerLine(ContractLine contractLine)
        {
            // A customer line qualifies when it is billed by measurement, or when the contract's
            // AvailableProduct flag is set and the line allows available product.
            return contractLine.IsBillingByMeasurement() || (AvailableProduct && contractLine.CanUseAvailableProduct());
        }

        public void ReleaseLines()
        {
            var contractLines = new List<ContractLine>();

            // Customer lines that cannot be liberated are filtered out here, so the exception in
            // ReleaseContractLine is not reached from this path.
            if (IsConstumerContract())
                contractLines = Lines.Where(c => !c.Liberated && CanLiberateCustomerLine(c)).ToList();
            else
                contractLines = Lines.Where(c => !c.Liberated).ToList();

            this.ReleaseLines(contractLines);
        }

        public void ReleaseLines(List<ContractLine> contractLines)
        {
            // Only marks lines; the caller must call Update to save them, as Active and
            // ActiveNewContract do.
            if (!IsActived())
                throw new NotContractAtiveException();

            foreach (var contractLine in contractLines)
                this.ReleaseContractLine(contractLine);
        }

        private void ReleaseContractLine(ContractLine contractLine)
        {
            // Explicit releases of customer lines that are not allowed throw instead of being
            // skipped.
            if (IsConstumerContract() && !CanLiberateCustomerLine(contractLine))
                throw new Exception("Só é permitido liberar para faturamento itens cujo faturamento é por medição.".i18n());

            // Lines already liberated are skipped silently. So are lines with zero quantity
            // balance, unless AvailableProduct is set.
            if (contractLine.Liberated || (contractLine.QuantityBalance == 0 && !AvailableProduct))
                return;

            contractLine.Liberated = true;

            // StateRecord Update marks the line to be written on the next contract Update.
            contractLine.StateRecord = eState.Update;
        }

        public void ReleaseLine(params int[] pLineId)
        {
            if (!IsActived())
                throw new NotContractAtiveException();

            using (var trans = TransManager.GetTrans())
            {
                foreach (var lineId in pLineId)
                {
                    // Looks up lines by Id, not LineNum. A missing id throws before Update, so
                    // nothing is saved, though lines marked earlier in the loop stay marked in
                    // memory.
                    var contractLine = Lines.FirstOrDefault(c => c.Id == lineId);

                    if (contractLine == null)
                        throw new Exception("Não foi possível encontrar linha/item do contrato para liberação de serviço. Por favor, liste o contrato novamente.".i18n());

                    this.ReleaseContractLine(contractLine);
                }

                Update();
                trans.Complete();
            }
        }

        public void DeliveryLine(params int[] pLineId)
        {
            foreach (var lineId in pLineId)
            {
                // First throws InvalidOperationException if no line has the id. Nothing is saved
                // here; the caller must run Update.
                var contractLine = Lines.First(c => c.Id == lineId);

                contractLine.Delivered = true;

                contractLine.StateRecord = eState.Update;
            }
        }

        public void InsertSalesOrder()
        {
            // Does nothing unless the classification allows sales orders for delivery.
            if (!Classification.AllowInsertSalesOrderToDelivery) return;
         
            ISboRepository sboRepository = new SboRepository();

            Company sboCompany = ContractSboService.GetSboCompany();

            // The sales orders are built from this contract before any transaction opens; null
            // entries are skipped below.
            List<Documents> documents = ContractSboService.GetSalesOrder(this);

            using (var tr = TransManager.GetTrans())
            {
                // The SAP connection transaction is committed before the outer TransManager
                // transaction completes, so the SAP documents and contract records are saved
                // together.
                using (var cTrans = new ConnTrans())
                {
                    foreach (var salesOrder in documents)
                    {
                        if (salesOrder == null) continue;

                        sboRepository.SetType(salesOrder, DocumentSboTypeEnum.DeliveryRelease);

                        // The message is the error text used if adding the document to SAP fails.
                        sboRepository.Add(salesOrder, "Erro ao adicionar documento no SAP.");

                        ContractLineDelivery contractLineDelivery = Factory.DBContractOne.CreateObject<ContractLineDelivery>();

                        contractLineDelivery.ContractId = Id;
                        contractLineDelivery.Date = DateTime.Now;
                        // GetNewObjectKey gives the key of the document just added, which links
                        // the delivery record to it.
                        contractLineDelivery.SalesOrderId = sboRepository.GetNewObjectKey();

                        // Marks every line not yet delivered and not billed by calculation. Once
                        // the first order has marked them, later iterations find none.
                        this.DeliveryLine(Lines.Where(c => !c.Delivered && !c.IsBillingByCalculation()).Select(c => c.Id).ToArray());

                        contractLineDelivery.Add();

                        Update();
                    }

                    cTrans.Commit();
                }

                tr.Complete();
            }
        }

        public int GetNextLineId()
        {
            // Uses the highest Id plus one, counting deleted lines. For example, ids 1, 2 and 5
            // give 6. Ids are not renumbered, unlike LineNum.
            return Lines.IsEmpty() ? 1 : Lines.Max(c => c.Id) + 1;
        }

        public bool IsPendingApproval()
        {
            return ContractStatusEnum == ContractStatusEnum.PendingApproval;
        }

        public bool IsApproved()
        {
            return ContractStatusEnum == ContractStatusEnum.Approved;
        }

        public void Cancel()
        {
            using (var trans = TransManager.GetTrans())
            {
                // The status check reads the in-memory status before GetByKey is called.
                if (!IsPendingApproval())
                    throw new Exception("Somente é possível cancelar contrato que estiver pendente de aprovação".i18n());

                this.GetByKey();

                SetCanceled();

                // UnlinkPurchaseOrder runs inside the same transaction, so it is saved together
                // with the canceled status.
                UnlinkPurchaseOrder();

                Update();

                trans.Complete();
            }
        }

        private void SetCanceled()
        {
            ContractStatusEnum = ContractStatusEnum.Canceled;
        }

        public static DataTable GetAllBy(ContractStatusEnum pStatus, string pUserName, string companyDb, DimensionService dimensionService, string searchValue = null)
        {
            var contract = Factory.DBContractOne.CreateObject<Contract>();
            var helper = new UserFieldHelper();

            // Builds the base query for the user, then adds state, cost-center, financial and
            // header user-field columns before any filters.
            var query = GetQuery(contract, pUserName, true);

            AddColumnState(contract, query, companyDb);
            dimensionService.AddFieldsCenterCost(query, query.Alias);
            AddColumnsFinancial(query);

            helper.AddUserFieldsColumns(query, ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header);

            // A status value of 0 means no status filter.
            if (pStatus != 0)
                query.Where.Add(new QueryParam(contract.Collumns[FieldsName.ContractStatusId] , pStatus.To<int>()));

            if (!string.IsNullOrEmpty(searchValue))
            {
                var where = new WhereCollection();

                var project = new Obberel.DI.B1.Projects.ProjectCode(companyDb);
                var tableProject = new TableQuery(project, false, "PRJ");


                var queryPrj = new QueryParam(contract.Collumns[FieldsName.ProjectId]);
                queryPrj.Value1Column = new QueryParam(project.Collumns[Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode]);

                // Joins the project table on ProjectId equal to PrjCode, only when a search value
                // is given.
                query.Joins.Add(new Join(tableProject, new WhereCollection(queryPrj)));

                where.Add(new QueryParam(project.Collumns[Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode], eCondition.Like, searchValue));
                // With RestrictContractByProject set, the join is inner, so contracts without a
                // matching project are dropped from search results; otherwise a left join keeps
                // them.
                query.Joins.Last().RelationShip = Setting.GetSetting().RestrictContractByProject ? eJoinRelationShip.Inner : eJoinRelationShip.LeftJoin;
                where.Relation = eRelationship.And;
                where.Add(new QueryParam(contract.Collumns[FieldsName.CardCode], eCondition.Like, searchValue));
                where.Add(new QueryParam(contract.Collumns[FieldsName.CardName], eCondition.Like, searchValue));
                where.Add(new QueryParam(contract.Collumns[FieldsName.CardFName], eCondition.Like, searchValue));
                where.Add(new QueryParam(contract.Collumns[FieldsName.Comments], eCondition.Like, searchValue));
                where.Add(new QueryParam(contract.Collumns[FieldsName.AlternateNumber], eCondition.Like, searchValue));
                // TryAddQueryForId may add an id condition to the same group.
                TryAddQueryForId(contract, where, searchValue);

                where.ForEach(c => c.Relationship = eRelationship.Or);

                // Every condition in the group is joined with Or, so a row matches if any one
                // field is Like the search value. The group itself is added to query.Wheres, apart
                // from the status filter.
                query.Wheres.Add(where);
            }

            // Results are ordered by Id descending, so the highest ids come first.
            query.OrderBy.Add(new OrderBy(new QueryParam(contract.Collumns[FieldsName.Id]), eOrder.DESC));

            var result = contract.GetData(query);

            return result;
        }
    }
}
