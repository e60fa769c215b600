/*
 * Serializable exception for a contract that is not active, with or without its id in the message.
 */
using ContractOne.Common.Localizations;
using System;
using System.Runtime.Serialization;

namespace ContractOne.DI.Exceptions
{
    [Serializable]
    public class NotContractAtiveException : Exception
    {        
        public NotContractAtiveException() : base(LanguageExtension.i18n("O contrato não está ativo."))
        {

        }

        public NotContractAtiveException(string message) : base(message)
        {

        }

        public NotContractAtiveException(string message, Exception inner) : base(message, inner)
        {

        }
        
        /// <summary>
        /// The id fills the placeholder in the localized template, so id 15 yields a message naming
        /// contract [15]; the parameterless form gives the same text without an id.
        /// </summary>
        public NotContractAtiveException(int id) : base(LanguageExtension.i18n("O contrato [{0}] não está ativo.", id))
        {

        }

        protected NotContractAtiveException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
