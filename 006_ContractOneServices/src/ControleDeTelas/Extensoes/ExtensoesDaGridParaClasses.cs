/*
 * Extension methods for configuring the columns of a DevExpress GridView as a fluent chain, driven
 * by lambdas over a row type. DefinirColunasCom starts the chain with a wrapper holding the view
 * and its column collection. Each IncluirCampo or IncluirCampoDeBotao call adds a column and
 * stores it as the wrapper's current GridColumn. The Como*, summary and edit methods that follow
 * act on that current column and return the same wrapper, so order matters: a modifier applies to
 * the most recently included column. IncluirCampoDeBotao switches the chain to a button wrapper
 * whose ComBotao calls place images and click handlers on the column's button editor.
 */
using ContractOne.Common.Extensoes;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace ContractOne.Services.ControleDeTelas.Extensoes;

public static class ExtensoesDaGridParaClasses
{
    /// <summary>
    /// Classe is default(TT), which is null for reference types. This initializer does not set
    /// GridColumn, so include a field before calling any column modifier.
    /// </summary>
    public static IColumnOrColumns<TT> DefinirColunasCom<TT>(this GridView gridView)
    {
        return new ColumnOrColumns<TT>
        {
            Classe = default(TT),
            GridView = gridView,
            GridColumns = gridView.Columns
        };
    }

    public static GridColumn ObterCampo<TSource, TProperty>(this GridView gridView, Expression<System.Func<TSource, TProperty>> fieldName)
    {
        PropertyInfo coluna = GetPropertyInfo(fieldName);
        // Only the property name is used as the lookup key, so x => x.Valor finds the column named
        // "Valor". The lookup fails with ArgumentOutOfRangeException when the view has no such
        // column.
        GridColumn column = gridView.Columns[coluna.Name];
        if (column is null) throw new ArgumentOutOfRangeException(nameof(fieldName), $"Não foi encontrado columna com o nome [{fieldName}]");

        return column;
    }

    public static IColumnOrColumns<TSource> IncluirCampo<TSource, TProperty>(this IColumnOrColumns<TSource> columns, Expression<System.Func<TSource, TProperty>> fieldName, string descricaoDoCampo)
    {
        PropertyInfo coluna = GetPropertyInfo(fieldName);
        // GetPropertyInfo requires a direct property of TSource or of a base type. The new column
        // becomes the target of the modifiers that follow in the chain.
        columns.GridColumn = columns.GridColumns.IncluirCampo(coluna.Name, descricaoDoCampo);

        return columns;
    }

    /// <summary>
    /// Here fieldName is a plain string rather than an expression, so it is not checked against
    /// TSource.
    /// </summary>
    public static IButtonColumnOrColumns<TSource> IncluirCampoDeBotao<TSource>(this IColumnOrColumns<TSource> columns, string fieldName, string descricaoDoCampo)
    {
        columns.GridColumn = columns.GridColumns.IncluirCampo(fieldName, descricaoDoCampo);
        // The column is made editable and the text part is disabled, so clicks land on the buttons
        // but no text can be typed.
        columns.GridColumn.PermitirEdicao();

        RepositoryItemButtonEdit ritem = new() { TextEditStyle = TextEditStyles.DisableTextEditor };
        columns.GridView.GridControl.RepositoryItems.Add(ritem);
        // Ensures the editor has at least one button, so ComBotao with index 0 always has a slot
        // to configure.
        if (ritem.Buttons.Count == 0)
        {
            ritem.Buttons.Add(new EditorButton());
        }

        columns.GridColumn.ColumnEdit = ritem;

        // The returned wrapper keeps a reference to the editor so that ComBotao calls can reach
        // it.
        return new ButtonColumnOrColumns<TSource>(columns)
        {
            ButtronEdit = ritem
        };
    }

