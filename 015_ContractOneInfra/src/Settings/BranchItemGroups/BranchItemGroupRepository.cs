/*
 * Read-only access to branch item groups: every row, or the rows whose BLPId equals a given id.
 */
using ContractOne.Domain;
using ContractOne.Domain.Security.Settings.BranchItemGroups;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Settings.BranchItemGroups
{
    public class BranchItemGroupRepository : BaseRepository<BranchItemGroup>, IBranchItemGroupRepository
    {
        public BranchItemGroupRepository(IConnectionControl connectionControl) : base(connectionControl)
        {

        }
        public IEnumerable<BranchItemGroup> GetAll() =>  base.GetAll();

        /// <summary>
        /// Returns an empty sequence when no row has this BLPId.
        /// </summary>
        public IEnumerable<BranchItemGroup> GetBy(int bplId) =>  GetListBy(x => x.BLPId == bplId);
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            
        }
    }
}
