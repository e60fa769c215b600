using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Obberel.UI.Helpers
{
    /// <summary>
    /// The list of records to choose one from: a filter box over the rows, double click, Enter or OK
    /// chooses, Esc cancels.
    /// </summary>
    internal class ChooseFromListForm : System.Windows.Forms.Form
    {
        private readonly DataGridView _grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells,
        };
        private readonly System.Windows.Forms.TextBox _filter = new System.Windows.Forms.TextBox { Dock = DockStyle.Top };
        private readonly DataView _rows;

        private ChooseFromListForm(string title, DataTable table, IList<string> visibleColumns, bool multiple, IList<FormatConditionChoose> formats)
        {
            Text = title;
            Size = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;
            _rows = new DataView(table);
            _grid.MultiSelect = multiple;
            _grid.DataSource = _rows;
            var ok = new System.Windows.Forms.Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(_grid);
            Controls.Add(_filter);
            Controls.Add(ok);
            AcceptButton = ok;
            _grid.DataBindingComplete += (s, e) =>
            {
                if (visibleColumns.Count == 0) return;
                foreach (DataGridViewColumn column in _grid.Columns)
                    column.Visible = visibleColumns.Contains(column.DataPropertyName);
            };
            _grid.RowPrePaint += (s, e) =>
            {
                if (!(_grid.Rows[e.RowIndex].DataBoundItem is DataRowView row)) return;
                foreach (var format in formats.Where(f => table.Columns.Contains(f.FieldName) && f.Matches(row[f.FieldName])))
                {
                    var style = _grid.Rows[e.RowIndex].DefaultCellStyle;
                    if (!format.BackColor.IsEmpty) style.BackColor = format.BackColor;
                    if (!format.ForeColor.IsEmpty) style.ForeColor = format.ForeColor;
                }
            };
            _grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) { DialogResult = DialogResult.OK; Close(); } };
            _filter.TextChanged += (s, e) => _rows.RowFilter = Filter(table, _filter.Text);
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) { DialogResult = DialogResult.Cancel; Close(); } };
        }

        /// <summary>Enter on the grid chooses its row as OK does (the grid would take it to move a row down).</summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            if (keyData != Keys.Enter || !_grid.Focused) return base.ProcessCmdKey(ref msg, keyData);
            DialogResult = DialogResult.OK;
            return true;
        }

        /// <summary>Rows with any text column containing the text typed.</summary>
        private static string Filter(DataTable table, string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return string.Empty;
            var escaped = text.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
            return string.Join(" OR ", table.Columns.Cast<DataColumn>()
                .Select(c => $"CONVERT([{c.ColumnName.Replace("]", "\\]")}], 'System.String') LIKE '%{escaped}%'"));
        }

        private DataRow[] Chosen => _grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index)
            .Select(r => r.DataBoundItem).OfType<DataRowView>().Select(v => v.Row).ToArray();

        /// <summary>Shows the rows over the owner's window and returns the ones chosen (none when cancelled); closed, the list
        /// gives the focus back to the control of the owner's window that held it (no window manager may activate it again).</summary>
        public static DataRow[] Choose(Control owner, string title, DataTable table, IList<string> visibleColumns, bool multiple, IList<FormatConditionChoose> formats)
        {
            using (var form = new ChooseFromListForm(title, table, visibleColumns, multiple, formats))
            {
                var result = form.ShowDialog(owner);
                owner?.FindForm()?.ActiveControl?.Focus();
                return result == DialogResult.OK ? form.Chosen : new DataRow[0];
            }
        }
    }
}
