/*
 * Carries the fields of a license key request, which LicenseRepository.ChaveDaLicenca sends as a
 * GET. The PascalCase properties wrap the public snake_case fields. InSnakeCase returns an
 * anonymous object whose member names become the query-string keys, so the server sees codigo,
 * tipo_sistema and the other snake_case names.
 */
using LicenseControlLib.ApiRequests.Interfaces;

namespace LicenseControlLib.ApiRequests.Models
{
    public class RequisicaoDaChaveDaLicenca : IRequisicaoDaLicenca
    {
        public string codigo;
        public string tipo_sistema;
        public string hardware_key;
        public string system_id;
        public string install_id;
        public string versao_do_addon;
        public string versao_do_sap;
        public string banco;
        public string versao_do_banco;

        #region Propriedades para facilitar C#
        public string Codigo { get { return this.codigo; } set { this.codigo = value; } }
        public string TipoSistema { get { return this.tipo_sistema; } set { this.tipo_sistema = value; } }
        public string HardwareKey { get { return this.hardware_key; } set { this.hardware_key = value; } }
        public string SystemId { get { return this.system_id; } set { this.system_id = value; } }
        public string InstallId { get { return this.install_id; } set { this.install_id = value; } }
        public string VersaoDoAddon { get { return this.versao_do_addon; } set { this.versao_do_addon = value; } }
        public string VersaoDoSap { get { return this.versao_do_sap; } set { this.versao_do_sap = value; } }
        public string Banco { get { return this.banco; } set { this.banco = value; } }
        public string VersaoDoBanco { get { return this.versao_do_banco; } set { this.versao_do_banco = value; } }
        #endregion

        /// <summary>
        /// BuildRequest reads this object by reflection and sends every member. A null field
        /// therefore arrives as the text null, as in banco=null, rather than being left out. Values
        /// are URL-encoded, so a space inside a version string is sent as '+'. Only members listed
        /// here reach the server, so a new field needs an entry in this object too.
        /// </summary>
        public object InSnakeCase()
        {
            return new
            {
                codigo = this.codigo,
                tipo_sistema = this.tipo_sistema,
                hardware_key = this.hardware_key,
                system_id = this.system_id,
                install_id = this.install_id,
                versao_do_addon = this.versao_do_addon,
                versao_do_sap = this.versao_do_sap,
                banco = this.banco,
                versao_do_banco = this.versao_do_banco
            };
        }
    }
}
