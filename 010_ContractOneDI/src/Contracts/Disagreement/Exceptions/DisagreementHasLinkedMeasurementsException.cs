/*
 * Exception for disagreement lines with linked measurements. The details-only constructor formats
 * the fixed message through i18n, with a newline before the details. The other constructor takes a
 * ready message and an inner exception.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.Contracts.Disagreement.Exceptions
{
    public class DisagreementHasLinkedMeasurementsException : Exception
    {
        private static readonly string DefaultMessage = "Não é possível prosseguir com o distrato, pois foram encontradas medições vinculadas às linhas informadas:{0}{1}";
        public DisagreementHasLinkedMeasurementsException(string measurementDetails)
            : base(LanguageExtension.i18n(DefaultMessage, Environment.NewLine, measurementDetails)) { }
        public DisagreementHasLinkedMeasurementsException(string message, Exception innerException)
            : base(message, innerException) { }    
    }
}
