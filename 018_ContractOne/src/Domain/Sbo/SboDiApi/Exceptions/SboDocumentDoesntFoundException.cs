/*
 * Exception for a document that cannot be found; the docEntry constructor formats the private
 * DefaultMessage through i18n, so 42 fills the {0} slot.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Sbo.SboDiApi.Exceptions;

public class SboDocumentDoesntFoundException : Exception
{
	static readonly string DefaultMessage = "Não foi possível localizar registro número [{0}] no SAP.";
	public SboDocumentDoesntFoundException(int docEntry) : base(i18n(DefaultMessage, docEntry)) { }
	public SboDocumentDoesntFoundException(string message) : base(message) { }
	public SboDocumentDoesntFoundException(string message, Exception innerException) : base(message, innerException) { }
}
