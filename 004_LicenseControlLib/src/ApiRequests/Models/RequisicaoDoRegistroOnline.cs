/*
 * Online system registration request that SystemRepository.RegistroOnline sends as a JSON POST. It
 * holds the same code, system, hardware, install, version and database fields as
 * RequisicaoDaChaveDaLicenca, plus cpf, cnpj and pais. The PascalCase properties wrap the public
 * snake_case fields. InSnakeCase returns an anonymous object whose members become the JSON keys of
 * the body.
 */
using LicenseControlLib.ApiRequests.Interfaces;

namespace LicenseControlLib.ApiRequests.Models
{
    public class RequisicaoDoRegistroOnline : IRequisicaoDaLicenca
    {
        public string pais;
        /// <summary>
        /// cpf and cnpj are separate keys. Both are sent on every request, with JSON null for
        /// whichever one is unset.
        /// </summary>
        public string cnpj;
        public string cpf;
        public string versao_do_banco;
        public string banco;
        public string versao_do_sap;
        public string versao_do_addon;
        public string install_id;
        public string system_id;
        public string hardware_key;
        public string tipo_sistema;
        public string codigo;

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
        public string Cpf { get { return this.cpf; } set { this.cpf = value; } }
        public string Cnpj { get { return this.cnpj; } set { this.cnpj = value; } }
        public string Pais { get { return this.pais; } set { this.pais = value; } }
        #endregion

        /// <summary>
        /// Only members listed here reach the server, so a field added to the class must also be
        /// added to this object. Because this request goes as JSON, values keep their JSON types
        /// and nulls are sent as null, not as the text null that GET requests produce.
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
                versao_do_banco = this.versao_do_banco,
                cpf = this.cpf,
                cnpj = this.cnpj,
                pais = this.pais
            };
        }
    }
}
