/*
 * Manages transaction control records through an injected repository. Each lookup pairs an object
 * type with the letter from SboTransactionControl.GetTransactionType; the object type is a
 * SAPbobsCOM object type converted to its integer and written as text. The two Set methods look up
 * a record, throw if it is missing, set ProcessByDi to 1 or 0, and save the record through the
 * repository.
 */
using System;

namespace ContractOne.DI.Sbo.SboTransactionControls
{
    public class SboTransactionControlService : ISboTransactionControlService
    {
        private readonly ISboTransactionControlRepository _sboTransactionControlRepository;

        public SboTransactionControlService(ISboTransactionControlRepository sboTransactionControlRepository)
        {
            _sboTransactionControlRepository = sboTransactionControlRepository;
        }

        /// <summary>
        /// Adds only when no record exists yet for the same ObjType and TransactionType pair; a
        /// second call with the same pair returns without adding.
        /// </summary>
        public void AddTransactionControl(SboTransactionControl sboTransactionControl)
        {
            var transactionControl = _sboTransactionControlRepository.GetByObjTypeAndTransactionType(
                sboTransactionControl.ObjType, 
                sboTransactionControl.TransactionType
                );

            if (transactionControl is not null) return;

            _sboTransactionControlRepository.Add(sboTransactionControl);
        }

        public void SetTransactionControlPurchaseInvoiceProcess(TransactionTypeEnum transactionType, bool processByAddon)
        {
            var transactionControl = GetByObjTypeAndTransactionType(SAPbobsCOM.BoObjectTypes.oPurchaseInvoices, transactionType);

            if (transactionControl is null)
            {
                throw new Exception("Controle de transação '" + SboTransactionControl.GetTransactionType(transactionType) + "' para nota fiscal de entrada não encontrado.");
            }

            // The bool is stored as an int: true becomes 1 and false becomes 0.
            transactionControl.ProcessByDi = processByAddon ? 1 : 0;
            _sboTransactionControlRepository.Update(transactionControl);
        }

        public void SetTransactionControlPurchaseOrderProcess(TransactionTypeEnum transactionType, bool processByAddon)
        {
            var transactionControl = GetByObjTypeAndTransactionType(SAPbobsCOM.BoObjectTypes.oPurchaseOrders, transactionType);

            if (transactionControl is null)
            {
                throw new Exception("Controle de transação '" + SboTransactionControl.GetTransactionType(transactionType) + "' para pedido de compra não encontrado.");
            }

            transactionControl.ProcessByDi = processByAddon ? 1 : 0;
            _sboTransactionControlRepository.Update(transactionControl);
        }

        /// <summary>
        /// Example: oPurchaseInvoices with TransactionTypeEnum.Update queries with the enum's
        /// integer value as a string and "U". An enum value that GetTransactionType does not handle
        /// throws ArgumentException before any query runs.
        /// </summary>
        public SboTransactionControl GetByObjTypeAndTransactionType(SAPbobsCOM.BoObjectTypes boObjectTypes, TransactionTypeEnum transactionType)
        {
            string objType = SboTransactionControl.GetTransactionType(transactionType);

            var transactionControl = _sboTransactionControlRepository.GetByObjTypeAndTransactionType(
                ((int)boObjectTypes).ToString(),
                objType
                );

            return transactionControl;
        }

        /// <summary>
        /// Add and Update call the record's own Add and Update methods directly, not the
        /// repository.
        /// </summary>
        public void Add(SboTransactionControl sboTransactionControl)
        {
            sboTransactionControl.Add();
        }

        public void Update(SboTransactionControl sboTransactionControl)
        {
            sboTransactionControl.Update();
        }
    }
}
