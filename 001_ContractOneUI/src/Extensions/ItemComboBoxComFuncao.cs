using System;

namespace ContractOne.UI.Extensions;

/// <summary>
///     Representa uma item de combobox de fazer o controle
///     de maneira singular ou passar o existente
/// </summary>
public class ItemComboBoxComFuncao<TItem> : ItemComboBox
{
    /// <summary>
    /// This delegate is required. If it is null, both Descricao and ToString throw.
    /// </summary>
    public Func<TItem, string> ExibirTexto;

    public ItemComboBoxComFuncao(TItem item, object codigo, Func<TItem, string> exibirTexto)
    {
        Item = item;
        Codigo = codigo;
        ExibirTexto = exibirTexto;
    }

    /// <summary>
    ///     Usado a propriedade que chama método para
    ///     obter o texto que vai ser exibido
    /// </summary>
    public string Descricao => ObtemTexto();

    /// <summary>
    ///     Usa quando passo o código e a funcão que concateno o
    ///     codigo com o texto que vai ser mostrado
    /// </summary>
    public bool AtravesDeCodigoNome { get; set; }

    /// <summary>
    ///     Passo um função que recupera o texto para ser mostrado
    /// </summary>
    public bool AtravesDeFuncao { get; set; }

    /// <summary>
    ///     Armazena o Item
    /// </summary>
    public TItem Item { get; set; }

    public override string ToString()
    {
        var lvTexto = ObtemTexto();

        // An empty or whitespace result from the delegate shows a placeholder in the combo box.
        // Descricao returns the raw text unchanged.
        return string.IsNullOrWhiteSpace(lvTexto) ? "<Nada Para Exibir>" : lvTexto;
    }

    protected string ObtemTexto()
    {
        return ExibirTexto(Item);
    }
}
