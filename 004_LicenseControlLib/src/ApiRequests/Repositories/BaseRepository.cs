/*
 * Sends license API calls over HTTP and turns the replies into typed results or exceptions. A
 * subclass calls ExecutarRequisicao with a request model, a route and a method. Request builds the
 * message with BuildRequest, sends it synchronously on the instance's HttpClient, and checks the
 * reply in a fixed order before the JSON is read into the result type. BuildRequest puts the
 * model's snake_case object into a JSON body for POST and into a query string for every other
 * method, and adds one header built by Destruct. Unavailable-server statuses, non-JSON replies and
 * 400, 404 and 409 replies throw; other failing statuses return their body like a success.
 */
using LicenseControlLib.ApiRequests.Exceptions;
using LicenseControlLib.ApiRequests.Interfaces;
using LicenseControlLib.ApiRequests.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net;
using System.Text;
using System.Net.Http.Headers;
using System.Web;

namespace LicenseControlLib.ApiRequests.Repositories
{
    /// <summary>
    /// Each instance owns one HttpClient, so it should be disposed, for example in a using block,
    /// to release that client.
    /// </summary>
    public abstract class BaseRepository : IDisposable
    {
        /// <summary>
        /// Created in the constructor and released only by Dispose. Requests sent after Dispose
        /// fail, because a disposed HttpClient throws ObjectDisposedException.
        /// </summary>
        private HttpClient _client;
        
        public BaseRepository()
        {
            // These ServicePointManager settings apply to the whole process, not only to this
            // client, and are set again on every construction. The protocol is set to TLS 1.2
            // alone, replacing any protocols enabled before.
            System.Net.ServicePointManager.Expect100Continue = true;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            _client = new HttpClient();
        }
        
        /// <summary>
        /// Joins arr.Length substrings of v. Piece i has length arr[i] and starts at (i + 1) * 20
        /// plus the lengths of all earlier pieces, so 20 characters are skipped before each piece.
        /// For arr {2, 3}, piece 0 is v.Substring(20, 2) and piece 1 is v.Substring(42, 3). If v is
        /// too short for a piece, Substring throws ArgumentOutOfRangeException.
        /// </summary>
        private string Destruct(string v, int[] arr)
        {
            return String.Join("", arr.Select((x,i) => v.Substring((i + 1) * 20 + arr.Take(i).Aggregate(0, (a, b) => a + b), x)));
        }

        /// <summary>
        /// Builds the message without sending it. A null requisicao gives no body and no query
        /// string. Request never passes formato, so in this class the route always ends in ".json".
        /// </summary>
        protected HttpRequestMessage BuildRequest(string rota, HttpMethod metodo, IRequisicaoDaLicenca requisicao = null, string formato = "json")
        {
            var queryString                 = String.Empty;
            var dados   = default(HttpContent);
            if (requisicao != null)
            {
                var objetoMapeado = requisicao.InSnakeCase();
                // Only POST carries a body. GET, PATCH and any other method send the fields as a
                // query string instead.
                if (metodo == HttpMethod.Post)
                {
                    // Any formato other than "json" labels the body application/xml.
                    var grupoDoConteudoDaRequisicao = formato == "json" ? "application/json" : "application/xml";
                    dados = new System.Net.Http.StringContent(JsonConvert.SerializeObject(objetoMapeado), Encoding.UTF8, grupoDoConteudoDaRequisicao);
                }
                else
                {
                    queryString = ObjetoParaQueryString(objetoMapeado);
                    // An object with no properties yields an empty string, and then no '?' is
                    // added.
                    queryString = String.IsNullOrWhiteSpace(queryString) ? String.Empty : "?" + queryString;
                }
            }
            // For a GET to "licensing/cnpj_valido" with hash "ab" and a null cnpj, the route
            // becomes "licensing/cnpj_valido.json?" followed by hash_license_id=ab and cnpj=null
            // joined by '&'.
            rota             = rota + "." + formato + queryString;
            // rota has no leading slash, so Uri resolves it like a relative link. It is placed
            // after baseUrl's last '/', and any path segment after that slash is replaced.
            var url          = new Uri(new Uri(ApiConfigurations.baseUrl), rota);
            var request      = new HttpRequestMessage(metodo, url);
            // The header name and the source string both come from ApiConfigurations. The fixed
            // length array picks which characters of k form the value, so changing either k or the
            // array changes the header on every request.
            request.Headers.Add(ApiConfigurations.n, Destruct(ApiConfigurations.k, new [] { 6, 8, 10, 6, 7, 3 }));
            // Stays null when there is no body, as for every GET.
            request.Content = dados;
            return request;
        }

