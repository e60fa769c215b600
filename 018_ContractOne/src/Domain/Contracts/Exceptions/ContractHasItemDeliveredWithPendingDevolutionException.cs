/*
 * Exception for a contract that has an open sales order derived from a delivery. The parameterless
 * constructor uses a default message localized through i18n, and the other constructors use the
 * caller's message as given.
 */
using System;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Contracts.Exceptions;

public class ContractHasItemDeliveredWithPendingDevolutionException : Exception
{
    /// <summary>
    /// Because the field is static readonly, i18n runs once, when the type is first initialized,
    /// and not on every throw.
    /// </summary>
    private static readonly string DefaultMessage = i18n("O contrato possui pedido de venda com status em aberto derivado de entrega.");

    public ContractHasItemDeliveredWithPendingDevolutionException() : base(DefaultMessage) { }
    public ContractHasItemDeliveredWithPendingDevolutionException(string message) : base(message) { }
    public ContractHasItemDeliveredWithPendingDevolutionException(string message, Exception innerException) : base(message, innerException) { }
}
