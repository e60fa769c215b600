/*
 * Lists every AdditionalExpense, with no filter parameter.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.AdditionalExpenses
{
    public interface IAdditionalExpenseRepository
    {
        List<AdditionalExpense> GetAllAdditionalExpense();
    }
}
