/*
 * Links a user to a cost center with a lock flag and an inactivity date range; Validate lists what
 * is missing.
 */
namespace ContractOne.Domain.Security.Settings.CenterCostUsers;

using System;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;

public class CenterCostUser
{
    public int Id { get; set; }
    public string DimCode { get; set; }
    public string OcrCode { get; set; }
    public string OcrName { get; set; }
    public string UserName { get; set; }
    public string Locked { get; set; }
    public DateTime? DateInactivityInitial { get; set; }
    public DateTime? DateInactivityFinal { get; set; }

    /// <summary>
    /// Both checks run, so a record lacking both DimCode and UserName gets two entries. Each entry
    /// carries DimCode as its value, including the one for a missing UserName.
    /// </summary>
    public ContractOneResultResponse Validate()
    {
        var result = new ContractOneResultResponse();

        if (String.IsNullOrEmpty(this.DimCode))
        {
            result.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidCenterCostCode), this.DimCode));
        }
        if (String.IsNullOrEmpty(this.UserName))
        {
            result.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidUserCode), this.DimCode));
        }

        return result;
    }
}
