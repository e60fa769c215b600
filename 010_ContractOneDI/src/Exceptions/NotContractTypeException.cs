/*
 * Serializable exception raised when no contract type is defined.
 */
using ContractOne.Common.Localizations;
using System;
using System.Runtime.Serialization;

namespace ContractOne.DI.Exceptions
{
    [Serializable]
    public class NotContractTypeException : Exception
    {
        /// <summary>
        /// Only this form localizes its text; the string forms use the caller's message, optionally
        /// with an inner exception, and the protected form supports deserialization.
        /// </summary>
        public NotContractTypeException() : base(LanguageExtension.i18n("Não definido tipo de contrato."))
        {

        }

        public NotContractTypeException(string message) : base(message)
        {

        }

        public NotContractTypeException(string message, Exception inner) : base(message, inner)
        {

        }

        protected NotContractTypeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
