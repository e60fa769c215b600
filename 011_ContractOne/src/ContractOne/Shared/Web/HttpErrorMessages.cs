/*
 * Portuguese titles for common HTTP error statuses, read by ProblemDetailsException's title
 * lookup. Also holds a format string for status numbers that have no HttpStatusCode name.
 */
using System.Net;

namespace ContractOne.Shared.Web;

public static class HttpErrorMessages
{
    /// <summary>
    /// {0} receives the numeric status, so 499 produces this message with 499 in place of the
    /// placeholder.
    /// </summary>
    public static string HttpStatusNotFound = "Status Http {0} não foi encontrado";

    /// <summary>
    /// Covers 400 through 417 and 500 through 505; any other status falls back to its enum name.
    /// This is a public mutable static, so entries changed at runtime alter the titles of every
    /// later response.
    /// </summary>
    public static Dictionary<HttpStatusCode, string> Messages = new Dictionary<HttpStatusCode, string>
    {
        { HttpStatusCode.BadRequest, "Solicitação inválida" },
        { HttpStatusCode.Unauthorized, "Não autorizado" },
        { HttpStatusCode.PaymentRequired, "Pagamento necessário" },
        { HttpStatusCode.Forbidden, "Proibido" },
        { HttpStatusCode.NotFound, "Não encontrado" },
        { HttpStatusCode.MethodNotAllowed, "Método não permitido" },
        { HttpStatusCode.NotAcceptable, "Não aceito" },
        { HttpStatusCode.ProxyAuthenticationRequired, "Autenticação de proxy necessária" },
        { HttpStatusCode.RequestTimeout, "Tempo de solicitação esgotado" },
        { HttpStatusCode.Conflict, "Conflito" },
        { HttpStatusCode.Gone, "Perdido" },
        { HttpStatusCode.LengthRequired, "Duração necessária" },
        { HttpStatusCode.PreconditionFailed, "Falha de pré-condição" },
        { HttpStatusCode.RequestEntityTooLarge, "Solicitação da entidade muito extensa" },
        { HttpStatusCode.RequestUriTooLong, "Solicitação de URL muito Longa" },
        { HttpStatusCode.UnsupportedMediaType, "Tipo de mídia não suportado" },
        { HttpStatusCode.RequestedRangeNotSatisfiable, "Solicitação de faixa não satisfatória" },
        { HttpStatusCode.ExpectationFailed, "Falha na expectativa" },
        { HttpStatusCode.InternalServerError, "Erro do servidor interno" },
        { HttpStatusCode.NotImplemented, "Não implementado" },
        { HttpStatusCode.BadGateway, "Porta de entrada ruim" },
        { HttpStatusCode.ServiceUnavailable, "Serviço indisponível" },
        { HttpStatusCode.GatewayTimeout, "Tempo limite da porta de entrada" },
        { HttpStatusCode.HttpVersionNotSupported, "Versão HTTP não suportada" }
    };
}
