/*
 * Serializable exception signalling that an installment export found nothing to export.
 */
using ContractOne.Common.Localizations;
using System;
using System.Runtime.Serialization;

namespace ContractOne.DI.Exceptions
{
    [Serializable]
    public class NoInstallmentsToExportException : Exception
    {
        /// <summary>
        /// The parameterless form localizes the default text; the string forms keep the caller's
        /// message and optional inner exception, and the protected form serves deserialization.
        /// </summary>
        public NoInstallmentsToExportException() : base(LanguageExtension.i18n("Não há parcelas para exportar"))
        {

        }

        public NoInstallmentsToExportException(string message) : base(message)
        {

        }

        public NoInstallmentsToExportException(string message, Exception inner) : base(message, inner)
        {

        }

        protected NoInstallmentsToExportException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
