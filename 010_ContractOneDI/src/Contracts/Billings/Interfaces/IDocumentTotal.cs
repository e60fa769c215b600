/*
 * Exposes a document's total as a decimal through one parameterless call.
 */
namespace ContractOne.DI.Contracts.Billings.Interfaces {
    public interface IDocumentTotal {
        decimal GetDocumentTotal();
    }
}
