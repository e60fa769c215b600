/*
 * Edits a three-level hierarchy: product expenses (item code and name), their periods (start and
 * end date), and each period's lines (contract and quantity), in three linked grids. Each grid is
 * wrapped in a GridViewEditable whose Lines list backs the view. Moving the focus in a grid
 * reloads the grid below it: expense, then period, then line. Adding, editing or removing a row
 * marks that row and its selected parents as modified and puts the OK button into update mode.
 * Removing a row that was never saved drops it from its list; any other row is flagged DELETE and
 * hidden when its grid is next filled. The header controls only build the filter that
 * FillGridExpense passes to the service.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Undertakings.Products.ProductExpenses;
using ContractOne.DI.Undertakings.Products.ProductExpenses.Services;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.DI.B1.Itens;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using System;
using System.Linq;
using static ContractOne.UI.Helpers.DateTimeHelpers;
using static Obberel.UI.Helpers.Extentions.GridViewExtension;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Undertakings.Products.ProductExpenses
{
    public partial class ProductExpenseAdmForm : Form
    {
        /// <summary>
        /// Sets up the linked button for the contract filter field and for the contract column of
        /// the line grid, so it must exist before FormatGrids runs.
        /// </summary>
        private LinkedButtonHelper _lnkButtonHelper;
        /// <summary>
        /// Source of expenses for FillGridExpense, which asks it for the records matching the
        /// header filter.
        /// </summary>
        private IProductExpenseService _expenseService;

        /// <summary>
        /// Root list of the hierarchy; FillGridExpense replaces its Lines with whatever the service
        /// returns.
        /// </summary>
        private GridViewEditable<ProductExpense> _gridEditExpense;
        /// <summary>
        /// Its Lines is a filtered copy of the selected expense's Periods, made by ToList, so a row
        /// added here is not in the expense until AddPeriod puts it there.
        /// </summary>
        private GridViewEditable<ProductExpensePeriod> _gridEditPeriod;
        /// <summary>
        /// Same as the period wrapper: Lines is a filtered copy of the selected period's Lines, and
        /// AddPeriodLine links new rows back to the period.
        /// </summary>
        private GridViewEditable<ProductExpensePeriodLine> _gridEditLine;

        /// <summary>
        /// The order of the calls matters: controls, then helpers, then grids, then events.
        /// </summary>
        public ProductExpenseAdmForm()
        {
            InitializeComponent();

            // Created before FormatGrids, because FormatGridExpensePeriodLine calls SetContract on
            // this helper.
            _lnkButtonHelper = new LinkedButtonHelper();
            _expenseService = new ProductExpenseService();

            // Creates the three GridViewEditable wrappers; until then those fields are null, so
            // SignEvents must not run before this.
            FormatGrids();
            FormatControls();
            SignEvents();
        }

        /// <summary>
        /// Subscribes handlers on both the wrappers (add/remove) and the DevExpress views (cell
        /// change, editor, focus).
        /// </summary>
        private void SignEvents()
        {
            // Expense Filter
            _lnkButtonHelper.SetContract(lnkContract, txtContractId);

            // Expense
            _gridEditExpense.OnAddList += _gridEditExpense_OnAddList;
            // Removal can fail; the handler then sets Cancel on the event args.
            _gridEditExpense.OnRemoveList += _gridEditExpense_OnRemoveList;
            viewExpense.CellValueChanged += ViewExpense_CellValueChanged;
            viewExpense.ShowingEditor += ViewExpense_ShowingEditor;
            // Focus change in the expense grid drives the reload of the period grid and, through
            // it, the line grid.
            viewExpense.FocusedRowChanged += ViewExpense_FocusedRowChanged;

            // Period
            _gridEditPeriod.OnAddList += _gridEditPeriod_OnAddList;
            _gridEditPeriod.OnRemoveList += _gridEditPeriod_OnRemoveList;
            viewPeriod.CellValueChanged += ViewExpensePeriod_CellValueChanged;
            viewPeriod.ShowingEditor += ViewExpensePeriod_ShowingEditor;
            viewPeriod.FocusedRowChanged += ViewPeriod_FocusedRowChanged;

            // Line
            _gridEditLine.OnAddList += _gridEditLine_OnAddList;
            _gridEditLine.OnRemoveList += _gridEditLine_OnRemoveList;
            viewPeriodLine.CellValueChanged += ViewPeriodLine_CellValueChanged;
            viewPeriodLine.ShowingEditor += ViewPeriodLine_ShowingEditor;
        }

        // Event Expense
        private void _gridEditExpense_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                // Null means the focused expense row is used; a new row has nothing to attach to,
                // so it is only marked as modified.
                SetExpenseStateUpdate(null);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void _gridEditExpense_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                RemoveExpense();
            }
            catch (Exception ex)
            {
                // Cancel is set when RemoveExpense throws, which tells the wrapper the removal did
                // not go through.
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        private void ViewExpense_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                SetExpenseStateUpdate(null);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ViewExpense_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ViewExpense_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // Reloads the periods for the newly focused expense and then the lines for the
                // focused period.
                FillGridPeriod();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        // Event Period
        private void _gridEditPeriod_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                // Unlike an expense, a new period has to be attached to the selected expense's
                // Periods collection.
                AddPeriod();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void _gridEditPeriod_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                RemovePeriod();
            }
            catch (Exception ex)
            {
                // Cancel is set when RemovePeriod throws, which tells the wrapper the removal did
                // not go through.
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        private void ViewExpensePeriod_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // Marks the period and its parent expense as modified.
                SetPeriodStateUpdate(null);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ViewExpensePeriod_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ViewPeriod_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // Reloads only the line grid, because the expense has not changed.
                FillGridPeriodLine();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        // Event Line
        private void _gridEditLine_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                // Attaches the new row to the selected period's Lines collection.
                AddPeriodLine();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void _gridEditLine_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                RemovePeriodLine();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        private void ViewPeriodLine_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // Marks the line, its period and its expense as modified.
                SetLineStateUpdate(null);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ViewPeriodLine_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        #region Format

        /// <summary>
        /// Each call creates one wrapper with an empty list; the grids stay empty until
        /// FillGridExpense runs.
        /// </summary>
        private void FormatGrids()
        {
            FormatGridExpense();
            FormatGridExpensePeriod();
            FormatGridExpensePeriodLine();
        }

        /// <summary>
        /// Binds the choose-from-list pickers to the header fields and puts the default date range
        /// into the period editors.
        /// </summary>
        private void FormatControls()
        {
            FormatItem();
            FormatContract();
            FillDateParamsDefault();
        }

        /// <summary>
        /// Only ItemCode and ItemName are shown, and only they can be edited; all other
        /// ProductExpense columns are hidden.
        /// </summary>
        private void FormatGridExpense()
        {
            var editableCols = new System.Collections.Generic.List<string> { ProductExpense.FieldsName.ItemCode, ProductExpense.FieldsName.ItemName };
            var lstExpenses = new System.Collections.Generic.List<ProductExpense>();

            _gridEditExpense = new GridViewEditable<ProductExpense>(viewExpense, lstExpenses);
            viewExpense.SetVisbleOnly(editableCols);
            viewExpense.SetEditableOnly(editableCols);

            // Lets the user open the item record from the ItemCode cell.
            viewExpense.Columns[ProductExpense.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);

            FormatChooseExpenseItem();
        }

        /// <summary>
        /// Only the two dates of a period are visible and editable.
        /// </summary>
        private void FormatGridExpensePeriod()
        {
            var editableCols = new System.Collections.Generic.List<string>
            {
                ProductExpensePeriod.FieldsName.PeriodInitial,
                ProductExpensePeriod.FieldsName.PeriodFinal,
            };

            var lstPeriods = new System.Collections.Generic.List<ProductExpensePeriod>();
            _gridEditPeriod = new GridViewEditable<ProductExpensePeriod>(viewPeriod, lstPeriods);
            viewPeriod.SetVisbleOnly(editableCols);
            viewPeriod.SetEditableOnly(editableCols);
        }

        /// <summary>
        /// The line grid shows and lets the user edit contract id, alternate number and quantity;
        /// the contract column also gets a linked button and a picker.
        /// </summary>
        private void FormatGridExpensePeriodLine()
        {
            var editableCols = new System.Collections.Generic.List<string>
            {
                ProductExpensePeriodLine.FieldsName.ContractId,
                ProductExpensePeriodLine.FieldsName.ContractAlternateNumber,
                ProductExpensePeriodLine.FieldsName.Quantity,
            };

            var lstLines = new System.Collections.Generic.List<ProductExpensePeriodLine>();
            _gridEditLine = new GridViewEditable<ProductExpensePeriodLine>(viewPeriodLine, lstLines);
            viewPeriodLine.SetVisbleOnly(editableCols);
            viewPeriodLine.SetEditableOnly(editableCols);

            _lnkButtonHelper.SetContract(viewPeriodLine, ProductExpensePeriodLine.FieldsName.ContractId);

            // Quantity uses the .NET "n2" format, so a value of 3.5 shows as 3.50; the separators
            // depend on the current culture.
            GridViewFormatHelper.FormatNumericColumn(viewPeriodLine, "n2", ProductExpensePeriodLine.FieldsName.Quantity);

            FormatChoosePeriodLineContract();
        }

        /// <summary>
        /// Binds the item picker to the ItemCode and ItemName cells of the expense grid, using the
        /// same valid-items query as the header filter.
        /// </summary>
        private void FormatChooseExpenseItem()
        {
            var queryItem = GetItemQuery();

            var choose = new ChooseFromListHelper
            (
                viewExpense.Columns[ProductExpense.FieldsName.ItemCode],
                viewExpense.Columns[ProductExpense.FieldsName.ItemName],
                queryItem, Item.FieldsName.ItemCode, Item.FieldsName.ItemName, "Procurando Itens"
            );

            choose.VisbleColumns.Add(Item.FieldsName.ItemCode);
            choose.VisbleColumns.Add(Item.FieldsName.ItemName);
            // After a pick, the chosen item is copied into the focused expense row.
            choose.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }

        /// <summary>
        /// Gets the focused expense and does nothing if no row is focused.
        /// </summary>
        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var line = viewExpense.GetSelected<ProductExpense>();
                if (line == null) return;

                line.ItemCode = e.Record[ProductExpense.FieldsName.ItemCode].To<string>();
                line.ItemName = e.Record[ProductExpense.FieldsName.ItemName].To<string>();

                // A row that is typed into directly may not be in Lines yet; the Contains check
                // adds it once and never twice.
                if (!_gridEditExpense.Lines.Contains(line))
                    _gridEditExpense.Lines.Add(line);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void FormatChoosePeriodLineContract()
        {
            var queryContract = GetContractQuery();

            var choose = new ChooseFromListHelper
            (
                viewPeriodLine.Columns[ProductExpensePeriodLine.FieldsName.ContractId],
                viewPeriodLine.Columns[ProductExpensePeriodLine.FieldsName.ContractAlternateNumber],
                queryContract, Contract.FieldsName.Id, Contract.FieldsName.AlternateNumber, "Contratos"
            );

            choose.VisbleColumns.Add(Contract.FieldsName.Id);
            choose.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
            choose.VisbleColumns.Add(Contract.FieldsName.CardCode);
            choose.VisbleColumns.Add(Contract.FieldsName.CardName);
            choose.AfterTryGetRecord += Choose_AfterTryGetRecord1;
        }

        /// <summary>
        /// The contract version of Choose_AfterTryGetRecord, for the focused line row.
        /// </summary>
        private void Choose_AfterTryGetRecord1(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var line = viewPeriodLine.GetSelected<ProductExpensePeriodLine>();
                if (line == null) return;

                // The contract id is converted to int and the alternate number to string, then
                // both are written into the line.
                line.ContractId = e.Record[ProductExpensePeriodLine.FieldsName.ContractId].To<int>();
                line.ContractAlternateNumber = e.Record[ProductExpensePeriodLine.FieldsName.ContractAlternateNumber].To<string>();

                // Adds the row to the line wrapper's Lines only if it is not already there, so the
                // same object is never listed twice.
                if (!_gridEditLine.Lines.Contains(line))
                    _gridEditLine.Lines.Add(line);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Item query restricted to records whose validFor column equals the Yes string from
        /// YesNoClass.
        /// </summary>
        private TableQuery GetItemQuery()
        {
            var items = new Item(Program.GetCompanyDb());
            var query = new TableQuery(items, false);
            query.Where.Add(new QueryParam(items.Collumns[Item.FieldsName.validFor], Obberel.DI.B1.YesNoClass.ToYesNoString(Obberel.DI.B1.eYesNo.Yes)));
            return query;
        }

        /// <summary>
        /// The contract choose list is limited to active provider contracts (the expenses).
        /// </summary>
        private TableQuery GetContractQuery()
        {
            var contracts = ContractOne.DI.Factory.DBContractOne.CreateObject<Contract>();
            var query = new TableQuery(contracts, false);
            // Two Where conditions are added to the query: contract type Provider and status
            // Active.
            query.Where.Add(new QueryParam(contracts.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Provider));
            query.Where.Add(new QueryParam(contracts.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            return query;
        }

        /// <summary>
        /// The same item picker as in the grid, but bound to the header filter fields; no
        /// AfterTryGetRecord handler is added, because these values only feed GetFilter.
        /// </summary>
        private void FormatItem()
        {
            var queryItem = GetItemQuery();

            var choose = new ChooseFromListHelper
            (
                txtItemCode, txtBtnItemName,
                queryItem, Item.FieldsName.ItemCode, Item.FieldsName.ItemName, "Procurando Itens"
            );

            choose.VisbleColumns.Add(Item.FieldsName.ItemCode);
            choose.VisbleColumns.Add(Item.FieldsName.ItemName);
        }

        /// <summary>
        /// Binds the contract picker to the header fields; the second field receives the contract's
        /// CardName, while the list still shows id, alternate number, card code and card name.
        /// </summary>
        private void FormatContract()
        {
            var queryContract = GetContractQuery();

            var choose = new ChooseFromListHelper
            (
                txtContractId, txtBtnCntAlternativeNumber,
                queryContract, Contract.FieldsName.Id, Contract.FieldsName.CardName, "Contratos"
            );

            choose.VisbleColumns.Add(Contract.FieldsName.Id);
            choose.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
            choose.VisbleColumns.Add(Contract.FieldsName.CardCode);
            choose.VisbleColumns.Add(Contract.FieldsName.CardName);
        }

        /// <summary>
        /// Default filter range, from the first to the last day of the current month, using the two
        /// DateTimeHelpers methods; CleanFields applies it again.
        /// </summary>
        private void FillDateParamsDefault()
        {
            txtPeriodInitial.EditValue = GetDateFirstDayOfCurrentMonth();
            txtPeriodFinal.EditValue = GetDateLastDayOfCurrentMonth();
        }

        #endregion

        #region SetState

        /// <summary>
        /// A row is marked modified only when one is given or focused; with no row, the form mode
        /// is left as it is.
        /// </summary>
        private void SetExpenseStateUpdate(ProductExpense expense)
        {
            var line = (expense == null) ? viewExpense.GetSelected<ProductExpense>() : expense;
            if (line == null) return;
            line.SetModifyState();
            UpdateFormMode(cmdOk, BoFormMode.fm_UPDATE_MODE);
        }

        private void SetPeriodStateUpdate(ProductExpensePeriod period)
        {
            var expense = viewExpense.GetSelected<ProductExpense>();
            var line = (period == null) ? viewPeriod.GetSelected<ProductExpensePeriod>() : period;

            // Needs both a period and a parent expense, so an orphan period never turns the form
            // to update mode.
            if (line == null || expense == null) return;
            line.SetModifyState();
            expense.SetModifyState();

            UpdateFormMode(cmdOk, BoFormMode.fm_UPDATE_MODE);
        }

        private void SetLineStateUpdate(ProductExpensePeriodLine line)
        {
            var expense = viewExpense.GetSelected<ProductExpense>();
            var period = viewPeriod.GetSelected<ProductExpensePeriod>();
            var item = (line == null) ? viewPeriodLine.GetSelected<ProductExpensePeriodLine>() : line;

            // All three levels must be focused; the whole chain is then marked modified, so no
            // modified line sits under an unmodified parent.
            if (item == null || period == null || expense == null) return;

            item.SetModifyState();
            period.SetModifyState();
            expense.SetModifyState();

            UpdateFormMode(cmdOk, BoFormMode.fm_UPDATE_MODE);
        }

        /// <summary>
        /// An INSERT record has never been stored, so it is dropped from Lines; a stored record is
        /// flagged DELETE and stays in the list.
        /// </summary>
        private void RemoveExpense()
        {
            var expense = viewExpense.GetSelected<ProductExpense>();
            if (expense == null) return;

            if (eState.INSERT.Equals(expense.StateRecord)) _gridEditExpense.Lines.Remove(expense);
            else
            {
                expense.StateRecord = eState.DELETE;
                UpdateFormMode(cmdOk, BoFormMode.fm_UPDATE_MODE);
            }
        }

        private void RemovePeriod()
        {
            var expense = viewExpense.GetSelected<ProductExpense>();
            var period = viewPeriod.GetSelected<ProductExpensePeriod>();
            if (expense == null || period == null) return;

            // Removes from the expense's own Periods, not from the grid's filtered copy; a flagged
            // period is hidden by FillGridPeriod on the next refill.
            if (eState.INSERT.Equals(period.StateRecord)) expense.Periods.Remove(period);
            else
            {
                period.StateRecord = eState.DELETE;
                expense.SetModifyState();
                UpdateFormMode(cmdOk, BoFormMode.fm_UPDATE_MODE);
            }
        }

        private void RemovePeriodLine()
        {
            var expense = viewExpense.GetSelected<ProductExpense>();
            var period = viewPeriod.GetSelected<ProductExpensePeriod>();
            var line = viewPeriodLine.GetSelected<ProductExpensePeriodLine>();
            if (line == null || period == null || expense == null) return;

            // Same rule one level down: unsaved lines leave period.Lines, and saved ones are
            // flagged DELETE while both parents are marked modified.
            if (eState.INSERT.Equals(line.StateRecord)) period.Lines.Remove(line);
            else
            {
                line.StateRecord = eState.DELETE;
                period.SetModifyState();
                expense.SetModifyState();
                UpdateFormMode(cmdOk, BoFormMode.fm_UPDATE_MODE);
            }
        }

        /// <summary>
        /// The focused period is taken to be the newly added row and is appended to the expense's
        /// Periods, because the grid list is only a copy.
        /// </summary>
        private void AddPeriod()
        {
            var expense = viewExpense.GetSelected<ProductExpense>();
            var period = viewPeriod.GetSelected<ProductExpensePeriod>();
            if (expense == null || period == null) return;

            expense.Periods.Add(period);
            expense.SetModifyState();
            UpdateFormMode(cmdOk, BoFormMode.fm_UPDATE_MODE);
        }

        /// <summary>
        /// Links the focused new line into the selected period's Lines and marks the period and
        /// expense as modified.
        /// </summary>
        private void AddPeriodLine()
        {
            var expense = viewExpense.GetSelected<ProductExpense>();
            var period = viewPeriod.GetSelected<ProductExpensePeriod>();
            var line = viewPeriodLine.GetSelected<ProductExpensePeriodLine>();
            if (line == null || period == null || expense == null) return;

            period.Lines.Add(line);
            period.SetModifyState();
            expense.SetModifyState();
            UpdateFormMode(cmdOk, BoFormMode.fm_UPDATE_MODE);
        }

        #endregion

        #region FillForm

        /// <summary>
        /// Loads the whole tree at once: FillPeriods(false) for each expense and FillLines for each
        /// period, so later focus changes read from memory.
        /// </summary>
        private void FillGridExpense()
        {
            var filter = GetFilter();
            var lstExpense = _expenseService.GetProductExpenseBy(filter);

            lstExpense.ForEach(e =>
            {
                e.FillPeriods(false);
                e.Periods.ForEach(p => p.FillLines());
            });

            // The expense list is used as it is, with no DELETE filter, unlike the period and line
            // grids.
            _gridEditExpense.Lines = lstExpense;
            _gridEditExpense.FillAll();
            viewExpense.BestFitColumns();
            // Cascades so the period and line grids match the newly focused expense.
            FillGridPeriod();
        }

        private void FillGridPeriod()
        {
            var expense = viewExpense.GetSelected<ProductExpense>();
            // Periods flagged DELETE are hidden but stay in expense.Periods; with no expense
            // focused, the grid gets an empty list so stale periods are not shown.
            if (expense != null) _gridEditPeriod.Lines = expense.Periods.Where(p => !eState.DELETE.Equals(p.StateRecord)).ToList();
            else _gridEditPeriod.Lines = new System.Collections.Generic.List<ProductExpensePeriod>();

            _gridEditPeriod.FillAll();
            viewPeriod.BestFitColumns();
            // The line grid is then refilled from whichever period ends up focused.
            FillGridPeriodLine();
        }

        private void FillGridPeriodLine()
        {
            var period = viewPeriod.GetSelected<ProductExpensePeriod>();

            // Lines flagged DELETE are hidden but stay in period.Lines; with no period focused,
            // the grid is emptied.
            if (period != null) _gridEditLine.Lines = period.Lines.Where(l => !eState.DELETE.Equals(l.StateRecord)).ToList();
            else _gridEditLine.Lines = new System.Collections.Generic.List<ProductExpensePeriodLine>();

            _gridEditLine.FillAll();
            viewPeriodLine.BestFitColumns();
        }

        /// <summary>
        /// The item code is read as a string and the contract id as an int from the header editors.
        /// </summary>
        private ProductExpenseFilter GetFilter()
        {
            // Only periods still Active (not closed by a provision) are requested. The dates are taken from the
            // two date editors as they stand.
            return new ProductExpenseFilter(txtItemCode.EditValue.To<string>(), txtContractId.EditValue.To<int>(), txtPeriodInitial.DateTime, txtPeriodFinal.DateTime, ProductExpensePeriodStatusEnum.Active);
        }

        #endregion

        /// <summary>
        /// Clears the four item and contract values with one tuple assignment; the dates are reset
        /// to the month defaults, not cleared.
        /// </summary>
        private void CleanFields()
        {
            (txtItemCode.EditValue, txtBtnItemName.EditValue, txtContractId.EditValue, txtBtnCntAlternativeNumber.EditValue) = (string.Empty, string.Empty, string.Empty, string.Empty);
            FillDateParamsDefault();
        }

        private void btnCleanFields_Click(object sender, EventArgs e)
        {
            try
            {
                CleanFields();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                // Restores the default cursor whether or not an error was shown.
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
    }
}
