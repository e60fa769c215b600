/*
 * Repository for BatchNumber built on the shared BaseRepository. It stores the logged company
 * passed in with the transaction control and mapping cache, and adds no queries of its own.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Sbo
{
    public class BatchNumberRepository : BaseRepository<BatchNumber>, IBatchNumberRepository
    {
        private readonly ILoggedCompany _loggedCompany;
        public BatchNumberRepository(ITransactionControl transactionControl,
                                     IMappingCache mappingCache,
                                     ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        /// <summary>
        /// Left empty, so this repository registers no fluent mapping for BatchNumber.
        /// </summary>
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }

    }
}
