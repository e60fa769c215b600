/*
 * Carries contract additives through the approval flow, approving or rejecting the additive as a
 * whole rather than line by line. Line-level entry points are routed to document-level work:
 * SetLineToDisaprove calls SetDocToDisaproved, and both the quantity and the total read the
 * additive's DocTotal. Each state change loads the additive by key and first requires status
 * PendingApproval, except SetDocToInApproving, which returns early when the additive is already
 * pending. Both approval paths run in one ConnTrans: save the additive, refresh the contract's
 * additive total, close document lines, possibly insert a sales order, write history and commit,
 * rolling back on any exception.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Factory;
using ContractOne.DI.Historics;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Validations;
using System;
using System.Data;

namespace ContractOne.DI.Approvals.Documents
{
    public partial class ApprovalContractAdditiveService : IApprovalDocumentService
    {
        /// <summary>
        /// Approval-flow location this service answers for; the flow picks this implementation by
        /// matching this value.
        /// </summary>
        public ApprovalPlaceEnum Place => ApprovalPlaceEnum.ContractAdditive;

        /// <summary>
        /// Reads the CompanyId column of the single additive row whose Id equals docId; if no row
        /// matches, it throws instead of returning a default such as 0.
        /// </summary>
        public int GetCompanyId(int docId)
        {
            var TableApproverNotification = DBContractOne.CreateObject<ContractAdditive>();
            var QueryTable = new Obberel.DI.TableQuery(TableApproverNotification, false, "T0");
            QueryTable.Fields.Add(TableApproverNotification.Collumns[Contract.FieldsName.CompanyId]);
            QueryTable.Where.Add(new Obberel.DI.QueryParam(TableApproverNotification.Collumns[Contract.FieldsName.Id], docId));
            var dataTable = TableApproverNotification.GetData(QueryTable);

            if (dataTable.Rows.Count == 0)
                throw new Exception($"Não foi encontrado id da empresa para o aditivo [{docId}]");

            return dataTable.Rows[0].Field<int>(ContractAdditive.FieldsName.CompanyId);
        }

        /// <summary>
        /// The id passed in is looked up as an additive id, so this returns the same DocTotal as
        /// GetTotalForAprove for the same number.
        /// </summary>
        public decimal GetQuanity(int docLineId)
        {
            return new ContractAdditiveQuerys().GetAdditiveById(docLineId).DocTotal;
        }
        public decimal GetTotalForAprove(int docBaseId)
        {
            return new ContractAdditiveQuerys().GetAdditiveById(docBaseId).DocTotal;
        }

        /// <summary>
        /// Rejection applies to the whole additive, so only docId, userName and message are passed
        /// on to SetDocToDisaproved.
        /// </summary>
        public void SetLineToDisaprove(int docId, int doLineId, string userName, string message)
        {
            SetDocToDisaproved(docId, userName, message);
        }


        /// <summary>
        /// Approves the whole additive named by docId. Unlike SetDocToApproved, this path does not
        /// call UserValidationService before closing lines.
        /// </summary>
        public void SetLineToApproved(int docId, int odcLineId, decimal quantityApproved, string userName, string message, string accountMeasurement = "")
        {
            using (ConnTrans connTrans = new ConnTrans())
            {
                try
                {
                    ContractAdditive contractAdditive = DBContractOne.GetByKey<ContractAdditive>(docId, "Aditivo");
                    if (!(contractAdditive.StatusEnum == ContractStatusEnum.PendingApproval))
                        throw new Exception("Aditivo não pode ser aprovado, somente aditivos pendentes de aprovação podem ser aprovados.");

                    // All steps run inside one transaction, so a failure while closing lines or
                    // inserting the sales order also undoes this status change.
                    contractAdditive.UpdateContract();
                    contractAdditive.SetApprove();
                    contractAdditive.SetApprovalByContractPlus();
                    contractAdditive.Update();

                    // The contract is read only after the additive has been saved, and its
                    // additive total is recomputed from that state.
                    Contract contract = DBContractOne.GetByKey<Contract>(contractAdditive.ContractId, "Contrato");
                    Contract.UpdateAdditiveTotal(contract);

                    CloseDocAndInsertSalesOrder(contractAdditive, contract);

                    // A null message falls back to the default approval text; an empty string is
                    // written as it is.
                    AddHist(message ?? "O aditivo foi atualizado para aprovado", docId);
                    connTrans.Commit();
                }
                catch (Exception e)
                {
                    // The work is rolled back before the exception is rethrown, so the caller
                    // still sees the failure.
                    connTrans.RollBack();
                    throw e;
                }
            }
        }

        /// <summary>
        /// Runs without a transaction: the history entry is written before the additive is saved,
        /// so a failing Update leaves that entry in place.
        /// </summary>
        public void SetLineToRequestCorrection(int docId, int docLineId, string userName, string comment)
        {
            var contract = DBContractOne.GetByKey<ContractAdditive>(docId, "Aditivo");
            if (!(contract.StatusEnum == ContractStatusEnum.PendingApproval))
                throw new Exception("Contrato não pode ser enviado para correção, somente contratos pendentes de aprovação podem ser enviado para correção.");

            contract.CorrectionRequest();
            AddHist("O documento foi atualizado para pendente de correção", docId);
            contract.Update();
        }

        /// <summary>
        /// Calling this again has no effect: an additive that is already pending gets no second
        /// validation run and no second history entry.
        /// </summary>
        public void SetDocToInApproving(int docId, string userName)
        {
            ContractAdditive contract = DBContractOne.GetByKey<ContractAdditive>(docId, "Aditivo");
            if (contract.StatusEnum == ContractStatusEnum.PendingApproval)
                return;

            contract.SetPendingAprovation();
            contract.Update();
            // Validation runs after the pending status is saved, using the Update transaction
            // type.
            UserValidationService.ExecuteValidation(ValidationPlaceEnum.Additive, contract.Id, UserValidation.TransactionType.Update);
            AddHist("O aditivo foi atualizado para pendente de aprovação", docId);
        }

        /// <summary>
        /// Unlike approval, rejection has no transaction. A null comments value falls back to the
        /// default rejection text.
        /// </summary>
        public void SetDocToDisaproved(int docBaseId, string userName, string comments)
        {
            ContractAdditive additive = DBContractOne.GetByKey<ContractAdditive>(docBaseId, "Aditivo");
            if (!(additive.StatusEnum == ContractStatusEnum.PendingApproval))
                throw new Exception("Aditivo não pode ser reprovado, somente aditivos pendentes de aprovação podem ser reprovados.");

            additive.Disapprove();
            additive.SetApprovalByContractPlus();
            additive.Update();
            AddHist(comments ?? "O aditivo foi atualizado para reprovado", docBaseId);
        }

        /// <summary>
        /// Same steps as SetLineToApproved, plus user validation with the Add transaction type
        /// after the contract total is refreshed. An exception from that validation rolls back
        /// everything done so far.
        /// </summary>
        public void SetDocToApproved(int docBaseId, string userName, string comments, string accountMeasurement = "")
        {
            using (ConnTrans connTrans = new ConnTrans())
            {
                try
                {
                    ContractAdditive contractAdditive = DBContractOne.GetByKey<ContractAdditive>(docBaseId, "Aditivo");
                    if (!(contractAdditive.StatusEnum == ContractStatusEnum.PendingApproval))
                        throw new Exception("Aditivo não pode ser aprovado, somente aditivos pendentes de aprovação podem ser aprovados.");

                    contractAdditive.UpdateContract();
                    contractAdditive.SetApprove();
                    contractAdditive.SetApprovalByContractPlus();
                    contractAdditive.Update();

                    Contract contract = DBContractOne.GetByKey<Contract>(contractAdditive.ContractId, "Contrato");
                    Contract.UpdateAdditiveTotal(contract);

                    UserValidationService.ExecuteValidation(ValidationPlaceEnum.Additive, contractAdditive.Id, UserValidation.TransactionType.Add);

                    CloseDocAndInsertSalesOrder(contractAdditive, contract);
                    AddHist(comments ?? "O aditivo foi atualizado para aprovado", docBaseId);
                    connTrans.Commit();
                }
                catch (Exception e)
                {
                    connTrans.RollBack();
                    throw e;
                }
            }
        }

        /// <summary>
        /// Lines are closed before any sales order is inserted, and both use the contract that was
        /// just reloaded.
        /// </summary>
        private void CloseDocAndInsertSalesOrder(ContractAdditive additive, Contract contract)
        {
            additive.CloseLinesOfDocumentSbo(contract);
            InsertSalesOrderAutomatically(contract, additive);
        }

        /// <summary>
        /// A sales order is created only when the additive is approved, is a service additive and
        /// the ReleaseDeliveryWhenApprovingAdditive setting is on. The contract must also be a
        /// customer contract with no sales order attached, so a contract that already has one is
        /// not given another.
        /// </summary>
        public void InsertSalesOrderAutomatically(Contract contract, ContractAdditive contractAdditive)
        {
            if (contractAdditive.IsAproved() && contractAdditive.IsServiceAdditive() && Setting.GetSetting().ReleaseDeliveryWhenApprovingAdditive)
            {
                if (contract.IsConstumerContract() && !contract.HasSalesOrderAtached())
                    contract.InsertSalesOrder();
            }
        }

        /// <summary>
        /// lineId keeps its default of 0 in every call here, because history is kept per additive
        /// and not per line.
        /// </summary>
        private void AddHist(string message, int docBaseId, int lineId = 0)
        {
            ContractAdditiveHist.Add(HistSourceEnum.Approval, message, docBaseId, lineId);
        }

        // Approved as a whole document: the line-level members the flow calls only for supply
        // documents (quotations, requisitions) are not implemented, as in ApprovalMeasurementService.
        public void CorrectionDoc(int lines, string pUserName, string pComment) => throw new NotImplementedException();
        public IEnumerable<int> GetLineIds(int docId) => throw new NotImplementedException();
        public void ReopenDocumment(int pDocId) => throw new NotImplementedException();
        public void SetAllLinesToApprove(int docBaseId, string message) => throw new NotImplementedException();
        public void SetDocToPartialApproved(int docBaseId, string userName, string comments) => throw new NotImplementedException();
        public void SetLineToCancel(int docId, int docLineId) => throw new NotImplementedException();
        public void SetLineToPending(int docId, int lineId) => throw new NotImplementedException();
        public bool WasAllLinesApproved(int docBaseId) => throw new NotImplementedException();
        public bool WasAllLinesDisapproved(int docBaseId) => throw new NotImplementedException();
        public bool WasAllLinesFinished(int docBaseId) => throw new NotImplementedException();
        public bool WasAnyLineApproved(int docBaseId) => throw new NotImplementedException();
    }
}
