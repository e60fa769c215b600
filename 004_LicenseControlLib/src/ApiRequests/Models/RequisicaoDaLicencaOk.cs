/*
 * License status request that LicenseRepository.LicencaOk sends as a JSON POST. It carries the
 * license hash, the list of CNPJs, the user count and the buscar_dias_para_expirar flag.
 */
using LicenseControlLib.ApiRequests.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace LicenseControlLib.ApiRequests.Models
{
    public class RequisicaoDaLicencaOk : IComIdDaLicenca, IRequisicaoDaLicenca
    {
        public string hash_license_id;
        public List<string> cnpjs;
        public bool buscar_dias_para_expirar;
        public int quantidade_de_usuarios;

        #region Propriedades para facilitar C#
        public int QuantidadeDeUsuarios { get { return this.quantidade_de_usuarios; } set { this.quantidade_de_usuarios = value; } }
        public bool BuscarDiasParaExpirar { get { return this.buscar_dias_para_expirar; } set { this.buscar_dias_para_expirar = value; } }
        public List<string> Cnpjs { get { return this.cnpjs; } set { this.cnpjs = value; } }
        public string HashLicenseId { get { return this.hash_license_id; } set { this.hash_license_id = value; } }
        #endregion

        /// <summary>
        /// A null Cnpjs list is sent as [] rather than null. Because this request goes in a JSON
        /// body, quantidade_de_usuarios and the flag keep their JSON number and boolean types
        /// instead of becoming query text.
        /// </summary>
        public object InSnakeCase()
        {
            return new
            {
                cnpjs = (this.Cnpjs ?? new List<string>()).ToArray(),
                quantidade_de_usuarios = this.quantidade_de_usuarios,
                buscar_dias_para_expirar = this.buscar_dias_para_expirar,
                hash_license_id = this.hash_license_id
            };
        }
    }
}
