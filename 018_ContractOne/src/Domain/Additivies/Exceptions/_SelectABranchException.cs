/*
 * Exception asking the user to select a branch; its message passes through i18n once, statically.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Additivies.Exceptions;

public class SelectABranchException: Exception
{
    private static readonly string DefaultMessage = "Selecione uma Filial.".i18n();
    public SelectABranchException() : base(DefaultMessage)
    { }
}
