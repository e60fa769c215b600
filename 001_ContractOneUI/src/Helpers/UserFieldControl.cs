/*
 * Hosts a grid of a document's user-defined fields and reports edits to its owner. The constructor
 * builds the designer controls first. It then hands the field list, document and owner form to
 * UserFieldsHelper.FormatGrid, which adds one column per field with a suitable editor, and finally
 * subscribes to cell changes. Each cell edit is forwarded as the ValueChanged event. The instance
 * methods below hold a second layout, with one row per field, in which each row's Value cell picks
 * its own editor.
 */
using ContractOne.DI.UserFieldsDoc;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

using System.Collections.Generic;
using System.Windows.Forms;

using ContractOne.Common.Extentions;
using ContractOne.Common;
using Obberel.DI;
using Obberel.UI;
using DevExpress.Utils;
using ContractOne.UI.Migration;
using Obberel.UI.Helpers;
using Form = Obberel.UI.Form;

namespace ContractOne.UI.Helpers
{
    public partial class UserFieldControl : UserControl
    {
        /// <summary>
        /// Field definitions kept from the constructor; the row-per-field FormatGrid below binds
        /// them as the grid's rows.
        /// </summary>
        private List<UserFieldD> _docFields;
        private TableAdapter _document;
        private Form _ownerForm;
        private string _userFieldNameSpace = "UserFieldItems.";

        public UserFieldControl(TableAdapter document, List<UserFieldD> docFields, Form ownerForm)
        {
            InitializeComponent();
            _docFields = docFields;
            _document = document;
            _ownerForm = ownerForm;

            // Uses the document-and-form overload, so a query-backed field gets a choose-from-list
            // that writes into this document and marks it modified.
            UserFieldsHelper.FormatGrid(docFields, viewUserField, document, ownerForm);
            viewUserField.CellValueChanged += ViewUserField_CellValueChanged;
        }
        
        // Evento para propagar a mudança para fora
        public event PropertyValueChangedEventHandler ValueChanged;

        // Método para disparar o evento
        protected virtual void OnValueChanged(PropertyValueChangedEventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        /// <summary>
        /// The raised arguments carry a null item and a fresh object, so listeners learn only that
        /// some value changed, not which field changed or what its value is.
        /// </summary>
        private void ViewUserField_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            OnValueChanged(new PropertyValueChangedEventArgs(null, new object()));
        }

        /// <summary>
        /// Lays the fields out one per row: a read-only description column and an editable Value
        /// column bound to _docFields. CustomRowCellEdit chooses each row's editor, because the
        /// rows hold fields of different types.
        /// </summary>
        private void FormatGrid()
        {
            viewUserField.Columns.AddVisible("FieldDescription", "Campo").OptionsColumn.ReadOnly = true;
            viewUserField.Columns.AddVisible("Value", "Valor");
            this.gridUserField.DataSource = _docFields;
            viewUserField.CustomRowCellEdit += ViewUserField_CustomRowCellEdit;
        }

        /// <summary>
        /// Only Value cells get a custom editor, and a row that is not a UserFieldD keeps the
        /// default. A field with a linked table gets a lookup over that table; any other field is
        /// typed by SetCellTypes.
        /// </summary>
        private void ViewUserField_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == "Value")
            {
                UserFieldD field = viewUserField.GetRow(e.RowHandle) as UserFieldD;

                if (field == null)
                    return;

                if (string.IsNullOrEmpty(field.LinkedTable))
                    SetCellTypes(field, e);
                else
                    SetCellTypeUserTable(field, e);
            }
        }

        /// <summary>
        /// Makes the same choice as UserFieldsHelper.SetRepository, but for one cell. A non-empty
        /// valid-values list from the field's JSON becomes a lookup that stores Value and shows
        /// Description; otherwise the editor follows the field's DbType.
        /// </summary>
        private void SetCellTypes(UserFieldD field, CustomRowCellEditEventArgs col)
        {
            List<UserFieldValidValue> validValues = JsonHelper.DeserializeCamelCase<List<UserFieldValidValue>>(field.ValidValues);

            if (validValues.Count > 0)
            {
                var lookup = new RepositoryItemLookUpEdit();
                lookup.Columns.Add(new LookUpColumnInfo("Value", "Valor"));
                lookup.Columns.Add(new LookUpColumnInfo("Description", "Descrição"));
                lookup.DataSource = validValues;
                lookup.NullValuePrompt = "Não selecionado";
                lookup.NullText = "Não selecionado";
                lookup.DisplayMember = "Description";
                lookup.ValueMember = "Value";
                col.RepositoryItem = lookup;
            }
            else
            {
                switch (field.Type)
                {
                    case System.Data.DbType.DateTime:
                        RepositoryItemDateEdit dt = new RepositoryItemDateEdit();
                        col.RepositoryItem = dt;
                        break;
                    case System.Data.DbType.Decimal:
                        RepositoryItemTextEdit dc = new RepositoryItemTextEdit();
                        dc.EditFormat.FormatType = FormatType.Numeric;
                        // The n4 format shows and edits four decimals, so 2.5 appears as 2.5000,
                        // with group separators set by the current culture.
                        dc.EditFormat.FormatString = "{0:n4}";
                        dc.DisplayFormat.FormatType = FormatType.Numeric;
                        dc.DisplayFormat.FormatString = "{0:n4}";
                        dc.Mask.MaskType = MaskType.Numeric;
                        dc.Mask.EditMask = "n4";
                        col.RepositoryItem = dc;
                        break;
                    case System.Data.DbType.Int32:
                        RepositoryItemTextEdit nt = new RepositoryItemTextEdit();
                        // The mask "d" accepts whole numbers only.
                        nt.Mask.MaskType = MaskType.Numeric;
                        nt.Mask.EditMask = "d";
                        col.RepositoryItem = nt;
                        break;
                    case System.Data.DbType.Boolean:
                        BaseRepositoryItemCheckEdit bl = new BaseRepositoryItemCheckEdit();
                        col.RepositoryItem = bl;
                        break;
                    // Currency, Date and any type not listed set nothing, so the cell keeps its
                    // default editor.
                    case System.Data.DbType.Currency:
                        break;
                    case System.Data.DbType.Date:
                        break;
                }
            }
        }

        /// <summary>
        /// Fetches the linked table's rows through UserFieldHelper and offers them in a lookup that
        /// lists Code and Name, displays Name and stores Code in the cell.
        /// </summary>
        public static void SetCellTypeUserTable(UserFieldD field, CustomRowCellEditEventArgs col)
        {
            var userTable = new UserFieldHelper().GetUserTable(field.LinkedTable);
            var lookup = new RepositoryItemLookUpEdit();
            lookup.Columns.Add(new LookUpColumnInfo(UserTableSbo.FieldsName.Code, UserTableSbo.FieldsDescription.Code));
            lookup.Columns.Add(new LookUpColumnInfo(UserTableSbo.FieldsName.Name, UserTableSbo.FieldsDescription.Name));
            lookup.DataSource = userTable;
            lookup.NullValuePrompt = "Não selecionado";
            lookup.NullText = "Não selecionado";
            lookup.DisplayMember = UserTableSbo.FieldsName.Name;
            lookup.ValueMember = UserTableSbo.FieldsName.Code;
            col.RepositoryItem = lookup;
        }

        private List<UserFieldD> UserFields { get; set; }
    }
}
