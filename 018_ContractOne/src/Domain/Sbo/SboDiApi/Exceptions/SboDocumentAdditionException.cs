/*
 * Exception for a failed document add; only the parameterless constructor localizes
 * DefaultMessage, which SboDiService also localizes as its fallback text when no message is given.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Sbo.SboDiApi.Exceptions;

public class SboDocumentAdditionException : Exception
{
	public static readonly string DefaultMessage = "Erro ao adicionar documento no SAP.";
	public SboDocumentAdditionException() : base(i18n(DefaultMessage)) { }
	public SboDocumentAdditionException(string message) : base(message) { }
	public SboDocumentAdditionException(string message, Exception innerException) : base(message, innerException) { }
}
