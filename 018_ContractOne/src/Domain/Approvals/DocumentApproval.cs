/*
 * Holds two approval records. ApprovalDocument carries the user and step codes of a pending
 * approval. DocumentApproval describes a document awaiting approval, computing its priority and a
 * search string in the constructor.
 */
using ContractOne.Domain.CommonData;

namespace ContractOne.Domain.Approvals;

public class ApprovalDocument
{
    public ApprovalDocument(int userId, int wddCode, int stepCode, int wstCode)
    {
        UserId = userId;
        WddCode = wddCode;
        StepCode = stepCode;
        WstCode = wstCode;
    }

    public int UserId { get; set; }
    public int WddCode { get; set; }
    public int WstCode { get; set; }
    public int StepCode { get; set; }
}

public class DocumentApproval
{
    public DocumentApproval(DateTime? dateAdd,
        DateTime? dateNeed,
        RequestStatus status,
        int objectType,
        string title,
        int objectId,
        string description,
        bool? urgent)
    {
        DateAdd = dateAdd;
        DateNeed = dateNeed;
        Status = status;
        ObjectType = objectType;
        Title = title;
        Id = objectId;
        Description = description;
        Priority = SetPriority(urgent);
        BuildSerchValues();
    }

    /// <summary>
    /// Builds SerchValues once, from the values at construction, by joining title, description,
    /// both dates and Id with spaces. Null dates become empty text, and dates are formatted in the
    /// current culture. Later changes to these properties do not update SerchValues.
    /// </summary>
    private void BuildSerchValues()
    {
        SerchValues = $"{Title} {Description} {DateAdd} {DateNeed} {Id}";
    }

    public DateTime? DateAdd { get; set; }
    public DateTime? DateNeed { get; set; }
    public RequestStatus Status { get; set; }
    public int ObjectType { get; set; }
    public string Title { get; set; }
    public int Id { get; set; }
    public string Description { get; set; }
    public string Priority { get; set; }
    public string SerchValues { get; set; }

    /// <summary>
    /// Only an urgent value of true gives "High". Both false and null give "Medium".
    /// </summary>
    private string SetPriority(bool? urgent)
    {
        if (urgent.HasValue && urgent.Value)
            return "High";

        return "Medium";
    }
}
