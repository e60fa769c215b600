/*
 * Serializable exception that blocks exporting a contract whose status is not draft, correction or
 * pending approval.
 */
using ContractOne.Common.Localizations;
using System;
using System.Runtime.Serialization;

namespace ContractOne.DI.Exceptions
{
    [Serializable]
    public class InvalidContractStatusForExportationException : Exception
    {
        /// <summary>
        /// Only this parameterless form passes its text through LanguageExtension.i18n; the others
        /// take a ready message, optionally wrapping an inner exception, and the protected one
        /// supports deserialization.
        /// </summary>
        public InvalidContractStatusForExportationException() : base(LanguageExtension.i18n("A exportação só é permitida para contratos com status 'Rascunho', 'Correção' ou 'Pendente de Aprovação'."))
        {

        }

        public InvalidContractStatusForExportationException(string message) : base(message)
        {

        }

        public InvalidContractStatusForExportationException(string message, Exception inner) : base(message, inner)
        {

        }

        protected InvalidContractStatusForExportationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
