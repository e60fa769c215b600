namespace ContractOne.UI.Extensions;

/// <summary>
///     Representa uma item de combobox de fazer o controle
///     de maneira singular ou passar o existente
/// </summary>
public class ItemComboBox
{
    /// <summary>
    ///     Armazena o código selecionado
    /// </summary>
    public object Codigo { get; set; }
}
