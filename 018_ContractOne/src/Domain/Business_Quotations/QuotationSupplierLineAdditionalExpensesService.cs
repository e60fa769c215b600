/*
 * Turns the repository's list of additional expenses into rows for one quotation supplier line.
 * AdditionalExpenses reads every expense from the injected repository and wraps each one in a new
 * QuotationSupplierLineAdditionalExpenses tagged with the caller's line id. The repository call
 * takes no line argument, so every line gets the same set of expense codes and names.
 */
using ContractOne.Domain.BusinessOne.AdditionalExpenses;
using ContractOne.Domain.Quotations;
using ContractOne.Domain.Services.Quotations;
using System.Collections.Generic;

namespace ContractOne.Domain.Business_Quotations
{
    public class QuotationSupplierLineAdditionalExpensesService : IQuotationSupplierLineAdditionalExpensesService
    {
        private IAdditionalExpenseRepository _additionalExpenseRepository;

        public QuotationSupplierLineAdditionalExpensesService(IAdditionalExpenseRepository additionalExpenseRepository)
        {
            _additionalExpenseRepository = additionalExpenseRepository;
        }

        public void Add(QuotationSupplierLineAdditionalExpenses quotationSuplierLineAdditionalExpenses)
        {
            throw new System.NotSupportedException();
        }

        public void Remove(QuotationSupplierLineAdditionalExpenses quotationSuplierLineAdditionalExpenses)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Builds one row per repository expense. It copies ExpnsCode and ExpnsName and sets
        /// QuotationSupplierLineId to the argument, and other fields keep their defaults. With
        /// three expenses and id 7, the result holds three rows, each with line id 7. An empty
        /// repository gives an empty list.
        /// </summary>
        public List<QuotationSupplierLineAdditionalExpenses> AdditionalExpenses(int quotationSupplierLineId)
        {
            var retorno = new List<QuotationSupplierLineAdditionalExpenses>();
            foreach (var additionalExpense in _additionalExpenseRepository.GetAllAdditionalExpense())
            {
                var quotationSupplierLineAdditionalExpense = new QuotationSupplierLineAdditionalExpenses();
                quotationSupplierLineAdditionalExpense.QuotationSupplierLineId = quotationSupplierLineId;
                quotationSupplierLineAdditionalExpense.ExpnsCode = additionalExpense.ExpnsCode;
                quotationSupplierLineAdditionalExpense.ExpnsName = additionalExpense.ExpnsName;
                retorno.Add(quotationSupplierLineAdditionalExpense);
            }
            return retorno;
        }

        public void RemoveBySuplierLineId(int suplierLineid)
        {
            throw new System.NotSupportedException();
        }
    }
}
