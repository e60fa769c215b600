/*
 * Lists saved formatted SQL queries in a grouped, filterable grid and lets the user add, view,
 * edit, remove and execute them. The constructor builds the controls, formats the grid and the two
 * choose-from-list filters, loads the rows, then wires the nav-bar handlers, so every later action
 * finds its controls ready. Each handler catches exceptions and shows them on the status bar or in
 * a message box. _rowHandle is shared state: Edit and Remove save the focused row in it, and the
 * reload after a save or removal uses it to put the focus back. Execute fills placeholders in each
 * checked query's text and runs the result on the SQL Server connection.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.CondominiumStatements;
using ContractOne.DI.CondominiumStatements.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.Data.Mask;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraNavBar;
using Obberel.DI;
using Obberel.DI.B1.UserPermissions;
using Obberel.DI.Logs;
using Obberel.DI.SqlDialects;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace ContractOne.UI.CondominiumStatements
{
    public class FormattedQueryListForm : Obberel.UI.Form
    {
        /// <summary>
        /// Loads rows for the grid, given the filter, and removes a record; it is created once in
        /// the constructor.
        /// </summary>
        private IFormattedQueryService _formattedQuerytService;

        /// <summary>
        /// Starts as an empty list and is replaced by the checked grid rows each time Execute is
        /// clicked.
        /// </summary>
        private List<FormattedQuery> _formattedQuerys;

        /// <summary>
        /// Focused grid row saved before Edit or Remove, so focus can be restored after the reload;
        /// 0 means there is nothing to restore, and it is reset to 0 after each restore.
        /// </summary>
        private int _rowHandle;

        private Obberel.UI.SpliContainer spliContainerSaleReportSideNav;
        private DevExpress.XtraNavBar.NavBarControl navBarControlSaleReport;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAll;
        private DevExpress.XtraNavBar.NavBarItem navBarItemActives;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCloseds;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCleanFilters;
        private DevExpress.XtraNavBar.NavBarItem navBarItemExpandAll;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCollapseAll;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupFormattedQueryAdm;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAdd;
        private DevExpress.XtraNavBar.NavBarItem navBarItemView;
        private DevExpress.XtraNavBar.NavBarItem navBarItemEdit;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem2;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem3;
        private DevExpress.XtraNavBar.NavBarItem navBarItemImportSheet;
        private Obberel.UI.SpliContainer spliContainerSaleReportFilters;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.Button cmdOK;
        private Obberel.UI.DataGrid gridCost;
        private DevExpress.XtraGrid.Views.Grid.GridView viewCost;
        private DevExpress.XtraNavBar.NavBarItem navBarItemRemove;
        private Obberel.UI.StaticText staticText2;
        public Obberel.UI.EditText txtUndertaking;
        public Obberel.UI.EditTextButton txtUndertakingName;
        private DevExpress.XtraNavBar.NavBarItem navBarItemImportFormattedQuerySheet;
        public Obberel.UI.Button buttonCleanFilters;
        public Obberel.UI.Button buttonList;
        private Obberel.UI.StaticText staticText1;
        public Obberel.UI.EditText txtNome;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.EditDateTime txtStartDate;
        private Obberel.UI.EditDateTime txtEndDate;
        private Obberel.UI.StaticText lblEndDate;
        public Obberel.UI.EditTextButton txtCodeDreName;
        public Obberel.UI.EditText txtCodeDre;
        private Obberel.UI.StaticText staticText4;
        private System.ComponentModel.IContainer components = null;


        #region Constructors

        public FormattedQueryListForm()
        {
            // The write permission check runs before any control is built.
            Permission.HasPermission(Security.CondominiumStatement, PermissionType.ptWrite);
            // Controls must exist before SetAllText sets their captions and before the grid,
            // filters and menus are formatted below.
            InitializeComponent();
            SetAllText();

            DBContractOne db = new();
            var companyDb = Program.GetCompanyDb();

            _formattedQuerys = new List<FormattedQuery>();
            _formattedQuerytService = new FormattedQuerytService();

            // Columns and grouping are set up before FillGridFormattedQuery binds data, so the
            // first load already appears grouped by undertaking.
            FormatGridFormattedQuery(db, companyDb);
            FormatSaleReportControls();
            FillGridFormattedQuery();

            CreateContextMenus();
            // CreateContextViewLineLog appends to gridCost.ContextMenuStrip, which
            // InitializeComponent never sets, so it must follow CreateContextMenus.
            CreateContextViewLineLog();

            SetEvents();
            // Check-box selection is what lets Execute pick several rows at once through
            // GetSelectedList.
            SetMultiSelectModeCheckBoxRow();
        }

        #endregion

        #region Events

        /// <summary>
        /// Attaches the nav-bar handlers; the filter buttons and OK are attached in
        /// InitializeComponent instead.
        /// </summary>
        private void SetEvents()
        {
            navBarItemCleanFilters.LinkClicked += NavBarItemCleanFilters_LinkClicked;
            navBarItemExpandAll.LinkClicked += NavBarItemExpandAll_LinkClicked;
            navBarItemCollapseAll.LinkClicked += NavBarItemCollapseAll_LinkClicked;

            navBarItemAdd.LinkClicked += NavBarItemAdd_LinkClicked;
            navBarItemView.LinkClicked += NavBarItemView_LinkClicked;
            navBarItemEdit.LinkClicked += NavBarItemEdit_LinkClicked;

            navBarItemRemove.LinkClicked += NavBarItemRemove_LinkClicked;

            navBarItemImportSheet.LinkClicked += NavBarItemExecSqlSheet_LinkClicked;
        }

        private void NavBarItemCleanFilters_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CleanFilters();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemExpandAll_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Grouping comes from the UndertakingId column set in FormatGridFormattedQuery, so
                // this opens every undertaking group.
                viewCost.ExpandAllGroups();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemCollapseAll_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                viewCost.CollapseAllGroups();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemAdd_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                AddFormattedQuery();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemView_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ViewFormattedQuery();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemEdit_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                EditFormattedQuery();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemRemove_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                RemoveFormattedQuery();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
            finally
            {
                // Resets the wait cursor set by RemoveFormattedQuery in every case, including when
                // the user cancels or the removal throws.
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// For each checked row, fills the query text's placeholders with that row's values and
        /// executes the result. A failure stops the loop, and queries already run in earlier
        /// iterations are not undone.
        /// </summary>
        private void NavBarItemExecSqlSheet_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                _formattedQuerys = GetSelectedsHelper.GetSelectedList<FormattedQuery>(viewCost);
                // Without a checked row nothing runs and no success message is shown.
                if (_formattedQuerys == null)
                    return;

                foreach (var formattedQuery in _formattedQuerys)
                {
                    // Placeholders are replaced as plain text. For example, UndertakingId 42 turns
                    // "@UndertakingId" into "42", and the dates become yyyy-MM-dd strings.
                    var queryString = formattedQuery.Query.Replace("@UndertakingId", formattedQuery.UndertakingId.To<string>());
                    queryString = queryString.Replace("@ReferenceDateInitial", formattedQuery.ReferenceDateInitial.ToString("yyyy-MM-dd"));
                    queryString = queryString.Replace("@ReferenceDateFinal", formattedQuery.ReferenceDateFinal.ToString("yyyy-MM-dd"));
                    // @AbsId is filled from DreId, the same code the DRE filter selects by AbsId.
                    queryString = queryString.Replace("@AbsId", formattedQuery.DreId.To<string>());

                    Connection.Instance.SqlServerQuery(queryString);
                }

                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                // SQL errors get a localized lead-in plus the server message; every other error is
                // shown as is.
                ShowMessageError(new Exception(LanguageExtension.i18n("Ocorreu um erro ao tentar executar a consulta. {0}Detalhes:", Environment.NewLine) + sqlEx.Message));
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Runs when an add or edit form closes. The grid is reloaded only if that form ended with
        /// OK and this list is still open, so cancelling leaves the grid and the saved row
        /// untouched.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                var form = sender as FormattedQueryForm;

                if (!IsDisposed && form != null && DialogResult.OK.Equals(form.DialogResult))
                {
                    FillGridFormattedQuery();
                    // The focus is restored before _rowHandle is cleared, so a later Add, whose
                    // handle stays 0, does not move the focus.
                    SetFocusedRowHandle(viewCost, _rowHandle);
                    _rowHandle = 0;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        #endregion
        #region Methods

        #region FormatControls

        /// <summary>
        /// Limits the grid to six FormattedQuery columns and groups the rows by undertaking; expand
        /// and collapse act on these groups.
        /// </summary>
        private void FormatGridFormattedQuery(DBContractOne db, string companyDb)
        {
            List<string> namesColVisible = new()
            {
                FormattedQuery.FieldsName.Name,
                FormattedQuery.FieldsName.UndertakingId,
                FormattedQuery.FieldsName.Query,
                FormattedQuery.FieldsName.ReferenceDateInitial,
                FormattedQuery.FieldsName.ReferenceDateFinal,
                FormattedQuery.FieldsName.DreId
            };

            viewCost.FormatGrid<FormattedQuery>(db);
            viewCost.SetVisbleOnly(namesColVisible);

            viewCost.Columns[FormattedQuery.FieldsName.UndertakingId].Group();

            // Adds the localized export menu to the grid.
            viewCost.CreateMenuExportLocalized();
            viewCost.BestFitColumns();
        }

        private void FormatSaleReportControls()
        {
            var helper = new LinkedButtonHelper();
            FormatUndertaking();
            FormatCodeDre();
        }

        /// <summary>
        /// Binds the undertaking code box and its name button to a chooser. The chooser lists only
        /// undertakings with status Available, so unavailable ones cannot be picked as a filter or
        /// a default.
        /// </summary>
        private void FormatUndertaking()
        {
            Undertaking undertaking = DBContractOne.CreateObject<Undertaking>();
            TableQuery query = new(undertaking, false);

            query.Where.Add(new(undertaking.Collumns[Undertaking.FieldsName.Status], UndertakingStatusEnum.Available));

            ChooseFromListHelper undertakings = new(
                txtUndertaking,
                txtUndertakingName,
                query,
                Undertaking.FieldsName.Code,
                Undertaking.FieldsName.Name,
                LanguageExtension.i18n("Empreendimentos"));
            // The columns added here are the ones shown in the chooser's list.
            undertakings.VisbleColumns.Add(Undertaking.FieldsName.Id);
            undertakings.VisbleColumns.Add(Undertaking.FieldsName.Code);
            undertakings.VisbleColumns.Add(Undertaking.FieldsName.Name);
            undertakings.VisbleColumns.Add(Undertaking.FieldsName.Status);
            undertakings.VisbleColumns.Add(Undertaking.FieldsName.Country);
            undertakings.VisbleColumns.Add(Undertaking.FieldsName.State);
            undertakings.VisbleColumns.Add(Undertaking.FieldsName.County);
        }

        /// <summary>
        /// Binds the DRE code box and its name button to a chooser over financial report templates,
        /// storing AbsId as the code and showing Name. GetFilters later reads that code from
        /// txtCodeDre.
        /// </summary>
        private void FormatCodeDre()
        {
            var accReportModel = DBContractOne.CreateObject<Obberel.DI
                                                            .B1
                                                            .FinancialTemplates
                                                            .FinancialReportTemplate>();

            var query = new TableQuery(accReportModel, false);

            var masterDataQuery = SqlDialectFactory
                    .Generator
                    .GetSelectStatment(query).Item1;

            ChooseFromListHelper accounts = new(
                txtCodeDre,
                txtCodeDreName,
                query,
                Obberel.DI
                    .B1
                    .FinancialTemplates
                    .FinancialReportTemplate
                    .FieldsName
                    .AbsId,
                Obberel.DI
                    .B1
                    .FinancialTemplates
                    .FinancialReportTemplate
                    .FieldsName
                    .Name,
                LanguageExtension.i18n("Procurando Contas do Relatório Financeiro"));
            accounts.VisbleColumns.Add(Obberel.DI
                    .B1
                    .FinancialTemplates
                    .FinancialReportTemplate
                    .FieldsName
                    .AbsId);
            accounts.VisbleColumns.Add(Obberel.DI
                    .B1
                    .FinancialTemplates
                    .FinancialReportTemplate
                    .FieldsName
                    .Name);
        }

        #endregion

        #region FormLogic

        /// <summary>
        /// Moves the grid focus back to a saved row after a reload. Handle 0 returns at once. If
        /// the saved handle equals the new RowCount, the row above it gets focus: removing the last
        /// of six rows (handle 5) leaves RowCount 5, so focus goes to 4.
        /// </summary>
        private void SetFocusedRowHandle(DevExpress.XtraGrid.Views.Grid.GridView view, int rowHandle)
        {
            if (0.Equals(rowHandle))
                return;

            view.FocusedRowHandle = !view.RowCount.Equals(rowHandle) ? rowHandle : --rowHandle;
        }

        /// <summary>
        /// Only empties the filter boxes; the grid keeps its rows until List is clicked.
        /// </summary>
        private void CleanFilters()
        {
            txtUndertaking.Text = string.Empty;
            txtUndertakingName.Text = string.Empty;
            txtNome.Text = string.Empty;
            txtStartDate.Text = string.Empty;
            txtEndDate.Text = string.Empty;
            txtCodeDre.Text = string.Empty;
            txtCodeDreName.Text = string.Empty;
        }

        /// <summary>
        /// Builds the filter from the current box contents; an empty undertaking or DRE box becomes
        /// 0 instead of failing the conversion.
        /// </summary>
        private FormattedQueryFilter GetFilters()
        {
            int undertakingId = txtUndertaking.EditValue == null ? 0 : txtUndertaking.EditValue.To<int>();
            var Nome = txtNome.Text ?? string.Empty;
            int CodeDre = txtCodeDre.EditValue == null ? 0 : txtCodeDre.EditValue.To<int>();

            // The date boxes pass their DateTime even when they are empty.
            return new FormattedQueryFilter(undertakingId,
                                            Nome,
                                            txtStartDate.DateTime,
                                            txtEndDate.DateTime,
                                            CodeDre);
        }

        /// <summary>
        /// Throws a localized error when no row is selected; the calling handler reports it, so
        /// callers never get null.
        /// </summary>
        private FormattedQuery GetSelectedFormattedQuery()
        {
            FormattedQuery selected = viewCost.GetSelected<FormattedQuery>();

            if (selected == null)
                throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada."));

            return selected;
        }

        #endregion

        #region DB

        /// <summary>
        /// Reads the filters at each call, so every reload uses whatever the filter boxes hold at
        /// that moment.
        /// </summary>
        private void FillGridFormattedQuery()
        {
            var filter = GetFilters();

            gridCost.DataSource = _formattedQuerytService.GetCondominiumStatements(filter);
            viewCost.BestFitColumns();
        }

        #endregion
        #region Crud

        /// <summary>
        /// Opens a new query form, prefilled with the filter's undertaking and reference dates.
        /// </summary>
        private void AddFormattedQuery()
        {
            Permission.HasPermission(Security.CondominiumStatementAdd, PermissionType.ptWrite);

            FormattedQuery formattedQuery = new();
            var undertakingId = 0;

            if (txtUndertaking.Text != null)
            {
                // The undertaking comes from the box's Text; its value is also passed to the form
                // as a separate argument.
                undertakingId = txtUndertaking.Text.To<int>();

                formattedQuery.UndertakingId = undertakingId;
                formattedQuery.ReferenceDateInitial = txtStartDate.DateTime;
                formattedQuery.ReferenceDateFinal = txtEndDate.DateTime;
            }
            // The form is non-modal; Form_FormClosed reloads the grid only after an OK close.
            FormattedQueryForm formattedQueryForm = new(formattedQuery, BoFormMode.fmAdd, undertakingId);

            formattedQueryForm.Show();
            formattedQueryForm.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            // This reload runs right after the form opens, before anything has been saved.
            FillGridFormattedQuery();
        }

        private void EditFormattedQuery()
        {
            Permission
                .HasPermission(
                    Security.CondominiumStatementEdit, 
                    PermissionType.ptWrite);

            // Saved before the form opens, so Form_FormClosed can return the focus to this row
            // after the save.
            _rowHandle = viewCost.FocusedRowHandle;

            FormattedQuery formattedQuery = GetSelectedFormattedQuery();

            // The undertaking argument comes from the filter box, not from the selected row.
            FormattedQueryForm formattedQueryForm = new(formattedQuery, BoFormMode.fmUpdate, txtUndertaking.Text.To<int>());

            formattedQueryForm.Show();
            formattedQueryForm.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            FillGridFormattedQuery();
        }

        private void RemoveFormattedQuery()
        {
            Permission.HasPermission(Security.CondominiumStatementDelete, PermissionType.ptWrite);

            // When the user declines, the method returns before anything changes; the handler's
            // finally still resets the cursor.
            if (!FormHelper.UserConfirm(this, LanguageExtension.i18n("Deseja remover o registro selecionado?")))
                return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            // Saved before removal, so focus can be restored after the reload.
            _rowHandle = viewCost.FocusedRowHandle;

            FormattedQuery formattedQuery = GetSelectedFormattedQuery();
            _formattedQuerytService.Remove(formattedQuery);

            FillGridFormattedQuery();
            // After the reload, focus moves to the removed row's position, or the row above when
            // the removed row was last.
            SetFocusedRowHandle(viewCost, _rowHandle);
            _rowHandle = 0;

            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        /// <summary>
        /// Opens the selected query read-only. Closing the form does not reload the grid, because
        /// no FormClosed handler is attached.
        /// </summary>
        private void ViewFormattedQuery()
        {
            var formattedQuery = GetSelectedFormattedQuery();

            FormattedQueryForm formattedQueryForm = new(formattedQuery, BoFormMode.fmView, txtUndertaking.Text.To<int>());

            formattedQueryForm.Show();
        }

        #endregion

        #region Context menu

        /// <summary>
        /// Row selection uses check boxes, so several rows can be marked for Execute.
        /// </summary>
        private void SetMultiSelectModeCheckBoxRow()
        {
            viewCost.OptionsSelection.MultiSelect = true;

            viewCost.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
        }

        /// <summary>
        /// Copies the items of the query nav group into the grid's right-click menu, so Add, View,
        /// Edit, Remove and Execute are also available from there.
        /// </summary>
        private void CreateContextMenus()
        {
            List<NavBarGroup> navBarGroups = new() { navBarGroupFormattedQueryAdm };

            ContextMenuHelper helper = new();

            helper.CreateContextMenuByNavGroup(gridCost, viewCost, navBarGroups);
        }

        private void CreateContextViewLineLog()
        {
            gridCost.ContextMenuStrip.Items.Add(LanguageExtension.i18n("Visualizar Log"), Properties.Resources.logicon, MenuShowMsrLineLog);
        }

        /// <summary>
        /// Opens the change log of the selected row. It does nothing without a selection, or when
        /// the row's state is New.
        /// </summary>
        private void MenuShowMsrLineLog(object sender, EventArgs e)
        {
            try
            {
                var measurementBulletinLine = viewCost.GetSelected<FormattedQuery>();

                if (measurementBulletinLine == null ||
                    measurementBulletinLine.StateRecord.Equals(eState.New))
                    return;

                var log = new TableAdapterLog(measurementBulletinLine);
                var changeLogForm = new ChangeLogForm(log);

                changeLogForm.Show();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        #endregion

        #region UI

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The OK result is set before Close so that whoever opened this list can read it.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void buttonCleanFilters_Click(object sender, EventArgs e)
        {
            CleanFilters();
        }

        private void buttonList_Click(object sender, EventArgs e)
        {
            FillGridFormattedQuery();
        }


        #endregion

        #region Language

        /// <summary>
        /// Replaces the captions of the form, labels, buttons and nav items through the
        /// localization extensions. It then sets both date boxes' edit masks to the current
        /// culture's date format, which overrides the masks set in InitializeComponent.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            cmdOK.SetText();
            staticText2.SetText();
            buttonList.SetText();
            buttonCleanFilters.SetText();
            staticText1.SetText();
            lblEndDate.SetText();
            staticText3.SetText();

            navBarItemImportFormattedQuerySheet.SetCaption();

            navBarItemCloseds.SetCaption();
            navBarItemActives.SetCaption();
            navBarItemAll.SetCaption();
            navBarItemCollapseAll.SetCaption();
            navBarItemExpandAll.SetCaption();
            navBarItemCleanFilters.SetCaption();

            navBarItemImportSheet.SetCaption();
            navBarItemRemove.SetCaption();
            navBarItemEdit.SetCaption();
            navBarItemView.SetCaption();
            navBarItemAdd.SetCaption();
            navBarGroupFormattedQueryAdm.SetCaption();

            var culture = System.Globalization.CultureInfo.CurrentCulture.Name;

            // Each date box is given the culture format through both MaskSettings and
            // Mask.EditMask.
            txtStartDate.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(culture));
            txtStartDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
            txtEndDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
            
            txtEndDate.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(culture));
        }

        #endregion

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Releases the designer components container, if one exists, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the nav pane on the left, the filter group above the grid on the
        /// right, and OK at the bottom left. It also attaches the filter button and OK click
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormattedQueryListForm));
            this.spliContainerSaleReportSideNav = new Obberel.UI.SpliContainer();
            this.navBarControlSaleReport = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupFormattedQueryAdm = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemAdd = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemView = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemEdit = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemRemove = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarSeparatorItem3 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemImportSheet = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCleanFilters = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemExpandAll = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCollapseAll = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemAll = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemActives = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCloseds = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemImportFormattedQuerySheet = new DevExpress.XtraNavBar.NavBarItem();
            this.spliContainerSaleReportFilters = new Obberel.UI.SpliContainer();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.staticText4 = new Obberel.UI.StaticText();
            this.txtCodeDre = new Obberel.UI.EditText();
            this.txtCodeDreName = new Obberel.UI.EditTextButton();
            this.staticText3 = new Obberel.UI.StaticText();
            this.txtStartDate = new Obberel.UI.EditDateTime();
            this.txtEndDate = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.txtNome = new Obberel.UI.EditText();
            this.buttonCleanFilters = new Obberel.UI.Button();
            this.buttonList = new Obberel.UI.Button();
            this.staticText2 = new Obberel.UI.StaticText();
            this.txtUndertaking = new Obberel.UI.EditText();
            this.txtUndertakingName = new Obberel.UI.EditTextButton();
            this.gridCost = new Obberel.UI.DataGrid();
            this.viewCost = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOK = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportSideNav)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportSideNav.Panel1)).BeginInit();
            this.spliContainerSaleReportSideNav.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportSideNav.Panel2)).BeginInit();
            this.spliContainerSaleReportSideNav.Panel2.SuspendLayout();
            this.spliContainerSaleReportSideNav.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlSaleReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportFilters.Panel1)).BeginInit();
            this.spliContainerSaleReportFilters.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportFilters.Panel2)).BeginInit();
            this.spliContainerSaleReportFilters.Panel2.SuspendLayout();
            this.spliContainerSaleReportFilters.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodeDre.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodeDreName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNome.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUndertaking.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUndertakingName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewCost)).BeginInit();
            this.SuspendLayout();
            // 
            // spliContainerSaleReportSideNav
            // 
            this.spliContainerSaleReportSideNav.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainerSaleReportSideNav.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainerSaleReportSideNav.Location = new System.Drawing.Point(8, 4);
            this.spliContainerSaleReportSideNav.Name = "spliContainerSaleReportSideNav";
            // 
            // spliContainerSaleReportSideNav.Panel1
            // 
            this.spliContainerSaleReportSideNav.Panel1.Controls.Add(this.navBarControlSaleReport);
            this.spliContainerSaleReportSideNav.Panel1.Text = "Panel1";
            // 
            // spliContainerSaleReportSideNav.Panel2
            // 
            this.spliContainerSaleReportSideNav.Panel2.Controls.Add(this.spliContainerSaleReportFilters);
            this.spliContainerSaleReportSideNav.Panel2.Text = "Panel2";
            this.spliContainerSaleReportSideNav.Size = new System.Drawing.Size(780, 415);
            this.spliContainerSaleReportSideNav.SplitterPosition = 142;
            this.spliContainerSaleReportSideNav.TabIndex = 2;
            this.spliContainerSaleReportSideNav.Text = "spliContainer1";
            // 
            // navBarControlSaleReport
            // 
            this.navBarControlSaleReport.ActiveGroup = this.navBarGroupFormattedQueryAdm;
            this.navBarControlSaleReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControlSaleReport.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroupFormattedQueryAdm});
            this.navBarControlSaleReport.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItemAdd,
            this.navBarItemView,
            this.navBarItemEdit,
            this.navBarItemCleanFilters,
            this.navBarItemExpandAll,
            this.navBarItemCollapseAll,
            this.navBarSeparatorItem1,
            this.navBarItemAll,
            this.navBarItemActives,
            this.navBarItemCloseds,
            this.navBarSeparatorItem2,
            this.navBarSeparatorItem3,
            this.navBarItemImportSheet,
            this.navBarItemRemove,
            this.navBarItemImportFormattedQuerySheet});
            this.navBarControlSaleReport.Location = new System.Drawing.Point(0, 0);
            this.navBarControlSaleReport.Name = "navBarControlSaleReport";
            this.navBarControlSaleReport.OptionsNavPane.ExpandedWidth = 142;
            this.navBarControlSaleReport.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarControlSaleReport.Size = new System.Drawing.Size(142, 415);
            this.navBarControlSaleReport.TabIndex = 0;
            this.navBarControlSaleReport.Text = "navBarControl1";
            // 
            // navBarGroupFormattedQueryAdm
            // 
            this.navBarGroupFormattedQueryAdm.Caption = "Consulta Formatada";
            this.navBarGroupFormattedQueryAdm.Expanded = true;
            this.navBarGroupFormattedQueryAdm.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.navBarGroupFormattedQueryAdm.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupFormattedQueryAdm.ImageOptions.SmallImage")));
            this.navBarGroupFormattedQueryAdm.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAdd),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemView),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemEdit),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemRemove),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem2),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem3),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemImportSheet)});
            this.navBarGroupFormattedQueryAdm.Name = "navBarGroupFormattedQueryAdm";
            // 
            // navBarItemAdd
            // 
            this.navBarItemAdd.Caption = "Novo";
            this.navBarItemAdd.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1405640394_document_add1;
            this.navBarItemAdd.Name = "navBarItemAdd";
            // 
            // navBarItemView
            // 
            this.navBarItemView.Caption = "Visualizar";
            this.navBarItemView.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1405640421_document_search2;
            this.navBarItemView.Name = "navBarItemView";
            // 
            // navBarItemEdit
            // 
            this.navBarItemEdit.Caption = "Editar";
            this.navBarItemEdit.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.edit_doc2;
            this.navBarItemEdit.Name = "navBarItemEdit";
            // 
            // navBarItemRemove
            // 
            this.navBarItemRemove.Caption = "Remover";
            this.navBarItemRemove.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1405640401_document_delete1;
            this.navBarItemRemove.Name = "navBarItemRemove";
            // 
            // navBarSeparatorItem2
            // 
            this.navBarSeparatorItem2.CanDrag = false;
            this.navBarSeparatorItem2.Enabled = false;
            this.navBarSeparatorItem2.Hint = null;
            this.navBarSeparatorItem2.Name = "navBarSeparatorItem2";
            // 
            // navBarSeparatorItem3
            // 
            this.navBarSeparatorItem3.CanDrag = false;
            this.navBarSeparatorItem3.Enabled = false;
            this.navBarSeparatorItem3.Hint = null;
            this.navBarSeparatorItem3.Name = "navBarSeparatorItem3";
            // 
            // navBarItemImportSheet
            // 
            this.navBarItemImportSheet.Caption = "Executar";
            this.navBarItemImportSheet.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemImportSheet.ImageOptions.SmallImage")));
            this.navBarItemImportSheet.Name = "navBarItemImportSheet";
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
            // navBarSeparatorItem1
            // 
            this.navBarSeparatorItem1.CanDrag = false;
            this.navBarSeparatorItem1.Enabled = false;
            this.navBarSeparatorItem1.Hint = null;
            this.navBarSeparatorItem1.Name = "navBarSeparatorItem1";
            // 
            // navBarItemAll
            // 
            this.navBarItemAll.Caption = "Todos";
            this.navBarItemAll.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_all;
            this.navBarItemAll.Name = "navBarItemAll";
            // 
            // navBarItemActives
            // 
            this.navBarItemActives.Caption = "Ativos";
            this.navBarItemActives.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_active;
            this.navBarItemActives.Name = "navBarItemActives";
            // 
            // navBarItemCloseds
            // 
            this.navBarItemCloseds.Caption = "Encerrados";
            this.navBarItemCloseds.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.status_offline;
            this.navBarItemCloseds.Name = "navBarItemCloseds";
            // 
            // navBarItemImportFormattedQuerySheet
            // 
            this.navBarItemImportFormattedQuerySheet.Caption = "Importar Consulta Formatada";
            this.navBarItemImportFormattedQuerySheet.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemImportFormattedQuerySheet.ImageOptions.LargeImage")));
            this.navBarItemImportFormattedQuerySheet.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemImportFormattedQuerySheet.ImageOptions.SmallImage")));
            this.navBarItemImportFormattedQuerySheet.Name = "navBarItemImportFormattedQuerySheet";
            // 
            // spliContainerSaleReportFilters
            // 
            this.spliContainerSaleReportFilters.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainerSaleReportFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainerSaleReportFilters.Horizontal = false;
            this.spliContainerSaleReportFilters.Location = new System.Drawing.Point(0, 0);
            this.spliContainerSaleReportFilters.Name = "spliContainerSaleReportFilters";
            // 
            // spliContainerSaleReportFilters.Panel1
            // 
            this.spliContainerSaleReportFilters.Panel1.Controls.Add(this.groupBox1);
            this.spliContainerSaleReportFilters.Panel1.Text = "Panel1";
            // 
            // spliContainerSaleReportFilters.Panel2
            // 
            this.spliContainerSaleReportFilters.Panel2.Controls.Add(this.gridCost);
            this.spliContainerSaleReportFilters.Panel2.Text = "Panel2";
            this.spliContainerSaleReportFilters.Size = new System.Drawing.Size(632, 415);
            this.spliContainerSaleReportFilters.SplitterPosition = 104;
            this.spliContainerSaleReportFilters.TabIndex = 0;
            this.spliContainerSaleReportFilters.Text = "spliContainer2";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.staticText4);
            this.groupBox1.Controls.Add(this.txtCodeDre);
            this.groupBox1.Controls.Add(this.txtCodeDreName);
            this.groupBox1.Controls.Add(this.staticText3);
            this.groupBox1.Controls.Add(this.txtEndDate);
            this.groupBox1.Controls.Add(this.lblEndDate);
            this.groupBox1.Controls.Add(this.txtStartDate);
            this.groupBox1.Controls.Add(this.staticText1);
            this.groupBox1.Controls.Add(this.txtNome);
            this.groupBox1.Controls.Add(this.buttonCleanFilters);
            this.groupBox1.Controls.Add(this.buttonList);
            this.groupBox1.Controls.Add(this.staticText2);
            this.groupBox1.Controls.Add(this.txtUndertaking);
            this.groupBox1.Controls.Add(this.txtUndertakingName);
            this.groupBox1.Location = new System.Drawing.Point(3, -1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(626, 101);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // staticText4
            // 
            this.staticText4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText4.LinkedTo = this.txtCodeDre;
            this.staticText4.Location = new System.Drawing.Point(6, 72);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(105, 17);
            this.staticText4.TabIndex = 219;
            this.staticText4.Text = "Código DRE";
            // 
            // txtCodeDre
            // 
            this.txtCodeDre.DataSourceInformation = null;
            this.txtCodeDre.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
            this.txtCodeDre.Location = new System.Drawing.Point(111, 72);
            this.txtCodeDre.Name = "txtCodeDre";
            this.txtCodeDre.Properties.AllowMouseWheel = false;
            this.txtCodeDre.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCodeDre.Properties.Appearance.Options.UseFont = true;
            this.txtCodeDre.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCodeDre.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtCodeDre.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCodeDre.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCodeDre.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCodeDre.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCodeDre.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCodeDre.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCodeDre.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCodeDre.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCodeDre.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCodeDre.Properties.AutoHeight = false;
            this.txtCodeDre.Properties.DisplayFormat.FormatString = "f0";
            this.txtCodeDre.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCodeDre.Properties.EditFormat.FormatString = "f0";
            this.txtCodeDre.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCodeDre.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtCodeDre.Properties.MaskSettings.Set("mask", "f0");
            this.txtCodeDre.Size = new System.Drawing.Size(83, 17);
            this.txtCodeDre.TabIndex = 218;
            // 
            // txtCodeDreName
            // 
            this.txtCodeDreName.DataSourceInformation = null;
            this.txtCodeDreName.Location = new System.Drawing.Point(196, 72);
            this.txtCodeDreName.Name = "txtCodeDreName";
            this.txtCodeDreName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCodeDreName.Properties.Appearance.Options.UseFont = true;
            this.txtCodeDreName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCodeDreName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCodeDreName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCodeDreName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCodeDreName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCodeDreName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCodeDreName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCodeDreName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCodeDreName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCodeDreName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCodeDreName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCodeDreName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCodeDreName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCodeDreName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCodeDreName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCodeDreName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCodeDreName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCodeDreName.Properties.AutoHeight = false;
            this.txtCodeDreName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCodeDreName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCodeDreName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCodeDreName.Properties.EditFormat.FormatString = "f0";
            this.txtCodeDreName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCodeDreName.Size = new System.Drawing.Size(267, 17);
            this.txtCodeDreName.TabIndex = 211;
            // 
            // staticText3
            // 
            this.staticText3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText3.LinkedTo = this.txtStartDate;
            this.staticText3.Location = new System.Drawing.Point(6, 51);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(105, 20);
            this.staticText3.TabIndex = 210;
            this.staticText3.Text = "Período Referência";
            // 
            // txtStartDate
            // 
            this.txtStartDate.DataSourceInformation = null;
            this.txtStartDate.EditValue = null;
            this.txtStartDate.Location = new System.Drawing.Point(111, 51);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtStartDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtStartDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.txtStartDate.Properties.MaskSettings.Set("allowBlankInput", true);
            this.txtStartDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.txtStartDate.Properties.MaskSettings.Set("showPlaceholders", false);
            this.txtStartDate.Size = new System.Drawing.Size(150, 20);
            this.txtStartDate.TabIndex = 207;
            // 
            // txtEndDate
            // 
            this.txtEndDate.DataSourceInformation = null;
            this.txtEndDate.EditValue = null;
            this.txtEndDate.Location = new System.Drawing.Point(299, 51);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEndDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtEndDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtEndDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.txtEndDate.Properties.MaskSettings.Set("allowBlankInput", true);
            this.txtEndDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.txtEndDate.Properties.MaskSettings.Set("showPlaceholders", false);
            this.txtEndDate.Size = new System.Drawing.Size(163, 20);
            this.txtEndDate.TabIndex = 208;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblEndDate.LinkedTo = this.txtEndDate;
            this.lblEndDate.Location = new System.Drawing.Point(267, 51);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(32, 20);
            this.lblEndDate.TabIndex = 209;
            this.lblEndDate.Text = "até";
            // 
            // staticText1
            // 
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText1.LinkedTo = this.txtNome;
            this.staticText1.Location = new System.Drawing.Point(6, 33);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(105, 17);
            this.staticText1.TabIndex = 206;
            this.staticText1.Text = "Nome";
            // 
            // txtNome
            // 
            this.txtNome.DataSourceInformation = null;
            this.txtNome.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
            this.txtNome.Location = new System.Drawing.Point(111, 33);
            this.txtNome.Name = "txtNome";
            this.txtNome.Properties.AllowMouseWheel = false;
            this.txtNome.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtNome.Properties.Appearance.Options.UseFont = true;
            this.txtNome.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNome.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtNome.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNome.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtNome.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtNome.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtNome.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtNome.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtNome.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNome.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtNome.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtNome.Properties.AutoHeight = false;
            this.txtNome.Properties.DisplayFormat.FormatString = "f0";
            this.txtNome.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNome.Properties.EditFormat.FormatString = "f0";
            this.txtNome.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNome.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtNome.Properties.MaskSettings.Set("mask", "f0");
            this.txtNome.Size = new System.Drawing.Size(351, 17);
            this.txtNome.TabIndex = 205;
            // 
            // buttonCleanFilters
            // 
            this.buttonCleanFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCleanFilters.Location = new System.Drawing.Point(545, 15);
            this.buttonCleanFilters.Name = "buttonCleanFilters";
            this.buttonCleanFilters.Size = new System.Drawing.Size(75, 23);
            this.buttonCleanFilters.TabIndex = 204;
            this.buttonCleanFilters.Text = "Limpar";
            this.buttonCleanFilters.Click += new System.EventHandler(this.buttonCleanFilters_Click);
            // 
            // buttonList
            // 
            this.buttonList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonList.Location = new System.Drawing.Point(545, 41);
            this.buttonList.Name = "buttonList";
            this.buttonList.Size = new System.Drawing.Size(75, 23);
            this.buttonList.TabIndex = 203;
            this.buttonList.Text = "Listar";
            this.buttonList.Click += new System.EventHandler(this.buttonList_Click);
            // 
            // staticText2
            // 
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText2.LinkedTo = this.txtUndertaking;
            this.staticText2.Location = new System.Drawing.Point(6, 15);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(105, 17);
            this.staticText2.TabIndex = 202;
            this.staticText2.Text = "Empreendimento";
            // 
            // txtUndertaking
            // 
            this.txtUndertaking.DataSourceInformation = null;
            this.txtUndertaking.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
            this.txtUndertaking.Location = new System.Drawing.Point(111, 15);
            this.txtUndertaking.Name = "txtUndertaking";
            this.txtUndertaking.Properties.AllowMouseWheel = false;
            this.txtUndertaking.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtUndertaking.Properties.Appearance.Options.UseFont = true;
            this.txtUndertaking.Properties.Appearance.Options.UseTextOptions = true;
            this.txtUndertaking.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtUndertaking.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtUndertaking.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtUndertaking.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtUndertaking.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtUndertaking.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtUndertaking.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtUndertaking.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtUndertaking.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtUndertaking.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtUndertaking.Properties.AutoHeight = false;
            this.txtUndertaking.Properties.DisplayFormat.FormatString = "f0";
            this.txtUndertaking.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUndertaking.Properties.EditFormat.FormatString = "f0";
            this.txtUndertaking.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUndertaking.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtUndertaking.Properties.MaskSettings.Set("mask", "f0");
            this.txtUndertaking.Size = new System.Drawing.Size(83, 17);
            this.txtUndertaking.TabIndex = 200;
            // 
            // txtUndertakingName
            // 
            this.txtUndertakingName.DataSourceInformation = null;
            this.txtUndertakingName.Location = new System.Drawing.Point(196, 15);
            this.txtUndertakingName.Name = "txtUndertakingName";
            this.txtUndertakingName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtUndertakingName.Properties.Appearance.Options.UseFont = true;
            this.txtUndertakingName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtUndertakingName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtUndertakingName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtUndertakingName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtUndertakingName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtUndertakingName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtUndertakingName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtUndertakingName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtUndertakingName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtUndertakingName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtUndertakingName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtUndertakingName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtUndertakingName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtUndertakingName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtUndertakingName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtUndertakingName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtUndertakingName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtUndertakingName.Properties.AutoHeight = false;
            this.txtUndertakingName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtUndertakingName.Properties.DisplayFormat.FormatString = "f0";
            this.txtUndertakingName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUndertakingName.Properties.EditFormat.FormatString = "f0";
            this.txtUndertakingName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUndertakingName.Size = new System.Drawing.Size(266, 17);
            this.txtUndertakingName.TabIndex = 201;
            // 
            // gridCost
            // 
            this.gridCost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCost.DontSavePosition = false;
            this.gridCost.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridCost.Location = new System.Drawing.Point(0, 0);
            this.gridCost.MainView = this.viewCost;
            this.gridCost.Name = "gridCost";
            this.gridCost.Size = new System.Drawing.Size(632, 305);
            this.gridCost.TabIndex = 0;
            this.gridCost.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewCost});
            // 
            // viewCost
            // 
            this.viewCost.GridControl = this.gridCost;
            this.viewCost.Name = "viewCost";
            this.viewCost.OptionsView.ColumnAutoWidth = false;
            this.viewCost.OptionsView.ShowDetailButtons = false;
            this.viewCost.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.Location = new System.Drawing.Point(8, 436);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 3;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // FormattedQueryListForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(796, 469);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.spliContainerSaleReportSideNav);
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "FormattedQueryListForm";
            this.Text = "Consulta Formatada";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportSideNav.Panel1)).EndInit();
            this.spliContainerSaleReportSideNav.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportSideNav.Panel2)).EndInit();
            this.spliContainerSaleReportSideNav.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportSideNav)).EndInit();
            this.spliContainerSaleReportSideNav.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlSaleReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportFilters.Panel1)).EndInit();
            this.spliContainerSaleReportFilters.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportFilters.Panel2)).EndInit();
            this.spliContainerSaleReportFilters.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSaleReportFilters)).EndInit();
            this.spliContainerSaleReportFilters.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCodeDre.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodeDreName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNome.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUndertaking.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUndertakingName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewCost)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
