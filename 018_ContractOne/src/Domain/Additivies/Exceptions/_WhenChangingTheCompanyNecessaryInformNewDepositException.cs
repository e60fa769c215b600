using System;
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Additivies.Exceptions;

/// <summary>
/// Raised when the branch changes without a new deposit being given; its message matches
/// SelectAPaymentMethod.
/// </summary>
public class WhenChangingTheCompanyNecessaryInformNewDepositException: Exception
{
    private static readonly string DefaultMessage = "Selecione uma Forma de Pagamento.".i18n();
    public WhenChangingTheCompanyNecessaryInformNewDepositException() : base(DefaultMessage)
    { }
}
