/*
 * Returns the exception's own message, or, when there is an inner exception, that inner
 * exception's full ToString text, which includes its stack trace.
 */
using System;

namespace ContractOne.Domain.Exeptions;

public static class ExceptionCase
{
    public static string Exception(Exception ex)
    {
        if (ex.InnerException is null)
        {
            return ex.Message;
        }

        return Convert.ToString(ex.InnerException);
    }
}
