/*
 * Declares transaction control records found by object type and transaction type strings, plus add
 * and update.
 */
using Obberel.DI;

namespace ContractOne.DI.Sbo.SboTransactionControls
{
    public interface ISboTransactionControlRepository
    {
        SboTransactionControl GetByObjTypeAndTransactionType(string boObjectType, string transactionType);
        void Add(SboTransactionControl sboTransactionControl);
        void Update(SboTransactionControl sboTransactionControl);
    }
}
