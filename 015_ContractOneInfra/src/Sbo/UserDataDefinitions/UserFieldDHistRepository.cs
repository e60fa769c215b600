/*
 * Stores and reads history records of user field definitions through the generic base repository.
 * Each record is keyed by its own Id and linked to a definition by UserFieldId.
 */
using ContractOne.Domain;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Sbo.UserDataDefinitions
{
    public class UserFieldDHistRepository : BaseRepository<UserFieldDHist>, IUserFieldDHistRepository
    {
        public UserFieldDHistRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public void Add(UserFieldDHist userFieldDHist)
        {
            Add(userFieldDHist, null);
        }

        public UserFieldDHist GetByKey(int id)
        {
            return GetRecordBy(x => x.Id == id);
        }

        /// <summary>
        /// Returns every history record whose UserFieldId matches, as a list built by the base
        /// GetListBy.
        /// </summary>
        public List<UserFieldDHist> GetByUserFieldDId(int userFieldDId) => GetListBy(x => x.UserFieldId == userFieldDId);

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
