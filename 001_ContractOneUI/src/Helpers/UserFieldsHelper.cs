/*
 * Adds grid columns for user-defined fields and picks each column's editor. Each column is bound
 * to "UserFieldItems." followed by Prefix.UserFieldName of the field name. A column whose field
 * name already exists is skipped, so repeated calls add no duplicates. The editor is chosen in
 * this order: a choose-from-list fed by the field's SQL query when it has a validation command and
 * a non-zero query id; then a lookup over the linked user table when LinkedTable is set; otherwise
 * SetRepository's valid-values lookup or DbType editor. AddUserFieldsInGrid makes read-only
 * columns, while the two FormatGrid overloads make editable ones whose picks mark a document
 * modified.
 */
using ContractOne.Common;
using ContractOne.Common.Extentions;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using ContractOne.DI.UserFieldsDoc.Repositories;
using ContractOne.DI.UserFieldsDoc.Services;
using ContractOne.UI.Migration;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using UserFieldQueryChooseHelper = ContractOne.UI.Migration.UserFieldQueryChooseHelper;
using Form = Obberel.UI.Form;
using Prefix = ContractOne.Domain.Prefix;

namespace ContractOne.UI.Helpers
{
    public class UserFieldsHelper
    {
        /// <summary>
        /// Prefix for the field name of each user field column; the second prefix names the
        /// description column handed to the choose helper.
        /// </summary>
        private static string _userFieldNameSpace = "UserFieldItems.";
        private static string _userFieldNameSpaceName = "UserFieldItemsName.";
        /// <summary>
        /// Builds read-only display columns. With userNameSpace false, the bare
        /// Prefix.UserFieldName result becomes the column's field name.
        /// </summary>
        public static void AddUserFieldsInGrid(GridView view, List<UserFieldD> userFields, bool userNameSpace = true)
        {
            foreach (var field in userFields)
            {
                
                string userField = userNameSpace ? _userFieldNameSpace + Prefix.UserFieldName(field.FieldName) : Prefix.UserFieldName(field.FieldName);
                if (view.Columns[userField] == null)
                {
                    // Editing is off, but SetRepository still assigns an editor, so stored values
                    // are displayed through the lookup text or numeric format.
                    var colUf = view.Columns.AddVisible(userField, field.FieldDescription);
                    colUf.OptionsColumn.AllowEdit = false;

                    SetRepository(field, view.Columns[userField]);
                }
            }
        }

        /// <summary>
        /// Overload for a grid of editable lines; a query-backed pick adds the edited row's
        /// document to gridEditLine.Lines.
        /// </summary>
        public static void FormatGrid<T>(List<UserFieldD> userFields, GridView view, GridViewEditable<T> gridEditLine) where T : TableAdapter, new()
        {
            foreach (var field in userFields)
            {
                string userField = _userFieldNameSpace + Prefix.UserFieldName(field.FieldName);
                if (view.Columns[userField] == null)
                {
                    // With a query id of zero, the field falls through to the plain editors even
                    // when it has a validation command.
                    if (field.IsValidationSqlCommand() && 0m.Equals(field.UserFieldQueryId) == false) 
                        CreateChoose(field, view, gridEditLine);
                    else 
                    {
                        var colUf = view.Columns.AddVisible(userField, field.FieldDescription);
                        colUf.OptionsColumn.AllowEdit = true;
                        
                        if (string.IsNullOrEmpty(field.LinkedTable))
                            SetRepository(field, view.Columns[userField]);
                        else
                            CreateFieldUserTable(field, view.Columns[userField]);

                    }
                }
            }
        }
        /// <summary>
        /// Overload for a single document, used by UserFieldControl. A pick marks that document
        /// modified, and ownerForm is passed on to the choose helper.
        /// </summary>
        public static void FormatGrid<T>(List<UserFieldD> userFields, GridView view, T document, Form ownerForm) where T : TableAdapter, new()
        {
            foreach (var field in userFields)
            {
                string userField = _userFieldNameSpace + Prefix.UserFieldName(field.FieldName);
                if (view.Columns[userField] == null)
                {
                    if (field.IsValidationSqlCommand() && 0m.Equals(field.UserFieldQueryId) == false)
                        CreateChoose(field, view, document, ownerForm);
                    else
                    {
                        var colUf = view.Columns.AddVisible(userField, field.FieldDescription);
                        colUf.OptionsColumn.AllowEdit = true;

                        if (string.IsNullOrEmpty(field.LinkedTable))
                            SetRepository(field, view.Columns[userField]);
                        else
                            CreateFieldUserTable(field, view.Columns[userField]);

                    }
                }
            }
        }

