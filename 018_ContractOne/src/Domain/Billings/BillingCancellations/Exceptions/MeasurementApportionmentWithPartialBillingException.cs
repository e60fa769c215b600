/*
 * Raised when an apportionment that has a sales order is cancelled while its billing is still
 * active. Environment.NewLine fills each {0}, splitting the localized message into lines.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.Domain.Billings.BillingCancellations.Exceptions
{
    public class MeasurementApportionmentWithPartialBillingException : Exception
    {
        public MeasurementApportionmentWithPartialBillingException()
            : base(DefaultMessage.i18n(Environment.NewLine)) { }

        /// <summary>
        /// Takes a custom message and inner exception in place of the formatted default.
        /// </summary>
        public MeasurementApportionmentWithPartialBillingException(string message, Exception innerException)
            : base(message, innerException) { }

        private static readonly string DefaultMessage = "Não é possível cancelar pré-fatura. {0}Foi realizado faturamento parcial da medição vinculada ao registro selecionado. {0}Necessário cancelar todas as faturadas vinculadas a medição do registro selecionado.";
    }
}
