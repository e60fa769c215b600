/*
 * Abstract base for the domain's exceptions. Subclasses pass a message, and optionally an inner
 * exception, through to it.
 */
using System;

namespace ContractOne.Domain.Exceptions;

public abstract class DomainException : Exception
{
    protected DomainException(string message) : base(message)
    {
    }

    protected DomainException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
