/*
 * Exception with one fixed, localized message for a validity earlier than the last one reported.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.Approvals.Exceptions
{
    public class ValidityShouldNotLessThanLastReportedValidityException : Exception
    {
        /// <summary>
        /// The message is localized once, when the class is first used, and all instances share
        /// that text.
        /// </summary>
        private static readonly string DefaultMessage = "Vigência não deve ser menor que a última vigência informada".i18n();

        public ValidityShouldNotLessThanLastReportedValidityException() : base(DefaultMessage) { }
    }
}
