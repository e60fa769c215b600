/*
 * Fetches the default administration record from the repository. Callers get either a record that
 * passed Verify.IsNullOrZero or an exception, never a raw empty result.
 */
using ContractOne.Common.Verifications;
using System;

namespace ContractOne.Domain.BusinessOne.Administrations
{
    public class AdministrationService : IAdministrationService
    {
        private readonly IAdministrationRepository _administrationRepository;

        public AdministrationService(IAdministrationRepository administrationRepository)
        {
            _administrationRepository = administrationRepository;
        }

        public Administration GetAdministration()
        {
	        Administration administration = _administrationRepository.Default();
	        // A missing record raises a plain Exception whose text comes from the message service,
	        // so callers see a failure instead of an empty settings object.
	        if (Verify.IsNullOrZero(administration)) {
                throw new Exception(MessageService.Message(MessageSystem.SapSettingsNotFound));
	        }

            return administration;
        }
    }
}
