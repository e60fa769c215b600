/*
 * Domain exception that Validate throws when ExpnsCode is not greater than zero; the message is
 * localized through i18n.
 */
using ContractOne.DI.Exceptions;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses.Exceptions
{
    public class AdditionalExpenseCodeRequiredException : DomainException
    {
        public AdditionalExpenseCodeRequiredException() : base("Código da despesa adicional deve ser informado.".i18n()) { }
    }
}
