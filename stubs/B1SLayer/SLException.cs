// Stand-in for the B1SLayer client's SLException (an error answered by the Service Layer), written from its callers.
using System;

namespace B1SLayer
{
    public class SLException : Exception
    {
        public SLException(string message, SLErrorDetails errorDetails, Exception innerException = null) : base(message, innerException)
        {
            ErrorDetails = errorDetails;
        }

        public SLErrorDetails ErrorDetails { get; }
    }

    /// <summary>
    /// The ERP's error code (e.g. "-5002") and message.
    /// </summary>
    public class SLErrorDetails
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }
}
