using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;

namespace Obberel.UI.Helpers.Extentions
{
    /// <summary>
    /// Formats and reads the add-on's grids: captions and formats from the table's fields, texts
    /// in place of codes (format parameters: column name to a map of code to text), which columns
    /// show and which may be edited, the focused and selected rows, linked buttons in cells.
    /// </summary>
    public static class GridViewExtension
    {
        /// <summary>The colour of the focused and selected rows.</summary>
        private static readonly Color SelectionColor = Color.FromArgb(244, 231, 156);

        /// <summary>
        /// A format parameter for the column given: every row of table T, its key field to the
        /// text of its (first) value field.
        /// </summary>
        public static KeyValuePair<string, Dictionary<object, string>> CreateFormatGridParam<T>(this DataBaseAdapter dataBase,
            string sourceColumnName, string reverseColumnName, params string[] showColumnName) where T : TableAdapter, new()
        {
            return CreateFormatGridParam(new T { DBName = dataBase.DataBaseName }, sourceColumnName, reverseColumnName, showColumnName);
        }

        /// <summary>As above, called on the grid whose column it formats.</summary>
        public static KeyValuePair<string, Dictionary<object, string>> CreateFormatGridParam<T>(this GridView view, DataBaseAdapter db,
            string sourceColumnName, string elementKey, params string[] elementValue) where T : TableAdapter, new()
        {
            return CreateFormatGridParam<T>(db, sourceColumnName, elementKey, elementValue);
        }

        /// <summary>As above, on the tables of the company database named (e.g. Program.GetCompanyDb()).</summary>
        public static KeyValuePair<string, Dictionary<object, string>> CreateFormatGridParam<T>(this string dataBase,
            string sourceColumnName, string reverseColumnName, params string[] showColumnName) where T : TableAdapter, new()
        {
            return CreateFormatGridParam(new T { DBName = dataBase }, sourceColumnName, reverseColumnName, showColumnName);
        }

        private static KeyValuePair<string, Dictionary<object, string>> CreateFormatGridParam<T>(T table,
            string sourceColumnName, string elementKey, string[] elementValue) where T : TableAdapter, new()
        {
            var valueField = elementValue.First();
            var values = new Dictionary<object, string>();
            foreach (var row in table.FillCollection<T>(new TableQuery(table)))
            {
                var key = row.Collumns[elementKey].Value;
                if (key != null && !values.ContainsKey(key)) values.Add(key, row.Collumns[valueField].GetString());
            }
            return new KeyValuePair<string, Dictionary<object, string>>(sourceColumnName, values);
        }

        /// <summary>A format parameter for the column given from a map of code to text.</summary>
        public static KeyValuePair<string, Dictionary<object, string>> CreateGridParam(this Dictionary<object, string> values, string sourceColumnName)
        {
            return new KeyValuePair<string, Dictionary<object, string>>(sourceColumnName, values);
        }

        /// <summary>Formats the grid for the fields of table T.</summary>
        public static void FormatGrid<T>(this GridView view, DataBaseAdapter db, params KeyValuePair<string, Dictionary<object, string>>[] formats) where T : TableAdapter, new()
        {
            FormatGrid(view, new T { DBName = db.DataBaseName }.Collumns, formats);
        }

        /// <summary>Formats the grid for the fields of table T of the company database given.</summary>
        public static void FormatGrid<T>(this GridView view, string companyDb, params KeyValuePair<string, Dictionary<object, string>>[] formats) where T : TableAdapter, new()
        {
            FormatGrid(view, new T { DBName = companyDb }.Collumns, formats);
        }

