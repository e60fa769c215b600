/*
 * Registers the installation online by POSTing the registration request as JSON to
 * licensing/registrar_sistema and returning the parsed reply.
 */
using LicenseControlLib.ApiRequests.Models;
using System.Net.Http;

namespace LicenseControlLib.ApiRequests.Repositories
{
    public class SystemRepository : BaseRepository
    {
        private const string _registrarSistemaRoute = "licensing/registrar_sistema";

        public SystemRepository() { }

        public RetornoDoRegistroOnline RegistroOnline(RequisicaoDoRegistroOnline requisicaoDoRegistroOnline)
        {
            // Failing replies throw typed or generic exceptions from the base class instead of
            // returning.
            return this.ExecutarRequisicao<RetornoDoRegistroOnline>(requisicaoDoRegistroOnline, _registrarSistemaRoute, HttpMethod.Post);
        }
    }
}
