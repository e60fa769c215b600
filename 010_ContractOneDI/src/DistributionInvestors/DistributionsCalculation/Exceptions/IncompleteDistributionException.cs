/*
 * Exception raised when some items of a distribution calculation could not be worked out. It
 * carries either a fixed default message passed through i18n at each construction, or a
 * caller-supplied message with an optional inner exception.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation.Exceptions
{ 
    public class IncompleteDistributionException : Exception
    {
        private static readonly string DefaultMessage = "Não foi possível realizar a apuração de alguns itens da distribuição.";

        public IncompleteDistributionException() : base(DefaultMessage.i18n())
        {
            
        }

        public IncompleteDistributionException(string message) : base(message)
        {
        }

        public IncompleteDistributionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
