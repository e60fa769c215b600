/*
 * Declares cancelling orders and invoices by object type, document object type and doc entry. Only
 * invoice cancellation takes a cancel-on-document-date flag.
 */
using Obberel.DI.B1.Documents;
using SAPbobsCOM;

namespace ContractOne.DI.Sbo.Interfaces
{
    public interface ICancelDocumentSboService
    {
        void CancelOrder(BoObjectTypes objType, eDocumentObjectType eDocObjType, int docEntry);
        void CancelInvoice(BoObjectTypes objType, eDocumentObjectType eDocObjType, int docEntry, bool cancelOnDocDate);
    }
}
