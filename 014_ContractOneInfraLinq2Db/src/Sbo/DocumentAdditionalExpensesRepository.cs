/*
 * Reads the additional expense rows of one document. The entity has no fixed table. Each call
 * first has DocumentAdditionalExpenses.DefineMappingScheme apply the mapping for the given
 * document object type to a mapping built for the company database and the open connection. It
 * then queries that mapped table, filtered by DocEntry.
 */
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Sbo
{
    public class DocumentAdditionalExpensesRepository : BaseRepository<DocumentAdditionalExpenses>, IDocumentAdditionalExpensesRepository
    {
        private readonly ILoggedCompany _loggedCompany;
        public DocumentAdditionalExpensesRepository(ITransactionControl transactionControl,
                                                    IMappingCache mappingCache,
                                                    ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        public List<DocumentAdditionalExpenses> GetByDocEntry(int docEntry, eDocObjectType eDocObjectType)
        {
            return Execute(_loggedCompany.CompanyDb, (db) =>
            {
                // The mapping has to be applied before GetTable builds the query, because the
                // table read depends on eDocObjectType.
                DocumentAdditionalExpenses.DefineMappingScheme(CreateMappingFromFluentMappingBuilder(_loggedCompany.CompanyDb, db), eDocObjectType);
                var query = from c in db.GetTable<DocumentAdditionalExpenses>()
                            where c.DocEntry == docEntry
                            select c;

                // A DocEntry with no expense rows gives an empty list.
                return query.ToList();
            });
        }
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
