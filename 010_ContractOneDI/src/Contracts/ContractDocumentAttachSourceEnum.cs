/*
 * Where a contract's attached document comes from: entered manually, or taken from a draft
 * document.
 */
namespace ContractOne.DI.Contracts {


    public enum ContractDocumentAttachSourceEnum {
        None = 0,
        Manual = 1,
        DraftDocument = 2
    }
}
