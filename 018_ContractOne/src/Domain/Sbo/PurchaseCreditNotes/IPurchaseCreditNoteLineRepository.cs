/*
 * Yes-or-no devolution check for a DocEntry, from credit note lines.
 */
namespace ContractOne.Domain.Sbo.PurchaseCreditNotes;

public interface IPurchaseCreditNoteLineRepository
{
    bool ExistDevolution(int docEntry);
}
