/*
 * Applies approve, disapprove and correction decisions to the approval flows of disagreement
 * contracts, then carries each outcome to the underlying contract. Approve checks permission and
 * pending state for each flow and may add earlier pending sequences. It then commits each flow in
 * its own transaction, either opening the next sequence or, once every flow of a document line is
 * approved, approving the line and updating contract line statuses, conclusion date, closure and
 * status. Disaprove and Correction use one transaction per document. They mark the flows, cascade
 * the decision to other sequences, reopen installments and recompute the contract balance.
 * DirectApproval and DirectDisapproval do the same contract-side work without touching flows.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines.ContractLineBalances;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.Approvals.Documents;
using ContractOne.Domain.Services.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using IContractService = ContractOne.Domain.Services.Contracts.IContractService;

namespace ContractOne.Business.Approvals.ApprovalFlowServices
{
    /// <summary>
    /// Holds no state besides the injected dependencies, so every call reads current flows,
    /// documents and settings from the repositories.
    /// </summary>
    public class ApprovalFlowDisagreementContractService : IApprovalFlowDisagreementContractService
    {
        private readonly IApprovalUserRepository _approvalUserRepository;
        private readonly IDisagreementContractApprovalRepository _disagreementContractApprovalRepository;
        private readonly IDisagreementContractRepository _disagreementContractRepository;
        private readonly IDisagreementContractLineRepository _disagreementContractLineRepository;
        private readonly ISettingRepository _settingRepository;
        private readonly IContractService _contractService;
        private readonly IContractLineService _contractLineService;
        private readonly IContractLineBalanceService _contractLineBalanceService;
        private readonly IContractLineBalanceRepository _contractLineBalanceRepository;
        /// <summary>
        /// Supplies the transaction scope: StartTrans opens it, Complete commits and RollBack
        /// undoes, always inside a using block.
        /// </summary>
        private readonly IConnectionControl _connectionControl;
        private readonly IApprovalLevelRepository _approvalLevelRepository;
        private readonly IApprovalFlowRepository _approvalFlowRepository;
        /// <summary>
        /// Gives the approval place, document quantities and line status changes used by every
        /// approve, disapprove and correction path.
        /// </summary>
        private readonly IApprovalDisagreementContractService _approvalDisagreementContractService;
        private readonly IInstallmentService _installmentService;

        public ApprovalFlowDisagreementContractService(
            IApprovalUserRepository approvalUserRepository,
            IDisagreementContractApprovalRepository DisagreementContractApprovalRepository,
            IDisagreementContractRepository disagreementContractRepository,
            ISettingRepository settingRepository,
            IDisagreementContractLineRepository disagreementContractLineRepository,
            IContractService contractService,
            IContractLineService contractLineService,
            IContractLineBalanceService contractLineBalanceService,
            IContractLineBalanceRepository contractLineBalanceRepository,
            IConnectionControl connectionControl,
            IApprovalLevelRepository approvalLevelRepository,
            IApprovalFlowRepository approvalFlowRepository,
            IApprovalDisagreementContractService approvalDisagreementContractService,
            IInstallmentService installmentServic)
        {
            _approvalUserRepository = approvalUserRepository;
            _disagreementContractApprovalRepository = DisagreementContractApprovalRepository;
            _disagreementContractRepository = disagreementContractRepository;
            _settingRepository = settingRepository;
            _disagreementContractLineRepository = disagreementContractLineRepository;
            _contractService = contractService;
            _contractLineService = contractLineService;
            _contractLineBalanceService = contractLineBalanceService;
            _contractLineBalanceRepository = contractLineBalanceRepository;
            _connectionControl = connectionControl;
            _approvalLevelRepository = approvalLevelRepository;
            _approvalFlowRepository = approvalFlowRepository;
            _approvalDisagreementContractService = approvalDisagreementContractService;
            _installmentService = installmentServic;
        }

        public DocumentApprovalException<ApprovalFlow> Approve(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            // GroupBy is deferred, so the groups are built only when the loop below enumerates
            // them. That happens after AddLowerSequencesIfNecessary may have appended
            // lower-sequence flows, so those flows are grouped and approved too.
            IEnumerable<IGrouping<int, ApprovalFlow>> approvalFlowGroups = approvalFlows.GroupBy(x => x.DocId);

            // These checks cover only the flows as passed in, because lower sequences are appended
            // afterwards. Any failure throws before anything is written.
            foreach (ApprovalFlow flow in approvalFlows)
            {
                CheckIfHavePermissionToAproveContract(flow, userName);
                ValidIfIsPending(flow);
            }

            // May add flows to the caller's own list, which the deferred grouping above then picks
            // up.
            AddLowerSequencesIfNecessary(approvalFlows);

            var documentApprovalException = new DocumentApprovalException<ApprovalFlow>();

            foreach (IGrouping<int, ApprovalFlow> approvalFlowGroup in approvalFlowGroups)
            {
                foreach (ApprovalFlow approvalFlow in approvalFlowGroup.ToList())
                {
                    // A disapproved document throws here, outside any transaction. Flows handled
                    // before it, in this or earlier groups, are already committed.
                    var disagreementContract = GetdisagreementContract(approvalFlow.DocId);

                    if (disagreementContract.StatusId == (int)ContractStatusEnum.Disapproved)
                        throw new Exception(MessageService.Message(MessageSystem.NoPendingFlux, disagreementContract.Id.ToString()));

                    // Each flow commits in its own transaction. The return value is the same
                    // instance passed in, so it is ignored here.
                    SetApprovalFlowToApprove(approvalFlow, userName, comment, documentApprovalException, approvalFlows);
                }
            }
            return documentApprovalException;
        }
        /// <summary>
        /// Passes when the user is registered for the flow's sequence or holds an approval code for
        /// the disagreement-contract place. It throws, naming the document id, only when both
        /// lookups return null.
        /// </summary>
        private void CheckIfHavePermissionToAproveContract(ApprovalFlow approvalFlow, string userName)
        {
            ApprovalUser approvalUser = _approvalUserRepository.GetByParams(approvalFlow.SequenceId, userName);
            var code = _approvalUserRepository.GetUserApprovalCode(ApprovalPlaceEnum.DisagreementContract, userName);

            if (approvalUser == null && code == null)
                throw new Exception(MessageService.Message(MessageSystem.UserCantJudgeDocument, approvalFlow.DocId.ToString()));
        }
        /// <summary>
        /// Earlier pending flows are appended only when they exist and the level of the list's
        /// first flow allows approving lower sequences. An empty list passes flow id 0 to that
        /// level lookup.
        /// </summary>
        private void AddLowerSequencesIfNecessary(List<ApprovalFlow> approvalFlows)
        {
            var previousSequencePending = GetPreviousSequencePending(approvalFlows);

            if (previousSequencePending.Any())
            {
                if (ApproveLowerSequences(approvalFlows.FirstOrDefault()?.Id ?? 0))
                    approvalFlows.AddRange(previousSequencePending);
            }
        }
        private List<ApprovalFlow> GetPreviousSequencePending(List<ApprovalFlow> approvalFlows)
        {
            return _approvalFlowRepository.GetPreviousSequencePending(approvalFlows);
        }
        /// <summary>
        /// Reads the approval level joined to the given flow. When no level is found the result is
        /// false, so lower-sequence approval stays off.
        /// </summary>
        private bool ApproveLowerSequences(int flowId)
        {
            var approvalLevel = _approvalLevelRepository.GetJoinedWithFlow(flowId).To<ApprovalLevel>();
            return approvalLevel?.ApproveLowerSequences ?? false;
        }
        /// <summary>
        /// Returns every approval sequence record stored for the given disagreement contract.
        /// </summary>
        public List<DisagreementContractApproval> GetApprovalSequencesDisagreement(int disagreementContractId)
        {
            return _disagreementContractApprovalRepository.GetByListDisagreementContractId(disagreementContractId);
        }
		public DisagreementContractApproval GetById(int Id)
		{
			return _disagreementContractApprovalRepository.GetById(Id);
		}
		/// <summary>
		/// Returns a single approval record for the disagreement contract, as the repository
		/// selects it.
		/// </summary>
		public DisagreementContractApproval GetByDisagreementContractId(int disagreementContractId)
        {
            return _disagreementContractApprovalRepository.GetByDisagreementContractId(disagreementContractId);
        }
        /// <summary>
        /// All approve, disapprove, correction and direct paths load the disagreement contract
        /// through here. The repository's GetListById supplies a single document.
        /// </summary>
        public DisagreementContract GetdisagreementContract(int id)
        {
            return _disagreementContractRepository.GetListById(id);
        }
        /// <summary>
        /// Unlike Approve, the permission check runs inside the per-document transaction, in
        /// SetApprovalFlowToDisapprove. A user without rights therefore fails only after earlier
        /// documents have committed.
        /// </summary>
        public DocumentApprovalException<ApprovalFlow> Disaprove(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            // When the setting makes a reason mandatory, a null or empty comment throws before any
            // flow is checked or written.
            var reasonToDisapprove = _settingRepository.GetSetting().DisagreementForceDisapprovalReason.IsNullToBool();

            if (reasonToDisapprove && string.IsNullOrEmpty(comment))
            {
                throw new Exception(MessageService.Message(MessageSystem.RequiredReproveReason));
            }

            approvalFlows.ForEach(flow =>
            {
                ValidIfIsPending(flow);
            });

            var documentApprovalException = new DocumentApprovalException<ApprovalFlow>();

            // One transaction per document: all of its flows and the balance restore commit
            // together or roll back together.
            foreach (var approvalFlowGroup in approvalFlows.GroupBy(x => x.DocId))
            {
                using (IConnectionControl conn = _connectionControl.StartTrans())
                {
                    try
                    {
                        foreach (ApprovalFlow approvalFlow in approvalFlowGroup.ToList())
                        {
                            SetApprovalFlowToDisapprove(approvalFlow, userName, comment);
                            documentApprovalException.Success.Add(approvalFlow);
                        }

                        // Runs once per document after all its flows are marked, so installments
                        // and balances are restored once even when several lines of the document
                        // were disapproved.
                        SetValuesOfDisaprove(GetdisagreementContract(approvalFlowGroup.Key));

                        conn.Complete();
                    }
                    catch (Exception ex)
                    {
                        // The error is recorded against the first flow of the whole list, not the
                        // failing one, and then rethrown. Callers see the exception rather than
                        // the returned object, and documents from earlier iterations stay
                        // committed.
                        documentApprovalException.AddError(ex, approvalFlows.FirstOrDefault());
                        conn.RollBack();

                        throw;
                    }
                }
            }

            return documentApprovalException;
        }
        /// <summary>
        /// Follows the same steps as Disaprove, but flows get CorrectionRequest and lines go
        /// through SetLineToCorrection.
        /// </summary>
        public DocumentApprovalException<ApprovalFlow> Correction(List<ApprovalFlow> approvalFlows, string userName, string comment)
        {
            var reasonToDisapprove = _settingRepository.GetSetting().DisagreementForceDisapprovalReason.IsNullToBool();

            if (reasonToDisapprove && string.IsNullOrEmpty(comment))
            {
                throw new Exception(MessageService.Message(MessageSystem.RequiredReproveReason));
            }

            IEnumerable<IGrouping<int, ApprovalFlow>> approvalFlowGroups = approvalFlows.GroupBy(x => x.DocId);

            approvalFlows.ForEach(flow =>
            {
                ValidIfIsPending(flow);
            });

            var documentApprovalException = new DocumentApprovalException<ApprovalFlow>();

            foreach (IGrouping<int, ApprovalFlow> approvalFlowGroup in approvalFlowGroups)
            {
                using (IConnectionControl conn = _connectionControl.StartTrans())
                {
                    try
                    {
                        foreach (ApprovalFlow approvalFlow in approvalFlowGroup.ToList())
                        {
                            SetApprovalFlowToCorrection(approvalFlow, userName, comment);

                            documentApprovalException.Success.Add(approvalFlow);
                        }

                        // A correction request restores balances and installments the same way a
                        // rejection does, once per document.
                        SetValuesOfDisaprove(GetdisagreementContract(approvalFlowGroup.Key));

                        conn.Complete();
                    }
                    catch (Exception ex)
                    {
                        documentApprovalException.AddError(ex, approvalFlows.FirstOrDefault());
                        conn.RollBack();

                        throw;
                    }
                }
            }

            return documentApprovalException;
        }
        /// <summary>
        /// Reloads the stored flow, so the check uses the persisted status rather than the caller's
        /// copy. A flow that is no longer pending still passes when its level allows approving
        /// lower sequences.
        /// </summary>
        private void ValidIfIsPending(ApprovalFlow disagreementContract)
        {
            ApprovalFlow appFlow = _approvalFlowRepository.GetByFlowId(disagreementContract);

            if (!appFlow.IsPending() && !ApproveLowerSequences(disagreementContract.Id))
                throw new Exception(MessageService.Message(MessageSystem.NoPendingFlux, disagreementContract.DocId.ToString()));
        }
        /// <summary>
        /// Writes one flow and its consequences in a single transaction. It returns the same
        /// exception object it was given, with the flow added to Success after the commit.
        /// </summary>
        private DocumentApprovalException<ApprovalFlow> SetApprovalFlowToApprove(ApprovalFlow approvalFlow, string userName, string comment, DocumentApprovalException<ApprovalFlow> _documentApprovalException, List<ApprovalFlow> approvalFlows)
        {
            using (IConnectionControl conn = _connectionControl.StartTrans())
            {
                try
                {
                    SetApprovalFlow(approvalFlow, userName, comment, ApprovalFlowStatusEnum.Approve);
                    // For Quotation and RequestPurchase places the quantity is looked up by line
                    // id, otherwise by document id. The result is stored on the flow before the
                    // update.
                    approvalFlow.DocQuantity = _approvalDisagreementContractService.GetQuanity(IsSuply(_approvalDisagreementContractService) ? approvalFlow.DocLineId : approvalFlow.DocId);
                    _approvalFlowRepository.Update(approvalFlow);

                    // The next sequence is opened only while some flow for this document and line
                    // is still not approved and no flow of this sequence is still pending. Once
                    // all are approved, the line and contract are finalized instead.
                    if (!WasSequencesAproved(approvalFlow.DocId, approvalFlow.DocLineId, _approvalDisagreementContractService))
                    {
                        if (!_approvalFlowRepository.GetByParams(approvalFlow.DocId, approvalFlow.DocLineId, _approvalDisagreementContractService.Place).Any(c => c.SeqId == approvalFlow.SeqId && c.StatusEnum == ApprovalFlowStatusEnum.Pending))
                            PendingNextSequenceIfExists(approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.SeqId, _approvalDisagreementContractService);
                    }
                    else
                    {
                        // Reached when every flow of the document line is approved. That includes
                        // the case where the repository returns no flows, because TrueForAll is
                        // true on an empty list.
                        _approvalDisagreementContractService.SetLineToApproved(approvalFlow, approvalFlow.DocLineId, approvalFlow.DocQuantity, userName, approvalFlow.Comments);

                        var contract = _contractService.GetByKey(approvalFlow.ContractId);
                        var disagreementContract = GetdisagreementContract(approvalFlow.DocId);
                        // Line and contract statuses are updated inside this same transaction, so
                        // a failure there also undoes the flow approval.
                        UpdateStatusContractByTypeOfContract(contract, disagreementContract);
                    }

                    conn.Complete();
                    _documentApprovalException.Success.Add(approvalFlow);
                }
                catch (Exception ex)
                {
                    _documentApprovalException.AddError(ex, approvalFlows.FirstOrDefault());
                    conn.RollBack();

                    throw;
                }

                return _documentApprovalException;
            }
        }
        private void SetApprovalFlow(ApprovalFlow approvalFlow, string userName, string comment, ApprovalFlowStatusEnum approvalFlowStatusEnum)
        {
            approvalFlow.UserApproval = userName;
            approvalFlow.StatusEnum = approvalFlowStatusEnum;
            approvalFlow.Reason = comment;
        }
        private bool WasSequencesAproved(int docId, int docLineId, IApprovalDisagreementContractService approvalDisagreementContractService)
        {
            // TrueForAll returns true for an empty list, so a document line with no flows for this
            // place counts as fully approved.
            return _approvalFlowRepository.GetByParams(docId, docLineId, approvalDisagreementContractService.Place).TrueForAll(c => c.StatusEnum == ApprovalFlowStatusEnum.Approve);
        }
        private bool IsSuply(IApprovalDisagreementContractService documentRepository)
        {
            return documentRepository.Place == ApprovalPlaceEnum.Quotation || documentRepository.Place == ApprovalPlaceEnum.RequestPurchase;
        }
        /// <summary>
        /// Opens only the lowest waiting sequence above the current one. Example: current SeqId 2
        /// with waiting flows in sequences 1, 3, 3 and 5 gives minSeq 3, so both sequence-3 flows
        /// become Pending while 1 and 5 stay waiting.
        /// </summary>
        private void PendingNextSequenceIfExists(int docId, int docLineId, int seqId, IApprovalDisagreementContractService approvalDisagreementContractService)
        {
            List<ApprovalFlow> nextSeqFlow = GetNextSeqFlow(docId, docLineId, approvalDisagreementContractService).ToList();
            if (!nextSeqFlow.Any())
                return;

            var seqGreaterThanCurrent = nextSeqFlow.Where(c => c.SeqId > seqId);
            if (!seqGreaterThanCurrent.Any())
                return;

            var minSeq = seqGreaterThanCurrent.Min(c => c.SeqId);

            foreach (ApprovalFlow item in nextSeqFlow.Where(c => c.SeqId == minSeq))
            {
                item.StatusEnum = ApprovalFlowStatusEnum.Pending;
                _approvalFlowRepository.Update(item);
            }
        }
        /// <summary>
        /// Returns the flows of this place, document and line that are in the waiting status
        /// PengingSeq. The place is passed as its integer value.
        /// </summary>
        private IEnumerable<ApprovalFlow> GetNextSeqFlow(int docId, int docLineId, IApprovalDisagreementContractService approvalDisagreementContractService)
        {
            return _approvalFlowRepository.GetByParams(
                approvalDisagreementContractService.Place.To<int>(),
            docId,
                docLineId,
                ApprovalFlowStatusEnum.PengingSeq);
        }
        /// <summary>
        /// Approves the whole document without using flows. This method opens no transaction of its
        /// own and makes no permission check.
        /// </summary>
        public void DirectApproval(int docId, string userName, string comments)
        {
            DisagreementContract disagreementContract = GetdisagreementContract(docId);
            _approvalDisagreementContractService.SetLineToApproved(disagreementContract.Id, userName, comments);

            Contract contract = _contractService.GetByKey(disagreementContract.ContractId);
            UpdateStatusContractByTypeOfContract(contract, disagreementContract);
        }
        /// <summary>
        /// Line statuses are always updated first. A Conclusion document closes the contract only
        /// when the contract closes at zero balance or the setting CloseCntWhenAddConclusionDisag
        /// is on. Otherwise it falls to the second block, which only Total or Partial documents
        /// satisfy, so a Conclusion document there changes only line statuses.
        /// </summary>
        private void UpdateStatusContractByTypeOfContract(Contract contract, DisagreementContract disagreementContract)
        {
            Setting settings = _settingRepository.GetSetting();
            UpdateStatusLineDisagreement(contract, disagreementContract);

            if (IsStatusConclusion(disagreementContract) && (contract.IsCloseWhenBalanceIsZero() || settings.CloseCntWhenAddConclusionDisag))
            {
                _contractService.CloseContractIfNotPending(contract, false);
                // Closing is required on this path. If the contract is still open after
                // CloseContractIfNotPending, it throws, which rolls back the caller's transaction
                // when one is open.
                if (!contract.IsClosed()) throw new Exception("Houve algum erro com o saldo do contrato e o mesmo não foi encerrado.");

                _contractService.SetProductsAvailableIfDistractOrClosed(contract);
                AlterContractConclusion(contract, disagreementContract);
                _contractService.Update(contract, false);
                return;
            }

            // A Partial document reaches this block only when all contract lines are finalized and
            // every calculation is disagreement total or conclusion. A Total document always
            // reaches it.
            if ((IsStatusTotal(disagreementContract) || (IsPartial(disagreementContract) && _contractService.AllAreLinesFinalized(contract) && _contractService.AllCalculationsAreDisagreementTotalOrConclusion(contract))))
            {
                // A Partial document sets the Disagreement status only when no contract line has
                // quantity left. The conclusion date and update below still run either way.
                if (IsStatusTotal(disagreementContract) || (IsPartial(disagreementContract) && _contractService.AllLinesWithoutQuantity(contract)))
                    UpdateStatusDisagreement(contract);

                AlterContractConclusion(contract, disagreementContract);
                _contractService.Update(contract, false);
            }
        }
        /// <summary>
        /// Besides the status, the contract is marked as created by ContractWeb.
        /// </summary>
        private void UpdateStatusDisagreement(Contract contract)
        {
            contract.ContractStatusEnum = ContractStatusEnum.Disagreement;
            contract.CreatedByEnum = SourceApplicationEnum.ContractWeb;
        }
        /// <summary>
        /// Total and Conclusion documents update every line. A Partial document keeps lines with a
        /// positive value or quantity balance, plus calculation-billed lines of the four
        /// calculation types, added once by Id. Example: lines A (balance 10), B (spreadsheet
        /// calculation, balance 0) and C (fixed, balance 0) leave A and B.
        /// </summary>
        private void UpdateStatusLineDisagreement(Contract contract, DisagreementContract disagreementContract)
        {
            List<DisagreementContractLine> disagreementContractLines = _disagreementContractLineRepository.GetAllByDisagreementContractId(disagreementContract.Id);

            if (IsPartial(disagreementContract))
            {
                IEnumerable<DisagreementContractLine> disagreementContractLinesPartialByCalculation = this.GetDisagreementLinesPartialByCalculation(disagreementContractLines);
                disagreementContractLines = GetDisagreementLinesPartial(disagreementContractLines);
                var response = disagreementContractLinesPartialByCalculation.Where(c => !disagreementContractLines.Any(x => x.Id.Equals(c.Id))).ToList();

                disagreementContractLines.AddRange(response);
            }

            UpdateLinesContract(disagreementContractLines, contract, disagreementContract);
        }

        /// <summary>
        /// Sets the conclusion date from the document's DateAdd when the document is Total or every
        /// line's BalanceDisContTotal is zero. All is true on an empty Lines collection, so a
        /// document without lines also sets the date.
        /// </summary>
        public void AlterContractConclusion(Contract contract, DisagreementContract disagreementContract)
        {
            var allAreDisagreementConclusion = disagreementContract.Lines.All(c => c.BalanceDisContTotal == decimal.Zero);
            if (disagreementContract.TypeEnum == DisagreementContractTypeEnum.Total || allAreDisagreementConclusion)
            {
                contract.DateConclusion = disagreementContract.DateAdd;
            }
        }

        /// <summary>
        /// Selects lines billed by calculation whose calculation type is spreadsheet, expression,
        /// report or expense apportionment.
        /// </summary>
        private List<DisagreementContractLine> GetDisagreementLinesPartialByCalculation(List<DisagreementContractLine> disagreementContractLine)
        {
            return disagreementContractLine.Where(c => IsBillingByCalculation(c) && (
                        IsCalculationTypeSpreadSheet(c) ||
                        IsCalculationTypeExpression(c) ||
                        IsCalculationTypeReport(c) ||
                        IsCalculationTypeExpApportionment(c))).ToList();
        }
        public bool IsBillingByCalculation(DisagreementContractLine disagreementContractLine)
        {
            return BillingTypeEnum.Calculation.Equals(disagreementContractLine.BillingTypeEnum);
        }
        public bool IsCalculationTypeSpreadSheet(DisagreementContractLine disagreementContractLine)
        {
            return CalculationTypeEnum.SpreadSheet.Equals(disagreementContractLine.CalculationTypeEnum);
        }
        public bool IsCalculationTypeExpression(DisagreementContractLine disagreementContractLine)
        {
            return CalculationTypeEnum.Expression.Equals(disagreementContractLine.CalculationTypeEnum);
        }
        public bool IsCalculationTypeReport(DisagreementContractLine disagreementContractLine)
        {
            return CalculationTypeEnum.Report.Equals(disagreementContractLine.CalculationTypeEnum);
        }
        public bool IsCalculationTypeExpApportionment(DisagreementContractLine disagreementContractLine)
        {
            return CalculationTypeEnum.ExpenseApportionment.Equals(disagreementContractLine.CalculationTypeEnum);
        }
        public bool IsStatusConclusion(DisagreementContract disagreementContract)
        {
            return DisagreementContractTypeEnum.Conclusion.Equals(disagreementContract.TypeEnum);
        }
        /// <summary>
        /// True when the line's total disagreement balance is zero or less and its quantity balance
        /// equals its disagreement quantity balance. Example: total 0, QuantityBalance 5 and
        /// BalanceDisContQuantity 5 give true; with BalanceDisContQuantity 3 the result is false.
        /// </summary>
        public bool NoBalanceToLine(DisagreementContractLine disagreementContractLine)
        {
            return disagreementContractLine.BalanceDisContTotal <= decimal.Zero &&
                disagreementContractLine.QuantityBalance == disagreementContractLine.BalanceDisContQuantity;
        }
        public bool IsStatusTotal(DisagreementContract disagreementContract)
        {
            return disagreementContract.TypeEnum == DisagreementContractTypeEnum.Total;
        }
        /// <summary>
        /// Uses the same predicate as HasValueToDisagreement: a positive value balance or a
        /// positive quantity balance.
        /// </summary>
        private List<DisagreementContractLine> GetDisagreementLinesPartial(List<DisagreementContractLine> disagreementContractLine)
        {
            return disagreementContractLine.FindAll(c => c.BalanceDisCont > decimal.Zero || c.BalanceDisContQuantity > decimal.Zero);
        }
        public bool HasValueToDisagreement(DisagreementContractLine disagreementContractLine)
        {
            return disagreementContractLine.BalanceDisCont > decimal.Zero || disagreementContractLine.BalanceDisContQuantity > decimal.Zero;
        }
        public bool IsPartial(DisagreementContract disagreementContract)
        {
            return disagreementContract.TypeEnum == DisagreementContractTypeEnum.Parcial;
        }
        /// <summary>
        /// For Partial documents the status is chosen per line: Total when NoBalanceToLine holds,
        /// else Partial. Other document types apply their own type to every line. Example: in a
        /// Partial document, a line with no balance left gets Total on its contract line.
        /// </summary>
        private void UpdateLinesContract(List<DisagreementContractLine> lines, Contract contract, DisagreementContract disagreementContract)
        {
            DisagreementContractTypeEnum status = disagreementContract.TypeEnum;

            foreach (DisagreementContractLine disagreementLine in lines)
            {
                if (disagreementContract.TypeEnum == DisagreementContractTypeEnum.Parcial)
                {
                    if (NoBalanceToLine(disagreementLine))
                        status = DisagreementContractTypeEnum.Total;
                    else
                        status = disagreementContract.TypeEnum;
                }

                // Every contract line whose Id matches ContractLineId is updated, each through its
                // own service call.
                contract.Lines.ToList().Where(c => c.Id == disagreementLine.ContractLineId).ToList()
                    .ForEach(contractLine =>
                    {
                        UpdateDisagreementLine(status, contractLine);
                    });
            }
        }

        /// <summary>
        /// Stores the enum's integer value on the contract line and saves it right away.
        /// </summary>
        public void UpdateDisagreementLine(DisagreementContractTypeEnum disagreementStatusEnum, ContractLine line)
        {
            line.DisagreedStatusId = (int)disagreementStatusEnum;
            _contractLineService.Update(line);
        }

        private bool AllAreSequencesApproved(ApprovalFlow approvalFlow)
        {
            return GetApprovalSequencesDisagreement(approvalFlow.Id).TrueForAll(c => c.StatusEnum == ContractStatusEnum.Approved);
        }
        /// <summary>
        /// Disapproves the whole document without flows, then reopens installments and restores
        /// balances. This method opens no transaction of its own.
        /// </summary>
        public void DirectDisapproval(int docId, string userName, string comment)
        {
            DisagreementContract disagreementContract = this.GetdisagreementContract(docId);
            _approvalDisagreementContractService.SetLineToDisaprove(disagreementContract.Id, 0, userName, comment);

            SetValuesOfDisaprove(disagreementContract);
        }
        /// <summary>
        /// Permission is checked here, inside the caller's transaction. The line is disapproved
        /// before the flow, and the later sequences are then rejected automatically.
        /// </summary>
        private void SetApprovalFlowToDisapprove(ApprovalFlow approvalFlow, string userName, string comment)
        {
            this.CheckIfHavePermissionToAproveContract(approvalFlow, userName);

            _approvalDisagreementContractService.SetLineToDisaprove(approvalFlow.DocId, approvalFlow.DocLineId, userName, comment);
            this.SetApprovalFlow(approvalFlow, userName, comment, ApprovalFlowStatusEnum.Disaprove);
            _approvalFlowRepository.Update(approvalFlow);
            this.DisaproveAllNextSequenceIfExists(approvalFlow, approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.SeqId, userName);
        }
        /// <summary>
        /// Each line restores its balance entry and reopens its installments. The contract balance
        /// is recomputed after the loop, so the balance rows appended there are counted.
        /// </summary>
        private void SetValuesOfDisaprove(DisagreementContract disagreementContract)
        {
            foreach (DisagreementContractLine disagreementContractLine in disagreementContract.Lines)
            {
                _contractLineBalanceService.AppendDisagreementContract(disagreementContractLine);
                ReOpenInstallment(disagreementContractLine);
            }

            DeductedBalanceOfContract(disagreementContract);
        }
        /// <summary>
        /// Each installment gets back the value recorded on the disagreement line and loses its
        /// comments before it is set open and saved.
        /// </summary>
        private void ReOpenInstallment(DisagreementContractLine disagreementContractLine)
        {
            foreach (DisagreementContractLineInstallment disagreementContractLineInstallments in disagreementContractLine.Installments)
            {
                var installment = _installmentService.GetByKey(disagreementContractLineInstallments.InstallmentId);
                installment.DocTotal = disagreementContractLineInstallments.InstallmentValue;
                installment.Comments = string.Empty;
                installment.SetOpen();
                _installmentService.Update(installment);
            }
        }
        /// <summary>
        /// Rebuilds the balance from all balance rows instead of adjusting it. Example: rows
        /// (AmountIn 100, AmountOut 30) and (50, 0) give a balance of 120.
        /// </summary>
        private void DeductedBalanceOfContract(DisagreementContract disagreementContract)
        {
            Contract contract = _contractService.GetByKey(disagreementContract.ContractId);
            contract.Balance = _contractLineBalanceRepository.GetContracLineBalances(contract.Id).Sum(c => c.AmountIn - c.AmountOut);
            _contractService.Update(contract, false);
        }
        /// <summary>
        /// Every flow changed here gets a reason that names the sequence that rejected it. When the
        /// level allows approving lower sequences, earlier pending flows are rejected. Otherwise
        /// the waiting later sequences of this document line are rejected.
        /// </summary>
        private void DisaproveAllNextSequenceIfExists(ApprovalFlow approvalFlow, int docId, int docLineId, int seqId, string userName)
        {
            var reasonReprove = MessageService.Message(MessageSystem.ReprovedAutomaticalyBySeq, seqId.ToString());

            if (ApproveLowerSequences(approvalFlow.Id))
            {
                var previousSequencePending = _approvalFlowRepository.GetPreviousSequencePending(approvalFlow);
                // Returns early with nothing changed when no earlier pending flows exist.
                if (!previousSequencePending.Any())
                    return;

                foreach (var approvalFlowPrev in previousSequencePending)
                {
                    SetApprovalFlow(approvalFlowPrev, userName, reasonReprove, ApprovalFlowStatusEnum.Disaprove);
                    _approvalFlowRepository.Update(approvalFlowPrev);
                }
            }
            else
            {
                foreach (ApprovalFlow item in GetNextSeqFlow(docId, docLineId, _approvalDisagreementContractService))
                {
                    SetApprovalFlow(item, userName, reasonReprove, ApprovalFlowStatusEnum.Disaprove);
                    _approvalFlowRepository.Update(item);
                }
            }
        }
        /// <summary>
        /// Marks the flow CorrectionRequest and cascades to other sequences the same way a
        /// disapproval does, so the approval chain does not continue after a correction request.
        /// </summary>
        private void SetApprovalFlowToCorrection(ApprovalFlow approvalFlow, string userName, string comment)
        {
            this.CheckIfHavePermissionToAproveContract(approvalFlow, userName);

            _approvalDisagreementContractService.SetLineToCorrection(approvalFlow.DocId, approvalFlow.DocLineId, userName, comment);

            SetApprovalFlow(approvalFlow, userName, comment, ApprovalFlowStatusEnum.CorrectionRequest);
            _approvalFlowRepository.Update(approvalFlow);

            DisaproveAllNextSequenceIfExists(approvalFlow, approvalFlow.DocId, approvalFlow.DocLineId, approvalFlow.SeqId, userName);
        }
    }
}
