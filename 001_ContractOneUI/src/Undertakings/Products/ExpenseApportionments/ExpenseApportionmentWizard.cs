/*
 * A wizard form that builds and saves an expense apportionment in five steps. The steps are: pick
 * a company and main item, review the subitems and their accounting accounts, set the value and
 * percent to transfer for a period, set per-contract percentages, and view the result. Work
 * happens in SelectedPageChanging, keyed on the page being left. Leaving the welcome page loads an
 * AccountDefinition and creates an ExpenseApportionment from it. Later steps push accounts and the
 * period into it, and the last step saves it. AccDefinition and ExpApportionment are the shared
 * state. Their lists are bound straight to the grids, so grid edits change these objects in place.
 */
using ContractOne.Common;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions.Services;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.Services;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using Obberel.DI;
using Obberel.DI.B1.ChartOfAccounts;
using Obberel.DI.B1.Itens;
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
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ContractOne.DI.Contracts.ContractLineWeightDefs;

namespace ContractOne.UI.Undertakings.Products.ExpenseApportionments
{
    public partial class ExpenseApportionmentWizard : Obberel.UI.Form
    {
        /// <summary>
        /// Wraps viewAccDefItemLine and is created in FormatGridDefItemLine. Its Lines list is
        /// rebuilt for each focused subitem in FillGridAccDefinitionItemLine. SetEvents subscribes
        /// to it, so it must exist before SetEvents runs.
        /// </summary>
        private GridViewEditable<AccountDefinitionItemLine> _gridEditItemLine;
        
        private IItemService _itemServ;
        private IAccountingAccountService _accountServ;
        private ITableAdapterHelper _adapterHelper;
        private IAccountDefinitionItemService _defItemServ;
        private IAccountDefinitionItemLineService _defItemLineServ;
        private IAccountDefinitionService _accDefServ;
        private IExpenseApportionmentItemLineService _itemLineServ;
        private IContractLineWeightDefService _weightDefServ;
        private IExpenseApportionmentItemService _appItemServ;
        private IExpenseApportionmentService _expAppServ;

        /// <summary>
        /// Null until the welcome page is left with a company and item. GetCompanySource reads its
        /// CompanyId, so the account chooser depends on it being set first.
        /// </summary>
        private AccountDefinition AccDefinition { get; set; }
        /// <summary>
        /// Created from AccDefinition by the service. Its Items list is the DataSource of
        /// gridSetTransferPerc, gridAppItem and gridResult, so every page edits and shows the same
        /// item objects.
        /// </summary>
        private ExpenseApportionment ExpApportionment { get; set; }

        public ExpenseApportionmentWizard()
        {
            // Runs before InitializeComponent, so the permission check happens before any control
            // is built.
            Permission.HasPermission(Security.ExpenseApportionmentAdd, Obberel.DI.B1.UserPermissions.PermissionType.Open);
            InitializeComponent();

            // db is used only to format the grids. companyDb feeds the item and account queries in
            // FormatControls.
            var db = new DBContractOne();
            var companyDb = Program.GetCompanyDb();
            var helper = new LinkedButtonHelper();

            _itemServ = new ItemService();
            _accountServ = new AccountingAccountService();
            _adapterHelper = new TableAdapterHelper();
            _defItemServ = new AccountDefinitionItemService();
            _defItemLineServ = new AccountDefinitionItemLineService();
            // The account definition service gets the same adapter helper and definition item and
            // line service instances created just above.
            _accDefServ = new AccountDefinitionService(_adapterHelper, _defItemServ, _defItemLineServ);
            _itemLineServ = new ExpenseApportionmentItemLineService();
            _weightDefServ = new ContractLineWeightDefService();
            // One ExpenseApportionmentItemLineService instance is shared by the item service and
            // the apportionment service.
            _appItemServ = new ExpenseApportionmentItemService(_itemLineServ);
            _expAppServ = new ExpenseApportionmentService(_appItemServ, _itemLineServ, _weightDefServ, _defItemServ);

            // Order matters. FormatGrids creates _gridEditItemLine and the viewAccDefItemLine
            // columns that FormatAccount looks up. SetEvents then subscribes to _gridEditItemLine,
            // which would still be null if it ran first.
            FormatGrids(db);
            FormatControls(companyDb, helper);
            SetEvents();
        }

        /// <summary>
        /// Wires the item-line add and remove events, wizard navigation, focus changes for the
        /// three master grids, percent validation and recalculation for three grids, and the fill
        /// menu. The weight button's Click is wired in the designer instead.
        /// </summary>
        private void SetEvents()
        {
            _gridEditItemLine.OnAddList += _gridEditItemLine_OnAddList;
            _gridEditItemLine.OnRemoveList += _gridEditItemLine_OnRemoveList;
            wizardControl1.FinishClick += WizardControl1_FinishClick;
            wizardControl1.CancelClick += WizardControl1_CancelClick;
            wizardControl1.SelectedPageChanging += WizardControl1_SelectedPageChanging;
            wizardControl1.SelectedPageChanged += WizardControl1_SelectedPageChanged;
            viewAccountDefItem.FocusedRowChanged += ViewAccountDefItem_FocusedRowChanged;
            viewSetTransferPerc.FocusedRowChanged += ViewSetTransferPerc_FocusedRowChanged;
            viewAppItem.FocusedRowChanged += ViewAppItem_FocusedRowChanged;
            viewSetTransferPerc.ValidatingEditor += ViewSetTransferPerc_ValidatingEditor;
            viewAppItem.ValidatingEditor += ViewAppItem_ValidatingEditor;
            viewAppItemLine.ValidatingEditor += ViewAppItemLine_ValidatingEditor;
            viewSetTransferPerc.CellValueChanged += ViewSetTransferPerc_CellValueChanged;
            viewAppItem.CellValueChanged += ViewAppItem_CellValueChanged;
            viewAppItemLine.CellValueChanged += ViewAppItemLine_CellValueChanged;

            btnFillValueToTransfer.Click += BtnFillValueToTransfer_Click;
            btnFillValueByAccount.ItemClick += BtnFillValueByAccount_ItemClick;
            btnFillValueByLastRecord.ItemClick += BtnFillValueByLastRecord_ItemClick;
        }

