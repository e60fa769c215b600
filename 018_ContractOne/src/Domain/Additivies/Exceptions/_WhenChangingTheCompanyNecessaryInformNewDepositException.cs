using System;
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Additivies.Exceptions;

/// <summary>
/// Raised when the branch changes without a new deposit being given.
/// </summary>
public class WhenChangingTheCompanyNecessaryInformNewDepositException: Exception
{
    private static readonly string DefaultMessage = "Ao alterar a empresa é necessário informar um novo depósito.".i18n();
    public WhenChangingTheCompanyNecessaryInformNewDepositException() : base(DefaultMessage)
    { }
}
