/*
 * Serializable exception stating that exporting installments is not allowed.
 */
using ContractOne.Common.Localizations;
using System;
using System.Runtime.Serialization;

namespace ContractOne.DI.Exceptions
{
    [Serializable]
    public class NotInstallmentExportationException : Exception
    {
        /// <summary>
        /// Only this parameterless form passes its text through LanguageExtension.i18n; the others
        /// take a ready message and an optional inner exception, and the protected one serves
        /// deserialization.
        /// </summary>
        public NotInstallmentExportationException() : base(LanguageExtension.i18n("A exportação de parcelas não é permitida."))
        {

        }

        public NotInstallmentExportationException(string message) : base(message)
        {

        }

        public NotInstallmentExportationException(string message, Exception inner) : base(message, inner)
        {

        }

        protected NotInstallmentExportationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
