/*
 * Coordinates guarantee payment operations over a repository, an SBO DI service and a
 * classification service. Reads pass straight to the repository. Add, update and provisioning
 * first check the current user's classification access for the contract, then call the payment's
 * own method. `Cancel` runs inside a `TransManager` scope and a connection transaction. When the
 * payment is provisioned, it also cancels the approval sequences and the SBO purchase invoice
 * before marking the payment canceled and saving it.
 */
using System.Collections.Generic;
using ContractOne.DI.Contracts.ContractGuaranteePayments;
using Obberel.DI;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Contracts.Services;
using Conn = Obberel.DI.Connection;
using ContractOne.DI.Settings.ClassificationsUsers;
using DocumentObjectsType = Obberel.DI.B1.Documents.eDocumentObjectType;
using SboObjectsType = SAPbobsCOM.BoObjectTypes;

namespace ContractOne.DI.Contracts
{
    public class ContractGuaranteePaymentService : IContractGuaranteePaymentService
    {
        private readonly IContractGuaranteePaymentRepository _contractGuaranteePaymentRepository;
        private readonly ISboDiService _sboDiService;
        private readonly IClassificationService _classificationService;

        public ContractGuaranteePaymentService(
            IContractGuaranteePaymentRepository contractGuaranteePaymentRepository,
            ISboDiService sboDiService,
            IClassificationService classificationService)
        {
            _contractGuaranteePaymentRepository = contractGuaranteePaymentRepository;
            _sboDiService = sboDiService;
            _classificationService = classificationService;
        }

        public ContractGuaranteePayment GetGuaranteePayment(int id)
            => _contractGuaranteePaymentRepository.GetGuaranteePayment(id);

        public List<ContractGuaranteePaymentApprovalSequence> GetGuaranteePaymentApprovalSeqs(int guaranteePaymentId)
            => _contractGuaranteePaymentRepository.GetGuaranteePaymentApprovalSeqs(guaranteePaymentId);

        public void AddGuaranteePayment(ContractGuaranteePayment guaranteePayment)
        {
            ValidClassificationUser(guaranteePayment.ContractId);
            guaranteePayment.GuaranteeProvisioning();
        }

        public void UpdateGuaranteePayment(ContractGuaranteePayment guaranteePayment)
        {
            ValidClassificationUser(guaranteePayment.ContractId);
            guaranteePayment.Update();
        }

        public void PaymentProvisioning(ContractGuaranteePayment guaranteePayment)
        {
            ValidClassificationUser(guaranteePayment.ContractId);
            guaranteePayment.PaymentProvisioning();
        }

        public void Cancel(ContractGuaranteePayment guaranteePayment)
        {
            // Loaded before either transaction opens, so the read happens outside the scope.
            var approvalSeqs = GetGuaranteePaymentApprovalSeqs(guaranteePayment.Id);

            using (TransManager scope = TransManager.GetTrans("default", true))
            {
                using (Factory.ConnTrans t = new Factory.ConnTrans())
                {
                    // An unprovisioned payment skips approval and SBO cancellation and is only
                    // marked canceled and saved.
                    if (guaranteePayment.IsProvisioned())
                    {
                        foreach (var approvalSeq in approvalSeqs)
                            approvalSeq.Cancel();

                        _sboDiService.CancelInvoice(SboObjectsType.oPurchaseInvoices, DocumentObjectsType.DownPayment, guaranteePayment.DocEntry, false);
                    }

                    guaranteePayment.SetCanceled();
                    // Routes through `UpdateGuaranteePayment`, so the classification check runs
                    // here inside the transaction; if it or the update throws, neither `Commit`
                    // nor `Complete` is reached.
                    UpdateGuaranteePayment(guaranteePayment);

                    // The connection transaction commits first, and the outer scope completes only
                    // after the inner `using` has closed.
                    t.Commit();
                }

                scope.Complete();
            }
        }

        /// <summary>
        /// Validation is skipped entirely unless the restriction flag for guarantees is set; when
        /// set, the contract's classification is checked against the connection's user name with
        /// the "retenção" label.
        /// </summary>
        public void ValidClassificationUser(int contractId)
        {
            ClassificationUserRestrictAccess classificationUser = _classificationService.GetClassificationUserRestrictAccess();
            if (classificationUser.RestrictGuaranteeByClassification)
            {
                int classificationId = _classificationService.GetClassificationIdByContractId(contractId);
                _classificationService.ValidateClassificationUser(
                    classificationId,
                    Conn.Instance.ConnectionParameter.UserName,
                    "retenção");
            }
        }
    }
}
