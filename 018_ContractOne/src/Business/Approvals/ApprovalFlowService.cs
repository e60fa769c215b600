/*
 * Carries out approval decisions for several kinds of documents and reads approval flow data.
 * Approve, Disaprove and Correction stamp missing update times, split the incoming lines by their
 * PlaceEnum, and hand each non-empty group to the service for that place. Once those calls return,
 * the first failure message is raised as an Exception. Request-purchase lines take a separate
 * path: the model's lines are mapped to Document objects and sent to the document approval service
 * together with the caller's password. AddFlow builds and stores a new flow from a level, its
 * range and its pattern, and the remaining methods pass filters and counts through to the flow and
 * user repositories.
 */
using ContractOne.Business.Approvals.ApprovalFlowServices;
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Business_Approvals.ApprovalFlowServices;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Sbo.Documents;
using System.Globalization;


using ContractOne.Domain.Approvals.ApprovalFlowModels;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Extensions;
using ContractOne.Web.Models.Approvals;

namespace ContractOne.Business.Approvals
{
    /// <summary>
    /// Keeps no state of its own besides the injected collaborators, so each call works only on the
    /// model or ids it is given and on what the repositories return.
    /// </summary>
    public class ApprovalFlowService : IApprovalFlowService
    {
        /// <summary>
        /// Repositories for patterns, flows, levels and ranges. AddFlow walks from level to range
        /// to pattern through them, and the query and count methods read the flow repository.
        /// </summary>
        private readonly IApprovalPatternRepository _approvalPatternRepository;
        private readonly IApprovalFlowRepository _approvalFlowRepository;
        private readonly IApprovalLevelRepository _approvalLevelRepository;
        private readonly IApprovalRangeRepository _approvalRangeRepository;
        /// <summary>
        /// Handles request-purchase documents. Unlike the per-place services, it takes Document
        /// objects and a password rather than ApprovalFlow lines.
        /// </summary>
        private readonly IApprovalDocumentService _approvalDocumentService;


        /// <summary>
        /// Per-place services, one for each place that Approve, Disaprove or Correction dispatch as
        /// ApprovalFlow lines. Each returns a DocumentApprovalException&lt;ApprovalFlow&gt; that
        /// the caller inspects through ContainErros and Fails.
        /// </summary>
        private readonly IApprovalFlowMeasurementService _approvalFlowMeasurementService;
        private readonly IApprovalFlowContractService _approvalFlowContractService;
        private readonly IApprovalFlowAdditiveService _approvalFlowAdditiveService;
        private readonly IApprovalFlowContractDownPaymentService _approvalFlowContractDownPaymentService;
        private readonly IApprovalFlowDisagreementContractService _approvalFlowDisagreementContractService;
        private readonly IApprovalFlowContractGuaranteePaymentService _approvalFlowContractGuaranteePaymentService;

        /// <summary>
        /// Supplies the Approvers of each flow in GetapprovalFlowHistory, looked up by the flow's
        /// SequenceId.
        /// </summary>
        private readonly IApprovalUserRepository _approvalUserRepository;
        private readonly IApprovalFlowMeasurementDocumentService _approvalFlowMeasurementDocumentService;
        private readonly IApprovalFlowContractModificationService _approvalFlowContractModificationService;

        /// <summary>
        /// Stores each collaborator as given. Nothing is checked for null here, so a missing
        /// dependency shows up only when the method that uses it runs.
        /// </summary>
        public ApprovalFlowService(
            IApprovalPatternRepository approvalPatternRepository,
            IApprovalFlowRepository approvalFlowRepository,
            IApprovalLevelRepository approvalLevelRepository,
            IApprovalRangeRepository approvalRangeRepository,
            IApprovalFlowMeasurementService approvalFlowMeasurementService,
            IApprovalFlowContractService approvalFlowContractService,
            IApprovalFlowAdditiveService approvalFlowAdditiveService,
            IApprovalFlowContractDownPaymentService approvalFlowContractDownPaymentService,
            IApprovalFlowDisagreementContractService approvalFlowDisagreementContractService,
            IApprovalDocumentService approvalDocumentService,
            IApprovalFlowContractGuaranteePaymentService approvalFlowContractGuaranteePaymentService,
            IApprovalUserRepository approvalUserRepository,
            IApprovalFlowMeasurementDocumentService approvalFlowMeasurementDocumentService,
            IApprovalFlowContractModificationService approvalFlowContractModificationService)
        {
            _approvalPatternRepository = approvalPatternRepository;
            _approvalFlowRepository = approvalFlowRepository;
            _approvalLevelRepository = approvalLevelRepository;
            _approvalRangeRepository = approvalRangeRepository;
            _approvalFlowMeasurementService = approvalFlowMeasurementService;
            _approvalFlowContractService = approvalFlowContractService;
            _approvalFlowAdditiveService = approvalFlowAdditiveService;
            _approvalFlowContractDownPaymentService = approvalFlowContractDownPaymentService;
            _approvalFlowDisagreementContractService = approvalFlowDisagreementContractService;
            _approvalDocumentService = approvalDocumentService;
            _approvalFlowContractGuaranteePaymentService = approvalFlowContractGuaranteePaymentService;
            _approvalUserRepository = approvalUserRepository;
            _approvalFlowMeasurementDocumentService = approvalFlowMeasurementDocumentService;
            _approvalFlowContractModificationService = approvalFlowContractModificationService;
        }

