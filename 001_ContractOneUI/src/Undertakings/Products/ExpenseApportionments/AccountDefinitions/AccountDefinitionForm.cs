/*
 * Edits one account definition: a header with the company and the main item, a grid of sub-items,
 * and a grid of account lines that belong to whichever sub-item is focused. The constructors
 * either create a new definition or reload an existing one with all its sub-items and lines, then
 * Initialize wires everything up in a fixed order. Grid edits and choose-from-list picks write
 * straight into the _accountDef object graph and mark the touched records and their parents as
 * modified. Removing a record that was never saved drops it from its list; any other record is
 * only flagged Remove. Save copies the header controls back into the object and calls the
 * service's Add or Update, depending on the form mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions;
using Obberel.UI;
using ContractOne.UI.Helpers;
using ContractOne.Common.Localizations;
using Obberel.DI;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Helpers.AdapterHelper;
using System.Linq;
using ContractOne.DI.Settings;
using Obberel.UI.Permissions;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions.Services;
using ContractOne.UI.FormHelpers;
using Obberel.Framework;
using ContractOne.UI.ExtentionsUI;
using ContractOne.DI.Sbo;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.UserPermissions;
using Obberel.DI.B1.ChartOfAccounts;

namespace ContractOne.UI.Undertakings.Products.ExpenseApportionments.AccountDefinitions
{
    public partial class AccountDefinitionForm : Obberel.UI.Form
    {
        #region Fields

        /// <summary>
        /// Grid wrapper for the sub-item view, created in FormatGridItem; SetEvents, FillGridItem
        /// and SetFormReadOnly all need it to exist first.
        /// </summary>
        private GridViewEditable<AccountDefinitionItem> _gridEditItem;
        /// <summary>
        /// Grid wrapper for the account-line view, created in FormatGridItemLine and refilled
        /// whenever the focused sub-item changes.
        /// </summary>
        private GridViewEditable<AccountDefinitionItemLine> _gridEditItemLine;
        /// <summary>
        /// Maps AccountDefinition field names to header controls; SetBinds fills it, and it drives
        /// FillControls, FillClass, change tracking and disabling.
        /// </summary>
        private readonly Dictionary<string, Control> _binds = [];

        /// <summary>
        /// Root object that every handler in this form mutates; Save persists it as a whole.
        /// </summary>
        private AccountDefinition _accountDef;
        /// <summary>
        /// Form mode handed to UpdateFormMode for the OK button.
        /// </summary>
        private BoFormMode _formMode;

        private IItemService _itemServ;
        private ITableAdapterHelper _adapterHelper;
        private IAccountingAccountService _accountServ;
        private IAccountDefinitionItemService _defItemServ;
        private IAccountDefinitionItemLineService _defItemLineServ;
        /// <summary>
        /// Built last in Initialize because it takes the adapter helper and both child services as
        /// constructor arguments.
        /// </summary>
        private IAccountDefinitionService _accDefServ;

        #endregion

        #region Constructors

        /// <summary>
        /// Opens the form for a new definition, after checking the add permission on account
        /// definitions.
        /// </summary>
        public AccountDefinitionForm()
        {
            #region Validação de permissão
            Permission.HasPermission(
                 Security.AccountDefinition,
                 PermissionType.Add,
                 true
                 );
            #endregion

            InitializeComponent();
            _formMode = BoFormMode.Adding;
            // A fresh object with empty Items, so both grids start empty.
            _accountDef = DBContractOne.CreateObject<AccountDefinition>();

            Initialize();
        }

        /// <summary>
        /// Opens an existing definition; only accountDef.Id is read, since the record is loaded
        /// again by key.
        /// </summary>
        public AccountDefinitionForm(AccountDefinition accountDef, BoFormMode boFormMode)
        {
            #region Validação de permissão
            Permission.HasPermission(
                 Security.AccountDefinition,
                 PermissionType.Add,
                 true
                 );
            #endregion

            InitializeComponent();
            _formMode = boFormMode;
            _accountDef = DBContractOne.GetByKey<AccountDefinition>(accountDef.Id, "definição de conta contábil");
            // Loads the sub-items, then the lines of each sub-item, so the grids and the save work
            // on the complete graph.
            _accountDef.FillItems();
            _accountDef.Items.ForEach(c => c.FillLines());

            Initialize();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The order matters: services come before FormatControls, which uses _itemServ and
        /// _accountServ; FormatGrids creates the wrappers that later steps use; SetBinds must
        /// precede FillControls.
        /// </summary>
        private void Initialize()
        {
            var db = new DBContractOne();
            // Company database name that the item and account lookup queries are built against.
            var companyDb = Program.GetCompanyDb();

            _itemServ = new ItemService();
            _adapterHelper = new TableAdapterHelper();
            _accountServ = new AccountingAccountService();
            _defItemServ = new AccountDefinitionItemService();
            _defItemLineServ = new AccountDefinitionItemLineService();
            _accDefServ = new AccountDefinitionService(_adapterHelper, _defItemServ, _defItemLineServ);

            // Called before SetEvents, so the initial fill does not fire the change handlers and
            // does not mark anything modified.
            UpdateFormMode(cmdOk, _formMode);
            FormatGrids(db);
            FormatControls(companyDb);
            SetBinds();
            FillControls(_accountDef);
            SetEvents();
            SetFormReadOnly();
            SetAllText();
        }

        /// <summary>
        /// In read-only mode, disables the header controls and both grids; FormatControls also
        /// skips creating the lookups in this case.
        /// </summary>
        private void SetFormReadOnly()
        {
            if (FormHelper.IsFormReadOnly(this))
            {
                _binds.SetEnabled(false);
                _gridEditItem.ReadOnly = true;
                _gridEditItemLine.ReadOnly = true;

                GridViewFormatHelper.SetReadOnlyColumns(viewItem, true);
                GridViewFormatHelper.SetReadOnlyColumns(viewItemLine, true);
            }
        }

        private void SetEvents()
        {
            // Any value change in a bound header control marks the whole definition as modified.
            _binds.OnChangeValue((s, e) => _accountDef.SetModifyState());

            _gridEditItem.OnAddList += _gridEditItem_OnAddList;
            _gridEditItem.OnRemoveList += _gridEditItem_OnRemoveList;
            viewItem.CellValueChanged += ViewItem_CellValueChanged;
            viewItem.FocusedRowChanged += ViewItem_FocusedRowChanged;
            _gridEditItemLine.OnAddList += _gridEditItemLine_OnAddList;
            _gridEditItemLine.OnRemoveList += _gridEditItemLine_OnRemoveList;
            viewItemLine.CellValueChanged += ViewItemLine_CellValueChanged;
        }

        #region Definition

        /// <summary>
        /// If OnAddDefItem throws, e.Cancel stops the grid's add and the message goes to the status
        /// bar.
        /// </summary>
        private void _gridEditItem_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try { OnAddDefItem(); }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void _gridEditItem_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try { OnRemoveDefItem(); }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// A cell change cannot be cancelled, so a failure here is only reported.
        /// </summary>
        private void ViewItem_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try { OnChangeDefItem(); }
            catch (Exception ex) { SetTextOnStatusBar(ex.Message); }
        }

        /// <summary>
        /// Moving to another sub-item reloads the account grid with that sub-item's lines.
        /// </summary>
        private void ViewItem_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try { FillGridItemLine(); }
            catch (Exception ex) { SetTextOnStatusBar(ex.Message); }
        }

        #endregion

        #region Account

        /// <summary>
        /// If OnAddItemLine throws, for example because no sub-item is selected, the new line is
        /// cancelled.
        /// </summary>
        private void _gridEditItemLine_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try { OnAddItemLine(); }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void _gridEditItemLine_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try { OnRemoveItemLine(); }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void ViewItemLine_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try { OnChangeItemLine(); }
            catch (Exception ex) { SetTextOnStatusBar(ex.Message); }
        }

        #endregion
        
        private void FormatGrids(DBContractOne db)
        {
            FormatGridItem(db);
            FormatGridItemLine(db);
        }

        /// <summary>
        /// The list named readOnly actually holds the only columns left visible and editable: item
        /// code and item name.
        /// </summary>
        private void FormatGridItem(DBContractOne db)
        {
            var readOnly = new List<string>
            {
                AccountDefinitionItem.FieldsName.ItemCode,
                AccountDefinitionItem.FieldsName.ItemName
            };

            _gridEditItem = new GridViewEditable<AccountDefinitionItem>(viewItem, [], []);
            // Gives the item code column a link button to the inventory item.
            viewItem.Columns[AccountDefinitionItem.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.InventoryItem);
            viewItem.SetVisbleOnly(readOnly);
            viewItem.SetEditableOnly(readOnly);
        }

        /// <summary>
        /// Same setup for account lines; only the account code and name columns stay visible and
        /// editable, and the code links to the chart of accounts.
        /// </summary>
        private void FormatGridItemLine(DBContractOne db)
        {
            var readOnly = new List<string>
            {
                AccountDefinitionItemLine.FieldsName.AcctCode,
                AccountDefinitionItemLine.FieldsName.AcctName
            };

            _gridEditItemLine = new GridViewEditable<AccountDefinitionItemLine>(viewItemLine, [], []);
            viewItemLine.Columns[AccountDefinitionItemLine.FieldsName.AcctCode].SetLinkedButton(BoLinkedObject.ChartOfAccounts);
            viewItemLine.SetVisbleOnly(readOnly);
            viewItemLine.SetEditableOnly(readOnly);
        }

        /// <summary>
        /// Skipped entirely for read-only forms, so those forms get no lookups and no lookup
        /// handlers.
        /// </summary>
        private void FormatControls(string companyDb)
        {
            if (FormHelper.IsFormReadOnly(this)) return;
            FormatCompany();
            FormatItemFromEditText(companyDb);
            FormatItemFromView(companyDb);
            FormatAccount(companyDb);
        }

        /// <summary>
        /// Ties the company id and name boxes to a lookup that shows id, name and company database;
        /// the helper is not kept in a field.
        /// </summary>
        private void FormatCompany()
        {
            var companySource = DBContractOne.CreateObject<CompanySource>();
            var tableQuery = new TableQuery(companySource, false);
            var companyForm = new ChooseFromListHelper(txtCompanyId, txtCompanyName, tableQuery, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName, "Empresas".i18n());

            companyForm.VisbleColumns.Add(CompanySource.FieldsName.Id);
            companyForm.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            companyForm.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);
        }

        private void FormatItemFromEditText(string companyDb)
        {
            var formItem = new ChooseFromListHelper(txtItemCode, txtBtnItemName, _itemServ.GeTableQueryItem(companyDb, false, true), Item.FieldsName.ItemCode, Item.FieldsName.ItemName, "Procurando Itens".i18n());
            formItem.VisbleColumns.Add(Item.FieldsName.ItemCode);
            formItem.VisbleColumns.Add(Item.FieldsName.ItemName);
            formItem.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }

        /// <summary>
        /// Writes the chosen item into the header, validates the whole definition, then marks the
        /// focused sub-item, if any, and the definition as modified. A failure cancels the choice.
        /// </summary>
        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                _accountDef.ItemCode = e.Record[Item.FieldsName.ItemCode].To<string>();
                _accountDef.ItemName = e.Record[Item.FieldsName.ItemName].To<string>();
                _accDefServ.Validate(_accountDef);
                OnChangeDefItem();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Lookup attached to the sub-item grid's code and name columns rather than to text boxes.
        /// </summary>
        private void FormatItemFromView(string companyDb)
        {
            var formData = new ChooseFromListHelper(viewItem.Columns[AccountDefinitionItem.FieldsName.ItemCode], viewItem.Columns[AccountDefinitionItem.FieldsName.ItemName], _itemServ.GeTableQueryItem(companyDb, false, true), Item.FieldsName.ItemCode, Item.FieldsName.ItemName, "Procurando Itens".i18n());
            formData.VisbleColumns.Add(Item.FieldsName.ItemCode);
            formData.VisbleColumns.Add(Item.FieldsName.ItemName);
            formData.AfterTryGetRecord += ChooseViewItem_AfterTryGetRecord;
        }   
        
        /// <summary>
        /// Fills the focused row and validates it. The Contains check means a row is registered in
        /// _accountDef.Items and in the wrapper's Lines only the first time a value is picked for
        /// it; later picks just overwrite code and name.
        /// </summary>
        private void ChooseViewItem_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var defItem = viewItem.GetSelected<AccountDefinitionItem>();
                if (defItem == null)
                    return;

                defItem.ItemCode = e.Record[Item.FieldsName.ItemCode].To<string>();
                defItem.ItemName = e.Record[Item.FieldsName.ItemName].To<string>();
                ValidIfAddDefItem();

                if (!_gridEditItem.Lines.Contains(defItem))
                {
                    OnAddDefItem();
                    _gridEditItem.Lines.Add(defItem);
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// The query built here only uses companyDb; the before-handler replaces it on each lookup
        /// with one filtered by the header company.
        /// </summary>
        private void FormatAccount(string companyDb)
        {
            var formData = new ChooseFromListHelper(viewItemLine.Columns[AccountDefinitionItemLine.FieldsName.AcctCode], viewItemLine.Columns[AccountDefinitionItemLine.FieldsName.AcctName], _accountServ.GetAcitiveAccount(companyDb), ChartOfAccount.FieldsName.AcctCode, ChartOfAccount.FieldsName.AcctName, "Contas Contábeis".i18n());
            formData.BeforeTryGetRecord += ChooseItemLine_BeforeTryGetRecord;
            formData.AfterTryGetRecord += ChooseItemLine_AfterTryGetRecord;
        }

        /// <summary>
        /// Example: with the company box blank, GetCompanySource throws "Empresa não informada",
        /// e.Cancel is set and no lookup opens. Otherwise the query is narrowed to the company's
        /// business place, and the focused sub-item must already have an item code.
        /// </summary>
        private void ChooseItemLine_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var cfl = sender as ChooseFromListHelper;
                if (cfl == null)
                    return;

                var db = Program.GetCompanyDb();
                var companySource = GetCompanySource();
                cfl.Query = _accountServ.GetAcitiveAccount(db, companySource.BusinessPlaceId);
                ValidIfAddItemLine();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Writes the chosen account into the focused line. If the line is new to the grid, it is
        /// added under the focused sub-item, which throws when no sub-item is selected. Then the
        /// line and its parents are marked modified.
        /// </summary>
        private void ChooseItemLine_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var defItemLine = viewItemLine.GetSelected<AccountDefinitionItemLine>();
                if (defItemLine == null)
                    return;

                defItemLine.AcctCode = e.Record[ChartOfAccount.FieldsName.AcctCode].To<string>();
                defItemLine.AcctName = e.Record[ChartOfAccount.FieldsName.AcctName].To<string>();

                if (!_gridEditItemLine.Lines.Contains(defItemLine))
                {
                    OnAddItemLine();
                    _gridEditItemLine.Lines.Add(defItemLine);
                }

                OnChangeItemLine();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// The keys are field names, so FillControls and FillClass can match each control to its
        /// property.
        /// </summary>
        private void SetBinds()
        {
            _binds.Add(AccountDefinition.FieldsName.CompanyId, txtCompanyId);
            _binds.Add(AccountDefinition.FieldsName.ItemCode, txtItemCode);
            _binds.Add(AccountDefinition.FieldsName.ItemName, txtBtnItemName);
        }

        /// <summary>
        /// A change to a child always marks both the sub-item and the definition, so the save sees
        /// the path down to it.
        /// </summary>
        private void ModifyParentsStatus(AccountDefinitionItem defItem)
        {
            defItem.SetModifyState();
            _accountDef.SetModifyState();
        }

        /// <summary>
        /// With no focused row this does nothing, leaving the grid row unattached to _accountDef.
        /// </summary>
        private void OnAddDefItem()
        {
            var defItem = viewItem.GetSelected<AccountDefinitionItem>();
            if (defItem == null)
                return;

            _accountDef.Items.Add(defItem);
            _accountDef.SetModifyState();
        }

        /// <summary>
        /// A sub-item that was never saved is dropped from Items. A saved one must pass
        /// ValidIfRemove and is then only flagged Remove, so it stays in Items while the fill
        /// methods hide it.
        /// </summary>
        private void OnRemoveDefItem()
        {
            var defItem = viewItem.GetSelected<AccountDefinitionItem>();

            if (defItem == null)
                return;

            if (eState.New.Equals(defItem.StateRecord))
                _accountDef.Items.Remove(defItem);
            else
            {
                _defItemServ.ValidIfRemove(defItem);
                defItem.StateRecord = eState.Remove;
                _accountDef.SetModifyState();
            }
        }

        private void OnChangeDefItem()
        {
            var defItem = viewItem.GetSelected<AccountDefinitionItem>();
            if (defItem == null)
                return;

            ModifyParentsStatus(defItem);
        }

        /// <summary>
        /// Validates only when a sub-item row is focused.
        /// </summary>
        private void ValidIfAddDefItem()
        {
            var defItem = viewItem.GetSelected<AccountDefinitionItem>();
            if (defItem == null)
                return;

            ValidIfAddDefItem(defItem);
        }

        private void ValidIfAddDefItem(AccountDefinitionItem defItem)
        {
            _accDefServ.Validate(defItem);
        }

        /// <summary>
        /// No focused sub-item is an error, because the line would have no parent; no focused line
        /// is simply ignored.
        /// </summary>
        private void OnAddItemLine()
        {
            var defItem = viewItem.GetSelected<AccountDefinitionItem>();
            var defLine = viewItemLine.GetSelected<AccountDefinitionItemLine>();

            if (defItem == null)
                throw new Exception("Selecione um subitem".i18n());

            if (defLine == null)
                return;

            defItem.Lines.Add(defLine);
            ModifyParentsStatus(defItem);
        }

        /// <summary>
        /// Same new-versus-saved rule as OnRemoveDefItem, except that no service check runs before
        /// the line is flagged Remove.
        /// </summary>
        private void OnRemoveItemLine()
        {
            var defItem = viewItem.GetSelected<AccountDefinitionItem>();
            var defLine = viewItemLine.GetSelected<AccountDefinitionItemLine>();

            if (defLine == null || defItem == null)
                return;

            if (eState.New.Equals(defLine.StateRecord))
                defItem.Lines.Remove(defLine);
            else
            {
                defLine.StateRecord = eState.Remove;
                ModifyParentsStatus(defItem);
            }
        }

        private void OnChangeItemLine()
        {
            var defItem = viewItem.GetSelected<AccountDefinitionItem>();
            var defLine = viewItemLine.GetSelected<AccountDefinitionItemLine>();
            if (defLine == null || defItem == null)
                return;

            defLine.SetModifyState();
            ModifyParentsStatus(defItem);
        }

        /// <summary>
        /// Requires the focused sub-item to carry an item code before accounts can be chosen for
        /// it.
        /// </summary>
        private void ValidIfAddItemLine()
        {
            var defItem = viewItem.GetSelected<AccountDefinitionItem>();
            if (defItem == null)
                return;

            if (string.IsNullOrEmpty(defItem.ItemCode))
                throw new Exception("Subitem não informado".i18n());
        }

        /// <summary>
        /// Parses the company id text as an int and loads that company by key.
        /// </summary>
        private CompanySource GetCompanySource()
        {
            if (string.IsNullOrEmpty(txtCompanyId.Text))
                throw new Exception("Empresa não informada".i18n());

            return DBContractOne.GetByKey<CompanySource>(txtCompanyId.Text.To<int>(), "empresa");
        }

        private void FillControls(AccountDefinition accountDefinition)
        {
            _binds.FillControls(accountDefinition);
            FillGridItem();
        }

        /// <summary>
        /// Lines gets a new list of the sub-items not flagged Remove. Filling it moves focus, and
        /// FillGridItemLine then shows the lines for the focused sub-item.
        /// </summary>
        private void FillGridItem()
        {
            _gridEditItem.Lines = _accountDef.Items.Where(c => !eState.Remove.Equals(c.StateRecord)).ToList();
            _gridEditItem.FillAll();
            viewItem.BestFitColumns();
            FillGridItemLine();
        }

        /// <summary>
        /// With no sub-item focused, this returns without clearing, so the account grid keeps
        /// whatever it showed before.
        /// </summary>
        private void FillGridItemLine()
        {
            var defItem = viewItem.GetSelected<AccountDefinitionItem>();

            if (defItem == null)
                return;

            _gridEditItemLine.Lines = defItem.Lines.Where(c => !eState.Remove.Equals(c.StateRecord)).ToList();
            _gridEditItemLine.FillAll();
            viewItemLine.BestFitColumns();
        }

        /// <summary>
        /// Copies the header control values back into _accountDef before saving.
        /// </summary>
        private void FillClass()
        {
            _binds.FillClass(_accountDef);
        }

        /// <summary>
        /// Read-only forms just close. Otherwise the user confirms, the header is copied back, and
        /// the add or edit permission is checked before the matching service call. Any exception
        /// stops before DialogResult is set, so the form stays open.
        /// </summary>
        private void Save()
        {
            if (FormHelper.IsFormReadOnly(this))
            {
                Close();
                return;
            }

            if (!FormHelper.UserConfirm(this, "Deseja salvar as alterações?".i18n()))
                return;

            // cmdOk_Click resets the cursor in its finally block, even when saving fails.
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            FillClass();

            if (FormHelper.IsFormAdd(this))
            {
                Permission.HasPermission(
                      Security.AccountDefinitionAdd,
                      PermissionType.Add,
                      true
                      );

                _accDefServ.Add(_accountDef);
            }

            if (FormHelper.IsFormEdit(this))
            {
                Permission.HasPermission(
                 Security.AccountDefinitionEdit,
                 PermissionType.Add,
                 true
                 );

                _accDefServ.Update(_accountDef);
            }

            DialogResult = DialogResult.OK;
            ShowSucessfullMessage();
            Close();
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Shows any save error and restores the default cursor.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try { Save(); }
            catch (Exception ex) { ShowMessageError(ex, false); }
            finally { CursorHelper.SetCursor(this, Cursors.Default); }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex) { ShowMessageError(ex, false); }
        }

        #endregion

        #region Languages

        /// <summary>
        /// Applies the translated texts to the form and its labelled controls.
        /// </summary>
        private void SetAllText()
        {
            this.SetText();
            groupBox2.SetText();
            groupBox3.SetText();
            cmdCancel.SetText();
            lblItem.SetText();
            lblCompany.SetText();
        }

        #endregion
    }
}