    public static IButtonColumnOrColumns<TSource> ComBotao<TSource>(this IButtonColumnOrColumns<TSource> columns, int index, Image imgae, Action<object, EventArgs> aoClicar)
    {
        RepositoryItemButtonEdit ritem = columns.ButtronEdit;
        string buttonName = $"ITM_{index}";
        ritem.ButtonsStyle = BorderStyles.UltraFlat;

        // At most one button is appended per call, so indexes must be used in order 0, 1, 2 and so
        // on. With one button, index 1 appends a second, while index 3 would leave Buttons[3] out
        // of range.
        if (index >= ritem.Buttons.Count)
        {
            ritem.Buttons.Add(new EditorButton());
        }

        ritem.Buttons[index].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
        ritem.Buttons[index].Image = imgae;
        ritem.Buttons[index].Tag = buttonName;

        // Every call adds another handler to the same ButtonClick event, and the ITM_{index} tag
        // check lets only the matching handler run. The sender passed to aoClicar is the
        // repository item, and the arguments are EventArgs.Empty, so the clicked row has to be
        // read from the view.
        ritem.ButtonClick += (_, args) =>
        {
            if (args.Button.Tag.ToString() == buttonName)
            {
                aoClicar(ritem, EventArgs.Empty);
            }
        };

        return columns;
    }

    internal static PropertyInfo GetPropertyInfo<TSource, TProperty>(this Expression<System.Func<TSource, TProperty>> propertyLambda)
    {
        Type type = typeof(TSource);

        // Any body that is not a member access lands here, including method calls, constants and
        // conversions, whatever the message says.
        if (propertyLambda.Body is not MemberExpression member) throw new ArgumentException($"Expression '{propertyLambda}' refers to a method, not a property.");
        if (member.Member is not PropertyInfo propInfo) throw new ArgumentException(string.Format("Expression '{0}' refers to a field, not a property.", propertyLambda));
        // The property is accepted when TSource is its reflected type or derives from it. This is
        // why a nested path such as x => x.A.B is rejected unless A's type qualifies.
        if (type != propInfo.ReflectedType && !type.IsSubclassOf(propInfo.ReflectedType)) throw new ArgumentException(string.Format("Expresion '{0}' refers to a property that is not from type {1}.", propertyLambda, type));

        return propInfo;
    }

    /// <summary>
    /// These wrappers hand the current column to the GridColumn extension of the same name and
    /// store the returned column back, so the chain keeps pointing at it.
    /// </summary>
    public static IColumnOrColumns<TSource> ComoBooleano<TSource>(this IColumnOrColumns<TSource> column)
    {
        column.GridColumn = column.GridColumn.ComoBooleano();
        return column;
    }

    public static IColumnOrColumns<TSource> ComoNumerico<TSource>(this IColumnOrColumns<TSource> column)
    {
        column.GridColumn = column.GridColumn.ComoNumerico();
        return column;
    }

    public static IColumnOrColumns<TSource> ComoDecimal<TSource>(this IColumnOrColumns<TSource> column, short quantidadeCasasDecimais = 2)
    {
        column.GridColumn = column.GridColumn.ComoDecimal(quantidadeCasasDecimais);
        return column;
    }

    public static IColumnOrColumns<TSource> ComoData<TSource>(this IColumnOrColumns<TSource> column)
    {
        column.GridColumn = column.GridColumn.ComoData();
        return column;
    }

    public static IColumnOrColumns<TSource> ComoDataEHora<TSource>(this IColumnOrColumns<TSource> column)
    {
        column.GridColumn = column.GridColumn.ComoDataEHora();
        return column;
    }

    public static IColumnOrColumns<TSource> PermitirEdicao<TSource>(this IColumnOrColumns<TSource> column)
    {
        column.GridColumn = column.GridColumn.PermitirEdicao();
        return column;
    }

    public static IColumnOrColumns<TSource> ComoSenha<TSource>(this IColumnOrColumns<TSource> column)
    {
        // A new editor is assigned straight to ColumnEdit, showing each character as '*'. Unlike
        // the button editor, it is not added to RepositoryItems.
        RepositoryItemTextEdit editor = new()
        {
            PasswordChar = '*',
        };
        column.GridColumn.ColumnEdit = editor;

        return column;
    }

    public static IColumnOrColumns<TSource> NaoPermitirEdicao<TSource>(this IColumnOrColumns<TSource> column)
    {
        column.GridColumn = column.GridColumn.NaoPermitirEdicao();
        return column;
    }

