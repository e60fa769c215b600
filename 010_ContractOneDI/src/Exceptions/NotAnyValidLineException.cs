/*
 * Serializable exception stating that the contract has no valid lines.
 */
using ContractOne.Common.Localizations;
using System;
using System.Runtime.Serialization;

namespace ContractOne.DI.Exceptions
{
    [Serializable]
    public class NotAnyValidLineException : Exception
    {
        /// <summary>
        /// Only this form localizes its text; the others take the caller's message and an optional
        /// inner exception, or rebuild the exception from serialized data.
        /// </summary>
        public NotAnyValidLineException() : base(LanguageExtension.i18n("Não existem linhas validas no contrato."))
        {

        }

        public NotAnyValidLineException(string message) : base(message)
        {

        }

        public NotAnyValidLineException(string message, Exception inner) : base(message, inner)
        {

        }

        protected NotAnyValidLineException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