        /// <summary>
        /// Gives every line an update time before dispatch. A line whose DateUpdate is still
        /// default(DateTime) gets the current local time, and a line that already carries a value
        /// keeps it unchanged. Approve, Disaprove and Correction each call this first.
        /// </summary>
        private void fill(ApproveModel approveModel)
        {
            foreach (var approvalFlow in approveModel.Lines)
            {
                approvalFlow.DateUpdate = approvalFlow.DateUpdate == default ? DateTime.Now : approvalFlow.DateUpdate;
            };
        }

        /// <summary>
        /// Dispatch order is fixed: measurement, measurement documents, contract, additive, down
        /// payment, disagreement, guarantee payment, contract modification, then request purchase.
        /// A group with no lines is skipped. Errors are checked only after all calls have returned,
        /// so a failure reported by one group does not stop the later groups from being processed.
        /// </summary>
        public void Approve(ApproveModel approvalModel)
        {

            // Var inicial tambem com o valor que volta da engine
            DocumentApprovalException<ApprovalFlow> sboresponseMeasurement = new DocumentApprovalException<ApprovalFlow>();
            // Both results start as fresh instances, so the checks at the end always have an
            // object to test, even when no line belongs to that side.
            DocumentApprovalException<Document> sboresponseRequestPurchase = new DocumentApprovalException<Document>();

            // Stamping runs on the whole model before partitioning, so request-purchase lines are
            // stamped as well.
            fill(approvalModel);

            // Each filter tests a single PlaceEnum value, so a line falls into at most one of
            // these lists.
            List<ApprovalFlow> approvalFlowsMeasurement = approvalModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.Measurement).ToList();
            List<ApprovalFlow> approvalFlowsMeasurementDocuments = approvalModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.MeasurementDocuments).ToList();
            List<ApprovalFlow> approvalFlowsContract = approvalModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.Contract).ToList();
            List<ApprovalFlow> approvalFlowsAdditive = approvalModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.ContractAdditive).ToList();

            List<ApprovalFlow> approvalFlowRequestPurchase = approvalModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.RequestPurchase).ToList();
            var approvalFlowQuotation = approvalModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.Quotation).ToList();
            List<ApprovalFlow> approvalFlowContractDownPayment = approvalModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.DownPayment).ToList();

            List<ApprovalFlow> approvalFlowsDisagreementContract = approvalModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.DisagreementContract).ToList();

            List<ApprovalFlow> approvalFlowsContractGuaranteePayment = approvalModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.GuaranteePayment).ToList();
            List<ApprovalFlow> approvalFlowsContractModification = approvalModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.ContractModification).ToList();

            // Aprovação da medição
            if (approvalFlowsMeasurement.Count() > 0)
            {
                // Every per-place call assigns to the same variable. The error check after the
                // calls therefore inspects the result of the last group dispatched: with both
                // contract and down payment lines present, the down payment result is the one
                // tested.
                sboresponseMeasurement = _approvalFlowMeasurementService.Approve(approvalFlowsMeasurement, approvalModel.UserName, approvalModel.Comment);
            }



            // Aprovação da medição Documentos 
            if (approvalFlowsMeasurementDocuments.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowMeasurementDocumentService.Approve(approvalFlowsMeasurementDocuments,
                approvalModel.UserName, approvalModel.Comment);
            }
            // Aprovação do Contrato     
            if (approvalFlowsContract.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowContractService.Approve(approvalFlowsContract, approvalModel.UserName, approvalModel.Comment);
            }
            //Aprovação de TC
            if (approvalFlowsAdditive.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowAdditiveService.Approve(approvalFlowsAdditive, approvalModel.UserName, approvalModel.Comment);
            }
            // Aprovação de Adiantamento
            if (approvalFlowContractDownPayment.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowContractDownPaymentService.Approve(approvalFlowContractDownPayment, approvalModel.UserName, approvalModel.Comment);
            }
            // Aprovação de Adiamento Disagreement
            if (approvalFlowsDisagreementContract.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowDisagreementContractService.Approve(approvalFlowsDisagreementContract, approvalModel.UserName, approvalModel.Comment);
            }

            // Aprovação do guarantee payment
            if (approvalFlowsContractGuaranteePayment.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowContractGuaranteePaymentService.Approve(approvalFlowsContractGuaranteePayment, approvalModel.UserName, approvalModel.Comment);
            }


            // Aprovação do Contract Modification
            if (approvalFlowsContractModification.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowContractModificationService.Approve(approvalFlowsContractModification, approvalModel.UserName, approvalModel.Comment);
            }

            // Request purchases go to the document approval service instead of a per-place
            // service, and their result is kept in a separate variable.
            if (approvalFlowRequestPurchase.Count() > 0)
            {
                //Chamando metodo para set dos modelos para realizar o approve da sbo
                List<Document> pendingDocuments = SetApprovelModelToDocument(approvalModel);

                //Realizando approving no SBO
                sboresponseRequestPurchase = ApprovalRequestPurchase(approvalModel, pendingDocuments);
            }
            // Place-service failures are raised before request-purchase failures, so when both
            // sides failed only the place-service message reaches the caller. The message is taken
            // from the first entry in Fails, and the thrown type is a plain Exception.
            if (sboresponseMeasurement.ContainErros)
            {
                throw new Exception(sboresponseMeasurement.Fails.FirstOrDefault().Error.Message);
            }
            if (sboresponseRequestPurchase.ContainErros)
            {
                throw new Exception(sboresponseRequestPurchase.Fails.FirstOrDefault().Error.Message);
            }

        }
        /// <summary>
        /// Maps each line of the model, whatever its PlaceEnum, field by field onto a new Document.
        /// Output order follows Lines, with one Document per line, and an empty Lines yields an
        /// empty list.
        /// </summary>
        private List<Document> SetApprovelModelToDocument(ApproveModel approvalModel)
        {
            List<Document> pendingDocuments = new List<Document>();
            foreach (var line in approvalModel.Lines)
            {
                var sboapprovalmodel = new Document();
                sboapprovalmodel.DocEntry = line.DocEntry;
                sboapprovalmodel.CardName = line.CardName;
                sboapprovalmodel.DocTotal = line.DocTotal;
                sboapprovalmodel.Comments = line.Comments;
                sboapprovalmodel.BPLId = line.BPLId;
                sboapprovalmodel.BPLName = line.BPLName;
                // Canceled receives the line's StatusDescription, and draftKey below receives
                // WddCode, the same value that WddCode itself gets.
                sboapprovalmodel.Canceled = line.StatusDescription;
                sboapprovalmodel.CardCode = line.CardCode;
                sboapprovalmodel.CreateDate = line.CreateDate;
                sboapprovalmodel.DateAdd = line.DateAdd;
                sboapprovalmodel.DocDueDate = line.DocDueDate;
                sboapprovalmodel.DocNum = line.DocNum;
                sboapprovalmodel.DocType = line.DocType;
                sboapprovalmodel.DocTypeObject = line.DocTypeObject;
                sboapprovalmodel.ObjType = line.ObjType;
                sboapprovalmodel.PrjCode = line.PrjCode;
                sboapprovalmodel.PrjName = line.PrjName;
                sboapprovalmodel.ReqName = line.ReqName;
                sboapprovalmodel.Requester = line.Requester;
                sboapprovalmodel.StepCode = line.StepCode;
                sboapprovalmodel.StepName = line.StepName;
                sboapprovalmodel.WddCode = line.WddCode;
                sboapprovalmodel.WstCode = line.WstCode;
                sboapprovalmodel.IsDraft = line.isDraft.IsIntToBool();
                sboapprovalmodel.draftKey = line.WddCode;
                pendingDocuments.Add(sboapprovalmodel);
            }

            return pendingDocuments;


        }

        /// <summary>
        /// Sends the mapped documents with the caller's user name and pass. No comment is sent on
        /// approval, unlike DisaproveRequestPurchase.
        /// </summary>
        private DocumentApprovalException<Document> ApprovalRequestPurchase(ApproveModel approvalModel, List<Document> pendingDocuments)
        {
            // Var para receber o retorno da engine de erro ou sucesso
            var response = _approvalDocumentService.Approve(pendingDocuments, approvalModel.UserName, approvalModel.pass);

            return response;

        }

        /// <summary>
        /// Same call shape as ApprovalRequestPurchase, but it also forwards the model's Comment to
        /// Disapprove.
        /// </summary>
        private DocumentApprovalException<Document> DisaproveRequestPurchase(ApproveModel approvalModel, List<Document> pendingDocuments)
        {
            // Var para receber o retorno da engine de erro ou sucesso
            var response = _approvalDocumentService.Disapprove(pendingDocuments, approvalModel.UserName, approvalModel.pass, approvalModel.Comment);

            return response;

        }




        /// <summary>
        /// Mirrors Approve with the Disaprove method of each per-place service. It uses the same
        /// stamping, the same groups in the same order, the same shared result variable that each
        /// call replaces, and the same error checks at the end.
        /// </summary>
        public void Disaprove(ApproveModel disaproveModel)
        {
            DocumentApprovalException<ApprovalFlow> sboresponseMeasurement = new DocumentApprovalException<ApprovalFlow>();
            DocumentApprovalException<Document> sboresponseRequestPurchase = new DocumentApprovalException<Document>();

            fill(disaproveModel);

            List<ApprovalFlow> disaprovalFlowsMeasurement = disaproveModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.Measurement).ToList();

            List<ApprovalFlow> disaprovalFlowsMeasurementDocuments = disaproveModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.MeasurementDocuments).ToList();

            List<ApprovalFlow> disaprovalFlowsContract = disaproveModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.Contract).ToList();
            List<ApprovalFlow> disaproveFlowsAdditive = disaproveModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.ContractAdditive).ToList();
            List<ApprovalFlow> disaproveFlowRequestPurchase = disaproveModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.RequestPurchase).ToList();
            var disaprovalFlowQuotation = disaproveModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.Quotation).ToList();
            List<ApprovalFlow> disaprovalFlowContractDownPayment = disaproveModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.DownPayment).ToList();
            List<ApprovalFlow> disaprovalFlowsDisagreementContract = disaproveModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.DisagreementContract).ToList();
            List<ApprovalFlow> disaprovalFlowsContractGuaranteePayment = disaproveModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.GuaranteePayment).ToList();
            // Despite its approval-prefixed name, this list holds the contract-modification lines
            // of the disapproval model.
            List<ApprovalFlow> approvalFlowsContractModification = disaproveModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.ContractModification).ToList();

            if (disaprovalFlowsMeasurement.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowMeasurementService.Disaprove(disaprovalFlowsMeasurement, disaproveModel.UserName, disaproveModel.Comment);


            }

            if (disaprovalFlowsMeasurementDocuments.Count() > 0)
            {

                sboresponseMeasurement = _approvalFlowMeasurementDocumentService.Disaprove(disaprovalFlowsMeasurementDocuments, disaproveModel.UserName, disaproveModel.Comment);

            }

            if (disaprovalFlowsContract.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowContractService.Disaprove(disaprovalFlowsContract, disaproveModel.UserName, disaproveModel.Comment);
            }
            if (disaproveFlowsAdditive.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowAdditiveService.Disaprove(disaproveFlowsAdditive, disaproveModel.UserName, disaproveModel.Comment);
            }

            if (disaprovalFlowContractDownPayment.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowContractDownPaymentService.Disaprove(disaprovalFlowContractDownPayment, disaproveModel.UserName, disaproveModel.Comment);
            }

            if (disaprovalFlowsDisagreementContract.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowDisagreementContractService.Disaprove(disaprovalFlowsDisagreementContract, disaproveModel.UserName, disaproveModel.Comment);
            }

            if (disaprovalFlowsContractGuaranteePayment.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowContractGuaranteePaymentService.Disaprove(disaprovalFlowsContractGuaranteePayment, disaproveModel.UserName, disaproveModel.Comment);
            }
            if (approvalFlowsContractModification.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowContractModificationService.Disaprove(approvalFlowsContractModification, disaproveModel.UserName, disaproveModel.Comment);
            }
            // Request-purchase lines are refused through DisaproveRequestPurchase, which carries
            // the comment along with the user name and pass.
            if (disaproveFlowRequestPurchase.Count() > 0)
            {
                //Chamando metodo para set dos modelos para realizar o disapprove da sbo
                List<Document> pendingDocuments = SetApprovelModelToDocument(disaproveModel);

                //Realizando disapproving no SBO
                sboresponseRequestPurchase = DisaproveRequestPurchase(disaproveModel, pendingDocuments);

            }


            // As in Approve, the place-service failure is thrown first and hides any
            // request-purchase failure.
            if (sboresponseMeasurement.ContainErros)
            {
                throw new Exception(sboresponseMeasurement.Fails.FirstOrDefault().Error.Message);
            }
            if (sboresponseRequestPurchase.ContainErros)
            {
                throw new Exception(sboresponseRequestPurchase.Fails.FirstOrDefault().Error.Message);
            }

        }

        /// <summary>
        /// Sends measurement, contract, additive and disagreement lines to each service's
        /// Correction method with the user name and comment. Lines of any other place are not sent
        /// to any service, and the error check at the end covers the place-service result.
        /// </summary>
        public void Correction(ApproveModel correctionModel)
        {
            DocumentApprovalException<ApprovalFlow> sboresponseMeasurement = new DocumentApprovalException<ApprovalFlow>();
            DocumentApprovalException<Document> sboresponseRequestPurchase = new DocumentApprovalException<Document>();

            fill(correctionModel);

            List<ApprovalFlow> correctionFlowsMeasurement = correctionModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.Measurement).ToList();
            List<ApprovalFlow> correctionFlowsContract = correctionModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.Contract).ToList();
            List<ApprovalFlow> correctionFlowsAdditive = correctionModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.ContractAdditive).ToList();
            List<ApprovalFlow> correctionFlowsRequestPurchase = correctionModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.RequestPurchase).ToList();
            var correctionFlowsQuotation = correctionModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.Quotation).ToList();
            List<ApprovalFlow> correctionFlowsDisagreementContract = correctionModel.Lines
                .Where(flow => flow.PlaceEnum == ApprovalPlaceEnum.DisagreementContract).ToList();

            if (correctionFlowsMeasurement.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowMeasurementService.Correction(correctionFlowsMeasurement,
                    correctionModel.UserName, correctionModel.Comment);
            }
            if (correctionFlowsContract.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowContractService.Correction(correctionFlowsContract,
                    correctionModel.UserName, correctionModel.Comment);
            }
            if (correctionFlowsAdditive.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowAdditiveService.Correction(correctionFlowsAdditive,
                    correctionModel.UserName, correctionModel.Comment);
            }
            if (correctionFlowsDisagreementContract.Count() > 0)
            {
                sboresponseMeasurement = _approvalFlowDisagreementContractService.Correction(correctionFlowsDisagreementContract
                    , correctionModel.UserName, correctionModel.Comment);
            }
            // Tests the last correction result that was assigned and raises its first failure
            // message as an Exception.
            if (sboresponseMeasurement.ContainErros)
            {
                throw new Exception(sboresponseMeasurement.Fails.FirstOrDefault().Error.Message);
            }
        }

        /// <summary>
        /// Only approvalLevel.Id is read from the argument. The level is reloaded from the
        /// repository, so a partly filled level object still works as long as its Id exists.
        /// </summary>
        public void AddFlow(ApprovalLevel approvalLevel, DocumentPurchaseLine documentPurchaseLine, ApprovalFlowStatusEnum approvalFlowStatusEnum, string reason, string userApproval)
        {
            var approvalFlowModel = new ApprovalFlowConstructorModel();

            approvalFlowModel.approvalLevel = _approvalLevelRepository.GetById(approvalLevel.Id);

            // An unknown level id stops here with the InvalidSeqCode message, before anything is
            // built or saved.
            if (approvalFlowModel.approvalLevel == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.InvalidSeqCode));
            }

            approvalFlowModel.approvalRange = _approvalRangeRepository.GetById(approvalFlowModel.approvalLevel.RangeId);
            // PatternId is nullable, and .Value throws InvalidOperationException when it holds no
            // value. A range without a pattern therefore makes AddFlow fail before the flow is
            // saved.
            approvalFlowModel.approvalPattern = _approvalPatternRepository.GetById(approvalFlowModel.approvalRange.PatternId.Value);
            approvalFlowModel.documentPurchaseLine = documentPurchaseLine;
            approvalFlowModel.approvalFlowStatusEnum = approvalFlowStatusEnum;
            approvalFlowModel.reason = reason;
            approvalFlowModel.userApproval = userApproval;

            // The ApprovalFlow constructor takes everything from the assembled model, including
            // the freshly loaded level, range and pattern rather than the caller's level object.
            var approvalFlow = new ApprovalFlow(approvalFlowModel);

            // Runs only after every lookup and the constructor have succeeded, so a failure above
            // leaves no new flow added.
            _approvalFlowRepository.Add(approvalFlow);
        }

        /// <summary>
        /// Pass-through read of every stored flow.
        /// </summary>
        public List<ApprovalFlow> GetAll()
        {
            return _approvalFlowRepository.getAll();
        }

        public ApprovalFlow GetByDocApprovalPlaceEnum(int docId, ApprovalPlaceEnum placeId)
        {
            return _approvalFlowRepository.GetByDocApprovalPlaceEnum(docId, placeId);
        }

        /// <summary>
        /// This and the count methods below forward their arguments unchanged to the matching
        /// repository query. GetMeasurementsDocumentsCount maps onto GetMeasurementDocumentCount.
        /// </summary>
        public int GetContractsCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName)
        {
            return _approvalFlowRepository.GetContractsCount(approvalFlowStatusEnum, userName);
        }

        public int GetDownPaymentsCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName)
        {
            return _approvalFlowRepository.GetDownPaymentsCount(approvalFlowStatusEnum, userName);
        }

        public int GetMeasurementsCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName)
        {
            return _approvalFlowRepository.GetMeasurementsCount(approvalFlowStatusEnum, userName);
        }
        public int GetMeasurementsDocumentsCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName)
        {
            return _approvalFlowRepository.GetMeasurementDocumentCount(approvalFlowStatusEnum, userName);
        }
        public int GetGuaranteePaymentsCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName)
        {
            return _approvalFlowRepository.GetGuaranteePaymentsCount(approvalFlowStatusEnum, userName);
        }

        public int GetContractsAdditivesCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName)
        {
            return _approvalFlowRepository.GetContractsAdditivesCount(approvalFlowStatusEnum, userName);
        }

        public int GetDisagreementContractsCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName)
        {
            return _approvalFlowRepository.GetDisagreementContractsCount(approvalFlowStatusEnum, userName);
        }

        /// <summary>
        /// Request-purchase counts depend only on the user id and take no status. GetDocumentCount
        /// below takes the id, status and user name together.
        /// </summary>
        public int GetRequestPurchasesCount(int userId)
        {
            return _approvalFlowRepository.GetRequestPurchasesCount(userId);
        }
        public int GetDocumentCount(int userId, ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName)
        {
            return _approvalFlowRepository.GetDocumentCount(userId, approvalFlowStatusEnum, userName);
        }
        public int GetContractModificationCount(ApprovalFlowStatusEnum approvalFlowStatusEnum, string userName)
        {
            return _approvalFlowRepository.GetContractModificationCount(approvalFlowStatusEnum, userName);
        }

        /// <summary>
        /// Picks one repository filter by place. The conditions are independent ifs on a single
        /// enum value, so at most one matches. A place with no branch here, such as Quotation,
        /// returns the empty list created first. The status is converted with To&lt;int&gt;()
        /// before it is passed.
        /// </summary>
        public List<ApprovalFlow> GetAllApprovalFlow(ApprovalFlowStatusEnum approvalFlowStatusEnum, ApprovalPlaceEnum approvalPlaceEnum,
        int userId, string userName)
        {
            var AprovalFlow = new List<ApprovalFlow>();

            if (approvalPlaceEnum == ApprovalPlaceEnum.Contract)
            {
                // Contract is the only filter that receives both the user name and the user id.
                AprovalFlow = _approvalFlowRepository.GetFilterToContract(approvalFlowStatusEnum.To<int>(), userName, userId);
            }

            // This filter and the status-based ones below receive the status and user name but not
            // the user id.
            if (approvalPlaceEnum == ApprovalPlaceEnum.DownPayment)
            {
                AprovalFlow = _approvalFlowRepository.GetFilterToDownPayment(approvalFlowStatusEnum.To<int>(), userName);
            }

            if (approvalPlaceEnum == ApprovalPlaceEnum.Measurement)
            {
                AprovalFlow = _approvalFlowRepository.GetFilterToMeasurement(approvalFlowStatusEnum.To<int>(), userName);
            }

            if (approvalPlaceEnum == ApprovalPlaceEnum.GuaranteePayment)
            {
                AprovalFlow = _approvalFlowRepository.GetFilterToGuaranteePayment(approvalFlowStatusEnum.To<int>(), userName);
            }

            if (approvalPlaceEnum == ApprovalPlaceEnum.ContractAdditive)
            {
                AprovalFlow = _approvalFlowRepository.GetFilterToAdditives(approvalFlowStatusEnum.To<int>(), userName);
            }

            if (approvalPlaceEnum == ApprovalPlaceEnum.RequestPurchase)
            {
                // Request purchases are filtered by user id alone; the status argument is not used
                // for this place.
                AprovalFlow = _approvalFlowRepository.GetFilterToRequestPurchase(userId);
            }

            if (approvalPlaceEnum == ApprovalPlaceEnum.DisagreementContract)
            {
                AprovalFlow = _approvalFlowRepository.GetFilterToDisagreementContract(approvalFlowStatusEnum.To<int>(), userName);
            }
            if (approvalPlaceEnum == ApprovalPlaceEnum.MeasurementDocuments)
            {
                AprovalFlow = _approvalFlowRepository.GetFilterToMeasurementDocuments(approvalFlowStatusEnum.To<int>(), userName);
            }
            if (approvalPlaceEnum == ApprovalPlaceEnum.ContractModification)
            {
                AprovalFlow = _approvalFlowRepository.GetFilterToContractModification(approvalFlowStatusEnum.To<int>(), userName);
            }
            return AprovalFlow;

        }
        /// <summary>
        /// The expression tree is forwarded unchanged, so the repository receives the predicate as
        /// data it can inspect rather than as a compiled delegate.
        /// </summary>
        public int CountBy(System.Linq.Expressions.Expression<System.Func<ApprovalFlow, bool>> filters)
        {
            return _approvalFlowRepository.CountBy(filters);
        }

        /// <summary>
        /// Loads the flows for one document and place, attaches the approvers of each flow, and
        /// truncates their update times to the date before returning the same list.
        /// </summary>
        public List<ApprovalFlow> GetapprovalFlowHistory(int docId, ApprovalPlaceEnum placeEnum)
        {

            //guarda as linhas de contrato a partir do id do contrato e o tipo de documento
            List<ApprovalFlow> aprovalFlowInDataBase = _approvalFlowRepository.GetByParams(docId, placeEnum);

            aprovalFlowInDataBase.ForEach(level =>
            {
                // Approvers are looked up with the flow's SequenceId passed as the level id. The
                // lookup runs once per flow, so a history of five flows makes five repository
                // calls.
                level.Approvers = _approvalUserRepository.GetByLevelId(level.SequenceId);
            }
            );

            //Formata a data 
            FormatDate(aprovalFlowInDataBase);

            return aprovalFlowInDataBase;


        }

        /// <summary>
        /// Drops the time of day from each DateUpdate by writing it as yyyy-MM-dd and parsing that
        /// text back with the invariant culture. For example, 14:27 on a given day becomes 00:00 of
        /// that same day. The list is changed in place and nothing is returned.
        /// </summary>
        private void FormatDate(List<ApprovalFlow> aprovalFlowInDataBase)
        {
            foreach (var aprovalFlow in aprovalFlowInDataBase)
            {
                // An unset DateUpdate (default) is left as it is.
                if (aprovalFlow.DateUpdate != default)
                {
                    // ParseExact with no DateTimeStyles yields a value of kind Unspecified, so any
                    // Local or Utc kind the stored value had is not kept.
                    aprovalFlow.DateUpdate = DateTime.ParseExact(aprovalFlow.DateUpdate.ToString(@"yyyy-MM-dd"), "yyyy-MM-dd",
                   CultureInfo.InvariantCulture
                   );
                }

            }
        }

    }
}
