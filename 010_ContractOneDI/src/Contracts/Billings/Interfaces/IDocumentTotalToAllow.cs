/*
 * Exposes, as a decimal, the document total that may be allowed.
 */
namespace ContractOne.DI.Contracts.Billings.Interfaces {
    public interface IDocumentTotalToAllow {
        decimal GetDocTotalToAllow();
    }
}
