/*
 * Holds one predicate that matches an installment by id only while its status is Open, the same
 * test as InstallmentFilter.GetOpenInstallmentByKey.
 */
using System;
using System.Linq.Expressions;
using DEnum = ContractOne.Domain.Contracts.ContractLines.Installments.InstallmentStatusEnum;
namespace ContractOne.Domain.Contracts.ContractLines.Installments
{
    public class InstallmentsResultFilter
    {
        public static Expression<Func<Installment, bool>> GetOpenInstallmentByKey(int id) => 
            i => i.Id == id && i.InstallmentStatusId == (int)DEnum.Open;
    }
}
