/*
 * Declares three parameterless reads of AdministrationArchive: a default settings record, the full
 * list, and Default.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.Administrations
{
    public interface IAdministrationArchiveRepository
    {
        AdministrationArchive GetDefaultSettingsArchive();
        List<AdministrationArchive> GetAll();
        public AdministrationArchive Default();
    }
}
