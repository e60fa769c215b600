/*
 * Domain exception that Validate throws when ExpnsName is null, empty or whitespace; the message
 * is localized through i18n.
 */
using ContractOne.DI.Exceptions;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses.Exceptions
{
    public class AdditionalExpenseNameRequiredException : DomainException
    {
        public AdditionalExpenseNameRequiredException() : base("Nome da despesa adicional deve ser informado.".i18n()) { }
    }
}
