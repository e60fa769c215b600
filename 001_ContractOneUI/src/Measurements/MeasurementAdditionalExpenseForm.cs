/*
 * Shows the additional expenses of a supplier-contract measurement in an editable grid and hands
 * the edited rows back to the caller. The constructor validates the contract type, applies the
 * form mode, configures the grid, fills it, locks it when not editable and only then wires the
 * grid events. Filling compares the measurement's own expenses with every AdditionalExpense record
 * by ExpnsCode, building one command per row. Editing a percent recalculates the line total from
 * the measurement's DocTotal and vice versa. A confirmed OK publishes the grid's list through
 * CreateAdditionalExpenseCommands with DialogResult.OK.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses;
using ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses.Exceptions;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Obberel.DI.B1.AdditionalExpenses;

namespace ContractOne.UI.Measurements
{
    public partial class MeasurementAdditionalExpenseForm : Obberel.UI.Form
    {
        /// <summary>
        /// Set once from the form mode and read by row building, read-only locking and the OK
        /// handler.
        /// </summary>
        private readonly bool _canEdit;
        private readonly Measurement _measurement;
        /// <summary>
        /// Starts as an empty list and is replaced by the grid's list only on a confirmed OK, so
        /// after Cancel the caller sees no commands.
        /// </summary>
        private List<CreateMeasurementAdditionalExpenseCommand> _additionalExpenses;

        // Property
        public IReadOnlyCollection<CreateMeasurementAdditionalExpenseCommand> CreateAdditionalExpenseCommands => _additionalExpenses;

        public MeasurementAdditionalExpenseForm(Obberel.UI.BoFormMode formMode, Measurement measurement)
        {
            InitializeComponent();

            // Runs before any field is set, so a non-provider measurement stops construction with
            // a localized exception after the designer controls already exist.
            if(!measurement.IsContractTypeProvider()) 
                throw new Exception("Processo disponível apenas para contratos de fornecedor.".i18n());

            _measurement = measurement;
            _additionalExpenses = new List<CreateMeasurementAdditionalExpenseCommand>();

            var db = new DBContractOne();
            // The mode is applied to the OK button and form first, because _canEdit is read from
            // the form on the next line.
            UpdateFormMode(cmdOk, formMode);
            _canEdit = FormHelper.IsFormAddOrUpdate(this);

            SetAllText();
            // Columns are configured for the command type before data is bound; SetReadOnly comes
            // after FormatGrid so it can override the editable columns, and events are attached
            // only once the grid is populated.
            FormatGrid(db);

            FillGrid();

            SetReadOnly();
            SetEvents();


        }


        private void SetEvents()
        {
            viewAdditiontalExpenses.ValidatingEditor += ViewAdditiontalExpenses_ValidatingEditor;
            viewAdditiontalExpenses.CellValueChanged += ViewAdditiontalExpenses_CellValueChanged;
        }

        /// <summary>
        /// Rejects negative percent or line total values; any exception here, including a failed
        /// decimal conversion of typed text, becomes the editor's error text and marks the value
        /// invalid so it is not committed. A null value converts to zero and passes.
        /// </summary>
        private void ViewAdditiontalExpenses_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                var gridView = sender as GridView;
                var column = gridView.FocusedColumn.FieldName;

                if(column == MeasurementAdditionalExpense.FieldsName.Percent)
                {
                    var percent = Convert.ToDecimal(e.Value);
                    if (percent < 0) throw new AdditionalExpensePercentInvalidException();

                }
                else if(column == MeasurementAdditionalExpense.FieldsName.LineTotal)
                {

                    var lineTotal = Convert.ToDecimal(e.Value);
                    if (lineTotal < 0) throw new AdditionalExpenseLineTotalInvalidException();
                }
            }
            catch (Exception ex)
            {
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }

        /// <summary>
        /// Runs after a value is committed and recomputes the other amount of the same row from the
        /// measurement's DocTotal, so percent and line total stay consistent; errors are shown
        /// without closing the form.
        /// </summary>
        private void ViewAdditiontalExpenses_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                if (e.Column.FieldName == MeasurementAdditionalExpense.FieldsName.Percent)
                {
                    var orderRequestItem = viewAdditiontalExpenses.GetRow(e.RowHandle) as CreateMeasurementAdditionalExpenseCommand;
                    orderRequestItem.CalcLineTotal(_measurement.DocTotal, orderRequestItem.Percent);

                    // Redraws the row so the recalculated sibling cell shows its new value.
                    viewAdditiontalExpenses.RefreshRow(e.RowHandle);
                }
                else if(e.Column.FieldName == MeasurementAdditionalExpense.FieldsName.LineTotal)
                {
                    var orderRequestItem = viewAdditiontalExpenses.GetRow(e.RowHandle) as CreateMeasurementAdditionalExpenseCommand;
                    orderRequestItem.CalcPercent(_measurement.DocTotal, orderRequestItem.LineTotal);

                    viewAdditiontalExpenses.RefreshRow(e.RowHandle);
                }
            }
            catch (Exception ex)
            {
               this.ShowMessageError(ex, false);
            }
        }


        /// <summary>
        /// Applied after FormatGrid, so in a non-editable mode it also locks the Percent, LineTotal
        /// and Comments columns made editable there.
        /// </summary>
        private void SetReadOnly()
        {
            if (!_canEdit)
                viewAdditiontalExpenses.SetAllEditable(false);
        }


        /// <summary>
        /// Builds columns from the command type, shows only five fields and allows editing of
        /// three; percent is shown with four decimals and line total with six.
        /// </summary>
        private void FormatGrid(DBContractOne db)
        {
            var visibleColumns = new List<string> { MeasurementAdditionalExpense.FieldsName.ExpnsCode, MeasurementAdditionalExpense.FieldsName.ExpnsName, MeasurementAdditionalExpense.FieldsName.Percent,
                MeasurementAdditionalExpense.FieldsName.LineTotal, MeasurementAdditionalExpense.FieldsName.Comments };

            var editableColumns = new List<string> { MeasurementAdditionalExpense.FieldsName.Percent, MeasurementAdditionalExpense.FieldsName.LineTotal, MeasurementAdditionalExpense.FieldsName.Comments };

            viewAdditiontalExpenses.FormatGrid<CreateMeasurementAdditionalExpenseCommand>(db);
            viewAdditiontalExpenses.SetVisbleOnly(visibleColumns);
            viewAdditiontalExpenses.SetEditableOnly(editableColumns);

            viewAdditiontalExpenses.FormatNumericColumn("n4", new string[] { MeasurementAdditionalExpense.FieldsName.Percent});
            viewAdditiontalExpenses.FormatNumericColumn("n6", new string[] { MeasurementAdditionalExpense.FieldsName.LineTotal });
        }

        private void FillGrid()
        {
            var (expensesSbo, msrExpenses) = GetExpensesToSync();

            var msrAdditionalExpenses = CreateExpenseCommands(expensesSbo, msrExpenses);

            BindGridDataSource(msrAdditionalExpenses);
        }

        private (List<AdditionalExpense> expensesSbo, List<MeasurementAdditionalExpense> msrExpenses) GetExpensesToSync()
        {
            // Reads every AdditionalExpense record, while the second list is the measurement's own
            // expense collection.
            var expensesSbo = DBContractOne.GetAll<AdditionalExpense>();
            var msrExpenses = _measurement.AdditionalExpenses;

            return (expensesSbo, msrExpenses);
        }

        /// <summary>
        /// In edit mode the two lists are reconciled by ExpnsCode: with records {A, B} and
        /// measurement expenses {B, C}, A becomes a new blank row, B is copied, and C is marked
        /// Removed and gets no row. Otherwise every measurement expense is copied as is.
        /// </summary>
        private List<CreateMeasurementAdditionalExpenseCommand> CreateExpenseCommands(List<AdditionalExpense> expenseSbos, List<MeasurementAdditionalExpense> msrExpenses)
        {
            var msrAdditionalExpenses = new List<CreateMeasurementAdditionalExpenseCommand>();

            if (_canEdit)
            {
                var expensesToAdd = GetExpensesToAdd(expenseSbos, msrExpenses);
                var expensesToUpdate = GetExpensesToUpdate(expenseSbos, msrExpenses);
                var expensesToRemove = GetExpensesToRemove(expenseSbos, msrExpenses);

                // The order of these calls does not affect the grid, which is sorted by ExpnsCode
                // when bound.
                ProcessUpdatableExpenses(expensesToUpdate, msrAdditionalExpenses);
                ProcessNewExpenses(expensesToAdd, msrAdditionalExpenses);
                ProcessRemovableExpenses(expensesToRemove);
            }
            else
            {
                LoadExistingExpenses(msrExpenses, msrAdditionalExpenses);
            }

            return msrAdditionalExpenses;
        }

        private List<AdditionalExpense> GetExpensesToAdd(List<AdditionalExpense> expenseSbos, List<MeasurementAdditionalExpense> msrExpenses)
        {
            return expenseSbos.Where(p => !msrExpenses.Any(s => s.ExpnsCode == p.ExpnsCode)).ToList();
        }

        private List<MeasurementAdditionalExpense> GetExpensesToUpdate(List<AdditionalExpense> expenseSbos, List<MeasurementAdditionalExpense> msrExpenses)
        {
            return msrExpenses.Where(p => expenseSbos.Any(s => s.ExpnsCode == p.ExpnsCode)).ToList();
        }

        private List<MeasurementAdditionalExpense> GetExpensesToRemove(List<AdditionalExpense> expenseSbos, List<MeasurementAdditionalExpense> msrExpenses)
        {
            return msrExpenses.Where(p => !expenseSbos.Any(s => s.ExpnsCode == p.ExpnsCode)).ToList();
        }

        /// <summary>
        /// Each kept measurement expense is copied into a fresh command whose state is set to None.
        /// </summary>
        private void ProcessUpdatableExpenses(List<MeasurementAdditionalExpense> msrExpensesToUpdate, List<CreateMeasurementAdditionalExpenseCommand> msrAdditionalExpenses)
        {
            foreach (MeasurementAdditionalExpense expense in msrExpensesToUpdate)
            {
                var command = DBContractOne.CreateObject<CreateMeasurementAdditionalExpenseCommand>();
                command.FillBy(expense);
                command.StateRecord = Obberel.DI.eState.None;
                msrAdditionalExpenses.Add(command);
            }
        }


        /// <summary>
        /// A new command receives only the measurement id, code and name; its percent and line
        /// total keep whatever CreateObject gives them until the user edits them.
        /// </summary>
        private void ProcessNewExpenses(List<AdditionalExpense> expensesToAdd, List<CreateMeasurementAdditionalExpenseCommand> msrAdditionalExpenses)
        {
            foreach (var expense in expensesToAdd)
            {
                var command = DBContractOne.CreateObject<CreateMeasurementAdditionalExpenseCommand>();
                command.MeasurementId = _measurement.Id;
                command.ExpnsCode = expense.ExpnsCode;
                command.ExpnsName = expense.ExpnsName;

                msrAdditionalExpenses.Add(command);
            }
        }

        /// <summary>
        /// The Removed state is written on the measurement's own expense objects, not on commands,
        /// so it stays on the passed-in measurement whichever button closes the form.
        /// </summary>
        private void ProcessRemovableExpenses(List<MeasurementAdditionalExpense> msrExpensesToRemove)
        {
            foreach(MeasurementAdditionalExpense expense in msrExpensesToRemove)
            {
                expense.StateRecord = Obberel.DI.eState.Removed;
            }
          
            // Totals are recalculated even when nothing was removed.
            _measurement.CalcAdditionalExpenses();

            // The warning uses ForeverDoEvents so it stays on the status bar.
            if (msrExpensesToRemove.Any())
                SetTextOnStatusBar("Algumas despesas foram removidas por não constarem mais no SAP.".i18n(), Obberel.UI.BoMessageTime.ForeverDoEvents, Obberel.UI.BoStatusBarMessageType.smt_Warning);
        }


        private void LoadExistingExpenses(List<MeasurementAdditionalExpense> msrExpenses, List<CreateMeasurementAdditionalExpenseCommand> msrAdditionalExpenses)
        {
            foreach (var expense in msrExpenses)
            {
                var command = DBContractOne.CreateObject<CreateMeasurementAdditionalExpenseCommand>();
                command.FillBy(expense);
                command.StateRecord = Obberel.DI.eState.None;
                msrAdditionalExpenses.Add(command);
            }
        }

        /// <summary>
        /// Rows in Removed state are left out and the rest sorted by code; ToList gives a List
        /// instance, which cmdOk_Click casts back from DataSource.
        /// </summary>
        private void BindGridDataSource(List<CreateMeasurementAdditionalExpenseCommand> msrAdditionalExpenses)
        {
            gridAdditionalExpenses.DataSource = msrAdditionalExpenses.Where(c => c.StateRecord != Obberel.DI.eState.Removed)
                                                                  .OrderBy(c => c.ExpnsCode)
                                                                  .ToList();
            viewAdditiontalExpenses.BestFitColumns();
        }


        /// <summary>
        /// OK returns DialogResult.OK only when the form is editable and the user confirms; a
        /// read-only form or a declined prompt closes with Cancel.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (_canEdit && FormHelper.UserConfirm(this, "Deseja salvar as alterações?".i18n()))
                {
                    // The returned list holds the same command objects the grid edited, so cell
                    // changes and recalculations are included.
                    _additionalExpenses = gridAdditionalExpenses.DataSource as List<CreateMeasurementAdditionalExpenseCommand>;
                    DialogResult = DialogResult.OK;
                }
                else
                    DialogResult = DialogResult.Cancel;

                this.Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Leaves _additionalExpenses as the empty list set in the constructor.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        public void SetAllText()
        {
            // Sets the form's own text first, then the two buttons'.
            this.SetText();

            // set texto na interface
            cmdOk.SetText();
            cmdCancel.SetText();
        }


    }
}
