/*
 * Serializable exception raised when an operation targets a contract line that has already been
 * released.
 */
using System;
using System.Runtime.Serialization;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Exceptions
{
    [Serializable]
    public class LineHasBeenReleasedException : Exception
    {

        /// <summary>
        /// The default text is localized here; the other constructors accept caller text, an
        /// optional inner exception, or serialized state.
        /// </summary>
        public LineHasBeenReleasedException() : base(LanguageExtension.i18n("A linha já foi liberada."))
        {
        }

        public LineHasBeenReleasedException(string message): base(message)
        {
        }

        public LineHasBeenReleasedException(string message, Exception inner) : base(message, inner)
        {
        }

        protected LineHasBeenReleasedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
