/*
 * Reads Administration settings: the default, the full list and Default, plus a bool from
 * IsMultipleBranch.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.Administrations
{
    public interface IAdministrationRepository
    {
        Administration GetDefaultSettings();

        bool IsMultipleBranch();

        List<Administration> GetAll();

        public Administration Default();
    }
}
