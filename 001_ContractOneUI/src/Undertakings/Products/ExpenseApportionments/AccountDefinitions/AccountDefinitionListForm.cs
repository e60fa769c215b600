/*
 * Lists account definitions as a three-level master-detail grid: each definition, then its items,
 * then each item's account lines. The rows come from IAccountDefinitionService and are filtered by
 * the company and item picked in the filter box. The constructor builds the services and
 * configures the grid views and pickers before the first load. Nav-bar links and a matching
 * context menu open the add, view and edit forms, remove rows, reload, clear filters and expand or
 * collapse levels. A refresh follows only an add or edit form that closes with DialogResult.OK.
 * After an edit, the refresh also restores the row focus saved in _rowHandle.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions.Services;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using Obberel.DI.B1.Itens;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ContractOne.UI.Undertakings.Products.ExpenseApportionments.AccountDefinitions
{
    public class AccountDefinitionListForm : Obberel.UI.Form
    {
        IItemService _itemServ;
        ITableAdapterHelper _adapterHelper;
        IAccountDefinitionItemService _defItemServ;
        IAccountDefinitionItemLineService _defItemLineServ;
        /// <summary>
        /// Built in the constructor from the same adapter helper, item service and line service
        /// held in the fields above, so those instances are shared with it.
        /// </summary>
        IAccountDefinitionService _accDefServ;
        /// <summary>
        /// Focused master row saved by EditAccountDefinition and read back in Form_FormClosed,
        /// which resets it to 0. AddAccountDefinition never sets it, and 0 makes
        /// SetFocusedRowHandle do nothing, so an add leaves focus wherever the reload puts it.
        /// </summary>
        int _rowHandle;

        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.SpliContainer spliContainer2;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAddAccDef;
        private DevExpress.XtraNavBar.NavBarItem navBarItemViewAccDef;
        private DevExpress.XtraNavBar.NavBarItem navBarItemEditAccDef;
        private DevExpress.XtraNavBar.NavBarItem navBarItemRemoveAccDef;
        private DevExpress.XtraNavBar.NavBarItem navBarItemReloadAccDef;
        private Obberel.UI.DataGrid gridAccountDef;
        private GridView viewAccountDef;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.LinkedButton lnkItem;
        private Obberel.UI.EditText txtItemCode;
        private Obberel.UI.EditTextButton txtBtnItemName;
        private Obberel.UI.StaticText lblItem;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCleanFilters;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItemExpandAll;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCollapseAll;
        private GridView viewDefItem;
        private GridView viewItemLine;
        private Obberel.UI.EditTextButton txtCompanyName;
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.StaticText lblCompany;
        private System.ComponentModel.IContainer components = null;

        public AccountDefinitionListForm()
        {
            // The permission check runs before InitializeComponent and before any service is
            // created.
            Permission.HasPermission(Security.AccountDefinition, Obberel.DI.B1.UserPermissions.PermissionType.View, true);
            InitializeComponent();

            var db = new DBContractOne();
            var companyDb = Program.GetCompanyDb();
            var linkedHelper = new LinkedButtonHelper();

            _itemServ = new ItemService();
            _adapterHelper = new TableAdapterHelper();
            _defItemServ = new AccountDefinitionItemService();
            _defItemLineServ = new AccountDefinitionItemLineService();
            // The account-definition service receives the three services created just above rather
            // than making its own.
            _accDefServ = new AccountDefinitionService(_adapterHelper, _defItemServ, _defItemLineServ);

            // Grids and pickers are configured before the first fill, and the first fill runs
            // before events are wired. At this point the filter editors are still empty, so the
            // initial load uses whatever the service returns for blank filters.
            FormatGrids(db, linkedHelper);
            FormatControls(companyDb, linkedHelper);
            FillGridAccountDef();
            CreateContextMenus();
            SetEvents();
            SetAllText();
        }

        void SetEvents()
        {
            navBarItemAddAccDef.LinkClicked += NavBarItemAddAccDef_LinkClicked;
            navBarItemViewAccDef.LinkClicked += NavBarItemViewAccDef_LinkClicked;
            navBarItemEditAccDef.LinkClicked += NavBarItemEditAccDef_LinkClicked;
            navBarItemRemoveAccDef.LinkClicked += NavBarItemRemoveAccDef_LinkClicked;
            navBarItemReloadAccDef.LinkClicked += NavBarItemReloadAccDef_LinkClicked;
            navBarItemCleanFilters.LinkClicked += NavBarItemCleanFilters_LinkClicked;
            navBarItemExpandAll.LinkClicked += NavBarItemExpandAll_LinkClicked;
            navBarItemCollapseAll.LinkClicked += NavBarItemCollapseAll_LinkClicked;
        }

        private void NavBarItemAddAccDef_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                AddAccountDefinition();
            }
            catch (Exception ex)
            {
                // Action failures go to the status bar as error text instead of a dialog. This
                // includes the "select a definition" exceptions thrown by the action methods.
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.Medium, BoStatusBarMessageType.Error);
            }
        }

        private void NavBarItemViewAccDef_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ViewAccountDefinition();
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.Medium, BoStatusBarMessageType.Error);
            }
        }

        private void NavBarItemEditAccDef_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                EditAccountDefinition();
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.Medium, BoStatusBarMessageType.Error);
            }
        }

        private void NavBarItemRemoveAccDef_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                RemoveAccountDefinition();
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.Medium, BoStatusBarMessageType.Error);
            }
        }

        private void NavBarItemReloadAccDef_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillGridAccountDef();
            }
            catch (Exception ex)
            {
                // Unlike the other links, a failed reload is reported through ShowMessageError
                // rather than the status bar.
                ShowMessageError(ex);
            }
        }

        private void NavBarItemCleanFilters_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                CleanFields();
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.Medium, BoStatusBarMessageType.Error);
            }
        }

        private void NavBarItemExpandAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                // Passes the master view's focused row handle to the helper, so the result depends
                // on which definition row has focus.
                GridViewFormatHelper.ExpandGridViewLevels(viewAccountDef, viewAccountDef.FocusedRowHandle);
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.Medium, BoStatusBarMessageType.Error);
            }
        }

        private void NavBarItemCollapseAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                GridViewFormatHelper.CollapseGridViewLevels(viewAccountDef, viewAccountDef.FocusedRowHandle);
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.Medium, BoStatusBarMessageType.Error);
            }
        }

        void FormatGrids(DBContractOne db, LinkedButtonHelper linkedHelper)
        {
            FormatGridAccDefinition(db, linkedHelper);
            FormatGridItem(db);
            FormatGridItemLine(db);
        }

        /// <summary>
        /// The CompanyId column is set up with a parameter tying it to CompanySource's Id and
        /// CompanyName fields. ItemCode gets a linked button to the items object. Only company,
        /// item code and item name stay visible, and the first two are read-only.
        /// </summary>
        void FormatGridAccDefinition(DBContractOne db, LinkedButtonHelper linkedHelper)
        {
            var visbleColumns = new List<string>()
            {
                AccountDefinition.FieldsName.CompanyId,
                AccountDefinition.FieldsName.ItemCode,
                AccountDefinition.FieldsName.ItemName,
            };

            var readOnlyColumns = new List<string>()
            {
                AccountDefinition.FieldsName.CompanyId,
                AccountDefinition.FieldsName.ItemCode,
            };

            // The parameter pairs the grid's CompanyId field with CompanySource.Id as key and
            // CompanySource.CompanyName as text.
            var param = GridViewExtension.CreateFormatGridParam<CompanySource>(db, AccountDefinition.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);
            viewAccountDef.FormatGrid<AccountDefinition>(db, param);
            viewAccountDef.SetLinkedButton(viewAccountDef.Columns[AccountDefinition.FieldsName.ItemCode], BoLinkedObject.lf_Items);
            viewAccountDef.SetVisbleOnly(visbleColumns);
            viewAccountDef.SetReadOnlyColumns(readOnlyColumns, true);
        }

        /// <summary>
        /// Configures the detail template for the "Items" level, showing only item code and name
        /// with the code read-only.
        /// </summary>
        void FormatGridItem(DBContractOne db)
        {
            var visbleColumns = new List<string>()
            {
                AccountDefinitionItem.FieldsName.ItemCode,
                AccountDefinitionItem.FieldsName.ItemName,
            };

            var readOnlyColumns = new List<string>()
            {
                AccountDefinitionItem.FieldsName.ItemCode,
            };

            viewDefItem.FormatGrid<AccountDefinitionItem>(db);
            viewDefItem.SetVisbleOnly(visbleColumns);
            viewDefItem.SetReadOnlyColumns(readOnlyColumns, true);
        }

        /// <summary>
        /// Configures the detail template for the "Lines" level, showing only account code and name
        /// with the code read-only.
        /// </summary>
        void FormatGridItemLine(DBContractOne db)
        {
            var visbleColumns = new List<string>()
            {
                AccountDefinitionItemLine.FieldsName.AcctCode,
                AccountDefinitionItemLine.FieldsName.AcctName,
            };

            var readOnlyColumns = new List<string>()
            {
                AccountDefinitionItemLine.FieldsName.AcctCode,
            };

            viewItemLine.FormatGrid<AccountDefinitionItemLine>(db);
            viewItemLine.SetVisbleOnly(visbleColumns);
            viewItemLine.SetReadOnlyColumns(readOnlyColumns, true);
        }

        void FormatControls(string companyDb, LinkedButtonHelper linkedHelper)
        {
            FormatCompany();
            FormatItem(companyDb);
        }

        /// <summary>
        /// Binds the company code and name editors to a picker over CompanySource. The picker shows
        /// Id, name and CompanyDb columns. The helper is only held in a local, so nothing here
        /// keeps a reference to it.
        /// </summary>
        void FormatCompany()
        {
            var companySource = DBContractOne.CreateObject<CompanySource>();
            var tableQuery = new Obberel.DI.TableQuery(companySource, false);
            var chooseFromList = new ChooseFromListHelper(txtCompanyId, txtCompanyName, tableQuery, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName, "Empresas".i18n());
            chooseFromList.VisbleColumns.Add(CompanySource.FieldsName.Id);
            chooseFromList.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            chooseFromList.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);
        }

        void FormatItem(string companyDb)
        {
            // The item query comes from the item service for the company database supplied by
            // Program.GetCompanyDb. It pairs ItemCode with the code editor and ItemName with the
            // name editor.
            var chooseFromList = new ChooseFromListHelper(txtItemCode, txtBtnItemName, _itemServ.GeTableQueryItem(companyDb, false, true), Item.FieldsName.ItemCode, Item.FieldsName.ItemName, "Procurando Itens".i18n());
            chooseFromList.VisbleColumns.Add(Item.FieldsName.ItemCode);
            chooseFromList.VisbleColumns.Add(Item.FieldsName.ItemName);
        }

        /// <summary>
        /// Replaces the whole grid data source using the current filter text: the company Id
        /// converted with To&lt;int&gt;() and the item code as typed. The cursor is restored in
        /// finally, so it resets even when the service throws. The exception still propagates to
        /// the calling handler.
        /// </summary>
        void FillGridAccountDef()
        {
            this.SetCursor(Cursors.WaitCursor);

            try
            {
                gridAccountDef.DataSource = _accDefServ.GetAccDefinitionsAndLines(txtCompanyId.Text.To<int>(), txtItemCode.Text);
                // Each of the three views is best-fitted after the rebind, since column widths
                // depend on the new rows.
                viewAccountDef.BestFitColumns();
                viewDefItem.BestFitColumns();
                viewItemLine.BestFitColumns();
            }
            finally
            {
                this.SetCursor(Cursors.Default);
            }
        }

        /// <summary>
        /// Takes the row object selected in the master view and reloads it through the service by
        /// its Id. The forms therefore receive the service's object, not the grid's row instance.
        /// When nothing is selected, null passes straight through.
        /// </summary>
        AccountDefinition GetSelectedAccDefinition()
        {
            var selectecObj = viewAccountDef.GetSelected<AccountDefinition>();

            return selectecObj == null
                ? selectecObj
                : _accDefServ.GetById(selectecObj.Id);
        }

        /// <summary>
        /// The chained assignment sets all four filter editors to string.Empty. The grid is not
        /// reloaded here, so rows stay filtered until a reload.
        /// </summary>
        void CleanFields()
        {
            txtItemCode.EditValue =
            txtBtnItemName.EditValue =
            txtCompanyId.EditValue =
            txtCompanyName.EditValue = string.Empty;
        }

        /// <summary>
        /// A row handle of 0 returns early without changing focus. When the handle equals RowCount
        /// it is moved back by one. For example, with RowCount 5 a saved handle of 5 focuses 4,
        /// while 3 stays 3.
        /// </summary>
        void SetFocusedRowHandle(GridView view, int rowHandle)
        {
            decimal result = 0M;
            if (result.Equals(rowHandle)) return;

            view.FocusedRowHandle = view.RowCount.Equals(rowHandle)
                ? rowHandle - 1
                : rowHandle;
        }

        /// <summary>
        /// The new-definition form opens modeless, and the list only refreshes through
        /// Form_FormClosed. The saved row handle is not touched, so no focus is restored
        /// afterwards.
        /// </summary>
        void AddAccountDefinition()
        {
            Permission.HasPermission(Security.AccountDefinitionAdd, Obberel.DI.B1.UserPermissions.PermissionType.View, true);

            var form = new AccountDefinitionForm();
            form.Show();
            form.FormClosed += Form_FormClosed;
        }

        /// <summary>
        /// The focused row handle is captured before the edit form opens, so Form_FormClosed can
        /// refocus roughly the same row after the reload.
        /// </summary>
        void EditAccountDefinition()
        {
            Permission.HasPermission(Security.AccountDefinitionEdit, Obberel.DI.B1.UserPermissions.PermissionType.View, true);

            var selectedObj = GetSelectedAccDefinition();
            if (selectedObj == null) throw new Exception("Por favor, selecione uma definição de conta contábil.".i18n());

            _rowHandle = viewAccountDef.FocusedRowHandle;
            var form = new AccountDefinitionForm(selectedObj, BoFormMode.fm_EDIT_MODE);
            form.Show();
            form.FormClosed += Form_FormClosed;
        }

        void RemoveAccountDefinition()
        {
            Permission.HasPermission(Security.AccountDefinitionDelete, Obberel.DI.B1.UserPermissions.PermissionType.View, true);

            // In the master-detail grid a focused item or line view would still leave a master row
            // selected. This check limits removal to rows picked in the top-level definitions
            // view.
            if (!gridAccountDef.FocusedView.Equals(viewAccountDef)) throw new Exception("Selecione uma definição de conta contábil.".i18n());

            var selectedObj = GetSelectedAccDefinition();
            if (selectedObj == null) throw new Exception("Por favor, selecione uma definição de conta contábil.".i18n());

            // Removal needs explicit confirmation, and a refusal returns silently without touching
            // the service.
            var confirmResult = this.UserConfirm("Deseja remover a definição de conta contábil selecionada?{0}Esse é um processo irreversível!".i18n(Environment.NewLine));
            if (!confirmResult) return;

            // The grid is reloaded after removal so the deleted definition disappears from the
            // list.
            _accDefServ.Remove(selectedObj);
            FillGridAccountDef();
            ShowSucessfullMessage("Operação realizada com sucesso.");
        }

        /// <summary>
        /// View mode needs no permission check here. An empty selection returns silently, and no
        /// close handler is attached, so closing the view form never reloads the list.
        /// </summary>
        void ViewAccountDefinition()
        {
            var selectedObj = GetSelectedAccDefinition();
            if (selectedObj == null) return;

            var form = new AccountDefinitionForm(selectedObj, BoFormMode.fm_VIEW_MODE);
            form.Show();
        }

        /// <summary>
        /// Shared by the add and edit forms. It does nothing when this list is already disposed,
        /// when the sender is not an AccountDefinitionForm, or when the form did not close with
        /// DialogResult.OK. Otherwise it reloads, refocuses the saved row and clears _rowHandle.
        /// </summary>
        void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                var form = sender as AccountDefinitionForm;
                var validForm = !IsDisposed && form != null;
                if (!validForm) return;

                // Closing without OK (cancel or the window's close box) skips the reload, so
                // unsaved edits never trigger a refresh.
                var fmClose = DialogResult.OK.Equals(form.DialogResult);
                if (!fmClose) return;

                FillGridAccountDef();
                SetFocusedRowHandle(viewAccountDef, _rowHandle);
                _rowHandle = 0;
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Builds the grid's context menu from navBarGroup1, so its entries follow that group's
        /// links.
        /// </summary>
        private void CreateContextMenus()
        {
            var navGroups = new List<DevExpress.XtraNavBar.NavBarGroup>() { navBarGroup1 };
            var contextMenuHelper = new ContextMenuHelper();
            contextMenuHelper.CreateContextMenuByNavGroup(gridAccountDef, viewAccountDef, navGroups);
        }

        /// <summary>
        /// Sets DialogResult to OK before closing the list form itself.
        /// </summary>
        void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Localizes the form title, nav-bar group and links, the filter group box and both labels.
        /// It runs last, after every control exists.
        /// </summary>
        void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetCaption(navBarGroup1);
            LanguageExtensionUI.SetCaption(navBarItemAddAccDef);
            LanguageExtensionUI.SetCaption(navBarItemViewAccDef);
            LanguageExtensionUI.SetCaption(navBarItemEditAccDef);
            LanguageExtensionUI.SetCaption(navBarItemRemoveAccDef);
            LanguageExtensionUI.SetCaption(navBarItemReloadAccDef);
            LanguageExtensionUI.SetCaption(navBarItemCleanFilters);
            LanguageExtensionUI.SetCaption(navBarItemExpandAll);
            LanguageExtensionUI.SetCaption(navBarItemCollapseAll);
            LanguageExtensionUI.SetText(groupBox1);
            LanguageExtensionUI.SetText(lblCompany);
            LanguageExtensionUI.SetText(lblItem);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the master-detail layout: viewAccountDef is the main view, viewDefItem is the
        /// template for the "Items" relation, and viewItemLine is nested under it for "Lines". The
        /// data source must expose child collections under exactly these relation names for the
        /// detail levels to fill. The nav pane and filter box sit in nested split containers.
        /// </summary>
        private void InitializeComponent()
        {
            var itemsLevelNode = new GridLevelNode();
            var linesLevelNode = new GridLevelNode();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountDefinitionListForm));
            this.viewDefItem = new GridView();
            this.gridAccountDef = new Obberel.UI.DataGrid();
            this.viewAccountDef = new GridView();
            this.viewItemLine = new GridView();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemAddAccDef = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemViewAccDef = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemEditAccDef = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemRemoveAccDef = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemReloadAccDef = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemCleanFilters = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemExpandAll = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCollapseAll = new DevExpress.XtraNavBar.NavBarItem();
            this.spliContainer2 = new Obberel.UI.SpliContainer();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.txtCompanyName = new Obberel.UI.EditTextButton();
            this.txtCompanyId = new Obberel.UI.EditText();
            this.lblCompany = new Obberel.UI.StaticText();
            this.lnkItem = new Obberel.UI.LinkedButton();
            this.txtItemCode = new Obberel.UI.EditText();
            this.txtBtnItemName = new Obberel.UI.EditTextButton();
            this.lblItem = new Obberel.UI.StaticText();
            this.cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.viewDefItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAccountDef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAccountDef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewItemLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).BeginInit();
            this.spliContainer2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).BeginInit();
            this.spliContainer2.Panel2.SuspendLayout();
            this.spliContainer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // viewDefItem
            // 
            this.viewDefItem.GridControl = this.gridAccountDef;
            this.viewDefItem.Name = "viewDefItem";
            this.viewDefItem.OptionsDetail.AllowExpandEmptyDetails = true;
            this.viewDefItem.OptionsDetail.ShowDetailTabs = false;
            this.viewDefItem.OptionsDetail.SmartDetailExpand = false;
            this.viewDefItem.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewDefItem.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            this.viewDefItem.OptionsView.ShowColumnHeaders = false;
            this.viewDefItem.OptionsView.ShowGroupPanel = false;
            this.viewDefItem.OptionsView.ShowIndicator = false;
            // 
            // gridAccountDef
            // 
            this.gridAccountDef.Dock = DockStyle.Fill;
            this.gridAccountDef.DontSavePosition = false;
            this.gridAccountDef.Font = new System.Drawing.Font("Tahoma", 7.25F);
            itemsLevelNode.LevelTemplate = this.viewDefItem;
            linesLevelNode.LevelTemplate = this.viewItemLine;
            linesLevelNode.RelationName = "Lines";
            itemsLevelNode.Nodes.AddRange(new GridLevelNode[] { linesLevelNode });
            itemsLevelNode.RelationName = "Items";
            this.gridAccountDef.LevelTree.Nodes.AddRange(new GridLevelNode[] { itemsLevelNode });
            this.gridAccountDef.Location = new System.Drawing.Point(0, 0);
            this.gridAccountDef.MainView = this.viewAccountDef;
            this.gridAccountDef.Name = "gridAccountDef";
            this.gridAccountDef.Size = new System.Drawing.Size(619, 340);
            this.gridAccountDef.TabIndex = 0;
            this.gridAccountDef.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAccountDef,
            this.viewItemLine,
            this.viewDefItem});
            // 
            // viewAccountDef
            // 
            this.viewAccountDef.GridControl = this.gridAccountDef;
            this.viewAccountDef.Name = "viewAccountDef";
            this.viewAccountDef.OptionsDetail.AllowExpandEmptyDetails = true;
            this.viewAccountDef.OptionsDetail.ShowDetailTabs = false;
            this.viewAccountDef.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewAccountDef.OptionsSelection.EnableAppearanceHideSelection = false;
            this.viewAccountDef.OptionsView.ShowGroupPanel = false;
            // 
            // viewItemLine
            // 
            this.viewItemLine.GridControl = this.gridAccountDef;
            this.viewItemLine.Name = "viewItemLine";
            this.viewItemLine.OptionsDetail.EnableMasterViewMode = false;
            this.viewItemLine.OptionsDetail.ShowDetailTabs = false;
            this.viewItemLine.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewItemLine.OptionsView.GroupFooterShowMode = GroupFooterShowMode.Hidden;
            this.viewItemLine.OptionsView.ShowGroupPanel = false;
            this.viewItemLine.OptionsView.ShowIndicator = false;
            // 
            // spliContainer1
            // 
            this.spliContainer1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer1.Location = new System.Drawing.Point(7, 5);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.navBarControl1);
            this.spliContainer1.Panel1.Text = "Panel1";
            this.spliContainer1.Panel2.Controls.Add(this.spliContainer2);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(782, 420);
            this.spliContainer1.SplitterPosition = 157;
            this.spliContainer1.TabIndex = 0;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // navBarControl1
            // 
            this.navBarControl1.ActiveGroup = this.navBarGroup1;
            this.navBarControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.navBarControl1.Dock = DockStyle.Fill;
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup1});
            this.navBarControl1.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItemAddAccDef,
            this.navBarItemViewAccDef,
            this.navBarItemEditAccDef,
            this.navBarItemRemoveAccDef,
            this.navBarItemReloadAccDef,
            this.navBarItemCleanFilters,
            this.navBarSeparatorItem1,
            this.navBarItemExpandAll,
            this.navBarItemCollapseAll});
            this.navBarControl1.Location = new System.Drawing.Point(0, 0);
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.OptionsNavPane.ExpandedWidth = 157;
            this.navBarControl1.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarControl1.Size = new System.Drawing.Size(157, 420);
            this.navBarControl1.TabIndex = 0;
            this.navBarControl1.Text = "navBarControl1";
            // 
            // navBarGroup1
            // 
            this.navBarGroup1.Caption = "Def. de Con. Contábeis";
            this.navBarGroup1.Expanded = true;
            this.navBarGroup1.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroup1.ImageOptions.SmallImage")));
            this.navBarGroup1.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAddAccDef),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemViewAccDef),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemEditAccDef),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemRemoveAccDef),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemReloadAccDef),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCleanFilters),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemExpandAll),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCollapseAll)});
            this.navBarGroup1.Name = "navBarGroup1";
            // 
            // navBarItemAddAccDef
            // 
            this.navBarItemAddAccDef.Caption = "Novo";
            this.navBarItemAddAccDef.ImageOptions.SmallImage = Properties.Resources._1405640394_document_add1;
            this.navBarItemAddAccDef.Name = "navBarItemAddAccDef";
            // 
            // navBarItemViewAccDef
            // 
            this.navBarItemViewAccDef.Caption = "Visualizar";
            this.navBarItemViewAccDef.ImageOptions.SmallImage = Properties.Resources._1405640421_document_search2;
            this.navBarItemViewAccDef.Name = "navBarItemViewAccDef";
            // 
            // navBarItemEditAccDef
            // 
            this.navBarItemEditAccDef.Caption = "Editar";
            this.navBarItemEditAccDef.ImageOptions.SmallImage = Properties.Resources.edit_doc2;
            this.navBarItemEditAccDef.Name = "navBarItemEditAccDef";
            // 
            // navBarItemRemoveAccDef
            // 
            this.navBarItemRemoveAccDef.Caption = "Remover";
            this.navBarItemRemoveAccDef.ImageOptions.SmallImage = Properties.Resources._1405640401_document_delete1;
            this.navBarItemRemoveAccDef.Name = "navBarItemRemoveAccDef";
            // 
            // navBarItemReloadAccDef
            // 
            this.navBarItemReloadAccDef.Caption = "Recarregar";
            this.navBarItemReloadAccDef.ImageOptions.SmallImage = Properties.Resources.Refresh_icon;
            this.navBarItemReloadAccDef.Name = "navBarItemReloadAccDef";
            // 
            // navBarSeparatorItem1
            // 
            this.navBarSeparatorItem1.CanDrag = false;
            this.navBarSeparatorItem1.Enabled = false;
            this.navBarSeparatorItem1.Hint = null;
            this.navBarSeparatorItem1.Name = "navBarSeparatorItem1";
            // 
            // navBarItemCleanFilters
            // 
            this.navBarItemCleanFilters.Caption = "Limpar Filtros";
            this.navBarItemCleanFilters.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCleanFilters.ImageOptions.SmallImage")));
            this.navBarItemCleanFilters.Name = "navBarItemCleanFilters";
            // 
            // navBarItemExpandAll
            // 
            this.navBarItemExpandAll.Caption = "Expandir";
            this.navBarItemExpandAll.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemExpandAll.ImageOptions.SmallImage")));
            this.navBarItemExpandAll.Name = "navBarItemExpandAll";
            // 
            // navBarItemCollapseAll
            // 
            this.navBarItemCollapseAll.Caption = "Recolher";
            this.navBarItemCollapseAll.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCollapseAll.ImageOptions.SmallImage")));
            this.navBarItemCollapseAll.Name = "navBarItemCollapseAll";
            // 
            // spliContainer2
            // 
            this.spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer2.Dock = DockStyle.Fill;
            this.spliContainer2.Horizontal = false;
            this.spliContainer2.Location = new System.Drawing.Point(0, 0);
            this.spliContainer2.Name = "spliContainer2";
            this.spliContainer2.Panel1.Controls.Add(this.groupBox1);
            this.spliContainer2.Panel1.Text = "Panel1";
            this.spliContainer2.Panel2.Controls.Add(this.gridAccountDef);
            this.spliContainer2.Panel2.Text = "Panel2";
            this.spliContainer2.Size = new System.Drawing.Size(619, 420);
            this.spliContainer2.SplitterPosition = 74;
            this.spliContainer2.TabIndex = 0;
            this.spliContainer2.Text = "spliContainer2";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtCompanyName);
            this.groupBox1.Controls.Add(this.txtCompanyId);
            this.groupBox1.Controls.Add(this.lblCompany);
            this.groupBox1.Controls.Add(this.lnkItem);
            this.groupBox1.Controls.Add(this.txtBtnItemName);
            this.groupBox1.Controls.Add(this.txtItemCode);
            this.groupBox1.Controls.Add(this.lblItem);
            this.groupBox1.Location = new System.Drawing.Point(3, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(612, 70);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtros";
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Location = new System.Drawing.Point(203, 20);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyName.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AutoHeight = false;
            this.txtCompanyName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCompanyName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Size = new System.Drawing.Size(397, 17);
            this.txtCompanyName.TabIndex = 18;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Location = new System.Drawing.Point(124, 20);
            this.txtCompanyId.Name = "txtCompanyId";
            this.txtCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyId.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AutoHeight = false;
            this.txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Size = new System.Drawing.Size(78, 17);
            this.txtCompanyId.TabIndex = 17;
            // 
            // lblCompany
            // 
            this.lblCompany.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblCompany.LinkedTo = this.txtCompanyId;
            this.lblCompany.Location = new System.Drawing.Point(13, 20);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(111, 17);
            this.lblCompany.TabIndex = 19;
            this.lblCompany.Text = "Empresa";
            // 
            // lnkItem
            // 
            this.lnkItem.LinkedObjectType = BoLinkedObject.lf_Items;
            this.lnkItem.LinkedTo = this.txtItemCode;
            this.lnkItem.Location = new System.Drawing.Point(101, 38);
            this.lnkItem.Name = "lnkItem";
            this.lnkItem.Size = new System.Drawing.Size(20, 14);
            this.lnkItem.TabIndex = 9;
            this.lnkItem.Text = "linkedButton1";
            // 
            // txtItemCode
            // 
            this.txtItemCode.DataSourceInformation = null;
            this.txtItemCode.Location = new System.Drawing.Point(124, 38);
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtItemCode.Properties.Appearance.Options.UseFont = true;
            this.txtItemCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtItemCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtItemCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtItemCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtItemCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtItemCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtItemCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtItemCode.Properties.AutoHeight = false;
            this.txtItemCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtItemCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCode.Properties.EditFormat.FormatString = "f0";
            this.txtItemCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCode.Size = new System.Drawing.Size(78, 17);
            this.txtItemCode.TabIndex = 2;
            // 
            // txtBtnItemName
            // 
            this.txtBtnItemName.DataSourceInformation = null;
            this.txtBtnItemName.Location = new System.Drawing.Point(203, 38);
            this.txtBtnItemName.Name = "txtBtnItemName";
            this.txtBtnItemName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnItemName.Properties.Appearance.Options.UseFont = true;
            this.txtBtnItemName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AutoHeight = false;
            this.txtBtnItemName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBtnItemName.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnItemName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnItemName.Properties.EditFormat.FormatString = "f0";
            this.txtBtnItemName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnItemName.Size = new System.Drawing.Size(397, 17);
            this.txtBtnItemName.TabIndex = 3;
            // 
            // lblItem
            // 
            this.lblItem.LinkedTo = this.txtItemCode;
            this.lblItem.Location = new System.Drawing.Point(11, 38);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(113, 17);
            this.lblItem.TabIndex = 6;
            this.lblItem.Text = "Item Principal";
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(7, 438);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 21);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // AccountDefinitionListForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(796, 471);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.spliContainer1);
            this.IconOptions.ShowIcon = false;
            this.Name = "AccountDefinitionListForm";
            this.Text = "Definição de Contas Contábeis";
            ((System.ComponentModel.ISupportInitialize)(this.viewDefItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAccountDef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAccountDef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewItemLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).EndInit();
            this.spliContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).EndInit();
            this.spliContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).EndInit();
            this.spliContainer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
