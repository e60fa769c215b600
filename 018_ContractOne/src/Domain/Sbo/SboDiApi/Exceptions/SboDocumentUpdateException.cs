/*
 * Exception for a failed document update; only the parameterless constructor localizes
 * DefaultMessage, which SboDiService also uses as fallback text.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Sbo.SboDiApi.Exceptions;

public class SboDocumentUpdateException : Exception
{
	public static readonly string DefaultMessage = "Erro ao atualizar documento no SAP.";
	public SboDocumentUpdateException() : base(i18n(DefaultMessage)) { }
	public SboDocumentUpdateException(string message) : base(message) { }
	public SboDocumentUpdateException(string message, Exception innerException) : base(message, innerException) { }
}
