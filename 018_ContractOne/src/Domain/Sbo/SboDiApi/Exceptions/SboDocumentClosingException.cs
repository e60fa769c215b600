/*
 * Exception for a failed document close; the parameterless constructor localizes DefaultMessage,
 * while SboDiService passes it to GetLastError without i18n.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Sbo.SboDiApi.Exceptions;

public class SboDocumentClosingException : Exception
{
	public static readonly string DefaultMessage = "Erro ao fechar documento no SAP.";
	public SboDocumentClosingException() : base(i18n(DefaultMessage)) { }
	public SboDocumentClosingException(string message) : base(message) { }
	public SboDocumentClosingException(string message, Exception innerException) : base(message, innerException) { }
}
