using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.Exeptions;

/// <summary>
/// The failures a validation collects instead of stopping at the first one; thrown as a whole
/// when the caller asks for it (the web API answers it with every message).
/// </summary>
public class Exceptions : Exception
{
    public List<ContractOneException> AllExceptions { get; } = new List<ContractOneException>();

    public override string Message => string.Join(Environment.NewLine, AllExceptions.Select(e => e.Message));

    public void Add(ContractOneException exception)
    {
        AllExceptions.Add(exception);
    }

    public void AddError(string message)
    {
        Add(new ContractOneException(message));
    }

    /// <summary>
    /// The failure of one field: the field's name goes in the exception's description.
    /// </summary>
    public void AddError(string message, string fieldName)
    {
        Add(new ContractOneException(ExceptionType.Error, message, fieldName));
    }

    public void JoinExceptions(Exceptions exceptions)
    {
        if (exceptions != null) AllExceptions.AddRange(exceptions.AllExceptions);
    }

    /// <summary>
    /// With throwExceptions set, a non-empty list is thrown.
    /// </summary>
    public bool HasExceptions(bool throwExceptions = false)
    {
        if (AllExceptions.Count > 0 && throwExceptions) throw this;
        return AllExceptions.Count > 0;
    }
}
