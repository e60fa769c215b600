using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Obberel.UI.Helpers.Extentions;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using Obberel.DI;
using Obberel.DI.SqlDialects;

namespace Obberel.UI.Helpers
{
    public delegate void ChooseFromListHandler(object sender, ChooseFromListEventArgs e);

    /// <summary>Before the search (Cancel stops it) and after a record was chosen (Record; on a grid row Cancel keeps its cells).</summary>
    public class ChooseFromListEventArgs : EventArgs
    {
        public DataRow Record { get; set; }
        /// <summary>The records chosen (several when the list allows multiple selection).</summary>
        public DataRow[] Records { get; set; } = new DataRow[0];
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Fills a code field and its name field from the records of a query: what is typed in the
    /// code field is looked up on leaving it (one match fills both); the field's button, or a
    /// code that matches no single record, opens the list of records to choose from (filtered by
    /// the text; all of them on a column kept from typing). Works on two editors or on two columns
    /// of a grid (the focused row's cells).
    /// </summary>
    public class ChooseFromListHelper
    {
        private readonly Control _codeControl;
        private readonly Control _nameControl;
        private readonly GridColumn _codeColumn;
        private readonly GridColumn _nameColumn;
        private readonly string _keyField;
        private readonly string _descriptionField;
        private readonly string _title;
        private bool _filling;

        /// <summary>As below, the list colouring the rows that meet the formats given.</summary>
        public ChooseFromListHelper(Control codeControl, Control nameControl, List<FormatConditionChoose> formats, TableQuery query, string keyField, string descriptionField, string titulo)
            : this(codeControl, nameControl, query, keyField, descriptionField, titulo)
        {
            Formats = formats ?? new List<FormatConditionChoose>();
        }

        public ChooseFromListHelper(Control codeControl, Control nameControl, TableQuery query, string keyField, string descriptionField, string titulo)
        {
            _codeControl = codeControl;
            _nameControl = nameControl;
            Query = query;
            _keyField = keyField;
            _descriptionField = descriptionField;
            _title = titulo;
            AttachEditor(codeControl, false);
            AttachEditor(nameControl, true);
        }

        public ChooseFromListHelper(GridColumn codeColumn, GridColumn nameColumn, TableQuery query, string keyField, string descriptionField, string titulo)
        {
            _codeColumn = codeColumn;
            _nameColumn = nameColumn;
            Query = query;
            _keyField = keyField;
            _descriptionField = descriptionField;
            _title = titulo;
            AttachColumn(codeColumn, false);
            AttachColumn(nameColumn, true);
        }

        /// <summary>The query of the records; BeforeTryGetRecord handlers may change it.</summary>
        public TableQuery Query { get; set; }

        /// <summary>The list lets several records be chosen at once (AfterTryGetRecord gets them in Records).</summary>
        public bool AllowSelectionsMultiples { get; set; }

        /// <summary>Colours of the list's rows.</summary>
        public List<FormatConditionChoose> Formats { get; private set; } = new List<FormatConditionChoose>();

        /// <summary>The columns the list shows (all of the query when empty).</summary>
        public List<string> VisbleColumns { get; } = new List<string>();

        public event ChooseFromListHandler BeforeTryGetRecord;
        public event ChooseFromListHandler AfterTryGetRecord;

        /// <summary>The code column of the look-up filling a line on its view's new item row: GridViewEditable lists that line
        /// after the look-up's handlers (they list it themselves, as a line not yet listed, or it is listed as it is written).</summary>
        internal static GridColumn FillingNewLine;

