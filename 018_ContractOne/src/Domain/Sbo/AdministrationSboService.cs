/*
 * Hands the repository's company administration record to callers without changing it.
 */
namespace ContractOne.Domain.Sbo
{
    public class AdministrationSboService : IAdministrationSboService
    {
        private readonly IAdministrationSboRepository _administrationSboRepository;

        public AdministrationSboService(IAdministrationSboRepository administrationSboRepository)
        {
            _administrationSboRepository = administrationSboRepository;
        }

        /// <summary>
        /// Null when the company has no administration record.
        /// </summary>
        public AdministrationSbo GetAdministrationSbo()
        {
            // Each call reaches the repository again; no record is kept in the service between
            // calls.
            return _administrationSboRepository.GetAdministrationSbo();
        }
    }
}
