/*
 * Declares operations on SboTransactionControl entries, which are looked up by a DI API object
 * type together with a TransactionTypeEnum. It has two setters, each taking a transaction type and
 * a processByAddon flag: one for purchase invoices and one for purchase orders.
 */
using SAPbobsCOM;

namespace ContractOne.DI.Sbo.SboTransactionControls
{
    public interface ISboTransactionControlService
    {
        void AddTransactionControl(SboTransactionControl sboTransactionControl);
        void SetTransactionControlPurchaseInvoiceProcess(TransactionTypeEnum transactionType, bool processByAddon);
        void SetTransactionControlPurchaseOrderProcess(TransactionTypeEnum transactionType, bool processByAddon);
        SboTransactionControl GetByObjTypeAndTransactionType(BoObjectTypes boObjectTypes, TransactionTypeEnum transactionType);
        void Add(SboTransactionControl sboTransactionControl);
        void Update(SboTransactionControl sboTransactionControl);
    }
}
