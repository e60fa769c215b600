/*
 * Request to disable a license, identified only by its hash license id.
 * LicenseRepository.InutilizaLicenca sends it as a GET query string.
 */
using LicenseControlLib.ApiRequests.Interfaces;

namespace LicenseControlLib.ApiRequests.Models
{
    public class RequisicaoDaInutilizacaoDaLicenca : IComIdDaLicenca, IRequisicaoDaLicenca
    {
        public string hash_license_id;

        #region Propriedades para facilitar C#
        public string HashLicenseId { get { return this.hash_license_id; } set { this.hash_license_id = value; } }
        #endregion

        /// <summary>
        /// Yields a single query key, so a hash of abc gives hash_license_id=abc.
        /// </summary>
        public object InSnakeCase()
        {
            return new
            {
                hash_license_id = this.HashLicenseId,
            };
        }
    }
}
