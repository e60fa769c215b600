/*
 * Requests a unit's control data by license hash. LicenseRepository.DadosControleDaUnidade sends
 * it as a GET query string.
 */
using LicenseControlLib.ApiRequests.Interfaces;

namespace LicenseControlLib.ApiRequests.Models
{
    public class RequisicaoDoControleDadosDaUnidade : IRequisicaoDaLicenca
    {
        private string hash_license_id;

        #region Propriedades para facilitar C#
        public string HashLicenseId { get { return this.hash_license_id; } set { this.hash_license_id = value; } }
        #endregion

        /// <summary>
        /// An unset hash is sent as the text hash_license_id=null.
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
