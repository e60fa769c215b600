/*
 * Fills a ComboBoxSimple with items that pair a code with a description, and maps between codes
 * and the selection. PreencherComboCom replaces every existing item. AtribuirElementoPorCoidgo
 * selects the first item whose code matches, and ObterCodigo reads the selected code back as TT.
 */
using DevExpress.XtraEditors.Repository;
using Obberel.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Services.ControleDeTelas.Extensoes;

public static class ExtensoesDeCombo
{
    public static void PreencherComboCom<TT>(this ComboBoxSimple comboDeBanco, List<TT> valores, Func<TT, object> obterCodigo, Func<TT, string> descricaoCombo)
    {
        List<ItemComboBoxComFuncao<TT>> bancos = valores.Select(banco => new ItemComboBoxComFuncao<TT>(banco, obterCodigo(banco), descricaoCombo)).ToList();

        comboDeBanco.Properties.Items.Clear();
        comboDeBanco.Properties.Items.AddRange(bancos);
    }

    public static void PreencherComboCom(this ComboBoxSimple comboDeBanco, Dictionary<object, string> valores)
    {
        comboDeBanco.PreencherComboCom(valores.ToList(), c => c.Key, d => d.Value);
    }

    public static void AtribuirElementoPorCoidgo(this ComboBoxSimple comboSimple, object codigo)
    {
        foreach (ItemComboBox item in comboSimple.Properties.Items)
        {
            // The default object comparer uses Equals, so boxed codes must share a type: an int 1
            // does not match a long 1. When nothing matches, the selection is left unchanged.
            if (!EqualityComparer<object>.Default.Equals(item.Codigo, codigo)) continue;

            comboSimple.SelectedItem = item;
            break;
        }
    }

    public static TT ObterCodigo<TT>(this ComboBoxSimple comboSimple)
    {
        ItemComboBox? itemSelecionado = comboSimple.SelectedItem as ItemComboBox;
        // With no selection this yields default(TT), for example 0 for int or null for a class. A
        // selected code of another type makes the cast throw InvalidCastException.
        return (TT)(itemSelecionado?.Codigo ?? default(TT));
    }
}
