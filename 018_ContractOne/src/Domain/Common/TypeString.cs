namespace ContractOne.Domain.Common;

/// <summary>
/// Wraps a single text value, for query results.
/// </summary>
public class TypeString
{
    public TypeString()
    {
    }

    public string Text { get; set; }
}
