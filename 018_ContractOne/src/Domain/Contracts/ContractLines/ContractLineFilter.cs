/*
 * Reusable LINQ predicates over ContractLine: by line id, by contract id, or a contract's lines
 * that still have balance.
 */
using System;
using System.Linq.Expressions;

namespace ContractOne.Domain.Contracts.ContractLines
{
    public class ContractLineFilter
    {
        public static Expression<Func<ContractLine, bool>> GetById(int id) => c => c.Id == id;

        public static Expression<Func<ContractLine, bool>> GetByContractId(int contractId) => c => c.ContractId == contractId;

        /// <summary>
        /// The balance must be strictly positive, so zero and negative balances are excluded.
        /// </summary>
        public static Expression<Func<ContractLine, bool>> HasBalance(int contractId) => c => c.ContractId == contractId && c.LineTotalBalance > decimal.Zero;
    }
}
