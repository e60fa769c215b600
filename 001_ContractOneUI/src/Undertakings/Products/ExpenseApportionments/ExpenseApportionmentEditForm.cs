/*
 * Shows one expense apportionment for viewing or editing, with header fields above two linked
 * grids: the apportionment's items and the lines of the focused item. The constructor reloads the
 * record by id, fills each item's lines, decides once whether editing is allowed, formats the
 * grids and header, binds header fields, and only then attaches event handlers. Editing a percent
 * or value cell on an item recalculates that item and reloads the line grid. Editing a line's
 * percent recalculates the line and its item and rebinds both grids. The weight button hands the
 * whole record to the service, and OK saves through the service when the form is in an edit mode
 * and the record still allows editing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using ContractOne.DI.Contracts.ContractLineWeightDefs;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions.Services;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.Services;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ContractOne.DI.Sbo;

namespace ContractOne.UI.Undertakings.Products.ExpenseApportionments
{
    /// <summary>
    /// Every handler and helper works on the shared _expApportionment entity; grids and header
    /// controls display it, and changes flow back into it through the model objects or _binds.
    /// </summary>
    public class ExpenseApportionmentEditForm : Obberel.UI.Form
    {
        private IItemService _itemServ;
        private IExpenseApportionmentItemService _appItemServ;
        private IExpenseApportionmentItemLineService _itemLineServ;
        private IContractLineWeightDefService _weightDefServ;
        private IAccountDefinitionItemService _defItemServ;
        private IExpenseApportionmentService _expAppServ;
        /// <summary>
        /// The form's working entity, fetched again from the database by id rather than taken from
        /// the constructor argument. Both grids bind directly to its Items and Lines lists.
        /// </summary>
        private ExpenseApportionment _expApportionment;
        /// <summary>
        /// Set once in FillExpApportionment and read by FormatGrids and FormatControls, so it must
        /// be computed before either of them runs.
        /// </summary>
        private bool _editControls;

        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.StaticText lblPeriod;
        private Obberel.UI.EditDateTime txtPeriodInitial;
        private Obberel.UI.EditDateTime txtPeriodFinal;
        private Obberel.UI.StaticText lblEndDate;
        private Obberel.UI.LinkedButton lnkItem;
        private Obberel.UI.EditText txtItemCode;
        private Obberel.UI.EditTextButton txtBtnItemName;
        private Obberel.UI.StaticText lblItem;
        private Obberel.UI.SpliContainer spliContainer2;
        private Obberel.UI.DataGrid gridAppItem;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAppItem;
        private Obberel.UI.DataGrid gridAppItemLine;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAppItemLine;
        private Obberel.UI.Button cmdOK;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.EditTextButton txtCompanyName;
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.StaticText lblCompany;
        private Obberel.UI.Button btnSetTransferValueByWeight;

        /// <summary>
        /// Maps ExpenseApportionment field names to header controls; filled by SetBinds, used to
        /// push entity values into controls, pull them back on save, and detect user changes.
        /// </summary>
        private readonly Dictionary<string, Control> _binds = new Dictionary<string, Control>();

        private System.ComponentModel.IContainer components = null;

        public ExpenseApportionmentEditForm(ExpenseApportionment expApportionment, BoFormMode formMode)
        {
            // Checks full permission on the apportionment before any control or data is created.
            Permission.HasPermission(Security.ExpenseApportionment, PermissionType.Full, true);

            InitializeComponent();

            var db = new DBContractOne();

            var companyDb = Program.GetCompanyDb();
            var linkedHelper = new LinkedButtonHelper();

            _itemServ = new ItemService();
            _itemLineServ = new ExpenseApportionmentItemLineService();
            _appItemServ = new ExpenseApportionmentItemService(_itemLineServ);
            _weightDefServ = new ContractLineWeightDefService();
            _defItemServ = new AccountDefinitionItemService();
            _expAppServ = new ExpenseApportionmentService(_appItemServ, _itemLineServ, _weightDefServ, _defItemServ);

            // Must run before the formatting calls below because it sets _editControls, which
            // decides which columns and controls accept input.
            FillExpApportionment(expApportionment, formMode);
            FormatGrids(db);
            // FormatControls also registers the bindings, so it has to precede FillControls two
            // lines down.
            FormatControls(companyDb, linkedHelper);
            // Fills the item grid with the loaded items and the line grid with the first focused
            // item's lines.
            FillGridAppItem();
            _binds.FillControls(_expApportionment, null);
            // Handlers are attached last, so loading values into controls and grids above does not
            // mark the record modified or switch the OK button to update mode.
            SetEvents();
        }

        private void SetEvents()
        {
            viewAppItem.ValidatingEditor += ViewAppItem_ValidatingEditor;
            viewAppItem.CellValueChanged += ViewAppItem_CellValueChanged;
            viewAppItem.FocusedRowChanged += ViewAppItem_FocusedRowChanged;

            viewAppItemLine.ValidatingEditor += ViewAppItemLine_ValidatingEditor;
            viewAppItemLine.CellValueChanged += ViewAppItemLine_CellValueChanged;

            // Any change in a bound header control flags the entity as modified and puts the OK
            // button into update mode, which cmdOK_Click later checks before saving.
            _binds.OnChangeValue((s, e) =>
            {
                _expApportionment.SetModifyState();

                UpdateFormMode(cmdOK, BoFormMode.fm_UPDATE_MODE);
            });
        }

        /// <summary>
        /// Only the item's percent column is range-checked; an out-of-range value throws inside
        /// ValidPercentValue and is turned here into an invalid editor state with that message,
        /// keeping the user in the cell.
        /// </summary>
        private void ViewAppItem_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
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
        /// Fires after a cell commit on any item column; SetTransferTotalInAppItem itself filters
        /// for the two columns it cares about.
        /// </summary>
        private void ViewAppItem_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                SetTransferTotalInAppItem();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Keeps the lower grid in step with the upper one by reloading lines whenever the focused
        /// item changes.
        /// </summary>
        private void ViewAppItem_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                FillGridAppItemLine();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }

        private void ViewAppItemLine_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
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
        /// Fires after any line cell commit; the called method ignores every column other than the
        /// percent.
        /// </summary>
        private void ViewAppItemLine_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                SetTransferValueInAppItemLine();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Formats the item grid first, then the line grid with its own linked-button helper.
        /// </summary>
        private void FormatGrids(DBContractOne db)
        {
            var linkedHelper = new LinkedButtonHelper();

            FormatGridAppItem(db);
            FormatGridAppItemLine(db, linkedHelper);
        }

        private void FormatGridAppItem(DBContractOne db)
        {
            // Columns hidden from this list stay in the grid's column set but are not shown.
            var visibles = new List<string>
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

            // When editing is not allowed an empty list is passed, so no item column is given edit
            // rights here.
            var editables = _editControls
                ? new List<string>
                {
                    ExpenseApportionmentItem.FieldsName.ValueToTransfer,
                    ExpenseApportionmentItem.FieldsName.TransferPercent,
                }
                : new List<string>();

            viewAppItem.FormatGrid<ExpenseApportionmentItem>(db);
            viewAppItem.SetVisbleOnly(visibles);
            viewAppItem.SetEditableOnly(editables);
            // The item code stays a read-only link to the item record rather than an editable
            // cell.
            viewAppItem.Columns[ExpenseApportionmentItem.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);
            viewAppItem.SetReadOnlyColumns(new List<string> { ExpenseApportionmentItem.FieldsName.ItemCode }, true);
            viewAppItem.FormatNumericColumn("n2",
                ExpenseApportionmentItem.FieldsName.ValueToTransfer,
                ExpenseApportionmentItem.FieldsName.TransferPercent,
                ExpenseApportionmentItem.FieldsName.TransferTotal,
                ExpenseApportionmentItem.FieldsName.TransferPercentApplied
            );
            viewAppItem.FormatAppItemColor();
        }

        private void FormatGridAppItemLine(DBContractOne db, LinkedButtonHelper lkButtonHelper)
        {
            var visibles = new List<string>
            {
                ExpenseApportionmentItemLine.FieldsName.ContractId,
                ExpenseApportionmentItemLine.FieldsName.TransferPercent,
                ExpenseApportionmentItemLine.FieldsName.TransferValue,
                ExpenseApportionmentItemLine.FieldsName.Weight
            };

            // Only the percent column is offered for editing on lines; the transfer value is
            // derived from it.
            var editables = _editControls
                ? new List<string>
                {
                    ExpenseApportionmentItem.FieldsName.TransferPercent,
                }
                : new List<string>();

            viewAppItemLine.FormatGrid<ExpenseApportionmentItemLine>(db);
            viewAppItemLine.SetVisbleOnly(visibles);
            viewAppItemLine.SetEditableOnly(editables);

            // The business partner code and name columns are added after the visibility and
            // editability setup and are created visible and non-editable on their own.
            AddCardCodeColumn(viewAppItemLine);
            AddCardNameColumn(viewAppItemLine);
            lkButtonHelper.SetContract(viewAppItemLine, ExpenseApportionmentItemLine.FieldsName.ContractId);
            viewAppItemLine.Columns[ExpenseApportionmentItemLine.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);
            viewAppItemLine.SetReadOnlyColumns(new List<string> {
                ExpenseApportionmentItemLine.FieldsName.ContractId,
                ExpenseApportionmentItemLine.FieldsName.CardCode
            }, true);

            viewAppItemLine.FormatNumericColumn("n2",
                ExpenseApportionmentItemLine.FieldsName.TransferPercent,
                ExpenseApportionmentItemLine.FieldsName.TransferValue
            );
        }

        /// <summary>
        /// Adds a column bound by field name to the line's CardCode property, visible and not
        /// editable.
        /// </summary>
        public static void AddCardCodeColumn(GridView view)
        {
            GridColumn gCol = new GridColumn
            {
                FieldName = ExpenseApportionmentItemLine.FieldsName.CardCode,
                Caption = ExpenseApportionmentItemLine.FieldsDescription.CardCode,
                OptionsColumn = { AllowEdit = false },
                Visible = true
            };

            view.Columns.Add(gCol);
        }

        /// <summary>
        /// Same as AddCardCodeColumn but for CardName.
        /// </summary>
        public static void AddCardNameColumn(GridView view)
        {
            GridColumn gCol = new GridColumn
            {
                FieldName = ExpenseApportionmentItemLine.FieldsName.CardName,
                Caption = ExpenseApportionmentItemLine.FieldsDescription.CardName,
                OptionsColumn = { AllowEdit = false },
                Visible = true
            };

            view.Columns.Add(gCol);
        }

        /// <summary>
        /// Period dates and the weight button follow _editControls; the company and item editors
        /// are created disabled in InitializeComponent and are not enabled here.
        /// </summary>
        private void FormatControls(string companyDb, LinkedButtonHelper linkedHelper)
        {
            txtPeriodInitial.Enabled
                = txtPeriodFinal.Enabled
                = btnSetTransferValueByWeight.Enabled
                = _editControls;

            SetBinds();

            FormatCompany();
            FormatItem(companyDb);
        }

        /// <summary>
        /// Connects the company id and name boxes to a company lookup listing id, name and database
        /// columns.
        /// </summary>
        private void FormatCompany()
        {
            var obj = DBContractOne.CreateObject<CompanySource>();
            var table = new TableQuery(obj, false);

            ChooseFromListHelper search = new ChooseFromListHelper(txtCompanyId, txtCompanyName, table, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName, "Empresas");

            search.VisbleColumns.Add(CompanySource.FieldsName.Id);
            search.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            search.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);
        }
        
        /// <summary>
        /// Connects the item code and name boxes to an item lookup built from the given company
        /// database.
        /// </summary>
        private void FormatItem(string companyDb)
        {
            var searchItem = _itemServ.GeTableQueryItem(companyDb, false, true);
            var helperItem = new ChooseFromListHelper(txtItemCode, txtBtnItemName, searchItem, Item.FieldsName.ItemCode, Item.FieldsName.ItemName, "Procurando Itens");

            helperItem.VisbleColumns.Add(Item.FieldsName.ItemCode);
            helperItem.VisbleColumns.Add(Item.FieldsName.ItemName);
        }

        /// <summary>
        /// Rebinding the item grid can move focus, so the line grid is reloaded right after to
        /// match the focused item.
        /// </summary>
        private void FillGridAppItem()
        {
            gridAppItem.DataSource = _expApportionment.Items;
            viewAppItem.BestFitColumns();
            FillGridAppItemLine();
        }

        /// <summary>
        /// The data source is cleared first so that, with no focused item, the line grid is left
        /// empty instead of showing the previous item's lines.
        /// </summary>
        private void FillGridAppItemLine()
        {
            gridAppItemLine.DataSource = null;
            var selected = viewAppItem.GetSelected<ExpenseApportionmentItem>();

            if (selected == null)
                return;

            gridAppItemLine.DataSource = selected.Lines;
            viewAppItemLine.BestFitColumns();
        }

        /// <summary>
        /// Only the Id of the passed instance is used; items and then each item's lines are loaded
        /// fresh. Editing is allowed when the mode is edit or update and the entity's CanEdit
        /// agrees, e.g. update mode with CanEdit false gives a read-only form.
        /// </summary>
        private void FillExpApportionment(ExpenseApportionment expApportionment, BoFormMode formMode)
        {
            _expApportionment = DBContractOne.GetByKey<ExpenseApportionment>(expApportionment.Id, "rateio de despesa");
            _expApportionment.FillItems();
            _expApportionment.Items.ForEach(item => { var res = _itemLineServ.GetAppItemLines(item.Id); item.Lines = res; });

            _editControls = (BoFormMode.fm_EDIT_MODE.Equals(formMode) || BoFormMode.fm_UPDATE_MODE.Equals(formMode))
                && _expApportionment.CanEdit();
        }

        private void SetBinds()
        {
            _binds.Add(ExpenseApportionment.FieldsName.CompanyId, txtCompanyId);
            _binds.Add(ExpenseApportionment.FieldsName.ItemCode, txtItemCode);
            _binds.Add(ExpenseApportionment.FieldsName.ItemName, txtBtnItemName);
            _binds.Add(ExpenseApportionment.FieldsName.PeriodInitial, txtPeriodInitial);
            _binds.Add(ExpenseApportionment.FieldsName.PeriodFinal, txtPeriodFinal);
        }

        /// <summary>
        /// Compares the focused column's field name, since the cell events fire for every column.
        /// </summary>
        private bool IsEditingColumn(GridView view, string columnName)
            => view.FocusedColumn.FieldName.Equals(columnName);

        /// <summary>
        /// A null cell value counts as 0 and passes. Bounds are inclusive: 100 and 0 are accepted,
        /// while 100.01 and -1 throw.
        /// </summary>
        private void ValidPercentValue(BaseContainerValidateEditorEventArgs e)
        {
            var value = e.Value?.To<decimal>() ?? 0;

            if (value < 0 || value > 100)
                throw new Exception("Valor percentual inválido.");

        }

        /// <summary>
        /// Restores focus only if the row still exists, e.g. index 3 with 2 rows leaves focus where
        /// rebinding put it.
        /// </summary>
        private void SetRowHandleByRowIndex(GridView view, int rowIndex)
        {
            if (view.RowCount > rowIndex)
                view.FocusedRowHandle = rowIndex;
        }

        /// <summary>
        /// The item's focused handle is captured before FillGridAppItem rebinds the item grid.
        /// Restoring it afterwards also fires FocusedRowChanged, which reloads the lines of that
        /// same item.
        /// </summary>
        private void SetTransferValueInAppItemLine()
        {
            if (!IsEditingColumn(viewAppItemLine, ExpenseApportionmentItemLine.FieldsName.TransferPercent))
                return;

            var item = viewAppItem.GetSelected<ExpenseApportionmentItem>();
            var line = viewAppItemLine.GetSelected<ExpenseApportionmentItemLine>();
            var index = viewAppItem.FocusedRowHandle;

            if (item == null || line == null)
                return;

            // The line value is computed from the item first, so the item's applied percent,
            // derived next, already includes the edited line.
            line.SetTransferValue(item);
            item.SetTransferPercentApplied();

            // All three levels are flagged modified so the save through the service sees the
            // change at item and line level too.
            _expApportionment.SetModifyState();
            item.SetModifyState();
            line.SetModifyState();

            FillGridAppItem();

            SetRowHandleByRowIndex(viewAppItem, index);
            UpdateFormMode(cmdOK, BoFormMode.fm_UPDATE_MODE);
        }

        /// <summary>
        /// Runs for either the percent or the value-to-transfer column. The focused line handle is
        /// saved before the line grid is rebound and restored after it.
        /// </summary>
        private void SetTransferTotalInAppItem()
        {
            if (!IsEditingColumn(viewAppItem, ExpenseApportionmentItem.FieldsName.TransferPercent)
                && !IsEditingColumn(viewAppItem, ExpenseApportionmentItem.FieldsName.ValueToTransfer))
                return;

            var item = viewAppItem.GetSelected<ExpenseApportionmentItem>();
            var line = viewAppItemLine.FocusedRowHandle;

            if (item == null)
                return;

            // After the item total is recomputed, the item and every one of its lines are flagged
            // modified along with the parent record.
            item.SetTransferTotal();
            
            _expApportionment.SetModifyState();
            item.SetModifyState();
            item.Lines.ForEach(c => c.SetModifyState());

            FillGridAppItemLine();

            SetRowHandleByRowIndex(viewAppItemLine, line);
            UpdateFormMode(cmdOK, BoFormMode.fm_UPDATE_MODE);
        }

        /// <summary>
        /// The wait cursor set here is reset in the click handler's finally block, so it is
        /// restored even when the service throws.
        /// </summary>
        private void SetTransferValueByWeight()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            _expAppServ.SetExpenseByWeight(_expApportionment);

            // Both grids are refreshed in place rather than rebound, because the service updates
            // the existing item and line objects held by their data sources.
            gridAppItem.RefreshDataSource();
            gridAppItemLine.RefreshDataSource();

            ShowSucessfullMessage("Operação realizada com sucesso.");
            UpdateFormMode(cmdOK, BoFormMode.fm_UPDATE_MODE);
        }

        /// <summary>
        /// Requires edit permission on top of the permission checked when the form opened. If the
        /// user declines the confirmation, the form stays open with its changes.
        /// </summary>
        private void Save()
        {
            Permission.HasPermission(Security.ExpenseApportionmentEdit, PermissionType.Full, true);

            if (!FormHelper.UserConfirm(this, "Deseja salvar as alterações?"))
                return;

            // Copies header control values back into the entity before it is handed to the service
            // for updating.
            _binds.FillClass(_expApportionment);
            _expAppServ.UpdateExpenseApportionment(_expApportionment);
            UpdateFormMode(cmdOK, BoFormMode.fm_OK_MODE);
            ShowSucessfullMessage("Operação realizada com sucesso.");
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnSetTransferValueByWeight_Click(object sender, EventArgs e)
        {
            try
            {
                SetTransferValueByWeight();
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
        /// Saves only when the form is in an edit mode and the entity still allows editing;
        /// otherwise the dialog closes with OK and nothing is written.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (FormHelper.IsFormEdit(this) && _expApportionment.CanEdit())
                    Save();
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
        }

        /// <summary>
        /// Closes with Cancel; changes already applied to the in-memory entity are not saved.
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
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Disposes the designer's component container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: header group at the top, a vertical split with the item grid above and
        /// the line grid below, and OK, Cancel and weight buttons along the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.txtCompanyName = new Obberel.UI.EditTextButton();
            this.txtCompanyId = new Obberel.UI.EditText();
            this.lblCompany = new Obberel.UI.StaticText();
            this.lblPeriod = new Obberel.UI.StaticText();
            this.txtPeriodInitial = new Obberel.UI.EditDateTime();
            this.txtPeriodFinal = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.lnkItem = new Obberel.UI.LinkedButton();
            this.txtItemCode = new Obberel.UI.EditText();
            this.txtBtnItemName = new Obberel.UI.EditTextButton();
            this.lblItem = new Obberel.UI.StaticText();
            this.spliContainer2 = new Obberel.UI.SpliContainer();
            this.gridAppItem = new Obberel.UI.DataGrid();
            this.viewAppItem = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridAppItemLine = new Obberel.UI.DataGrid();
            this.viewAppItemLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOK = new Obberel.UI.Button();
            this.cmdCancel = new Obberel.UI.Button();
            this.btnSetTransferValueByWeight = new Obberel.UI.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
            this.spliContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAppItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAppItemLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppItemLine)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtCompanyName);
            this.groupBox1.Controls.Add(this.txtCompanyId);
            this.groupBox1.Controls.Add(this.lblCompany);
            this.groupBox1.Controls.Add(this.lblPeriod);
            this.groupBox1.Controls.Add(this.txtPeriodFinal);
            this.groupBox1.Controls.Add(this.lblEndDate);
            this.groupBox1.Controls.Add(this.txtPeriodInitial);
            this.groupBox1.Controls.Add(this.lnkItem);
            this.groupBox1.Controls.Add(this.txtBtnItemName);
            this.groupBox1.Controls.Add(this.txtItemCode);
            this.groupBox1.Controls.Add(this.lblItem);
            this.groupBox1.Location = new System.Drawing.Point(4, -3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(793, 80);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Enabled = false;
            this.txtCompanyName.Location = new System.Drawing.Point(228, 15);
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
            this.txtCompanyName.Size = new System.Drawing.Size(556, 17);
            this.txtCompanyName.TabIndex = 198;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Enabled = false;
            this.txtCompanyId.Location = new System.Drawing.Point(122, 15);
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
            this.txtCompanyId.Size = new System.Drawing.Size(105, 17);
            this.txtCompanyId.TabIndex = 197;
            // 
            // lblCompany
            // 
            this.lblCompany.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblCompany.LinkedTo = this.txtCompanyId;
            this.lblCompany.Location = new System.Drawing.Point(9, 15);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(113, 17);
            this.lblCompany.TabIndex = 199;
            this.lblCompany.Text = "Empresa";
            // 
            // lblPeriod
            // 
            this.lblPeriod.LinkedTo = this.txtPeriodInitial;
            this.lblPeriod.Location = new System.Drawing.Point(9, 51);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(113, 20);
            this.lblPeriod.TabIndex = 196;
            this.lblPeriod.Text = "Período";
            // 
            // txtPeriodInitial
            // 
            this.txtPeriodInitial.DataSourceInformation = null;
            this.txtPeriodInitial.EditValue = null;
            this.txtPeriodInitial.Location = new System.Drawing.Point(122, 51);
            this.txtPeriodInitial.Name = "txtPeriodInitial";
            this.txtPeriodInitial.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPeriodInitial.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodInitial.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtPeriodInitial.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodInitial.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtPeriodInitial.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodInitial.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPeriodInitial.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodInitial.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtPeriodInitial.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtPeriodInitial.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtPeriodInitial.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPeriodInitial.Properties.Mask.ShowPlaceHolders = false;
            this.txtPeriodInitial.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPeriodInitial.Size = new System.Drawing.Size(105, 20);
            this.txtPeriodInitial.TabIndex = 3;
            // 
            // txtPeriodFinal
            // 
            this.txtPeriodFinal.DataSourceInformation = null;
            this.txtPeriodFinal.EditValue = null;
            this.txtPeriodFinal.Location = new System.Drawing.Point(270, 51);
            this.txtPeriodFinal.Name = "txtPeriodFinal";
            this.txtPeriodFinal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPeriodFinal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodFinal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtPeriodFinal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodFinal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtPeriodFinal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodFinal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPeriodFinal.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodFinal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtPeriodFinal.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtPeriodFinal.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtPeriodFinal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPeriodFinal.Properties.Mask.ShowPlaceHolders = false;
            this.txtPeriodFinal.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPeriodFinal.Size = new System.Drawing.Size(105, 20);
            this.txtPeriodFinal.TabIndex = 4;
            // 
            // lblEndDate
            // 
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblEndDate.LinkedTo = this.txtPeriodFinal;
            this.lblEndDate.Location = new System.Drawing.Point(237, 51);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(33, 20);
            this.lblEndDate.TabIndex = 195;
            this.lblEndDate.Text = "até";
            // 
            // lnkItem
            // 
            this.lnkItem.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_Items;
            this.lnkItem.LinkedTo = this.txtItemCode;
            this.lnkItem.Location = new System.Drawing.Point(99, 33);
            this.lnkItem.Name = "lnkItem";
            this.lnkItem.Size = new System.Drawing.Size(20, 14);
            this.lnkItem.TabIndex = 17;
            this.lnkItem.Text = "linkedButton1";
            // 
            // txtItemCode
            // 
            this.txtItemCode.DataSourceInformation = null;
            this.txtItemCode.Enabled = false;
            this.txtItemCode.Location = new System.Drawing.Point(122, 33);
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
            this.txtItemCode.Size = new System.Drawing.Size(105, 17);
            this.txtItemCode.TabIndex = 2;
            // 
            // txtBtnItemName
            // 
            this.txtBtnItemName.DataSourceInformation = null;
            this.txtBtnItemName.Enabled = false;
            this.txtBtnItemName.Location = new System.Drawing.Point(228, 33);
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
            this.txtBtnItemName.Size = new System.Drawing.Size(556, 17);
            this.txtBtnItemName.TabIndex = 2;
            // 
            // lblItem
            // 
            this.lblItem.LinkedTo = this.txtItemCode;
            this.lblItem.Location = new System.Drawing.Point(9, 33);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(113, 17);
            this.lblItem.TabIndex = 14;
            this.lblItem.Text = "Item Principal";
            // 
            // spliContainer2
            // 
            this.spliContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer2.Horizontal = false;
            this.spliContainer2.Location = new System.Drawing.Point(4, 83);
            this.spliContainer2.Name = "spliContainer2";
            this.spliContainer2.Panel1.Controls.Add(this.gridAppItem);
            this.spliContainer2.Panel1.Text = "Panel1";
            this.spliContainer2.Panel2.Controls.Add(this.gridAppItemLine);
            this.spliContainer2.Panel2.Text = "Panel2";
            this.spliContainer2.Size = new System.Drawing.Size(793, 318);
            this.spliContainer2.SplitterPosition = 140;
            this.spliContainer2.TabIndex = 5;
            this.spliContainer2.Text = "spliContainer2";
            // 
            // gridAppItem
            // 
            this.gridAppItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAppItem.DontSavePosition = false;
            this.gridAppItem.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAppItem.Location = new System.Drawing.Point(0, 0);
            this.gridAppItem.MainView = this.viewAppItem;
            this.gridAppItem.Name = "gridAppItem";
            this.gridAppItem.Size = new System.Drawing.Size(793, 140);
            this.gridAppItem.TabIndex = 1;
            this.gridAppItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAppItem});
            // 
            // viewAppItem
            // 
            this.viewAppItem.GridControl = this.gridAppItem;
            this.viewAppItem.Name = "viewAppItem";
            this.viewAppItem.OptionsView.ShowDetailButtons = false;
            this.viewAppItem.OptionsView.ShowGroupPanel = false;
            // 
            // gridAppItemLine
            // 
            this.gridAppItemLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAppItemLine.DontSavePosition = false;
            this.gridAppItemLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAppItemLine.Location = new System.Drawing.Point(0, 0);
            this.gridAppItemLine.MainView = this.viewAppItemLine;
            this.gridAppItemLine.Name = "gridAppItemLine";
            this.gridAppItemLine.Size = new System.Drawing.Size(793, 172);
            this.gridAppItemLine.TabIndex = 2;
            this.gridAppItemLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAppItemLine});
            // 
            // viewAppItemLine
            // 
            this.viewAppItemLine.GridControl = this.gridAppItemLine;
            this.viewAppItemLine.Name = "viewAppItemLine";
            this.viewAppItemLine.OptionsView.ShowDetailButtons = false;
            this.viewAppItemLine.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.Location = new System.Drawing.Point(4, 415);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 5;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(85, 415);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // btnSetTransferValueByWeight
            // 
            this.btnSetTransferValueByWeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetTransferValueByWeight.Location = new System.Drawing.Point(619, 415);
            this.btnSetTransferValueByWeight.Name = "btnSetTransferValueByWeight";
            this.btnSetTransferValueByWeight.Size = new System.Drawing.Size(178, 23);
            this.btnSetTransferValueByWeight.TabIndex = 7;
            this.btnSetTransferValueByWeight.Text = "Distribuir Despesas por Peso";
            this.btnSetTransferValueByWeight.Click += new System.EventHandler(this.btnSetTransferValueByWeight_Click);
            // 
            // ExpenseApportionmentEditForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.btnSetTransferValueByWeight);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.spliContainer2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ExpenseApportionmentEditForm";
            this.Text = "Rateio de Despesas";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).EndInit();
            this.spliContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAppItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAppItemLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppItemLine)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