        /// <summary>
        /// Gives each column of a field its caption (the field's description) and the format of
        /// its type; a column named in a format parameter shows the parameter's text for its code.
        /// A grid formatted before it has data (whatever columns the screen added first, as the billing
        /// installments' payment method), or holding only unbound columns (a tick column) or columns
        /// of none of the fields, gets a column for each field it has none for.
        /// </summary>
        public static void FormatGrid(this GridView view, IEnumerable<TableAdapterField> fields, params KeyValuePair<string, Dictionary<object, string>>[] formats)
        {
            view.BeginUpdate();
            try
            {
                fields = (fields ?? Enumerable.Empty<TableAdapterField>()).ToList();
                if (view.Columns.Count == 0) view.PopulateColumns();
                var columnPerField = view.DataSource == null || view.Columns.All(c => c.UnboundType != UnboundColumnType.Bound || !fields.Any(f => f.ColumnName == c.FieldName));
                foreach (var field in fields)
                {
                    var column = view.Columns[field.ColumnName] ?? (columnPerField ? view.Columns.AddVisible(field.ColumnName) : null);
                    if (column == null) continue;
                    if (!string.IsNullOrEmpty(field.Description)) column.Caption = field.Description;
                    FormatColumn(column, field);
                }
                foreach (var format in formats ?? new KeyValuePair<string, Dictionary<object, string>>[0])
                {
                    var column = format.Key == null ? null : view.Columns[format.Key];
                    if (column == null || format.Value == null) continue;
                    var combo = new RepositoryItemImageComboBox();
                    foreach (var item in format.Value)
                        combo.Items.Add(new ImageComboBoxItem(item.Value, item.Key));
                    view.GridControl?.RepositoryItems.Add(combo);
                    column.ColumnEdit = combo;
                }
                view.OptionsView.ColumnAutoWidth = false;
            }
            finally
            {
                view.EndUpdate();
            }
        }

        /// <summary>Gives each column of a field of table T its caption and the format of its type.</summary>
        public static void FormatGrid<T>(this DevExpress.XtraTreeList.TreeList tree, string companyDb) where T : TableAdapter, new()
        {
            foreach (var field in new T { DBName = companyDb }.Collumns)
            {
                var column = tree.Columns[field.ColumnName];
                if (column == null) continue;
                if (!string.IsNullOrEmpty(field.Description)) column.Caption = field.Description;
                var format = FormatOf(field);
                if (format.Item1 != FormatType.None)
                {
                    column.Format.FormatType = format.Item1;
                    column.Format.FormatString = format.Item2;
                }
            }
        }

        /// <summary>
        /// A column per field of table T (those the tree has not yet), with its caption and format;
        /// a column named in a format parameter shows the parameter's text for its code.
        /// </summary>
        public static void FormatGrid<T>(this DevExpress.XtraTreeList.TreeList tree, DataBaseAdapter db, params KeyValuePair<string, Dictionary<object, string>>[] formats) where T : TableAdapter, new()
        {
            foreach (var field in new T { DBName = db.DataBaseName }.Collumns)
                if (tree.Columns[field.ColumnName] == null) tree.Columns.AddVisible(field.ColumnName);
            FormatGrid<T>(tree, db.DataBaseName);
            foreach (var format in formats ?? new KeyValuePair<string, Dictionary<object, string>>[0])
            {
                var column = format.Key == null ? null : tree.Columns[format.Key];
                if (column == null || format.Value == null) continue;
                var combo = new RepositoryItemImageComboBox();
                foreach (var item in format.Value)
                    combo.Items.Add(new ImageComboBoxItem(item.Value, item.Key));
                column.ColumnEdit = combo;
            }
        }

        private static void FormatColumn(GridColumn column, TableAdapterField field)
        {
            var format = FormatOf(field);
            if (format.Item1 == FormatType.None) return;
            column.DisplayFormat.FormatType = format.Item1;
            column.DisplayFormat.FormatString = format.Item2;
        }

