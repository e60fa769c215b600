/*
 * Exception asking the user to select a deposit, with a message passed through i18n once.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Additivies.Exceptions;

public class SelectADeposit: Exception
{
    private static readonly string DefaultMessage = "Selecione um Depósito".i18n();
    public SelectADeposit() : base(DefaultMessage)
    { }
}
