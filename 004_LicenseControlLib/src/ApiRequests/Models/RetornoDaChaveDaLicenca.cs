/*
 * Reply to a license key request. JsonConvert fills it from the licenca and hash_license_id keys,
 * plus the inherited message and error_code.
 */
using LicenseControlLib.ApiRequests.Interfaces;

namespace LicenseControlLib.ApiRequests.Models
{
    public class RetornoDaChaveDaLicenca : RetornoDaLicenca, IComIdDaLicenca
    {
        public string licenca;
        public string hash_license_id;

        #region Propriedades para facilitar C#
        public string Licenca { get { return this.licenca; } set { this.licenca = value; } }
        public string HashLicenseId { get { return this.hash_license_id; } set { this.hash_license_id = value; } }
        #endregion
    }
}
