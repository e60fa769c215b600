/*
 * Contract for the filter GetAccountingDetermination reads: Period picks the fiscal-year category,
 * and the codes and Usage select OGAR rows.
 */
using System;

namespace ContractOne.DI.AccountingDeterminations;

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
