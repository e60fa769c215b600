/*
 * Read-only access to ContractStatus rows, returning the full set or one row matched on ID, with
 * no fluent mapping added.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractsStatus;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Contracts.ContractsStatus
{
    public class ContractStatusRepository : BaseRepository<ContractStatus>, IContractStatusRepository
    {
        public ContractStatusRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public IEnumerable<ContractStatus> GetAll()
        {
            // The null argument selects the base GetAll overload; without it, the call would
            // resolve to this method and recurse.
            return GetAll(null);
        }

        public ContractStatus GetByKey(int id)
        {
            return GetRecordBy(x => x.ID == id);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