        private MultipartFormDataContent ObjetoParaMultipartFormDataContent(object obj)
        {
            var propriedadeDoObjeto = obj.GetType().GetProperties();

            var retorno = new MultipartFormDataContent();
            foreach (var propriedade in propriedadeDoObjeto)
            {
                retorno.Add(new System.Net.Http.StringContent(propriedade.GetValue(obj, null) as string), propriedade.Name);
            }

            return retorno;
        }

        /// <summary>
        /// Turns each public property of obj, read by reflection, into a name=value pair and joins
        /// the pairs with '&amp;'. The names come from the anonymous objects built by InSnakeCase,
        /// so they are the server's snake_case keys. Values are URL-encoded; names are not.
        /// </summary>
        private string ObjetoParaQueryString(object obj)
        {
            var listaDePropriedadeDoObjeto = new List<string>();
            var tipoDoObjeto = obj.GetType();
            var propriedades = tipoDoObjeto.GetProperties();
            foreach (var propriedade in propriedades)
            {
                var valorDaPropriedade = propriedade.GetValue(obj, null);
                string ValorTexto;
                // A null value is sent as the text null, so the server receives the key with that
                // text rather than no key at all.
                if (valorDaPropriedade == null)
                {
                    ValorTexto = "null";
                }
                else if (valorDaPropriedade.GetType() == typeof(bool))
                {
                    // Convert.ToString(true) would give "True"; this branch sends lowercase true
                    // or false instead.
                    ValorTexto = (Convert.ToBoolean(valorDaPropriedade) ? "true" : "false");
                }
                else
                {
                    // Strings pass through unchanged and ints become their decimal text, so 5
                    // gives "5", before URL encoding.
                    ValorTexto = Convert.ToString(propriedade.GetValue(obj, null));
                }
                // UrlEncode turns spaces into '+' and escapes '&' and '=' so a value cannot split
                // its pair. For example, "a b&c" becomes "a+b%26c".
                listaDePropriedadeDoObjeto.Add(propriedade.Name + "=" + HttpUtility.UrlEncode(ValorTexto));
            }
            return String.Join("&", listaDePropriedadeDoObjeto);
        }

        /// <summary>
        /// Blocks on SendAsync and ReadAsStringAsync, then runs the checks in order. First come the
        /// unavailable-server statuses, then the JSON content-type check, and then, after the using
        /// block, the decoding of 400, 404 and 409 errors.
        /// </summary>
        private string Request(string rota, HttpMethod method, IRequisicaoDaLicenca requisicao = null)
        {
            HttpResponseMessage restResponse;
            string content;
            try
            {
                var request = BuildRequest(rota, method, requisicao);
                using (restResponse = _client.SendAsync(request).GetAwaiter().GetResult())
                {
                    content = restResponse.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    // Runs before the content-type check, so a 5xx reply with an HTML page is
                    // reported as an unavailable server rather than as an unexpected format.
                    EstouraExcecaoEmCasosComunsDeErroHttp(restResponse, content);

                    // Any reply, even a 200, whose Content-Type is not application/json throws
                    // here, so only JSON bodies reach deserialization.
                    ValidarFormatoJsonOuEstourarExcecao(restResponse);
                }
            }
            catch (HttpRequestException ex)
            {
                // Timeout and connection failures wrapped in an HttpRequestException become
                // ServidorIndisponivelException, which carries only the route. Any other
                // HttpRequestException becomes RequisicaoException with the full URL and the inner
                // exception, or the original exception when there is no inner one.
                if (ex.InnerException is WebException webException
                    && (webException.Status == WebExceptionStatus.Timeout || webException.Status == WebExceptionStatus.ConnectFailure))
                {
                    throw new ServidorIndisponivelException(webException.Message, rota, null, webException);
                }
                throw new RequisicaoException(ApiConfigurations.baseUrl + "/" + rota, ex.InnerException ?? ex);
            }

            // Reading the status still works after the using block has disposed the response. A
            // non-success status outside 400, 404 and 409, such as a 401 with a JSON body, throws
            // nothing here, and its body is returned like a success.
            if (!restResponse.IsSuccessStatusCode)
            {
                EstouraExcecaoEmCasoDeConflitoENaoEncontrado(restResponse, content);
            }
            return content;
        }

