/*
 * Holds one account's budget totals and derives a remaining balance from them. Every column is a
 * settable value. Only Balance is computed, and only through SetBalance, so callers must call it
 * before reading Balance.
 */
using System;

namespace ContractOne.Domain.BusinessOne.Budget
{
    public class Budget
    {
        public int AbsId { get; set; }

        public string AcctCode { get; set; }

        public int BgdCode { get; set; }

        public string FatherCode { get; set; }

        public decimal FthrPrcnt { get; set; }

        public decimal DebLTotal { get; set; }

        public decimal CredLTotal { get; set; }

        public decimal DebSTotal { get; set; }

        public decimal CredSTotal { get; set; }

        public decimal DebRLTotal { get; set; }

        public decimal CrdRLTotal { get; set; }

        public decimal DebRSTotal { get; set; }

        public decimal CrdRSTotal { get; set; }

        public decimal FtrIDRLSum { get; set; }

        public decimal FtrIDRSSum { get; set; }

        public decimal FtrICRLSum { get; set; }

        public decimal FtrICRSSum { get; set; }

        public decimal FtrODRLSum { get; set; }

        public decimal FtrOCRLSum { get; set; }

        public decimal FtrODRSSum { get; set; }

        public decimal FtrOCRSSum { get; set; }

        public DateTime FinancYear { get; set; }

        public int Instance { get; set; }

        public int? UserSign { get; set; }

        public int? SCNCounter { get; set; }

        /// <summary>
        /// The private setter ties Balance to SetBalance, so a freshly built Budget reports 0.
        /// </summary>
        public decimal Balance { get; private set;  }

        /// <summary>
        /// Saldo OrçadoS - Saldo atual
        /// </summary>
        public Budget SetBalance(decimal accoundBalance)
        {
            // Subtracts the passed balance from DebSTotal alone and ignores every other total. For
            // example, DebSTotal 1000 and accoundBalance 350 give 250, and an account balance
            // above DebSTotal gives a negative result.
            this.Balance = this.DebSTotal - accoundBalance;
            // Returns the same instance so the call can be chained.
            return this;
        }
    }
}
