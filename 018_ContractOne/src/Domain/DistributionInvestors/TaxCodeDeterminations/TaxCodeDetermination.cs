/*
 * Holds the fields of one tax code determination entry as plain settable properties with no logic:
 * AbsId, LineNum, SeqNum, WTCode, WTName, Account, EffecDate, decimal ValueFrom, Deduct and Rate,
 * and WTCur.
 */
using System;

namespace ContractOne.Domain.DistributionInvestors.TaxCodeDeterminations;

public class TaxCodeDetermination
{
    public int AbsId { get; set; }
    public int LineNum { get; set; }
    public int SeqNum { get; set; }
    public string WTCode { get; set; }
    public string WTName { get; set; }
    public string Account { get; set; }
    public DateTime EffecDate { get; set; }
    public decimal ValueFrom { get; set; }
    public decimal Deduct { get; set; }
    public decimal Rate { get; set; }
    public string WTCur { get; set; }
}
