/*
 * Connects the generic approval workflow to contracts. It reports a contract's company, line ids
 * and total so approval rules can be evaluated, and it moves the contract between pending
 * approval, approved, disapproved and correction as approval steps complete. The status-changing
 * methods set the new status, save the contract and add a ContractHist entry with source Approval,
 * using the caller's comments or a default message. Approving also closes related documents and
 * may insert a sales order for customer contracts. Disapproving or sending a contract to
 * correction also changes every installment on every line.
 */
using ContractOne.DI.Contracts;
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractHistories;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Security.Settings.Validations;
using ContractOne.Domain.Services.Approvals.Documents;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Domain.Services.Settings.Validation;
using ContractOne.Common.Verifications;
using System;
using System.Collections.Generic;
using System.Linq;
using IContractService = ContractOne.Domain.Services.Contracts.IContractService;

namespace ContractOne.Business.Approvals.Documents
{
    /// <summary>
    /// Serves both the contract-specific approval interface and the general IApprovalService one,
    /// so the same instance answers both kinds of caller.
    /// </summary>
    public class ApprovalContractService : IApprovalContractService, IApprovalService
    {
        private readonly IContractLineRepository _contractLineRepository;
        private readonly IInstallmentRepository _installmentRepository;
        private readonly IContractHistRepository _contractHistRepository;
        private readonly ISettingRepository _settingRepository;
        private readonly IUserValidationService _userValidationService;
        /// <summary>
        /// Contracts are saved through either the contract service or the contract repository,
        /// depending on the method, so check which one a method uses before changing its save step.
        /// </summary>
        private readonly IContractService _contractService;
        private readonly IContractRepository _contractRepository;

        /// <summary>
        /// Marks this implementation as the approval handler for ApprovalPlaceEnum.Contract.
        /// </summary>
        public ApprovalPlaceEnum Place => ApprovalPlaceEnum.Contract;

        public ApprovalContractService(
            IContractLineRepository contractLineRepository,
            IInstallmentRepository installmentRepository,
            IContractHistRepository contractHistRepository,
            ISettingRepository settingRepository,
            IUserValidationService userValidationService,
            IContractService contractService,
            IContractRepository contractRepository)
        {
            _contractLineRepository = contractLineRepository;
            _installmentRepository = installmentRepository;
            _contractHistRepository = contractHistRepository;
            _settingRepository = settingRepository;
            _userValidationService = userValidationService;
            _contractService = contractService;
            _contractRepository = contractRepository;
        }

        /// <summary>
        /// Looks the contract up by docId and returns its company; a missing contract throws with
        /// the NoCompanyIdToRequest message rather than returning a default id.
        /// </summary>
        public int GetCompanyId(int docId)
        {
            var contract = _contractService.GetByKey(docId);

            if (contract == null)
                throw new Exception(MessageService.Message(MessageSystem.NoCompanyIdToRequest, docId.ToString()));

            return contract.CompanyId;
        }

        /// <summary>
        /// Returns the ids of all lines on the contract. A contract with no lines throws instead of
        /// yielding an empty sequence.
        /// </summary>
        public IEnumerable<int> GetLineIds(int docId)
        {
            var contractLines = _contractLineRepository.GetAllContractLinesByContractId(docId);

            if (contractLines.Count == 0)
                throw new Exception(MessageService.Message(MessageSystem.NoItensToRequest, docId.ToString()));

            return contractLines.AsEnumerable().Select(c => c.Id);
        }

        /// <summary>
        /// The id passed in is looked up as a contract key, and the contract's DocTotal is returned
        /// as the quantity.
        /// </summary>
        public decimal GetQuanity(int docLineId)
        {
            var contract = _contractService.GetByKey(docLineId);
            int zero = 0;

            if (contract == null)
                throw new Exception(MessageService.Message(MessageSystem.NoContract, docLineId.ToString()));

            // A null DocTotal is reported as 0.
            return contract.DocTotal == null ? zero : contract.DocTotal;
        }

        public decimal GetTotalForAprove(int docBaseId)
        {
            var contract = _contractService.GetByKey(docBaseId);

            if (contract == null)
                throw new Exception(MessageService.Message(MessageSystem.NoDocToContract, docBaseId.ToString()));

            // Same total as GetQuanity, converted with the To<decimal> extension; a null DocTotal
            // gives 0.
            return contract.DocTotal != null ? contract.DocTotal.To<decimal>() : 0;
        }

