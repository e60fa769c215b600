/*
 * Decides, when a document is sent for approval, whether it is approved, rejected or routed
 * through approval levels, using the effective approval pattern for the document's place. A
 * missing pattern becomes an in-memory automatic one; otherwise the pattern is loaded with its
 * ranges, levels and approvers. A range is then chosen either by evaluating per-range queries
 * against the document or by matching the document total against value bounds, and the range's
 * type settles the outcome. For NoPermitted ranges, one flow is stored per level: the first
 * pending and the rest waiting, which is the state the contract-modification service's Approve
 * later advances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Services.Approvals;
using ContractOne.Domain.Services.Approvals.Documents;
using ContractOne.Domain.Extensions;

namespace ContractOne.Domain.Business_Approvals.ApprovalFlowServices
{
    public class ApprovalFlowDocService : IApprovalFlowDocService
    {
        private readonly IApprovalPatternRepository _approvalPatternRepository;
        private readonly IApprovalRangeRepository _approvalRangeRepository;
        private readonly IApprovalLevelRepository _approvalLevelRepository;
        private readonly IApprovalUserRepository _approvalUserRepository;
        private readonly IApprovalFlowRepository _approvalFlowRepository;
        private readonly IApprovalRangeService _approvalRangeService;

        public ApprovalFlowDocService(IApprovalPatternRepository approvalPatternRepository, IApprovalRangeRepository approvalRangeRepository, IApprovalLevelRepository approvalLevelRepository,
            IApprovalUserRepository approvalUserRepository, IApprovalFlowRepository approvalFlowRepository, IApprovalRangeService approvalRangeService)
        {
            _approvalPatternRepository = approvalPatternRepository;
            _approvalRangeRepository = approvalRangeRepository;
            _approvalLevelRepository = approvalLevelRepository;
            _approvalUserRepository = approvalUserRepository;
            _approvalFlowRepository = approvalFlowRepository;
            _approvalRangeService = approvalRangeService;
        }

        /// <summary>
        /// The approvalService supplies everything specific to the document kind: company, place,
        /// total, quantity and the status setters. lineDoc is used only as the line id of the flows
        /// created for NoPermitted ranges.
        /// </summary>
        public void SendDocToApproval(int docBaseId, int lineDoc, string userName, ContractTypeEnum contractType, IApprovalService approvalService)
        {
            var companyId = approvalService.GetCompanyId(docBaseId);

            // The pattern is looked up by place only; companyId is used only to fill the synthetic
            // automatic pattern.
            var pattern = GetPatternOrSetAuto(companyId, approvalService.Place);

            if (pattern.IsAuto)
            {
                // A pattern that GetById finds by its Id gets the saved-model message; otherwise
                // the generic automatic-approval message is used.
                var messageManualOrAuto = _approvalPatternRepository.GetById(pattern.Id) != null ? MessageService.Message(MessageSystem.ApprovedDocBySavedModel) : MessageService.Message(MessageSystem.ApprovedDocAutomaticaly);
                approvalService.SetDocToApproved(docBaseId, userName, messageManualOrAuto);
                return;
            }

            ApprovalRange? approvalRange = null;

            if (pattern.HasQuery)
            {
                var message = MessageService.Message(MessageSystem.ApprovedDocByConsultation);
                // Only ranges for the given contract type are evaluated, in ascending Id order, so
                // the lowest-Id range whose query matches wins.
                var query = pattern.RangesWithLevels.Where(c => c.ContractTypeEnum == contractType).OrderBy(c => c.Id).ToList();
                if (query.Any())
                {
                    approvalRange = GetRangeByQuery(query, docBaseId);
                }
                else
                {
                    var eitherText = contractType == ContractTypeEnum.Provider ? MessageService.Message(MessageSystem.Supplier) : MessageService.Message(MessageSystem.Customer);
                    message = MessageService.Message(MessageSystem.AutomaticallyApprovedWithoutConsultation, eitherText);
                }

                // No selected range means the document is approved. The message is the
                // consultation one when ranges existed but none matched, or the supplier/customer
                // one when none were defined for the contract type.
                if (approvalRange == null)
                {
                    approvalService.SetDocToApproved(docBaseId, userName, message);
                    return;
                }
            }
            else
            {
                // Places with value ranges are matched on the document total. Other places must
                // have exactly one range, since Single throws when there are none or several.
                approvalRange = pattern.PlaceEnum.HaveRange() ? GetRangeByValue(pattern, approvalService.GetTotalForAprove(docBaseId)) : pattern.RangesWithLevels.Single();
            }
            
            // A range type other than these three leaves the document unchanged.
            if (approvalRange.ApprovalRangeTypeEnum == ApprovalRangeTypeEnum.Approve)
            {
                var message = MessageService.Message(MessageSystem.ApprovedDocByValues);
                approvalService.SetDocToApproved(docBaseId, userName, message);
            }
            else if (approvalRange.ApprovalRangeTypeEnum == ApprovalRangeTypeEnum.Disaprove)
            {
                var message = MessageService.Message(MessageSystem.ReprovedDocByValues);
                approvalService.SetDocToDisaproved(docBaseId, userName, message);
            }
            else if (approvalRange.ApprovalRangeTypeEnum == ApprovalRangeTypeEnum.NoPermitted)
            {
                // Only the first level created is marked pending. Levels are processed in the
                // order GetByRangeId returned them.
                var pending = true;
                // DateUpdate uses the local clock, unlike the server date stamped when flows are
                // later decided.
                var documentPurchaseLine = new DocumentPurchaseLine()
                {
                    RequestId = docBaseId,
                    Id = lineDoc,
                    DateUpdate = DateTime.Now,
                    Quantity = approvalService.GetQuanity(docBaseId)
                };

                foreach (var level in approvalRange.ApprovalLevels)
                {
                    var approvalStatusEnum = pending ? ApprovalFlowStatusEnum.Pending : ApprovalFlowStatusEnum.PengingSeq;
                    AddFlow(level, documentPurchaseLine, approvalStatusEnum, string.Empty, userName);
                    
                    // For supply places the document is set to in-approving once per level and
                    // again after the loop; other places get only the final call.
                    if (IsSuply(approvalService))
                    {
                        approvalService.SetDocToInApproving(docBaseId, userName);
                    }

                    pending = false;
                }

                // Runs even when the range has no levels, which leaves the document in approval
                // with no flows.
                approvalService.SetDocToInApproving(docBaseId, userName);
            }
        }

        /// <exception cref="System.Exception"> 
        /// Exception with System.Exception
        /// </exception>
        private ApprovalPattern GetPatternOrSetAuto(int companyId, ApprovalPlaceEnum placeEnum)
        {
            var pattern = _approvalPatternRepository.GetEffectivePattern(placeEnum.To<int>());
            if (pattern == null)
            {
                return new ApprovalPattern()
                {
                    CompanyId = companyId,
                    PlaceId = placeEnum.To<int>(),
                    IsAuto = true
                };

            }
            return GetPatternById(pattern.Id);
        }
        /// <exception cref="System.Exception"> 
        /// Exception with System.Exception
        /// </exception>
        private ApprovalPattern GetPatternById(int id)
        {
            var pattern = _approvalPatternRepository.GetById(id);

            // An unknown id throws an exception that carries no message.
            if (pattern == null)
            {
                throw new Exception();
            }

            // Loads the whole tree eagerly: one repository call for the ranges, one per range for
            // its levels, and one per level for its approvers.
            pattern.RangesWithLevels = _approvalRangeRepository.GetByPatternId(pattern.Id);
            pattern.RangesWithLevels.ForEach(range =>
            {
                range.ApprovalLevels = _approvalLevelRepository.GetByRangeId(range.Id);
                range.ApprovalLevels.ForEach(level =>
                {
                    level.Approvers = _approvalUserRepository.GetByLevelId(level.Id);
                });
            });


            return pattern;
        }

        /// <exception cref="System.Exception"> 
        /// Exception with System.Exception
        /// </exception>
        private ApprovalRange GetRangeByValue(ApprovalPattern pattern, decimal valueRange)
        {
            // Any range with AnyValue above zero is returned first, regardless of the total, so it
            // overrides every bounded range.
            var query = pattern.RangesWithLevels.FirstOrDefault(c => c.AnyValue > 0);

            if (query != null)
            {
                return query;
            }

            // Bounds are inclusive at both ends, and the first match in list order wins. With
            // ranges 0–1000 and 1000–5000, a total of 1000 falls in whichever of the two is listed
            // first.
            var range = pattern.RangesWithLevels.FirstOrDefault(c => (c.InitialValue <= valueRange) && (c.EndValue >= valueRange));
            if (range == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.NoValuesIn, valueRange.ToString()));
            }

            return range;
        }

        private void AddFlow(ApprovalLevel approvalLevel, DocumentPurchaseLine documentPurchaseLine, ApprovalFlowStatusEnum approvalFlowStatusEnum, string reason, string userApproval)
        {

            var approvalFlowConstructorModel = new Domain.Approvals.ApprovalFlowModels.ApprovalFlowConstructorModel();

            // The level is reloaded by id, so the flow is built from stored data rather than from
            // the level object passed in. An unknown id throws InvalidSeqCode.
            approvalFlowConstructorModel.approvalLevel = _approvalLevelRepository.GetById(approvalLevel.Id);
            if (approvalFlowConstructorModel.approvalLevel == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.InvalidSeqCode));
            }

            approvalFlowConstructorModel.approvalRange = _approvalRangeRepository.GetById(approvalFlowConstructorModel.approvalLevel.RangeId);
            // PatternId is nullable, and .Value throws InvalidOperationException when the range
            // has no pattern id.
            approvalFlowConstructorModel.approvalPattern = _approvalPatternRepository.GetById(approvalFlowConstructorModel.approvalRange.PatternId.Value);
            approvalFlowConstructorModel.documentPurchaseLine = documentPurchaseLine;
            approvalFlowConstructorModel.approvalFlowStatusEnum = approvalFlowStatusEnum;
            approvalFlowConstructorModel.reason = reason;
            // The caller passes the sending user and an empty reason, so each new flow starts with
            // the sender as userApproval.
            approvalFlowConstructorModel.userApproval = userApproval;

            var approvalFlow = new ApprovalFlow(approvalFlowConstructorModel);


            _approvalFlowRepository.Add(approvalFlow);
        }

        /// <summary>
        /// The same place test as IsSuply in ApprovalFlowContractModificationService, but it reads
        /// the place from the service.
        /// </summary>
        private bool IsSuply(IApprovalService approvalService) =>
            approvalService.Place == ApprovalPlaceEnum.Quotation || approvalService.Place == ApprovalPlaceEnum.RequestPurchase;

        /// <summary>
        /// Returns the first range whose query matches, or null when none does; the caller then
        /// approves the document.
        /// </summary>
        private ApprovalRange? GetRangeByQuery(List<ApprovalRange> ranges, int docBaseId)
        {
            ApprovalRange approvalRange = null;
            foreach (var item in ranges)
            {
                if (SendToSequenceByQuery(item, docBaseId))
                {
                    approvalRange = item;
                    break;
                }
            }
            return approvalRange;
        }

        private bool SendToSequenceByQuery(ApprovalRange range, int docBaseId)
        {

            var query = new ApprovalPatternRangeQueryColumn { DocumentId = docBaseId };
            // Only a query value of exactly 1 selects the range; any other value, including 0,
            // skips it.
            return _approvalRangeService.GetQueryValue(query, range) == 1;

        }
    }
}
