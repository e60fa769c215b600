/*
 * Installs a global exception handler that turns any unhandled exception into an
 * application/problem+json response. The handler picks a status from the exception type and builds
 * a ProblemDetails. Its title comes from ProblemDetailsException's lookup and its detail is the
 * exception message. It logs this under a logger named after the failing request path, then writes
 * the serialized body. Domain exceptions that hold several errors are first wrapped in an
 * AggregateException, so the same builder serves them too.
 */
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Text.Json;
using ContractOne.Domain.Exeptions;
using ContractOne.Shared.Web.Exceptions;
using FluentValidation;
using log4net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Shared.Web.Extensions;

public static class ProblemDetailsExtensions
{
    public static void UseProblemDetailsExceptionHandler(this IApplicationBuilder app)
    {
        app.UseExceptionHandler(builder =>
        {
            builder.Run(async context =>
            {
                var exceptionHandlerFeature = context.Features.Get<IExceptionHandlerFeature>();
                // When the feature is absent, nothing is written here and the response keeps
                // whatever state it already has.
                if (exceptionHandlerFeature != null)
                {
                    var log = LogManager.GetLogger(exceptionHandlerFeature.Path);
                    var contextException = exceptionHandlerFeature.Error;
                    ProblemDetails? erroProblem = null;

                    // An explicit ProblemDetailsException status wins. Request-parsing errors map
                    // to 400, both kinds of validation exception and the domain multi-error type
                    // map to 409, and anything else maps to 500.
                    if (contextException is ProblemDetailsException problemDetailsException)
                    {
                        erroProblem = GerarProblema(context, problemDetailsException.HttpStatus,
                            problemDetailsException);
                    }
                    else if (contextException is BadHttpRequestException badHttpRequestException)
                    {
                        erroProblem = GerarProblema(context, HttpStatusCode.BadRequest, badHttpRequestException);
                    }
                    else if (contextException is System.ComponentModel.DataAnnotations.ValidationException validationException)
                    {
                        erroProblem = GerarProblema(context, HttpStatusCode.Conflict, validationException);
                    }
                    else if (contextException is FluentValidation.ValidationException validationFluentException)
                    {
                        erroProblem = GerarProblema(context, HttpStatusCode.Conflict, validationFluentException);
                    }
                    else if (contextException is ContractOne.Domain.Exeptions.Exceptions exceptions)
                    {
                        erroProblem = GerarProblemaComMultiplosErros(context, HttpStatusCode.Conflict, exceptions);
                    }
                    else
                    {
                        erroProblem = GerarProblema(context, HttpStatusCode.InternalServerError, contextException);
                    }

                    // GerarProblema always sets Status, so reading Value here cannot fail.
                    context.Response.StatusCode = erroProblem.Status.Value;
                    context.Response.ContentType = "application/problem+json";
                    // Logs the original exception rather than the wrapper, so its own stack trace
                    // is kept.
                    log.Error(erroProblem.Detail, contextException);
                    var json = JsonSerializer.Serialize(erroProblem);
                    await context.Response.WriteAsync(json);
                }
            });
        });
    }

    private static ProblemDetails GerarProblemaComMultiplosErros(HttpContext context,
        HttpStatusCode HttpStatusCodeConflict, ContractOne.Domain.Exeptions.Exceptions excecao)
    {
        // AggregateException builds its Message from the inner messages, so the single Detail
        // string carries every error.
        AggregateException erros = new AggregateException(excecao.AllExceptions);
        return GerarProblema(context, HttpStatusCodeConflict, erros);
    }

    public static ProblemDetails GerarProblema(HttpContext context, HttpStatusCode status, Exception exception)
    {
        return new ProblemDetails
        {
            Instance = context.Request.HttpContext.Request.Path,
            Title = ProblemDetailsException.ObterTituloPorStatusHttp(status),
            Status = (int)status,
            Detail = exception.Message
        };
    }
}
