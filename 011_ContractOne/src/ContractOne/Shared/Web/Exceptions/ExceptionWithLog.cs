/*
 * An exception that writes its message and inner exception to a log4net logger named
 * ExceptionWithLog as soon as it is constructed, even if it is never thrown.
 */
using log4net;

namespace ContractOne.Shared.Web.Exceptions;

public class ExceptionWithLog : Exception
{
    public ExceptionWithLog(string errorMessage, Exception innerException)
        : base(errorMessage, innerException)
    {
        var log = LogManager.GetLogger("ExceptionWithLog");
        log.Error(errorMessage, innerException);
    }
}
