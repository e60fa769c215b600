/*
 * Records and reads history entries for user field definitions by delegating to its repository.
 * Add runs the entry's own Validate before the entry reaches the repository. The readers fetch one
 * entry by id, or every entry for a given user field definition id.
 */
using ContractOne.Domain.Sbo.UserDataDefinitions;
using ContractOne.Domain.Services.Sbo.UserDataDefinitions;

namespace ContractOne.Business.Sbo.UserDataDefinitions
{
    public class UserFieldDHistService : IUserFieldDHistService
    {
        private readonly IUserFieldDHistRepository _userFieldDHistRepository;

        public UserFieldDHistService(IUserFieldDHistRepository userFieldDHistRepository)
        {
            _userFieldDHistRepository = userFieldDHistRepository;
        }

        public void Add(UserFieldDHist userFieldDHist)
        {
            userFieldDHist.Validate();
            _userFieldDHistRepository.Add(userFieldDHist);
        }

        public UserFieldDHist GetByKey(int id)
        {
            return _userFieldDHistRepository.GetByKey(id);
        }

        public List<UserFieldDHist> GetByUserFieldDId(int userFieldDId)
        {
            return _userFieldDHistRepository.GetByUserFieldDId(userFieldDId);
        }
    }
}
