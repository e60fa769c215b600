/*
 * Describes one detail entry that is sent nested in the detalhes list of
 * RequisicaoDeCriacaoDeDadosDoSistema. The public snake_case fields hold the data, and each
 * PascalCase property reads and writes the same field, so either name changes the same value.
 * InSnakeCase copies the fields into an anonymous object whose member names become the JSON keys
 * when the parent request is POSTed.
 */
namespace LicenseControlLib.ApiRequests.Models
{
    public class DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema
    {
        public string tipo_de_dado;
        public string cnpj;
        public string municipio;
        public string estado;
        public string nome_fantasia;
        public string razao_social;
        public string company_name;
        public string branch_name;
        /// <summary>
        /// Sent as a JSON number, and stays 0 when it is never set.
        /// </summary>
        public int contagem_de_usuarios;
        /// <summary>
        /// Sent as a JSON boolean, and stays false by default.
        /// </summary>
        public bool usado_pelo_addon;


        #region Propriedades para facilitar C#
        public string TipoDeDado { get { return this.tipo_de_dado; } set { this.tipo_de_dado = value; } }
        public string Cnpj { get { return this.cnpj; } set { this.cnpj = value; } }
        public string Municipio { get { return this.municipio; } set { this.municipio = value; } }
        public string Estado { get { return this.estado; } set { this.estado = value; } }
        public string NomeFantasia { get { return this.nome_fantasia; } set { this.nome_fantasia = value; } }
        public string RazaoSocial { get { return this.razao_social; } set { this.razao_social = value; } }
        public string CompanyName { get { return this.company_name; } set { this.company_name = value; } }
        public string BranchName { get { return this.branch_name; } set { this.branch_name = value; } }
        public int ContagemDeUsuarios { get { return this.contagem_de_usuarios; } set { this.contagem_de_usuarios = value; } }
        public bool UsadoPeloAddon { get { return this.usado_pelo_addon; } set { this.usado_pelo_addon = value; } }
        #endregion

        /// <summary>
        /// Unlike the top-level requests, this type is not an IRequisicaoDaLicenca. The parent's
        /// InSnakeCase calls this method for each entry. A field left out of this anonymous object
        /// is not sent, so a new field must be added here as well as to the class.
        /// </summary>
        public object InSnakeCase()
        {
            return new
            {
                tipo_de_dado = this.tipo_de_dado,
                cnpj = this.cnpj,
                municipio = this.municipio,
                estado = this.estado,
                nome_fantasia = this.nome_fantasia,
                razao_social = this.razao_social,
                company_name = this.company_name,
                branch_name = this.branch_name,
                contagem_de_usuarios = this.contagem_de_usuarios,
                usado_pelo_addon = this.usado_pelo_addon
            };
        }
    }
}
