/*
 * Exception asking the user to pick an option to insert; its message passes through i18n once,
 * statically.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Additivies.Exceptions;

public class SelectAnOptionInsertException: Exception
{
    private static readonly string DefaultMessage = "Selecione uma opção para inserir.".i18n();
    public SelectAnOptionInsertException() : base(DefaultMessage)
    { }
}
