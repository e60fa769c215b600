/*
 * Typed, chainable wrappers over ExtensoesDaGrid. DefinirColunasCom starts a builder holding a
 * GridView and its column collection, and IncluirCampo turns a property lambda into a new column.
 * Later calls apply the matching ExtensoesDaGrid helper to the column stored in GridColumn, which
 * is the one most recently added. Before any IncluirCampo, those calls get whatever GridColumn the
 * builder starts with, which is not set here. ComoCombo wraps the caller's items in
 * ItemComboBoxComFuncao objects, and the footer and group methods add DevExpress summaries.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI;

namespace ContractOne.UI.Extensions
{
    public static class ExtensoesDaGridParaClasses
    {
        public static IColumnOrColumns<TT> DefinirColunasCom<TT>(this GridView gridView)
        {
            // Classe is set to default for TT, so it is null for reference types; none of the
            // methods here read it.
            IColumnOrColumns<TT> columns = new ColumnOrColumns<TT>
            {
                Classe = default,
                GridView = gridView,
                GridColumns = gridView.Columns
            };

            return columns;
        }

        public static IColumnOrColumns<TSource> IncluirCampo<TSource, TProperty>(this IColumnOrColumns<TSource> columns,
            System.Linq.Expressions.Expression<System.Func<TSource, TProperty>> fieldName,
            string descricaoDoCampo, bool permitirEdicao = false)
        {
            // Only the property's name is used, so a lambda like x => x.Valor adds a column bound
            // to the field "Valor" with the given caption.
            var propertyInfo = GetPropertyInfo<TSource, TProperty>(fieldName);
            columns.GridColumn =
                ExtensoesDaGrid.IncluirCampo(columns.GridColumns, propertyInfo.Name, descricaoDoCampo,
                    permitirEdicao);
            return columns;
        }

        /// <summary>
        /// Accepts only a direct property access on TSource. A method call, a field, or a property
        /// of an unrelated type is rejected with ArgumentException.
        /// </summary>
        private static PropertyInfo GetPropertyInfo<TSource, TProperty>(
            this System.Linq.Expressions.Expression<System.Func<TSource, TProperty>> propertyLambda)
        {
            var type = typeof(TSource);

            if (propertyLambda.Body is not System.Linq.Expressions.MemberExpression body)
                throw new System.ArgumentException(
                    $"Expression '{propertyLambda}' refers to a method, not a property.");

            var propInfo = body.Member as PropertyInfo;
            if (propInfo == null)
                throw new System.ArgumentException(
                    $"Expression '{propertyLambda}' refers to a field, not a property.");

            // ReflectedType must be TSource or one of its base classes. For x => x.Endereco.Cidade
            // the property belongs to the nested type, so it is rejected unless TSource is or
            // derives from that type.
            if (type != propInfo.ReflectedType &&
                !type.IsSubclassOf(propInfo.ReflectedType))
                throw new System.ArgumentException(
                    $"Expresion '{propertyLambda}' refers to a property that is not from type {type}.");

            return propInfo;
        }

        public static IColumnOrColumns<TSource> ComoBooleano<TSource>(this IColumnOrColumns<TSource> column)
        {
            // Like each wrapper below, this passes the stored column through the ExtensoesDaGrid
            // method of the same name and stores the column it returns.
            column.GridColumn = ExtensoesDaGrid.ComoBooleano(column.GridColumn);
            return column;
        }

        public static IColumnOrColumns<TSource> ComoNumerico<TSource>(this IColumnOrColumns<TSource> column)
        {
            column.GridColumn = ExtensoesDaGrid.ComoNumerico(column.GridColumn);
            return column;
        }

        public static IColumnOrColumns<TSource> ComoDecimal<TSource>(this IColumnOrColumns<TSource> column,
            short quantidadeCasasDecimais = 2)
        {
            column.GridColumn = ExtensoesDaGrid.ComoDecimal(column.GridColumn, quantidadeCasasDecimais);
            return column;
        }

        public static IColumnOrColumns<TSource> ComoData<TSource>(this IColumnOrColumns<TSource> column)
        {
            column.GridColumn = ExtensoesDaGrid.ComoData(column.GridColumn);
            return column;
        }

        public static IColumnOrColumns<TSource> ComoDataHora<TSource>(this IColumnOrColumns<TSource> column)
        {
            column.GridColumn = ExtensoesDaGrid.ComoDataHora(column.GridColumn);
            return column;
        }

        public static IColumnOrColumns<TSource> PermitirEdicao<TSource>(this IColumnOrColumns<TSource> column)
        {
            column.GridColumn = ExtensoesDaGrid.PermitirEdicao(column.GridColumn);
            return column;
        }

        public static IColumnOrColumns<TSource> NaoPermitirEdicao<TSource>(this IColumnOrColumns<TSource> column)
        {
            column.GridColumn = ExtensoesDaGrid.NaoPermitirEdicao(column.GridColumn);
            return column;
        }

        public static IColumnOrColumns<TSource> ColorirLinhaQuandoSelecionado<TSource>(
            this IColumnOrColumns<TSource> column)
        {
            column.GridColumn = ExtensoesDaGrid.ColorirLinhaQuandoSelecionado(column.GridColumn);
            return column;
        }

        public static IColumnOrColumns<TSource> ColorirFundoDaCelula<TSource>(this IColumnOrColumns<TSource> column,
            Color corDesejada)
        {
            column.GridColumn = ExtensoesDaGrid.ColorirFundoDaCelula(column.GridColumn, corDesejada);
            return column;
        }
        
        private static IColumnOrColumns<TSource> AtribuirTamanhoMaximo<TSource>(this IColumnOrColumns<TSource> column, int maxLenth = 0)
        {
            column.GridColumn = ExtensoesDaGrid.AtribuirTamanhoMaximo(column.GridColumn, maxLenth);
            return column;
        }

        public static IColumnOrColumns<TSource> MultiSelecaoComCheckBox<TSource>(this IColumnOrColumns<TSource> gridView)
        {
            // Changes the whole view rather than the current column.
            gridView.GridView = ExtensoesDaGrid.MultiSelecaoComCheckoBox(gridView.GridView);
            return gridView;
        }

        public static IColumnOrColumns<TSource> ComoCombo<TSource, TItem>(this IColumnOrColumns<TSource> columns,
            List<TItem> validValues,
            System.Linq.Expressions.Expression<System.Func<TItem, object>> colunaParaCodigo,
            System.Linq.Expressions.Expression<System.Func<TItem, string>> paraExibicaoDaDescricao, System.Delegate OnChangeLookup = null)
        {
            // Both lambdas are compiled once. Each item is wrapped with its code, computed now,
            // and the display function.
            var funcaoParaExibicao = paraExibicaoDaDescricao.Compile();
            var funcaoParaCodigo = colunaParaCodigo.Compile();
            var list = validValues.Select(c => new ItemComboBoxComFuncao<TItem>(c, funcaoParaCodigo(c), funcaoParaExibicao))
                .ToList();
            // The lookup binds to the wrapper's Codigo and Descricao properties. With c => c.Id
            // and an item whose Id is 7, the cell stores 7 and the list shows that wrapper's
            // Descricao.
            columns.GridColumn = ExtensoesDaGrid.ComoCombo(columns.GridColumn, nameof(ItemComboBoxComFuncao<TItem>.Codigo),
                nameof(ItemComboBoxComFuncao<TItem>.Descricao), list);
            return columns;
        }

        public static IColumnOrColumns<TSource> ComSetaLaranja<TSource>(this IColumnOrColumns<TSource> columns,
            BoLinkedObject linkedObject)
        {
            // This overload goes through ComoSetaLaranja, which sends the focused value to the
            // linked-button call; the next overload takes a custom click handler instead.
            columns.GridColumn = ExtensoesDaGrid.ComoSetaLaranja(columns.GridColumn, linkedObject);
            return columns;
        }

        public static IColumnOrColumns<TSource> ComSetaLaranja<TSource>(this IColumnOrColumns<TSource> columns,
            ButtonPressedEventHandler pEventHandler,
            bool editable = false)
        {
            columns.GridColumn = ExtensoesDaGrid.ComSetaLaranja(columns.GridColumn, pEventHandler, editable);
            return columns;
        }

        public static IColumnOrColumns<TSource> QuantidadeNoRodape<TSource>(this IColumnOrColumns<TSource> columns)
        {
            // Adds a count summary under this column; like the sum below, it is visible only once
            // the footer is shown, for example by ExibirRodape.
            columns.GridColumn.Summary.Add(DevExpress.Data.SummaryItemType.Count);
            return columns;
        }

        public static IColumnOrColumns<TSource> SomarNoRodape<TSource>(this IColumnOrColumns<TSource> columns,
            string formatacao = "{0:N2}")

        {
            // With the default "{0:N2}", a sum of 1234.5 shows as 1,234.50 in a culture with comma
            // groups.
            var item = columns.GridColumn.Summary.Add(DevExpress.Data.SummaryItemType.Sum);
            item.DisplayFormat = formatacao;

            return columns;
        }

        public static IColumnOrColumns<TSource> ExibirRodape<TSource>(this IColumnOrColumns<TSource> columns)
        {
            columns.GridView.OptionsView.ShowFooter = true;
            return columns;
        }

        public static void AdicionarSomatoriaGrupo(this GridView pGridView, string pNomeColuna)
        {
            // The name serves both as the summed field and to find the column the group summary
            // appears under, with two decimals.
            pGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, pNomeColuna, pGridView.Columns[pNomeColuna], "{0:N2}");
        }

        public static void AdicionarMediaGrupo(this GridView pGridView, string pNomeColuna)
        {
            // Same as AdicionarSomatoriaGrupo but shows the group's average instead of its sum.
            pGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Average, pNomeColuna, pGridView.Columns[pNomeColuna], "{0:N2}");
        }
    }
}
