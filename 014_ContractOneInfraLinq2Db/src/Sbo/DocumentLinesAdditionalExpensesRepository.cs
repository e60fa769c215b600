/*
 * Repository for DocumentLinesAdditionalExpenses on the shared BaseRepository. It keeps the logged
 * company given at construction and declares no query of its own.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Sbo
{
    public class DocumentLinesAdditionalExpensesRepository : BaseRepository<DocumentLinesAdditionalExpenses>, IDocumentLinesAdditionalExpensesRepository
    {
        private readonly ILoggedCompany _loggedCompany;
        public DocumentLinesAdditionalExpensesRepository(ITransactionControl transactionControl,
                                                         IMappingCache mappingCache,
                                                         ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        /// <summary>
        /// Left empty, so no fluent mapping is registered here for line-level additional expenses.
        /// </summary>
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
