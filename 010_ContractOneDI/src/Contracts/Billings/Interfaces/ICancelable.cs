/*
 * Cancelable billing with a U_TX_Just text, a default reason id, and a cancel call whose two flags
 * both default to false.
 */
namespace ContractOne.DI.Contracts.Billings.Interfaces {
    public interface ICancelable {
        string U_TX_Just { get; set; }

        int DefaultReasonIdToCancelInMemory { get; set; }
        void CancelBilling(bool cancelOnDocDate = false, bool itsRefund = false);
    }
}
