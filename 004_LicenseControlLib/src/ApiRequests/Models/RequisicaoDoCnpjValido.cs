/*
 * Request asking whether a CNPJ is valid for a license. LicenseRepository.CNPJValido sends it as a
 * GET query string.
 */
using LicenseControlLib.ApiRequests.Interfaces;

namespace LicenseControlLib.ApiRequests.Models
{
    public class RequisicaoDoCnpjValido : IComIdDaLicenca, IRequisicaoDaLicenca
    {
        /// <summary>
        /// Private, unlike the other fields, so callers reach it only through HashLicenseId.
        /// InSnakeCase still reads the field directly.
        /// </summary>
        private string hash_license_id;
        public string cnpj;

        #region Propriedades para facilitar C#
        public string HashLicenseId { get { return this.hash_license_id; } set { this.hash_license_id = value; } }
        public string CNPJ { get { return this.cnpj; } set { this.cnpj = value; } }
        #endregion

        public object InSnakeCase()
        {
            return new
            {
                hash_license_id = this.hash_license_id,
                cnpj = this.cnpj
            };
        }
    }
}
