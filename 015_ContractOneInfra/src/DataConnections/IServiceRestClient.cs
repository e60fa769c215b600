/*
 * Declares a disposable contract for calling an HTTP service with RestSharp types. It pairs each
 * synchronous GET, POST, PUT and DELETE method with a task-based twin whose cancellation token
 * defaults to none, and adds members for the base address, the timeout and default headers. Every
 * generic method requires a result type with a parameterless constructor. Callers get the
 * RestSharp response object rather than a bare value, so they read the status and any error from
 * it.
 */
using RestSharp;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ContractOne.Infra.DataConnections
{
    public interface IServiceRestClient : IDisposable
    {
        string BaseUrl { get; set; }
        int Timeout { get; set; }

        #region GET Metodos
        RestResponse<T> Get<T>(string uri, string token) where T : new();
        Task<RestResponse<T>> GetAsync<T>(string uri, string token, CancellationToken cancellationToken = default) where T : new();

        /// <summary>
        /// The ParameterType argument decides where the single name and value pair is placed in the
        /// request, such as query, header or URL segment.
        /// </summary>
        RestResponse<T> Get<T>(string uri, ParameterType type, KeyValuePair<string, object> parameter) where T : new();
        Task<RestResponse<T>> GetAsync<T>(string uri, ParameterType type, KeyValuePair<string, object> parameter, CancellationToken cancellationToken = default) where T : new();

        /// <summary>
        /// Groups parameters by ParameterType, so one call can mix kinds, for example two query
        /// values and one header held in separate lists under their own keys.
        /// </summary>
        RestResponse<T> Get<T>(string uri, Dictionary<ParameterType, List<KeyValuePair<string, object>>> parametersDic) where T : new();
        Task<RestResponse<T>> GetAsync<T>(string uri, Dictionary<ParameterType, List<KeyValuePair<string, object>>> parametersDic, CancellationToken cancellationToken = default) where T : new();

        /// <summary>
        /// String-only overloads for query values, taking either one pair or a list of pairs.
        /// </summary>
        RestResponse<T> Get<T>(string uri, KeyValuePair<string, string> queryParameter) where T : new();
        Task<RestResponse<T>> GetAsync<T>(string uri, KeyValuePair<string, string> queryParameter, CancellationToken cancellationToken = default) where T : new();

        RestResponse<T> Get<T>(string uri, List<KeyValuePair<string, string>> queryParameters) where T : new();
        Task<RestResponse<T>> GetAsync<T>(string uri, List<KeyValuePair<string, string>> queryParameters, CancellationToken cancellationToken = default) where T : new();
        #endregion

        #region POST Metodos
        /// <summary>
        /// The non-generic Post and Delete return a plain RestResponse with no typed result.
        /// </summary>
        RestResponse Post(string uri, object data);
        Task<RestResponse> PostAsync(string uri, object data, CancellationToken cancellationToken = default);

        RestResponse<T> Post<T>(string uri, object data) where T : new();
        Task<RestResponse<T>> PostAsync<T>(string uri, object data, CancellationToken cancellationToken = default) where T : new();

        RestResponse<T> Post<T>(string uri, object data, string token) where T : new();
        Task<RestResponse<T>> PostAsync<T>(string uri, object data, string token, CancellationToken cancellationToken = default) where T : new();
        #endregion

        #region PUT Metodos
        RestResponse<T> Put<T>(string uri, object data) where T : new();
        Task<RestResponse<T>> PutAsync<T>(string uri, object data, CancellationToken cancellationToken = default) where T : new();

        RestResponse<T> Put<T>(string uri, object data, string token) where T : new();
        Task<RestResponse<T>> PutAsync<T>(string uri, object data, string token, CancellationToken cancellationToken = default) where T : new();
        #endregion

        #region DELETE Metodos
        RestResponse Delete(string uri);
        Task<RestResponse> DeleteAsync(string uri, CancellationToken cancellationToken = default);

        RestResponse Delete(string uri, string token);
        Task<RestResponse> DeleteAsync(string uri, string token, CancellationToken cancellationToken = default);
        #endregion

        #region DEFAULT Metodos
        /// <summary>
        /// These three members manage a header set kept on the client instance, so an added header
        /// stays until it is removed or cleared.
        /// </summary>
        void AddDefaultHeader(string name, string value);
        void RemoveDefaultHeader(string name);
        void ClearDefaultHeaders();
        #endregion
    }
}
