/*
 * Wraps a single integer Id, with a public parameterless constructor.
 */
namespace ContractOne.Domain.Classifications;

public class AdapterId
{
    public AdapterId()
    { }
    public int Id { get; set; }
}
