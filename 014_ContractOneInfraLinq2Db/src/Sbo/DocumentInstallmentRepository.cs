/*
 * Fetches the installment rows of one document. Because the table depends on the document type,
 * each call first sets the DocumentInstallment mapping for eDocObjectType on a mapping built from
 * the company database and connection. It then filters the mapped table by DocEntry.
 */
using LinqToDB;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Sbo
{
    public class DocumentInstallmentRepository : BaseRepository<DocumentInstallment>, IDocumentInstallmentRepository
    {
        private readonly ILoggedCompany _loggedCompany;
        public DocumentInstallmentRepository(ITransactionControl transactionControl,
                                             IMappingCache mappingCache,
                                             ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        public List<DocumentInstallment> GetByDocEntry(int docEntry, eDocObjectType eDocObjectType)
        {
            return Execute(_loggedCompany.CompanyDb, (db) =>
            {
                // The mapping is applied on every call, before the query, so calls for different
                // document types each read their own table.
                DocumentInstallment.DefineMappingScheme(CreateMappingFromFluentMappingBuilder(_loggedCompany.CompanyDb, db), eDocObjectType);
                var query = from c in db.GetTable<DocumentInstallment>()
                            where c.DocEntry == docEntry
                            select c;

                // Returns all installments of the entry, or an empty list when there are none.
                return query.ToList();
            });
        }
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