        /// <summary>
        /// SetTransferValueByWeight switches to the wait cursor itself. The finally block puts the
        /// default cursor back even when it throws.
        /// </summary>
        private void btnSetTransferValueByWeight_Click(object sender, EventArgs e)
        {
            try
            {
                SetTransferValueByWeight();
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
        /// The drop-down button's own click only opens its popup menu. The actual fills run from
        /// the two menu items handled below.
        /// </summary>
        private void BtnFillValueToTransfer_Click(object sender, EventArgs e)
        {
            try
            {
                btnFillValueToTransfer.ShowDropDown();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Fills the value to transfer from accounting balances. Errors go to a message box, and
        /// the cursor is always restored.
        /// </summary>
        private void BtnFillValueByAccount_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                FillValuesToTransferByAccount();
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

        private void BtnFillValueByLastRecord_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                FillValuesToTransferByLastRecord();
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
        /// On failure, e.Cancel tells the editable grid to reject the new line. The reason is shown
        /// in the status bar rather than a dialog, so editing isn't interrupted.
        /// </summary>
        private void _gridEditItemLine_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                OnAddItemLine();
            }
            catch (Exception ex)
            {
                e.Cancel = true;

                SetTextOnStatusBar(ex.Message,
                    Obberel.UI.BoMessageTime.waitForShortTime,
                    Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Same pattern as the add handler: a failed removal cancels the grid's remove and reports
        /// in the status bar.
        /// </summary>
        private void _gridEditItemLine_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                OnRemoveItemLine();
            }
            catch (Exception ex)
            {
                e.Cancel = true;

                SetTextOnStatusBar(ex.Message,
                    Obberel.UI.BoMessageTime.waitForShortTime,
                    Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Saving already happened when the per-contract page was left, so Finish only reports
        /// success and closes with DialogResult.OK.
        /// </summary>
        private void WizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            try
            {
                DialogResult = DialogResult.OK;
                ShowSucessfullMessage("Operação realizada com sucesso.");
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// No save call is made here; the form just closes.
        /// </summary>
        private void WizardControl1_CancelClick(object sender, CancelEventArgs e)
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
        /// SelectedPage is still the page being left while this handler runs, so each IsPage check
        /// identifies the source page. Backward moves do nothing. Leaving the welcome page again
        /// after going back rebuilds AccDefinition and ExpApportionment and replaces any earlier
        /// edits.
        /// </summary>
        private void WizardControl1_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            try
            {
                if (FormHelper.IsForward(e.Direction))
                {
                    // The && chain stops at the first failing check. If the item is missing, only
                    // "Item não informado." is shown. Each check sets e.Cancel itself, so the
                    // wizard stays on the page.
                    if (IsPageWelcome() && InformedItem(e) && InformedCompany(e))
                    {
                        SetAccDefinitionItem();
                        SetExpenseApportionment();
                        FillGridAccDefinitionItem();
                    }

                    // The shown methods don't change SelectedPage, so at most one of these blocks
                    // matches per move. That holds even though they aren't chained with else.
                    if (IsPageAccDefinitionItem())
                    {
                        SetAccountsInExpApportionments();
                        FillGridTransferPercent();
                    }

                    // A missing start or end date cancels the move in InformedPeriod. The period
                    // is written into the apportionment only after both are present.
                    if (IsPageSetTransferPerc() && InformedPeriod(e))
                    {
                        SetPeriodInExpApp();
                        FillGridAppItem();
                    }

                    // Checks run cheapest first: every item at exactly 100% applied, then the
                    // user's confirmation. After that comes the service's check for an existing
                    // apportionment in the period, then the save. Anything that throws lands in
                    // the catch, which cancels the move, so the completion page is never shown
                    // without a save.
                    if (IsPageExpApp() && ValidIfAllHundredPercent(e) && IsValidProcess(e))
                    {
                        _expAppServ.ValidIfExistExpAppByPeriod(GetFilters());
                        AddExpenseApportionment();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception keeps the user on the current page. The finally resets the cursor
                // that AddExpenseApportionment or other steps may have set to wait.
                e.Cancel = true;
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Runs after the page is shown. Only the completion page needs setup: it locks navigation
        /// and binds the saved items.
        /// </summary>
        private void WizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            try
            {
                if (IsPageCompletion())
                {
                    SetCompletionPage();
                    SetGridResult();
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The grids are linked master-detail by hand. Moving focus on the subitem grid reloads its
        /// account lines below.
        /// </summary>
        private void ViewAccountDefItem_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                FillGridAccDefinitionItemLine();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message,
                    Obberel.UI.BoMessageTime.waitForShortTime,
                    Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Moving focus on the transfer-percent grid reloads the read-only account list in the
        /// collapsed lower panel.
        /// </summary>
        private void ViewSetTransferPerc_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                FillGridAccount();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message,
                    Obberel.UI.BoMessageTime.waitForShortTime,
                    Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Moving focus on an apportionment item reloads its per-contract lines.
        /// </summary>
        private void ViewAppItem_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                FillGridAppItemLine();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message,
                    Obberel.UI.BoMessageTime.waitForShortTime,
                    Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Only the TransferPercent column is range-checked; other columns pass. The exception from
        /// ValidPercentValue becomes the editor's error text, so the bad value isn't committed.
        /// </summary>
        private void ViewSetTransferPerc_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                if (IsEditingColumn(viewSetTransferPerc, ExpenseApportionmentItem.FieldsName.TransferPercent))
                    ValidPercentValue(e);
            }
            catch (Exception ex)
            {
                e.Valid = false;
                e.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Same percent check for the item grid on the per-contract page.
        /// </summary>
        private void ViewAppItem_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                if (IsEditingColumn(viewAppItem, ExpenseApportionmentItem.FieldsName.TransferPercent))
                    ValidPercentValue(e);
            }
            catch (Exception ex)
            {
                e.Valid = false;
                e.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Same percent check for the per-contract line grid, using the line's TransferPercent
        /// field name.
        /// </summary>
        private void ViewAppItemLine_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                if (IsEditingColumn(viewAppItemLine, ExpenseApportionmentItemLine.FieldsName.TransferPercent))
                    ValidPercentValue(e);
            }
            catch (Exception ex)
            {
                e.Valid = false;
                e.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Recomputes the item's TransferTotal after a percent or value edit on the transfer page.
        /// </summary>
        private void ViewSetTransferPerc_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                SetTransferTotalInAppItemFromViewTransferPer();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message,
                        Obberel.UI.BoMessageTime.waitForShortTime,
                        Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Recomputes the item's TransferTotal and redraws its contract lines after a percent or
        /// value edit on the per-contract page.
        /// </summary>
        private void ViewAppItem_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                SetTransferTotalInAppItem();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message,
                        Obberel.UI.BoMessageTime.waitForShortTime,
                        Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Recomputes the contract line's transfer value and the item's applied percent after a
        /// line percent edit.
        /// </summary>
        private void ViewAppItemLine_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                SetTransferValueInAppItemLine();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message,
                        Obberel.UI.BoMessageTime.waitForShortTime,
                        Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// This LinkedButtonHelper is used only to give the contract line grid its contract link.
        /// </summary>
        private void FormatGrids(DBContractOne db)
        {
            var helper = new LinkedButtonHelper();

            FormatGridAccDefinitionItem(db);
            FormatGridDefItemLine();
            FormatGridSetTransferPerc(db);
            FormatGridAccount(db);
            FormatGridAppItem(db);
            FormatGridAppItemLine(db, helper);
            FormatGridResult(db);
        }

        /// <summary>
        /// The list named dateColumns holds only ItemCode, which is made read-only. Only item code
        /// and name are visible.
        /// </summary>
        private void FormatGridAccDefinitionItem(DBContractOne db)
        {
            var dateColumns = new List<string>()
            {
                AccountDefinitionItem.FieldsName.ItemCode
            };

            var visibleColumns = new List<string>()
            {
                AccountDefinitionItem.FieldsName.ItemCode,
                AccountDefinitionItem.FieldsName.ItemName
            };

            viewAccountDefItem.FormatGrid<AccountDefinitionItem>(db);
            viewAccountDefItem.SetLinkedButton(viewAccountDefItem.Columns[AccountDefinitionItem.FieldsName.ItemCode], BoLinkedObject.lf_Items);
            viewAccountDefItem.SetVisbleOnly(visibleColumns);
            viewAccountDefItem.SetReadOnlyColumns(dateColumns);
        }

        /// <summary>
        /// Unlike the other views, FormatGrid isn't called here. The GridViewEditable wrapper is
        /// built around the view first. Account code and name are the only visible and editable
        /// columns.
        /// </summary>
        private void FormatGridDefItemLine()
        {
            _gridEditItemLine = new GridViewEditable<AccountDefinitionItemLine>(viewAccDefItemLine);

            var editableColumns = new List<string>()
            {
                AccountDefinitionItemLine.FieldsName.AcctCode,
                AccountDefinitionItemLine.FieldsName.AcctName
            };

            viewAccDefItemLine.SetLinkedButton(viewAccDefItemLine.Columns[AccountDefinitionItemLine.FieldsName.AcctCode], BoLinkedObject.lf_ChartOfAccounts);
            viewAccDefItemLine.SetVisbleOnly(editableColumns);
            viewAccDefItemLine.SetEditableOnly(editableColumns);
            // The balance column is added after SetVisbleOnly and SetEditableOnly have run, so
            // those calls never touch it. Its own settings keep it visible and read-only.
            AddAccountDefinitionItemLineColumn(viewAccDefItemLine);
        }

        /// <summary>
        /// The user types ValueToTransfer and TransferPercent. TransferTotal is derived by
        /// SetTransferTotal in the cell-changed handler. All three show with two decimals.
        /// </summary>
        private void FormatGridSetTransferPerc(DBContractOne db)
        {
            var visibleColumns = new List<string>()
            {
                ExpenseApportionmentItem.FieldsName.ItemCode,
                ExpenseApportionmentItem.FieldsName.ItemName,
                ExpenseApportionmentItem.FieldsName.ValueToTransfer,
                ExpenseApportionmentItem.FieldsName.TransferPercent,
                ExpenseApportionmentItem.FieldsName.TransferTotal
            };

            var editableColumns = new List<string>()
            {
                ExpenseApportionmentItem.FieldsName.ValueToTransfer,
                ExpenseApportionmentItem.FieldsName.TransferPercent
            };

            viewSetTransferPerc.FormatGrid<ExpenseApportionmentItem>(db);
            viewSetTransferPerc.SetVisbleOnly(visibleColumns);
            viewSetTransferPerc.SetEditableOnly(editableColumns);
            viewSetTransferPerc.SetLinkedButton(viewSetTransferPerc.Columns[ExpenseApportionmentItem.FieldsName.ItemCode], BoLinkedObject.lf_Items);
            viewSetTransferPerc.SetReadOnlyColumns(new List<string>() { ExpenseApportionmentItem.FieldsName.ItemCode});
            viewSetTransferPerc.FormatNumericColumn("n2", ExpenseApportionmentItem.FieldsName.ValueToTransfer, ExpenseApportionmentItem.FieldsName.TransferPercent, ExpenseApportionmentItem.FieldsName.TransferTotal);
        }

        /// <summary>
        /// Read-only view of the account lines behind the focused item on the transfer page. It
        /// gets the same balance column as the definition grid.
        /// </summary>
        private void FormatGridAccount(DBContractOne db)
        {
            var visibleColumns = new List<string>()
            {
                AccountDefinitionItemLine.FieldsName.AcctCode,
                AccountDefinitionItemLine.FieldsName.AcctName
            };

            viewAccount.FormatGrid<AccountDefinitionItemLine>(db);
            viewAccount.SetLinkedButton(viewAccount.Columns[AccountDefinitionItemLine.FieldsName.AcctCode], BoLinkedObject.lf_ChartOfAccounts);
            viewAccount.SetVisbleOnly(visibleColumns);
            viewAccount.SetReadOnlyColumns(new List<string>() { AccountDefinitionItemLine.FieldsName.AcctCode });
            AddAccountDefinitionItemLineColumn(viewAccount);
        }

        /// <summary>
        /// Besides the editable value and percent, shows the applied and not-applied percent and
        /// the weight sum and value. These let the user check the 100% rule before leaving the
        /// page.
        /// </summary>
        private void FormatGridAppItem(DBContractOne db)
        {
            var visibleColumns = new List<string>()
            {
                ExpenseApportionmentItem.FieldsName.ItemCode,
                ExpenseApportionmentItem.FieldsName.ItemName,
                ExpenseApportionmentItem.FieldsName.ValueToTransfer,
                ExpenseApportionmentItem.FieldsName.TransferPercent,
                ExpenseApportionmentItem.FieldsName.TransferTotal,
                ExpenseApportionmentItem.FieldsName.TransferPercentApplied,
                ExpenseApportionmentItem.FieldsName.TransferPercentNotApplied,
                ExpenseApportionmentItem.FieldsName.WeightSum,
                ExpenseApportionmentItem.FieldsName.WeightValue
            };

            var editableColumns = new List<string>()
            {
                ExpenseApportionmentItem.FieldsName.ValueToTransfer,
                ExpenseApportionmentItem.FieldsName.TransferPercent
            };

            viewAppItem.FormatGrid<ExpenseApportionmentItem>(db);
            viewAppItem.SetVisbleOnly(visibleColumns);
            viewAppItem.SetLinkedButton(viewAppItem.Columns[ExpenseApportionmentItem.FieldsName.ItemCode], BoLinkedObject.lf_Items);
            viewAppItem.SetReadOnlyColumns(new List<string>() { ExpenseApportionmentItem.FieldsName.ItemCode });
            viewAppItem.FormatNumericColumn("n2",
                ExpenseApportionmentItem.FieldsName.ValueToTransfer,
                ExpenseApportionmentItem.FieldsName.TransferPercent,
                ExpenseApportionmentItem.FieldsName.TransferTotal,
                ExpenseApportionmentItem.FieldsName.TransferPercentApplied);
            viewAppItem.FormatAppItemColor();
        }

        /// <summary>
        /// Per contract, only TransferPercent is editable. TransferValue is derived from it in
        /// SetTransferValueInAppItemLine. The card code and name columns are added after
        /// SetVisbleOnly, so they stay visible.
        /// </summary>
        private void FormatGridAppItemLine(DBContractOne db, LinkedButtonHelper lkButtonHelper)
        {
            var visibleColumns = new List<string>()
            {
                ExpenseApportionmentItemLine.FieldsName.ContractId,
                ExpenseApportionmentItemLine.FieldsName.TransferPercent,
                ExpenseApportionmentItemLine.FieldsName.TransferValue,
                ExpenseApportionmentItemLine.FieldsName.Weight,
            };

            var editableColumns = new List<string>()
            {
               ExpenseApportionmentItemLine.FieldsName.TransferPercent,
            };

            viewAppItemLine.FormatGrid<ExpenseApportionmentItemLine>(db);
            viewAppItemLine.SetVisbleOnly(visibleColumns);
            viewAppItemLine.SetEditableOnly(editableColumns);
            AddCardCodeColumn(viewAppItemLine);
            AddCardNameColumn(viewAppItemLine);
            lkButtonHelper.SetContract(viewAppItemLine, ExpenseApportionmentItemLine.FieldsName.ContractId);
            viewAppItemLine.SetReadOnlyColumns(new List<string>() { ExpenseApportionmentItemLine.FieldsName.ContractId });
            viewAppItemLine.FormatNumericColumn("n2", ExpenseApportionmentItemLine.FieldsName.TransferPercent, ExpenseApportionmentItemLine.FieldsName.TransferValue);
        }

        /// <summary>
        /// Adds a read-only, visible column bound by field name to the line's CardCode.
        /// </summary>
        public static void AddCardCodeColumn(GridView view)
        {
            GridColumn column = new GridColumn()
            {
                FieldName = ExpenseApportionmentItemLine.FieldsName.CardCode,
                Caption = ExpenseApportionmentItemLine.FieldsDescription.CardCode,
                OptionsColumn =
                        {
                            AllowEdit = false
                        },
                Visible = true
            };

            view.Columns.Add(column);
        }

        /// <summary>
        /// Adds a read-only, visible column bound by field name to the line's CardName.
        /// </summary>
        public static void AddCardNameColumn(GridView view)
        {
            GridColumn column = new GridColumn()
            {
                FieldName = ExpenseApportionmentItemLine.FieldsName.CardName,
                Caption = ExpenseApportionmentItemLine.FieldsDescription.CardName,
                OptionsColumn =
                        {
                            AllowEdit = false
                        },
                Visible = true
            };

            view.Columns.Add(column);
        }

        /// <summary>
        /// The status column is shown through a lookup built from the ExpenseApportionmentStatus
        /// domain. Its ID values map to their Description text instead of raw codes.
        /// </summary>
        private void FormatGridResult(DBContractOne db)
        {
            var dateColumns = new List<string>()
            {
                ExpenseApportionmentItem.FieldsName.ItemCode
            };

            var visibleColumns = new List<string>()
            {
                ExpenseApportionmentItem.FieldsName.ItemCode,
                ExpenseApportionmentItem.FieldsName.ItemName,
                ExpenseApportionmentItem.FieldsName.ValueToTransfer,
                ExpenseApportionmentItem.FieldsName.TransferPercent,
                ExpenseApportionmentItem.FieldsName.TransferTotal,
                ExpenseApportionmentItem.FieldsName.TransferPercentApplied,
                ExpenseApportionmentItem.FieldsName.Status
            };

            var foreignKeyStatus = GridViewExtension.CreateFormatGridParam<ExpenseApportionmentStatus>(db,
                ExpenseApportionmentItem.FieldsName.Status,
                TableAdapterDomain<ExpenseApportionmentStatusEnum>.FieldsName.ID,
                TableAdapterDomain<ExpenseApportionmentStatusEnum>.FieldsName.Description);

            viewResult.FormatGrid<ExpenseApportionmentItem>(db, foreignKeyStatus);
            viewResult.SetLinkedButton(viewResult.Columns[ExpenseApportionmentItem.FieldsName.ItemCode], BoLinkedObject.lf_Items);
            viewResult.SetVisbleOnly(visibleColumns);
            viewResult.SetReadOnlyColumns(dateColumns);
            viewResult.FormatNumericColumn("n2", ExpenseApportionmentItem.FieldsName.ValueToTransfer, ExpenseApportionmentItem.FieldsName.TransferPercent, ExpenseApportionmentItem.FieldsName.TransferTotal, ExpenseApportionmentItem.FieldsName.TransferPercentApplied);
        }

        /// <summary>
        /// Shared by the definition-line and account views to show each account's balance
        /// read-only.
        /// </summary>
        public static void AddAccountDefinitionItemLineColumn(GridView view)
        {
            GridColumn column = new GridColumn()
            {
                FieldName = AccountDefinitionItemLine.FieldsName.AccountingBalance,
                Caption = AccountDefinitionItemLine.FieldsDescription.AccountingBalance,
                OptionsColumn =
                        {
                            AllowEdit = false
                        },
                Visible = true
            };

            view.Columns.Add(column);
        }

        private void FormatControls(string companyDb, LinkedButtonHelper linkedHelper)
        {
            FormatCompany();
            FormatItem(companyDb);
            FormatAccount(companyDb);
        }

        /// <summary>
        /// The company chooser links the id and name editors to a query over CompanySource. The
        /// search list shows id, name and CompanyDb.
        /// </summary>
        private void FormatCompany()
        {
            var query = new TableQuery(DBContractOne.CreateObject<CompanySource>(), false);

            var companyHelper = new ChooseFromListHelper(
                txtCompanyId,
                txtCompanyName,
                query,
                CompanySource.FieldsName.Id,
                CompanySource.FieldsName.CompanyName,
                "Empresas");

            companyHelper.VisbleColumns.Add(CompanySource.FieldsName.Id);
            companyHelper.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            companyHelper.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);
        }

        /// <summary>
        /// The item chooser fills txtItemCode and txtBtnItemName from the item service's query for
        /// this company database.
        /// </summary>
        private void FormatItem(string companyDb)
        {
            var querySource = _itemServ.GeTableQueryItem(companyDb, false, true);
            var itemHelper = new ChooseFromListHelper(txtItemCode, txtBtnItemName, querySource, Item.FieldsName.ItemCode, Item.FieldsName.ItemName, "Procurando Itens");
            itemHelper.VisbleColumns.Add(Item.FieldsName.ItemCode);
            itemHelper.VisbleColumns.Add(Item.FieldsName.ItemName);
        }

        /// <summary>
        /// The account chooser works on the AcctCode and AcctName columns of the definition-line
        /// grid. The query built here is replaced on each use by the Before handler, which filters
        /// by business place.
        /// </summary>
        private void FormatAccount(string companyDb)
        {
            var querySource = _accountServ.GetAcitiveAccount(companyDb);
            var itemHelper = new ChooseFromListHelper(viewAccDefItemLine.Columns[AccountDefinitionItemLine.FieldsName.AcctCode], viewAccDefItemLine.Columns[AccountDefinitionItemLine.FieldsName.AcctName], querySource, ChartOfAccount.FieldsName.AcctCode, ChartOfAccount.FieldsName.AcctName, "Contas Contábeis");
            itemHelper.VisbleColumns.Add(ChartOfAccount.FieldsName.AcctCode);
            itemHelper.VisbleColumns.Add(ChartOfAccount.FieldsName.AcctName);
            itemHelper.VisbleColumns.Add(ChartOfAccount.FieldsName.CurrTotal);
            itemHelper.BeforeTryGetRecord += ChooseItemLine_BeforeTryGetRecord;
            itemHelper.AfterTryGetRecord += ChooseItemLine_AfterTryGetRecord;
        }

        /// <summary>
        /// Runs before each account search. It narrows the query to active accounts of the chosen
        /// company's BusinessPlaceId, which needs AccDefinition already loaded. Any failure,
        /// including no subitem code, cancels the search and shows the reason in the status bar.
        /// </summary>
        private void ChooseItemLine_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                if (!(sender is ChooseFromListHelper chooseFromHelper))
                    return;

                var companyDb = Program.GetCompanyDb();
                var company = GetCompanySource();
                chooseFromHelper.Query = _accountServ.GetAcitiveAccount(companyDb, company.BusinessPlaceId);

                ValidIfAddItemLine();
            }
            catch (Exception ex)
            {
                e.Cancel = true;

                SetTextOnStatusBar(ex.Message,
                    Obberel.UI.BoMessageTime.waitForShortTime,
                    Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Copies code, name and CurrTotal, as AccountingBalance, from the chosen account into the
        /// focused line. A line not yet in the editable list is new. OnAddItemLine runs first, so
        /// if it throws for a missing subitem, the line is never added to the grid's list.
        /// </summary>
        private void ChooseItemLine_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var accDefItem = viewAccDefItemLine.GetSelected<AccountDefinitionItemLine>();

                if (accDefItem == null)
                    return;

                accDefItem.AcctCode = e.Record[ChartOfAccount.FieldsName.AcctCode].To<string>();
                accDefItem.AcctName = e.Record[ChartOfAccount.FieldsName.AcctName].To<string>();
                accDefItem.AccountingBalance = e.Record[ChartOfAccount.FieldsName.CurrTotal].To<decimal>();

                if (!_gridEditItemLine.Lines.Contains(accDefItem))
                {
                    OnAddItemLine();
                    _gridEditItemLine.Lines.Add(accDefItem);
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;

                SetTextOnStatusBar(ex.Message,
                    Obberel.UI.BoMessageTime.waitForShortTime,
                    Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// With no subitem focused this returns silently. OnAddItemLine later throws "Selecione um
        /// subitem" for that case.
        /// </summary>
        private void ValidIfAddItemLine()
        {
            var accItem = viewAccountDefItem.GetSelected<AccountDefinitionItem>();

            if (accItem == null)
                return;

            if (string.IsNullOrEmpty(accItem.ItemCode))
                throw new Exception("Subitem não informado");
        }

        private bool IsPageWelcome()
            => wizardControl1.SelectedPage.Equals(welcomeWizardPage1);

        private bool IsPageCompletion()
            => wizardControl1.SelectedPage.Equals(completionWizardPage1);

        private bool IsPageAccDefinitionItem()
            => wizardControl1.SelectedPage.Equals(wizardPageAccDefinitionItem);

        private bool IsPageSetTransferPerc()
            => wizardControl1.SelectedPage.Equals(wizardPageSetTransferPerc);

        private bool IsPageExpApp()
            => wizardControl1.SelectedPage.Equals(wizardPageExpApp);

        /// <summary>
        /// Compares the focused column's field name. Edits in any other column make the validators
        /// and recalculations return early.
        /// </summary>
        private bool IsEditingColumn(GridView view, string columnName)
            => view.FocusedColumn.FieldName.Equals(columnName);

        /// <summary>
        /// A null editor value counts as 0. The range is inclusive: 0 and 100 pass, while -1 and
        /// 100.01 throw "Valor percentual inválido.".
        /// </summary>
        private void ValidPercentValue(DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            var value = e.Value == null ? decimal.Zero : e.Value.To<decimal>();

            if (value < 0 || value > 100)
                throw new Exception("Valor percentual inválido.");
        }

        /// <summary>
        /// Callers pass the "is valid" condition as notShowError. When true it is returned as is.
        /// When false, the message goes to the status bar, the page change is cancelled and false
        /// is returned. For example, an empty item code gives false, shows the message and stays on
        /// the welcome page.
        /// </summary>
        private bool ShowMessageErorInStatusBar(WizardPageChangingEventArgs pageEvent, string message, bool notShowError)
        {
            if (notShowError) return notShowError;

            SetTextOnStatusBar(message,
                    Obberel.UI.BoMessageTime.waitForShortTime,
                    Obberel.UI.BoStatusBarMessageType.smt_Error);

            pageEvent.Cancel = true;

            return false;
        }

        private bool InformedItem(WizardPageChangingEventArgs pageEvent)
        {
            return ShowMessageErorInStatusBar(pageEvent,
                "Item não informado.",
                !string.IsNullOrEmpty(txtItemCode.Text));
        }

        /// <summary>
        /// A blank company id fails here, and the wizard stays on the welcome page.
        /// </summary>
        private bool InformedCompany(WizardPageChangingEventArgs pageEvent)
        {
            return ShowMessageErorInStatusBar(pageEvent,
                "Empresa não informada.",
                !(string.IsNullOrEmpty(txtCompanyId.Text) || decimal.Zero.Equals(txtCompanyId.Text.To<int>())));
        }

        /// <summary>
        /// An empty date editor reports DateTime.MinValue, so either date left blank blocks the
        /// move.
        /// </summary>
        private bool InformedPeriod(WizardPageChangingEventArgs pageEvent)
        {
            return ShowMessageErorInStatusBar(pageEvent,
                "Período não informado.",
                !(DateTime.MinValue.Equals(txtPeriodInitial.DateTime) || DateTime.MinValue.Equals(txtPeriodFinal.DateTime)));
        }

        /// <summary>
        /// Requires exactly 100 on every item: 99.99 fails. All returns true for an empty Items
        /// list, so an apportionment with no items passes this check.
        /// </summary>
        private bool ValidIfAllHundredPercent(WizardPageChangingEventArgs pageEvent)
        {
            return ShowMessageErorInStatusBar(pageEvent,
                "% repasse aplicado deve ser igual a 100%.",
                ExpApportionment.Items.All(c => c.TransferPercentApplied == 100));
        }

        /// <summary>
        /// Declining the confirmation cancels the move, so nothing is saved and the user stays on
        /// the per-contract page.
        /// </summary>
        private bool IsValidProcess(WizardPageChangingEventArgs pageEvent)
        {
            var message = "Deseja salvar o rateio de despesas?";

            if (!FormHelper.UserConfirm(this, message))
            {
                pageEvent.Cancel = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Binds the subitems, then loads the account lines for whichever subitem ends up focused.
        /// </summary>
        private void FillGridAccDefinitionItem()
        {
            gridAccountDefItem.DataSource = AccDefinition.Items;
            viewAccountDefItem.BestFitColumns();

            FillGridAccDefinitionItemLine();
        }

        /// <summary>
        /// Cleared first so the grid stays empty when no subitem is focused. Lines marked DELETED
        /// are hidden. The filtered ToList is a new list apart from accDefItem.Lines, which is why
        /// OnAddItemLine and OnRemoveItemLine also change the subitem's own Lines.
        /// </summary>
        private void FillGridAccDefinitionItemLine()
        {
            gridAccDefItemLine.DataSource = null;

            var accDefItem = viewAccountDefItem.GetSelected<AccountDefinitionItem>();

            if (accDefItem == null)
                return;

            _gridEditItemLine.Lines = accDefItem.Lines.Where(c => !eState.DELETED.Equals(c.StateRecord)).ToList();
            _gridEditItemLine.FillAll();
            viewAccDefItemLine.BestFitColumns();
        }

        /// <summary>
        /// Shows the account lines of the definition item behind the focused apportionment item.
        /// The grid is cleared when nothing is focused.
        /// </summary>
        private void FillGridAccount()
        {
            gridAccount.DataSource = null;

            var accDefinitionSelected = viewSetTransferPerc.GetSelected<ExpenseApportionmentItem>();

            if (accDefinitionSelected == null)
                return;

            gridAccount.DataSource = accDefinitionSelected.AccDefinitionItem.Lines;
            viewAccount.BestFitColumns();
        }

        private void FillGridTransferPercent()
        {
            gridSetTransferPerc.DataSource = ExpApportionment.Items;
            viewSetTransferPerc.BestFitColumns();
        }

        /// <summary>
        /// Also used after a line edit to redraw applied percents. Rebinding resets focus, so
        /// callers restore it with SetRowHandleByRowIndex.
        /// </summary>
        private void FillGridAppItem()
        {
            gridAppItem.DataSource = ExpApportionment.Items;
            viewAppItem.BestFitColumns();

            FillGridAppItemLine();
        }

        private void FillGridAppItemLine()
        {
            gridAppItemLine.DataSource = null;

            var itemSelected = viewAppItem.GetSelected<ExpenseApportionmentItem>();

            if (itemSelected == null)
                return;

            gridAppItemLine.DataSource = itemSelected.Lines;
            viewAppItemLine.BestFitColumns();
        }

        /// <summary>
        /// Removes the focused line from the focused subitem's Lines. Nothing happens when either
        /// is missing.
        /// </summary>
        private void OnRemoveItemLine()
        {
            var accItem = viewAccountDefItem.GetSelected<AccountDefinitionItem>();
            var accItemLine = viewAccDefItemLine.GetSelected<AccountDefinitionItemLine>();

            if (accItemLine == null || accItem == null)
                return;

            accItem.Lines.Remove(accItemLine);
        }

        /// <summary>
        /// Throws when no subitem is focused. With a subitem but no focused line it does nothing;
        /// otherwise it appends the line to the subitem.
        /// </summary>
        private void OnAddItemLine()
        {
            var accItem = viewAccountDefItem.GetSelected<AccountDefinitionItem>();
            var accItemLine = viewAccDefItemLine.GetSelected<AccountDefinitionItemLine>();

            if (accItem == null)
                throw new Exception("Selecione um subitem");

            if (accItemLine == null)
                return;

            accItem.Lines.Add(accItemLine);
        }

        /// <summary>
        /// The apportionment is already saved by now, so back and cancel are disabled and Finish is
        /// the only way out.
        /// </summary>
        private void SetCompletionPage()
        {
            completionWizardPage1.AllowBack = completionWizardPage1.AllowCancel = false;
        }

        /// <summary>
        /// Looks up the definition by the typed company id and item code. A null result throws a
        /// message naming the company and item. SelectedPageChanging catches it and keeps the user
        /// on the welcome page.
        /// </summary>
        private void SetAccDefinitionItem()
        {
            var companyDb = Program.GetCompanyDb();

            var result = _accDefServ.GetAccDefinitionAndLines(txtCompanyId.Text.To<int>(), txtItemCode.Text, companyDb, true);

            if (result == null)
                throw new Exception($"Não foi encontrada definição de conta contábil para a empresa [{txtCompanyName.Text}], item [{txtItemCode.Text}]-[{txtBtnItemName.Text}]");

            AccDefinition = result;
        }

        /// <summary>
        /// Builds a new apportionment each time the welcome page is left, so values typed on later
        /// pages are lost after going back there.
        /// </summary>
        private void SetExpenseApportionment()
        {
            ExpApportionment = _expAppServ.CreateExpenseApportionments(AccDefinition);
        }

        /// <summary>
        /// Copies the account lines chosen on the definition page into the apportionment's items.
        /// This is why edits on that page must be done before moving on.
        /// </summary>
        private void SetAccountsInExpApportionments()
        {
            _expAppServ.SetAccDefItemInExpenseApportionments(AccDefinition, ExpApportionment);
        }

        /// <summary>
        /// The editor dates are copied as they are, including any time part.
        /// </summary>
        private void SetPeriodInExpApp()
        {
            ExpApportionment.PeriodInitial = txtPeriodInitial.DateTime;
            ExpApportionment.PeriodFinal = txtPeriodFinal.DateTime;
        }

        /// <summary>
        /// rowIndex is a row handle saved before the rebind. Focus is restored only when the grid
        /// still has more rows than that: with 2 rows, handle 3 is skipped and the rebind's focus
        /// stays.
        /// </summary>
        private void SetRowHandleByRowIndex(GridView view, int rowIndex)
        {
            if (view.RowCount > rowIndex)
                view.FocusedRowHandle = rowIndex;
        }

        /// <summary>
        /// Order: the line's value is derived from the item, then the item's applied percent is
        /// recomputed from its lines. Next the item grid is rebound to show it. The item row handle
        /// is read before the rebind, since FillGridAppItem resets focus.
        /// </summary>
        private void SetTransferValueInAppItemLine()
        {
            if (!IsEditingColumn(viewAppItemLine, ExpenseApportionmentItemLine.FieldsName.TransferPercent))
                return;

            var appItemSelected = viewAppItem.GetSelected<ExpenseApportionmentItem>();
            var appItemLineSelected = viewAppItemLine.GetSelected<ExpenseApportionmentItemLine>();
            var rowIndex = viewAppItem.FocusedRowHandle;

            if (appItemSelected == null || appItemLineSelected == null)
                return;

            appItemLineSelected.SetTransferValue(appItemSelected);
            appItemSelected.SetTransferPercentApplied();

            FillGridAppItem();
            SetRowHandleByRowIndex(viewAppItem, rowIndex);
        }

        /// <summary>
        /// Only value or percent edits matter. The item recomputes its total, then the contract
        /// lines are reloaded so their values match. The focused line is restored by handle.
        /// </summary>
        private void SetTransferTotalInAppItem()
        {
            if (!IsEditingColumn(viewAppItem, ExpenseApportionmentItem.FieldsName.TransferPercent) &&
                !IsEditingColumn(viewAppItem, ExpenseApportionmentItem.FieldsName.ValueToTransfer))
                return;

            var appItemSelected = viewAppItem.GetSelected<ExpenseApportionmentItem>();
            var rowIndex = viewAppItemLine.FocusedRowHandle;
            
            if (appItemSelected == null)
                return;

            appItemSelected.SetTransferTotal();

            FillGridAppItemLine();
            SetRowHandleByRowIndex(viewAppItemLine, rowIndex);
        }

        /// <summary>
        /// Same total recompute for edits on the transfer-percent page. That grid shows the same
        /// item objects, so no reload is done here.
        /// </summary>
        private void SetTransferTotalInAppItemFromViewTransferPer()
        {
            if (!IsEditingColumn(viewSetTransferPerc, ExpenseApportionmentItem.FieldsName.TransferPercent) &&
                !IsEditingColumn(viewSetTransferPerc, ExpenseApportionmentItem.FieldsName.ValueToTransfer))
                return;
            
            var appItemSelected = viewSetTransferPerc.GetSelected<ExpenseApportionmentItem>();

            if (appItemSelected == null)
                return;

            appItemSelected.SetTransferTotal();
        }

        /// <summary>
        /// The status filter is always Active (open). The dates are read from the editors at call time, so
        /// the last-record fill uses whatever period is currently typed, even before it is
        /// confirmed by moving forward.
        /// </summary>
        private ExpenseAppFilter GetFilters()
        {
            return new ExpenseAppFilter(
                txtCompanyId.Text.To<int>(),
                txtItemCode.Text,
                txtPeriodInitial.DateTime,
                txtPeriodFinal.DateTime,
                ExpenseApportionmentStatusEnum.Active);
        }

        /// <summary>
        /// The wait cursor set here is reset by the finally in SelectedPageChanging, which also
        /// catches a failed save.
        /// </summary>
        private void AddExpenseApportionment()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            _expAppServ.AddExpenseApportionment(ExpApportionment);
        }

        /// <summary>
        /// The result group is titled with the apportionment's item code and name, and the grid
        /// shows its saved items.
        /// </summary>
        private void SetGridResult()
        {
            groupBoxResult.Text = $"{ExpApportionment.ItemCode} - {ExpApportionment.ItemName}";
            gridResult.DataSource = ExpApportionment.Items;
            viewResult.BestFitColumns();
        }

        /// <summary>
        /// The service fills ValueToTransfer on the items in place from account data for this
        /// company database. RefreshDataSource makes the bound grid redraw the changed objects.
        /// </summary>
        private void FillValuesToTransferByAccount()
        {
            var companyDb = Program.GetCompanyDb();

            _expAppServ.FillValueToTransferByAccount(ExpApportionment, companyDb);
            gridSetTransferPerc.RefreshDataSource();

            ShowSucessfullMessage("Operação realizada com sucesso.");
        }

        /// <summary>
        /// The filter carries the company, item and currently typed period into the service, which
        /// copies values onto the items in place.
        /// </summary>
        private void FillValuesToTransferByLastRecord()
        {
            var filter = GetFilters();

            _expAppServ.FillValueToTransferByLastRecord(ExpApportionment, filter);
            gridSetTransferPerc.RefreshDataSource();

            ShowSucessfullMessage("Operação realizada com sucesso.");
        }

        /// <summary>
        /// Reads the company id from the loaded AccDefinition, not from the editor, so it matches
        /// the definition the accounts belong to.
        /// </summary>
        private CompanySource GetCompanySource()
        {
            if (decimal.Zero.Equals(AccDefinition.CompanyId))
                throw new Exception("Empresa não informada");

            return DBContractOne.GetByKey<CompanySource>(AccDefinition.CompanyId, "empresa");
        }

        /// <summary>
        /// The service spreads the expenses over the contract lines by weight, in place. Both grids
        /// on the per-contract page are refreshed to show the new item and line values.
        /// </summary>
        private void SetTransferValueByWeight()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            _expAppServ.SetExpenseByWeight(ExpApportionment);

            gridAppItem.RefreshDataSource();
            gridAppItemLine.RefreshDataSource();

            ShowSucessfullMessage("Operação realizada com sucesso.");
        }
    }
}
