/*
 * Request that sends license users through LicenseRepository.GetLinkedUsersFromLicense. That call
 * uses PATCH, so BuildRequest puts these fields into the query string.
 */
using LicenseControlLib.ApiRequests.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace LicenseControlLib.ApiRequests.Models
{
    public class RequisicaoDosUsuariosDaLicenca : IRequisicaoDaLicenca
    {
        public bool atualizar;
        public string nome_do_usuario;

        /// <summary>
        /// Starts Usuarios empty so that InSnakeCase can call Any on it. Setting the list to null
        /// later makes that call throw ArgumentNullException.
        /// </summary>
        public RequisicaoDosUsuariosDaLicenca()
        {
            this.Usuarios = new List<string>();
        }

        #region Propriedades para facilitar C#
        public List<string> Usuarios { get; set; }
        public string hash_license_id;
        public string HashLicenseId { get { return this.hash_license_id; } set { this.hash_license_id = value; } }
        public string NomeUsuario { get { return this.nome_do_usuario; } set { this.nome_do_usuario = value; } }
        public bool Atualizar { get { return this.atualizar; } set { this.atualizar = value; } }
        #endregion

        /// <summary>
        /// A non-empty NomeUsuario wins. Otherwise Usuarios is joined with commas: ["u1", "u2"]
        /// gives "u1,u2", and an empty list gives "". atualizar is sent as lowercase true or false.
        /// </summary>
        public object InSnakeCase()
        {
            return new
            {
                nome_do_usuario = !string.IsNullOrEmpty(this.NomeUsuario) ? this.NomeUsuario : string.Join(",", (this.Usuarios.Any() ? this.Usuarios : new List<string>())),
                hash_license_id = this.hash_license_id,
                atualizar = this.atualizar
            };
        }
    }
}
