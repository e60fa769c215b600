/*
 * Thrown when a document cannot be found; the type-and-entry constructor builds a localized
 * message from the document type name and entry number, while the others pass the message through.
 */
using System;
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo.Documents;

namespace ContractOne.Domain.Sbo.Documents.Exceptions
{
    public class DocumentNotFoundExeption : Exception
    {
        private static readonly string DefaultMessage = "Não foi possível localizar [{0}] Nº[{1}] no SAP.";

        public DocumentNotFoundExeption(eDocObjectType objectType, int docEntry) : base(DefaultMessage.i18n(DocObjectType.GetName(objectType), docEntry))
        {

        }

        public DocumentNotFoundExeption(string message) : base(message)
        {

        }

        public DocumentNotFoundExeption(string message, Exception innerException) : base(message, innerException)
        {

        }
    }
}
