/*
 * Collects ResultResponse entries in a list that starts empty, and reports an error when any
 * entry's type string equals the name of MessageType.Error.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Exeptions;

public class ContractOneResultResponse
{
    public ContractOneResultResponse()
    {
        result = new List<ResultResponse>();
    }
    public List<ResultResponse> result { get; set; }

    public void AddRange(List<ResultResponse> resultResponses)
    {
        result.AddRange(resultResponses);
    }
    public bool HasError()
    {
        return result.Any(c => c.type == MessageType.Error.ToString());
    }
}
