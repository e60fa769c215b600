/*
 * Defines exceptions that carry fixed Portuguese default messages: an invalid effective date, an
 * invalid measurement type, and a list-of-items request on a contract whose billing or measurement
 * mode does not allow it.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.Contracts.Exceptions
{
    public class ExistEffectiveDateException : Exception
    {
        private static readonly string DefaultMessage = "O campo EffectiveDate(Vigência para linhas do rateio) não está com um valor válido.";
        public ExistEffectiveDateException() : base(DefaultMessage) {}
    }

    public class ExistMeasurementByEnumException : Exception
    {
        /// <summary>
        /// The static readonly field runs i18n only once, when the type is initialised, so every
        /// instance gets the same message text.
        /// </summary>
        private static readonly string DefaultMessage = "O campo MeasurementBy(Tipo de medição) não está com um valor válido.".i18n();
        public ExistMeasurementByEnumException() : base(DefaultMessage) {}
    }

    public class ListItemsException : Exception
    {
        private static readonly string DefaultMessage = "O processo de lista de itens é possível apenas para contratos faturados por [medição/parcelado medido] e medidos por [valor].".i18n();
        public ListItemsException() : base(DefaultMessage) {}
    }
}
