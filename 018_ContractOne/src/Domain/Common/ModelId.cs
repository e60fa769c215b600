namespace ContractOne.Domain.Common;

/// <summary>
/// Wraps a single integer id, for query results.
/// </summary>
public class ModelId
{
    public ModelId()
    { }
    public int Id { get; set; }
}
