/*
 * Holds contract numbering settings: initial and next number, prefix, object type and contract
 * type. Validate reports missing values, and IncremmentNextNumber advances the counter.
 */
namespace ContractOne.Domain.Security.Settings.AlternativeNumberContracts;
using System;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;

public class AlternativeNumberContract
{
    public int Id { get; set; }
    public int? ObjectTypeDocument { get; set; }
    public int? InitialNumber { get; set; }
    public int? NextNumber { get; set; }
    public string Prefix { get; set; }
    public int? ContractType { get; set; }

    /// <summary>
    /// Adds one error entry per missing field instead of throwing, each tagged with Prefix. For the
    /// numeric fields, null and zero both count as missing. ObjectTypeDocument is not checked.
    /// </summary>
    public ContractOneResultResponse Validate()
    {
        var result = new ContractOneResultResponse();

        if (this.InitialNumber is null || this.InitialNumber.Equals(0))
        {
            result.result.Add(new ResultResponse(MessageType.Error.ToString(),
                  MessageService.Message(MessageSystem.InitialNumberIsNotNull), this.Prefix));
        }

        if (this.NextNumber is null || this.NextNumber.Equals(0))
        {
            result.result.Add(new ResultResponse(MessageType.Error.ToString(),
                  MessageService.Message(MessageSystem.NextNumberIsNotNull), this.Prefix));
        }

        if (string.IsNullOrEmpty(this.Prefix))
        {
            result.result.Add(new ResultResponse(MessageType.Error.ToString(),
                  MessageService.Message(MessageSystem.PrefixIsNotNull), this.Prefix));
        }

        if (this.ContractType is null || this.ContractType.Equals(0))
        {
            result.result.Add(new ResultResponse(MessageType.Error.ToString(),
                  MessageService.Message(MessageSystem.ContractTypeIsNotNull), this.Prefix));
        }

        return result;
    }

    /// <summary>
    /// Raises NextNumber to InitialNumber when it is below, otherwise adds one: Initial 10 with
    /// Next 5 gives 10, and Next 10 gives 11. If either value is null the comparison is false, and
    /// NextNumber += 1 leaves a null NextNumber null.
    /// </summary>
    public void IncremmentNextNumber()
    {
        if (this.NextNumber < this.InitialNumber)
        {
            this.NextNumber = this.InitialNumber;
        }
        else
        {
            this.NextNumber += 1;
        }
    }
}
