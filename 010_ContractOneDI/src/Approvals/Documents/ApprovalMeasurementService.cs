/*
 * Applies approval decisions to a whole measurement, where docId and docBaseId are the
 * measurement's key and line ids are ignored. Approving, disapproving and requesting a correction
 * each throw unless the measurement is pending approval. Moving it into approval instead returns
 * early when it already is. Approval runs in a ConnTrans transaction: the measurement is validated
 * and marked approved. It is then given an accounting entry and, when settings ask for it, a
 * purchase order, and saved. A history entry follows. Disapproval and correction requests also
 * refresh the contract's measurement total, and every status change appends a history entry with
 * the Approval source.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Historics;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Validations;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Approvals.Documents
{
    public class ApprovalMeasurementService : IApprovalDocumentService
    {
        public ApprovalPlaceEnum Place
        {
            get
            {
                return ApprovalPlaceEnum.Measurement;
            }
        }

        public IEnumerable<int> GetLineIds(int docId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// docId is used directly as the measurement id. A null or zero CompanyId throws with that
        /// id in the message.
        /// </summary>
        public int GetCompanyId(int docId)
        {
            var measurement = new MeasurementQuerys().GetMeasurementById(docId);

            if (ContractOne.Common.Verifications.Verify.IsNullOrZero(measurement.CompanyId))
                throw new Exception($"Não foi encontrado id da empresa para a medição [{docId}]");

            return measurement.CompanyId;
        }

        /// <summary>
        /// The argument is looked up as a measurement id, and the measurement's DocTotal is
        /// returned. For the same id, this is the value GetTotalForAprove gives.
        /// </summary>
        public decimal GetQuanity(int docLineId)
        {
            var measurement = new MeasurementQuerys().GetMeasurementById(docLineId);
            return measurement.DocTotal;
        }

        public decimal GetTotalForAprove(int docBaseId)
        {
            var measurement = new MeasurementQuerys().GetMeasurementById(docBaseId);
            return measurement.DocTotal;
        }

        public bool WasAllLinesFinished(int docBaseId)
        {
            throw new NotImplementedException();
        }

        public bool WasAllLinesDisapproved(int docBaseId)
        {
            throw new NotImplementedException();
        }

        public bool WasAllLinesApproved(int docBaseId)
        {
            throw new NotImplementedException();
        }

        public bool WasAnyLineApproved(int docBaseId)
        {
            throw new NotImplementedException();
        }

        public void SetAllLinesToApprove(int docBaseId, string message)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The line id is not read. Line disapproval rejects the whole measurement through
        /// SetDocToDisaproved.
        /// </summary>
        public void SetLineToDisaprove(int docId, int doLineId, string userName, string message)
        {
            SetDocToDisaproved(docId, userName, message);
        }

        public void SetLineToPending(int docId, int lineId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The approval and its history entry share one transaction. Unlike SetDocToApproved, this
        /// path runs no user validation. A null message falls back to a fixed history text.
        /// </summary>
        public void SetLineToApproved(int docId, int odcLineId, decimal quantityApproved, string userName, string message, string accountMeasurement = "")
        {
            using (var trans = new ConnTrans())
            {
                try
                {
                    ApproveMeasurement(docId);
                    AddHist(message ?? "A medição foi atualizada para aprovada", docId);
                    trans.Commit();
                }
                catch (Exception ex)
                {

                    trans.RollBack();
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Only a measurement pending approval can be sent back for correction. The history entry
        /// is added before Update saves the new status. The contract's measurement total is
        /// recomputed only after that save.
        /// </summary>
        public void SetLineToRequestCorrection(int docId, int docLineId, string userName, string comment)
        {
            var measurement = DBContractOne.GetByKey<Measurement>(docId, "Medição");

            if (measurement.StatusEnum != MeasurementStatusEnum.PendingApproved)
                throw new Exception("Medição não pode ser enviada para correção, somente medições pendentes de aprovação podem ser enviadas para correção.");

            measurement.CorrectionRequest();
            AddHist("O documento foi atualizado para pendente de correção", docId);
            measurement.Update();

            new Contract().UpdateMeasurmentTotal(measurement.ContractId);

        }

        public void SetLineToCancel(int docId, int docLineId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns with no change and no history when the measurement is already pending approval.
        /// Otherwise DeduceIfPendingCorrection and then SetPendingOrPreliminaryInvoice run before
        /// the save. Update-type user validations then run against the saved record, and a history
        /// entry is added.
        /// </summary>
        public void SetDocToInApproving(int docId, string userName)
        {
            var measurement = DBContractOne.GetByKey<Measurement>(docId, "Medição");

            if (measurement.StatusEnum == MeasurementStatusEnum.PendingApproved) return;

            measurement.DeduceIfPendingCorrection();
            measurement.SetPendingOrPreliminaryInvoice();
            measurement.Update();

            UserValidationService.ExecuteValidation(ValidationPlaceEnum.Measurement, measurement.Id, UserValidation.TransactionType.Update);
            AddHist("A medição foi atualizada para pendente de aprovação", docId);
        }

        public void SetDocToDisaproved(int docBaseId, string userName, string comments)
        {
            var measurement = DBContractOne.GetByKey<Measurement>(docBaseId, "Medição");

            // A measurement that is not pending approval throws before any field changes.
            if (measurement.StatusEnum != MeasurementStatusEnum.PendingApproved)
                throw new Exception("Medição não pode ser reprovada, somente medições pendentes de aprovação podem ser reprovadas.");

            measurement.Disapprove();
            measurement.SetApprovalByContractPlus();
            measurement.Update();

            // The contract total is refreshed after the disapproved measurement is saved. A null
            // comments falls back to a fixed history text.
            new Contract().UpdateMeasurmentTotal(measurement.ContractId);
            AddHist(comments ?? "A medição foi atualizada para reprovada", docBaseId);
        }

        public void SetDocToPartialApproved(int docBaseId, string userName, string comments)
        {
            throw new NotImplementedException();
        }

        public void SetDocToApproved(int docBaseId, string userName, string comments, string accountMeasurement = "")
        {
            using (var trans = new ConnTrans())
            {
                try
                {
                    ApproveMeasurement(docBaseId);
                    // Add-type user validations run after ApproveMeasurement has saved the
                    // measurement and still inside the transaction. Any exception they raise
                    // reaches the catch and rolls back the approval.
                    UserValidationService.ExecuteValidation(ValidationPlaceEnum.Measurement, docBaseId, UserValidation.TransactionType.Add);
                    AddHist(comments ?? "A medição foi atualizada para aprovada", docBaseId);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                
                    // A failure from approval, validation or history rolls back and is rethrown to
                    // the caller.
                    trans.RollBack();
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Writes a measurement history entry with the Approval source. lineId keeps its default of
        /// 0 because each caller here passes only the message and the measurement id.
        /// </summary>
        private void AddHist(string message, int docBaseId, int lineId = 0) =>
            MeasurementHist.Add(HistSourceEnum.Approval, message, docBaseId, lineId);

        public void CorrectionDoc(int lines, string pUserName, string pComment)
        {
            throw new NotImplementedException();
        }

        public void ReopenDocumment(int pDocId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Does nothing when the GeneratePurchaseOrderWhenAprovingMsr setting is off or the
        /// contract IsConstumerContract. Otherwise it builds SAPbobsCOM documents through
        /// MeasurementPurchaseOrderService and adds them. The returned id goes into
        /// measurement.PurchaseOrderId, which stays only in memory until ApproveMeasurement calls
        /// Update.
        /// </summary>
        private void CreatePurchaseOrder(Measurement measurement)
        {
            Setting setting = Setting.GetSetting();

            if (!setting.GeneratePurchaseOrderWhenAprovingMsr) return;

            var dimensionService = new DimensionService();
            var contract = new ContractQuery().GetContractById(measurement.ContractId);

            if (contract.IsConstumerContract()) return;

            var measurementPurchaseOrderService = new MeasurementPurchaseOrderService(measurement.GetSboCompany(), measurement);

            SAPbobsCOM.Documents documents = measurementPurchaseOrderService.CreatePurchaseOrder(contract, dimensionService, setting);
            measurement.PurchaseOrderId = measurementPurchaseOrderService.AddPurchaseOrder(documents, measurement);
        }

        /// <summary>
        /// Whether an entry is actually created is decided inside GenerateAccountingEntryIfNeed.
        /// </summary>
        private void CreateAccountingEntry(Measurement measurement)
        {
            Contracts.Measurements.Services.IMeasurementAccountingEntryService measurementAccountingEntry = new Contracts.Measurements.Services.MeasurementAccountingEntryService();
            measurementAccountingEntry.GenerateAccountingEntryIfNeed(measurement);
        }
        /// <summary>
        /// The order matters. The status check, ValidIfHasLines, CheckIfNeedDocument and SetApprove
        /// all come before the accounting entry and purchase order, so a measurement that fails
        /// those checks creates neither. Update comes last, so values set along the way, such as
        /// PurchaseOrderId, are saved together with the approval.
        /// </summary>
        private void ApproveMeasurement(int docId)
        {
            var measurement = DBContractOne.GetByKey<Measurement>(docId, "Medição");

            if (!MeasurementStatusEnum.PendingApproved.Equals(measurement.StatusEnum))
                throw new Exception("Medição não pode ser aprovada, somente medições pendentes de aprovação podem ser aprovadas.");

            measurement.ValidIfHasLines();
            measurement.CheckIfNeedDocument(null);
            measurement.SetApprove();
            measurement.SetApprovalByContractPlus();

            CreateAccountingEntry(measurement);
            CreatePurchaseOrder(measurement);

            measurement.Update();
        }
    }
}
