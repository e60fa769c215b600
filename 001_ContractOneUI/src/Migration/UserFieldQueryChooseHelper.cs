using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI.Helpers;

namespace ContractOne.UI.Migration
{
    /// <summary>
    /// The value list of a user field whose values come from its query: the code column's button
    /// opens the query's rows (code and description); the row picked (double click or OK) is
    /// handed to AfterTryGetRecord, and its description goes into the name column when it has one.
    /// </summary>
    public class UserFieldQueryChooseHelper
    {
        private readonly GridColumn _codeColumn;
        private readonly GridColumn _nameColumn;
        private readonly DataTable _table;
        private readonly string _keyField;
        private readonly string _descriptionField;
        private readonly string _title;
        private readonly IWin32Window _ownerForm;

        public UserFieldQueryChooseHelper(GridColumn codeColumn, GridColumn nameColumn, DataTable table, string keyField, string descriptionField, string title, IWin32Window ownerForm = null)
        {
            _codeColumn = codeColumn;
            _nameColumn = nameColumn;
            _table = table;
            _keyField = keyField;
            _descriptionField = descriptionField;
            _title = title;
            _ownerForm = ownerForm;
            var button = new RepositoryItemButtonEdit();
            button.ButtonClick += (s, e) => Choose();
            codeColumn.View?.GridControl?.RepositoryItems.Add(button);
            codeColumn.ColumnEdit = button;
        }

        public event ChooseFromListHandler AfterTryGetRecord;

        private void Choose()
        {
            var record = ChooseRecord();
            if (record == null) return;
            var view = _codeColumn.View;
            if (view != null && !string.IsNullOrEmpty(_nameColumn?.FieldName) && view.Columns[_nameColumn.FieldName] != null)
                view.SetFocusedRowCellValue(_nameColumn.FieldName, record[_descriptionField]);
            AfterTryGetRecord?.Invoke(this, new ChooseFromListEventArgs { Record = record, Records = new[] { record } });
        }

        private DataRow ChooseRecord()
        {
            using (var form = new Obberel.UI.Form { Text = _title, Size = new Size(500, 400), StartPosition = FormStartPosition.CenterParent })
            {
                var grid = new Obberel.UI.DataGrid { Dock = DockStyle.Fill };
                var view = new GridView { GridControl = grid };
                grid.MainView = view;
                view.OptionsBehavior.Editable = false;
                grid.DataSource = _table;
                view.PopulateColumns();
                var ok = new Obberel.UI.Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                grid.DoubleClick += (s, e) => form.DialogResult = DialogResult.OK;
                form.Controls.Add(grid);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog(_ownerForm) != DialogResult.OK) return null;
                return view.GetDataRow(view.FocusedRowHandle);
            }
        }
    }
}