        public void SetDocToApproved(int docBaseId, string userName, string comments)
        {
            try
            {
                var contract = _contractService.GetByKey(docBaseId);

                // Returns early when the contract is already Approved, so a repeated call does not
                // validate, close documents, insert a sales order or write a second history entry.
                if (contract.ContractStatusId == (int)ContractStatusEnum.Approved) return;

                contract.ContractStatusId = (int)ContractStatusEnum.Approved;

                _contractService.Update(contract);

                // Runs after the status has been saved and before documents are closed.
                // InsertSalesOrderAutomatically then checks contract.IsApproved(), which is why
                // the status is set before either call.
                _userValidationService.ExecuteValidation(ValidationPlaceEnum.Contract, contract.Id, TransactionType.Add);

                _contractService.CloseDocumentsSboLines(contract);

                InsertSalesOrderAutomatically(contract);

                var history = new ContractHist
                {
                    ContractId = docBaseId,
                    LineId = 0,
                    Hist = comments == null ? MessageService.Message(MessageSystem.ContractUpdatedToApproved) : comments,
                    HistSourceEnum = HistSourceEnum.Approval
                };

                _contractHistRepository.Add(history);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Marks the contract Disapproved and saves it through the repository. Unlike
        /// SetLineToDisaprove, it leaves lines and installments untouched. It does nothing if the
        /// contract is already Disapproved.
        /// </summary>
        public void SetDocToDisaproved(int docBaseId, string userName, string comments)
        {
            var contract = _contractService.GetByKey(docBaseId);

            if (contract.ContractStatusId == (int)ContractStatusEnum.Disapproved) return;

            contract.ContractStatusId = (int)ContractStatusEnum.Disapproved;

            _contractRepository.Update(contract);

            var history = new ContractHist
            {
                ContractId = docBaseId,
                LineId = 0,
                Hist = comments == null ? MessageService.Message(MessageSystem.ContractUpdatedToReproved) : comments,
                HistSourceEnum = HistSourceEnum.Approval
            };

            _contractHistRepository.Add(history);
        }

        /// <summary>
        /// Moves the contract to PendingApproval with a fixed history message; a contract already
        /// pending is left as is.
        /// </summary>
        public void SetDocToInApproving(int docId, string userName)
        {
            var contract = _contractService.GetByKey(docId);

            if (contract.ContractStatusId == (int)ContractStatusEnum.PendingApproval) return;

            contract.ContractStatusId = (int)ContractStatusEnum.PendingApproval;

            _contractService.Update(contract);

            var history = new ContractHist
            {
                ContractId = docId,
                LineId = 0,
                Hist = MessageService.Message(MessageSystem.PurchaseContractUpdatedToApprovalPending),
                HistSourceEnum = HistSourceEnum.Approval
            };

            _contractHistRepository.Add(history);
        }
        
        /// <summary>
        /// Works on a contract and setting the caller has already loaded. Activation depends on the
        /// contract type. A provider contract is activated when ActivateContractWhenApproving is
        /// set, and a customer contract when ActivateCustomerCntWhenApproving is set. Example: a
        /// customer contract with ActivateCustomerCntWhenApproving true and
        /// ReleaseServWhenActiveCustomerContract false is activated but its lines are not released.
        /// </summary>
        public void SetLineToApproved(int docId, int odcLineId, decimal quantityApproved, string userName, string message, Contract contract, Setting setting)
        {
            contract.ContractStatusId = (int)ContractStatusEnum.Approved;
            contract.ApprovalByEnum = SourceApplicationEnum.ContractWeb;

            if ((Verify.IsBool(setting.ActivateContractWhenApproving) && contract.IsProviderContract()) || 
               (Verify.IsBool(setting.ActivateCustomerCntWhenApproving) && contract.IsConstumerContract()))
            {
                contract.SetActive();

                // Releasing lines is nested inside activation, so it never happens for a contract
                // this call did not activate.
                if ((Verify.IsBool(setting.ReleaseServWhenActiveProviderContract) && contract.IsProviderContract()) ||
                   (Verify.IsBool(setting.ReleaseServWhenActiveCustomerContract) && contract.IsConstumerContract()))
                {
                    _contractService.RealiseLine(contract);
                }
            } else
            {
                // Without activation, the contract keeps the Approved status.
                contract.ContractStatusId = (int)ContractStatusEnum.Approved;
            }

            _contractService.Update(contract);

            // Runs after the save, so the document closing and the sales-order check see the
            // updated contract.
            CloseDocAndInsertSalesOrder(contract);

            // Line-level entries also record the user, the time and the machine name, which the
            // document-level methods leave unset.
            ContractHist history = new()
            {
                ContractId = docId,
                LineId = 0,
                DateAdd = DateTime.Now,
                Hist = message == null ? MessageService.Message(MessageSystem.DocumentUpdatedToApproved) : message,
                HistSourceEnum = HistSourceEnum.Approval,
                UserName = userName,
                MachineName = Environment.MachineName
            };

            _contractHistRepository.Add(history);
        }

        /// <summary>
        /// Disapproves the whole contract and closes all its installments. The contract is saved
        /// through the contract service after the installments have been saved.
        /// </summary>
        public void SetLineToDisaprove(int docId, int doLineId, string userName, string message)
        {
            var contract = _contractService.GetByKey(docId);

            contract.ContractStatusId = (int)ContractStatusEnum.Disapproved;
            contract.ApprovalByEnum = SourceApplicationEnum.ContractWeb;

            // Every installment on every line is closed and saved one by one, before the
            // contract itself is updated.
            contract.Lines.ForEach(line => {
                line.Installments.ForEach(installment =>
                {
                    // Each closed installment carries a comment explaining that it was closed
                    // because the contract was disapproved.
                    installment.Comments = MessageService.Message(MessageSystem.WayClosedToReproveContact);
                    installment.SetClose();
                    _installmentRepository.Update(installment);
                });               
            });              

            _contractService.Update(contract);


            ContractHist history = new()
            {
                ContractId = docId,
                LineId = 0,
                DateAdd = DateTime.Now,
                Hist = message == null ? MessageService.Message(MessageSystem.ContractUpdatedToReproved) : message,
                HistSourceEnum = HistSourceEnum.Approval,
                UserName = userName,
                MachineName = Environment.MachineName
            };

            _contractHistRepository.Add(history);
        }

        /// <summary>
        /// Reads the document id, comments and user name from the approval flow, sets the contract
        /// to PendingCorrection and saves it through the repository after reopening its
        /// installments.
        /// </summary>
        public void SetLineToCorrection(ApprovalFlow approvalFlow)
        {
            var contract = _contractService.GetByKey(approvalFlow.DocId);

            contract.ContractStatusId = (int)ContractStatusEnum.PendingCorrection;

            // Installments go back to open so they can be approved again once the contract
            // has been corrected.
            contract.Lines.ForEach(line => {
                line.Installments.ForEach(installment =>
                {
                    installment.Comments = MessageService.Message(MessageSystem.ContracttSendToCorrection);
                    installment.SetOpen();
                    _installmentRepository.Update(installment);
                });
            });

            _contractRepository.Update(contract);


            ContractHist history = new()
            {
                ContractId = approvalFlow.DocId,
                LineId = 0,
                DateAdd = DateTime.Now,
                Hist = approvalFlow.Comments == null ? MessageService.Message(MessageSystem.DocumentUpdatedToCorrection) : approvalFlow.Comments,
                HistSourceEnum = HistSourceEnum.Approval,
                UserName = approvalFlow.UserName,
                MachineName = Environment.MachineName
            };

            _contractHistRepository.Add(history);
        }

        public void SetLineToPending(int docId, int docLInedId)
        {
            // Line-level pending is not supported for contracts; any call throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only a contract in PendingApproval can be sent to correction; any other status throws.
        /// Unlike SetLineToCorrection, this does not reopen installments.
        /// </summary>
        public void SetLineToRequestCorrection(int docId, int docLineId, string userName, string comment)
        {
            var contract = _contractService.GetByKey(docId);

            if (contract.ContractStatusId != (int)ContractStatusEnum.PendingApproval)
                throw new Exception(MessageService.Message(MessageSystem.CantSendContractToCorrection));

            contract.ContractStatusId = (short)ContractStatusEnum.PendingCorrection;

            ContractHist history = new()
            {
                ContractId = docId,
                LineId = 0,
                Hist = MessageService.Message(MessageSystem.DocumentUpdateToPending),
                HistSourceEnum = HistSourceEnum.Approval
            };

            // The history entry is added before the contract is saved.
            _contractHistRepository.Add(history);
            _contractService.Update(contract);
        }

        /// <summary>
        /// Bundles the same two steps that SetDocToApproved runs inline after its save.
        /// </summary>
        private void CloseDocAndInsertSalesOrder(Contract contract)
        {
            _contractService.CloseDocumentsSboLines(contract);

            InsertSalesOrderAutomatically(contract);
        }

        /// <summary>
        /// Four checks must all pass: the contract is a customer contract,
        /// ReleaseDeliveryWhenApprovingContract is on in the stored setting, the contract is
        /// approved, and no sales order is attached yet. The last check keeps a repeated approval
        /// from creating a second sales order.
        /// </summary>
        private void InsertSalesOrderAutomatically(Contract contract)
        {
            if (!contract.IsConstumerContract()) return;

            if (_settingRepository.GetSetting().ReleaseDeliveryWhenApprovingContract.Value)
                if (contract.IsApproved())
                    if (!contract.HasSalesOrderAtached())
                        _contractService.InsertSalesOrder(contract);
        }
    }
}
