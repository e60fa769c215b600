/*
 * Lets a user view and edit, for one contract line, the distribution values and accounting
 * scenarios of each undertaking of its contract. The constructor formats the grids, then
 * FillControls builds one ContractLineDistributionUndertaking per undertaking from the service's
 * data, creating default value rows when none are stored. Focusing an undertaking row first writes
 * the two edit grids back into the undertaking that lost focus (FillClass), then loads the newly
 * focused one's lines into them. Edits flag rows as modified or removed and leave VIEW mode, which
 * disables both replicate buttons. Save flushes the focused undertaking, gathers the lines of
 * every undertaking and hands them to the service in one call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Obberel.UI;
using Obberel.UI.Helpers;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.UI.Extensions;
using ContractOne.UI.FormHelpers;
using Obberel.UI.Attributes;
using Button = Obberel.UI.Button;
using Form = Obberel.UI.Form;
using Application = Obberel.UI.Application;
using Obberel.UI.Permissions;
using ContractOne.DI.Factory;
using Obberel.UI.Helpers.Extentions;
using ContractOne.DI.DistributionInvestors.AccountingScenarios;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using Obberel.Framework;
using Obberel.DI;
using Obberel.DI.B1.UserPermissions;
using ContractOne.DI.Contracts;
using DevExpress.XtraTab;
using ContractOne.DI.Undertakings;
using ContractOne.Common.Localizations;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using Obberel.DI.B1.FinancialReportCategories;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI.B1.FinancialTemplates;
using Obberel.DI.B1.ChartOfAccounts;
using ContractOne.DependencyInjection;

namespace ContractOne.UI.DistributionInvestors.ContractLineDistributionValues
{
    public partial class ContractLineDistributionValuesForm : Form, IFormLanguage
    {
        /// <summary>
        /// Editable wrappers over the two lower grids; they only ever hold the lines of the
        /// undertaking that currently has focus. Both are created in FormatControls, so SetEvents,
        /// which subscribes to their OnRemoveList, must run after it.
        /// </summary>
        private GridViewEditable<ContractLineDistributionValue> _gridViewDistValue;
        private GridViewEditable<ContractLineDistributionAccounting> _gridViewDistAccounting;

        private readonly Contract _contract;
        private readonly ContractLine _contractLine;
        private readonly IContractLineDistributionValueService _contractLineDistributionValueService;
        /// <summary>
        /// Loaded once in FormatGridValues and reused by every cell and chooser check to decide,
        /// from a row's release type ValueOriginEnum, which columns that row may set.
        /// </summary>
        private List<DistributionReleaseType> _listDistRealiseTypes;
        private List<AccountingScenario> _listAccountingScenario;
        /// <summary>
        /// Set to true by FillControls when it had to create default value rows; the constructor
        /// then keeps the form in EDIT mode instead of switching to VIEW, so those unsaved defaults
        /// can be saved with OK.
        /// </summary>
        private bool _isEditingDistributionValues;
        /// <summary>
        /// Maps contract-line field names to the header controls; FillControls copies values into
        /// the controls and FillClass copies them back. Filled by SetBinds with Dictionary.Add,
        /// which throws on a repeated key, so SetBinds may run only once.
        /// </summary>
        private readonly Dictionary<string, Control> _binds = new Dictionary<string, Control>();

        public ContractLineDistributionValuesForm(Contract contract, ContractLine contractLine)
        {
            #region Load Form

            // Every later step uses the designer controls, so they must exist before any
            // formatting or binding.
            InitializeComponent();

            try
            {
                // The return value is not used; whatever this call throws lands in the catch below
                // like any other setup failure.
                Permission.HasPermission(Security.DistributionInvestorDistributionValue, PermissionType.READ);
                _contractLineDistributionValueService = AppContractOneKernel.Resolve<IContractLineDistributionValueService>(this);
                // Whether the contract allows editing details decides read-only state of the
                // header controls and both edit grids for the whole life of the form.
                var allowEdit = contract.IsEditDetailsContract();
                _contract = contract;
                _contractLine = contractLine;

                _isEditingDistributionValues = false;
                // Creates the grid wrappers, the log menu and the binds; FillControls and
                // SetEvents both depend on what it builds.
                FormatControls(allowEdit);

                // May create default rows and switch the form to EDIT, which is why the mode check
                // below runs after it.
                FillControls(contractLine);
                SetEvents();
                SetAllText();

                // The button caption is set to the VIEW text even when the form stays in EDIT
                // because defaults were generated.
                if (!_isEditingDistributionValues) UpdateFormMode(cmdOk, BoFormMode.VIEW);
                SetTextButtonTranslation(cmdOk, BoFormMode.VIEW);
                SetEnableCmdReplicate();
            }
            catch (Exception ex)
            {
                // A setup error is only reported on the status bar; the constructor still
                // completes and the form can be shown.
                Application.GetInstance().SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }

            #endregion
        }

        /// <summary>
        /// Runs the per-control formatting in a fixed order: header controls, the three grids, the
        /// log menu on the values grid, and finally the binds whose change handler switches the
        /// form mode.
        /// </summary>
        private void FormatControls(bool edit)
        {
            txtDistributionPercent.ReadOnly = !edit;
            chkHasParticipation.Enabled = edit;

            FormatGridUndertakings();
            FormatGridValues(edit);
            FormatGridAccounting(edit);
            CreateDistributionValueViewLog();

            SetBinds();
        }

        private void CreateDistributionValueViewLog()
        {
            // Adds a context-menu entry on the values grid that opens the change log of the
            // selected row.
            grdDistributionValues.ContextMenuStrip.Items.Add("Visualizar Log", null, this.mnuViewLogDistributionValue_Click);
            viewDistributionValues.CreateMenuExport();
        }

        /// <summary>
        /// Copies the focused undertaking's stored settings onto every other undertaking of the
        /// contract through the service, then reloads the whole form. The button is enabled only in
        /// VIEW mode, so no unsaved grid edits exist when this runs.
        /// </summary>
        private void CmdReplicateOn_Click(object sender, EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.DistributionInvestorDistributionValueReplicate, PermissionType.CREATE);
                // The user is warned that the other undertakings' settings will be overwritten;
                // declining ends the handler with nothing changed.
                if (!this.ConfirmQuertion("Deseja replicar as configurações do empreendimento selecionado para todos os empreendimentos desse contrato?".i18n()
                        + "{0}Atenção:{0}Todas as configurações dos outros empreendimentos desse contrato serão subistituidas!".i18n(Environment.NewLine))) return;
                // GetRow gives null when no undertaking row is focused, which is turned into an
                // explicit error message below.
                var focusedRow = viewUndertakings.GetRow(viewUndertakings.FocusedRowHandle) as ContractLineDistributionUndertaking;
                if (focusedRow == null)
                {
                    throw new Exception("Nenhum empreendimento selecionado para replicar os valores e a contabilização".i18n());
                }

                // Called without an undertaking, FillClass only copies the header controls into
                // the contract line.
                FillClass();
                _contractLineDistributionValueService.ReplicateDistributionValuesOnContrac(_contractLine, focusedRow.UndertakingId, Connection.Instance.ConnectionParameter.UserName);

                // Rebuilds every undertaking from the service so the grids show the replicated
                // data.
                FillControls(_contractLine);
                ShowSucessfullMessage("Configurações replicadas com sucesso".i18n());

            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Opens the change log only for a row that exists in the database; a selection in state
        /// New, or no selection, does nothing.
        /// </summary>
        private void mnuViewLogDistributionValue_Click(object sender, EventArgs e)
        {
            try
            {
                var selectedSchedule = viewDistributionValues.GetSelected<ContractLineDistributionValue>();

                if (selectedSchedule != null && selectedSchedule.StateRecord != eState.New)
                {
                    var form = new ChangeLogForm(selectedSchedule);
                    form.Show();
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Both header controls share one change handler, so editing either the percent or the
        /// participation flag moves the form into UPDATE mode.
        /// </summary>
        private void SetBinds()
        {
            _binds.Add(ContractLineAbstract.FieldsName.DistributionPercent, txtDistributionPercent);
            _binds.Add(ContractLineAbstract.FieldsName.HasParticipation, chkHasParticipation);

            _binds.OnChangeValue(SetUpdateFormMode);
        }

        /// <summary>
        /// Runs whenever a bound header control changes. A line in state New keeps that state so it
        /// is still inserted; any other line is flagged modified. UPDATE mode then disables the
        /// replicate buttons until the next save.
        /// </summary>
        private void SetUpdateFormMode(object sender, BindChangedValueEventArgs bindChangedValueEventArgs)
        {
            try
            {
                if (_contractLine.StateRecord != eState.New)
                {
                    _contractLine.SetModifyState();
                }

                UpdateFormMode(cmdOk, BoFormMode.UPDATE);
                SetTextButtonTranslation(cmdOk, BoFormMode.UPDATE);
                SetEnableCmdReplicate();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Wires the grid and button handlers; relies on FormatControls having created the two
        /// GridViewEditable wrappers first.
        /// </summary>
        private void SetEvents()
        {
            _gridViewDistValue.OnRemoveList += GridViewDistValueOnRemoveList;
            viewDistributionValues.CellValueChanging += this.ViewExpParam_CellValueChanging;
            viewDistributionValues.CellValueChanged += this.ViewExpParam_CellValueChanged;
            viewDistributionValues.ValidatingEditor += this.ViewExpParam_ValidatingEditor;
            cmdReplicate.Click += CmdReplicate_Click;
            cmdReplicateOn.Click += CmdReplicateOn_Click;

            _gridViewDistAccounting.OnRemoveList += GridViewDistAccountingOnRemoveList;
            viewAccounting.CellValueChanged += ViewAccounting_CellValueChanged;
        }

        /// <summary>
        /// Both replicate buttons need a saved line (Id greater than 0) and no pending edits (VIEW
        /// mode). For example a new line with Id 0 keeps them disabled even in VIEW mode, and any
        /// edit disables them until Save returns to VIEW.
        /// </summary>
        private void SetEnableCmdReplicate()
        {
            cmdReplicate.Enabled = _contractLine.Id > 0 && FormMode == BoFormMode.VIEW;
            cmdReplicateOn.Enabled = _contractLine.Id > 0 && FormMode == BoFormMode.VIEW;
        }

        /// <summary>
        /// Opens the dialog that copies the focused undertaking's values and accountings to other
        /// contracts; the success message appears only when that dialog returns OK.
        /// </summary>
        private void CmdReplicate_Click(object sender, EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.DistributionInvestorDistributionValueReplicate, PermissionType.CREATE);

                FillClass();

                // ToList gives the dialog its own lists, but the row objects inside are the same
                // ones shown in the grids.
                var linesDistValue = _gridViewDistValue.Lines.ToList();
                var linesAccounting = _gridViewDistAccounting.Lines.ToList();

                var form = new ReplicateContractLineDistributionValuesForm(_contractLine, linesDistValue, linesAccounting);
                if (form.ShowDialog(this) != DialogResult.OK) return;

                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, true);
            }
        }

        /// <summary>
        /// Checks a cell edit of the values grid while it is still being typed, against the release
        /// type of the selected row.
        /// </summary>
        private void ViewExpParam_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var lineDistributionValue = viewDistributionValues.GetSelected<ContractLineDistributionValue>();
                // Only edits to the financial report column are checked; any other column leaves
                // this handler at once.
                if (e.Column.FieldName != ContractLineDistributionValue.FieldsName.FinancialReport) return;
                var releaseType = _listDistRealiseTypes.FirstOrDefault(x => x.Id == lineDistributionValue.DistributionReleaseTypeId);
                // A report is allowed for release types whose origin is FinancialReport or
                // AccountingAccountBalance; a row whose release type is not in the loaded list
                // passes.
                if (releaseType != null && releaseType.ValueOriginEnum != ReleaseValueOriginEnum.FinancialReport && releaseType.ValueOriginEnum != ReleaseValueOriginEnum.AccountingAccountBalance)
                {
                    throw new Exception("Seleção do relatório financeiro não permitido para esse tipo de movimento".i18n());
                }

                // Only release types whose origin is Calculated may use a calculation
                // type other than None. A null value is read as 0.
                if (releaseType != null && releaseType.ValueOriginEnum != ReleaseValueOriginEnum.Calculated && !((e.Value ?? "0").To<int>() == (int)CalculationTypeEnum.None))
                {
                    throw new Exception("Seleção do tipo de cálculo não permitido para esse tipo de movimento".i18n());
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Rejects a negative reference value: setting Valid to false with ErrorText makes the grid
        /// refuse the entry and show the message. For example -1 is refused while 0 and 10 are
        /// accepted; other columns are not checked.
        /// </summary>
        private void ViewExpParam_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                if (IsEditingLimitValue() && e.Value.To<decimal>() < 0) throw new Exception("Valor inválido".i18n());
            }
            catch (Exception ex)
            {
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }

        /// <summary>
        /// After a committed cell change, re-checks the rules for the IRRF flag, the financial
        /// report and the calculation type, then marks the row modified and the form in EDIT. A
        /// failed check jumps to the catch, so the row state and form mode are then left as they
        /// were.
        /// </summary>
        private void ViewExpParam_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var lineDistributionValue = viewDistributionValues.GetSelected<ContractLineDistributionValue>();

                if (e.Column.FieldName == ContractLineDistributionValue.FieldsName.AddToIrrfBase)
                {
                    var releaseType = _listDistRealiseTypes.FirstOrDefault(x => x.Id == lineDistributionValue.DistributionReleaseTypeId);
                    // Release types flagged System may not be added to the IRRF base.
                    if (releaseType != null && releaseType.System)
                    {
                        throw new Exception("Tipo de Lançamento não permite adição na base de IRRF".i18n());
                    }

                }

                if (e.Column.FieldName == ContractLineDistributionValue.FieldsName.FinancialReport)
                {
                    var releaseType = _listDistRealiseTypes.FirstOrDefault(x => x.Id == lineDistributionValue.DistributionReleaseTypeId);
                    if (releaseType != null && releaseType.ValueOriginEnum != ReleaseValueOriginEnum.FinancialReport && releaseType.ValueOriginEnum != ReleaseValueOriginEnum.AccountingAccountBalance)
                    {
                        throw new Exception("Seleção do relatório financeiro não permitido para esse tipo de movimento".i18n());
                    }
                }

                if (e.Column.FieldName == ContractLineDistributionValue.FieldsName.CalculationTypeId)
                {
                    var releaseType = _listDistRealiseTypes.FirstOrDefault(x => x.Id == lineDistributionValue.DistributionReleaseTypeId);
                    // A null value counts as 0; release types whose origin is not Calculated
                    // accept only the None calculation type.
                    if (releaseType != null && releaseType.ValueOriginEnum != ReleaseValueOriginEnum.Calculated && !((e.Value ?? "0").To<int>() == (int)CalculationTypeEnum.None))
                    {
                        throw new Exception("Seleção do tipo de cálculo não permitido para esse tipo de movimento.".i18n());
                    }
                }

                // Without a selected row there is nothing to flag, though the checks above have
                // already run.
                if (lineDistributionValue == null) return;

                lineDistributionValue.SetModifyState();
                SetFormMode(BoFormMode.EDIT);
                SetEnableCmdReplicate();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Tracks edits in the accounting grid: a New row keeps its state so it is still inserted,
        /// any other row is flagged modified, and the form moves to EDIT.
        /// </summary>
        private void ViewAccounting_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var accounting = viewAccounting.GetSelected<ContractLineDistributionAccounting>();
                if (accounting == null) return;
                if (accounting.StateRecord != eState.New) accounting.SetModifyState();
                SetFormMode(BoFormMode.EDIT);
                SetEnableCmdReplicate();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Runs when the user removes a row of the values grid; the work is in
        /// RemoveExpressionParam.
        /// </summary>
        private void GridViewDistValueOnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                RemoveExpressionParam();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Removing a New accounting row drops it from the grid lines and from the contract line's
        /// list, since it was never stored; a stored row stays in the list flagged removed.
        /// </summary>
        private void GridViewDistAccountingOnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var accounting = viewAccounting.GetSelected<ContractLineDistributionAccounting>();

                if (accounting == null) return;

                if (eState.New.Equals(accounting.StateRecord))
                {
                    _gridViewDistAccounting.Lines.Remove(accounting);
                    _contractLine.DistributionAccountings.Remove(accounting);
                }
                else accounting.StateRecord = eState.removed;

                SetFormMode(BoFormMode.EDIT);
                SetEnableCmdReplicate();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Calls UpdateFormMode only when the mode actually changes, but always refreshes the OK
        /// caption for the requested mode.
        /// </summary>
        private void SetFormMode(BoFormMode boFormMode)
        {
            if (!FormMode.Equals(boFormMode)) UpdateFormMode(cmdOk, boFormMode);
            SetTextButtonTranslation(cmdOk, boFormMode);
        }

        /// <summary>
        /// Builds the undertaking grid from the column metadata of a new
        /// ContractLineDistributionUndertaking, shows only code and name, and hooks the focus
        /// change that swaps the lower grids between undertakings.
        /// </summary>
        private void FormatGridUndertakings()
        {
            var columnsOptions = DBContractOne.CreateObject<ContractLineDistributionUndertaking>().Collumns;
            viewUndertakings.FormatGrid(columnsOptions);
            viewUndertakings.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.False;
            viewUndertakings.SetVisbleOnly(new List<string>()
            {
                ContractLineDistributionUndertaking.FieldsName.UndertakingCode,
                ContractLineDistributionUndertaking.FieldsName.UndertakingName
            });
            viewUndertakings.BestFitColumns();
            viewUndertakings.FocusedRowChanged += ViewUndertakingsOnFocusedRowChanged;
        }

        /// <summary>
        /// Keeps each undertaking's edits when the user moves to another one: the grids are written
        /// back into the row losing focus before they are reloaded from the row gaining focus.
        /// GetRow returns null for an invalid handle, such as when there was no previous row.
        /// FillControls never fills the value and accounting grids itself; they are loaded here.
        /// </summary>
        private void ViewUndertakingsOnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                var previousContractLineDistributionUndertaking = (ContractLineDistributionUndertaking)viewUndertakings.GetRow(e.PrevFocusedRowHandle);
                if (previousContractLineDistributionUndertaking != null)
                {
                    FillClass(previousContractLineDistributionUndertaking);
                }

                var focusedContractLineDistributionUndertaking = (ContractLineDistributionUndertaking)viewUndertakings.GetRow(e.FocusedRowHandle);
                if (focusedContractLineDistributionUndertaking == null) return;

                FillDistributionValues(focusedContractLineDistributionUndertaking);
                FillDistributionAccountings(focusedContractLineDistributionUndertaking);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Configures the values grid: loads the release types and the calculation types that
        /// CalculationType.IsFromSystemAndNotNone does not exclude, creates the editable wrapper
        /// over an empty list, and sets visible and editable columns, combos, choosers and number
        /// format.
        /// </summary>
        private void FormatGridValues(bool edit)
        {
            _listDistRealiseTypes = DBContractOne.GetAll<DistributionReleaseType>();
            var calculationTypes = DBContractOne.GetAll<CalculationType>()
                .Where(x => !CalculationType.IsFromSystemAndNotNone(x.ID)).ToList();

            _gridViewDistValue = new GridViewEditable<ContractLineDistributionValue>(viewDistributionValues, new List<ContractLineDistributionValue>());
            viewDistributionValues.SetVisbleOnly(
                new List<string>()
                {
                    ContractLineDistributionValue.FieldsName.DistributionReleaseTypeId,
                    ContractLineDistributionValue.FieldsName.SpreadsheetBase,
                    ContractLineDistributionValue.FieldsName.AddToIrrfBase,
                    ContractLineDistributionValue.FieldsName.ReferenceValue,
                    ContractLineDistributionValue.FieldsName.AccountBalance,
                    ContractLineDistributionValue.FieldsName.FinancialReport,
                    ContractLineDistributionValue.FieldsName.FinancialReportCategory,
                    ContractLineDistributionValue.FieldsName.CalculationTypeId,
                });
            // FinancialReportCategory is visible but not in this editable list; its value is set
            // by the category chooser's AfterTryGetRecord handler.
            viewDistributionValues.SetEditable(new List<string>()
                {
                    ContractLineDistributionValue.FieldsName.DistributionReleaseTypeId,
                    ContractLineDistributionValue.FieldsName.SpreadsheetBase,
                    ContractLineDistributionValue.FieldsName.AddToIrrfBase,
                    ContractLineDistributionValue.FieldsName.ReferenceValue,
                    ContractLineDistributionValue.FieldsName.AccountBalance,
                    ContractLineDistributionValue.FieldsName.FinancialReport,
                    ContractLineDistributionValue.FieldsName.CalculationTypeId
                }
                , edit);

            var addToIrrfBaseColumn = viewDistributionValues.Columns[ContractLineDistributionValue.FieldsName.AddToIrrfBase];
            addToIrrfBaseColumn.ComoBooleano();

            var financialReleaseTypeIdcolumn = viewDistributionValues.Columns[ContractLineDistributionValue.FieldsName.DistributionReleaseTypeId];
            financialReleaseTypeIdcolumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            // Shows the release type id as its name, picked from the same list the validation
            // handlers use.
            financialReleaseTypeIdcolumn.ComoCombo(DistributionReleaseType.FieldsName.Id, DistributionReleaseType.FieldsName.Name, _listDistRealiseTypes);

            var calculationTypeIdColumn = viewDistributionValues.Columns[ContractLineDistributionValue.FieldsName.CalculationTypeId];
            calculationTypeIdColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            // The combo offers only the filtered calculation types.
            calculationTypeIdColumn.ComoCombo(CalculationType.FieldsName.ID, CalculationType.FieldsName.Description, calculationTypes);


            // The code column gets a linked button to G/L accounts and a chooser that writes both
            // the code and the name column, even though the name column is not among the visible
            // ones.
            var accountBalanceColumnCode = viewDistributionValues.Columns[ContractLineDistributionValue.FieldsName.AccountBalance];
            var accountBalnceColumnName = viewDistributionValues.Columns[ContractLineDistributionValue.FieldsName.AccountBalanceName];
            accountBalanceColumnCode.SetLinkedButton(BoLinkedObject.lf_GLAccounts);
            FormatChooseAccountBalance(accountBalanceColumnCode, accountBalnceColumnName);

            var financialReportCollum = viewDistributionValues.Columns[ContractLineDistributionValue.FieldsName.FinancialReport];
            var financialReportNameCollumn = viewDistributionValues.Columns[ContractLineDistributionValue.FieldsName.FinancialReportName];
            var financialReportCategoryCollumn = viewDistributionValues.Columns[ContractLineDistributionValue.FieldsName.FinancialReportCategory];
            FormatChooseFinancialReport(financialReportCollum, financialReportNameCollumn);
            FormatChooseFinancialReportCategory(financialReportCategoryCollumn, financialReportNameCollumn);

            // ReferenceValue uses the n2 format, so 1234.5 shows as 1,234.50 under an en-US
            // culture.
            GridViewFormatHelper.FormatNumericColumn(viewDistributionValues, "n2", ContractLineDistributionValue.FieldsName.ReferenceValue);

            // The wrapper's read-only state follows the same edit flag used for the editable
            // columns.
            _gridViewDistValue.ReadOnly = !edit;
            _gridViewDistValue.InactiveBestFitColumns = false;
            viewDistributionValues.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.False;
            viewDistributionValues.OptionsView.ColumnAutoWidth = false;
        }

        /// <summary>
        /// Configures the accounting grid with a single visible column, the accounting scenario,
        /// edited through a combo of scenario descriptions 200 pixels wide.
        /// </summary>
        private void FormatGridAccounting(bool edit)
        {
            _listAccountingScenario = DBContractOne.GetAll<AccountingScenario>();
            _gridViewDistAccounting = new GridViewEditable<ContractLineDistributionAccounting>(viewAccounting, new List<ContractLineDistributionAccounting>());
            viewAccounting.SetVisbleOnly(
                new List<string>()
                {
                    ContractLineDistributionAccounting.FieldsName.AccountingScenarioId
                });
            viewAccounting.SetEditable(new List<string>()
                {
                    ContractLineDistributionAccounting.FieldsName.AccountingScenarioId
                }
                , edit);

            var accountingScenarioIdColumn = viewAccounting.Columns[ContractLineDistributionAccounting.FieldsName.AccountingScenarioId];
            accountingScenarioIdColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            accountingScenarioIdColumn.ComoCombo(AccountingScenario.FieldsName.Id, AccountingScenario.FieldsName.Description, _listAccountingScenario);

            _gridViewDistAccounting.ReadOnly = !edit;
            _gridViewDistAccounting.InactiveBestFitColumns = false;
            viewAccounting.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.False;
            viewAccounting.OptionsView.ColumnAutoWidth = false;
            viewAccounting.Columns[ContractLineDistributionAccounting.FieldsName.AccountingScenarioId].Width = 200;
        }

        /// <summary>
        /// Attaches a chooser of financial report categories to the category column. Before the
        /// list opens, the selected row's release type is checked and the query is narrowed to
        /// categories of the report already chosen on that row.
        /// </summary>
        private void FormatChooseFinancialReportCategory(GridColumn financialReportCategoryCollumn, GridColumn financialReportNameCollumn)
        {
            var reportCategories = new FinancialReportCategories(Program.GetCompanyDb());
            var queryReportCategorie = new TableQuery(reportCategories);

            var chooseReportCategory = new ChooseFromListHelper(financialReportCategoryCollumn, financialReportNameCollumn,
                queryReportCategorie, FinancialReportCategories.FieldsName.CatId, FinancialReportCategories.FieldsName.Name, "Procurando Contas do Relatório Financeiro".i18n());


            chooseReportCategory.VisbleColumns.Add(FinancialReportCategories.FieldsName.CatId);
            chooseReportCategory.VisbleColumns.Add(FinancialReportCategories.FieldsName.TemplateId);
            chooseReportCategory.VisbleColumns.Add(FinancialReportCategories.FieldsName.Name);
            chooseReportCategory.BeforeTryGetRecord += (s, e) =>
            {
                try
                {
                    var row = viewDistributionValues.GetSelected<ContractLineDistributionValue>();
                    if (row == null || row.DistributionReleaseTypeId == 0) return;
                    var releaseType = _listDistRealiseTypes.FirstOrDefault(x => x.Id == row.DistributionReleaseTypeId);
                    if (releaseType != null && releaseType.ValueOriginEnum != ReleaseValueOriginEnum.FinancialReport && releaseType.ValueOriginEnum != ReleaseValueOriginEnum.AccountingAccountBalance)
                    {
                        throw new Exception("Seleção do relatório financeiro não permitida para esse tipo de movimento".i18n());
                    }

                    queryReportCategorie.Where.Clear();
                    // Categories are filtered by TemplateId equal to the row's FinancialReport, so
                    // a row whose report is 12 lists only categories with TemplateId 12; the
                    // report must be chosen first.
                    queryReportCategorie.Where.Add(new QueryParam(reportCategories.Collumns[FinancialReportCategories.FieldsName.TemplateId], eCondition.Equal, row.FinancialReport));
                }
                catch (Exception ex)
                {
                    // Cancelling stops the chooser from opening after the error is shown.
                    e.Cancel = true;
                    ShowMessageError(ex, false);
                }
            };

            chooseReportCategory.AfterTryGetRecord += chooseReportCategory_AfterTryGetRecord;
        }

        /// <summary>
        /// Writes the chosen category id, as text, into the focused row and marks a stored row
        /// modified; a New row keeps state New so it is still inserted.
        /// </summary>
        private void chooseReportCategory_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var row = viewDistributionValues.GetRow(viewDistributionValues.FocusedRowHandle) as ContractLineDistributionValue;
                if (row == null) return;

                row.FinancialReportCategory = e.Record[FinancialReportCategories.FieldsName.CatId].ToString();

                // Adds the row to the wrapper's lines when it is not there yet, so the edit is
                // carried along by FillClass and Save.
                if (!_gridViewDistValue.Lines.Contains(row)) _gridViewDistValue.Lines.Add(row);

                if (row.StateRecord == eState.normal)
                {
                    row.StateRecord = eState.modified;
                }

                // FillAll refreshes the grid from the lines, and the form moves to UPDATE so OK
                // saves.
                _gridViewDistValue.FillAll();
                _gridViewDistValue.InactiveBestFitColumns = true;
                UpdateFormMode(cmdOk, BoFormMode.UPDATE);
                SetTextButtonTranslation(cmdOk, BoFormMode.UPDATE);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// A financial report can be chosen only for release types whose origin is FinancialReport or
        /// AccountingAccountBalance.
        /// </summary>
        private void FormatChooseFinancialReport(GridColumn financialReportCollum, GridColumn financialReportNameCollumn)
        {
            var reportDb = new FinancialReportTemplate(Program.GetCompanyDb());
            var queryReport = new TableQuery(reportDb);

            var chooseReport = new ChooseFromListHelper(financialReportCollum, financialReportNameCollumn,
                queryReport, FinancialReportTemplate.FieldsName.AbsId, FinancialReportTemplate.FieldsName.Name, "Procurando Relatório Financeiro".i18n());
            chooseReport.VisbleColumns.Add(FinancialReportTemplate.FieldsName.AbsId);
            chooseReport.VisbleColumns.Add(FinancialReportTemplate.FieldsName.Name);
            // No query filter is needed for reports; this hook only blocks the lookup for release
            // types that may not carry a report.
            chooseReport.BeforeTryGetRecord += (s, e) =>
            {
                try
                {
                    var row = viewDistributionValues.GetSelected<ContractLineDistributionValue>();
                    if (row == null || row.DistributionReleaseTypeId == 0) return;
                    var releaseType = _listDistRealiseTypes.FirstOrDefault(x => x.Id == row.DistributionReleaseTypeId);
                    if (releaseType != null && releaseType.ValueOriginEnum != ReleaseValueOriginEnum.FinancialReport && releaseType.ValueOriginEnum != ReleaseValueOriginEnum.AccountingAccountBalance)
                    {
                        throw new Exception("Seleção do relatório financeiro não permitida para esse tipo de movimento".i18n());
                    }
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    ShowMessageError(ex, false);
                }
            };

            chooseReport.AfterTryGetRecord += chooseReport_AfterTryGetRecord;
        }

        /// <summary>
        /// Stores the chosen report id and name as text on the focused row; the id stored here is
        /// what the category chooser filters on.
        /// </summary>
        private void chooseReport_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var row = viewDistributionValues.GetRow(viewDistributionValues.FocusedRowHandle) as ContractLineDistributionValue;
                if (row == null) return;

                row.FinancialReport = e.Record[FinancialReportTemplate.FieldsName.AbsId].ToString();
                row.FinancialReportName = e.Record[FinancialReportTemplate.FieldsName.Name].ToString();

                if (!_gridViewDistValue.Lines.Contains(row)) _gridViewDistValue.Lines.Add(row);

                if (row.StateRecord == eState.normal)
                {
                    row.StateRecord = eState.modified;
                }

                _gridViewDistValue.FillAll();
                _gridViewDistValue.InactiveBestFitColumns = true;
                UpdateFormMode(cmdOk, BoFormMode.UPDATE);
                SetTextButtonTranslation(cmdOk, BoFormMode.UPDATE);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// A balance account can be chosen only for release types whose origin is
        /// AccountingAccountBalance.
        /// </summary>
        private void FormatChooseAccountBalance(GridColumn accountBalance, GridColumn accountBalanceName)
        {
            var accountsDb = new ChartOfAccount(Program.GetCompanyDb());
            var queryAccounts = new TableQuery(accountsDb);

            var chooseAccount = new ChooseFromListHelper(accountBalance, accountBalanceName, queryAccounts,
                ChartOfAccount.FieldsName.AcctCode, ChartOfAccount.FieldsName.AcctName, "Procurando Contas".i18n());
            chooseAccount.VisbleColumns.Add(ChartOfAccount.FieldsName.AcctCode);
            chooseAccount.VisbleColumns.Add(ChartOfAccount.FieldsName.AcctName);
            // Only release types whose origin is AccountingAccountBalance may pick an account; a
            // row with no release type (Id 0) is not checked.
            chooseAccount.BeforeTryGetRecord += (s, e) =>
            {
                try
                {
                    var row = viewDistributionValues.GetSelected<ContractLineDistributionValue>();
                    if (row == null || row.DistributionReleaseTypeId == 0) return;
                    var releaseType = _listDistRealiseTypes.FirstOrDefault(x => x.Id == row.DistributionReleaseTypeId);
                    if (releaseType != null && releaseType.ValueOriginEnum != ReleaseValueOriginEnum.AccountingAccountBalance)
                    {
                        throw new Exception("Seleção da Conta Saldo não permitida para esse tipo de movimento".i18n());
                    }
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    ShowMessageError(ex, false);
                }
            };

            chooseAccount.AfterTryGetRecord += chooseAccount_AfterTryGetRecord;
        }

        /// <summary>
        /// Stores the chosen account code and name on the focused row, adds it to the lines if
        /// missing, marks a stored row modified and switches to UPDATE.
        /// </summary>
        private void chooseAccount_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var row = viewDistributionValues.GetRow(viewDistributionValues.FocusedRowHandle) as ContractLineDistributionValue;
                if (row == null) return;

                row.AccountBalance = e.Record[ChartOfAccount.FieldsName.AcctCode].ToString();
                row.AccountBalanceName = e.Record[ChartOfAccount.FieldsName.AcctName].ToString();

                if (!_gridViewDistValue.Lines.Contains(row)) _gridViewDistValue.Lines.Add(row);

                if (row.StateRecord == eState.normal)
                {
                    row.StateRecord = eState.modified;
                }

                _gridViewDistValue.FillAll();
                UpdateFormMode(cmdOk, BoFormMode.UPDATE);
                SetTextButtonTranslation(cmdOk, BoFormMode.UPDATE);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Rebuilds the undertaking list from the service: each undertaking of the contract gets
        /// the values and accountings from CreateBy whose UndertakingId matches its own. The list
        /// becomes the undertaking grid's data source, which Save later reads back.
        /// </summary>
        private void FillControls(ContractLine contractLine)
        {
            // Header controls are filled first from the line's bound fields.
            _binds.FillControls(contractLine);

            var undertakings = new List<ContractLineDistributionUndertaking>();
            contractLine.FillDistributionValues();
            contractLine.FillDistributionAccountings();
            var undertakingsItens = _contractLineDistributionValueService.GetUndertakingBy(contractLine.ContractId);
            // Item1 holds value rows and Item2 accounting rows for all undertakings of the line at
            // once.
            var distributionTuple = _contractLineDistributionValueService.CreateBy(contractLine);
            undertakingsItens.ForEach(under =>
            {
                var undertaKing = DBContractOne.CreateObject<ContractLineDistributionUndertaking>();
                undertaKing.ContractId = contractLine.ContractId;
                undertaKing.ContractLineId = contractLine.Id;
                undertaKing.UndertakingId = under.Id;
                undertaKing.UndertakingCode = under.Code;
                undertaKing.UndertakingName = under.Name;
                undertaKing.DistributionValues = distributionTuple.Item1
                    .Where(x => x.UndertakingId == undertaKing.UndertakingId)
                    .ToList();
                undertaKing.DistributionAccountings = distributionTuple.Item2
                    .Where(x => x.UndertakingId == undertaKing.UndertakingId)
                    .ToList();

                // The test is on all value rows, not this undertaking's: if none exist, every
                // undertaking gets defaults, while an undertaking missing values when others have
                // them keeps an empty list. Defaults are one row per System release type, both
                // flags false, LimitValueRef pointing to the row itself; with 3 undertakings and 2
                // System types that makes 6 new rows, 2 each.
                if (!distributionTuple.Item1.Any())
                {
                    // The System release types are queried again for each undertaking that needs
                    // defaults.
                    var releaseTypes = DBContractOne.GetAll<DistributionReleaseType>(new KeyValuePair<string, object>(DistributionReleaseType.FieldsName.System, true));
                    var listDistributionValue = new List<ContractLineDistributionValue>();
                    releaseTypes.ForEach(type =>
                    {
                        var distributionValue = DBContractOne.CreateObject<ContractLineDistributionValue>();
                        distributionValue.DistributionReleaseTypeId = type.Id;
                        distributionValue.UndertakingId = under.Id;
                        distributionValue.AddToIrrfBase = false;
                        distributionValue.SpreadsheetBase = false;
                        distributionValue.LimitValueRef = distributionValue;
                        listDistributionValue.Add(distributionValue);
                    });

                    // Marks the form as editing so the constructor keeps it in EDIT and the
                    // generated rows can be saved.
                    _isEditingDistributionValues = true;
                    SetFormMode(BoFormMode.EDIT);

                    undertaKing.DistributionValues = listDistributionValue;
                }

                undertakings.Add(undertaKing);
            });

            // With one undertaking there is no other undertaking to replicate to, so the button is
            // hidden.
            cmdReplicateOn.Visible = undertakings.Count > 1;

            viewUndertakings.GridControl.DataSource = undertakings;
            // With no undertakings nothing is focused and the value and accounting grids are not
            // reloaded.
            if (undertakings.Any()) viewUndertakings.FocusedRowHandle = 0;
            viewUndertakings.BestFitColumns();
        }

        /// <summary>
        /// A null list is replaced by an empty one so the wrapper always has lines to edit and
        /// remove from.
        /// </summary>
        private void FillDistributionAccountings(ContractLineDistributionUndertaking contractLineDistributionUndertaking)
        {

            _gridViewDistAccounting.Lines = contractLineDistributionUndertaking.DistributionAccountings ?? new List<ContractLineDistributionAccounting>();
            _gridViewDistAccounting.FillAll();

            viewAccounting.OptionsView.ColumnAutoWidth = false;
            viewAccounting.BestFitColumns();
        }

        private void FillDistributionValues(ContractLineDistributionUndertaking contractLineDistributionUndertaking)
        {

            _gridViewDistValue.Lines = contractLineDistributionUndertaking.DistributionValues ?? new List<ContractLineDistributionValue>();
            _gridViewDistValue.FillAll();

            viewDistributionValues.OptionsView.ColumnAutoWidth = false;
            viewDistributionValues.BestFitColumns();
        }

        /// <summary>
        /// Removes the selected value row: a New row is dropped from the grid lines and from the
        /// contract line's list, a stored row stays flagged removed. Either way the form enters
        /// EDIT and the replicate buttons turn off.
        /// </summary>
        private void RemoveExpressionParam()
        {
            var expParam = viewDistributionValues.GetSelected<ContractLineDistributionValue>();
            if (expParam == null) return;
            if (eState.New.Equals(expParam.StateRecord))
            {
                _gridViewDistValue.Lines.Remove(expParam);
                _contractLine.DistributionValues.Remove(expParam);
            }
            else expParam.StateRecord = eState.removed;

            SetFormMode(BoFormMode.EDIT);
            SetEnableCmdReplicate();
        }

        /// <summary>
        /// True only when the focused column of the values grid is ReferenceValue, the one column
        /// whose entries must not be negative.
        /// </summary>
        private bool IsEditingLimitValue() => viewDistributionValues.FocusedColumn.FieldName.Equals(ContractLineDistributionValue.FieldsName.ReferenceValue);

        /// <summary>
        /// Always copies the header controls into the contract line. With an undertaking it also
        /// writes the grid lines back into it: every value row gets the undertaking, contract and
        /// line ids, while only New or modified accounting rows get the ids plus change date and
        /// user, leaving normal and removed rows as they were.
        /// </summary>
        private void FillClass(ContractLineDistributionUndertaking undertaking = null)
        {
            _binds.FillClass(_contractLine);

            if (undertaking == null) return;

            var distributionValues = _gridViewDistValue.Lines.ToList();
            var distributionAccountings = _gridViewDistAccounting.Lines.ToList();
            distributionAccountings.ForEach(c =>
            {
                if (c.StateRecord != eState.New && c.StateRecord != eState.modified) return;
                c.DateChange = DateTime.Now;
                c.UserChange = Program.GetUserName();
                c.UndertakingId = undertaking.UndertakingId;
                c.ContractLineId = _contractLine.Id;
            });
            distributionValues.ForEach(v =>
            {
                v.UndertakingId = undertaking.UndertakingId;
                v.ContractId = _contractLine.ContractId;
                v.ContractLineId = _contractLine.Id;
            });

            // ToList gave new lists, so the undertaking no longer shares its list objects with the
            // grid wrappers.
            undertaking.DistributionValues = distributionValues;
            undertaking.DistributionAccountings = distributionAccountings;
        }

        /// <summary>
        /// Saves the lines of every undertaking at once. Declining the confirmation returns before
        /// the wait cursor is set; cmdOk_Click restores the cursor in its finally block.
        /// </summary>
        private void Save()
        {
            Permission.HasPermission(Security.DistributionInvestorDistributionValueEdit, PermissionType.CREATE);
            if (!FormHelper.UserConfirm(this, "Deseja salvar as alterações?".i18n())) return;
            Cursor = Cursors.WaitCursor;

            // Other undertakings were written back when they lost focus, so only the focused one
            // still has edits that live only in the grids.
            var currentUndertaking = (ContractLineDistributionUndertaking)viewUndertakings.GetRow(viewUndertakings.FocusedRowHandle);
            FillClass(currentUndertaking);

            var linesDistValue = new List<ContractLineDistributionValue>();
            var linesAccounting = new List<ContractLineDistributionAccounting>();

            // The data source is the list that FillControls assigned, so this cast holds as long
            // as FillControls is the only place that binds it.
            var contractLineDistributionUndertakings = (List<ContractLineDistributionUndertaking>)viewUndertakings.DataSource;
            contractLineDistributionUndertakings.ForEach(u =>
            {
                linesDistValue.AddRange(u.DistributionValues);
                linesAccounting.AddRange(u.DistributionAccountings);
            });

            // Passed to the service as true only for a contract that allows editing details and
            // has already been stored.
            var hasAdaptation = _contract.IsEditDetailsContract() && _contract.StateRecord != eState.New;

            _contractLineDistributionValueService.SaveInContractLine(_contractLine, linesDistValue, linesAccounting, hasAdaptation);
            // Back in VIEW mode, SetEnableCmdReplicate can re-enable the replicate buttons for a
            // line with Id above 0.
            UpdateFormMode(cmdOk, BoFormMode.VIEW);
            SetTextButtonTranslation(cmdOk, BoFormMode.VIEW);
            ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            SetEnableCmdReplicate();
        }

        /// <summary>
        /// OK saves while the form is in add or update mode and closes with DialogResult.OK
        /// otherwise, so after a save a second click is needed to close.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {

            try
            {
                if (this.IsFormAddOrUpdate())
                {
                    Save();
                }
                else
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                // Restores the wait cursor set by Save, also when Save throws.
                Cursor = Cursors.Default;
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch
            (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Applies the translated texts of the form and its labelled controls; the grid contents
        /// are not touched.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();

            chkHasParticipation.SetText();
            cmdReplicateOn.SetText();
            cmdReplicateOn.SetToolTip();
            groupBox1.SetText();
            gbCenarios.SetText();
            tblContabilizacao.SetText();
            tblValores.SetText();
            cmdReplicate.SetText();
            lblContractNumber.SetText();
            cmdCancel.SetText();
            cmdOk.SetText();
        }

        /// <summary>
        /// UPDATE and EDIT both show the update caption and VIEW shows OK; any other mode leaves
        /// the button text unchanged.
        /// </summary>
        private void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.VIEW:
                    pButton.Text = "&OK".i18n();
                    break;

                case BoFormMode.UPDATE:
                    pButton.Text = "&Atualizar".i18n();
                    break;

                case BoFormMode.EDIT:
                    pButton.Text = "&Atualizar".i18n();
                    break;
            }
        }
    }
}
