/*
 * Declares the filter passed to IAccountingDeterminationService: a period and start date, plus
 * item, item group, warehouse, partner group, partner, private and usage codes.
 */
using System;

namespace ContractOne.Business.AccountingDeterminations
{
    public interface IAccountingDeterminationFilter
    {
        int Period { get; set; }
        DateTime FromDate { get; set; }
        string ItemCode { get; set; }
        string ItmsGrpCod { get; set; }
        string WhsCode { get; set; }
        string BpGrpCod { get; set; }
        string CardCode { get; set; }
        string CmpPrivate { get; set; }
        int Usage { get; set; }
    }
}
