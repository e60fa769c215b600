/*
 * Appends result messages to a list. Success entries are typed Information and errors are typed
 * Error, and the numeric id is stored as text in the group field. Every overload goes through
 * AddResponse, which throws ArgumentNullException on a null list.
 */
using ContractOne.Domain.Enums;
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.Exceptions;

public static class ResultResponseExtensions
{
    private const string DefaultSuccessMessage = "Operação realizada com sucesso.";

    /// <summary>
    /// Without a message argument, the fixed default success text becomes the title.
    /// </summary>
    public static void AddSuccess(this List<ResultResponse> responses, int id)
        => responses.AddResponse(MessageType.Information, DefaultSuccessMessage, id.ToString());

    public static void AddSuccess(this List<ResultResponse> responses, int id, string successMessage)
        => responses.AddResponse(MessageType.Information, successMessage, id.ToString());

    public static void AddError(this List<ResultResponse> responses, int id, string errorMessage)
        => responses.AddResponse(MessageType.Error, errorMessage, id.ToString());

    /// <summary>
    /// Uses the exception's full ToString, so the title holds the type, message and stack trace,
    /// not only Message.
    /// </summary>
    public static void AddError(this List<ResultResponse> responses, int id, Exception ex)
        => responses.AddResponse(MessageType.Error, ex.ToString(), id.ToString());

    private static void AddResponse(this List<ResultResponse> responses, MessageType type, string message, string id)
    {
        if (responses == null) throw new ArgumentNullException(nameof(responses));
        responses.Add(new ResultResponse(type.ToString(), message, id));
    }
}
