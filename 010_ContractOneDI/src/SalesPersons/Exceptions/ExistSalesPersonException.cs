/*
 * Exception for an SlpCode (responsible) value that is not valid; its fixed message goes through
 * i18n once, when the type is first used.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.SalesPersons.Exceptions;

public class ExistSalesPersonException : Exception
{
    public ExistSalesPersonException()
        : base(DefaultMessage) { }

    private static readonly string
        DefaultMessage = "O campo SlpCode(Responsável) não está com um valor válido.".i18n();
}
