/*
 * Holds a cost center's lock flag and inactivity date range; Validate returns error entries.
 */
namespace ContractOne.Domain.Security.Settings.CenterCostPeriods;

using System;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;

public class CenterCostPeriod
{
    public int Id { get; set; }
    public string DimCode { get; set; }
    public string OcrCode { get; set; }
    public string OcrName { get; set; }
    public string Locked { get; set; }
    public DateTime? DateInactivityInitial { get; set; }
    public DateTime? DateInactivityFinal { get; set; }

    /// <summary>
    /// Only DimCode is checked. A null or empty DimCode gives one error entry, and an empty result
    /// list means the record passed.
    /// </summary>
    public ContractOneResultResponse Validate()
    {
        var result = new ContractOneResultResponse();

        if (String.IsNullOrEmpty(this.DimCode))
        {
            result.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidCenterCostCode), this.DimCode));
        }

        return result;
    }
}
