/*
 * Serializable exception that rejects inserting a measurement while a required document is
 * missing.
 */
using ContractOne.Common.Localizations;
using System;
using System.Runtime.Serialization;

namespace ContractOne.DI.Exceptions
{
    [Serializable]
    public class MeasurementMissingDocumentExcepition : Exception
    {
        /// <summary>
        /// Only this form localizes its message; the string-taking forms use caller text as given,
        /// and the protected form rebuilds the exception during deserialization.
        /// </summary>
        public MeasurementMissingDocumentExcepition() : base(LanguageExtension.i18n("Não é possivel inserir medição faltando documento!"))
        {

        }

        public MeasurementMissingDocumentExcepition(string message) : base(message)
        {

        }

        public MeasurementMissingDocumentExcepition(string message, Exception inner) : base(message, inner)
        {

        }

        protected MeasurementMissingDocumentExcepition(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