        /// <summary>
        /// Sets a whole column's editor. A non-empty valid-values list from the field's JSON
        /// becomes a lookup that stores Value and shows Description. Otherwise DbType decides:
        /// Decimal is shown and edited with four decimals (2.5 as 2.5000), Int32 is masked to whole
        /// numbers, DateTime gets a date editor and Boolean a check box.
        /// </summary>
        public static void SetRepository(UserFieldD field, GridColumn col)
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
                col.ColumnEdit = lookup;
            }
            else
            {
                switch (field.Type)
                {
                    case System.Data.DbType.DateTime:
                        RepositoryItemDateEdit dt = new RepositoryItemDateEdit();
                        col.ColumnEdit = dt;
                        break;
                    case System.Data.DbType.Decimal:
                        RepositoryItemTextEdit dc = new RepositoryItemTextEdit();
                        dc.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        dc.EditFormat.FormatString = "{0:n4}";
                        dc.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        dc.DisplayFormat.FormatString = "{0:n4}";
                        dc.Mask.MaskType = MaskType.Numeric;
                        dc.Mask.EditMask = "n4";
                        col.ColumnEdit = dc;
                        break;
                    case System.Data.DbType.Int32:
                        RepositoryItemTextEdit nt = new RepositoryItemTextEdit();
                        nt.Mask.MaskType = MaskType.Numeric;
                        nt.Mask.EditMask = "d";
                        col.ColumnEdit = nt;
                        break;
                    case System.Data.DbType.Boolean:
                        BaseRepositoryItemCheckEdit bl = new BaseRepositoryItemCheckEdit();
                        col.ColumnEdit = bl;
                        break;
                    // Currency, Date and types not listed leave the column's default editor in
                    // place.
                    case System.Data.DbType.Currency:
                        break;
                    case System.Data.DbType.Date:
                        break;
                }
            }
        }

        /// <summary>
        /// Loads the linked table's rows and makes a lookup that lists Code and Name, shows Name
        /// and writes Code into the cell.
        /// </summary>
        public static void CreateFieldUserTable(UserFieldD field, GridColumn col)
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
            col.ColumnEdit = lookup;
        }

        /// <summary>
        /// Runs the field's stored query and validates its rows before any column is added. It then
        /// adds an editable column whose choose-from-list offers the Code and Description columns
        /// of the result.
        /// </summary>
        private static void CreateChoose<T>(UserFieldD field, GridView view, GridViewEditable<T> gridEditLine) where T : TableAdapter, new()
        {
            // Loads UserFieldQuery so that it can be read on the next line.
            field.FillUserFieldQuery();
            var query = field.UserFieldQuery;
            // The query runs once, while the column is built, so the list offers the rows as they
            // were at that moment.
            var table = Connection.Instance.SqlServerQuery(query.Query);
            ValidQuery(table, query.Description);
            string name = Prefix.UserFieldName(field.FieldName);
            string id = _userFieldNameSpace + name;
            // Description values are tied to a separate field name that uses the
            // UserFieldItemsName prefix.
            string nameField = _userFieldNameSpaceName + name;
            var colUf = view.Columns.AddVisible(id, field.FieldDescription);
            colUf.OptionsColumn.AllowEdit = true;
            GridColumn columnCode = view.Columns[id];
            var chooseHelper = new UserFieldQueryChooseHelper(columnCode, new GridColumn { FieldName = nameField }, table, UserFieldQueryColumn.QueryResultColumns.Code, UserFieldQueryColumn.QueryResultColumns.Description, query.Description);
            chooseHelper.AfterTryGetRecord += delegate (object sender, ChooseFromListEventArgs e)
            {
                try
                {
                    // A pick made while no row is selected changes nothing.
                    var document = view.GetSelected<T>();
                    if (document == null)
                        return;
                    var value = e.Record[UserFieldQueryColumn.QueryResultColumns.Code];

                    // Writes the picked Code into the focused row's cell, and SetModifyState flags
                    // that row's document as changed.
                    view.SetRowCellValue(view.FocusedRowHandle, columnCode, value);
                    document.SetModifyState();

                    // The Contains check stops the same document from being added to Lines twice
                    // when several of its fields are picked.
                    if (gridEditLine.Lines.Contains(document) == false)
                        gridEditLine.Lines.Add(document);

                }
                catch (Exception ex)
                {
                    throw ex;
                }
            };
        }

        /// <summary>
        /// Same flow for a single document: the pick is written to the focused row and marks the
        /// given document modified. Here the description column has an empty field name.
        /// </summary>
        private static void CreateChoose<T>(UserFieldD field, GridView view, T document, Form ownerForm) where T : TableAdapter, new()
        {
            field.FillUserFieldQuery();
            var query = field.UserFieldQuery;
            var table = Connection.Instance.SqlServerQuery(query.Query);
            ValidQuery(table, query.Description);
            string name = Prefix.UserFieldName(field.FieldName);
            string id = _userFieldNameSpace + name;
            var colUf = view.Columns.AddVisible(id, field.FieldDescription);
            colUf.OptionsColumn.AllowEdit = true;
            
            GridColumn columnCode = view.Columns[id];
            var chooseHelper = new UserFieldQueryChooseHelper(columnCode, new GridColumn { FieldName = "" }, table, UserFieldQueryColumn.QueryResultColumns.Code, UserFieldQueryColumn.QueryResultColumns.Description, query.Description, ownerForm);
            chooseHelper.AfterTryGetRecord += delegate (object sender, ChooseFromListEventArgs e)
            {
                try
                {
                    var value = e.Record[UserFieldQueryColumn.QueryResultColumns.Code];
                    view.SetRowCellValue(view.FocusedRowHandle, columnCode, value);
                    document.SetModifyState();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            };
        }

        /// <summary>
        /// Builds a fresh repository and service on each call and passes the query result and its
        /// description to ValidQueryRows.
        /// </summary>
        private static void ValidQuery(System.Data.DataTable table, string queryDescription)
        {
            IUserFieldQueryRepository userFieldQueryRepository = new UserFieldQueryRepository();
            IUserFieldQueryService userFieldQueryService = new UserFieldQueryService(userFieldQueryRepository);
            userFieldQueryService.ValidQueryRows(table, queryDescription);
        }
    }
}
