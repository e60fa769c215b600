/*
 * Returns the reference information rows attached to one document. Each call first sets the
 * DocumentReferenceInformation mapping for the requested document object type on a mapping built
 * for the logged company's database and connection. It then reads the rows with the given DocEntry
 * from that mapped table.
 */
using LinqToDB;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.BusinessPartners;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Sbo
{
    public class DocumentReferenceInformationRepository : BaseRepository<DocumentReferenceInformation>, IDocumentReferenceInformationRepository
    {
        private readonly ILoggedCompany _loggedCompany;
        public DocumentReferenceInformationRepository(ITransactionControl transactionControl,
                                                        IMappingCache mappingCache,
                                                        ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        public List<DocumentReferenceInformation> GetByDocEntry(int docEntry, eDocObjectType eDocObjectType)
        {
            return Execute(_loggedCompany.CompanyDb, (db) =>
            {
                // Applied before GetTable on every call, because the mapped table changes with
                // eDocObjectType.
                DocumentReferenceInformation.DefineMappingScheme(CreateMappingFromFluentMappingBuilder(_loggedCompany.CompanyDb, db), eDocObjectType);
                var query = from c in db.GetTable<DocumentReferenceInformation>()
                            where c.DocEntry == docEntry
                            select c;

                // Evaluated inside Execute; an entry with no references yields an empty list.
                return query.ToList();
            });
        }

        /// <summary>
        /// Empty, because the mapping for this entity is set per call in GetByDocEntry instead.
        /// </summary>
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }


    }
}
