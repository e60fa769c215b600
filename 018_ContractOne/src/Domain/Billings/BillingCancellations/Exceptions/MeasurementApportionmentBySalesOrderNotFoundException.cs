/*
 * Raised when none of a measurement's apportionments has the requested sales order DocEntry. i18n
 * receives the entry number to fill the {0} placeholder.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.Domain.Billings.BillingCancellations.Exceptions
{
    public class MeasurementApportionmentBySalesOrderNotFoundException : Exception
    {
        public MeasurementApportionmentBySalesOrderNotFoundException(int salesOrderDocEntry)
            : base(DefaultMessage.i18n(salesOrderDocEntry)) { }

        /// <summary>
        /// Takes a custom message and inner exception in place of the formatted default.
        /// </summary>
        public MeasurementApportionmentBySalesOrderNotFoundException(string message, Exception innerException)
            : base(message, innerException) { }

        private static readonly string DefaultMessage = "Não foi possível encontrar rateio de medição com Nº de pedido de venda [{0}]";
    }
}
