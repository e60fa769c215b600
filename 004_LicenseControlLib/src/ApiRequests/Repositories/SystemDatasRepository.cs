/*
 * Sends the system-data creation request as a JSON POST to licensing/dados_do_sistema through the
 * base class's request checks.
 */
using LicenseControlLib.ApiRequests.Models;
using System.Net.Http;

namespace LicenseControlLib.ApiRequests.Repositories
{
    public class SystemDatasRepository : BaseRepository
    {
        private const string _dadosDoSistemaRoute = "licensing/dados_do_sistema";

        public SystemDatasRepository() { }

        public void CriarDadosDoSistema(RequisicaoDeCriacaoDeDadosDoSistema requisicaoDeCriacaoDeDadosDoSistema)
        {
            // The reply is discarded, so returning without an exception is the only sign that the
            // server accepted the data.
            this.ExecutarRequisicao<RetornoDaCriacaoDeDadosDoSistema>(requisicaoDeCriacaoDeDadosDoSistema, _dadosDoSistemaRoute, HttpMethod.Post);
        }
    }
}