        /// <summary>The display format of a field's type: numbers with its decimal places, dates, date and time.</summary>
        private static Tuple<FormatType, string> FormatOf(TableAdapterField field)
        {
            switch (field.DbType)
            {
                case DbType.Decimal:
                case DbType.Double:
                case DbType.Single:
                case DbType.Currency:
                case DbType.VarNumeric:
                    return Tuple.Create(FormatType.Numeric, "n" + (field.Precision > 0 ? field.Precision : 2));
                case DbType.Date:
                    return Tuple.Create(FormatType.DateTime, "d");
                case DbType.DateTime:
                case DbType.DateTime2:
                    return Tuple.Create(FormatType.DateTime, "g");
                default:
                    return Tuple.Create(FormatType.None, string.Empty);
            }
        }

        /// <summary>Sets the column's width and the format of the type its values have (numbers, dates).</summary>
        public static void FormatColumn(this GridColumn column, Type type, int width)
        {
            column.Width = width;
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (underlying == typeof(DateTime))
            {
                column.DisplayFormat.FormatType = FormatType.DateTime;
                column.DisplayFormat.FormatString = "g";
            }
            else if (underlying == typeof(decimal) || underlying == typeof(double) || underlying == typeof(float))
            {
                column.DisplayFormat.FormatType = FormatType.Numeric;
                column.DisplayFormat.FormatString = "n2";
            }
        }

        /// <summary>Only the columns named show, in the order given.</summary>
        public static void SetVisbleOnly(this GridView view, IEnumerable<string> fields)
        {
            var names = fields.ToList();
            foreach (GridColumn column in view.Columns)
                column.Visible = names.Contains(column.FieldName);
            for (var i = 0; i < names.Count; i++)
            {
                var column = view.Columns[names[i]];
                if (column != null) column.VisibleIndex = i;
            }
        }

        /// <summary>Same as SetVisbleOnly: only the columns named show, in the order given.</summary>
        public static void OrderByAndVisible(this GridView view, IEnumerable<string> fields) => SetVisbleOnly(view, fields);

        public static void SetVisible(this GridView view, IEnumerable<string> fields, bool visible = true)
        {
            foreach (var name in fields)
            {
                var column = view.Columns[name];
                if (column != null) column.Visible = visible;
            }
        }

        public static void SetAllVisible(this GridView view, bool visible = true)
        {
            foreach (GridColumn column in view.Columns) column.Visible = visible;
        }

        /// <summary>Removes the columns named from the grid.</summary>
        public static void RemoveColumns(this GridView view, IEnumerable<string> fields)
        {
            foreach (var name in fields.ToList())
            {
                var column = view.Columns[name];
                if (column != null) view.Columns.Remove(column);
            }
        }

        /// <summary>The grid becomes editable and the columns named may (or, with false, may not) be edited.</summary>
        public static void SetEditable(this GridView view, IEnumerable<string> fields, bool editable = true)
        {
            view.OptionsBehavior.Editable = true;
            foreach (var name in fields)
            {
                var column = view.Columns[name];
                if (column == null) continue;
                column.OptionsColumn.AllowEdit = editable;
                column.OptionsColumn.ReadOnly = !editable;
            }
        }

        /// <summary>Only the columns named may be edited (the others read-only; a look-up set on one afterwards opens it for its button).</summary>
        public static void SetEditableOnly(this GridView view, IEnumerable<string> fields)
        {
            SetAllEditable(view, false);
            SetEditable(view, fields);
        }

        /// <summary>Every column may (or may not) be edited.</summary>
        public static void SetAllEditable(this GridView view, bool editable = true)
        {
            view.OptionsBehavior.Editable = true;
            foreach (GridColumn column in view.Columns)
            {
                column.OptionsColumn.AllowEdit = editable;
                column.OptionsColumn.ReadOnly = !editable;
            }
        }

        public static void SetReadOnlyColumns(this GridView view, IEnumerable<string> fields, bool readOnly = true)
        {
            SetEditable(view, fields, !readOnly);
        }

        /// <summary>The columns named may not be edited and show so (grey).</summary>
        public static void FormatColumnsForReadOnly(this GridView view, IEnumerable<string> fields)
        {
            foreach (var name in fields)
            {
                var column = view.Columns[name];
                if (column == null) continue;
                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.ReadOnly = true;
                column.AppearanceCell.BackColor = SystemColors.Control;
                column.AppearanceCell.Options.UseBackColor = true;
            }
        }

