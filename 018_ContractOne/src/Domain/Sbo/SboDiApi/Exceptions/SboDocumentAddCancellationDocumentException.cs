/*
 * Exception for a failed cancellation-document creation; the parameterless constructor localizes
 * DefaultMessage through i18n, while the other constructors take their message unchanged.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Sbo.SboDiApi.Exceptions;

public class SboDocumentAddCancellationDocumentException : Exception
{
	/// <summary>
	/// Public so callers can localize it themselves, as SboDiService does before appending the DI
	/// error.
	/// </summary>
	public static readonly string DefaultMessage = "Não foi possível criar documento de cancelamento.";
	public SboDocumentAddCancellationDocumentException() : base(i18n(DefaultMessage)) { }
	public SboDocumentAddCancellationDocumentException(string message) : base(message) { }
	public SboDocumentAddCancellationDocumentException(string message, Exception innerException) : base(message, innerException) { }
}
