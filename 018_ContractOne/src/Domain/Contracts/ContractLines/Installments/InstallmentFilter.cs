/*
 * LINQ predicates over Installment: by one id, by a set of ids, or by id when the status is Open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DEnum = ContractOne.Domain.Contracts.ContractLines.Installments.InstallmentStatusEnum;

namespace ContractOne.Domain.Contracts.ContractLines.Installments
{
    public class InstallmentFilter
    {
        public static Expression<Func<Installment, bool>> GetById(int id) => x => x.Id == id;
        /// <summary>
        /// The ids sequence is captured by the expression and enumerated when the predicate is
        /// evaluated.
        /// </summary>
        public static Expression<Func<Installment, bool>> GetByIds(IEnumerable<int> ids) => c => ids.Contains(c.Id);

        public static Expression<Func<Installment, bool>> GetOpenInstallmentByKey(int id) => i => i.Id == id && i.InstallmentStatusId == (int)DEnum.Open;
    }
}
