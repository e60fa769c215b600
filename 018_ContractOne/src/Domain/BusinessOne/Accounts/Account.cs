/*
 * Plain data holder for an account: its code, its name, three flag strings, a decimal current
 * total and a type. It carries no logic.
 */
namespace ContractOne.Domain.BusinessOne.Accounts
{
    public class Account
    {
        public string AcctCode { get; set; }

        public string AcctName { get; set; }

        public string Postable { get; set; }

        public string LocManTran { get; set; }

        public decimal CurrTotal { get; set; }

        public string ActType { get; set; }

    }
}
