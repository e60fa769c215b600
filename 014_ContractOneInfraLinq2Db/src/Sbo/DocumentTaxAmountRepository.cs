/*
 * Repository for DocumentTaxAmount on the shared BaseRepository. It stores the logged company
 * passed at construction and adds no queries.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Sbo
{
    public class DocumentTaxAmountRepository : BaseRepository<DocumentTaxAmount>, IDocumentTaxAmountRepository
    {
        private readonly ILoggedCompany _loggedCompany;
        public DocumentTaxAmountRepository(ITransactionControl transactionControl,
                                                IMappingCache mappingCache,
                                                ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }
        /// <summary>
        /// Left empty, so no fluent mapping for DocumentTaxAmount is registered by this class.
        /// </summary>
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
