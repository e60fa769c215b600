/*
 * Exception that pairs a message with a numeric error code, which is set once in the constructor
 * and is read-only afterwards.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Exceptions
{
    public class ExceptionSAPDI : Exception
    {
        public ExceptionSAPDI(int errorCode, string message): base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; private set; }
    }
}