        private void AttachEditor(Control control, bool byDescription)
        {
            if (control is ButtonEdit buttonEdit)
                buttonEdit.ButtonClick += (s, e) => TryGetRecord(TextOf(control), byDescription, true);
            if (!(control is BaseEdit edit) || byDescription) return;
            // a code typed that is looked up and nothing chosen: the box takes back the code it held before the typing
            object shown = null;
            edit.EditValueChanging += (s, e) => { if (!edit.IsModified) shown = e.OldValue; };
            edit.Validating += (s, e) =>
            {
                if (_filling || !edit.IsModified) return;
                edit.IsModified = false;
                if (string.IsNullOrWhiteSpace(TextOf(control))) SetValues(null);
                else if (TryGetRecord(TextOf(control), false, false) == false) SetValue(control, shown);
            };
            // a code the screen puts in (its bindings, its own code) shows its record's name, as a code looked up does:
            // within the screen's filter (its BeforeTryGetRecord handlers; refused, the name stays)
            if (_nameControl != null)
                edit.EditValueChanged += (s, e) =>
                {
                    var text = TextOf(edit.EditValue);
                    if (_filling || edit.IsModified || string.IsNullOrWhiteSpace(text) || !Before() || Query == null) return;
                    var found = Search(text, _keyField, eCondition.Equal);
                    if (found.Rows.Count != 1) return;
                    _filling = true;
                    try { SetValue(_nameControl, Value(found.Rows[0], _descriptionField)); }
                    finally { _filling = false; }
                };
        }

        private void AttachColumn(GridColumn column, bool byDescription)
        {
            if (column == null) return;
            // a column kept from typing (read-only: GridViewExtension.SetEditableOnly) before its look-up comes takes its values
            // through the look-up: it opens its editor for the button, and nothing typed there is stored
            if (column.OptionsColumn.ReadOnly) column.OptionsColumn.AllowEdit = true;
            // a column with a linked button only (GridViewExtension.SetLinkedButton) keeps it: the look-up's button goes beside it
            var linked = column.ColumnEdit as RepositoryItemButtonEdit;
            if (linked != null && linked.Buttons.Any(b => b.Caption != GridViewExtension.LinkedButtonCaption)) linked = null;
            var button = linked ?? new RepositoryItemButtonEdit();
            if (linked != null)
            {
                button.Buttons.Insert(0, new DevExpress.XtraEditors.Controls.EditorButton());
                button.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            }
            var typed = false;
            var editing = false;
            button.ButtonClick += (s, e) =>
            {
                if (e.Button?.Caption == GridViewExtension.LinkedButtonCaption) return;
                // a column kept from typing has no text of the user's to filter by: its cell's record is to be changed
                TryGetRecord(column.OptionsColumn.ReadOnly ? null : TextOf((s as BaseEdit)?.EditValue ?? column.View.GetFocusedRowCellValue(column)), byDescription, true);
                typed = false;
            };
            // a code typed into the cell (its editor posting it) is looked up when the cell is left, as an editor's is:
            // with the row holding its code as it was (the screen's handlers see it so, as on a pick); nothing chosen or
            // refused (BeforeTryGetRecord), the cell keeps its code as it was (a line typed on the new item row goes);
            // typed on the new item row, the line is the screen's to list (as a pick there)
            var view = column.View;
            if (view != null && !byDescription)
            {
                object shown = null;
                var newLine = false;
                view.ShownEditor += (s, e) =>
                {
                    if (view.FocusedColumn != column) return;
                    editing = true;
                    newLine = !view.IsDataRow(view.FocusedRowHandle);
                    shown = newLine ? null : view.GetFocusedRowCellValue(column);
                    if (newLine) FillingNewLine = column;
                };
                // the view's own CellValueChanged handlers may close the editor (RefreshData) before this one runs
                view.CellValueChanged += (s, e) => typed |= e.Column == column && !_filling && (view.ActiveEditor != null || editing) && view.FocusedColumn == column;
                view.HiddenEditor += (s, e) =>
                {
                    editing = false;
                    if (!typed)
                    {
                        if (FillingNewLine == column) FillingNewLine = null;
                        return;
                    }
                    typed = false;
                    if (!view.IsDataRow(view.FocusedRowHandle)) return;
                    var value = view.GetFocusedRowCellValue(column);
                    var text = TextOf(value);
                    if (string.IsNullOrWhiteSpace(text)) { SetValues(null); return; }
                    SetCells(shown, null, withName: false);
                    var found = TryGetRecord(text, false, false, newLine);
                    if (FillingNewLine == column) FillingNewLine = null;
                    if (found != true && newLine) DeleteLine(view, true);
                };
            }
            if (linked != null) return;
            column.View?.GridControl?.RepositoryItems.Add(button);
            column.ColumnEdit = button;
        }

