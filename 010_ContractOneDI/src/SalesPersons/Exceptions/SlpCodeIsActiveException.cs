/*
 * Exception for an SlpCode value that is not active; its fixed message goes through i18n once,
 * when the type is first used.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.SalesPersons.Exceptions;

public class SlpCodeIsActiveException : Exception
{
    public SlpCodeIsActiveException()
        : base(DefaultMessage) { }

    private static readonly string
        DefaultMessage = "O valor informado no campo SlpCode(Resopnsável) não está ativo.".i18n();
}
