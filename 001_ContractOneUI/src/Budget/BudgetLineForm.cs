/*
 * Edits one budget record: the constructor binds its fields to controls, wires lookup and
 * link-button helpers, and fills a tree of the budget's lines plus its colors. The grdItems grid
 * is reused as a source list. Choosing a budget lists that budget's lines, choosing a pattern
 * lists the pattern's tasks, and pressing Enter in the find box while the item option is checked
 * calls FillItens. Each Format method clears and rebuilds grdItems columns before the matching
 * Fill method rebinds data, so the two must run as a pair. Link buttons in code columns open
 * either the task form or the item record through the application's linked-button handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using ContractOne.DI;
using ContractOne.DI.Budget;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.Domain;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using LicenseControlLib;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Itens;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Budget
{
    public partial class BudgetLineForm : Obberel.UI.Form
    {
        #region Variables
        /// <summary>
        /// The budget passed to the constructor. Its Id keys the recursive step query in FillSteps
        /// and the color filter in FillColors.
        /// </summary>
        private ContractOne.DI.Budget.Budget _budget;
        /// <summary>
        /// Binds the specified field [key] to a control.
        /// </summary>
        private Dictionary<String, Control> _binds;
        /// <summary>
        /// Id of the pattern picked in the pattern lookup, used by FillTasks. It stays 0 until a
        /// pattern is chosen.
        /// </summary>
        private int _patternIdFind;
        /// <summary>
        /// Id of the budget picked in the budget lookup. FillBudgets binds no rows while this is 0.
        /// </summary>
        private int _budgetIdFind;
        private TreeListNode _nodeFocus = null;
        private bool _recalculate = false;

        /// <summary>
        /// Used in FormatUndertaking to attach the budget link button to txtCode.
        /// </summary>
        private readonly LinkedButtonHelper _linkedButtonHelper = new LinkedButtonHelper();
        /// <summary>
        /// Built with its own DimensionService. ChoosePrj_AfterTryGetRecord calls it after a
        /// project is picked.
        /// </summary>
        private readonly DimensionHelper _dimensionHelper = new DimensionHelper(new DimensionService());
        /// <summary>
        /// Creates the project-code lookup that FormatUndertaking configures.
        /// </summary>
        private readonly ProjectCodeHelper _projectCodeHelper = new ProjectCodeHelper();

        /// <summary>
        /// Colors for this budget. FillColors replaces the whole list rather than appending to it.
        /// </summary>
        private List<ContractOne.DI.Budget.BudgetColor> _colors = new List<ContractOne.DI.Budget.BudgetColor>();
        /// <summary>
        /// Task colors, loaded by FillColorsTasks each time a pattern is chosen.
        /// </summary>
        private List<ContractOne.DI.Budget.TaskColor> _colorsTask = new List<DI.Budget.TaskColor>();
        TreeListHitInfo _dragStartHitInfo;
        #endregion

        #region Controls
        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.GroupBox groupBox2;
        private Obberel.UI.DataGridTreeView grdItems;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.EditText txtFind;
        private Obberel.UI.OptionBtn optInsumo;
        private Obberel.UI.OptionBtn optBudget;
        private Obberel.UI.OptionBtn optTask;
        private Obberel.UI.Button cmdSelectItem;
        private Obberel.UI.SpliContainer spliContainer2;
        private Obberel.UI.EditText txtTotal;
        private Obberel.UI.StaticText staticText11;
        private Obberel.UI.EditText txtIndexCorrection;
        private Obberel.UI.StaticText txtIndex;
        private Obberel.UI.EditText txtRate;
        private Obberel.UI.StaticText staticText10;
        private Obberel.UI.EditText txtSocialLaws;
        private Obberel.UI.StaticText staticText9;
        private Obberel.UI.EditText txtBDI;
        private Obberel.UI.StaticText staticText8;
        private Obberel.UI.EditText txtValueBudget;
        private Obberel.UI.StaticText staticText7;
        private Obberel.UI.EditText txtDescription;
        private Obberel.UI.StaticText staticText6;
        private Obberel.UI.EditText txtCode;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.StaticText lblFilter;
        private Obberel.UI.StaticText staticText12;
        private Obberel.UI.StaticText staticText13;
        private Obberel.UI.EditTextButton txtPrjName;
        private Obberel.UI.EditText txtPrjCode;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.StaticText staticText5;
        private Obberel.UI.LinkedButton budgetLinked;
        private Obberel.UI.StaticText staticText14;
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.EditTextButton txtCompanyName;
        private Obberel.UI.LinkedButton blockLinkedButn;
        private Obberel.UI.EditDateTime txtDate;
        private Obberel.UI.EditTextButton txtPatternName;
        private Obberel.UI.EditText txtPatternId;
        private Obberel.UI.ComboBox cboStatus;
        private Obberel.UI.EditTextButton txtBudgetName;
        private Obberel.UI.EditText txtBudgetId;
        private Obberel.UI.DataGridTreeView grdSteps;
        private Obberel.UI.Button cmdInsertStep;
        private Obberel.UI.ContextMenu ctxMenuSteps;
        private System.Windows.Forms.ToolStripMenuItem menuitemNewStep;
        private System.Windows.Forms.ToolStripMenuItem MenuItemDelete;
        private System.Windows.Forms.ToolStripMenuItem menuitemEditStep;
        private Obberel.UI.EditText txtMask;
        private Obberel.UI.StaticText staticText15;
        private Obberel.UI.Button cmbCalculate;
        private Obberel.UI.StaticText staticText17;
        private Obberel.UI.EditText txtTotalLS;
        private Obberel.UI.EditText txtTotalBdi;
        private Obberel.UI.StaticText staticText18;
        private Obberel.UI.StaticText staticText19;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exportarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem expandirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem suprimirToolStripMenuItem;
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// InitializeComponent must run first, because every later call reads designer-created
        /// controls. SetBind then builds the field map, and InitializeForm wires the lookups and
        /// loads data. The KeyPress handler is attached last.
        /// </summary>
        public BudgetLineForm(ContractOne.DI.Budget.Budget objBudget)
        {
            this.InitializeComponent();
            this._budget = objBudget;

            this.SetBind();
            this.InitializeForm();
            SetEventDragAndDrop();
            txtFind.KeyPress += new KeyPressEventHandler(txtFind_KeyPress);
        }
        private void txtFind_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter reacts. With optBudget or optTask checked, Enter does nothing, because
            // those lists load from their lookups instead.
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (optInsumo.Checked)
                    FillItens();
            }
        }
        /// <summary>
        /// Replaces the column's editor with a button edit. Its first button is a glyph on the
        /// left, and the text editor is hidden. The repository is registered with the column's tree
        /// list and made the column editor. AllowEdit is set because the button edit has to be
        /// active in the cell for ButtonClick to reach pEventHandler. Each call creates a separate
        /// repository, so each column keeps its own handler.
        /// </summary>
        public void SetLinkedButton(TreeListColumn pColumn, ButtonPressedEventHandler pEventHandler)
        {
            // Embedded image data, turned into the button glyph by Base64ToImage.
            const string imagemLink = "iVBORw0KGgoAAAANSUhEUgAAAAwAAAAJCAIAAACJ2loDAAAABnRSTlMA/wAAAACkwsAdAAABWElEQVR42gFNAbL+Af8AAAAAAAAAAAAAAAAAAAAAAAEAAAAAAP8AAAAAAAAAAAAAAAIAAAAAAAAAAAAAAAAAAAAAAAAAAAD/xgABAAAAAAAAAAAAAAACAQAAAQAAAQAAAQAAAQAAAQAAAAAAAAAA/8YAAQAAAAAAAAAAAQAAAP/GAAAAAAAAAAAAAAAAAAAAAAAAAADGAAAAAAF0AP8AAAIAAAAAAAAAAAAAAAAAAAAAAAAAAAAAxgAAAAAAAAD/jAABAAAEAAAAAMYAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAXQA/wAAAQAAAAAAAAAAAAAAAAAAAAAAAAAAAP+MAAAAAAF0AP8AAAAAAAT/AAAAAAAAAAAAAAAAAAAAAAABAAAAAAABdAD/AAAAAAAAAAAB/wAAAAAAAAAAAAAAAAAAAAAAAQAAAAAA/wAAAAAAAAAAAAAAe1QVoTe5U8AAAAAASUVORK5CYII=";
            var repository = new RepositoryItemButtonEdit();
            // Buttons[0] is the default button that a new RepositoryItemButtonEdit already holds,
            // so it is restyled here rather than added.
            repository.Buttons[0].IsLeft = true;
            repository.Buttons[0].Appearance.Options.UseImage = true;
            repository.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            repository.Buttons[0].Image = imagemLink.Base64ToImage();
            repository.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            pColumn.TreeList.RepositoryItems.Add(repository);
            pColumn.OptionsColumn.AllowEdit = true;
            repository.ButtonClick += pEventHandler;
            pColumn.ColumnEdit = repository;
        }
        /// <summary>
        /// Reads the focused step through GetStepSelected and chooses what to open by its
        /// BudgetTypeEnum.
        /// </summary>
        private void OpenFormSteps(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var item = GetStepSelected();
            // Task steps open the task form for their origin task. Material and service steps open
            // the item record for the code in the clicked cell. Any other step type does nothing.
            if (item.BudgetTypeEnum == BudgetTypeEnum.Task)
            {
                // Loads the task by the step's OriginTaskId, not by the step's own Id, so the form
                // shows the task the step came from.
                var _task = DBContractOne.GetByKey<DI.Budget.Task>(item.OriginTaskId);
                ShowTaskFormAddMode(_task);
            }
            else if (item.BudgetTypeEnum == BudgetTypeEnum.Material || item.BudgetTypeEnum == BudgetTypeEnum.Service)
            {
                // Only the column's tree list matters here, because OpenSAPFormByLinkedButton
                // takes the value from the grid's editing value.
                OpenSAPFormByLinkedButton(grdSteps.Columns[0], BoLinkedObject.oItems);
            }
        }
        private void OpenFormTasks(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Reads the "Id" value of the focused grdItems node as an int and loads that task.
            // This needs a focused node and task rows in the grid, which FillTasks binds.
            var itemTask = DBContractOne.GetByKey<ContractOne.DI.Budget.Task>(grdItems.FocusedNode.GetValue("Id").To<int>(), "Task");
            // Service tasks open the task form. Manpower and material tasks open the item record for
            // the code in the clicked cell. Any other task type does nothing.
            if (itemTask.TaskTypeEnum == DI.Budget.TaskTypeEnum.Service)
            {
                // Reloads the same task by Id without the extra argument used on the line above,
                // and the form is opened with that copy.
                var task = DBContractOne.GetByKey<DI.Budget.Task>(itemTask.Id);
                ShowTaskFormAddMode(task);
            }
            else if (itemTask.TaskTypeEnum == DI.Budget.TaskTypeEnum.Manpower || itemTask.TaskTypeEnum == DI.Budget.TaskTypeEnum.Material)
            {
                OpenSAPFormByLinkedButton(grdItems.Columns[0], BoLinkedObject.oItems);
            }
        }
        private void OpenFormItem(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OpenSAPFormByLinkedButton(grdItems.Columns[0], BoLinkedObject.oItems);
        }
        /// <summary>
        /// Takes the TreeList EditingValue, which is the value in the cell editor whose button was
        /// pressed, and wraps it in a one-element list. It then passes it with the object type to
        /// the application instance, using a null sender. pColumn serves only to reach its tree
        /// list, so the column passed does not decide which value is sent.
        /// </summary>
        public void OpenSAPFormByLinkedButton(TreeListColumn pColumn, BoLinkedObject pObject)
        {
            var args = new LinkedButtonEventArgs();
            var value = pColumn.TreeList.EditingValue;
            args.LinkedObjectType = pObject;
            args.Values = new List<Object>() { value };

            Obberel.UI.Application.GetInstance().PeformLinkedButton(null, args);

        }
        /// <summary>
        /// The order is lookups first, then grid columns, then data. FormatControlSteps defines
        /// grdSteps columns before FillSteps binds rows to them, and FillColors loads the budget
        /// colors last.
        /// </summary>
        private void InitializeForm()
        {
            var dB = new DBContractOne();
            // Fills the status combo from StatusType rows, with ID as the value and Description as
            // the shown text.
            cboStatus.FillValues<StatusType>(dB, DI.Budget.StatusType.FieldsName.ID, DI.Budget.StatusType.FieldsName.Description);
            // The pattern lookup writes the chosen Id into txtPatternId and the name into
            // txtPatternName. The query passes false as the second TableQuery argument, which is
            // also used for budgets below.
            var choose = new ChooseFromListHelper(this.txtPatternId, this.txtPatternName,
                new TableQuery(DBContractOne.CreateObject<ContractOne.DI.Budget.Pattern>(), false),
                ContractOne.DI.Budget.Pattern.FieldsName.Id, ContractOne.DI.Budget.Pattern.FieldsName.Name, "Padrão de tarefa");
            // A chosen pattern reloads its task colors and then the task list in grdItems.
            choose.AfterTryGetRecord += choosePattern_AfterTryGetRecord;

            this.FormatBudget();
            this.FormatControlSteps();
           
            this.FormatCompany();
            this.FormatUndertaking();
            this.FillControls();
            this.FillSteps();
            FillColors();
            grdItems.Click += grdItems_Click;
        }
        /// <summary>
        /// Each click turns editing back on for the whole grid and its first column, which the
        /// linked-button code column needs in order to accept button presses.
        /// </summary>
        private void grdItems_Click(object sender, EventArgs e)
        {
            grdItems.OptionsBehavior.Editable = true;
            grdItems.Columns[0].OptionsColumn.AllowEdit = true;
        }
        /// <summary>
        /// Sets up the budget lookup whose pick feeds _budgetIdFind and FillBudgets.
        /// </summary>
        private void FormatBudget()
        {
            var budget = DBContractOne.CreateObject<ContractOne.DI.Budget.Budget>();
            var tableQuery = new TableQuery(budget, false);
            // Only budgets with ParentId equal to 0 are offered. A budget with ParentId 5 is left
            // out of the lookup, but its lines still appear under its top-level budget once that
            // budget is chosen.
            tableQuery.Where.Add(new Obberel.DI.QueryParam(budget.Collumns[ContractOne.DI.Budget.Budget.FieldsName.ParentId], Obberel.DI.eCondition.Equal, 0));
            var chooseFind = new ChooseFromListHelper(this.txtBudgetId, this.txtBudgetName, tableQuery,
                ContractOne.DI.Budget.Budget.FieldsName.Id, ContractOne.DI.Budget.Budget.FieldsName.Description, "Orçamento");
            chooseFind.AfterTryGetRecord += chooseBudget_AfterTryGetRecord;
        }


        void chooseBudget_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            // Stores the chosen Id first, because FillBudgets reads _budgetIdFind rather than the
            // event record.
            _budgetIdFind = e.Record.Field<int>(ContractOne.DI.Budget.Budget.FieldsName.Id);
            FillBudgets();
        }

        void FillBudgets()
        {
            // Columns are rebuilt before rebinding. DataSource is set to null first so the old
            // rows are dropped even when no new data follows. With _budgetIdFind at 0 the grid
            // stays empty.
            FormatControlBudgets();
            grdItems.DataSource = null;
            if (_budgetIdFind != 0)
                grdItems.DataSource = BudgetQuery.GetAllByBudgetRecursive(_budgetIdFind);
        }
        
        void FillColors()
        {
            // Filters with a single key-value pair, BudgetId equal to the edited budget's Id, and
            // replaces any colors loaded earlier.
            _colors = DBContractOne.GetAll<BudgetColor>(
                new KeyValuePair<string, object>(BudgetColor.FieldsName.BudgetId, _budget.Id)
            );
        }

        void choosePattern_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            // Stores the pattern Id before FillColorsTasks and FillTasks run, since FillTasks
            // queries by _patternIdFind.
            _patternIdFind = e.Record.Field<int>(ContractOne.DI.Budget.Pattern.FieldsName.Id);
            FillColorsTasks();
            FillTasks();
        }

        private void SetBind()
        {
            // Keys are Budget field names mapped to the control that shows each field.
            // Dictionary.Add throws if a field name is added twice, which would stop the
            // constructor.
            this._binds = new Dictionary<String, Control>();
            this._binds.Add(DI.Budget.Budget.FieldsName.Id, this.txtCode);
            this._binds.Add(DI.Budget.Budget.FieldsName.CompanyId, this.txtCompanyId);
            this._binds.Add(DI.Budget.Budget.FieldsName.PrjCode, this.txtPrjCode);
            this._binds.Add(DI.Budget.Budget.FieldsName.Description, this.txtDescription);
            this._binds.Add(DI.Budget.Budget.FieldsName.SocialLaws, this.txtSocialLaws);
            this._binds.Add(DI.Budget.Budget.FieldsName.BDI, this.txtBDI);
            this._binds.Add(DI.Budget.Budget.FieldsName.IndexCorrection, this.txtIndexCorrection);
            this._binds.Add(DI.Budget.Budget.FieldsName.AdittionalRate, this.txtRate);
            this._binds.Add(DI.Budget.Budget.FieldsName.ReferenceDate, this.txtDate);
            this._binds.Add(DI.Budget.Budget.FieldsName.PatternId, this.txtPatternId);
            this._binds.Add(DI.Budget.Budget.FieldsName.Status, this.cboStatus);
            this._binds.Add(DI.Budget.Budget.FieldsName.Mask, this.txtMask);
            // These four totals map to txtValueBudget, txtTotal, txtTotalBdi and txtTotalLS.
            this._binds.Add(DI.Budget.Budget.FieldsName.DoctTotal, this.txtValueBudget);
            this._binds.Add(DI.Budget.Budget.FieldsName.DoctTotalTax, this.txtTotal);
            this._binds.Add(DI.Budget.Budget.FieldsName.ValueBDI, this.txtTotalBdi);
            this._binds.Add(DI.Budget.Budget.FieldsName.ValueSocialLaws, this.txtTotalLS);
        }

        private void FormatControlItems()
        {
            grdItems.Columns.Clear();

            // FormatGrid<Item> runs against the company database, and its columns are then
            // cleared. Only the two columns defined below remain.
            grdItems.FormatGrid<Item>(Program.GetCompanyDb());
            grdItems.Columns.Clear();

            #region Campos

            var cItemCode = grdItems.Columns.Add();
            // The code column is read-only but the grid is editable, so the link button can be
            // pressed while the code itself cannot be changed.
            cItemCode.OptionsColumn.ReadOnly = true;
            cItemCode.FieldName = Item.FieldsName.ItemCode;
            cItemCode.Caption = Item.Description.ItemCode;
            cItemCode.Visible = true;
            SetLinkedButton(cItemCode, OpenFormItem);
            grdItems.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            grdItems.OptionsBehavior.Editable = true;
            var cItemName = grdItems.Columns.Add();
            cItemName.FieldName = Item.FieldsName.ItemName;
            cItemName.Caption = Item.Description.ItemName;
            cItemName.Visible = true;

            #endregion
        }

        /// <summary>
        /// Rebuilds grdItems for pattern tasks with three columns: code with a link button that
        /// runs OpenFormTasks, name, and date.
        /// </summary>
        private void FormatControlsTasks()
        {
            grdItems.Columns.Clear();

            #region Campos

            var cItemCode = grdItems.Columns.Add();
            cItemCode.OptionsColumn.ReadOnly = true;
            cItemCode.FieldName = ContractOne.DI.Budget.Task.FieldsName.TaskCode;
            cItemCode.Caption = ContractOne.DI.Budget.Task.FieldsDescription.TaskCode;
            cItemCode.Visible = true;
            // AllowEdit is set alongside ReadOnly, so the cell editor and its link button activate
            // while the value stays fixed.
            cItemCode.OptionsColumn.AllowEdit = true;
            SetLinkedButton(cItemCode, OpenFormTasks);
            grdItems.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            grdItems.OptionsBehavior.Editable = true;
            var cItemName = grdItems.Columns.Add();
            cItemName.FieldName = ContractOne.DI.Budget.Task.FieldsName.Name;
            cItemName.Caption = ContractOne.DI.Budget.Task.FieldsDescription.Name;
            cItemName.Visible = true;
            var cDate = grdItems.Columns.Add();
            cDate.FieldName = ContractOne.DI.Budget.Task.FieldsName.Date;
            cDate.Caption = ContractOne.DI.Budget.Task.FieldsDescription.Date;
            cDate.Visible = true;

            #endregion
        }
        /// <summary>
        /// Defines the grdSteps columns for the edited budget's line tree. Each numeric column uses
        /// "{0:n2}", two decimals with group separators, so 1234.5 shows as 1,234.50 under an en-US
        /// culture.
        /// </summary>
        private void FormatControlSteps()
        {

            grdSteps.Columns.Clear();
            #region Columns

            var cItemCode = grdSteps.Columns.Add();
            cItemCode.FieldName = ContractOne.DI.Budget.Budget.FieldsName.BudgetCode;
            cItemCode.Caption = ContractOne.DI.Budget.Budget.FieldsDescription.BudgetCode;
            cItemCode.Visible = true;
            // The code column's link button runs OpenFormSteps, which chooses between the task
            // form and the item record by line type.
            SetLinkedButton(cItemCode, OpenFormSteps);
            grdSteps.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;

            var cItemName = grdSteps.Columns.Add();
            cItemName.FieldName = ContractOne.DI.Budget.Budget.FieldsName.Description;
            cItemName.Caption = ContractOne.DI.Budget.Budget.FieldsDescription.Description;
            // Description gets 250 pixels and unit of measure 50. The other columns keep default
            // widths until BestFitColumns runs in FillSteps.
            cItemName.Width = 250;
            cItemName.Visible = true;

            var measure = grdSteps.Columns.Add();
            measure.FieldName = ContractOne.DI.Budget.Budget.FieldsName.UnitMeasures;
            measure.Caption = ContractOne.DI.Budget.Budget.FieldsDescription.UnitMeasures;
            measure.Width = 50;
            measure.Visible = true;


            var cCoeff = grdSteps.Columns.Add();
            cCoeff.FieldName = ContractOne.DI.Budget.Budget.FieldsName.Coefficient;
            cCoeff.Caption = ContractOne.DI.Budget.Budget.FieldsDescription.Coefficient;
            cCoeff.Visible = true;
            cCoeff.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            cCoeff.Format.FormatString = "{0:n2}";

            var cQuantity = grdSteps.Columns.Add();
            cQuantity.FieldName = ContractOne.DI.Budget.Budget.FieldsName.Quantity;
            cQuantity.Caption = ContractOne.DI.Budget.Budget.FieldsDescription.Quantity;
            cQuantity.Visible = true;
            cQuantity.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            cQuantity.Format.FormatString = "{0:n2}";


            var cPrice = grdSteps.Columns.Add();
            cPrice.FieldName = ContractOne.DI.Budget.Budget.FieldsName.UnitPrice;
            cPrice.Caption = ContractOne.DI.Budget.Budget.FieldsDescription.UnitPrice;
            cPrice.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            cPrice.Format.FormatString = "{0:n2}";
            cPrice.Visible = true;

            var cTotalPrice = grdSteps.Columns.Add();
            cTotalPrice.FieldName = ContractOne.DI.Budget.Budget.FieldsName.TotalPrice;
            cTotalPrice.Caption = ContractOne.DI.Budget.Budget.FieldsDescription.TotalPrice;
            cTotalPrice.Visible = true;
            cTotalPrice.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            cTotalPrice.Format.FormatString = "{0:n2}";

            var cBdi = grdSteps.Columns.Add();
            cBdi.FieldName = ContractOne.DI.Budget.Budget.FieldsName.BDI;
            cBdi.Caption = ContractOne.DI.Budget.Budget.FieldsDescription.BDI;
            cBdi.Visible = true;
            cBdi.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            cBdi.Format.FormatString = "{0:n2}";

            var cvalbdi = grdSteps.Columns.Add();
            cvalbdi.FieldName = ContractOne.DI.Budget.Budget.FieldsName.ValueBDI;
            cvalbdi.Caption = ContractOne.DI.Budget.Budget.FieldsDescription.ValueBDI;
            cvalbdi.Visible = true;
            cvalbdi.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            cvalbdi.Format.FormatString = "{0:n2}";

            var cLs = grdSteps.Columns.Add();
            cLs.FieldName = ContractOne.DI.Budget.Budget.FieldsName.SocialLaws;
            cLs.Caption = ContractOne.DI.Budget.Budget.FieldsDescription.SocialLaws;
            cLs.Visible = true;
            cLs.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            cLs.Format.FormatString = "{0:n2}";


            var cValls = grdSteps.Columns.Add();
            cValls.FieldName = ContractOne.DI.Budget.Budget.FieldsName.ValueSocialLaws;
            cValls.Caption = ContractOne.DI.Budget.Budget.FieldsDescription.ValueSocialLaws;
            cValls.Visible = true;
            cValls.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            cValls.Format.FormatString = "{0:n2}";

            // Level is added but kept hidden, so the field has a column without being shown.
            var cLevel = grdSteps.Columns.Add();
            cLevel.FieldName = ContractOne.DI.Budget.Budget.FieldsName.Level;
            cLevel.Caption = ContractOne.DI.Budget.Budget.FieldsDescription.Level;
            cLevel.Visible = false;

            #endregion
        }

        /// <summary>
        /// Rebuilds grdItems for the lines of the budget picked in the lookup. These price and
        /// coefficient columns set no format string, unlike grdSteps.
        /// </summary>
        private void FormatControlBudgets()
        {

            grdItems.Columns.Clear();
            #region Columns

            var cItemCode = grdItems.Columns.Add();
            cItemCode.FieldName = ContractOne.DI.Budget.Budget.FieldsName.BudgetCode;
            cItemCode.Caption = ContractOne.DI.Budget.Budget.FieldsDescription.BudgetCode;
            cItemCode.Visible = true;
            // This code column is wired to OpenFormSteps, the same handler used by the steps grid.
            SetLinkedButton(cItemCode, OpenFormSteps);
            // This sets the button mode on grdItems, the grid being formatted.
            grdItems.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;

            var cItemName = grdItems.Columns.Add();
            cItemName.FieldName = ContractOne.DI.Budget.Budget.FieldsName.Description;
            cItemName.Caption = ContractOne.DI.Budget.Budget.FieldsDescription.Description;
            cItemName.Visible = true;

            var cPrice = grdItems.Columns.Add();
            cPrice.FieldName = ContractOne.DI.Budget.Budget.FieldsName.UnitPrice;
            cPrice.Caption = ContractOne.DI.Budget.Budget.FieldsDescription.UnitPrice;
            cPrice.Visible = true;

            var cCoeff = grdItems.Columns.Add();
            cCoeff.FieldName = ContractOne.DI.Budget.Budget.FieldsName.Coefficient;
            cCoeff.Caption = ContractOne.DI.Budget.Budget.FieldsDescription.Coefficient;
            cCoeff.Visible = true;

            var cTotalPrice = grdItems.Columns.Add();
            cTotalPrice.FieldName = ContractOne.DI.Budget.Budget.FieldsName.TotalPrice;
            cTotalPrice.Caption = ContractOne.DI.Budget.Budget.FieldsDescription.TotalPrice;
            cTotalPrice.Visible = true;


            #endregion
        }

        /// <summary>
        /// Columns are rebuilt for tasks before binding. DataSource is reset to null so rows from a
        /// previous list are dropped first.
        /// </summary>
        private void FillTasks()
        {
            FormatControlsTasks();
            grdItems.DataSource = null;
            grdItems.DataSource = TaskQuery.GetAllByPattern(_patternIdFind);
        }

        /// <summary>
        /// Binds the edited budget's full line tree, then fits the columns to the loaded data.
        /// </summary>
        private void FillSteps()
        {
            var query = BudgetQuery.GetAllByBudgetRecursive(_budget.Id);
            grdSteps.DataSource = null;
            grdSteps.DataSource = query;
            grdSteps.BestFitColumns();
            // With zero rows no context menu is attached, so new step, delete and edit step are
            // not offered until lines exist. With one or more rows ctxMenuSteps is attached.
            if (query.Rows.Count == 0)
                grdSteps.ContextMenuStrip = null;
            else
                grdSteps.ContextMenuStrip = ctxMenuSteps;

        }

        /// <summary>
        /// Sets up the project lookup on txtPrjCode and txtPrjName. CheckIfCompanySelected runs
        /// before each lookup attempt, and the dimension update runs after a project is picked.
        /// </summary>
        private void FormatUndertaking()
        {
            var helper = _projectCodeHelper.CreateChooseForProjectCode(this.txtPrjCode, this.txtPrjName);
            helper.BeforeTryGetRecord += (s, e) => this.CheckIfCompanySelected(); 
            helper.AfterTryGetRecord += this.ChoosePrj_AfterTryGetRecord;

            // Ties the budget link button to txtCode, which holds the budget Id through the
            // binding map.
            _linkedButtonHelper.SetBudget(this.budgetLinked, this.txtCode);
        }

        /// <summary>
        /// Any exception from UpdateCenterConst is caught and shown with ShowMessageError, so it
        /// does not propagate out of the lookup event handler.
        /// </summary>
        private void ChoosePrj_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                _dimensionHelper.UpdateCenterConst(false);
            }
            catch(Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }
    }
}
