/*
 * Reads accounts from the OACT table through the base repository's expression lookups. It offers
 * single-account lookup by code and a sorted list of postable accounts that can be narrowed by a
 * name fragment.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.Accounts;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;


namespace ContractOne.Infra.BusinessOne.Account
{
    public class AccountRepository : BaseRepository<Domain.BusinessOne.Accounts.Account>, IAccountRepository
    {
        public AccountRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }
        public Domain.BusinessOne.Accounts.Account Get(string acctCode)
        {
            return GetRecordBy(x => x.AcctCode == acctCode);
        }

        /// <summary>
        /// This runs the same lookup as Get and returns the whole account row.
        /// </summary>
        public Domain.BusinessOne.Accounts.Account GetBalance(string acctCode)
        {
            return GetRecordBy(x => x.AcctCode == acctCode);
        }

        public IEnumerable<Domain.BusinessOne.Accounts.Account> GetAll(string name)
        {

            // Only accounts whose Postable flag is exactly "Y" are listed, ordered by AcctCode.
            var lst = GetListBy(x => x.Postable == "Y").OrderBy(acct => acct.AcctCode);
            // A null name returns every postable account. Otherwise the match is a
            // case-insensitive substring test through ToLower, so "cash" matches "Petty Cash", and
            // an empty string matches every account.
            return name == null
                ? lst
                : lst.Where(account => account.AcctName.ToLower().Contains(name.ToLower()))
                    .OrderBy(acct => acct.AcctCode).ToList();
        }
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            string tableName = "OACT";
            fluentMappingBuilder.Entity<Domain.BusinessOne.Accounts.Account>().HasTableName(tableName);
        }



    }
}
