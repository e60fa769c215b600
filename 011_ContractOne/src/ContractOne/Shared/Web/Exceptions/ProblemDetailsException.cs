/*
 * An exception that carries the HTTP status the error handler should return, together with a
 * lookup that turns any status into a readable title.
 */
using System.Net;

namespace ContractOne.Shared.Web.Exceptions;

public class ProblemDetailsException : Exception
{
    public HttpStatusCode HttpStatus { get; set; }

    public ProblemDetailsException(string mensagem, HttpStatusCode status) : base(mensagem)
    {
        HttpStatus = status;
    }

    public ProblemDetailsException(string mensagem, Exception inner, HttpStatusCode status) : base(mensagem, inner)
    {
        HttpStatus = status;
    }

    public static string ObterTituloPorStatusHttp(HttpStatusCode status)
    {
        if (HttpErrorMessages.Messages.TryGetValue(status, out var title))
        {
            return title;
        }

        // Codes missing from the table fall back to the enum member name, such as Accepted for
        // 202; a number with no enum member gets the formatted not-found text instead.
        return Enum.GetName(typeof(HttpStatusCode), status)
               ?? string.Format(HttpErrorMessages.HttpStatusNotFound, (int)status);
    }
}
