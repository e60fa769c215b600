/*
 * Exception for a contract with a delivered item still pending return. The parameterless
 * constructor uses a localized default message, and the other constructors use the caller's
 * message unchanged.
 */
using System;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Contracts.Exceptions;

public class ContractItemPendingReturnException : Exception
{
    private static readonly string DefaultMessage = i18n("O contrato possui item entregue com pendência de devolução.");

    public ContractItemPendingReturnException() : base(DefaultMessage) { }
    public ContractItemPendingReturnException(string message) : base(message) { }
    public ContractItemPendingReturnException(string message, Exception innerException) : base(message, innerException) { }
}
