/*
 * Lists condominium statements in a grouped grid. The grid is filtered by an undertaking picker, a
 * reference period and a status chosen from the side navigation bar. Navigation items open the
 * statement form, remove a row, start imports, or close and reactivate several rows at once.
 * Closing and reactivating take two clicks: the first switches the grid into checkbox selection,
 * and the second acts on the checked rows. Each refill rebuilds the filter from the current
 * controls, and after a child form closes the grid is reloaded with active statements. A row index
 * kept in _rowHandle lets the previously focused row be focused again after the reload.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.CondominiumStatements;
using ContractOne.DI.CondominiumStatements.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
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
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.CondominiumStatements
{
    public partial class CondominiumStatementListForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Service that supplies the grid's rows and carries out remove, close and reactivate;
        /// created once in the constructor and shared by every action.
        /// </summary>
        private ICondominiumStatementService _condominiumStatementServ;
        private List<CondominiumStatement> _condominiumStatements;

        /// <summary>
        /// Focused grid row captured by edit and remove so the same position can be focused again
        /// after the grid is refilled; set back to zero once it has been restored.
        /// </summary>
        private int _rowHandle;

        public CondominiumStatementListForm()
        {
            // The permission check for showing this list runs before any control is built.
            Permission.HasPermission(Security.CondominiumStatement, PermissionType.Show);

            InitializeComponent();
            // Runs right after the designer setup so the localized captions and culture-specific
            // date masks replace the designer's values before anything is shown.
            SetAllText();

            var db = new DBContractOne();
            var companyDb = Program.GetCompanyDb();

            _condominiumStatementServ = new CondominiumStatementService();
            _condominiumStatements = new List<CondominiumStatement>();

            // Columns, the status lookup and grouping must exist before the first data load, so
            // formatting comes before filling.
            FormatGridExtraCost(db, companyDb);
            FormatSaleReportControls();
            // The first load shows only active statements, using the default current-month period
            // set by FormatSaleReportControls.
            FillGridExtraCost(CondominiumStatementEnum.Active);

            CreateContextMenus();
            // Handlers are attached last, so none of them fires during the initial setup above.
            SetEvents();
        }

        #region Set Events
        /// <summary>
        /// Wires each navigation item to its action, and both groups to the group-change handler
        /// that resets the grid's selection mode.
        /// </summary>
        private void SetEvents()
        {
            navBarItemAll.LinkClicked += NavBarItemAll_LinkClicked;
            navBarItemActives.LinkClicked += NavBarItemActives_LinkClicked;
            navBarItemCloseds.LinkClicked += NavBarItemCloseds_LinkClicked;
            navBarItemCleanFilters.LinkClicked += NavBarItemCleanFilters_LinkClicked;
            navBarItemExpandAll.LinkClicked += NavBarItemExpandAll_LinkClicked;
            navBarItemCollapseAll.LinkClicked += NavBarItemCollapseAll_LinkClicked;
            navBarItemAdd.LinkClicked += NavBarItemAdd_LinkClicked;
            navBarItemView.LinkClicked += NavBarItemView_LinkClicked;
            navBarItemEdit.LinkClicked += NavBarItemEdit_LinkClicked;
            navBarItemRemove.LinkClicked += NavBarItemRemove_LinkClicked;
            navBarItemImportSheet.LinkClicked += NavBarItemImportSheet_LinkClicked;
            navBarItemClose.LinkClicked += NavBarItemClose_LinkClicked;
            navBarItemReactivate.LinkClicked += NavBarItemReactivate_LinkClicked;
            navBarItemImportFormattedQuery.LinkClicked += NavBarItemImportFormattedQuery_LinkClicked;

            navBarGroupExtraCost.ItemChanged += NavBarGroup_ItemChanged;
            navBarGroupExtraCostAdm.ItemChanged += NavBarGroup_ItemChanged;
        }

        /// <summary>
        /// Switching to the query group puts the grid back into single-row selection, which drops a
        /// close or reactivate that is waiting for its second click.
        /// </summary>
        private void NavBarGroup_ItemChanged(object sender, EventArgs e)
        {
            try
            {
                // The event can arrive while the form is being torn down; touching the grid then
                // would fail, so the handler just returns.
                if (this.IsDisposed)
                    return;

                if (navBarControlSaleReport.ActiveGroup.Equals(navBarGroupExtraCost)) 
                    SetMultiSelectModeRowSelect();
            }
            catch (Exception ex)
            {
                base.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Only resets the filter controls; the grid keeps its rows until a status item is clicked
        /// again.
        /// </summary>
        private void NavBarItemCleanFilters_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                CleanFilters();
            }
            catch (Exception ex)
            {
                base.SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemExpandAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                // Acts on the undertaking groups created by FormatGridExtraCost.
                viewCost.ExpandAllGroups();
            }
            catch (Exception ex)
            {
                base.SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemCollapseAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                viewCost.CollapseAllGroups();
            }
            catch (Exception ex)
            {
                base.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Each action below first returns the grid to single-row selection, so a pending checkbox
        /// selection from close or reactivate is abandoned and the focused row is what counts.
        /// </summary>
        private void NavBarItemAdd_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                SetMultiSelectModeRowSelect();
                AddExtraCost();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemView_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                SetMultiSelectModeRowSelect();
                ViewExtraCost();
            }
            catch (Exception ex)
            {
                base.SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemEdit_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                SetMultiSelectModeRowSelect();
                EditExtraCost();
            }
            catch (Exception ex)
            {
                base.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// The outer finally restores the cursor that RemoveExtraCost sets to waiting, even when
        /// the removal throws or the user cancels.
        /// </summary>
        private void NavBarItemRemove_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                try
                {
                    SetMultiSelectModeRowSelect();
                    RemoveExtraCost();
                }
                catch (Exception ex)
                {
                    base.SetTextOnStatusBar(ex.Message);
                }
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void NavBarItemImportSheet_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                SetMultiSelectModeRowSelect();
                ControlImportationSheet();
            }
            catch (Exception ex)
            {
                base.SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemImportFormattedQuery_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                SetMultiSelectModeRowSelect();
                ControlImportationFormattedQuery();
            }
            catch (Exception ex)
            {
                base.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Errors here are shown in a message box rather than on the status bar, and the finally
        /// restores the wait cursor set inside ReactiveExtraCosts.
        /// </summary>
        private void NavBarItemReactivate_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                try
                {
                    ReactiveExtraCosts();
                }
                catch (Exception ex)
                {
                    base.ShowMessageError(ex);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same pattern as reactivate: errors go to a message box and the cursor is always reset.
        /// </summary>
        private void NavBarItemClose_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                try
                {
                    CloseExtraCosts();
                }
                catch (Exception ex)
                {
                    base.ShowMessageError(ex);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }


        private void NavBarItemAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                // Passes the None status for the "all" item; the same undertaking and period
                // filters still apply.
                FillGridExtraCost(CondominiumStatementEnum.None);
            }
            catch (Exception ex)
            {
                base.SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemActives_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillGridExtraCost(CondominiumStatementEnum.Active);
            }
            catch (Exception ex)
            {
                base.SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemCloseds_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillGridExtraCost(CondominiumStatementEnum.Closed);
            }
            catch (Exception ex)
            {
                base.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Shared close handler for statement forms opened by add and edit; it refreshes the grid
        /// only when that form closed with an OK result.
        /// </summary>
        private void Form_FormClosed(
            object sender, FormClosedEventArgs e)
        {
            try
            {
                var form = sender as CondominiumStatementForm;

                // Closes from any other kind of sender, or arriving after this list was disposed,
                // are ignored.
                if (this.IsDisposed || form == null) return;
                if (!DialogResult.OK.Equals(form.DialogResult)) return;

                // The reload always shows active statements, whichever status was on screen before
                // the child form opened.
                FillGridExtraCost(CondominiumStatementEnum.Active);
                // Example: after an edit with _rowHandle 3, row 3 is focused again and the field
                // then returns to zero.
                SetFocusedRowHandle(viewCost, _rowHandle);
                _rowHandle = default(int);

            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }
        #endregion

        /// <summary>
        /// Sets up the grid's columns from the statement entity, with Status displayed through a
        /// lookup that maps the domain table's ID to its Description.
        /// </summary>
        private void FormatGridExtraCost(DBContractOne db, string companyDb)
        {
            var paramsAccountCode = GridViewExtensionAdapter
                .CreateFormatGridParam<CondominiumStatementStatus>(db,
                CondominiumStatement.FieldsName.Status, TableAdapterDomain<CondominiumStatementEnum>.FieldsName.ID,
                new[] { TableAdapterDomain<CondominiumStatementEnum>.FieldsName.Description });

            viewCost.FormatGrid<CondominiumStatement>(db, paramsAccountCode);

            var visbleColumns = new List<string>
            {
                CondominiumStatement.FieldsName.IdentificationCode,
                CondominiumStatement.FieldsName.UndertakingId,
                CondominiumStatement.FieldsName.Description,
                CondominiumStatement.FieldsName.RecordType,
                CondominiumStatement.FieldsName.ReferenceDateInitial,
                CondominiumStatement.FieldsName.ReferenceDateFinal,
                CondominiumStatement.FieldsName.DocValue,
                CondominiumStatement.FieldsName.Status
            };

            // Only these eight fields stay visible; the entity's other fields remain hidden.
            viewCost.SetVisbleOnly(visbleColumns);
            // Grouping by undertaking is what the expand and collapse items operate on, and it is
            // why close and reactivate expand all groups before asking for checkboxes.
            viewCost.Columns[CondominiumStatement.FieldsName.UndertakingId].Group();
            viewCost.CreateMenuExportLocalized();
            viewCost.BestFitColumns();
        }

        /// <summary>
        /// Prepares the filter area: the undertaking picker and the default reference period.
        /// </summary>
        private void FormatSaleReportControls()
        {
            var cmdHelp = new LinkedButtonHelper();

            FormatUndertaking();
            FillDateParamsDefault();
        }

        private void FormatUndertaking()
        {

            // The picker's query is limited to undertakings whose status is Available.
            var undertakingTable = DBContractOne.CreateObject<Undertaking>();
            var getListQuery = new TableQuery(undertakingTable, hasAliasList: false);

            getListQuery.Where.Add(new QueryParam(undertakingTable.Collumns[Undertaking.FieldsName.Status], UndertakingStatusEnum.Available));

            // Links the numeric id box and the name box to one choose-from-list, which shows the
            // columns added below.
            var lueUndertaking = new ChooseFromListHelper(txtUndertaking, txtUndertakingName, getListQuery,
                Undertaking.FieldsName.Id, Undertaking.FieldsName.Name, LanguageExtension.i18n("Empreendimentos"));

            lueUndertaking.VisbleColumns.Add(Undertaking.FieldsName.Id);
            lueUndertaking.VisbleColumns.Add(Undertaking.FieldsName.Code);
            lueUndertaking.VisbleColumns.Add(Undertaking.FieldsName.Name);
            lueUndertaking.VisbleColumns.Add(Undertaking.FieldsName.Status);
            lueUndertaking.VisbleColumns.Add(Undertaking.FieldsName.Country);
            lueUndertaking.VisbleColumns.Add(Undertaking.FieldsName.State);
            lueUndertaking.VisbleColumns.Add(Undertaking.FieldsName.County);
        }

        /// <summary>
        /// Sets the default period to the whole current month, from its first day to its last.
        /// </summary>
        private void FillDateParamsDefault()
        {
            txtStartDate.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            txtEndDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
        }

        /// <summary>
        /// Puts focus back on a saved row index, adjusting for a grid that now has one row fewer.
        /// </summary>
        private void SetFocusedRowHandle(GridView view, int rowHandle)
        {
            // Zero is also the reset value of _rowHandle, so a saved index of 0 leaves focus
            // wherever the refill put it.
            if (decimal.Zero.Equals((decimal)rowHandle)) return;

            // If the saved index equals RowCount, it points one past the end. Example: the last of
            // 5 rows (index 4) was removed, RowCount is now 4, so index 3 is focused instead.
            view.FocusedRowHandle = view.RowCount.Equals(rowHandle) ? rowHandle -= 1 : rowHandle;
        }

        private void CleanFilters()
        {
            txtUndertaking.Text = string.Empty;
            txtUndertakingName.Text = string.Empty;

            FillDateParamsDefault();
        }

        /// <summary>
        /// Builds the service filter from the current controls each time it is called, so every
        /// refill uses whatever the user has typed.
        /// </summary>
        private CondominiumStatementFilter GetFilters(CondominiumStatementEnum status)
        {
            // An empty undertaking box gives a null EditValue, which becomes an id of 0 here.
            var undertakingId = txtUndertaking.EditValue?.To<int>() ?? default;

            return new CondominiumStatementFilter(undertakingId, txtStartDate.DateTime, txtEndDate.DateTime, status);
        }

        /// <summary>
        /// Throws with a localized message when no row is selected; each caller's handler shows
        /// that message to the user.
        /// </summary>
        private CondominiumStatement GetSelectedExtraCost()
        {
            var selectedExtraCost = viewCost.GetSelected<CondominiumStatement>();

            if (selectedExtraCost == null)
                throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada."));

            return selectedExtraCost;
        }

        /// <summary>
        /// Every refill first resets the grid to single-row selection, so reloading also ends any
        /// pending checkbox selection.
        /// </summary>
        private void FillGridExtraCost(CondominiumStatementEnum status)
        {
            SetMultiSelectModeRowSelect();
            var filter = GetFilters(status);

            gridCost.DataSource = _condominiumStatementServ.GetCondominiumStatements(filter);

            viewCost.BestFitColumns();
        }
        
        /// <summary>
        /// The statement form opens modeless; the FormClosed hook added after Show still runs,
        /// because closing happens later on the UI thread.
        /// </summary>
        private void AddExtraCost()
        {
            Permission.HasPermission(Security.CondominiumStatementAdd, PermissionType.Show);

            CondominiumStatementForm form = new CondominiumStatementForm();
            form.Show();

            form.FormClosed += Form_FormClosed;
        }

        /// <summary>
        /// The focused row is saved before the form opens so Form_FormClosed can focus it again
        /// after the refresh.
        /// </summary>
        private void EditExtraCost()
        {
            Permission.HasPermission(Security.CondominiumStatementEdit, PermissionType.Show);

            _rowHandle = viewCost.FocusedRowHandle;
            var updateLine = GetSelectedExtraCost();
            // Active statements open in edit mode; any other status opens read-only in view mode.
            var formMode = updateLine.IsActive()? Obberel.UI.BoFormMode.EditMode : Obberel.UI.BoFormMode.ViewMode;

            var form = new CondominiumStatementForm(new List<CondominiumStatement> { updateLine }, formMode);
            form.Show();

            form.FormClosed += Form_FormClosed;
        }

        /// <summary>
        /// Asks for confirmation first, then removes the selected statement through the service,
        /// reloads active rows and restores focus near the removed row.
        /// </summary>
        private void RemoveExtraCost()
        {
            Permission.HasPermission(Security.CondominiumStatementDelete, PermissionType.Show);

            // Returning here leaves the cursor unchanged, and the caller's finally resets it
            // anyway.
            if (!FormHelper.UserConfirm(this, LanguageExtension.i18n("Deseja remover o registro selecionado?"))) return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            _rowHandle = viewCost.FocusedRowHandle;
            var extraCostLine = GetSelectedExtraCost();

            _condominiumStatementServ.Remove(extraCostLine);

            FillGridExtraCost(CondominiumStatementEnum.Active);
            SetFocusedRowHandle(viewCost, _rowHandle);
            _rowHandle = default(int);
            base.ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        /// <summary>
        /// Opens the import wizard modeless; whenever it closes, for any reason, the grid is
        /// reloaded with active rows.
        /// </summary>
        private void ControlImportationSheet()
        {
            Permission.HasPermission(Security.CondominiumStatementImport, PermissionType.Show);

            CondominiumStatementWizard form = new CondominiumStatementWizard();
            form.Show();

            form.FormClosed += (s, e) =>
            {
                FillGridExtraCost(CondominiumStatementEnum.Active);
                // Uses _rowHandle as it stands when the wizard closes; when it is zero, no row is
                // refocused.
                SetFocusedRowHandle(viewCost, _rowHandle);
                _rowHandle = default(int);
            };
        }

        /// <summary>
        /// Same refresh-on-close pattern as the sheet import, for the formatted-query list form.
        /// </summary>
        private void ControlImportationFormattedQuery()
        {
            Permission.HasPermission(Security.CondominiumStatementImport, PermissionType.Show);

            FormattedQueryListForm form = new FormattedQueryListForm();
            form.Show();

            form.FormClosed += (s, e) =>
            {
                FillGridExtraCost(CondominiumStatementEnum.Active);
                SetFocusedRowHandle(viewCost, _rowHandle);
                _rowHandle = default(int);
            };
        }

        /// <summary>
        /// Opens the selected statement read-only; no close handler is attached, so the grid is not
        /// refreshed afterwards.
        /// </summary>
        private void ViewExtraCost()
        {
            var exclusiveLine = GetSelectedExtraCost();
            var form = new CondominiumStatementForm(new List<CondominiumStatement> { exclusiveLine }, Obberel.UI.BoFormMode.ViewMode);

            form.Show();
        }

        /// <summary>
        /// Works in two steps, switching on the grid's current selection mode: the first click arms
        /// checkbox selection, and the second reactivates the checked rows.
        /// </summary>
        private void ReactiveExtraCosts()
        {
            Permission.HasPermission(Security.CondominiumStatementReactive, PermissionType.Show);

            if (GridMultiSelectMode.RowSelect.Equals(viewCost.OptionsSelection.MultiSelectMode))
            {
                var message = LanguageExtension
                    .i18n("Selecione as linhas que deseja reativar e clique novamente em \"Reativar\".");

                base.SetTextOnStatusBar(message, Obberel.UI.BoMessageTime.FiveSeconds, Obberel.UI.BoStatusBarMessageType.Message);
                // Groups are expanded so that rows inside collapsed undertaking groups can be
                // checked.
                viewCost.ExpandAllGroups();
                SetMultiSelectModeCheckBoxRow();
            }
            else
            {
                var items = viewCost.GetSelectedList<CondominiumStatement>();

                // With nothing checked, the exception leaves the grid in checkbox mode, so the
                // user can check rows and click again.
                if (!items.Any())
                    throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada."));

                // Cancelling the confirmation goes back to single-row selection, so the next click
                // starts over at the first step.
                if (!FormHelper.UserConfirm(this, LanguageExtension.i18n("Deseja reativar os registros selecionados?")))
                {
                    SetMultiSelectModeRowSelect();
                    return;
                }

                this.Cursor = Cursors.WaitCursor;

                _condominiumStatementServ.Reactivate(items);

                // Reloads closed statements, the view the reactivated rows came from.
                FillGridExtraCost(CondominiumStatementEnum.Closed);
                SetMultiSelectModeRowSelect();
                base.ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            }
        }

        /// <summary>
        /// Same two-step pattern as reactivation, calling the service's Close on the checked rows
        /// and then reloading active statements.
        /// </summary>
        private void CloseExtraCosts()
        {
            Permission.HasPermission(Security.CondominiumStatementClose, PermissionType.Show);

            if (GridMultiSelectMode.RowSelect.Equals(viewCost.OptionsSelection.MultiSelectMode))
            {
                var message = LanguageExtension
                    .i18n("Selecione as linhas que deseja encerrar e clique novamente em \"Encerrar\".");

                base.SetTextOnStatusBar(message, Obberel.UI.BoMessageTime.FiveSeconds, Obberel.UI.BoStatusBarMessageType.Message);
                viewCost.ExpandAllGroups();
                SetMultiSelectModeCheckBoxRow();
            }
            else
            {
                var items = viewCost.GetSelectedList<CondominiumStatement>();

                if (!items.Any())
                    throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada."));

                if (!FormHelper.UserConfirm(this, LanguageExtension.i18n("Deseja encerrar os registros selecionados?")))
                {
                    SetMultiSelectModeRowSelect();
                    return;
                }

                this.Cursor = Cursors.WaitCursor;

                _condominiumStatementServ.Close(items);

                FillGridExtraCost(CondominiumStatementEnum.Active);
                SetMultiSelectModeRowSelect();
                base.ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            }
        }

        /// <summary>
        /// Checkbox row selection with multi-select is the state that tells close and reactivate a
        /// second click is expected.
        /// </summary>
        private void SetMultiSelectModeCheckBoxRow()
        {
            viewCost.OptionsSelection.MultiSelect = true;
            viewCost.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
        }

        /// <summary>
        /// Single-row selection is the normal state; close and reactivate read it as "first click
        /// not yet made".
        /// </summary>
        private void SetMultiSelectModeRowSelect()
        {
            viewCost.OptionsSelection.MultiSelect = false;
            viewCost.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
        }

        /// <summary>
        /// Passes both navigation groups so the helper can build the grid's context menu from them.
        /// </summary>
        private void CreateContextMenus()
        {
            var menusGroup = new List<DevExpress.XtraNavBar.NavBarGroup>() { navBarGroupExtraCost, navBarGroupExtraCostAdm };

            var contextMenu = new ContextMenuHelper();

            contextMenu.CreateContextMenuByNavGroup(gridCost, viewCost, menusGroup);
        }
        
        /// <summary>
        /// Closes the list with an OK dialog result.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Localizes the form, its labels, the navigation items and the group captions through the
        /// SetText and SetCaption extensions.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            cmdOK.SetText();
            lblEndDate.SetText();
            staticText1.SetText();
            staticText2.SetText();
            navBarItemImportFormattedQuerySheet.SetCaption();
            navBarItemImportFormattedQuery.SetCaption();
            navBarItemImportSheet.SetCaption();
            navBarItemClose.SetCaption();
            navBarItemReactivate.SetCaption();
            navBarItemRemove.SetCaption();
            navBarItemEdit.SetCaption();
            navBarItemView.SetCaption();
            navBarItemAdd.SetCaption();
            navBarGroupExtraCostAdm.SetCaption();
            navBarItemCollapseAll.SetCaption();
            navBarItemExpandAll.SetCaption();
            navBarItemCleanFilters.SetCaption();
            navBarItemCloseds.SetCaption();
            navBarItemActives.SetCaption();
            navBarItemAll.SetCaption();
            navBarGroupExtraCost.SetCaption();

            // The current culture's name selects the date format, so both date editors take a
            // culture-specific mask in place of the designer's day/month/year pattern.
            string name = System.Globalization.CultureInfo.CurrentCulture.Name;
            // The mask is written both through MaskSettings and through Mask.EditMask, for each of
            // the two date editors.
            txtStartDate.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(name));
            this.txtStartDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(name);
            this.txtEndDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(name);
            this.txtEndDate.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(name));
        }
    }
}