        /// <summary>
        /// Removes the focused line; a typed one once the grid has left its cell: its look-up runs inside the grid's ending of
        /// the edit (the click that left the cell), whose current cell went with the line on an empty grid.
        /// </summary>
        private static void DeleteLine(DevExpress.XtraGrid.Views.Base.ColumnView view, bool typed)
        {
            var line = view.GetFocusedRow();
            if (!typed || view.GridControl == null || !view.GridControl.IsHandleCreated) { view.DeleteRow(view.FocusedRowHandle); return; }
            view.GridControl.BeginInvoke(new Action(() =>
            {
                for (var h = 0; h < view.RowCount; h++)
                    if (Same(view.GetRow(h), line)) { view.DeleteRow(h); return; }
            }));
        }

        private static bool Same(object a, object b) => Equals(a is DataRowView x ? x.Row : a, b is DataRowView y ? y.Row : b);

        private static string TextOf(Control control) => Convert.ToString(control.GetValue());

        // an empty number cell holds 0: nothing to search by
        private static string TextOf(object value) => value is IConvertible && !(value is string) && Convert.ToString(value) == "0" ? null : Convert.ToString(value);

        /// <summary>
        /// Looks the text up (by code, or by description); the list opens when asked, or when
        /// the text matches no single record. Null when BeforeTryGetRecord refused it, false when nothing was chosen.
        /// </summary>
        private bool? TryGetRecord(string text, bool byDescription, bool openList, bool newLine = false)
        {
            if (!Before()) return null;

            DataRow[] records = null;
            if (!openList && !string.IsNullOrWhiteSpace(text))
            {
                var found = Search(text, byDescription ? _descriptionField : _keyField, byDescription ? eCondition.Like : eCondition.Equal);
                if (found.Rows.Count == 1) records = new[] { found.Rows[0] };
            }
            if (records == null)
            {
                var table = Search(text, _descriptionField, eCondition.Like);
                if (table.Rows.Count == 0 && !string.IsNullOrWhiteSpace(text)) table = Search(null, null, eCondition.Like);
                records = ChooseFromListForm.Choose(_codeControl ?? _codeColumn?.View?.GridControl, _title, table, VisbleColumns, AllowSelectionsMultiples, Formats);
            }
            if (records.Length == 0) return false;

            var after = new ChooseFromListEventArgs { Record = records[0], Records = records };
            // a grid row's handlers see the row's code as it was (they check the pick against the rows' codes)
            // and its name taken from the pick (a pick on the new item row adds its line first, with the code,
            // which the handlers then fill: not listed yet, the screen lists it); what they set on the row stands
            // (a name of their own, the code they fill) and goes through the view, so the cell's open editor shows
            // it and leaving the cell keeps it; unless they set the code, it takes the pick after them; refused
            // (Cancel), the row's code and name are put back (a new line goes; one the handlers dropped stays so).
            // Several records chosen: the handlers place them, the row keeps what they set
            var view = _codeColumn?.View;
            if (view != null)
            {
                var newRow = !view.IsDataRow(view.FocusedRowHandle);
                var code = newRow ? null : view.GetFocusedRowCellValue(_codeColumn);
                var name = newRow || _nameColumn == null ? null : view.GetFocusedRowCellValue(_nameColumn);
                object row;
                if (newRow || newLine) FillingNewLine = _codeColumn;
                try
                {
                    SetValues(records[0], withCode: newRow, withName: !AllowSelectionsMultiples);
                    row = view.GetFocusedRow();
                    AfterTryGetRecord?.Invoke(this, after);
                }
                finally
                {
                    if (FillingNewLine == _codeColumn) FillingNewLine = null;
                }
                if ((newRow || newLine) && !Same(view.GetFocusedRow(), row)) return true;
                if (after.Cancel && (newRow || newLine)) DeleteLine(view, newLine);
                else if (after.Cancel) SetCells(code, name);
                else if (!newRow && !AllowSelectionsMultiples && Equals(view.GetFocusedRowCellValue(_codeColumn), code)) SetValues(records[0], withName: false);
                else SetCells(view.GetFocusedRowCellValue(_codeColumn), _nameColumn == null ? null : view.GetFocusedRowCellValue(_nameColumn));
                return true;
            }
            SetValues(records[0]);
            AfterTryGetRecord?.Invoke(this, after);
            return true;
        }

