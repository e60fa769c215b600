/*
 * Reads the down-payment-to-draw rows of one document. Each call first applies the
 * DocumentDownPaymentsToDraw mapping for the requested document object type to a mapping created
 * for the logged company's database and connection. It then selects every row with the given
 * DocEntry from that mapped table.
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
    public class DocumentDownPaymentsToDrawRepository : BaseRepository<DocumentDownPaymentsToDraw>, IDocumentDownPaymentsToDrawRepository
    {
        private readonly ILoggedCompany _loggedCompany;
        public DocumentDownPaymentsToDrawRepository(ITransactionControl transactionControl,
                                                    IMappingCache mappingCache,
                                                    ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        public List<DocumentDownPaymentsToDraw> GetByDocEntry(int docEntry, eDocObjectType eDocObjectType)
        {
            return Execute(_loggedCompany.CompanyDb, (db) =>
            {
                // Must run before the query is built, so the table read matches eDocObjectType
                // rather than a mapping set for another type.
                DocumentDownPaymentsToDraw.DefineMappingScheme(CreateMappingFromFluentMappingBuilder(_loggedCompany.CompanyDb, db), eDocObjectType);
                var query = from c in db.GetTable<DocumentDownPaymentsToDraw>()
                            where c.DocEntry == docEntry
                            select c;

                // The result is materialised inside Execute; no rows gives an empty list.
                return query.ToList();
            });
        }
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
