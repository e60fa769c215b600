using System.ComponentModel;

/// <summary>
/// Operadores suportados por filtros OData da Service Layer.
/// </summary>
public enum ServiceLayerOperator
{
    /// <summary>Igualdade (eq).</summary>
    [Description("eq")]
    Eq,

    /// <summary>Igualdade (eq), by the name the Service Layer document service uses.</summary>
    [Description("eq")]
    Equals = Eq,

    /// <summary>Diferença (ne).</summary>
    [Description("ne")]
    Ne,

    /// <summary>Maior que (gt).</summary>
    [Description("gt")]
    Gt,

    /// <summary>Maior ou igual (ge).</summary>
    [Description("ge")]
    Ge,

    /// <summary>Menor que (lt).</summary>
    [Description("lt")]
    Lt,

    /// <summary>Menor ou igual (le).</summary>
    [Description("le")]
    Le
}
