/*
 * Wraps a list of result messages. HasError is true when any entry's type text equals the Error
 * member's name; an empty list has none.
 */
using ContractOne.Domain.Enums;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.Exceptions;

public class ContractOneResultResponse
{
    public ContractOneResultResponse()
    {
        result = new List<ResultResponse>();
    }
    public List<ResultResponse> result { get; set; }

    public void AddRange(List<ResultResponse> resultResponses)
        => result.AddRange(resultResponses);

    public bool HasError()
        => result.Any(c => c.type == MessageType.Error.ToString());

}
