/*
 * Holds one result message with lower-case properties type, title, description, subtitle and
 * group. The three-argument constructor leaves description and subtitle null.
 */
namespace ContractOne.Domain.Exceptions;

public class ResultResponse(
    string? typeResult,
    string? titleResult,
    string? descriptionResult,
    string? subTitleResult,
    string? groupResult)
{

    public ResultResponse(string? typeResult, string? titleResult, string? groupResult)
        : this(typeResult, titleResult, null, null, groupResult)
    {
    }


    public string? type { get; set; } = typeResult;
    public string? title { get; set; } = titleResult;
    public string? description { get; set; } = descriptionResult;
    public string? subtitle { get; set; } = subTitleResult;
    public string? group { get; set; } = groupResult;
}
