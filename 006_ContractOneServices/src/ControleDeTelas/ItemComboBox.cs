namespace ContractOne.Services.ControleDeTelas;

/// <summary>
/// An item of a combo box carrying the code it stands for.
/// </summary>
public class ItemComboBox
{
    public object Codigo { get; set; }
}

/// <summary>
/// A combo item holding its object, its code and the function that gives its text.
/// </summary>
public class ItemComboBoxComFuncao<TItem> : ItemComboBox
{
    private readonly System.Func<TItem, string> _exibirTexto;

    public ItemComboBoxComFuncao(TItem item, object codigo, System.Func<TItem, string> exibirTexto)
    {
        Item = item;
        Codigo = codigo;
        _exibirTexto = exibirTexto;
    }

    public TItem Item { get; set; }

    public string Descricao => _exibirTexto(Item);

    public override string ToString() => Descricao;
}
