/*
 * Lets a user define or edit one UserFieldD: its name, description, type, size, default value,
 * flags, and a validation mode (none, a grid of valid values, a link to a user table, or an SQL
 * command). The constructor fills the combo boxes, builds the valid-values grid, attaches
 * handlers, maps field names to controls in binds, and loads the record into the controls.
 * Changing the type or validation combo toggles which controls are enabled or visible and clears
 * the grid list. The OK button works in two passes: the first writes the controls back into
 * UserField and validates, and the second closes the form with DialogResult.OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.UI.ExtentionsUI;
using DevExpress.Charts.Native;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Helpers;
using DevExpress.XtraGrid.Columns;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using ContractOne.DI.UserFieldsDoc.Repositories;
using ContractOne.DI.UserFieldsDoc.Services;
using Obberel.UI.Wizard;
using ContractOne.DI;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Migration
{
    public partial class UserFieldCreationForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Held for the lifetime of the form and created from each other in the constructor.
        /// </summary>
        private IUserFieldQueryRepository _repository;
        private IUserFieldQueryService _service;
        /// <summary>
        /// Backing list of the valid-values grid. FillValidValues can swap in a new list from JSON,
        /// so the grid's DataSource is reassigned each time this reference changes.
        /// </summary>
        private List<UserFieldValidValue> _validValues = new List<UserFieldValidValue>();
        /// <summary>
        /// Maps UserFieldD field names to the controls that show them; FillControls and
        /// FillClassUserField copy values in each direction through this map.
        /// </summary>
        private readonly Dictionary<string, Control> binds = new Dictionary<string, Control>();
        private BoFormMode _formMode;
        /// <summary>
        /// Public so the caller can read the edited record after the dialog closes;
        /// FillControlsByFieldContract can replace it with a different object.
        /// </summary>
        public UserFieldD UserField;

        public UserFieldCreationForm(UserFieldD fieldToCreate)
        {
            _formMode = FormMode;
            UserField = fieldToCreate;

            _repository = new UserFieldQueryRepository();
            _service = new UserFieldQueryService(_repository);

            // Runs before InitializeComponent, so it cannot depend on any control.
            UserField.FillUserFieldQuery();
            InitializeComponent();

            SetAllText();
            // Fills the type and validation combos and selects their initial values before the
            // grid columns exist.
            FormatComboBox();
            // Adds the Value column that SetRepository and the grid editor handler look up by
            // name, so it must run before AssigningEvents attaches the type-change handler.
            FormatValidValues();
            AssigningEvents();
            SetBinds();
            // Runs after SetBinds so every mapped control receives the data source information.
            binds.SetDataSourceInformation(UserField);
            FillControls();

            // A new record opens in Create mode with the "Inserir" label. Any other record opens
            // in Find mode with "OK", and its identity fields are locked.
            if (UserField.StateRecord == eState.Create)
            {
                UpdateFormMode(btnAdd, BoFormMode.Create);
                SetTextButtonTranslation(btnAdd, BoFormMode.Create);
            }
            else
            {
                UpdateFormMode(btnAdd, BoFormMode.Find);
                SetTextButtonTranslation(btnAdd, BoFormMode.Find);
                DisableFields(true);
            }

            // The default-value box is editable only while checkBoxMandatory (labelled as the
            // default-value option) is checked.
            editTextDefaultVal.Enabled = checkBoxMandatory.Checked;
            // The result is discarded; the call is made for its side effect of enabling or
            // disabling checkBoxMandatory.
            EnableCheckBoxMandatory();
            rBSapLink.Visible = false;
            comboBoxSapLink.Visible = false;
            FormatCheckBoxCopyToMsr();
        }

        /// <summary>
        /// Binds the grid to the Value and Description properties of UserFieldValidValue and
        /// installs the editor for the current type.
        /// </summary>
        void FormatValidValues()
        {
            gridViewValidValues.Columns.AddVisible("Value", i18n("Valor"));
            gridViewValidValues.Columns.AddVisible("Description", i18n("Descrição"));
            dataGridValidValues.DataSource = _validValues;
            SetRepository();
        }

        /// <summary>
        /// A new record returns to Create mode and any other record moves to Update mode, but
        /// the button label is set to Update every time.
        /// </summary>
        void SetFormModeToUpdate()
        {
            if (UserField.StateRecord == eState.Create)
                UpdateFormMode(btnAdd, BoFormMode.Create);
            else
                UpdateFormMode(btnAdd, BoFormMode.Update);
            SetTextButtonTranslation(btnAdd, BoFormMode.Update);
        }

        /// <summary>
        /// Attached after the combos are filled and the grid built, so the initial selections made
        /// during setup do not run these handlers.
        /// </summary>
        void AssigningEvents()
        {
            comboBoxType.SelectedValueChanged += ComboBoxType_SelectedIndexChanged;
            editTextDesc.EnabledChanged += EditTextDesc_EnabledChanged;
            // The size box is wired to the handler named after the description box; it is that
            // handler that checks the size.
            editTextSize.TextChanged += EditTextDesc_TextChanged;
            gridViewValidValues.CellValueChanged += GridViewValidValues_CellValueChanged;
            gridViewValidValues.ShowingEditor += GridViewValidValues_ShowingEditor;
            chkCopyToMeasurement.CheckedChanged += ChkCopyToMeasurement_CheckedChanged;
            cboUserFieldD.SelectedValueChanged += CboUserFieldD_SelectedValueChanged;
        }

        /// <summary>
        /// Picking a contract field replaces the whole record with a copy of that field; see
        /// FillControlsByFieldContract.
        /// </summary>
        private void CboUserFieldD_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                FillControlsByFieldContract();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        private void ChkCopyToMeasurement_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetVisibleComboUserFields();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// A non-empty Value cell of a record in Browse state cannot be edited, while empty cells
        /// (new rows) and the Description column stay editable. Example: an existing field with the
        /// row Value "A" rejects the edit, but a row just added by btnAdicionar accepts one.
        /// </summary>
        private void GridViewValidValues_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Value cells are not locked while the record is being created.
                var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                if (view.FocusedColumn.FieldName == "Value")
                    e.Cancel = !string.IsNullOrEmpty(view.GetFocusedValue().To<string>()) &&
                                UserField.StateRecord == eState.Browse;
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// Any cell edit counts as a change and refreshes the mode and the button label.
        /// </summary>
        private void GridViewValidValues_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                UpdateTexts();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        private void EditTextDesc_TextChanged(object sender, EventArgs e)
        {
            // The size text is parsed as an integer; a number above 399 only raises a
            // warning and blocks nothing.
            if (editTextSize.Text.To<int>() > 399)
                SetTextOnStatusBar(i18n("Campos maiores que 399 caracteres são equivalentes a textos"), BoMessageTime.WaitFor5Seconds, BoStatusBarMessageType.smt_Warning);
        }

        /// <summary>
        /// Controls are filled from a new UserFieldD built from UserField rather than from
        /// UserField itself.
        /// </summary>
        void FillControls()
        {
            binds.FillControls(new UserFieldD(UserField));
            comboBoxType.Select(UserField.Type);
            // The link combo keeps the first user table chosen by FormatComboUserTables unless the
            // record names a linked table.
            if (!string.IsNullOrEmpty(UserField.LinkedTable))
                comboBoxUserLink.Select(UserField.LinkedTable);
            FillValidValues();
            editTextDefaultVal.EditValue = UserField.DefaultVal;
            // SetVisibleTabControlValidValues already sets Visible; the assignment repeats its
            // result.
            tabControlValidValues.Visible = SetVisibleTabControlValidValues();
        }

        /// <summary>
        /// Grid rows are loaded only when the validation combo is on ValidValues. An empty JSON
        /// string keeps the current list, which SetRepository may already have cleared.
        /// </summary>
        void FillValidValues()
        {
            var validationEnum = GetValidation();
            if (validationEnum == UserFieldValidationEnum.ValidValues)
            {
                if (!string.IsNullOrEmpty(UserField.ValidValues))
                    _validValues = UserField.ValidValues.DeserializeCamelCase<List<UserFieldValidValue>>();
                dataGridValidValues.DataSource = _validValues;
            }
        }

        /// <summary>
        /// Returns none when nothing is selected, unlike IsSelectedValidationEqual, which reads
        /// Selected.Value directly.
        /// </summary>
        UserFieldValidationEnum GetValidation()
        {
            if (cmBoxValidation.Selected == null)
                return UserFieldValidationEnum.none;

            return cmBoxValidation.Selected.Value.To<UserFieldValidationEnum>();
        }

        /// <summary>
        /// Each key may be added only once; a second Add with the same field name throws.
        /// OnChangeValue makes any edit in a bound control switch the form to Update.
        /// </summary>
        void SetBinds()
        {
            binds.Add(UserFieldD.FieldsName.FieldName, editTextName);
            binds.Add(UserFieldD.FieldsName.FieldDescription, editTextDesc);
            binds.Add(UserFieldD.FieldsName.Mandatory, checkBoxMandatory);
            binds.Add(UserFieldD.FieldsName.EditSize, editTextSize);
            binds.Add(UserFieldD.FieldsName.OnSap, checkBoxOnSap);
            binds.Add(UserFieldD.FieldsName.DefaultVal, editTextDefaultVal);
            binds.Add(UserFieldD.FieldsName.Required, chkRequired);
            binds.Add(UserFieldD.FieldsName.CopyToMeasurement, chkCopyToMeasurement);
            binds.OnChangeValue((sender, e) => UpdateTexts());
        }

        private void UpdateTexts()
        {
            SetFormModeToUpdate();
        }

        /// <summary>
        /// Clears the description whenever its Enabled state flips, in either direction.
        /// </summary>
        private void EditTextDesc_EnabledChanged(object sender, EventArgs e)
        {
            EditText editText = sender as EditText;
            editText.Text = "";
        }

        /// <summary>
        /// Type changes reset the dependent controls. Non-string types lose the size, date and
        /// decimal types lose the default value and the mandatory option, and every branch ends by
        /// rebuilding the grid editor, which also empties the valid values.
        /// </summary>
        private void ComboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                editTextDefaultVal.Text = "";
                // The size only applies to String, so for the other types it is blanked and
                // locked.
                if (!IsSelectedTypeEqual(DbType.String))
                {
                    editTextSize.Enabled = false;
                    editTextSize.Text = "";
                    // SetVisibleTabControlValidValues sets the tab's Visible itself; the returned
                    // bool is ignored here.
                    SetVisibleTabControlValidValues();
                }
                if (IsSelectedTypeEqual(DbType.String))
                {
                    editTextSize.Enabled = true;
                    SetVisibleTabControlValidValues();
                }
                // Exactly one of these two branches runs, so checkBoxMandatory is always left
                // either disabled and unchecked or enabled.
                if (IsSelectedTypeEqual(DbType.DateTime) || IsSelectedTypeEqual(DbType.Decimal))
                {
                    checkBoxMandatory.Enabled = checkBoxMandatory.Checked = false;
                    editTextDefaultVal.Enabled = false;
                    editTextDefaultVal.Text = "";
                    SetVisibleTabControlValidValues();
                }
                else
                {
                    checkBoxMandatory.Enabled = true;
                }
                // Clears _validValues, so switching type discards every row already entered.
                SetRepository();
                SetFormModeToUpdate();
            }
            catch (Exception ex)
            {
                // Errors go to the status bar instead of the message dialog used by most handlers.
                SetTextOnStatusBar(ex.Message, BoMessageTime.WaitFor5Seconds, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Picks the Value column editor from the selected type and always empties the grid list
        /// first. The Value column must already exist, and a type must be selected, or the lookups
        /// here throw NullReferenceException.
        /// </summary>
        void SetRepository()
        {
            _validValues.Clear();
            var column = gridViewValidValues.Columns["Value"];

            switch (comboBoxType.Selected.Value.To<DbType>())
            {
                case DbType.DateTime:
                    var repositoryItemDateEdit = new RepositoryItemDateEdit();
                    column.ColumnEdit = repositoryItemDateEdit;
                    break;
                case DbType.Decimal:
                    var repositoryItemTextEditDouble = new RepositoryItemTextEdit();
                    repositoryItemTextEditDouble.Mask.MaskType = MaskType.RegEx;
                    // Accepts 1 to 4 integer digits with an optional comma and 1 to 6 decimals.
                    // Example: "1234,5" matches, while "12345" and "1.5" do not.
                    repositoryItemTextEditDouble.Mask.EditMask = @"[0-9]{1,4}([,][0-9]{1,6})?";
                    column.ColumnEdit = repositoryItemTextEditDouble;
                    break;
                case DbType.Int32:
                    var repositoryItemTextEditInt = new RepositoryItemTextEdit();
                    repositoryItemTextEditInt.Mask.MaskType = MaskType.Numeric;
                    // The "d" mask allows whole numbers only.
                    repositoryItemTextEditInt.Mask.EditMask = "d";
                    column.ColumnEdit = repositoryItemTextEditInt;
                    break;
                case DbType.Boolean:
                    var repositoryItemCheckBooleanEdit = new BaseRepositoryItemCheckEdit();
                    column.ColumnEdit = repositoryItemCheckBooleanEdit;
                    break;
                // String, and any type not listed above, gets a plain text editor without a mask.
                default:
                    var repositoryItemTextEdit = new RepositoryItemTextEdit();
                    repositoryItemTextEdit.Mask.MaskType = MaskType.None;
                    column.ColumnEdit = repositoryItemTextEdit;
                    break;
            }

            // The query button depends on both type and validation, so it is rechecked after every
            // type change.
            SetBtnUserFieldQueryEnable();
        }

        /// <summary>
        /// The type combo is filled first because the validation handler reads the selected type.
        /// </summary>
        void FormatComboBox()
        {
            FormatTypeComboBox();
            FormatValidationCombo();
            FormatComboUserTables();
            FormatComboUserFields();
            SetVisibleComboUserFields();
        }

        private void FormatComboUserTables()
        {
            // Only the table value is shown, not the description text.
            comboBoxUserLink.ShowTextCombo = eShowTextCombo.Value;
            DataTable dtUserTables = new UserFieldHelper().GetUserTables();

            foreach (DataRow row in dtUserTables.Rows)
                comboBoxUserLink.ValidValues.Add(row[0], row[1].To<string>());

            // When there is at least one user table, the first row is preselected; column 0 is the
            // value and column 1 the text.
            if (dtUserTables.Rows.Count > 0)
            {
                var tableName = dtUserTables.Rows[0][0];
                comboBoxUserLink.Select(tableName);
            }
        }

        /// <summary>
        /// Key 0 is the "Não Definido" placeholder; FillControlsByFieldContract and
        /// ValidateUserFieldContract treat 0 as no contract field. Fields already marked
        /// CopyToMeasurement are left out, and because Dictionary.Add throws on duplicate keys, a
        /// field with Id 0 would collide with the placeholder.
        /// </summary>
        void FormatComboUserFields()
        {
            Dictionary<object, string> fields = new Dictionary<object, string>();
            IEnumerable<UserFieldD> userFieldByLineType = UserField.GetUserFieldsByDocLineType()
                                                            .Where(c => c.CopyToMeasurement == false);
            fields.Add(0, i18n("Não Definido"));
            foreach (UserFieldD field in userFieldByLineType)
                fields.Add(field.Id, field.FieldName);

            cboUserFieldD.FillValues(fields);
        }

        void FormatValidationCombo()
        {
            cmBoxValidation.ValidValues.Add(UserFieldValidationEnum.none, i18n("Nenhum"));
            cmBoxValidation.ValidValues.Add(UserFieldValidationEnum.ValidValues, i18n("Valores Válidos"));
            cmBoxValidation.ValidValues.Add(UserFieldValidationEnum.EntitiesLinked, i18n("Vinculado a entidades"));
            cmBoxValidation.ValidValues.Add(UserFieldValidationEnum.SqlCommand, i18n("Comando SQL"));
            // The handler is attached before SetCmBoxValidation makes the initial selection.
            cmBoxValidation.SelectedValueChanged += CmBoxValidation_SelectedValueChanged;
            SetCmBoxValidation();
        }

        /// <summary>
        /// Chooses the validation mode from the stored record. A non-zero query id wins. Otherwise
        /// a non-empty ValidValues string gives none for an empty list and ValidValues for a
        /// non-empty one, and a linked table then overrides either choice to EntitiesLinked.
        /// Example: a linked record saved as "[]" with a table goes none, then EntitiesLinked. A
        /// linked table with an empty ValidValues string ends up as none.
        /// </summary>
        void SetCmBoxValidation()
        {
            if (UserField.UserFieldQueryId != decimal.Zero)
                cmBoxValidation.Select(UserFieldValidationEnum.SqlCommand);
            else if (!string.IsNullOrEmpty(UserField.ValidValues))
            {
                List<UserFieldValidValue> validValues = UserField.ValidValues.DeserializeCamelCase<List<UserFieldValidValue>>();
                // Count is promoted to decimal for the comparison with decimal.Zero.
                cmBoxValidation.Select(validValues.Count == decimal.Zero ? UserFieldValidationEnum.none : UserFieldValidationEnum.ValidValues);
                if (!string.IsNullOrEmpty(UserField.LinkedTable))
                    cmBoxValidation.Select(UserFieldValidationEnum.EntitiesLinked);
            }
            else
                cmBoxValidation.Select(UserFieldValidationEnum.none);
        }

        /// <summary>
        /// Resets the shared controls and then applies the rules of the selected validation mode.
        /// </summary>
        void CmBoxValidation_SelectedValueChanged(object sender, EventArgs e)
        {
            comboBoxType.Enabled = true;
            // Reads the type as it stands before the switch below may change it.
            checkBoxMandatory.Enabled = EnableCheckBoxMandatory();
            if (!checkBoxMandatory.Enabled) checkBoxMandatory.Checked = false;
            checkBoxOnSap.Enabled = true;

            switch (cmBoxValidation.Selected.Value.To<UserFieldValidationEnum>())
            {
                case UserFieldValidationEnum.none:
                    {
                        _validValues.Clear();
                        tabControlValidValues.Visible = SetVisibleTabControlValidValues();
                        SetEnable(true);
                        btnUserFieldQuery.Visible = false;
                        break;
                    }
                // The only case that keeps the grid rows already entered.
                case UserFieldValidationEnum.ValidValues:
                    {
                        gridViewValidValues.RefreshData();
                        tabControlValidValues.Visible = SetVisibleTabControlValidValues();
                        tabControlValidValues.SelectedTabPage = xtraTabPageValidValues;
                        SetEnable(true);
                        btnUserFieldQuery.Visible = false;
                        break;
                    }
                // Linked validation forces an alphanumeric type of size 50 and locks the type
                // combo. Checking the user-link radio shows the table combo.
                case UserFieldValidationEnum.EntitiesLinked:
                    {
                        _validValues.Clear();
                        tabControlValidValues.Visible = SetVisibleTabControlValidValues();
                        tabControlValidValues.SelectedTabPage = xtraTabPageEntitiesLinked;
                        comboBoxType.Select(DbType.String);
                        editTextSize.Text = "50";
                        rBUserLink.Checked = true;
                        SetEnable(false);
                        btnUserFieldQuery.Visible = false;
                        break;
                    }
                // The query button is not hidden here; its visibility is set by
                // SetBtnUserFieldQueryEnable after the switch.
                case UserFieldValidationEnum.SqlCommand:
                    {
                        _validValues.Clear();
                        tabControlValidValues.Visible = SetVisibleTabControlValidValues();
                        if (IsSelectedTypeEqual(DbType.String))
                            editTextSize.Text = "50";
                        SetEnable(true);
                        break;
                    }
            }

            // Runs for every validation mode, including none: a date or decimal type is replaced
            // by Int32 and the type combo is locked.
            if (IsSelectedTypeEqual(DbType.DateTime) || IsSelectedTypeEqual(DbType.Decimal))
            {
                comboBoxType.Select(DbType.Int32);
                SetEnable(false);
            }

            SetBtnUserFieldQueryEnable();
        }

        /// <summary>
        /// These four types are the only values the combo offers; String is selected by default.
        /// </summary>
        void FormatTypeComboBox()
        {
            comboBoxType.ValidValues.Add(DbType.String, i18n("Alfanumérico"));
            comboBoxType.ValidValues.Add(DbType.Int32, i18n("Numérico"));
            comboBoxType.ValidValues.Add(DbType.DateTime, i18n("Data/Hora"));
            comboBoxType.ValidValues.Add(DbType.Decimal, i18n("Unidades e Totais"));
            comboBoxType.Select(DbType.String);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// In Find mode the button reads "OK" and closes the dialog with OK. Otherwise it writes
        /// the controls into UserField, validates, and on success switches to Find. A failed check
        /// leaves the mode unchanged, but UserField already holds the values written by
        /// FillClassUserField.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (FormMode == BoFormMode.Find)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    FillClassUserField();
                    ValidateUserFieldContract();
                    ValidateFields();
                    // The size check applies only to records that already have an Id.
                    if (UserField.Id != 0)
                        UserField.ValidFieldSize();
                    UpdateFormMode(btnAdd, BoFormMode.Find);
                    SetTextButtonTranslation(btnAdd, BoFormMode.Find);
                }

            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// Throws on the first rule broken. For an existing record, OnSap cannot change: the
        /// checkbox is reset to the stored value before the throw. With ValidValues validation the
        /// grid must have at least one row, each with a value and a description and no repeated
        /// values.
        /// </summary>
        void ValidateFields()
        {
            if (UserField.Id != 0)
            {
                // Reads the stored copy to compare the OnSap flag against the database, not
                // against the edited UserField.
                UserFieldD userFieldD = DBContractOne.GetByKey<UserFieldD>(UserField.Id);
                if (userFieldD.OnSap != checkBoxOnSap.Checked)
                {
                    checkBoxOnSap.Checked = userFieldD.OnSap;
                    throw new Exception(i18n("Não é possivel alterar o estado de propagação do campo"));
                }
            }

            UserField.ValidateField();
            if (IsSelectedValidationEqual(UserFieldValidationEnum.ValidValues))
            {
                if (_validValues.Count > 0)
                {
                    if (_validValues.Exists(c => string.IsNullOrEmpty(c.Value)))
                        throw new Exception(i18n("Necessário informar valor em valores válidos"));
                    if (_validValues.Exists(c => string.IsNullOrEmpty(c.Description)))
                        throw new Exception(i18n("Necessário informar descrição em valores válidos"));
                    if (IsExisteRepeatedValue())
                        throw new Exception(i18n("Existe valores Repetidos em valores válidos."));

                    // Runs after the empty-value check above, so it only refreshes the grid.
                    CleanEmptyValidValues();
                    UserField.ValidateUserFieldValidValue(_validValues);

                    return;
                }

                // Reads the Type that FillClassUserField just copied from the combo.
                if (UserField.Type == DbType.DateTime)
                    throw new Exception(i18n("Campo do tipo data não possui valores válidos."));

                throw new Exception(i18n("Informe os valores válidos."));
            }
        }

        /// <summary>
        /// Uses case-sensitive ordinal string equality and counts each value against the whole
        /// list. Example: values "A", "B", "A" give a count of 2 for "A", so this returns true,
        /// whereas "A" and "a" are treated as distinct.
        /// </summary>
        bool IsExisteRepeatedValue()
        {
            return _validValues.Select(c => c.Value).Any(value => _validValues.Count(c => c.Value == value) > 1);
        }

        void CleanEmptyValidValues()
        {
            _validValues.RemoveAll(c => string.IsNullOrEmpty(c.Value));
            gridViewValidValues.RefreshData();
        }

        /// <summary>
        /// Copies the bound controls into UserField, then sets the fields that the binds map does
        /// not cover: type, size, query, linked table, valid values and validation mode.
        /// </summary>
        private void FillClassUserField()
        {
            binds.FillClass(UserField);

            UserField.Type = (DbType)comboBoxType.Selected.Value;
            // A blank or whitespace-only size is stored as 0.
            UserField.EditSize = string.IsNullOrEmpty(editTextSize.Text) || string.IsNullOrWhiteSpace(editTextSize.Text)
                ? 0
                : editTextSize.Text.To<int>();

            // A query created in this session is dropped when SQL validation is no longer
            // selected; a query already stored is kept.
            if (!IsSelectedValidationEqual(UserFieldValidationEnum.SqlCommand) &&
                UserField.UserFieldQuery != null &&
                eState.Create.Equals(UserField.UserFieldQuery.StateRecord))
                UserField.UserFieldQuery = null;

            // Linked validation stores an empty serialized list plus the chosen table. Other modes
            // clear the table and store the grid contents.
            if (IsSelectedValidationEqual(UserFieldValidationEnum.EntitiesLinked))
            {
                UserField.ValidValues = JsonHelper.SerializeCamelCase(new List<UserFieldValidValue>());
                UserField.LinkedTable = (string)comboBoxUserLink.Selected.Value;
            }
            else
            {
                UserField.LinkedTable = null;
                FillFieldValudValues();
            }
            // Throws InvalidCastException or NullReferenceException if the validation combo has no
            // selection.
            UserField.ValidationEnum = (UserFieldValidationEnum)cmBoxValidation.Selected.Value;
        }

        private void FillFieldValudValues()
        {
            string validValues = JsonHelper.SerializeCamelCase(_validValues);

            UserField.ValidValues = validValues;
        }

        private void checkBoxMandatory_CheckedChanged(object sender, EventArgs e)
        {
            editTextDefaultVal.Text = "";
            editTextDefaultVal.Enabled = checkBoxMandatory.Checked;
        }

        /// <summary>
        /// Adds an empty row whose Value and Description are filled in the grid; ValidateFields
        /// rejects the row if either stays empty.
        /// </summary>
        private void btnAdicionar_Click(object sender, EventArgs e)
        {
            _validValues.Add(new UserFieldValidValue());
            UpdateTexts();
            gridViewValidValues.RefreshData();
        }

        /// <summary>
        /// Removes the focused row from the list. For a stored record it first checks whether the
        /// value is in use and may delete it from SAP. Errors go to the status bar, and the cursor
        /// is always reset because RemoveValidValueOnSap sets it to wait.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                var userFieldValidValue = gridViewValidValues.GetFocusedRow() as UserFieldValidValue;
                if (userFieldValidValue == null)
                    throw new Exception(i18n("Selecione uma linha"));

                if (UserField.StateRecord == eState.Browse)
                {
                    // An exception thrown here stops the removal before any SAP or list change.
                    UserField.ValidIfValueIsUsed(userFieldValidValue);
                    RemoveValidValueOnSap(UserField, userFieldValidValue);
                }

                _validValues.Remove(userFieldValidValue);
                UpdateTexts();
                gridViewValidValues.RefreshData();
            }
            catch (Exception exception)
            {
                SetTextOnStatusBar(exception.Message, BoMessageTime.WaitFor5Seconds, BoStatusBarMessageType.smt_Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs on both checking and unchecking and does not read Checked, so it always shows the
        /// SAP combo.
        /// </summary>
        private void rBSapLink_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxSapLink.Visible = true;
            comboBoxUserLink.Visible = false;
        }

        private void rBUserLink_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxSapLink.Visible = false;
            comboBoxUserLink.Visible = true;
        }

        /// <summary>
        /// Assigns Enabled and returns the same value. It is true only for ValidValues validation
        /// with a type other than date or decimal.
        /// </summary>
        private bool EnableCheckBoxMandatory()
        {
            return checkBoxMandatory.Enabled =
                IsSelectedTypeEqual(DbType.DateTime) == false &&
                IsSelectedTypeEqual(DbType.Decimal) == false &&
                IsSelectedValidationEqual(UserFieldValidationEnum.ValidValues);
        }

        /// <summary>
        /// Assigns Visible and returns the same value. The tab is shown only for ValidValues or
        /// EntitiesLinked validation, and never for date or decimal types.
        /// </summary>
        private bool SetVisibleTabControlValidValues()
        {
            return tabControlValidValues.Visible =
                IsSelectedTypeEqual(DbType.DateTime) == false &&
                IsSelectedTypeEqual(DbType.Decimal) == false &&
                (IsSelectedValidationEqual(UserFieldValidationEnum.ValidValues) ||
                IsSelectedValidationEqual(UserFieldValidationEnum.EntitiesLinked));
        }

        /// <summary>
        /// Description, the mandatory and default-value controls, and chkRequired are not affected.
        /// </summary>
        void DisableFields(bool disable = true)
        {
            chkCopyToMeasurement.Enabled = cboUserFieldD.Enabled = comboBoxUserLink.Enabled =
                    editTextSize.Enabled = checkBoxOnSap.Enabled = cmBoxValidation.Enabled =
                        comboBoxType.Enabled = editTextName.Enabled = !disable;
        }

        /// <summary>
        /// Only fields propagated to SAP are touched. Answering No skips the SAP deletion, but
        /// btnRemove_Click still removes the row from the local list.
        /// </summary>
        void RemoveValidValueOnSap(UserFieldD userField, UserFieldValidValue validValue)
        {
            if (!userField.OnSap) return;

            string message = i18n("Deseja realmente remover o valor válido? O mesmo será removido do SAP.");
            var dr = MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr != DialogResult.Yes) return;

            Cursor = Cursors.WaitCursor;
            MigrationAddOn migrationAddOn = new MigrationAddOn(userField);
            migrationAddOn.DeleteValidValueSap(validValue);
        }

        /// <summary>
        /// Only the type combo is affected, despite the general name.
        /// </summary>
        void SetEnable(bool enable)
        {
            comboBoxType.Enabled = enable;
        }

        /// <summary>
        /// Contract fields get the copy-to-measurement label and other fields the link-to-contract
        /// label.
        /// </summary>
        void FormatCheckBoxCopyToMsr()
        {
            chkCopyToMeasurement.Text = UserField.IsFieldContract()
                        ? i18n("Copiar para a medição")
                        : i18n("Vincular ao contrato");
        }

        /// <summary>
        /// The contract field picker is shown only when copying is checked on a measurement field
        /// that is still being created.
        /// </summary>
        void SetVisibleComboUserFields()
        {
            var visibleCboUserFields =
                chkCopyToMeasurement.Checked &&
                UserField.IsFieldMeasurement() &&
                eState.Create.Equals(UserField.StateRecord);

            lbUserFieldD.Visible = visibleCboUserFields;
            cboUserFieldD.Visible = visibleCboUserFields;
        }

        /// <summary>
        /// Loads the chosen contract field and replaces UserField with a measurement copy of it.
        /// The form is then reloaded from that copy, everything is locked except OnSap and the
        /// picker, and the 0 placeholder changes nothing.
        /// </summary>
        void FillControlsByFieldContract()
        {
            object value = cboUserFieldD.Selected.Value;
            const int defaultValue = 0;
            if (defaultValue.Equals(value.To<int>())) return;

            UserField.Id = value.To<int>();
            // Fills UserField from storage using the Id set above, so the previous record's values
            // are overwritten before the replacement.
            UserField.GetByKey();

            UserFieldD userFieldByContract = UserField.CreateUserFieldBy();
            userFieldByContract.CopyToMeasurement = true;
            // From here on, UserField refers to the new object, not the one passed to the
            // constructor.
            UserField = userFieldByContract;

            SetCmBoxValidation();
            FillControls();
            DisableFields(true);
            checkBoxOnSap.Enabled = cboUserFieldD.Enabled = true;
        }

        /// <summary>
        /// A new measurement field that copies from the contract must have a real contract field
        /// chosen; the 0 placeholder throws.
        /// </summary>
        void ValidateUserFieldContract()
        {
            object value = cboUserFieldD.Selected.Value;
            bool userFieldContractIsInvalid = eState.Create.Equals(UserField.StateRecord) &&
                                                UserField.IsFieldMeasurement() &&
                                                UserField.CopyToMeasurement && 0.Equals(value.To<int>());
            if (userFieldContractIsInvalid)
                throw new Exception(i18n("Campo de usuário do contrato inválido"));
        }

        /// <summary>
        /// Throws if no type is selected, because Selected.Value is read without a null check.
        /// </summary>
        bool IsSelectedTypeEqual(DbType dbType)
        {
            return dbType == (DbType)comboBoxType.Selected.Value;
        }

        bool IsSelectedValidationEqual(UserFieldValidationEnum userFieldValidation)
        {
            return userFieldValidation == (UserFieldValidationEnum)cmBoxValidation.Selected.Value;
        }

        /// <summary>
        /// Shown only for SQL validation on an Int32 or String field.
        /// </summary>
        void SetBtnUserFieldQueryEnable()
        {
            btnUserFieldQuery.Visible = (IsSelectedTypeEqual(DbType.Int32) || IsSelectedTypeEqual(DbType.String)) &&
                                        IsSelectedValidationEqual(UserFieldValidationEnum.SqlCommand);
        }

        /// <summary>
        /// New records, and records in edit mode without a saved query, open the query editor in
        /// Create mode on UserField.UserFieldQuery, after setting its return type from the type
        /// combo. Other records need a linked query, which opens in the form's current mode and is
        /// marked modified when that dialog returns OK.
        /// </summary>
        void btnUserFieldQuery_Click(object sender, EventArgs e)
        {
            try
            {
                if (Verify.IsEqualStateRecord(UserField, eState.Create) ||
                    (Verify.IsFormEdit(FormMode) && 0 == UserField.UserFieldQueryId))
                {
                    if (UserField.UserFieldQuery == null)
                        UserField.FillUserFieldQuery();
                    UserFieldQuery userFieldQuery = UserField.UserFieldQuery;
                    userFieldQuery.ReturnTypeEnum = (DbType)comboBoxType.Selected.Value;

                    using (UserFieldQueryForm userFieldQueryForm = new UserFieldQueryForm(userFieldQuery, BoFormMode.Create))
                        userFieldQueryForm.ShowDialog(this);
                }
                else
                {
                    // Reached only outside edit mode, or when a query id exists.
                    if (0 == UserField.UserFieldQueryId)
                    {
                        SetTextOnStatusBar(i18n("Não há consulta vinculada"), BoMessageTime.WaitFor5Seconds, BoStatusBarMessageType.smt_Error);
                        return;
                    }

                    UserFieldQuery userFieldQuery = UserField.UserFieldQuery;
                    using (UserFieldQueryForm userFieldQueryForm = new UserFieldQueryForm(userFieldQuery, FormMode))
                    {
                        userFieldQueryForm.ShowDialog(this);
                        // The modified state is set only if this form is still alive and the query
                        // dialog returned OK.
                        if (IsDisposed == false && userFieldQueryForm != null &&
                            DialogResult.OK.Equals(userFieldQueryForm.DialogResult))
                            userFieldQuery.SetModifyState();
                    }
                }
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }
        #region Traduções
        /// <summary>
        /// Each listed control gets its text through LanguageExtensionUI; controls not listed keep
        /// their designer text.
        /// </summary>
        public void SetAllText()
        {
            LanguageExtensionUI.SetText(this);

            LanguageExtensionUI.SetText(btnAdd);
            LanguageExtensionUI.SetText(btnRemove);
            LanguageExtensionUI.SetText(btnAdicionar);
            LanguageExtensionUI.SetText(btnCancel);
            LanguageExtensionUI.SetText(checkBoxOnSap);
            LanguageExtensionUI.SetText(staticText1);
            LanguageExtensionUI.SetText(staticText2);
            LanguageExtensionUI.SetText(staticText3);
            LanguageExtensionUI.SetText(staticText4);
            LanguageExtensionUI.SetText(checkBoxMandatory);
            LanguageExtensionUI.SetText(staticText5);
            LanguageExtensionUI.SetText(rBUserLink);
            LanguageExtensionUI.SetText(rBSapLink);
            LanguageExtensionUI.SetText(staticText6);
            LanguageExtensionUI.SetText(chkRequired);
            LanguageExtensionUI.SetText(chkCopyToMeasurement);
            LanguageExtensionUI.SetText(lbUserFieldD);
            LanguageExtensionUI.SetText(btnUserFieldQuery);
        }

        /// <summary>
        /// Maps a mode to its button label; modes other than Find, Create and Update leave the text
        /// unchanged.
        /// </summary>
        public void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.Find:
                    pButton.Text = i18n("&OK");
                    break;

                case BoFormMode.Create:
                    pButton.Text = i18n("&Inserir");
                    break;

                case BoFormMode.Update:
                    pButton.Text = i18n("&Atualizar");
                    break;
            }
        }
        #endregion
    }
}
