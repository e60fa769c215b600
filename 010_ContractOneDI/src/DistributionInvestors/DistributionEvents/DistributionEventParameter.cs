/*
 * Carries the inputs for one distribution event through IDistributionEventParameter as plain
 * settable properties, with no checks of its own. Strings start as null, and the numbers, the date
 * and Origin hold their default values until a caller sets them.
 */
using System;

namespace ContractOne.DI.DistributionInvestors.DistributionEvents;

public class DistributionEventParameter : IDistributionEventParameter
{
    public string? Description { get; set; }
    public int ReleaseTypeId { get; set; }
    public DistributionEventOriginEnum Origin { get; set; }
    public DateTime ReferenceDate { get; set; }
    public int ContractId { get; set; }
    public int TransId { get; set; }
    public int LineId { get; set; }
    public string? ShortName { get; set; }
    public string? LongName { get; set; }
    public decimal EventValue { get; set; }
    public int UndertakingId { get; set; }
    public string? UndertakingCode { get; set; }
    public int Installments { get; set; }
    public string? SpreadsheetFilePath { get; set; }
    public string? UserName { get; set; }
    public string? LineObservation { get; set; }


    public string? ContractNumber { get; set; }
    public string? ProcessError { get; set; }
}
