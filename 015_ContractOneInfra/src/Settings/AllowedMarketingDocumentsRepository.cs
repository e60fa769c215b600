/*
 * Gives add, read, update and remove access to AllowMarketingDocument records by passing each call
 * to the inherited base repository overloads with null as the extra argument. Lookup by key goes
 * through GetRecordBy with a predicate on Id.
 */
using ContractOne.Domain;
using ContractOne.Domain.Security.Settings;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Settings
{
    public class AllowedMarketingDocumentsRepository : BaseRepository<AllowMarketingDocument>, IAllowedMarketingDocumentsRepository
    {
        public AllowedMarketingDocumentsRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public void Add(AllowMarketingDocument document)
        {
            Add(document, null);
        }

        public List<AllowMarketingDocument> GetAll()
        {
            return GetAll(null);    
        }

        public AllowMarketingDocument GetByKey(int id)
        {
            return GetRecordBy(x => x.Id == id);
        }

        public void Remove(AllowMarketingDocument document)
        {
            // Remove takes the null first and the document second, the reverse of the Add and
            // Update overloads used here.
            Remove(null , document);
        }

        public void Update(AllowMarketingDocument document)
        {
            Update(document, null);
        }

        /// <summary>
        /// No fluent mapping is configured here, so the entity keeps whatever default mapping
        /// applies.
        /// </summary>
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