        /// <summary>Runs the screen's BeforeTryGetRecord handlers (they may set the query's filter); false when they refused the look-up.</summary>
        private bool Before()
        {
            var before = new ChooseFromListEventArgs();
            BeforeTryGetRecord?.Invoke(this, before);
            return !before.Cancel;
        }

        /// <summary>Sets the focused row's code cell, and its name cell unless told not to, through the view (an open editor shows them).</summary>
        private void SetCells(object code, object name, bool withName = true)
        {
            _filling = true;
            try
            {
                _codeColumn.View.SetFocusedRowCellValue(_codeColumn, code);
                if (withName && _nameColumn != null) _codeColumn.View.SetFocusedRowCellValue(_nameColumn, name);
            }
            finally
            {
                _filling = false;
            }
        }

        /// <summary>The records of the query whose field is (or, for Like, contains) the text; all when no text.</summary>
        private DataTable Search(string text, string fieldName, eCondition condition)
        {
            var field = string.IsNullOrWhiteSpace(text) || fieldName == null ? null : FindField(fieldName);
            WhereCollection filter = null;
            if (field != null)
            {
                object value = text.Trim();
                if (condition == eCondition.Equal && field.DbType != DbType.String && field.DbType != DbType.AnsiString)
                {
                    // text that is no value of the key's type (a name typed where the key is a number) is no key
                    try { value = TableAdapterField.ConvertTo(value, TypeOf(field.DbType)); }
                    catch (Exception) { return new DataTable(); }
                }
                filter = new WhereCollection(new QueryParam(field, condition, value));
                Query.Wheres.Add(filter);
            }
            try
            {
                var statement = SqlDialectFactory.Generator.GetSelectStatment(Query);
                return Obberel.DI.Connection.Instance.SqlServerQuery(statement.Item1, statement.Item2);
            }
            finally
            {
                if (filter != null) Query.Wheres.Remove(filter);
            }
        }

        private TableAdapterField FindField(string name)
        {
            foreach (var query in Query.AllQueries())
            {
                var selected = query.Fields.FirstOrDefault(f => f.ColumnName == name || f.Name == name);
                if (selected != null) return selected;
                if (query.Table != null && query.Table.Collumns.Contains(name)) return query.Table.Collumns[name];
            }
            return null;
        }

        private static Type TypeOf(DbType type)
        {
            switch (type)
            {
                case DbType.Int16: return typeof(short);
                case DbType.Int32: return typeof(int);
                case DbType.Int64: return typeof(long);
                case DbType.Decimal: case DbType.Currency: case DbType.VarNumeric: return typeof(decimal);
                case DbType.Double: return typeof(double);
                case DbType.Date: case DbType.DateTime: case DbType.DateTime2: return typeof(DateTime);
                default: return typeof(string);
            }
        }

        /// <summary>Puts the record's code and name in the fields (or the focused row's cells, one of them when told); null clears the name.</summary>
        private void SetValues(DataRow record, bool withCode = true, bool withName = true)
        {
            _filling = true;
            try
            {
                var code = record == null ? null : Value(record, _keyField);
                var name = record == null ? null : Value(record, _descriptionField);
                if (_codeColumn != null)
                {
                    var view = _codeColumn.View;
                    if (record != null && withCode) view.SetFocusedRowCellValue(_codeColumn, code);
                    if (_nameColumn != null && withName) view.SetFocusedRowCellValue(_nameColumn, name);
                    return;
                }
                if (record != null) SetValue(_codeControl, code);
                SetValue(_nameControl, name);
            }
            finally
            {
                _filling = false;
            }
        }

        private static object Value(DataRow record, string field) => record.Table.Columns.Contains(field) && !(record[field] is DBNull) ? record[field] : null;

        private static void SetValue(Control control, object value)
        {
            if (control is BaseEdit edit) { edit.EditValue = value; edit.IsModified = false; }
            else if (control != null) control.Text = Convert.ToString(value);
        }
    }
}
