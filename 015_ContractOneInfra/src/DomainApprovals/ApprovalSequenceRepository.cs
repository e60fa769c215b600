using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Approvals.ApprovalFlowModels;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.DomainApprovals
{
    /// <summary>
    /// Approval sequences of the domain layer (ContractOne.Domain.Approvals.ApprovalSequence) in the connected
    /// company database, on this project's BaseRepository.
    /// </summary>
    public class ApprovalSequenceRepository : BaseRepository<ApprovalSequence>, IApprovalSequenceRepository
    {
        public ApprovalSequenceRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public void Add(ApprovalSequence approvalSequence) => Add(approvalSequence, null);

        public void Remove(ApprovalSequence approvalSequence) => Remove(null, approvalSequence);

        public void Update(ApprovalSequence approvalSequence) => Update(approvalSequence, null);

        public ApprovalSequence GetbyKey(int id) => GetRecordBy(x => x.Id == id);

        public List<ApprovalSequence> GetAll() => GetAll(null);

        public List<ApprovalSequence> GetListByApprovalSequenceByPlaceId(int placeId) => GetListBy(x => x.PlaceId == placeId);

        /// <summary>
        /// The approval flow of a document at a place, one row a step in sequence order: its status, the user who
        /// acted, the dates, the step's sequence code (ApprovalSeqId) and name.
        /// </summary>
        public List<ApprovalSequenceViewModel> GetByDocIdAndPlaceId(int docId, int placeId)
            => Get(db => GetTable<ApprovalFlow>(db)
                .Where(x => x.DocId == docId && x.PlaceId == placeId)
                .OrderBy(x => x.SeqId)
                .Select(x => new ApprovalSequenceViewModel
                {
                    Id = x.Id,
                    StatusId = x.StatusId,
                    ApprovalSeqId = x.SeqId,
                    UserName = x.UserName,
                    InclusionDate = x.DateAdd,
                    UpdateDate = x.DateUpdate,
                    ApprovalName = x.SeqName
                }).ToList());

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            fluentMappingBuilder.Entity<ApprovalSequence>()
                .HasTableName("ApprovalSequence".AddonPrefix())
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.PlaceEnum)
                .Ignore(x => x.Approvers);
        }
    }
}
