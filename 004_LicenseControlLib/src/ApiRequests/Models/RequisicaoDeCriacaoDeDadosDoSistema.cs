/*
 * Top-level request that SystemDatasRepository POSTs to send system, installation and version data
 * with a list of detail entries. The public snake_case fields hold the data and the properties
 * wrap them. InSnakeCase builds the anonymous object that BuildRequest serializes as the JSON
 * body. It calls each detail's own InSnakeCase, so the nested entries also use snake_case keys.
 */
using LicenseControlLib.ApiRequests.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace LicenseControlLib.ApiRequests.Models
{
    public class RequisicaoDeCriacaoDeDadosDoSistema : IRequisicaoDaLicenca
    {
        /// <summary>
        /// Must be set before sending, because InSnakeCase calls Select on it and a null list makes
        /// Select throw ArgumentNullException.
        /// </summary>
        public List<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema> detalhes;
        public string versao_do_sap;
        public string versao_do_addon;
        public string versao_do_banco;
        public string banco;
        public string produto;
        public string usuario;
        public string hardware_key;
        public string install_id;
        public string system_id;

        #region Propriedades para facilitar C#
        public string SystemId { get { return this.system_id; } set { this.system_id = value; } }
        public string InstallId { get { return this.install_id; } set { this.install_id = value; } }
        public string HardwareKey { get { return this.hardware_key; } set { this.hardware_key = value; } }
        public string Usuario { get { return this.usuario; } set { this.usuario = value; } }
        public string Produto { get { return this.produto; } set { this.produto = value; } }
        public string Banco { get { return this.banco; } set { this.banco = value; } }
        public string VersaoDoBanco { get { return this.versao_do_banco; } set { this.versao_do_banco = value; } }
        public string VersaoDoAddon { get { return this.versao_do_addon; } set { this.versao_do_addon = value; } }
        public string VersaoDoSap { get { return this.versao_do_sap; } set { this.versao_do_sap = value; } }
        public List<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema> Detalhes { get { return this.detalhes; } set { this.detalhes = value; } }
        #endregion

        /// <summary>
        /// An empty detalhes list is sent as []. Null string fields appear in the body as JSON
        /// null, since nothing here filters them out.
        /// </summary>
        public object InSnakeCase()
        {
            return new
            {
                system_id = this.system_id,
                install_id = this.install_id,
                hardware_key = this.hardware_key,
                usuario = this.usuario,
                produto = this.produto,
                banco = this.banco,
                versao_do_banco = this.versao_do_banco,
                versao_do_addon = this.versao_do_addon,
                versao_do_sap = this.versao_do_sap,
                detalhes = Detalhes.Select(x => x.InSnakeCase()).ToArray()
            };
        }
    }
}
