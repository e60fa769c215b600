/*
 * Exception for a failed document cancel; only the parameterless constructor localizes
 * DefaultMessage, which SboDiService also localizes as its fallback text when no message is given.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Sbo.SboDiApi.Exceptions;

public class SboDocumentCancellationException : Exception
{
	public static readonly string DefaultMessage = "Erro ao cancelar documento no SAP.";
	public SboDocumentCancellationException() : base(i18n(DefaultMessage)) { }
	public SboDocumentCancellationException(string message) : base(message) { }
	public SboDocumentCancellationException(string message, Exception innerException) : base(message, innerException) { }
}
