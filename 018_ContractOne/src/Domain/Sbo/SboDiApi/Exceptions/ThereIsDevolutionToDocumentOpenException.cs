/*
 * Raised by SboDiService when a purchase invoice has a return but is itself not closed; it has no
 * default message.
 */
namespace ContractOne.Domain.Sbo.SboDiApi.Exceptions;

public class ThereIsDevolutionToDocumentOpenException : Exception
{
	public ThereIsDevolutionToDocumentOpenException(string message) : base(message) { }
	public ThereIsDevolutionToDocumentOpenException(string message, Exception innerException) : base(message, innerException) { }
}