        /// <summary>
        /// Public entry point for the subclasses. Request does every status and format check and
        /// throws on failure, so deserialization only sees a body that passed them. The constraint
        /// limits T to RetornoDaLicenca types with a parameterless constructor, all of which
        /// inherit message and error_code.
        /// </summary>
        public T ExecutarRequisicao<T>(IRequisicaoDaLicenca requisicao, string rota, HttpMethod metodo) where T : RetornoDaLicenca, new()
        {
            var conteudo = Request(rota, metodo, requisicao);
            return this.DesserializarResposta<T>(conteudo);
        }

        private T DesserializarResposta<T>(string content)
        {
            return JsonConvert.DeserializeObject<T>(content);
        }

        /// <summary>
        /// Throws ServidorIndisponivelException for 500, 502, 503, 504, 507 and a status of 0, and
        /// returns at once for every other status. A 503 gives the message "503 - Indisponivel: O
        /// servidor esta indisponivel no momento.". A 502 falls to both default branches and gives
        /// "502 - BadGateway:" followed by the generic network and proxy advice.
        /// </summary>
        protected void EstouraExcecaoEmCasosComunsDeErroHttp(System.Net.Http.HttpResponseMessage response, string responseContent)
        {
            var codesDeServidoresIndisponiveis = new List<HttpStatusCode>
            {
                HttpStatusCode.ServiceUnavailable, //503
                HttpStatusCode.InternalServerError, //500
                HttpStatusCode.BadGateway, //502
                HttpStatusCode.GatewayTimeout, //504
                (HttpStatusCode)507 //Insufficient Storage
            };

            // A status of 0 is not a real HTTP status, so it is grouped with the unavailable codes
            // rather than passed through.
            if (response.StatusCode != 0 && !codesDeServidoresIndisponiveis.Contains(response.StatusCode))
            {
                return;
            }

            // Empty parts are dropped before the parts are joined with a single space.
            var listaParaMontarMensagemDeErro = new List<string>
            {
                TextoParaStatus(response.StatusCode),
                MensagemParaStatus(response.StatusCode),
            }.Where(x => !String.IsNullOrEmpty(x)).ToList();
            // The exception carries only the request path, without host or query, together with
            // the raw response body.
            throw new ServidorIndisponivelException(string.Join(" ", listaParaMontarMensagemDeErro)
                       , response.RequestMessage.RequestUri.AbsolutePath, responseContent, null);
        }

