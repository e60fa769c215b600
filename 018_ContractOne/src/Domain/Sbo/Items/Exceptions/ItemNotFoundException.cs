/*
 * Exception for an item code with no item. One constructor formats the default message with the
 * code through i18n, while the other passes a caller's message and inner exception through
 * unchanged.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Sbo.Items.Exceptions;

public class ItemNotFoundException : Exception
{
    public ItemNotFoundException(string itemCode) : base(DefaultMessage.i18n(itemCode)){}
    public ItemNotFoundException(string message, Exception innerException) : base(message, innerException) { }
    
    /// <summary>
    /// A static field initializer runs before any instance constructor, so DefaultMessage is
    /// already set when the first constructor reads it.
    /// </summary>
    private static readonly string DefaultMessage = "Não encontrado item com código [{0}]";
}
