/*
 * Base exception whose constructors are protected, so it can only be created through a derived
 * class.
 */
using System;

namespace ContractOne.DI.Exceptions;

public class DomainException : Exception
{
    protected DomainException(string message) : base(message)
    {
        
    }

    protected DomainException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
