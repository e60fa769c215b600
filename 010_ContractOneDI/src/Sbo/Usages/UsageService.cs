/*
 * Usage lookups by SAP usage id, passed straight to the injected repository with no checks or
 * caching added.
 */
using ContractOne.DI.Sbo.Repositories;

namespace ContractOne.DI.Sbo.Usages
{
    public class UsageService : IUsageService
    {
        #region [ Atributos ] 

        private readonly IUsageRepository _usageRepository;

        #endregion

        public UsageService(IUsageRepository usageRepository)
        {
            _usageRepository = usageRepository;
        }

        #region [ Métodos Públicos ]
        public bool ExistUsageId(int sapUseId)
        {
            return _usageRepository.ExistUsageId(sapUseId);
        }

        /// <summary>
        /// Returns whatever the repository gives for the id; a missing id is not turned into an
        /// exception here.
        /// </summary>
        public Obberel.DI.B1.Usages.Usage GetUsage(int sapUseId)
        {
            return _usageRepository.GetUsage(sapUseId);
        }

        #endregion


    }
}
