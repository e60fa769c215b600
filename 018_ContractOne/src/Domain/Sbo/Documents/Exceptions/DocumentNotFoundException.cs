/*
 * Reports that a document of a given object type and entry could not be found.
 */
using System;
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo.Documents;

namespace ContractOne.Domain.Sbo.Documents.Exceptions
{
    public class DocumentNotFoundException : Exception
    {
        /// <summary>
        /// {0} takes the display name from DocObjectType.GetName and {1} the entry, both filled by
        /// LanguageExtension.i18n; the other constructors use the caller's message as given.
        /// </summary>
        private static readonly string DefaultMessage = "Não foi possível localizar [{0}] Nº[{1}] no SAP.";

        public DocumentNotFoundException(eDocObjectType objectType, int docEntry) :
                        base(LanguageExtension.i18n(DefaultMessage, DocObjectType.GetName(objectType), docEntry)) { }
        public DocumentNotFoundException(string message) : base(message) { }
        public DocumentNotFoundException(string message, Exception innerException) :
                        base(message, innerException) { }
    }
}
