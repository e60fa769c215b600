/*
 * Holds facts about the running environment for license control: product, SLD link, user, three
 * SAP identifiers, versions and database kind. DataBase turns IsHana into one of two fixed names.
 */
namespace LicenseControlLib
{
    public class DadosDoAmbiente
    {
        private const string HANA = "HANA";
        private const string SQLSERVER = "SqlServer";

        public string ProductName { get; set; }
        public string SLDLink { get; set; }
        public string LoggedUser { get; set; }
        public string SystemNumber { get; set; }
        public string InstallNumber { get; set; }
        public string HardwareKey { get; set; }
        public string SapVersion { get; set; }
        public string DataBaseVersion { get; set; }
        public string AddOnVersion { get; set; }
        public bool IsHana { get; set; }
        public string DataBase => IsHana ? HANA : SQLSERVER;

        public bool IdentificadoresDoSAPForamInformados()
        {
            return !string.IsNullOrWhiteSpace(InstallNumber) && !string.IsNullOrWhiteSpace(HardwareKey) && !string.IsNullOrWhiteSpace(SystemNumber);
        }

        /// <summary>
        /// This is the exact negation of the method above: it is true as soon as any one of
        /// InstallNumber, HardwareKey or SystemNumber is null, empty or whitespace.
        /// </summary>
        public bool AlgumIdentificadorDoSAPNaoFoiInformado()
        {
            return string.IsNullOrWhiteSpace(InstallNumber) || string.IsNullOrWhiteSpace(HardwareKey) || string.IsNullOrWhiteSpace(SystemNumber);
        }
    }
}
