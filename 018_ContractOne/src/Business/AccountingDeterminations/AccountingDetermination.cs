/*
 * Two plain data shapes: an expense and revenue account pair, and a custom row pairing a
 * table-and-field reference with a field and a value.
 */
using ContractOne.Domain.Extensions;
using LinqToDB.Data;
namespace ContractOne.Business.AccountingDeterminations
{
    public class AccountingDetermination
    {
        public string ExpenseAccount { get; set; }

        public string RevenueAccount { get; set; }
    }
    public class AccountingDeterminationCustom
    {
        public int Id { get; set; }

        public string TableAndField { get; set; }

        public string Field { get; set; }

        public string Value { get; set; }
        
    }
}
