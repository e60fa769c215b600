/*
 * Serializable exception for a field value longer than allowed; the main constructor fills a
 * localized template, and the other constructors pass their message and inner exception through or
 * support deserialization.
 */
using ContractOne.Common.Localizations;
using System;
using System.Runtime.Serialization;

namespace ContractOne.DI.Exceptions
{
    [Serializable]
    public class FieldLengthException : Exception
    {
        /// <summary>
        /// Arguments fill {0}, {1} and {2} in order, so ("Code", 20, 25) reports a limit of 20
        /// against a current length of 25.
        /// </summary>
        public FieldLengthException(string fieldDescription, int fieldLength, int currentLength): base(LanguageExtension.i18n("Campo [{0}] não pode conter mais que {1} caracteres. Tamanho atual: {2}", fieldDescription, fieldLength, currentLength))
        {
            
        }

        public FieldLengthException(string message) : base(message)
        {

        }

        public FieldLengthException(string message, Exception inner) : base(message, inner)
        {

        }

        protected FieldLengthException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
