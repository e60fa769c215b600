/*
 * Extension methods on RestSharp's RestResponse decide whether a call succeeded and, if it did
 * not, turn the response into an exception. ThrowException runs its checks in a fixed order, and
 * every path ends in a throw, so it never returns normally. ResponseError is the JSON body shape
 * it deserializes. Its FieldsName values are the texts that HasError and HasMsg look for in the
 * raw body.
 */
using Newtonsoft.Json;
using RestSharp;
using System.Net;

namespace ContractOne.Infra.Extensions;

public static class ExceptionExtension
{
    /// <summary>
    /// The status must be in 200..299 and the transport must have completed. For example, 204 with
    /// Completed gives true, but 200 with TimedOut gives false.
    /// </summary>
    public static bool IsSuccessful(this RestResponse restResponse) => restResponse.StatusCode >= HttpStatusCode.OK
        && (int)restResponse.StatusCode <= 299 && restResponse.ResponseStatus == ResponseStatus.Completed;

    public static void ThrowException(this RestResponse restResponse)
    {
        if (restResponse == null)
            throw new Exception("Invalid response");

        // A status of 0 means no HTTP response arrived. When RestSharp recorded no exception, a
        // generic message is raised; when it did, that exception is rethrown.
        if (restResponse.StatusCode == 0 && restResponse.ErrorException == null)
            throw new Exception($"Server is off line or invalid uri (invalid path)");

        if (restResponse.StatusCode == 0 && restResponse.ErrorException != null)
            throw restResponse.ErrorException;

        if (string.IsNullOrEmpty(restResponse.Content) && restResponse.StatusCode.Equals(HttpStatusCode.Unauthorized))
            throw new Exception($"Erro ao requisitar informações\n{restResponse.ErrorMessage}");

        if (string.IsNullOrEmpty(restResponse.Content) && restResponse.StatusCode.Equals(HttpStatusCode.NotFound))
            throw new Exception($"Server is off line or invalid uri (invalid path)");

        // This is a substring test on the raw body text, not a JSON key lookup. It runs before the
        // msg check, so a body holding both texts reports error.
        if (restResponse.HasError())
        {
            ResponseError? info = JsonConvert.DeserializeObject<ResponseError>(restResponse.Content ?? string.Empty);

            throw new Exception(info.error);
        }

        if (restResponse.HasMsg())
        {
            ResponseError? info = JsonConvert.DeserializeObject<ResponseError>(restResponse.Content ?? string.Empty);

            throw new Exception(info.msg);
        }

        throw new Exception($"Erro ao requisitar informações\n{restResponse.ErrorMessage}");
    }

    public static bool HasError(this RestResponse restResponse)
    {
        return restResponse.Content?.Contains(ResponseError.FieldsName.error) == true;
    }

    public static bool HasMsg(this RestResponse restResponse)
    {
        return restResponse.Content?.Contains(ResponseError.FieldsName.msg) == true;
    }
}

public class ResponseError
{
    public string? error { get; set; }
    public string? msg { get; set; }

    /// <summary>
    /// These are the key texts searched for by HasError and HasMsg.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string error = "error";
        public static readonly string msg = "msg";
    }
}
