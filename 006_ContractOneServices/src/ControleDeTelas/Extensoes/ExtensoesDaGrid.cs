/*
 * Fluent setup of DevExpress grid columns. IncluirCampo adds a visible, read-only column bound to
 * a field, and the other extensions change its format, editor or editability and return the same
 * column so calls chain, e.g. columns.IncluirCampo("Total",
 * "Total").ComoDecimal(3).PermitirEdicao(). A later call overrides an earlier one on the same
 * option, so PermitirEdicao must come after IncluirCampo for a column to become editable.
 * MultiSelecaoComCheckoBox works the same way on the whole view.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI;

namespace ContractOne.Common.Extensoes;

/// <summary>
/// Column helpers of the services' screens: each sets up one grid column (or the view) and returns it
/// for the next call.
/// </summary>
public static class ExtensoesDaGrid
{
    public static GridColumn IncluirCampo(this GridColumnCollection columns, string nomeDoCampo, string descricaoDoCampo)
    {
        var column = columns.AddField(nomeDoCampo);
        column.Caption = descricaoDoCampo;
        column.Visible = true;
        // New columns start read-only; editing needs PermitirEdicao afterwards.
        return column.NaoPermitirEdicao();
    }

    public static GridColumn ComoBooleano(this GridColumn column)
    {
        column.ColumnEdit = new RepositoryItemCheckEdit();
        return column;
    }

    public static GridColumn ComoNumerico(this GridColumn column)
    {
        column.DisplayFormat.FormatType = FormatType.Numeric;
        // "g" is the general numeric format with no fixed count of decimals; the cell is
        // right-aligned like other numbers.
        column.DisplayFormat.FormatString = "g";
        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
        return column;
    }

    public static GridColumn ComoDecimal(this GridColumn column, short quantidadeCasasDecimais = 2)
    {
        column.DisplayFormat.FormatType = FormatType.Numeric;
        // The format is "n" plus the count: 3 gives "n3", so 1234.5 shows with group separators
        // and three decimals, written the way the current culture writes them.
        column.DisplayFormat.FormatString = $"n{quantidadeCasasDecimais}";
        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
        return column;
    }

    public static GridColumn ComoData(this GridColumn column)
    {
        column.DisplayFormat.FormatType = FormatType.DateTime;
        // "d" is the culture's short date, while ComoDataEHora uses a fixed day/month/year pattern
        // with 24-hour time.
        column.DisplayFormat.FormatString = "d";
        return column;
    }

    public static GridColumn ComoDataEHora(this GridColumn column)
    {
        column.DisplayFormat.FormatType = FormatType.DateTime;
        column.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
        return column;
    }

    public static GridColumn PermitirEdicao(this GridColumn column)
    {
        column.OptionsColumn.AllowEdit = true;
        column.OptionsColumn.ReadOnly = false;
        return column;
    }

    public static GridColumn NaoPermitirEdicao(this GridColumn column)
    {
        column.OptionsColumn.AllowEdit = false;
        column.OptionsColumn.ReadOnly = true;
        return column;
    }

    /// <summary>
    /// A check column whose checked rows are painted highlighted.
    /// </summary>
    public static GridColumn ColorirLinhaQuandoSelecionado(this GridColumn column)
    {
        // The condition matches cells of this column equal to true, and its last argument applies
        // the colours to the whole row. It is added to the column's view, so the column must
        // already belong to one. The column then becomes an editable check box so the user can
        // toggle rows.
        var condition = new StyleFormatCondition(FormatConditionEnum.Equal, column, true, true, true, true);
        condition.Appearance.BackColor = Color.FromArgb(240, 204, 77);
        condition.Appearance.ForeColor = Color.Black;
        column.View.FormatConditions.Add(condition);
        return column.ComoBooleano().PermitirEdicao();
    }

    public static GridColumn AtribuirTamanhoMaximo(this GridColumn column, int maxLenth = 0)
    {
        // RealColumnEdit is the editor the cell actually uses, so a column whose editor is not a
        // text editor is returned unchanged.
        if (column.RealColumnEdit is RepositoryItemTextEdit textColumn)
            textColumn.MaxLength = maxLenth;
        return column;
    }

    public static GridView MultiSelecaoComCheckoBox(this GridView gridView)
    {
        // Check-box row selection needs MultiSelect turned on as well.
        gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
        gridView.OptionsSelection.MultiSelect = true;
        return gridView;
    }

    /// <summary>
    /// The column edits its value through a list of the given items: valueMember names the member stored
    /// in the cell, description the member shown.
    /// </summary>
    public static GridColumn ComoCombo<TItem>(this GridColumn gridColumn, string valueMember, string description, List<TItem> validValues)
    {
        var repository = new RepositoryItemLookUpEdit();
        // The drop-down shows only the description member and no header. Cells whose value matches
        // no item show blank.
        repository.ShowHeader = false;
        repository.Columns.Add(new LookUpColumnInfo(description));
        repository.DataSource = validValues;
        repository.ValueMember = valueMember;
        repository.DisplayMember = description;
        repository.NullText = string.Empty;
        gridColumn.ColumnEdit = repository;
        return gridColumn;
    }

    /// <summary>
    /// Long texts: the cell opens a memo editor.
    /// </summary>
    public static GridColumn ComoPreview(this GridColumn column)
    {
        column.ColumnEdit = new RepositoryItemMemoEdit();
        return column;
    }

    /// <summary>
    /// Adds the link button (the orange arrow) to the column's cells; a click on it calls the handler.
    /// </summary>
    public static GridColumn ComSetaLaranja(this GridColumn column, ButtonPressedEventHandler pEventHandler, bool editable = false)
    {
        // An existing button editor is reused, so the link button joins its buttons. A new editor
        // first loses its default button, which leaves the link button as its only one.
        if (column.ColumnEdit is not RepositoryItemButtonEdit buttonEdit)
        {
            buttonEdit = new RepositoryItemButtonEdit();
            buttonEdit.Buttons.Clear();
        }

        var button = new EditorButton { IsLeft = true, Kind = ButtonPredefines.Glyph, Tag = "LinkedButton" };
        buttonEdit.Buttons.Add(button);
        buttonEdit.TextEditStyle = editable ? TextEditStyles.Standard : TextEditStyles.DisableTextEditor;
        buttonEdit.ButtonClick += (s, e) =>
        {
            // The Tag check lets other buttons of the same editor be clicked without calling the
            // handler.
            if (!Equals(e.Button.Tag, "LinkedButton")) return;
            pEventHandler.Invoke(s, e);
        };
        // AllowEdit opens the editor so its button can be pressed. ReadOnly keeps whatever
        // IncluirCampo or PermitirEdicao left, and with editable false no text can be typed in.
        column.OptionsColumn.AllowEdit = true;
        column.ColumnEdit = buttonEdit;
        return column;
    }

    /// <summary>
    /// The link button opens the ERP object of the given type whose key is the focused cell's value.
    /// </summary>
    public static GridColumn ComoSetaLaranja(this GridColumn column, BoLinkedObject linkedObject)
    {
        return column.ComSetaLaranja((sender, e) =>
        {
            var valor = column.View.FocusedValue;
            // An empty value or "0" means there is no linked record, so the click does nothing.
            // Otherwise the value is passed as the single key of the object type.
            if (string.IsNullOrEmpty(valor?.ToString()) || valor.ToString() == "0") return;
            var args = new LinkedButtonEventArgs { LinkedObjectType = linkedObject };
            args.Values.Add(valor);
            Obberel.UI.Application.GetInstance().PeformLinkedButton(sender, args);
        });
    }
}
