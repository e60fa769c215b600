/*
 * Plain data holder for two attachment-related settings strings, with no logic.
 */
namespace ContractOne.Domain.BusinessOne.Administrations
{
    public class AdministrationArchive
    {
        public string AttachPath { get; set; }

        public string PreAttach { get; set; }
    }
}
