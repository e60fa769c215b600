/*
 * Wraps a RestSharp RestClient for synchronous and asynchronous GET, POST, PUT and DELETE calls
 * that return RestSharp responses. Each request and header method first checks disposal. A request
 * method then builds a RestRequest through CreateRequest, which copies the shared default headers,
 * and optionally adds a Bearer Authorization header, a JSON body or parameters. It executes
 * through one of four helpers that wrap thrown exceptions in InvalidOperationException. Because
 * ThrowOnAnyError is false on clients built here, HTTP error statuses come back as responses for
 * the caller to inspect. Setting BaseUrl or Timeout disposes the current client and builds a new
 * one from those two values.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ContractOne.Infra.DataConnections
{
    /// <summary>
    /// Cliente REST para comunicação com serviços externos
    /// </summary>
    public class ServiceRestClient : IServiceRestClient, IDisposable
    {
        /// <summary>
        /// CreateRestClient replaces this client rather than changing it. After construction it
        /// holds either the injected client or one built from _baseUrl and _timeout, and this class
        /// disposes it in both cases.
        /// </summary>
        private RestClient _restClient;
        /// <summary>
        /// These headers are copied onto every request when it is created. The default string
        /// comparer makes names case-sensitive, so "Accept" and "accept" are stored as two entries.
        /// </summary>
        private readonly Dictionary<string, string> _defaultHeaders;
        private string _baseUrl;
        /// <summary>
        /// The value is in milliseconds and is converted with TimeSpan.FromMilliseconds when a
        /// client is built, so 30000 becomes a 30-second timeout.
        /// </summary>
        private int _timeout;

        /// <summary>
        /// URL base para as requisições
        /// </summary>
        public string BaseUrl
        {
            get => _baseUrl;
            set
            {
                _baseUrl = value;
                // Rebuilds the client so the new base URL takes effect. An injected client is
                // disposed and replaced by one holding only base URL and timeout, and its other
                // options are not carried over.
                RecreateClientIfNeeded();
            }
        }

        /// <summary>
        /// Timeout das requisições em milissegundos
        /// </summary>
        public int Timeout
        {
            get => _timeout;
            set
            {
                _timeout = value;
                // As with BaseUrl, the new value applies only to requests made through the client
                // rebuilt here.
                RecreateClientIfNeeded();
            }
        }

        private bool _disposed = false;

        /// <summary>
        /// Construtor com cliente REST customizado
        /// </summary>
        public ServiceRestClient(RestClient restClient = null)
        {
            _defaultHeaders = new Dictionary<string, string>();
            // This is set before CreateRestClient so that a client built in the else branch uses
            // the 30000 ms default.
            _timeout = 30000; // 30 segundos por padrão

            if (restClient != null)
            {
                _restClient = restClient;
                // Keeps the property in step with the injected client. An unset BaseUrl becomes an
                // empty string, which CreateRestClient later treats as having no base URL.
                _baseUrl = restClient.Options.BaseUrl?.ToString() ?? string.Empty;
                // Takes the timeout from the injected client when it sets one, replacing the 30000 ms default.
                if (restClient.Options.MaxTimeout > 0)
                    _timeout = restClient.Options.MaxTimeout;
            }
            else
            {
                // Without an injected client, the client starts with no base URL, so request URIs
                // are used as given until BaseUrl is set.
                CreateRestClient();
            }
        }

        /// <summary>
        /// Construtor com URL base
        /// </summary>
        public ServiceRestClient(string baseUrl) : this()
        {
            // this() has already built a client without a base URL. CreateRestClient disposes that
            // client and builds one with baseUrl; new Uri throws UriFormatException when baseUrl
            // is not an absolute URI.
            _baseUrl = baseUrl;
            CreateRestClient();
        }

        #region Métodos GET

        /// <summary>
        /// Every request method follows this pattern: disposal check, request with default headers,
        /// optional Bearer header, then ExecuteRequest&lt;T&gt;, which has RestSharp deserialize
        /// the body into T.
        /// </summary>
        public RestResponse<T> Get<T>(string uri, string token) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Get);
            AddAuthorizationHeader(request, token);

            return ExecuteRequest<T>(request);
        }

        /// <summary>
        /// The cancellationToken is passed to RestSharp's ExecuteAsync. An exception raised by
        /// cancellation arrives wrapped in InvalidOperationException like any other exception.
        /// </summary>
        public async Task<RestResponse<T>> GetAsync<T>(string uri, string token, System.Threading.CancellationToken cancellationToken = default) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Get);
            AddAuthorizationHeader(request, token);

            return await ExecuteRequestAsync<T>(request, cancellationToken);
        }

        /// <summary>
        /// The single parameter goes where type says. For example, ParameterType.QueryString
        /// appends key=value to the URL, while HttpHeader sends it as a header.
        /// </summary>
        public RestResponse<T> Get<T>(string uri, ParameterType type, KeyValuePair<string, object> parameter) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Get);
            request.AddParameter(parameter.Key, parameter.Value, type);

            return ExecuteRequest<T>(request);
        }

        public async Task<RestResponse<T>> GetAsync<T>(string uri, ParameterType type, KeyValuePair<string, object> parameter, System.Threading.CancellationToken cancellationToken = default) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Get);
            request.AddParameter(parameter.Key, parameter.Value, type);

            return await ExecuteRequestAsync<T>(request, cancellationToken);
        }

        /// <summary>
        /// Each dictionary key applies its ParameterType to every pair in its list. A null
        /// dictionary adds nothing.
        /// </summary>
        public RestResponse<T> Get<T>(string uri, Dictionary<ParameterType, List<KeyValuePair<string, object>>> parametersDic) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Get);
            AddParametersDictionary(request, parametersDic);

            return ExecuteRequest<T>(request);
        }

        public async Task<RestResponse<T>> GetAsync<T>(string uri, Dictionary<ParameterType, List<KeyValuePair<string, object>>> parametersDic, System.Threading.CancellationToken cancellationToken = default) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Get);
            AddParametersDictionary(request, parametersDic);

            return await ExecuteRequestAsync<T>(request, cancellationToken);
        }

        /// <summary>
        /// A shorthand for one query-string parameter. The list overloads below add several in list
        /// order, and a null list adds none.
        /// </summary>
        public RestResponse<T> Get<T>(string uri, KeyValuePair<string, string> queryParameter) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Get);
            request.AddParameter(queryParameter.Key, queryParameter.Value, ParameterType.QueryString);

            return ExecuteRequest<T>(request);
        }

        public async Task<RestResponse<T>> GetAsync<T>(string uri, KeyValuePair<string, string> queryParameter, System.Threading.CancellationToken cancellationToken = default) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Get);
            request.AddParameter(queryParameter.Key, queryParameter.Value, ParameterType.QueryString);

            return await ExecuteRequestAsync<T>(request, cancellationToken);
        }

        public RestResponse<T> Get<T>(string uri, List<KeyValuePair<string, string>> queryParameters) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Get);
            AddQueryParameters(request, queryParameters);

            return ExecuteRequest<T>(request);
        }

        public async Task<RestResponse<T>> GetAsync<T>(string uri, List<KeyValuePair<string, string>> queryParameters, System.Threading.CancellationToken cancellationToken = default) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Get);
            AddQueryParameters(request, queryParameters);

            return await ExecuteRequestAsync<T>(request, cancellationToken);
        }

        #endregion

        #region Métodos POST

        /// <summary>
        /// Returns an untyped RestResponse with no deserialization. With null data, neither a body
        /// nor a Content-Type header is sent.
        /// </summary>
        public RestResponse Post(string uri, object data)
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Post);
            AddJsonBody(request, data);

            return ExecuteRequest(request);
        }

        public async Task<RestResponse> PostAsync(string uri, object data, System.Threading.CancellationToken cancellationToken = default)
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Post);
            AddJsonBody(request, data);

            return await ExecuteRequestAsync(request, cancellationToken);
        }

        public RestResponse<T> Post<T>(string uri, object data) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Post);
            AddJsonBody(request, data);

            return ExecuteRequest<T>(request);
        }

        public async Task<RestResponse<T>> PostAsync<T>(string uri, object data, System.Threading.CancellationToken cancellationToken = default) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Post);
            AddJsonBody(request, data);

            return await ExecuteRequestAsync<T>(request, cancellationToken);
        }

        /// <summary>
        /// The Authorization header is added before the body, and a blank token sends the request
        /// without it.
        /// </summary>
        public RestResponse<T> Post<T>(string uri, object data, string token) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Post);
            AddAuthorizationHeader(request, token);
            AddJsonBody(request, data);

            return ExecuteRequest<T>(request);
        }

        public async Task<RestResponse<T>> PostAsync<T>(string uri, object data, string token, System.Threading.CancellationToken cancellationToken = default) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Post);
            AddAuthorizationHeader(request, token);
            AddJsonBody(request, data);

            return await ExecuteRequestAsync<T>(request, cancellationToken);
        }

        #endregion

        #region Métodos PUT

        public RestResponse<T> Put<T>(string uri, object data) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Put);
            AddJsonBody(request, data);

            return ExecuteRequest<T>(request);
        }

        public async Task<RestResponse<T>> PutAsync<T>(string uri, object data, System.Threading.CancellationToken cancellationToken = default) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Put);
            AddJsonBody(request, data);

            return await ExecuteRequestAsync<T>(request, cancellationToken);
        }

        public RestResponse<T> Put<T>(string uri, object data, string token) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Put);
            AddAuthorizationHeader(request, token);
            AddJsonBody(request, data);

            return ExecuteRequest<T>(request);
        }

        public async Task<RestResponse<T>> PutAsync<T>(string uri, object data, string token, System.Threading.CancellationToken cancellationToken = default) where T : new()
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Put);
            AddAuthorizationHeader(request, token);
            AddJsonBody(request, data);

            return await ExecuteRequestAsync<T>(request, cancellationToken);
        }

        #endregion

        #region Métodos DELETE

        /// <summary>
        /// DELETE requests carry no body. Only the default headers are added, plus the
        /// Authorization header in the token overloads.
        /// </summary>
        public RestResponse Delete(string uri)
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Delete);
            return ExecuteRequest(request);
        }

        public async Task<RestResponse> DeleteAsync(string uri, System.Threading.CancellationToken cancellationToken = default)
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Delete);
            return await ExecuteRequestAsync(request, cancellationToken);
        }

        public RestResponse Delete(string uri, string token)
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Delete);
            AddAuthorizationHeader(request, token);

            return ExecuteRequest(request);
        }

        public async Task<RestResponse> DeleteAsync(string uri, string token, System.Threading.CancellationToken cancellationToken = default)
        {
            ThrowIfDisposed();

            var request = CreateRequest(uri, Method.Delete);
            AddAuthorizationHeader(request, token);

            return await ExecuteRequestAsync(request, cancellationToken);
        }

        #endregion

        #region Métodos de configuração

        /// <summary>
        /// Adiciona um header padrão que será enviado em todas as requisições
        /// </summary>
        public void AddDefaultHeader(string name, string value)
        {
            ThrowIfDisposed();

            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentException("Nome do header não pode ser vazio", nameof(name));

            // The indexer replaces an existing header of the same name instead of throwing, and a
            // null value is stored as an empty string. Changes reach only requests created
            // afterwards.
            _defaultHeaders[name] = value ?? string.Empty;
        }

        /// <summary>
        /// Remove um header padrão
        /// </summary>
        public void RemoveDefaultHeader(string name)
        {
            ThrowIfDisposed();

            // A blank name, or a name that isn't stored, is ignored without error.
            if (!string.IsNullOrWhiteSpace(name))
                _defaultHeaders.Remove(name);
        }

        /// <summary>
        /// Limpa todos os headers padrão
        /// </summary>
        public void ClearDefaultHeaders()
        {
            ThrowIfDisposed();
            // Only the stored defaults are removed; requests already built keep the headers copied
            // into them.
            _defaultHeaders.Clear();
        }

        #endregion

        #region Métodos privados

        private void CreateRestClient()
        {
            var options = new RestClientOptions
            {
                Timeout = TimeSpan.FromMilliseconds(_timeout),
                ThrowOnAnyError = false // Deixa para tratar manualmente
            };

            // A null or empty _baseUrl leaves BaseUrl unset on the options, because new Uri would
            // throw on an empty string.
            if (!string.IsNullOrEmpty(_baseUrl))
            {
                options.BaseUrl = new Uri(_baseUrl);
            }

            // The previous client, injected or built here, is disposed before it is replaced, so
            // each rebuild releases it.
            _restClient?.Dispose();
            _restClient = new RestClient(options);
        }

        private void RecreateClientIfNeeded()
        {
            if (_restClient != null)
            {
                CreateRestClient();
            }
        }

        private RestRequest CreateRequest(string uri, Method method)
        {
            // Defaults are copied at this point, so header changes made after a request is created
            // don't reach that request.
            var request = new RestRequest(uri, method);

            // Adiciona headers padrão
            foreach (var header in _defaultHeaders)
            {
                request.AddHeader(header.Key, header.Value);
            }

            return request;
        }

        private static void AddAuthorizationHeader(RestRequest request, string token)
        {
            // A null or whitespace token sends no Authorization header. Otherwise "abc" becomes
            // "Bearer abc", and "bearer abc" is kept as given because the prefix check ignores
            // case.
            if (!string.IsNullOrWhiteSpace(token))
            {
                // Garante que o token tenha o prefixo "Bearer "
                var authHeader = token.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) 
                    ? token 
                    : $"Bearer {token}";
                
                request.AddHeader("Authorization", authHeader);
            }
        }

        private static void AddJsonBody(RestRequest request, object data)
        {
            if (data != null)
            {
                // Content-Type and the serialized body are both skipped when data is null, so a
                // null payload attaches no body.
                request.AddHeader("Content-Type", "application/json");
                request.AddJsonBody(data);
            }
        }

        private static void AddParametersDictionary(RestRequest request, Dictionary<ParameterType, List<KeyValuePair<string, object>>> parametersDic)
        {
            if (parametersDic != null)
            {
                foreach (var paramType in parametersDic)
                {
                    foreach (var parameter in paramType.Value)
                    {
                        request.AddParameter(parameter.Key, parameter.Value, paramType.Key);
                    }
                }
            }
        }

        private static void AddQueryParameters(RestRequest request, List<KeyValuePair<string, string>> queryParameters)
        {
            if (queryParameters != null)
            {
                foreach (var param in queryParameters)
                {
                    request.AddParameter(param.Key, param.Value, ParameterType.QueryString);
                }
            }
        }

        private RestResponse ExecuteRequest(RestRequest request)
        {
            // Exceptions that RestSharp throws are rethrown as InvalidOperationException with the
            // original as InnerException. HTTP failures that don't throw are returned in the
            // response.
            try
            {
                return _restClient.Execute(request);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"Erro ao executar requisição: {ex.Message}", ex);
            }
        }

        private RestResponse<T> ExecuteRequest<T>(RestRequest request) where T : new()
        {
            try
            {
                return _restClient.Execute<T>(request);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"Erro ao executar requisição: {ex.Message}", ex);
            }
        }

        private async Task<RestResponse> ExecuteRequestAsync(RestRequest request, System.Threading.CancellationToken cancellationToken)
        {
            // The async helpers wrap exceptions the same way, so callers catch
            // InvalidOperationException on both paths and read InnerException for the cause.
            try
            {
                return await _restClient.ExecuteAsync(request, cancellationToken);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"Erro ao executar requisição assíncrona: {ex.Message}", ex);
            }
        }

        private async Task<RestResponse<T>> ExecuteRequestAsync<T>(RestRequest request, System.Threading.CancellationToken cancellationToken) where T : new()
        {
            try
            {
                return await _restClient.ExecuteAsync<T>(request, cancellationToken);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"Erro ao executar requisição assíncrona: {ex.Message}", ex);
            }
        }

        private void ThrowIfDisposed()
        {
            // Each request and header method calls this first, so any use after Dispose fails with
            // ObjectDisposedException before the disposed client is touched.
            if (_disposed)
                throw new ObjectDisposedException(nameof(ServiceRestClient));
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already released the client, so the finalizer need not run.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The _disposed flag turns repeated Dispose calls into no-ops. The client is disposed
            // even when it was injected, so the caller must not keep using it.
            if (!_disposed && disposing)
            {
                _restClient?.Dispose();
                _defaultHeaders?.Clear();
                _disposed = true;
            }
        }

        ~ServiceRestClient()
        {
            Dispose(false);
        }

        #endregion
    }
}