        /// <summary>As below, for the columns of a list.</summary>
        public static void FormatNumericColumn(this GridView view, string format, List<string> fields) => FormatNumericColumn(view, format, fields.ToArray());

        public static void FormatNumericColumn(this GridView view, string format, params string[] fields)
        {
            foreach (var name in fields)
            {
                var column = view.Columns[name];
                if (column == null) continue;
                column.DisplayFormat.FormatType = FormatType.Numeric;
                column.DisplayFormat.FormatString = format;
            }
        }

        public static void FormatDateColumn(this GridView view, string format, params string[] fields)
        {
            foreach (var name in fields)
            {
                var column = view.Columns[name];
                if (column == null) continue;
                column.DisplayFormat.FormatType = FormatType.DateTime;
                column.DisplayFormat.FormatString = format;
            }
        }

        /// <summary>A total of the column in the grid's footer.</summary>
        public static void SetSummary(this GridView view, string field, SummaryItemType type = SummaryItemType.Sum, string format = "{0:n2}")
        {
            var column = view.Columns[field];
            if (column == null) return;
            view.OptionsView.ShowFooter = true;
            column.Summary.Clear();
            column.Summary.Add(new GridColumnSummaryItem(type, field, format));
        }

        public static void AddSumSummary(this GridView view, string field, string format) => SetSummary(view, field, SummaryItemType.Sum, format);

        /// <summary>
        /// Adds a check box column (caption given) to select rows with: bound to the rows' field of
        /// that name when they have one, kept by the grid (as a bool) when they have none. It sets
        /// no editor: the grid ticks a bool column with its own check box (the retention list writes
        /// the column's editor into the ticked cell before the tick; an editor there can't be stored).
        /// </summary>
        public static void SetSelectColumn(this GridView view, string fieldName, string caption)
        {
            var column = view.Columns[fieldName];
            if (column == null)
            {
                column = new GridColumn { FieldName = fieldName, UnboundDataType = typeof(bool) };
                view.Columns.Add(column);
            }
            column.Caption = caption;
            column.Visible = true;
            column.VisibleIndex = 0;
            column.OptionsColumn.AllowEdit = true;
            view.OptionsBehavior.Editable = true;
        }

        /// <summary>The row under the focus as T (null/default when none or of another type).</summary>
        public static T GetSelected<T>(this GridView view)
        {
            return view.GetFocusedRow() is T row ? row : default;
        }

        /// <summary>The selected rows as T.</summary>
        public static List<T> GetSelectedList<T>(this GridView view)
        {
            return view.GetSelectedRows().Where(view.IsDataRow).Select(view.GetRow).OfType<T>().ToList();
        }

        public static List<T> GetRowsSelected<T>(this GridView view) => GetSelectedList<T>(view);

        /// <summary>The rows the grid shows (filtered and sorted) as a table.</summary>
        public static DataTable ToTable(this GridView view)
        {
            var table = new DataTable();
            var columns = view.VisibleColumns.ToList();
            foreach (var column in columns)
                table.Columns.Add(column.FieldName, column.ColumnType ?? typeof(object));
            for (var handle = 0; handle < view.DataRowCount; handle++)
                table.Rows.Add(columns.Select(c => view.GetRowCellValue(handle, c) ?? DBNull.Value).ToArray());
            return table;
        }

        /// <summary>A right-click menu on the grid that saves its rows to an Excel or PDF file.</summary>
        public static void CreateMenuExport(this GridView view)
        {
            var menu = view.GridControl?.ContextMenuStrip ?? new System.Windows.Forms.ContextMenuStrip();
            void Add(string text, string filter, Action<string> export) =>
                menu.Items.Add(text, null, (s, e) =>
                {
                    using (var dialog = new System.Windows.Forms.SaveFileDialog { Filter = filter })
                        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) export(dialog.FileName);
                });
            Add("Excel", "Excel (*.xlsx)|*.xlsx", view.ExportToXlsx);
            Add("PDF", "PDF (*.pdf)|*.pdf", view.ExportToPdf);
            if (view.GridControl != null) view.GridControl.ContextMenuStrip = menu;
        }

