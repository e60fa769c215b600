/*
 * Exception asking for a different branch; its message passes through i18n once, in a static
 * field.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Additivies.Exceptions;

public class SelectADifferentBranchException: Exception
{
    private static readonly string DefaultMessage = "Selecione uma Filial diferente.".i18n();
    public SelectADifferentBranchException() : base(DefaultMessage)
    { }
}
