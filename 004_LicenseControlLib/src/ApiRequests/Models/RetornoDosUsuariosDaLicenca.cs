/*
 * Extends RetornoDaLicenca with a list of user names and a validation flag; the public snake_case
 * fields hold the values, and the PascalCase properties read and write those same fields.
 */
using System.Collections.Generic;

namespace LicenseControlLib.ApiRequests.Models
{
    public class RetornoDosUsuariosDaLicenca : RetornoDaLicenca
    {
        public bool valida_usuarios;
        public List<string> usuarios;

        public List<string> NomeDeUsuarios { get => usuarios; set => usuarios = value; }

        public bool ValidaUsuarios { get => valida_usuarios; set => valida_usuarios = value; }
    }
}