    public static IColumnOrColumns<TSource> ColorirLinhaQuandoSelecionado<TSource>(this IColumnOrColumns<TSource> column)
    {
        column.GridColumn = column.GridColumn.ColorirLinhaQuandoSelecionado();
        return column;
    }

    private static IColumnOrColumns<TSource> AtribuirTamanhoMaximo<TSource>(this IColumnOrColumns<TSource> column, int maxLenth = 0)
    {
        column.GridColumn = column.GridColumn.AtribuirTamanhoMaximo(maxLenth);
        return column;
    }

    public static IColumnOrColumns<TSource> MultiSelecaoComCheckBox<TSource>(this IColumnOrColumns<TSource> gridView)
    {
        // This acts on the view rather than the current column, so it can appear anywhere in the
        // chain.
        gridView.GridView = gridView.GridView.MultiSelecaoComCheckoBox();
        return gridView;
    }

    public static IColumnOrColumns<TSource> ComoCombo<TSource, TItem>(this IColumnOrColumns<TSource> columns,
        List<TItem> validValues, Expression<System.Func<TItem, object>> colunaParaCodigo, Expression<System.Func<TItem, string>> paraExibicaoDaDescricao)
    {
        // Both lambdas are compiled once per call. Each item's code is computed right away, while
        // the description function is handed to the item.
        System.Func<TItem, string> funcaoParaExibicao = paraExibicaoDaDescricao.Compile();
        System.Func<TItem, object> funcaoParaCodigo = colunaParaCodigo.Compile();

        List<ItemComboBoxComFuncao<TItem>> itens = validValues
            .Select(selector: c => new ItemComboBoxComFuncao<TItem>(c, funcaoParaCodigo(c), funcaoParaExibicao)).ToList();

        // "Codigo" and "Descricao" are the member names given as the combo's value and display
        // fields. An empty list yields a combo with no entries.
        columns.GridColumn = columns.GridColumn.ComoCombo("Codigo", "Descricao", itens);
        return columns;
    }

    public static IColumnOrColumns<TSource> ComoCombo<TSource>(this IColumnOrColumns<TSource> columns,
        Dictionary<object, string> validValues)
    {
        // Each KeyValuePair becomes an item with Key as its code and Value as its text, in the
        // dictionary's enumeration order.
        return columns.ComoCombo(validValues.ToList(), colunaParaCodigo: c => c.Key, paraExibicaoDaDescricao: d => d.Value);
    }

    public static IColumnOrColumns<TSource> ComSetaLaranja<TSource>(this IColumnOrColumns<TSource> columns, BoLinkedObject linkedObject)
    {
        columns.GridColumn = columns.GridColumn.ComoSetaLaranja(linkedObject);
        return columns;
    }

    public static IColumnOrColumns<TSource> ComoPreview<TSource>(this IColumnOrColumns<TSource> columns)
    {
        columns.GridColumn = columns.GridColumn.ComoPreview();
        return columns;
    }

    public static IColumnOrColumns<TSource> ComSetaLaranja<TSource>(this IColumnOrColumns<TSource> columns, ButtonPressedEventHandler pEventHandler, bool editable = false)
    {
        columns.GridColumn = columns.GridColumn.ComSetaLaranja(pEventHandler, editable);
        return columns;
    }

    public static IColumnOrColumns<TSource> QuantidadeNoRodape<TSource>(this IColumnOrColumns<TSource> columns)
    {
        // Column summaries appear in the view footer, which ExibirRodape switches on.
        columns.GridColumn.Summary.Add(SummaryItemType.Count);
        return columns;
    }

    public static IColumnOrColumns<TSource> SomarNoRodape<TSource>(this IColumnOrColumns<TSource> columns, string formatacao = "{0:N2}")
    {
        GridColumnSummaryItem summaryItem = columns.GridColumn.Summary.Add(SummaryItemType.Sum);
        // The default format shows two decimals with group separators, so a sum of 1234.5 displays
        // as 1,234.50 in an en-US culture.
        summaryItem.DisplayFormat = formatacao;
        return columns;
    }

    public static IColumnOrColumns<TSource> ExibirRodape<TSource>(this IColumnOrColumns<TSource> columns)
    {
        // This is view-level, so it can be called at any point in the chain.
        columns.GridView.OptionsView.ShowFooter = true;
        return columns;
    }
}