        /// <summary>A right-click item that removes the focused row, then runs the handler.</summary>
        public static void IncludeRemoveMenu(this GridView view, EventHandler removed)
        {
            var menu = view.GridControl.ContextMenuStrip ??= new System.Windows.Forms.ContextMenuStrip();
            menu.Items.Add("Remover Linha", null, (s, e) =>
            {
                if (!view.IsDataRow(view.FocusedRowHandle)) return;
                view.DeleteRow(view.FocusedRowHandle);
                removed?.Invoke(view, EventArgs.Empty);
            });
        }

        /// <summary>Colours the focused and selected rows.</summary>
        public static void SetColors(this GridView view)
        {
            foreach (var appearance in new[] { view.Appearance.FocusedCell, view.Appearance.FocusedRow, view.Appearance.HideSelectionRow, view.Appearance.SelectedRow })
            {
                appearance.BackColor = SelectionColor;
                appearance.ForeColor = Color.Black;
            }
        }

        public static void SetColors(this GridControl grid)
        {
            if (grid.MainView is GridView view) SetColors(view);
        }

        /// <summary>
        /// A button in the column's cells that opens, in the client, the record the cell holds.
        /// </summary>
        public static void SetLinkedButton(this GridColumn column, BoLinkedObject linkedObject)
        {
            SetLinkedButton(column, (s, e) =>
            {
                var value = column.View.GetFocusedRowCellValue(column);
                if (value == null || value is DBNull || string.IsNullOrEmpty(value.ToString())) return;
                Application.GetInstance().PeformLinkedButton(s, new LinkedButtonEventArgs { LinkedObjectType = linkedObject, Values = { value } });
            }, false);
        }

        /// <summary>As the column's SetLinkedButton, called on the grid of the column.</summary>
        public static void SetLinkedButton(this GridView view, GridColumn column, BoLinkedObject linkedObject) => SetLinkedButton(column, linkedObject);

        public static void SetLinkedButton(this GridView view, GridColumn column, ButtonPressedEventHandler handler, bool editable = true) => SetLinkedButton(column, handler, editable);

        /// <summary>The caption of a linked button (a look-up's button of the same cells leaves its clicks alone).</summary>
        internal const string LinkedButtonCaption = "→";

        /// <summary>
        /// A button in the column's cells that runs the handler; with editable false the text of a read-only column can't be
        /// typed (a column the screen made editable, as a measured value, keeps its typing).
        /// A column with a look-up's button already keeps it: the linked button goes beside it.
        /// </summary>
        public static void SetLinkedButton(this GridColumn column, ButtonPressedEventHandler handler, bool editable = true)
        {
            var link = new EditorButton(ButtonPredefines.Glyph) { Caption = LinkedButtonCaption };
            if (column.ColumnEdit is RepositoryItemButtonEdit lookUp)
            {
                lookUp.Buttons.Add(link);
                lookUp.ButtonClick += (s, e) => { if (e.Button == link) handler(s, e); };
                return;
            }
            var button = new RepositoryItemButtonEdit { TextEditStyle = editable || !column.OptionsColumn.ReadOnly ? TextEditStyles.Standard : TextEditStyles.DisableTextEditor };
            button.Buttons.Clear();
            button.Buttons.Add(link);
            // a look-up set later puts its own button beside the link (ChooseFromListHelper): only the link runs the handler
            button.ButtonClick += (s, e) => { if (e.Button == link) handler(s, e); };
            column.View?.GridControl?.RepositoryItems.Add(button);
            column.ColumnEdit = button;
            column.OptionsColumn.AllowEdit = true;
            column.View.OptionsBehavior.Editable = true;
        }
    }
}
