/*
 * Plain property bag for IAccountingDeterminationFilter: the service turns Period into the
 * fiscal-year category and the codes, Usage and CmpPrivate into OGAR match conditions.
 */
using System;

namespace ContractOne.DI.AccountingDeterminations;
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