        /// <summary>
        /// Throws only for 409, 404 and 400 and returns for other statuses. The error code picks
        /// the exception type, and the message always has the form "[Licenciamento] C: m" for error
        /// code C and message m. For example, an error_code equal to
        /// ErrosDoServidor.L007.ToString() throws LicencaExpiradaException.
        /// </summary>
        public void EstouraExcecaoEmCasoDeConflitoENaoEncontrado(System.Net.Http.HttpResponseMessage restResponse, string content)
        {
            // Runs before the status filter, so a body that is not valid JSON throws from
            // JsonConvert even for a status this method would otherwise ignore.
            var errorData = JsonConvert.DeserializeObject<RetornoDeErroDoServidor>(content);

            var codesDeErros = new List<HttpStatusCode>()
            {
                HttpStatusCode.Conflict,
                HttpStatusCode.NotFound,
                HttpStatusCode.BadRequest
            };
            if (!codesDeErros.Contains(restResponse.StatusCode))
                return;

            string message = $"[Licenciamento] {errorData.Codigo}: {errorData.message}";
            
            if (string.IsNullOrWhiteSpace(message))
                message = content;


            // L002 and L003 share one exception type. Any code not listed here, or a missing code,
            // falls through to a plain Exception.
            if (ErrosDoServidor.L001.ToString().Equals(errorData.Codigo))
            {
                throw new LicencaServidorNaoEncontradaException(message);
            }
            else if (ErrosDoServidor.L003.ToString().Equals(errorData.Codigo) ||
                ErrosDoServidor.L002.ToString().Equals(errorData.Codigo))
            {
                throw new SistemaServidorNaoEncontradoException(message);
            }
            else if (ErrosDoServidor.L007.ToString().Equals(errorData.Codigo))
            {
                throw new LicencaExpiradaException(message);
            }
            else if (ErrosDoServidor.L019.ToString().Equals(errorData.Codigo))
            {
                throw new LimiteMaximoUsuariosPorLicencaException(message);
            }
            else if (ErrosDoServidor.L021.ToString().Equals(errorData.Codigo))
            {
                throw new CNPJNaoValidoParaProdutoPedidoException(message);
            }
            else
            {
                throw new Exception(message);
            }
        }

        /// <summary>
        /// Compares only the media type, case-insensitively, and ignores parameters such as
        /// charset. A reply with no Content-Type header also fails. The inner exception keeps the
        /// request URI, the status and the media type for diagnosis.
        /// </summary>
        private void ValidarFormatoJsonOuEstourarExcecao(System.Net.Http.HttpResponseMessage response)
        {
            var content = response.Content.Headers.ContentType?.MediaType;

            if (content == null || !content.Equals("application/json", StringComparison.OrdinalIgnoreCase))
            {
                var exception = new Exception($"Requisição {response.RequestMessage.RequestUri} retornou [{response.StatusCode}:{content}]");
                throw new Exception("Recebemos uma resposta inesperada do servidor. Tente novamente mais tarde. StatusCode: " + TextoParaStatus(response.StatusCode) + " " + MensagemParaStatus(response.StatusCode), exception);
            }
        }

        /// <summary>
        /// Short label that starts error messages. Unlisted codes fall back to the number and the
        /// enum name, so 502 gives "502 - BadGateway:".
        /// </summary>
        private string TextoParaStatus(HttpStatusCode statusCode)
        {
            switch (statusCode)
            {
                case HttpStatusCode.NotFound: return "404 - Não encontrado:";
                case HttpStatusCode.ServiceUnavailable: return "503 - Indisponivel:";
                case HttpStatusCode.InternalServerError: return "500 - Erro interno:";
                case HttpStatusCode.Forbidden: return "403 - Proibido:";
                case HttpStatusCode.Unauthorized: return "401 - Não autorizado:";
                case HttpStatusCode.RequestTimeout: return "Tempo excedido:";
                default: return $"{(int)statusCode} - {statusCode}:";
            }
        }

        /// <summary>
        /// Explanation that follows the label from TextoParaStatus. Unlisted codes get the generic
        /// network and proxy advice.
        /// </summary>
        private string MensagemParaStatus(HttpStatusCode statusCode)
        {
            switch (statusCode)
            {
                case HttpStatusCode.NotFound: return "O recurso requisitado ao servidor não foi encontrado.";
                case HttpStatusCode.ServiceUnavailable: return "O servidor esta indisponivel no momento.";
                case HttpStatusCode.InternalServerError: return "Ocorreu um erro interno no servidor";
                case HttpStatusCode.Forbidden: return "Não foi possivel requisitar ao servidor, favor verificar a conexão com a rede, credenciais e configurações de proxy.";
                case HttpStatusCode.Unauthorized: return "A requisição não foi autorizada pelo servidor";
                case HttpStatusCode.RequestTimeout: return "O servidor excedeu o tempo para responder a requisição";
                default: return "Favor verificar a conexão com a rede e as configurações de proxy.";
            }
        }

        /// <summary>
        /// Disposes only the HttpClient; the process-wide ServicePointManager settings made in the
        /// constructor stay in effect.
        /// </summary>
        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
