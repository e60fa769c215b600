/*
 * A Windows Forms dialog for adding or editing one product expense, which is an item plus a list
 * of periods, each period holding contract lines with quantities. Both constructors load or create
 * the expense and then run Initialize, which builds the grid wrappers, binds the item controls,
 * fills the grids and subscribes to events, in that order. Grid and editor events change the
 * expense's in-memory period and line lists and raise modify states up from line to period to
 * expense. Removing a saved row marks it for deletion instead of dropping it. The OK button hands
 * the whole expense to IProductExpenseService for Add or Update, chosen by the form mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings.Products.ProductExpenses;
using ContractOne.DI.Contracts;
using ContractOne.DI.Undertakings.Products.ProductExpenses.Services;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using Obberel.DI.B1;
using Obberel.DI.B1.UserPermissions;

namespace ContractOne.UI.Undertakings.Products.ProductExpenses
{
    public partial class ProductExpenseForm : Obberel.UI.Form
    {
        #region ATTRIBUTES

        /// <summary>
        /// Maps expense field names to the controls that show them; the same map is used to fill
        /// the controls, read them back, enable or disable them, and hook their change events.
        /// </summary>
        private readonly Dictionary<string, Control> _binds = new();
        /// <summary>
        /// Wraps viewPeriod and holds the period rows shown in it; FillGridPeriod replaces its
        /// Lines with the expense's periods that are not marked for deletion.
        /// </summary>
        private GridViewEditable<ProductExpensePeriod> _gridEditPeriod;
        /// <summary>
        /// Wraps viewPeriodLine and holds the lines of whichever period is focused; it is refilled
        /// each time the focused period changes.
        /// </summary>
        private GridViewEditable<ProductExpensePeriodLine> _gridEditLine;
        private BoFormMode _formMode;
        private IProductExpenseService _expenseService;
        /// <summary>
        /// The expense being edited. Periods and lines removed after being saved stay in its
        /// collections with tsDelete state, so the service receives them on Update.
        /// </summary>
        private ProductExpense _expense;

        #endregion ATTRIBUTES

        #region CONSTRUCTORS
        public ProductExpenseForm()
        {
            // Only this add-mode constructor makes this permission call, and it makes it before
            // any control exists.
            Permission.HasPermission(Security.ProductExpense, PermissionType.Add);
            InitializeComponent();
            _formMode = BoFormMode.fm_ADD_MODE;
            // Add mode starts from a new object, so both grids begin empty.
            _expense = DBContractOne.CreateObject<ProductExpense>();
            Initialize();
        }

        public ProductExpenseForm(ProductExpense expense, BoFormMode boFormMode)
        {
            InitializeComponent();
            _formMode = boFormMode;
            // Edit mode reloads the expense by Id rather than using the passed instance. Periods
            // are filled first and then each period's lines, so both grids have data when
            // Initialize fills them.
            _expense = DBContractOne.GetByKey<ProductExpense>(expense.Id, "despesa");
            _expense.FillPeriods(false);
            _expense.Periods.ForEach(c => c.FillLines());
            Initialize();
        }
        #endregion CONSTRUCTORS

        #region INIT
        /// <summary>
        /// Order matters: the grid wrappers are created in FormatGrids before SignEvents subscribes
        /// to their events and before FillControls and SetFormReadOnly use them, and _binds is
        /// populated in SetBinds before it is filled or hooked.
        /// </summary>
        private void Initialize()
        {
            var db = new DBContractOne();
            _expenseService = new ProductExpenseService();
            // Runs before the format steps, some of which call FormHelper.IsFormReadOnly.
            UpdateFormMode(cmdOk, _formMode);
            FormatGrids(db);
            FormatItem();
            SetBinds();
            FillControls();
            SignEvents();
            SetFormReadOnly();
            SetAllText();
        }

        private void SetFormReadOnly()
        {
            // A read-only form disables the bound controls and makes both grids and all their
            // columns read-only. Otherwise the item controls are enabled only when the expense
            // itself reports CanEditOrRemove, and the grids keep their per-row checks.
            if (FormHelper.IsFormReadOnly(this))
            {
                _binds.SetEnabled(false);
                _gridEditPeriod.ReadOnly = true;
                _gridEditLine.ReadOnly = true;
                GridViewFormatHelper.SetReadOnlyColumns(viewPeriod, true);
                GridViewFormatHelper.SetReadOnlyColumns(viewPeriodLine, true);
            }
            else
                _binds.SetEnabled(_expense.CanEditOrRemove());
        }

        private void SetBinds()
        {
            _binds.Add(ProductExpense.FieldsName.ItemCode, txtItemCode);
            _binds.Add(ProductExpense.FieldsName.ItemName, txtBtnItemName);
        }
        #endregion INIT

        #region EVENTS
        private void SignEvents()
        {
            // Any edit to a bound item control marks the whole expense as modified, so the change
            // is sent on save.
            _binds.OnChangeValue((s, e) => { _expense.SetModifyState(); });
            _gridEditPeriod.OnAddList += _gridEditPeriod_OnAddList;
            _gridEditPeriod.OnRemoveList += _gridEditPeriod_OnRemoveList;
            viewPeriod.CellValueChanged += ViewPeriod_CellValueChanged;
            viewPeriod.ShowingEditor += ViewPeriod_ShowingEditor;
            viewPeriod.FocusedRowChanged += ViewPeriod_FocusedRowChanged;
            _gridEditLine.OnAddList += _gridEditLine_OnAddList;
            _gridEditLine.OnRemoveList += _gridEditLine_OnRemoveList;
            viewPeriodLine.CellValueChanged += ViewPeriodLine_CellValueChanged;
            viewPeriodLine.ValidatingEditor += ViewPeriodLine_ValidatingEditor;
            viewPeriodLine.ShowingEditor += ViewPeriodLine_ShowingEditor;

        }

        /// <summary>
        /// The wrapper has already created the new period row; OnAddPeriod links it to the expense.
        /// If that throws, setting Cancel stops the add and the message goes to the status bar.
        /// </summary>
        private void _gridEditPeriod_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                OnAddPeriod();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Cancelling here keeps a row on screen that OnRemovePeriod refused to remove, for example
        /// a period with invoiced lines.
        /// </summary>
        private void _gridEditPeriod_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                OnRemovePeriod();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        private void ViewPeriod_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                OnChangePeriod();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }
        /// <summary>
        /// Blocks editing of a period's cells when the period reports it cannot be edited or
        /// removed. With no selected period the editor opens normally.
        /// </summary>
        private void ViewPeriod_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                var period = viewPeriod.GetSelected<ProductExpensePeriod>();
                if (period == null)
                    return;

                e.Cancel = !period.CanEditOrRemove();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }
        /// <summary>
        /// Switching periods reloads the line grid with the lines of the newly focused period.
        /// </summary>
        private void ViewPeriod_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                FillGridPeriodLine();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Same pattern as the period grid: the new line is linked to the focused period, and an
        /// exception cancels the add.
        /// </summary>
        private void _gridEditLine_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                OnAddPeriodLine();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        private void _gridEditLine_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                OnRemovePeriodLine();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }
        private void ViewPeriodLine_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                OnChangePeriodLine();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Runs ValidIfEditLine when a line cell editor is validated; an exception turns into an
        /// invalid editor whose error text is the exception message.
        /// </summary>
        private void ViewPeriodLine_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                ValidIfEditLine();
            }
            catch (Exception ex)
            {
                e.Valid = false;
                e.ErrorText = ex.Message;
            }
        }

        private void ViewPeriodLine_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                var line = viewPeriodLine.GetSelected<ProductExpensePeriodLine>();
                if (line == null)
                    return;

                // Only the contract alternate number and quantity columns are locked for a
                // provisioned line; other editable columns are not checked here.
                if (ProductExpensePeriodLine.FieldsName.ContractAlternateNumber.Equals(viewPeriodLine.FocusedColumn.FieldName) ||
                    ProductExpensePeriodLine.FieldsName.Quantity.Equals(viewPeriodLine.FocusedColumn.FieldName))
                    e.Cancel = line.IsProvisioned;
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }
        #endregion EVENTS

        #region FORMAT_GRID
        private void FormatGrids(DBContractOne db)
        {
            var buttonHelper = new LinkedButtonHelper();
            FormatGridExpensePeriod(db);
            FormatGridPeriodLine(db, buttonHelper);
        }
        private void FormatGridExpensePeriod(DBContractOne db)
        {
            var visibleColums = new List<string>()
            {
                ProductExpensePeriod.FieldsName.PeriodInitial,
                ProductExpensePeriod.FieldsName.PeriodFinal,
                ProductExpensePeriod.FieldsName.Status
            };

            var editabelColumns = new List<string>()
            {
                ProductExpensePeriod.FieldsName.PeriodInitial,
                ProductExpensePeriod.FieldsName.PeriodFinal
            };

            // The status column shows descriptions looked up by ID from
            // ProductExpensePeriodStatus. The field name passed is the line's Status constant.
            var param = viewPeriod.CreateFormatGridParam<ProductExpensePeriodStatus>(db, ProductExpensePeriodLine.FieldsName.Status,
            TableAdapterDomain<ProductExpensePeriodStatusEnum>.FieldsName.ID, TableAdapterDomain<ProductExpensePeriodStatusEnum>.FieldsName.Description);

            _gridEditPeriod = new GridViewEditable<ProductExpensePeriod>(viewPeriod, new List<ProductExpensePeriod>(), param);
            // Period start and end can be edited, and Status is shown but not editable.
            viewPeriod.SetVisbleOnly(visibleColums);
            viewPeriod.SetEditableOnly(editabelColumns);
        }

        private void FormatGridPeriodLine(DBContractOne db, LinkedButtonHelper buttonHelper)
        {
            var colunmParam = viewPeriodLine.CreateFormatGridParam<ProductExpensePeriodStatus>(db, ProductExpensePeriodLine.FieldsName.Status,
            TableAdapterDomain<ProductExpensePeriodStatusEnum>.FieldsName.ID, TableAdapterDomain<ProductExpensePeriodStatusEnum>.FieldsName.Description);

            _gridEditLine = new GridViewEditable<ProductExpensePeriodLine>(viewPeriodLine, new List<ProductExpensePeriodLine>(), colunmParam);
            // Five columns are shown but only contract, alternate number and quantity are
            // editable; MeasurementId is also forced read-only below, and Status is display only.
            viewPeriodLine.SetVisbleOnly(GetVisibleColumnsLine());
            viewPeriodLine.SetEditableOnly(GetEditableColumnsLine());
            buttonHelper.SetContract(viewPeriodLine, ProductExpensePeriodLine.FieldsName.ContractId);
            buttonHelper.SetMeasurement(viewPeriodLine, ProductExpensePeriodLine.FieldsName.MeasurementId);
            // Quantity is shown with the "n5" format, so a value of 2.5 is displayed as 2.50000 in
            // the current culture's number format.
            GridViewFormatHelper.FormatNumericColumn(viewPeriodLine, "n5", ProductExpensePeriodLine.FieldsName.Quantity);
            GridViewFormatHelper.SetReadOnlyColumns(viewPeriodLine, new List<string>() { ProductExpensePeriodLine.FieldsName.MeasurementId }, true);
            FormatChoosePeriodLineContract();
        }

        private List<string> GetVisibleColumnsLine()
        {
            return new List<string>()
            {
                ProductExpensePeriodLine.FieldsName.ContractId,
                ProductExpensePeriodLine.FieldsName.ContractAlternateNumber,
                ProductExpensePeriodLine.FieldsName.Quantity,
                ProductExpensePeriodLine.FieldsName.Status,
                ProductExpensePeriodLine.FieldsName.MeasurementId,
            };
        }

        private List<string> GetEditableColumnsLine()
        {
            return new List<string>()
            {
                ProductExpensePeriodLine.FieldsName.ContractId,
                ProductExpensePeriodLine.FieldsName.ContractAlternateNumber,
                ProductExpensePeriodLine.FieldsName.Quantity
            };

        }

        /// <summary>
        /// In a read-only form no contract chooser is attached. Otherwise the chooser is bound to
        /// the ContractId and ContractAlternateNumber columns, lists Id, alternate number, card
        /// code and card name, and searches only active contracts.
        /// </summary>
        private void FormatChoosePeriodLineContract()
        {
            if (FormHelper.IsFormReadOnly(this))
                return;

            var query = GetContractQuery();
            var helper = new ChooseFromListHelper(viewPeriodLine.Columns[ProductExpensePeriodLine.FieldsName.ContractId],
                viewPeriodLine.Columns[ProductExpensePeriodLine.FieldsName.ContractAlternateNumber], query,
            Contract.FieldsName.Id, Contract.FieldsName.AlternateNumber, "Contratos".i18n());

            helper.VisbleColumns.Add(Contract.FieldsName.Id);
            helper.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
            helper.VisbleColumns.Add(Contract.FieldsName.CardCode);
            helper.VisbleColumns.Add(Contract.FieldsName.CardName);
            helper.BeforeTryGetRecord += Choose_BeforeTryGetRecord;
            helper.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }

        /// <summary>
        /// Runs the line edit rules before a contract is looked up; a failure cancels the lookup
        /// and shows the reason on the status bar.
        /// </summary>
        private void Choose_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                ValidIfEditLine();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Writes the chosen contract's Id and alternate number into the focused line. An unchanged
        /// line is marked modified via OnChangePeriodLine. A line not yet in the grid list is first
        /// linked to the focused period and then added to the grid list, so the period and the grid
        /// both hold it.
        /// </summary>
        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var line = viewPeriodLine.GetSelected<ProductExpensePeriodLine>();
                if (line == null)
                    return;

                line.ContractId = e.Record[Contract.FieldsName.Id].To<int>();
                line.ContractAlternateNumber = e.Record[Contract.FieldsName.AlternateNumber].To<string>();

                if (line.StateRecord.Equals(eState.tsNoChange))
                    OnChangePeriodLine();

                if (!_gridEditLine.Lines.Contains(line))
                {
                    OnAddPeriodLine();
                    _gridEditLine.Lines.Add(line);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Builds a contract query filtered to ContractStatusEnum.Active, used as the source of the
        /// line contract chooser.
        /// </summary>
        private TableQuery GetContractQuery()
        {
            var contract = DBContractOne.CreateObject<Contract>();
            var query = new TableQuery(contract, false);
            query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId],
                ContractStatusEnum.Active));

            return query;
        }

        /// <summary>
        /// Builds an item query limited to items whose validFor field equals the yes value, using
        /// the company database connection.
        /// </summary>
        private TableQuery GetItemQuery()
        {
            var item = new Obberel.DI.B1.Itens.Item(Program.GetCompanyDb());
            var query = new TableQuery(item, false);
            query.Where.Add(new QueryParam(item.Collumns[Obberel.DI.B1.Itens.Item.FieldsName.validFor], Obberel.DI.B1.YesNoClass.ToYesNoString(eYesNo.yes)));
            return query;
        }

        /// <summary>
        /// Connects the item code box and the item name button box to one item chooser listing code
        /// and name.
        /// </summary>
        private void FormatItem()
        {
            var query = GetItemQuery();
            var helper = new ChooseFromListHelper(txtItemCode, txtBtnItemName, query,
            Obberel.DI.B1.Itens.Item.FieldsName.ItemCode, Obberel.DI.B1.Itens.Item.FieldsName.ItemName, "Procurando Itens".i18n());
            helper.VisbleColumns.Add(Obberel.DI.B1.Itens.Item.FieldsName.ItemCode);
            helper.VisbleColumns.Add(Obberel.DI.B1.Itens.Item.FieldsName.ItemName);
        }
        #endregion FORMAT_GRID

        #region GRIDS_ACTIONS
        /// <summary>
        /// Shared by the line cell validator and the contract chooser. It needs a selected period,
        /// allows the case with no selected line, and rejects a line already used in invoicing or a
        /// period that is not open; each failure is reported by throwing.
        /// </summary>
        private void ValidIfEditLine()
        {
            var period = viewPeriod.GetSelected<ProductExpensePeriod>();
            var line = viewPeriodLine.GetSelected<ProductExpensePeriodLine>();
            if (period == null)
                throw new Exception("Selecione um período".i18n());

            if (line == null)
                return;

            if (line.IsProvisioned)
                throw new Exception("O registro selecionado já foi utilizado em um faturamento.".i18n());

            if (!period.IsOpen)
                throw new Exception("Não é possível incluir linhas em períodos que não estejam ativos.".i18n());
        }

        /// <summary>
        /// A change to a line or period must reach both the period and the expense, so that the
        /// save includes it.
        /// </summary>
        private void ModifyParentsStatus(ProductExpensePeriod period)
        {
            period.SetModifyState();
            _expense.SetModifyState();
        }

        /// <summary>
        /// Called after the grid creates a row, so the focused period is the new row; adding it to
        /// Periods and marking the expense modified makes it part of the save.
        /// </summary>
        private void OnAddPeriod()
        {
            var period = viewPeriod.GetSelected<ProductExpensePeriod>();
            if (period == null)
                return;

            _expense.Periods.Add(period);
            _expense.SetModifyState();
        }

        private void OnRemovePeriod()
        {
            var period = viewPeriod.GetSelected<ProductExpensePeriod>();
            if (period == null)
                return;

            // A period that was never saved is dropped from the list. A saved one is marked
            // tsDelete after checking CanEditOrRemove, so it stays in the collection for the
            // service and is hidden from the grid by FillGridPeriod.
            if (eState.tsNew.Equals(period.StateRecord))
                _expense.Periods.Remove(period);
            else
            {
                if (!period.CanEditOrRemove())
                    throw new Exception("O registro selecionado possui linha (medição) utilizada em um faturamento.".i18n());

                period.StateRecord = eState.tsDelete;
                _expense.SetModifyState();
            }
        }

        private void OnChangePeriod()
        {
            var period = viewPeriod.GetSelected<ProductExpensePeriod>();

            if (period == null)
                return;

            ModifyParentsStatus(period);
        }

        /// <summary>
        /// A line can only be added under a selected, open period. A missing period throws, while a
        /// missing line returns without change.
        /// </summary>
        private void OnAddPeriodLine()
        {
            var period = viewPeriod.GetSelected<ProductExpensePeriod>();
            var line = viewPeriodLine.GetSelected<ProductExpensePeriodLine>();

            if (period == null)
                throw new Exception("Selecione um período".i18n());

            if (line == null)
                return;

            if (!period.IsOpen)
                throw new Exception("Não é possível incluir linhas em períodos que não estejam ativos.".i18n());

            period.Lines.Add(line);
            ModifyParentsStatus(period);
        }

        private void OnRemovePeriodLine()
        {
            var period = viewPeriod.GetSelected<ProductExpensePeriod>();
            var line = viewPeriodLine.GetSelected<ProductExpensePeriodLine>();
            if (line == null || period == null)
                return;

            // The period must allow edit or removal before any line is removed, whether the line
            // is new or saved.
            if (!period.CanEditOrRemove())
                throw new Exception("Período não está ativo ou possui linha que não esteja ativa.".i18n());

            if (eState.tsNew.Equals(line.StateRecord))
                period.Lines.Remove(line);
            else
            {
                // Only removing an already saved line reaches the delete permission call and the
                // provisioned check; such a line is marked tsDelete and its parents modified,
                // while a new line is simply removed from the period.
                Permission.HasPermission(Security.ProductExpenseDelete, PermissionType.Add);
                if (line.IsProvisioned)
                    throw new Exception("O registro selecionado já foi utilizado em um faturamento.".i18n());

                line.StateRecord = eState.tsDelete;
                ModifyParentsStatus(period);
            }
        }

        /// <summary>
        /// Marks the line, then its period and the expense, as modified; does nothing without a
        /// selected period and line.
        /// </summary>
        private void OnChangePeriodLine()
        {
            var period = viewPeriod.GetSelected<ProductExpensePeriod>();
            var line = viewPeriodLine.GetSelected<ProductExpensePeriodLine>();
            if (line == null || period == null)
                return;

            line.SetModifyState();
            ModifyParentsStatus(period);
        }
        #endregion GRIDS_ACTIONS

        #region DISPLAY
        /// <summary>
        /// Writes the expense into the item controls and loads both grids from the expense's
        /// collections.
        /// </summary>
        private void FillControls()
        {
            _binds.FillControls(_expense);
            FillGridPeriod();
            FillGridPeriodLine();
        }
        /// <summary>
        /// Reads the bound controls back into the expense; Save calls it just before passing the
        /// expense to the service.
        /// </summary>
        private void FillClass()
        {
            _binds.FillClass(_expense);
        }
        private void FillGridPeriod()
        {
            // Rows marked tsDelete are left out of the display but remain in _expense.Periods.
            _gridEditPeriod.Lines = _expense.Periods.Where(c => !eState.tsDelete.Equals(c.StateRecord)).ToList();
            _gridEditPeriod.FillAll();
            viewPeriod.BestFitColumns();
            FillGridPeriodLine();
        }
        private void FillGridPeriodLine()
        {
            // With no focused period the line grid keeps its previous contents.
            var selected = viewPeriod.GetSelected<ProductExpensePeriod>();
            if (selected == null)
                return;

            _gridEditLine.Lines = selected.Lines.Where(c => !eState.tsDelete.Equals(c.StateRecord)).ToList();
            _gridEditLine.FillAll();
            viewPeriodLine.BestFitColumns();
        }
        #endregion DISPLAY

        #region ACTIONS
        private void Save()
        {
            // A read-only form just closes, without confirmation or saving.
            if (FormHelper.IsFormReadOnly(this))
            {
                Close();
                return;
            }

            if (!FormHelper.UserConfirm(this, "Deseja salvar as alterações?".i18n()))
                return;

            // The cursor set here is restored in cmdOk_Click's finally block, which also covers a
            // declined confirmation or a thrown error.
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            FillClass();
            // Add and Update are chosen by the form mode, each after its own permission call; an
            // exception from either skips the success message and close, and cmdOk_Click shows the
            // error instead.
            if (FormHelper.IsFormAdd(this))
            {
                Permission.HasPermission(Security.ProductExpenseAdd, PermissionType.Add);
                _expenseService.Add(_expense);
            }

            if (FormHelper.IsFormEdit(this))
            {
                Permission.HasPermission(Security.ProductExpenseEdit, PermissionType.Add);
                _expenseService.Update(_expense);
            }

            DialogResult = DialogResult.OK;
            ShowSucessfullMessage("Operação realizada com sucesso.");
            Close();
        }
        #endregion ACTIONS

        #region BUTTON_CLICK
        /// <summary>
        /// Any exception from Save is shown as an error message and leaves the form open with the
        /// user's changes.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Closes with DialogResult.Cancel and without saving; changes already made to the
        /// in-memory expense are not written.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }

        }
        #endregion BUTTON_CLICK

        #region LANGUAGE_SET
        /// <summary>
        /// Applies translated text to the form, the item label, the cancel button and both group
        /// boxes.
        /// </summary>
        private void SetAllText()
        {
            this.SetText();
            lblItem.SetText();
            cmdCancel.SetText();
            groupBox2.SetText();
            groupBox3.SetText();
        }
        #endregion LANGUAGE_SET
    }
}
