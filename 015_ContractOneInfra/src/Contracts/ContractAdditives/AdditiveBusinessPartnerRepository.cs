/*
 * Persists additive business partner records through the shared base repository; each public
 * method either forwards to a base write overload or hands a predicate to the base query helpers.
 * Lookups go by the record's own id or by the contract additive id. The mapping override adds no
 * fluent configuration for this entity.
 */
using ContractOne.Infra.BancoDeDados;

namespace ContractOne.Infra.Contracts.ContractAdditives
{
    public class AdditiveBusinessPartnerRepository : BaseRepository<Domain.Contracts.ContractAdditives.AdditiveBusinessPartner>, Domain.Contracts.ContractAdditives.IAdditiveBusinessPartnerRepository
    {
        public AdditiveBusinessPartnerRepository(Domain.IConnectionControl connectionControl) : base(connectionControl) { }

        public void Add(Domain.Contracts.ContractAdditives.AdditiveBusinessPartner contractAdditiveBusinessPartner)
        {
            // Passes null as the base overload's second argument; the entity goes first here and
            // in Update.
            Add(contractAdditiveBusinessPartner, null);
        }

        public Domain.Contracts.ContractAdditives.AdditiveBusinessPartner GetByKey(int id)
        {
            return GetRecordBy(x => x.Id == id);
        }

        public Domain.Contracts.ContractAdditives.AdditiveBusinessPartner GetByContractAditive(int contractAdditiveId)
        {
            // Filters on the additive's id rather than the record's own id. It returns one record
            // through GetRecordBy, not a list.
            return GetRecordBy(x => x.ContractAdditiveId == contractAdditiveId);
        }

        public void Remove(Domain.Contracts.ContractAdditives.AdditiveBusinessPartner contractAdditiveBusinessPartner)
        {
            // Remove takes null first and the entity second, the reverse of Add and Update; keep
            // that order when editing these calls.
            Remove(null, contractAdditiveBusinessPartner);
        }

        public void Update(Domain.Contracts.ContractAdditives.AdditiveBusinessPartner contractAdditiveBusinessPartner)
        {
            Update(contractAdditiveBusinessPartner, null);
        }

        protected override void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
