/*
 * Runs the approval workflow for contracts, which are approved or rejected as a whole even when
 * reached through line-level members. Each status change loads the contract through GetContract,
 * sets its ContractStatusEnum, stamps it with SetApprovalByContractPlus, saves it and writes a
 * contract history entry. Approval also marks the contract's products unavailable and calls
 * CloseDocumentsSboLines and the quotation-lines closing service with the current Setting. It may
 * then create a sales order, and both approval paths run inside a transaction. Rejection through
 * the line-level member also closes the contract's SAP Business One document and every installment
 * of its lines.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Historics;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Validations;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace ContractOne.DI.Approvals.Documents {
    public class ApprovalContractService : IApprovalDocumentService {
        public ApprovalPlaceEnum Place {
            get {
                return ApprovalPlaceEnum.Contract;
            }
        }
        /// <summary>
        /// Returns the Id of every ContractLine whose ContractId equals docId. A contract without
        /// lines raises an exception rather than yielding an empty sequence. The result is a
        /// deferred Select over the already-loaded DataTable.
        /// </summary>
        public IEnumerable<int> GetLineIds(int docId) {
            ContractLine contractLine = DBContractOne.CreateObject<ContractLine>();
            TableQuery tableQuery = new TableQuery(contractLine, false);
            tableQuery.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.Id]);
            tableQuery.Where.Add(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.ContractId], docId));
            DataTable tableData = contractLine.GetData(tableQuery);
            if (tableData.Rows.Count == 0)
                throw new System.Exception("Não foi encontrado itens para a Requisição [{0}]".Fmt(docId));
            return tableData.AsEnumerable().Select(c => c.Field<int>(ContractLine.FieldsName.Id));
        }
        /// <summary>
        /// Reads CompanyId from the first row matching the contract Id; no matching row raises an
        /// exception naming the id.
        /// </summary>
        public int GetCompanyId(int docId) {
            var contract = DBContractOne.CreateObject<Contract>();
            TableQuery tableQuery = new TableQuery(contract, false);
            tableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.CompanyId]);
            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], docId));
            DataTable tableData = contract.GetData(tableQuery);
            if (tableData.Rows.Count == 0)
                throw new System.Exception("Não foi encontrado id da empresa para a requisição [{0}]".Fmt(docId));
            return tableData.Rows[0].Field<int>(Contract.FieldsName.CompanyId);
        }
        /// <summary>
        /// The argument is used as a contract id and the contract's DocTotal is returned, so for
        /// contracts the approval quantity is the document total.
        /// </summary>
        public decimal GetQuanity(int docLineId) {
            var query = new ContractQuery();
            return query.GetContractById(docLineId).DocTotal;
        }
        /// <summary>
        /// Reads only the DocTotal column for the contract. A missing row throws, while a null
        /// reference in the cell yields zero through the null-conditional chain.
        /// </summary>
        public decimal GetTotalForAprove(int docBaseId) {
            var contract = DBContractOne.CreateObject<Contract>();
            TableQuery tableQuery = new TableQuery(contract, false);
            tableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.DocTotal]);
            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], docBaseId));
            DataTable tableData = contract.GetData(tableQuery);
            if (tableData.Rows.Count == 0)
                throw new System.Exception($"Não foi encontrado total do documento para o contrato [{docBaseId}]");
            object total = tableData.Rows[0][Contract.FieldsName.DocTotal];
            return total?.To<decimal>() ?? 0;
        }
        /// <summary>
        /// Line-level rejection rejects the entire contract. Unlike SetDocToDisaproved, it checks
        /// no prior status, and it also closes the SAP document and every installment. The contract
        /// row is saved last, after the history entry.
        /// </summary>
        public void SetLineToDisaprove(int docId, int doLineId, string userName, string message) {
            var contract = this.GetContract(docId);
            contract.ContractStatusEnum = ContractStatusEnum.Disapproved;
            contract.SetApprovalByContractPlus();
            // Passes the contract's own SBO object type; CloseDocuments does nothing when that
            // type equals the enum default.
            CloseDocuments(contract, contract.ObjTypeSboEnum);

            // Each installment of each line is closed with the same fixed reason text.
            foreach (var line in contract.Lines)
            {
                var installments = line.GetInstallments();
                foreach (var installment in installments)
                    installment.CloseInstalllment("Fechada via reprovação de contrato.");
            }

            AddHist(message ?? "O documento foi atualizada reprovado", docId);
            contract.Update();
        }
        /// <summary>
        /// Looks up the SAP document by the given object type and the contract's DocEntrySbo and
        /// closes it. A type equal to default(BoObjectTypes) returns before the repository is
        /// created. An already closed document returns before Close, so closing is not attempted
        /// twice.
        /// </summary>
        public void CloseDocuments(Contract contract, BoObjectTypes typeDoc) {
            if (typeDoc == default(BoObjectTypes))
                return;
            ISboRepository _sboRepository = new SboRepository();
            var sapContract = _sboRepository.GetByKey(typeDoc, contract.DocEntrySbo);
            if (_sboRepository.IsClosed(sapContract))
                return;
            _sboRepository.Close(sapContract, "Erro ao fechar documento no SAP.");
        }
        /// <summary>
        /// Approval through a line approves the whole contract inside the default TransManager
        /// transaction. The status is set before CloseDocAndInsertSalesOrder, whose sales order
        /// step requires IsApproved to hold. Unlike SetDocToApproved, this path neither skips
        /// already approved contracts nor runs user validations.
        /// </summary>
        public void SetLineToApproved(int docId, int odcLineId, decimal quantityApproved, string userName, string message, string accountMeasurement = "") {
            using (TransManager trans = TransManager.GetTrans("default", true)) {
                try {
                    var contract = this.GetContract(docId);
                    contract.ContractStatusEnum = ContractStatusEnum.Approved;
                    contract.SetApprovalByContractPlus();
                    contract.Update();
                    contract.SetProductsUnavailable();

                    CloseDocAndInsertSalesOrder(contract);

                    this.AddHist(message ?? "O documento foi atualizado para aprovado", docId);
                    // Reached only when every step above completed without throwing.
                    trans.Complete();
                }
                catch (System.Exception ex) {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// One Setting instance is read and shared by both closing steps, and the sales order step
        /// runs last.
        /// </summary>
        private void CloseDocAndInsertSalesOrder(Contract contract) {
            Setting setting = Setting.GetSetting();
            contract.CloseDocumentsSboLines(setting);
            IContractDocumentLinesClosingService contractLinesClosingService = new ContractDocumentLinesClosingService();
            contractLinesClosingService.CloseLinesOfQuotation(contract, setting);

            InsertSalesOrderAutomatically(contract);
        }
        /// <summary>
        /// A sales order is created only for consumer contracts, only when the
        /// ReleaseDeliveryWhenApprovingContract setting is on, and only when the contract is
        /// approved. The attached-order check keeps a repeated approval from inserting another
        /// order.
        /// </summary>
        private void InsertSalesOrderAutomatically(Contract contract) {
            if (contract.IsConstumerContract() && Setting.GetSetting().ReleaseDeliveryWhenApprovingContract) {
                if (contract.IsApproved() && !contract.HasSalesOrderAtached())
                    contract.InsertSalesOrder();
            }
        }
        /// <summary>
        /// Correction is allowed only from PendingApproval, compared through the numeric
        /// ContractStatusId; any other status throws before anything changes.
        /// </summary>
        public void SetLineToRequestCorrection(int docId, int docLineId, string userName, string comment) {
            var doc = this.GetContract(docId);
            if (doc.ContractStatusId != (int)ContractStatusEnum.PendingApproval)
                throw new System.Exception("Contrato não pode ser enviado para correção, somente contratos pendentes de aprovação podem ser enviado para correção.");
            doc.ContractStatusEnum = ContractStatusEnum.PendingCorrection;
            this.AddHist("O documento foi atualizado para pendente de correção", docId);
            doc.Update();
        }
        /// <summary>
        /// Acts only on a contract pending correction and silently does nothing otherwise, so
        /// calling it for any other status writes no history. After saving, it runs the contract
        /// user validations with the Update transaction type.
        /// </summary>
        public void SetDocToInApproving(int docId, string userName) {
            var doc = this.GetContract(docId);
            if (doc.IsPendingCorrection()) {
                doc.ContractStatusEnum = ContractStatusEnum.PendingApproval;
                doc.Update();
                UserValidationService.ExecuteValidation(ValidationPlaceEnum.Contract, doc.Id, UserValidation.TransactionType.Update);
                this.AddHist("O contrato foi atualizado para pendente de aprovação", docId);
            }
        }
        /// <summary>
        /// Idempotent: an already rejected contract is left untouched and gets no history entry.
        /// This path changes only the status, without the SAP and installment closing done by
        /// SetLineToDisaproved.
        /// </summary>
        public void SetDocToDisaproved(int docBaseId, string userName, string comments) {
            var doc = this.GetContract(docBaseId);
            if (doc.ContractStatusEnum != ContractStatusEnum.Disapproved) {
                doc.ContractStatusEnum = ContractStatusEnum.Disapproved;
                doc.SetApprovalByContractPlus();
                doc.Update();
                this.AddHist(comments ?? "O contrato foi atualizado para reprovado", docBaseId);
            }
        }
        /// <summary>
        /// lineId defaults to 0, and every call in this service omits it, so all entries are
        /// recorded against the document rather than a line.
        /// </summary>
        private void AddHist(string message, int docBaseId, int lineId = 0) {
            ContractHist.Add(HistSourceEnum.Approval, message, docBaseId, lineId);
        }
        /// <summary>
        /// Runs in a ConnTrans. Commit is reached only when the contract was not yet approved and
        /// every step succeeded; any exception triggers RollBack and is rethrown. For an already
        /// approved contract nothing is changed and no commit is issued. Contract user validations
        /// run with the Add transaction type right after the status is saved.
        /// </summary>
        public void SetDocToApproved(int docBaseId, string userName, string comments, string accountMeasurement = "") {
            using (ConnTrans trans = new ConnTrans()) {
                try {
                    var doc = this.GetContract(docBaseId);
                    if (doc.ContractStatusEnum != ContractStatusEnum.Approved) {
                        doc.ContractStatusEnum = ContractStatusEnum.Approved;
                        doc.SetApprovalByContractPlus();
                        doc.Update();
                        UserValidationService.ExecuteValidation(ValidationPlaceEnum.Contract, doc.Id, UserValidation.TransactionType.Add);
                        doc.SetProductsUnavailable();
                        CloseDocAndInsertSalesOrder(doc);
                        this.AddHist(comments ?? "O contrato foi atualizado para aprovado", docBaseId);
                        trans.Commit();
                    }
                }
                catch (System.Exception e) {
                    trans.RollBack();
                    throw e;
                }
            }
        }
        /// <summary>
        /// Calls SetDisableCollectionChangedEnable on the new object before loading it by Id. A
        /// false result from GetByKey becomes an exception naming the id.
        /// </summary>
        private Contract GetContract(int contractId) {
            var contract = DBContractOne.CreateObject<Contract>();
            contract.Id = contractId;
            contract.SetDisableCollectionChangedEnable();
            if (!contract.GetByKey())
                throw new System.Exception(string.Format("Contrato com número [{0}] não encontrato", contractId));
            return contract;
        }

        // Approved as a whole document: the line-level members the flow calls only for supply
        // documents (quotations, requisitions) are not implemented, as in ApprovalMeasurementService.
        public void CorrectionDoc(int lines, string pUserName, string pComment) => throw new NotImplementedException();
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
