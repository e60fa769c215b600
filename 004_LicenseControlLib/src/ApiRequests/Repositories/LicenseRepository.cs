/*
 * Maps each license operation to one server route and HTTP method, then hands the request model to
 * ExecutarRequisicao, which builds, sends and checks the call and throws on failure. The key,
 * disable, unit-control and CNPJ calls use GET, so their fields go in the query string. licenca_ok
 * uses POST with a JSON body. User registration uses PATCH, which BuildRequest also sends as a
 * query string.
 */
using LicenseControlLib.ApiRequests.Models;
using System.Net.Http;

namespace LicenseControlLib.ApiRequests.Repositories
{
    public class LicenseRepository : BaseRepository
    {
        /// <summary>
        /// BuildRequest appends ".json" to each route and resolves it relative to
        /// ApiConfigurations.baseUrl.
        /// </summary>
        private const string _chaveDaLicencaRoute = "licensing/chave_da_licenca";
        private const string _inutilizaLicencaRoute = "licensing/inutiliza_licenca";
        private const string _licencaOkRoute = "licensing/licenca_ok";
        private const string _registrarUsuariosNaLicencaRoute = "licensing/registrar_usuario_na_licenca";
        private const string _dadosControleDaUnidadeRoute = "licensing/dados_controle_da_unidade";
        private const string _cnpjValido = "licensing/cnpj_valido";

        public LicenseRepository() { }

        public RetornoDaChaveDaLicenca ChaveDaLicenca(RequisicaoDaChaveDaLicenca requisicaoDaChaveDaLicenca)
        {
            return this.ExecutarRequisicao<RetornoDaChaveDaLicenca>(requisicaoDaChaveDaLicenca, _chaveDaLicencaRoute, HttpMethod.Get);
        }

        public RetornoDosUsuariosDaLicenca GetLinkedUsersFromLicense(RequisicaoDosUsuariosDaLicenca requisicao)
        {
            // The method is built from the verb name. Because it is not POST, the fields go out as
            // a query string with no body.
            return this.ExecutarRequisicao<RetornoDosUsuariosDaLicenca>(requisicao, _registrarUsuariosNaLicencaRoute, new HttpMethod("PATCH"));
        }

        public void InutilizaLicenca(RequisicaoDaInutilizacaoDaLicenca requisicaoDaInutilizacaoDaLicenca)
        {
            // The reply is discarded, but failures still throw from ExecutarRequisicao.
            this.ExecutarRequisicao<RetornoDaInutilizacaoDaLicenca>(requisicaoDaInutilizacaoDaLicenca, _inutilizaLicencaRoute, HttpMethod.Get);
        }

        public RetornoDaLicencaOk LicencaOk(RequisicaoDaLicencaOk requisicaoDaLicencaOk)
        {
            return this.ExecutarRequisicao<RetornoDaLicencaOk>(requisicaoDaLicencaOk, _licencaOkRoute, HttpMethod.Post);
        }

        public RetornoDoControleDadosDaUnidade DadosControleDaUnidade(RequisicaoDoControleDadosDaUnidade requisicaoDoControleDadosDaUnidade)
        {
            return this.ExecutarRequisicao<RetornoDoControleDadosDaUnidade>(requisicaoDoControleDadosDaUnidade, _dadosControleDaUnidadeRoute, HttpMethod.Get);
        }

        public RetornoDoCnpjValido CNPJValido(RequisicaoDoCnpjValido requisicaoDoCnpjValido)
        {
            return this.ExecutarRequisicao<RetornoDoCnpjValido>(requisicaoDoCnpjValido, _cnpjValido, HttpMethod.Get);
        }
    }
}
