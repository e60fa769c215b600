namespace ContractOne.Domain.Common;

/// <summary>
/// A type's id, for lists of the values a type takes.
/// </summary>
public class TypeDescription<T>
{
    public TypeDescription(T id)
    {
        Id = id;
    }

    public T Id { get; set; }
}
