namespace ContractOne.Domain.Common;

/// <summary>
/// representa um tipo genérico
/// </summary>
public class TypeDescription
{
    /// <summary>
    /// An id with its description text.
    /// </summary>
    public TypeDescription()
    {
    }

    /// <summary>
    /// Identificador do tipo genérico
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Descrição do tipo
    /// </summary>
    public string Description { get; set; }
}
