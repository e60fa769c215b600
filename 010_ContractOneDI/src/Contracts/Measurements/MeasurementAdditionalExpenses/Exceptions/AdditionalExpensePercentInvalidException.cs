/*
 * Domain exception that Validate throws when Percent is negative; the localized message says the
 * percent must be zero or more.
 */
using ContractOne.DI.Exceptions;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses.Exceptions
{
    public class AdditionalExpensePercentInvalidException : DomainException
    {
        public AdditionalExpensePercentInvalidException() : base("Percentual da despesa adicional deve ser maior ou igual a zero.".i18n()) { }
    }
}
