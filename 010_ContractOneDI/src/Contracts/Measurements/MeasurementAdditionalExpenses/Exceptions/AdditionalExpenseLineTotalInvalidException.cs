/*
 * Domain exception that Validate throws when LineTotal is negative; the localized message says the
 * value must be zero or more.
 */
using ContractOne.DI.Exceptions;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses.Exceptions
{
    public class AdditionalExpenseLineTotalInvalidException : DomainException
    {
        public AdditionalExpenseLineTotalInvalidException() : base("Valor da despesa adicional deve ser maior ou igual a zero.".i18n()) { }
    }
}
