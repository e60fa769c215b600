/*
 * Lower-case property bag for one result message: type, title, description, subtitle and group.
 * The shorter constructors leave description and subtitle null, and the two-argument form also
 * leaves group null.
 */
namespace ContractOne.Domain.Exeptions;

public class ResultResponse
{
    public ResultResponse(string typeResult, string titleResult, string descriptionResult, string subTitleResult, string groupResult)
    {
        type = typeResult;
        title = titleResult;
        description = descriptionResult;
        subtitle = subTitleResult;
        group = groupResult;
    }

    public ResultResponse(string typeResult, string titleResult, string groupResult)
    {
        type = typeResult;
        title = titleResult;
        group = groupResult;
    }

    public ResultResponse(string typeResult, string titleResult)
    {
        type = typeResult;
        title = titleResult;
    }

    /// <summary>
    /// ContractOneResultResponse.HasError compares this case-sensitively against the name of
    /// MessageType.Error, so error entries must hold exactly that name.
    /// </summary>
    public string type { get; set; }
    public string title { get; set; }
    public string description { get; set; }
    public string subtitle { get; set; }
    public string group { get; set; }
}
