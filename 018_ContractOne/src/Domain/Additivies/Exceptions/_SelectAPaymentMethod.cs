/*
 * Exception asking the user to select a payment method, with a message passed through i18n
 * statically.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Additivies.Exceptions;

public class SelectAPaymentMethod: Exception
{
    private static readonly string DefaultMessage = "Selecione uma Forma de Pagamento.".i18n();
    public SelectAPaymentMethod() : base(DefaultMessage)
    { }
}
