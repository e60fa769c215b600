/*
 * Lists expense apportionments filtered by company, main item, date period and status, and shows
 * the items and item lines of the focused apportionment in a master-detail grid below. The
 * constructor builds the services, formats the three grid views, wires the company and item
 * pickers, context menus and event handlers, then translates captions. Navigation links either
 * reload the upper grid for one status or open add, view and edit forms; any focus change in the
 * upper grid reloads the lower one. Close, reactivate and cancel take two clicks: the first
 * switches the upper grid to checkbox selection, the second acts on the checked rows after
 * confirmation.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI;
using ContractOne.Common.Localizations;
using Obberel.DI.B1.Itens;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments;
using ContractOne.UI.Helpers;
using ContractOne.UI.FormHelpers;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.Services;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractLineWeightDefs;
using ContractOne.UI.ExtentionsUI;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions.Services;
using DevExpress.XtraEditors.Controls;
using ContractOne.UI.Measurements;

namespace ContractOne.UI.Undertakings.Products.ExpenseApportionments
{
    public partial class ExpenseApportionmentListForm : Obberel.UI.Form
    {
        /// <summary>
        /// Item lookup service; FormatItem needs it, so it has to be assigned before FormatControls
        /// runs in the constructor.
        /// </summary>
        private IItemService _itemServ;
        /// <summary>
        /// Item-line service instance, handed to both the item service and the apportionment
        /// service, so all three work through the same object.
        /// </summary>
        private IExpenseApportionmentItemLineService _itemLineServ;
        private IExpenseApportionmentItemService _appItemServ;
        private IContractLineWeightDefService _weightDefServ;
        private IAccountDefinitionItemService _defItemServ;
        /// <summary>
        /// Top-level apportionment service, composed from the other services; it loads the upper
        /// grid and runs the close, reactivate and cancel actions.
        /// </summary>
        private IExpenseApportionmentService _expAppServ;

        /// <summary>
        /// Row handle that Form_FormClosed passes to SetFocusedRowHandle after a reload and then
        /// sets back to 0.
        /// </summary>
        private int _rowHandle = 0;

        /// <summary>
        /// Builds the form: permission check, designer controls, services, grid and editor
        /// formatting, context menus, events, and finally translated texts.
        /// </summary>
        public ExpenseApportionmentListForm()
        {
            // The view permission check runs before any control or service is created.
            Permission.HasPermission(Security.ExpenseApportionment, PermissionType.ptView);
            InitializeComponent();

            // The database context is used only for grid lookup formatting; the company database
            // name feeds the item picker query.
            var db = new DBContractOne();
            var companyDb = Program.GetCompanyDb();

            LinkedButtonHelper linkedHelper = new LinkedButtonHelper();

            _itemServ = new ItemService();
            _itemLineServ = new ExpenseApportionmentItemLineService();
            _weightDefServ = new ContractLineWeightDefService();
            // The apportionment service is constructed after the four services it depends on.
            _appItemServ = new ExpenseApportionmentItemService(_itemLineServ);
            _defItemServ = new AccountDefinitionItemService();
            _expAppServ = new ExpenseApportionmentService(_appItemServ, _itemLineServ, _weightDefServ, _defItemServ);

            // Grids are formatted before SetEvents, so no handler runs while columns are still
            // being set up; SetAllText runs last so it translates the final captions.
            FormatGrids(db);
            FormatControls(companyDb, linkedHelper);
            CreateContextMenus();
            SetEvents();
            SetAllText();
        }

        #region Events

        /// <summary>
        /// Connects every navigation link to its handler; both navigation groups share one
        /// ItemChanged handler.
        /// </summary>
        private void SetEvents()
        {
            //navbar
            navBarItemAll.LinkClicked += NavBarItemAll_LinkClicked;
            navBarItemActiveds.LinkClicked += NavBarItemActiveds_LinkClicked;
            navBarItemCloseds.LinkClicked += NavBarItemCloseds_LinkClicked;
            navBarItemProvisioneds.LinkClicked += NavBarItemProvisioneds_LinkClicked;
            navBarItemCanceleds.LinkClicked += NavBarItemCanceleds_LinkClicked;
            navBarItemCleanFilters.LinkClicked += NavBarItemCleanFilters_LinkClicked;
            navBarItemAddExpApp.LinkClicked += NavBarItemAddExpApp_LinkClicked;
            navBarItemViewExpApp.LinkClicked += NavBarItemViewExpApp_LinkClicked;
            navBarItemEditExpApp.LinkClicked += NavBarItemEditExpApp_LinkClicked;
            navBarItemReactiveExpApp.LinkClicked += NavBarItemReactiveExpApp_LinkClicked;
            navBarItemCloseExpApp.LinkClicked += NavBarItemCloseExpApp_LinkClicked;
            navBarItemCancelExpApp.LinkClicked += NavBarItemCancelExpApp_LinkClicked;
            navBarGroupExpApp.ItemChanged += NavBarGroup_ItemChanged;
            navBarGroupExpAppAdm.ItemChanged += NavBarGroup_ItemChanged;
            // Each change of the focused apportionment reloads the items and lines grid below it.
            viewExpApp.FocusedRowChanged += ViewExpApp_FocusedRowChanged;
        }
        /// <summary>
        /// Linked-button handler on the measurement column of the item-line detail view; opens the
        /// measurement of the selected line read-only.
        /// </summary>
        private void lnkMeasurementId_OnClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                // In the master-detail grid the focused view can be the line detail view, so the
                // selection is read from whichever view currently has focus.
                var view = gridAppItem.FocusedView as GridView;
                // If no line is selected, 0 is passed on as the measurement id.
                var measurementId = view.GetSelected<ExpenseApportionmentItemLine>()?.MeasurementId ?? 0;
                ShowMeasurement(measurementId);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }
        /// <summary>
        /// The "all" link passes the None status to the filter; like every navigation handler here,
        /// errors go to the status bar, not to a dialog.
        /// </summary>
        private void NavBarItemAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillGridExpApportionment(ExpenseApportionmentStatusEnum.None);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }
        private void NavBarItemActiveds_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillGridExpApportionment(ExpenseApportionmentStatusEnum.Active);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }
        private void NavBarItemCloseds_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillGridExpApportionment(ExpenseApportionmentStatusEnum.Closed);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }
        private void NavBarItemProvisioneds_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillGridExpApportionment(ExpenseApportionmentStatusEnum.Provisioned);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }
        private void NavBarItemCanceleds_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillGridExpApportionment(ExpenseApportionmentStatusEnum.Canceled);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }
        /// <summary>
        /// Puts the upper grid back in single-row selection and resets the item and period filters;
        /// the grid is not reloaded until a status link is clicked.
        /// </summary>
        private void NavBarItemCleanFilters_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                SetMultiSelectModeRowSelect();
                CleanFilters();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }
        /// <summary>
        /// Resets selection to single row first, so a status action left in checkbox mode is
        /// abandoned when a form is opened.
        /// </summary>
        private void NavBarItemAddExpApp_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                SetMultiSelectModeRowSelect();
                AddExpApportionment();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }
        private void NavBarItemViewExpApp_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                SetMultiSelectModeRowSelect();
                ViewExpApportionment();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }
        private void NavBarItemEditExpApp_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                SetMultiSelectModeRowSelect();
                EditExpApportionment();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }
        /// <summary>
        /// The reset in the finally block is needed because the action sets the wait cursor partway
        /// through and may throw after that.
        /// </summary>
        private void NavBarItemReactiveExpApp_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ReactiveExpAppotionments();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }
        private void NavBarItemCloseExpApp_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                CloseExpApportionments();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }
        private void NavBarItemCancelExpApp_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                CancelExpAppotionments();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }
        /// <summary>
        /// Runs when a navigation group's items change; the IsDisposed guard stops work on a form
        /// that is closing.
        /// </summary>
        private void NavBarGroup_ItemChanged(object sender, EventArgs e)
        {
            try
            {
                if (IsDisposed) return;
                // Coming back to the filter group ends any pending checkbox selection started by a
                // status action.
                if (navBarControlExpApp.ActiveGroup.Equals(navBarGroupExpApp))
                    SetMultiSelectModeRowSelect();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }
        private void ViewExpApp_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                FillGridAppItem();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }
        #endregion Events

        #region Format
        /// <summary>
        /// One linked-button helper instance is shared by the apportionment and item-line grid
        /// setups.
        /// </summary>
        private void FormatGrids(DBContractOne db)
        {
            var linkedHelper = new LinkedButtonHelper();
            FormatGridExpApp(db, linkedHelper);
            FormatGridAppItem(db);
            FormatGridAppItemLine(db, linkedHelper);
        }
        /// <summary>
        /// Configures the upper grid: company and status columns show descriptions looked up from
        /// their tables, the item code opens the item, the Id opens the apportionment, and rows are
        /// grouped by company.
        /// </summary>
        private void FormatGridExpApp(DBContractOne db, LinkedButtonHelper lkButtonHelper)
        {
            // Columns made read-only after formatting.
            var columnsView = new List<string>()
            {
                ExpenseApportionment.FieldsName.Id,
                ExpenseApportionment.FieldsName.CompanyId,
                ExpenseApportionment.FieldsName.ItemCode
            };

            // Maps the CompanyId field to the company source table, using Id as key and
            // CompanyName as the shown text.
            var companySource = GridViewExtension.CreateFormatGridParam<CompanySource>(
                    db,
                    ExpenseApportionment.FieldsName.CompanyId,
                    CompanySource.FieldsName.Id,
                    CompanySource.FieldsName.CompanyName);

            var expAppStatus = GridViewExtension.CreateFormatGridParam<ExpenseApportionmentStatus>(
                   db,
                   ExpenseApportionment.FieldsName.Status,
                   ExpenseApportionmentStatus.FieldsName.ID,
                   ExpenseApportionmentStatus.FieldsName.Description);

            viewExpApp.FormatGrid<ExpenseApportionment>(db, expAppStatus, companySource);
            viewExpApp.Columns[ExpenseApportionment.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.Item);
            lkButtonHelper.SetExpApportionment(viewExpApp, ExpenseApportionment.FieldsName.Id);
            viewExpApp.SetReadOnlyColumns(columnsView);

            // Grouping by company is why status actions expand all groups before switching to
            // checkbox selection: rows inside collapsed groups could not be checked.
            viewExpApp.Columns[ExpenseApportionment.FieldsName.CompanyId].Group();
        }
        /// <summary>
        /// Configures the apportionment item view: only the listed columns stay visible, only the
        /// item code is read-only, and four money and percent columns use two decimals.
        /// </summary>
        private void FormatGridAppItem(DBContractOne db)
        {
            var columnsView = new List<string>()
            {
                ExpenseApportionmentItem.FieldsName.ItemCode,
                ExpenseApportionmentItem.FieldsName.ItemName,
                ExpenseApportionmentItem.FieldsName.ValueToTransfer,
                ExpenseApportionmentItem.FieldsName.TransferPercent,
                ExpenseApportionmentItem.FieldsName.TransferTotal,
                ExpenseApportionmentItem.FieldsName.TransferPercentApplied,
                ExpenseApportionmentItem.FieldsName.TransferPercentNotApplied,
                ExpenseApportionmentItem.FieldsName.Status,
                ExpenseApportionmentItem.FieldsName.WeightSum,
                ExpenseApportionmentItem.FieldsName.WeightValue,
            };

            var expAppStatus = GridViewExtension.CreateFormatGridParam<ExpenseApportionmentStatus>(
                   db,
                   ExpenseApportionmentItem.FieldsName.Status,
                   ExpenseApportionmentStatus.FieldsName.ID,
                   ExpenseApportionmentStatus.FieldsName.Description);

            viewAppItem.FormatGrid<ExpenseApportionmentItem>(db, expAppStatus);
            viewAppItem.SetVisbleOnly(columnsView);
            viewAppItem.Columns[ExpenseApportionmentItem.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.Item);
            viewAppItem.SetReadOnlyColumns(new List<string>() { ExpenseApportionmentItem.FieldsName.ItemCode });
            // WeightSum, WeightValue and TransferPercentNotApplied are visible but not given this
            // numeric format.
            viewAppItem.FormatNumericColumn(
                "n2",
                ExpenseApportionmentItem.FieldsName.ValueToTransfer,
                ExpenseApportionmentItem.FieldsName.TransferPercent,
                ExpenseApportionmentItem.FieldsName.TransferTotal,
                ExpenseApportionmentItem.FieldsName.TransferPercentApplied);

            viewAppItem.FormatAppItemColor();
        }
        /// <summary>
        /// Configures the detail view bound through the designer's "Lines" relation, which matches
        /// the Lines property filled in FillGridAppItem.
        /// </summary>
        private void FormatGridAppItemLine(DBContractOne db, LinkedButtonHelper lkButtonHelper)
        {
            var columnsView = new List<string>()
            {
                ExpenseApportionmentItemLine.FieldsName.ContractId,
                ExpenseApportionmentItemLine.FieldsName.TransferPercent,
                ExpenseApportionmentItemLine.FieldsName.TransferValue,
                ExpenseApportionmentItemLine.FieldsName.Status,
                ExpenseApportionmentItemLine.FieldsName.Weight,
            };
            var columnsReadOnly = new List<string>()
            {
                ExpenseApportionmentItemLine.FieldsName.ContractId,
                ExpenseApportionmentItemLine.FieldsName.MeasurementId
            };

            var expAppStatus = GridViewExtension.CreateFormatGridParam<ExpenseApportionmentStatus>(
                   db,
                   ExpenseApportionmentItemLine.FieldsName.Status,
                   ExpenseApportionmentStatus.FieldsName.ID,
                   ExpenseApportionmentStatus.FieldsName.Description);

            viewItemLine.FormatGrid<ExpenseApportionmentItemLine>(db, expAppStatus);
            viewItemLine.SetVisbleOnly(columnsView);
            // The measurement column is added after SetVisbleOnly has run with a list that does
            // not name it, and before the linked button is set on it, since that lookup by field
            // name needs the column to exist.
            AddMeasurementIdColumn(viewItemLine);
            lkButtonHelper.SetContract(viewItemLine, ExpenseApportionmentItemLine.FieldsName.ContractId);
            viewItemLine.Columns[ExpenseApportionmentItemLine.FieldsName.MeasurementId].SetLinkedButton(lnkMeasurementId_OnClick, false);
            viewItemLine.SetReadOnlyColumns(columnsReadOnly);
            viewItemLine.FormatNumericColumn(
                "n2",
                ExpenseApportionmentItemLine.FieldsName.TransferPercent,
                ExpenseApportionmentItemLine.FieldsName.TransferValue);
        }
        /// <summary>
        /// Adds a visible, non-editable measurement id column to the given view; it is public and
        /// static so other forms can reuse it.
        /// </summary>
        public static void AddMeasurementIdColumn(GridView view)
        {
            var column = new GridColumn()
            {
                FieldName = ExpenseApportionmentItemLine.FieldsName.MeasurementId,
                Caption = ExpenseApportionmentItemLine.FieldsDescription.MeasurementId,
                OptionsColumn = { AllowEdit = false },
                Visible = true
            };

            view.Columns.Add(column);
        }
        private void FormatControls(string companyDb, LinkedButtonHelper linkedHelper)
        {
            FormatCompany();
            FormatItem(companyDb);
            FillDateParamsDefault();
        }
        /// <summary>
        /// Binds the company id and name editors to a choose-from-list over the company source
        /// table, showing id, name and company database.
        /// </summary>
        private void FormatCompany()
        {
            var tableCompany = DBContractOne.CreateObject<CompanySource>();
            var query = new TableQuery(tableCompany, condition: false);

            var helperCompany = new ChooseFromListHelper(
                this.txtCompanyId,
                this.txtCompanyName,
                query,
                CompanySource.FieldsName.Id,
                CompanySource.FieldsName.CompanyName,
                "Empresas".i18n());

            helperCompany.VisbleColumns.Add(CompanySource.FieldsName.Id);
            helperCompany.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            helperCompany.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);
        }
        /// <summary>
        /// Binds the item code and name editors to a choose-from-list built from the item service's
        /// query for the given company database.
        /// </summary>
        private void FormatItem(string companyDb)
        {
            ChooseFromListHelper helperItem = new ChooseFromListHelper(
                    this.txtItemCode,
                    this.txtBtnItemName,
                    _itemServ.GeTableQueryItem(companyDb, false, true),
                    Item.FieldsName.ItemCode,
                    Item.FieldsName.ItemName,
                    titulo: "Procurando Itens".i18n());

            helperItem.VisbleColumns.Add(Item.FieldsName.ItemCode);
            helperItem.VisbleColumns.Add(Item.FieldsName.ItemName);
        }
        /// <summary>
        /// Default period is the current month, from its first day to its last.
        /// </summary>
        private void FillDateParamsDefault()
        {
            this.txtPeriodInitial.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            this.txtPeriodFinal.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
        }

        #endregion Format

        #region Actions
        /// <summary>
        /// Loads the measurement by key and opens it non-modally in view mode; load errors are
        /// shown through the program-wide error dialog.
        /// </summary>
        private void ShowMeasurement(int measurementId)
        {
            try
            {
                var measure = DBContractOne.GetByKey<ContractOne.DI.Measurements.Measurement>(measurementId, "Medição");
                var form = new MeasurementForm(measure, BoFormMode.fm_VIEW_MODE);
                form.Show();
            }
            catch (Exception ex)
            {
                Program.ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Keeps the focus inside the grid after a reload: when the handle equals RowCount it
        /// points one past the last row, so the row before it is focused (RowCount 5, handle 5
        /// gives 4).
        /// </summary>
        private void SetFocusedRowHandle(GridView view, int rowHandle)
        {
            if (0m.Equals(rowHandle)) return;

            view.FocusedRowHandle = view.RowCount.Equals(rowHandle) ?
                rowHandle = rowHandle - 1 :
                rowHandle;
        }
        private void CleanFilters()
        {
            // Only item code and name are cleared; the company filter keeps its value.
            this.txtItemCode.Text = this.txtBtnItemName.Text = string.Empty;
            FillDateParamsDefault();
        }
        /// <summary>
        /// Builds the query filter from the editors; the company text is converted to an int and
        /// the status is passed through unchanged.
        /// </summary>
        private ExpenseAppFilter GetFilters(ExpenseApportionmentStatusEnum status)
        {
            return new ExpenseAppFilter(
                this.txtCompanyId.Text.To<int>(),
                this.txtItemCode.Text,
                this.txtPeriodInitial.DateTime,
                this.txtPeriodFinal.DateTime,
                status);
        }
        /// <summary>
        /// Returns the focused apportionment or throws with a translated message, which the
        /// navigation handlers put on the status bar.
        /// </summary>
        private ExpenseApportionment GetSelectedExpApportionment()
        {
            var expApp = viewExpApp.GetSelected<ExpenseApportionment>();

            if (expApp == null)
                throw new Exception("Nenhuma linha selecionada.".i18n());

            return expApp;
        }

        /// <summary>
        /// Reloads the upper grid for one status, newest first by Id, then reloads the lower grid
        /// because the focused row may now be a different one.
        /// </summary>
        private void FillGridExpApportionment(ExpenseApportionmentStatusEnum status)
        {
            // Any checkbox selection is dropped before reloading.
            SetMultiSelectModeRowSelect();
            var filters = GetFilters(status);
            gridExpApp.DataSource = _expAppServ.GetExpenseApportionmentsBy(filters).OrderByDescending(c => c.Id);
            viewExpApp.BestFitColumns();

            FillGridAppItem();
        }
        /// <summary>
        /// Loads the focused apportionment's items and attaches each item's lines so the
        /// master-detail grid can expand them.
        /// </summary>
        private void FillGridAppItem()
        {
            var expApportionment = viewExpApp.GetSelected<ExpenseApportionment>();
            // The grid is cleared before the null check so no stale items stay visible when
            // nothing is focused.
            gridAppItem.DataSource = null;

            if (expApportionment is null) return;

            var items = _appItemServ.GetExpAppItems(expApportionment.Id);
            // Lines are fetched with one service call per item; an apportionment with 10 items
            // makes 10 line calls.
            foreach (var item in items)
            {
                var expAppLines = _itemLineServ.GetAppItemLines(item.Id);
                item.Lines = expAppLines;
            }

            gridAppItem.DataSource = items;
            viewAppItem.BestFitColumns();
        }

        #region Form
        /// <summary>
        /// Checks the add permission, opens the wizard non-modally and reloads the list when it
        /// closes with OK.
        /// </summary>
        private void AddExpApportionment()
        {
            Permission.HasPermission(Security.ExpenseApportionmentAdd, PermissionType.ptView);
            var form = new ExpenseApportionmentWizard();
            form.Show();
            form.FormClosed += Form_FormClosed;
        }
        /// <summary>
        /// Opens the focused apportionment in update mode; closing with OK reloads the list.
        /// </summary>
        private void EditExpApportionment()
        {
            Permission.HasPermission(Security.ExpenseApportionmentEdit, PermissionType.ptView);
            var expApp = GetSelectedExpApportionment();
            var form = new ExpenseApportionmentEditForm(expApp, BoFormMode.fm_UPDATE_MODE);
            form.Show();
            form.FormClosed += Form_FormClosed;
        }
        /// <summary>
        /// No FormClosed handler is attached here, so closing a view-only form leaves the list as
        /// it is.
        /// </summary>
        private void ViewExpApportionment()
        {
            var expApp = GetSelectedExpApportionment();
            var form = new ExpenseApportionmentEditForm(expApp, BoFormMode.fm_VIEW_MODE);
            form.Show();
        }
        /// <summary>
        /// Shared close handler for the wizard and the edit form; any other sender leaves form null
        /// and nothing happens.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                Obberel.UI.Form form = null;
                if (sender is ExpenseApportionmentWizard) form = sender as ExpenseApportionmentWizard;
                else if (sender is ExpenseApportionmentEditForm) form = sender as ExpenseApportionmentEditForm;

                // Only an OK result reloads, and the reload always shows Active apportionments,
                // whatever filter was used before.
                if (IsDisposed || form == null || !DialogResult.OK.Equals(form.DialogResult)) return;

                FillGridExpApportionment(ExpenseApportionmentStatusEnum.Active);

                SetFocusedRowHandle(viewExpApp, _rowHandle);
                _rowHandle = 0;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        #endregion Form

        #region Status
        /// <summary>
        /// First click, while the grid is in RowSelect mode, only warns, expands groups and turns
        /// on checkboxes; a later click closes the checked rows after confirmation.
        /// </summary>
        private void CloseExpApportionments()
        {
            Permission.HasPermission(Security.ExpenseApportionmentClose, PermissionType.ptView);

            if (GridMultiSelectMode.RowSelect.Equals(viewExpApp.OptionsSelection.MultiSelectMode))
            {
                var msg = "Deve haver pelos menos uma linha selecionada.".i18n();
                SetTextOnStatusBar(msg, BoMessageTime.lmXLong, BoStatusBarMessageType.smt_Warning);
                viewExpApp.ExpandAllGroups();
                SetMultiSelectModeCheckBoxRow();
            }
            else
            {
                var selecteds = viewExpApp.GetSelectedList<ExpenseApportionment>();

                // An empty checked list is reported as an error instead of calling the service.
                if (!selecteds.Any())
                    throw new Exception("Nenhuma linha selecionada.".i18n());

                if (FormHelper.UserConfirm(this, "Deseja encerrar os rateios de despesas selecionados?".i18n()))
                {
                    CursorHelper.SetCursor(this, Cursors.WaitCursor);
                    _expAppServ.Close(selecteds);

                    // After closing, the Active list is reloaded and single-row selection
                    // restored.
                    FillGridExpApportionment(ExpenseApportionmentStatusEnum.Active);
                    SetMultiSelectModeRowSelect();
                    ShowSucessfullMessage("Operação realizada com sucesso.");
                }
                else
                {
                    SetMultiSelectModeRowSelect();
                }
            }
        }
        /// <summary>
        /// Same two-click flow as closing; after reactivation the Closed list is shown, not the
        /// Active one.
        /// </summary>
        private void ReactiveExpAppotionments()
        {
            Permission.HasPermission(Security.ExpenseApportionmentReactive, PermissionType.ptView);

            if (GridMultiSelectMode.RowSelect.Equals(viewExpApp.OptionsSelection.MultiSelectMode))
            {
                var msg = "Deve haver pelos menos uma linha selecionada.".i18n();
                SetTextOnStatusBar(msg, BoMessageTime.lmXLong, BoStatusBarMessageType.smt_Warning);
                viewExpApp.ExpandAllGroups();
                SetMultiSelectModeCheckBoxRow();
            }
            else
            {
                var selecteds = viewExpApp.GetSelectedList<ExpenseApportionment>();

                if (!selecteds.Any())
                    throw new Exception("Nenhuma linha selecionada.".i18n());

                if (FormHelper.UserConfirm(this, "Deseja reativar os rateios de despesas selecionados?".i18n()))
                {
                    CursorHelper.SetCursor(this, Cursors.WaitCursor);
                    _expAppServ.Reactive(selecteds);

                    FillGridExpApportionment(ExpenseApportionmentStatusEnum.Closed);
                    SetMultiSelectModeRowSelect();
                    ShowSucessfullMessage("Operação realizada com sucesso.");
                }
                else
                {
                    SetMultiSelectModeRowSelect();
                }
            }
        }
        /// <summary>
        /// Same two-click flow as closing; after cancellation the Active list is reloaded.
        /// </summary>
        private void CancelExpAppotionments()
        {
            Permission.HasPermission(Security.ExpenseApportionmentCancel, PermissionType.ptView);

            if (GridMultiSelectMode.RowSelect.Equals(viewExpApp.OptionsSelection.MultiSelectMode))
            {
                var msg = "Deve haver pelos menos uma linha selecionada.".i18n();
                SetTextOnStatusBar(msg, BoMessageTime.lmXLong, BoStatusBarMessageType.smt_Warning);
                viewExpApp.ExpandAllGroups();
                SetMultiSelectModeCheckBoxRow();
            }
            else
            {
                var selecteds = viewExpApp.GetSelectedList<ExpenseApportionment>();

                if (!selecteds.Any())
                    throw new Exception("Nenhuma linha selecionada.".i18n());

                if (FormHelper.UserConfirm(this, "Deseja cancelar os rateios de despesas selecionados?".i18n()))
                {
                    CursorHelper.SetCursor(this, Cursors.WaitCursor);
                    _expAppServ.Cancel(selecteds);

                    FillGridExpApportionment(ExpenseApportionmentStatusEnum.Active);
                    SetMultiSelectModeRowSelect();
                    ShowSucessfullMessage("Operação realizada com sucesso.");
                }
                else
                {
                    // Declining the confirmation leaves the data unchanged and ends checkbox mode,
                    // so the next click starts the two-click flow again.
                    SetMultiSelectModeRowSelect();
                }
            }
        }
        #endregion Status

        #endregion Actions

        #region Help
        /// <summary>
        /// Checkbox-row mode is what status actions test for to know the user is on the second
        /// click.
        /// </summary>
        private void SetMultiSelectModeCheckBoxRow()
        {
            viewExpApp.OptionsSelection.MultiSelect = true;
            viewExpApp.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
        }
        /// <summary>
        /// Single-row mode is the normal browsing state and the first step of every status action.
        /// </summary>
        private void SetMultiSelectModeRowSelect()
        {
            viewExpApp.OptionsSelection.MultiSelect = false;
            viewExpApp.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
        }
        /// <summary>
        /// Builds the upper grid's context menu from both navigation groups, so its entries follow
        /// the navigation links.
        /// </summary>
        private void CreateContextMenus()
        {
            var navGroups = new List<DevExpress.XtraNavBar.NavBarGroup>
            {
                this.navBarGroupExpApp,
                this.navBarGroupExpAppAdm
            };

            var contextMenuHelper = new ContextMenuHelper();
            contextMenuHelper.CreateContextMenuByNavGroup(gridExpApp, viewExpApp, navGroups);
        }
        #endregion Help

        #region Desktop

        /// <summary>
        /// Closes the form with an OK result.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        #endregion Desktop

        #region Language

        /// <summary>
        /// Applies translated texts to the form, each navigation group and item, and the filter
        /// labels; it runs after the controls exist.
        /// </summary>
        private void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetCaption(navBarItemAll);
            LanguageExtensionUI.SetCaption(navBarItemActiveds);
            LanguageExtensionUI.SetCaption(navBarItemCloseds);
            LanguageExtensionUI.SetCaption(navBarItemProvisioneds);
            LanguageExtensionUI.SetCaption(navBarItemCanceleds);
            LanguageExtensionUI.SetCaption(navBarItemCleanFilters);
            LanguageExtensionUI.SetCaption(navBarGroupExpAppAdm);
            LanguageExtensionUI.SetCaption(navBarGroupExpApp);
            LanguageExtensionUI.SetCaption(navBarItemAddExpApp);
            LanguageExtensionUI.SetCaption(navBarItemViewExpApp);
            LanguageExtensionUI.SetCaption(navBarItemEditExpApp);
            LanguageExtensionUI.SetCaption(navBarItemReactiveExpApp);
            LanguageExtensionUI.SetCaption(navBarItemCloseExpApp);
            LanguageExtensionUI.SetCaption(navBarItemCancelExpApp);
            
            lblPeriod.SetText();
            lblEndDate.SetText();
            lblItem.SetText();
            lblCompany.SetText();
        }

        #endregion Language
    }
}
