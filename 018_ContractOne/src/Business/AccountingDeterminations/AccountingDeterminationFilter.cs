/*
 * Plain settable implementation of IAccountingDeterminationFilter: a date, two integers and
 * several code strings, with no validation or defaults, so unset strings stay null and numbers
 * stay zero.
 */
using System;

namespace ContractOne.Business.AccountingDeterminations
{
    public class AccountingDeterminationFilter : IAccountingDeterminationFilter
    {
        public int Period { get; set; }
        public DateTime FromDate { get; set; }
        public string ItemCode { get; set; }
        public string ItmsGrpCod { get; set; }
        public string WhsCode { get; set; }
        public string BpGrpCod { get; set; }
        public string CardCode { get; set; }
        public string CmpPrivate { get; set; }
        public int Usage { get; set; }
    }
}
