/*
 * A modal dialog that lets the user pick pending purchase request lines for a quotation. The
 * constructor builds the controls, fixes the company filter when given a company id above zero,
 * and sets up choose-from-list lookups for company, project, item group and requester. The project
 * and requester lookups first require a company id. Search reads the filter fields into a
 * RequestPurchaseFilter, asks the resolved IRequestPurchaseLineSboService for matching lines and
 * binds them to a non-editable grid grouped by company name. OK copies the checked rows into
 * SelectedLines and closes with DialogResult.OK; Cancel or Escape closes with DialogResult.Cancel.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.Supply;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.Employees;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;


namespace ContractOne.UI.Supply.Quotations
{
    public class QuotationRequestSboSearchForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Kept as an int because ShowDocument receives it as a number; SetLinkedButtons casts it
        /// back to BoLinkedObject for the LineId column.
        /// </summary>
        private const int lf_PurchaseRequest = (int)BoLinkedObject.lf_PurchaseRequest;

        private LinkedButtonHelper _linkedButtonHelper;
        private readonly ProjectCodeHelper _projectCodeHelper = new();
        private IPercentageCalculator _percCalculator;
        private ISboRepository _sboRepository;

        private IRequestPurchaseLineSboService _reqPurchaseLineSboServ;
        /// <summary>
        /// Copied into every filter by GetFilters, so searches are scoped to this quotation.
        /// </summary>
        private int _quotationId;
        /// <summary>
        /// A value above zero pins the company filter: FormatCompany fills and disables it, and
        /// CleanFilters leaves it in place. Zero or below leaves the company free to choose.
        /// </summary>
        private int _companyId;

        private Obberel.UI.GroupBox groupBox1;
        public Obberel.UI.Button buttonCleanFilters;
        private Obberel.UI.EditTextButton groupItemNameTxt;
        private Obberel.UI.EditText groupItemTxt;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.EditText descriptionEdit;
        private Obberel.UI.LinkedButton linkedButton3;
        private Obberel.UI.EditTextButton requestNameEdit;
        private Obberel.UI.EditText requestIdStatic;
        private Obberel.UI.StaticText lblEngineer;
        private Obberel.UI.EditTextButton txtPrjName;
        private Obberel.UI.EditText txtPrjCode;
        private Obberel.UI.StaticText lblUndertaking;
        private Obberel.UI.EditTextButton txtCompanyName;
        private Obberel.UI.StaticText descriptionStatic;
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.StaticText lblCompany;
        private Obberel.UI.Button SearchButton;
        private Obberel.UI.Button OKButton;
        private Obberel.UI.Button cancelButton;
        private Obberel.UI.DataGrid RequestGrid;
        private GridView RequestView;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Row under the last plain left-button press, from which a drag may start; null when no
        /// drag can start. view_MouseDown sets it and view_MouseMove clears it once a drag begins.
        /// </summary>
        private GridHitInfo downHitInfo = null;
        /// <summary>
        /// Starts empty and is replaced by the checked grid rows only when OK succeeds, so callers
        /// should read it after a DialogResult.OK.
        /// </summary>
        public List<RequestPurchaseLineSbo> SelectedLines { get; set; }

        public QuotationRequestSboSearchForm(int quotationId, int companyId)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it localizes controls that only exist after
            // that call.
            SetAllText();
            _linkedButtonHelper = new LinkedButtonHelper();
            _percCalculator = new PercentageCalculator();
            _sboRepository = new SboRepository();
            _reqPurchaseLineSboServ = DependencyInjection.AppContractOneKernel.Resolve<IRequestPurchaseLineSboService>(anyClass: this);
            SelectedLines = new List<RequestPurchaseLineSbo>();

            DBContractOne db = new();
            // Both ids are stored before the Format calls below, since FormatCompany reads
            // _companyId to decide whether to lock the company fields.
            _quotationId = quotationId;
            _companyId = companyId;

            FormatGrid(db);
            FormatCompany();
            FormatProject();
            FormatItemGroup();
            FormatEngineer();


        }



        /// <summary>
        /// Enables dropping on the grid and hooks the press and move handlers on its main view. The
        /// `as` cast gives null unless MainView is a GridView, so it must be one.
        /// </summary>
        public void SetEventDragAndDrop(DevExpress.XtraGrid.GridControl grid)
        {
            grid.AllowDrop = true;

            GridView dragGridView = grid.MainView as GridView;

            dragGridView.MouseMove += new MouseEventHandler(view_MouseMove);
            dragGridView.MouseDown += new MouseEventHandler(view_MouseDown);
        }

        void view_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                GridView dragGridView = sender as GridView;
                // Cleared before the modifier check, so a press with Ctrl, Shift or Alt held
                // discards any earlier drag start and never begins a new one.
                downHitInfo = null;

                GridHitInfo hitInfo = dragGridView.CalcHitInfo(new Point(e.X, e.Y));

                if (Control.ModifierKeys != Keys.None)
                    return;

                /* When left mouse button is pressed over a grid row, 
                   we store information about the pressed row in the downHitInfo object 
                   so that a drag-n-drop operation can start from it. */
                if ((MouseButtons.Left == e.Button) && (hitInfo.RowHandle >= 0))
                    downHitInfo = hitInfo;
            }
            catch(Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        void view_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                GridView dragGridView = (GridView)sender;

                // The non-short-circuit & still requires both a held left button and a recorded
                // press before anything happens.
                if (MouseButtons.Left == e.Button & downHitInfo != null)
                {
                    Size dragSize = SystemInformation.DragSize;
                    // Builds a DragSize box centred on the press point. With a 4x4 DragSize and a
                    // press at (100,50), the box spans x 98–101 and y 48–51, so moving to (103,50)
                    // leaves it and starts the drag.
                    Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2, downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                    if (!dragRect.Contains(new Point(e.X, e.Y)))
                    {
                        // DoDragDrop returns only when the drop ends. After that, the pending
                        // press is cleared and the grid is reloaded with the current filters.
                        dragGridView.GridControl.DoDragDrop(GetDragData(dragGridView), DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Scroll);
                        downHitInfo = null;
                        FillControls();
                    }
                }
            }
            catch(Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Collects the LineId display text of each selected row and loads each one as a Line by
        /// that key. The list is in selection order and returns null when the view reports no
        /// selection array.
        /// </summary>
        List<Line> GetDragData(GridView view)
        {
            int[] selectedRows = view.GetSelectedRows();

            if (selectedRows == null)
                return null;

            int i = 0;
            int j = selectedRows.Length;

            string[] Ids = null;

            Ids = new string[j];

            for (i = 0; i <= j - 1 ; i++)
                Ids[i] = view.GetRowCellDisplayText(selectedRows[i], view.Columns["LineId"]);

            // With more than one row the form caption changes to a localized text. It is not
            // restored here.
            if (selectedRows.Length > 1)
                Text = LanguageExtension.i18n("Selecionando");


            List<Line> draggedObjects = new List<Line>();

            foreach (var id in Ids)
                draggedObjects.Add(DBContractOne.GetByKey<Line>(id));

            return draggedObjects;
        }

        private void FormatCompany()
        {
            // The lookup links the id box to the name box over company records and shows three
            // columns in its picker.
            CompanySource company = DBContractOne.CreateObject<CompanySource>();
            TableQuery tablequery = new TableQuery(company);
            ChooseFromListHelper chooseHelper = new ChooseFromListHelper(txtCompanyId, txtCompanyName, tablequery, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName, LanguageExtension.i18n("Empresas"));
            chooseHelper.VisbleColumns.Add(CompanySource.FieldsName.Id);
            chooseHelper.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            chooseHelper.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);

            // A preset company is written into the id box, and both boxes are disabled so the user
            // cannot change it.
            if(_companyId > 0)
            {

                txtCompanyId.Text = _companyId.ToString();
                txtCompanyId.Enabled = txtCompanyName.Enabled = false;
            }
        }


        private void FormatItemGroup()
        {
            // Item groups are read from the current company database and looked up by group code,
            // showing the group name.
            ItemGroup itemGroup = new ItemGroup(Program.GetCompanyDb());
            TableQuery tableQuery = new(itemGroup);
            ChooseFromListHelper chooseForPartner = new(groupItemTxt, groupItemNameTxt,
                tableQuery, "ItmsGrpCod", "ItmsGrpNam", LanguageExtension.i18n("Grupo de itens"));
        }

        private void FormatProject()
        {
            var chooseForActivity = _projectCodeHelper.CreateChooseForProjectCode(txtPrjCode, txtPrjName);
            // Each project lookup first checks for a company id. The check throws when none is
            // set.
            chooseForActivity.BeforeTryGetRecord += (s, e) => CheckIfCompanySelected();
        }

        private void FormatEngineer()
        {
            Employee employee = new Employee(Program.GetCompanyDb());
            // The employee query uses table alias T0. Requesters are matched by empID and shown by
            // last name.
            TableQuery tableQuery = new TableQuery(employee, true, "T0");
            ChooseFromListHelper chooseForEmployee = new ChooseFromListHelper(requestIdStatic, requestNameEdit, tableQuery, Employee.FieldsName.empID, Employee.FieldsName.lastName, LanguageExtension.i18n("Solicitantes"));
            chooseForEmployee.VisbleColumns.Add(Employee.FieldsName.empID);
            chooseForEmployee.VisbleColumns.Add(Employee.FieldsName.firstName);
            chooseForEmployee.VisbleColumns.Add(Employee.FieldsName.lastName);
            chooseForEmployee.BeforeTryGetRecord += ChooseEng_BeforeTryGetRecord;
        }

        private void ChooseEng_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {

        
            try
            {
                string dbCompany = Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb;
                Employee employee = new Employee(Program.GetCompanyDb());
                TableQuery tableQuery = new TableQuery(employee, true, "T0");
                CheckIfCompanySelected();
                tableQuery.DbName = dbCompany;
             

            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
                e.Cancel = true;
            }
        }


        private void SignEvents()
        {
            Shown += new EventHandler(QuotationRequestSearchForm_Shown);
        }
        private RequestPurchaseFilter GetFilters()
        {
            // Status is always Pending and the user is the logged-on one. The other values come
            // straight from the filter boxes, with the group and company ids converted to int.
            RequestPurchaseFilter filter = new RequestPurchaseFilter(RequestStatusEnum.Pending, Program.GetUserName(), descriptionEdit.Text, groupItemTxt.Text.To<int>(), Program.GetCompanyDb(), txtCompanyId.Text.To<int>(), txtPrjCode.Text, requestIdStatic.Text);
            filter.QuotationId = _quotationId;
            return filter;
        }

        private void FillControls()
        {

            Line line = DBContractOne.CreateObject<Line>();

            RequestPurchaseFilter filter = GetFilters();

            // The result list becomes the grid source as is. Columns are then fitted to content
            // and the company groups expanded so every line is visible.
            List<RequestPurchaseLineSbo> reqResult = _reqPurchaseLineSboServ.GetRequestQuerySboList(filter);
            RequestGrid.DataSource = reqResult;
            RequestView.BestFitColumns();
            RequestView.ExpandAllGroups();
        }

        private void FormatGrid(DBContractOne db)
        {

            // Twenty columns are added in display order, keyed by RequestPurchaseLineSbo field
            // names.
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.CompanyName, RequestPurchaseLineSbo.FieldsDescription.CompanyName);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.Project, RequestPurchaseLineSbo.FieldsDescription.Project);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.PrjName, RequestPurchaseLineSbo.FieldsDescription.PrjName);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.DocNum, RequestPurchaseLineSbo.FieldsDescription.DocNum);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.LineId, RequestPurchaseLineSbo.FieldsDescription.LineId);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.RequireDate, RequestPurchaseLineSbo.FieldsDescription.RequireDate);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.ItemCode, RequestPurchaseLineSbo.FieldsDescription.ItemCode);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.ItemName, RequestPurchaseLineSbo.FieldsDescription.ItemName);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.Quantity, RequestPurchaseLineSbo.FieldsDescription.Quantity);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.ItmsGrpNam, RequestPurchaseLineSbo.FieldsDescription.ItmsGrpNam);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.FreeTxt, RequestPurchaseLineSbo.FieldsDescription.FreeTxt);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.WhsCode, RequestPurchaseLineSbo.FieldsDescription.WhsCode);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.WhsName, RequestPurchaseLineSbo.FieldsDescription.WhsName);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.OcrCode, RequestPurchaseLineSbo.FieldsDescription.OcrCode);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.OcrCode2, RequestPurchaseLineSbo.FieldsDescription.OcrCode2);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.OcrCode3, RequestPurchaseLineSbo.FieldsDescription.OcrCode3);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.OcrCode4, RequestPurchaseLineSbo.FieldsDescription.OcrCode4);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.OcrCode5, RequestPurchaseLineSbo.FieldsDescription.OcrCode5);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.ReqName, RequestPurchaseLineSbo.FieldsDescription.ReqName);
            RequestView.Columns.AddVisible(RequestPurchaseLineSbo.FieldsName.UndtUserName, RequestPurchaseLineSbo.FieldsDescription.UndtUserName);

            // Every column is made non-editable first. SetLinkedButtons then reopens only its four
            // columns, in read-only mode.
            foreach (GridColumn item in RequestView.Columns)
                item.OptionsColumn.AllowEdit = false;

            SetLinkedButtons();

            // The column is found by CompanySource's field name, so grouping depends on that name
            // matching the CompanyName column added above. It must also run after the columns
            // exist.
            RequestView.Columns[CompanySource.FieldsName.CompanyName].Group();

        }

        private void SetColorForUrgentRequest()
        {
            StyleFormatCondition condition = new StyleFormatCondition(FormatConditionEnum.Equal, RequestView.Columns[RequestPurchase.FieldsName.Urgent], null, true, true, true);
            condition.Appearance.ForeColor = Color.Red;
            RequestView.FormatConditions.Add(condition);
        }

        private void SetLinkedButtons()
        {
            var colsToSetReadonlyOnly = new List<string>
            {
                RequestPurchaseLineSbo.FieldsName.DocNum,
                RequestPurchaseLineSbo.FieldsName.LineId,
                RequestPurchaseLineSbo.FieldsName.ItemCode,
                RequestPurchaseLineSbo.FieldsName.Project,
            };

            // DocNum gets a custom click handler, while LineId, ItemCode and Project open their
            // linked object types directly.
            RequestView.Columns[RequestPurchaseLineSbo.FieldsName.DocNum]
                .SetLinkedButton(linkedButtonPurchaseRequestDocNum_Click);
            RequestView.Columns[RequestPurchaseLineSbo.FieldsName.LineId]
                .SetLinkedButton((BoLinkedObject)lf_PurchaseRequest);
            RequestView.Columns[RequestPurchaseLineSbo.FieldsName.ItemCode]
                .SetLinkedButton(BoLinkedObject.lf_Items);
            RequestView.Columns[RequestPurchaseLineSbo.FieldsName.Project]
                .SetLinkedButton(BoLinkedObject.lf_ProjectCodes);

            SetReadOnly(colsToSetReadonlyOnly);
        }
        private void SetReadOnly(List<string> fieldsName)
        {

            foreach (var col in fieldsName)
                RequestView.Columns[col].OptionsColumn.AllowEdit = RequestView.Columns[col].OptionsColumn.ReadOnly = true;
        }

        private void linkedButtonPurchaseRequestDocNum_Click(object sender, EventArgs e)
        {
            try
            {
                // The document is opened by the row's LineId, not by the DocNum shown in the
                // clicked cell. With no selected row, nothing happens.
                var selectedRequest = RequestView.GetSelected<RequestPurchaseLineSbo>();
                if (selectedRequest != null)
                {
                    _linkedButtonHelper.ShowDocument(sender, selectedRequest.LineId, lf_PurchaseRequest);
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void CheckIfCompanySelected()
        {
            // An empty or zero company id fails here. Callers rely on the exception to stop their
            // lookup.
            if (txtCompanyId.EditValue.To<int>() == 0)
                throw new Exception(LanguageExtension.i18n("Empresa não selecionada"));
        }

        private CompanySource GetCompany(int companyId)
        {
            return DBContractOne.GetByKey<CompanySource>(companyId, LanguageExtension.i18n("Empresa"));
        }

        private void QuotationRequestSearchForm_Shown(object sender, EventArgs e)
        {
            descriptionEdit.Select();
        }

        private void SetSelectItens()
        {
            List<RequestPurchaseLineSbo> quoLines = GetSelectedsHelper.GetSelectedList<RequestPurchaseLineSbo>(RequestView);

            // Only a null result is rejected; any list the helper returns, including an empty one,
            // replaces SelectedLines.
            if (quoLines == null)
                throw new Exception(LanguageExtension.i18n("Por favor, selecione ao menos um item"));

            SelectedLines = quoLines;

        }

        private void CleanFilters()
        {
            // Every filter is cleared, except a company that the constructor fixed and
            // disabled.
            if (_companyId <= 0)
                txtCompanyId.EditValue = txtCompanyName.EditValue = string.Empty;
            txtPrjCode.EditValue = txtPrjName.EditValue = requestIdStatic.EditValue = requestNameEdit.EditValue = descriptionEdit.EditValue = groupItemTxt.EditValue = groupItemNameTxt.EditValue =  string.Empty;
        }

        private void FormKeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the same path as the Cancel button.
            if (Keys.Escape.Equals(e.KeyCode))
                CancelButton_Click(sender, e);

            // Tab from the Search button moves focus into the grid rather than to the next control
            // in tab order.
            if (SearchButton.Focused && Keys.Tab.Equals(e.KeyCode))
                RequestGrid.Select();
        }

        private void GridKeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the grid confirms the checked rows just as the OK button does.
            if (Keys.Enter.Equals(e.KeyCode))
                OKButton_Click(sender, e);
        }

        private void OkClick()
        {
            // Selection runs first. If it throws, DialogResult is never set, the form stays open
            // and OKButton_Click shows the error.
            SetSelectItens();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            try
            {
                FillControls();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            try
            {

                OkClick();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void QuotationRequestSearchForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                FormKeyDown(sender, e);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void RequestGrid_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                GridKeyDown(sender, e);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void buttonCleanFilters_Click(object sender, EventArgs e)
        {
            try
            {
                CleanFilters();
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, a failure here goes to the status bar instead of a
                // message box.
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        public void SetAllText()
        {
            // Localizes the form caption, the labels, the Clean and Search buttons and the Cancel
            // button, plus the description box tooltip.
            this.SetText();
            this.groupBox1.SetText();
            this.buttonCleanFilters.SetText();
            this.staticText1.SetText();
            this.lblEngineer.SetText();
            this.lblUndertaking.SetText();
            this.descriptionStatic.SetText();
            this.lblCompany.SetText();
            this.SearchButton.SetText();
            this.cancelButton.SetText();
            this.descriptionEdit.SetToolTip();
        }

        /// <summary>
        /// Releases the component container, when present, before the base form disposes the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shared editor styling. Disabled and read-only states use the same light blue background
        /// and the focused state a pale yellow. With alignStates the three state appearances also
        /// copy the horizontal alignment.
        /// </summary>
        private static void FormatEditorProperties(RepositoryItemTextEdit properties, DevExpress.Utils.HorzAlignment alignment, bool alignStates)
        {
            Color stateBackColor = Color.FromArgb(217, 229, 242);

            properties.Appearance.Font = new Font("Tahoma", 7.25f);
            properties.Appearance.Options.UseFont = true;
            properties.Appearance.Options.UseTextOptions = true;
            properties.Appearance.TextOptions.HAlignment = alignment;

            properties.AppearanceDisabled.BackColor = stateBackColor;
            properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            properties.AppearanceReadOnly.BackColor = stateBackColor;

            foreach (var state in new[] { properties.AppearanceDisabled, properties.AppearanceFocused, properties.AppearanceReadOnly })
            {
                state.Options.UseBackColor = true;
                state.Options.UseForeColor = true;

                if (alignStates)
                {
                    state.Options.UseTextOptions = true;
                    state.TextOptions.HAlignment = alignment;
                }
            }

            properties.AutoHeight = false;
            // Numeric format "f0" shows whole numbers with no decimals. For example, 12.6 displays
            // as 13; text values are not affected by a numeric format.
            properties.DisplayFormat.FormatString = "f0";
            properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            properties.EditFormat.FormatString = "f0";
            properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        }

        /// <summary>
        /// Gives every filter label the same font, colour, margin and 96x23 size, and ties it to
        /// its editor through LinkedTo.
        /// </summary>
        private static void FormatLabel(Obberel.UI.StaticText label, Control linkedTo, Point location, string name, int tabIndex, string text)
        {
            label.Font = new Font("Tahoma", 6.28f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label.ForeColor = Color.FromArgb(40, 40, 40);
            label.LinkedTo = linkedTo;
            label.Location = location;
            label.Margin = new Padding(4, 0, 4, 0);
            label.Name = name;
            label.Size = new Size(96, 23);
            label.TabIndex = tabIndex;
            label.Text = text;
        }

        /// <summary>
        /// Creates and lays out all controls. BeginInit and SuspendLayout at the top pair with
        /// EndInit and ResumeLayout at the end, so properties apply in one pass. The grid view uses
        /// checkbox multi-row selection, which SetSelectItens reads. The Cancel button's
        /// DialogResult is also Cancel. Form and grid KeyDown handlers provide the Escape, Tab and
        /// Enter shortcuts.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new Obberel.UI.GroupBox();
            buttonCleanFilters = new Obberel.UI.Button();
            groupItemNameTxt = new Obberel.UI.EditTextButton();
            groupItemTxt = new Obberel.UI.EditText();
            staticText1 = new Obberel.UI.StaticText();
            descriptionEdit = new Obberel.UI.EditText();
            linkedButton3 = new Obberel.UI.LinkedButton();
            requestNameEdit = new Obberel.UI.EditTextButton();
            requestIdStatic = new Obberel.UI.EditText();
            lblEngineer = new Obberel.UI.StaticText();
            txtPrjName = new Obberel.UI.EditTextButton();
            txtPrjCode = new Obberel.UI.EditText();
            lblUndertaking = new Obberel.UI.StaticText();
            txtCompanyName = new Obberel.UI.EditTextButton();
            descriptionStatic = new Obberel.UI.StaticText();
            txtCompanyId = new Obberel.UI.EditText();
            lblCompany = new Obberel.UI.StaticText();
            SearchButton = new Obberel.UI.Button();
            OKButton = new Obberel.UI.Button();
            cancelButton = new Obberel.UI.Button();
            RequestGrid = new Obberel.UI.DataGrid();
            RequestView = new GridView();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupItemNameTxt.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupItemTxt.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)descriptionEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)requestNameEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)requestIdStatic.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPrjName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPrjCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCompanyName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCompanyId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RequestGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RequestView).BeginInit();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(buttonCleanFilters);
            groupBox1.Controls.Add(groupItemNameTxt);
            groupBox1.Controls.Add(groupItemTxt);
            groupBox1.Controls.Add(staticText1);
            groupBox1.Controls.Add(descriptionEdit);
            groupBox1.Controls.Add(linkedButton3);
            groupBox1.Controls.Add(requestNameEdit);
            groupBox1.Controls.Add(requestIdStatic);
            groupBox1.Controls.Add(lblEngineer);
            groupBox1.Controls.Add(txtPrjName);
            groupBox1.Controls.Add(txtPrjCode);
            groupBox1.Controls.Add(lblUndertaking);
            groupBox1.Controls.Add(txtCompanyName);
            groupBox1.Controls.Add(descriptionStatic);
            groupBox1.Controls.Add(txtCompanyId);
            groupBox1.Controls.Add(lblCompany);
            groupBox1.Controls.Add(SearchButton);
            groupBox1.Location = new Point(14, 5);
            groupBox1.Margin = new Padding(4, 4, 4, 4);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(4, 4, 4, 4);
            groupBox1.Size = new Size(945, 133);
            groupBox1.TabIndex = 3;
            groupBox1.TabStop = false;
            groupBox1.Text = "Filtros";
            // 
            // buttonCleanFilters
            // 
            buttonCleanFilters.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonCleanFilters.Location = new Point(850, 91);
            buttonCleanFilters.Margin = new Padding(4, 4, 4, 4);
            buttonCleanFilters.Name = "buttonCleanFilters";
            buttonCleanFilters.Size = new Size(88, 31);
            buttonCleanFilters.TabIndex = 50;
            buttonCleanFilters.Text = "Limpar";
            buttonCleanFilters.Click += new EventHandler(buttonCleanFilters_Click);
            // 
            // groupItemNameTxt
            // 
            groupItemNameTxt.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            groupItemNameTxt.DataSourceInformation = null;
            groupItemNameTxt.Location = new Point(705, 16);
            groupItemNameTxt.Margin = new Padding(4, 4, 4, 4);
            groupItemNameTxt.Name = "groupItemNameTxt";
            FormatEditorProperties(groupItemNameTxt.Properties, DevExpress.Utils.HorzAlignment.Near, true);
            groupItemNameTxt.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            groupItemNameTxt.Size = new Size(233, 17);
            groupItemNameTxt.TabIndex = 48;
            // 
            // groupItemTxt
            // 
            groupItemTxt.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            groupItemTxt.DataSourceInformation = null;
            groupItemTxt.DataType = BoDataType.dt_LONG_NUMBER;
            groupItemTxt.Location = new Point(612, 16);
            groupItemTxt.Margin = new Padding(4, 4, 4, 4);
            groupItemTxt.Name = "groupItemTxt";
            groupItemTxt.Properties.AllowMouseWheel = false;
            FormatEditorProperties(groupItemTxt.Properties, DevExpress.Utils.HorzAlignment.Far, false);
            groupItemTxt.Properties.Mask.EditMask = "f0";
            groupItemTxt.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            groupItemTxt.Size = new Size(91, 17);
            groupItemTxt.TabIndex = 47;
            // 
            // staticText1
            // 
            staticText1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            FormatLabel(staticText1, groupItemTxt, new Point(517, 16), "staticText1", 49, "Grupo");
            // 
            // descriptionEdit
            // 
            descriptionEdit.DataSourceInformation = null;
            descriptionEdit.Location = new Point(111, 92);
            descriptionEdit.Margin = new Padding(4, 4, 4, 4);
            descriptionEdit.Name = "descriptionEdit";
            FormatEditorProperties(descriptionEdit.Properties, DevExpress.Utils.HorzAlignment.Near, false);
            descriptionEdit.Size = new Size(384, 17);
            descriptionEdit.TabIndex = 8;
            descriptionEdit.ToolTip = "Informe dados do item para pesquisa";
            // 
            // linkedButton3
            // 
            linkedButton3.LinkedTo = null;
            linkedButton3.Location = new Point(85, 68);
            linkedButton3.Margin = new Padding(4, 4, 4, 4);
            linkedButton3.Name = "linkedButton3";
            linkedButton3.Size = new Size(24, 20);
            linkedButton3.TabIndex = 46;
            linkedButton3.Text = "linkedButton3";
            // 
            // requestNameEdit
            // 
            requestNameEdit.DataSourceInformation = null;
            requestNameEdit.Location = new Point(203, 68);
            requestNameEdit.Margin = new Padding(4, 4, 4, 4);
            requestNameEdit.Name = "requestNameEdit";
            FormatEditorProperties(requestNameEdit.Properties, DevExpress.Utils.HorzAlignment.Near, true);
            requestNameEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            requestNameEdit.Size = new Size(292, 17);
            requestNameEdit.TabIndex = 7;
            // 
            // requestIdStatic
            // 
            requestIdStatic.DataSourceInformation = null;
            requestIdStatic.DataType = BoDataType.dt_LONG_NUMBER;
            requestIdStatic.Location = new Point(111, 68);
            requestIdStatic.Margin = new Padding(4, 4, 4, 4);
            requestIdStatic.Name = "requestIdStatic";
            requestIdStatic.Properties.AllowMouseWheel = false;
            FormatEditorProperties(requestIdStatic.Properties, DevExpress.Utils.HorzAlignment.Far, false);
            requestIdStatic.Properties.Mask.EditMask = "f0";
            requestIdStatic.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            requestIdStatic.Size = new Size(91, 17);
            requestIdStatic.TabIndex = 6;
            // 
            // lblEngineer
            // 
            FormatLabel(lblEngineer, requestIdStatic, new Point(15, 68), "lblEngineer", 37, "Solicitante");
            // 
            // txtPrjName
            // 
            txtPrjName.DataSourceInformation = null;
            txtPrjName.Location = new Point(203, 44);
            txtPrjName.Margin = new Padding(4, 4, 4, 4);
            txtPrjName.Name = "txtPrjName";
            FormatEditorProperties(txtPrjName.Properties, DevExpress.Utils.HorzAlignment.Near, true);
            txtPrjName.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            txtPrjName.Size = new Size(292, 17);
            txtPrjName.TabIndex = 3;
            // 
            // txtPrjCode
            // 
            txtPrjCode.DataSourceInformation = null;
            txtPrjCode.DataType = BoDataType.dt_LONG_NUMBER;
            txtPrjCode.Location = new Point(111, 44);
            txtPrjCode.Margin = new Padding(4, 4, 4, 4);
            txtPrjCode.Name = "txtPrjCode";
            txtPrjCode.Properties.AllowMouseWheel = false;
            FormatEditorProperties(txtPrjCode.Properties, DevExpress.Utils.HorzAlignment.Far, false);
            txtPrjCode.Properties.Mask.EditMask = "f0";
            txtPrjCode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtPrjCode.Size = new Size(91, 17);
            txtPrjCode.TabIndex = 2;
            // 
            // lblUndertaking
            // 
            FormatLabel(lblUndertaking, txtPrjCode, new Point(15, 44), "lblUndertaking", 38, "Projeto");
            // 
            // txtCompanyName
            // 
            txtCompanyName.DataSourceInformation = null;
            txtCompanyName.Location = new Point(203, 20);
            txtCompanyName.Margin = new Padding(4, 4, 4, 4);
            txtCompanyName.Name = "txtCompanyName";
            FormatEditorProperties(txtCompanyName.Properties, DevExpress.Utils.HorzAlignment.Near, true);
            txtCompanyName.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            txtCompanyName.Size = new Size(292, 17);
            txtCompanyName.TabIndex = 1;
            // 
            // descriptionStatic
            // 
            FormatLabel(descriptionStatic, descriptionEdit, new Point(15, 92), "descriptionStatic", 34, "Descrição");
            // 
            // txtCompanyId
            // 
            txtCompanyId.DataSourceInformation = null;
            txtCompanyId.Location = new Point(111, 20);
            txtCompanyId.Margin = new Padding(4, 4, 4, 4);
            txtCompanyId.Name = "txtCompanyId";
            FormatEditorProperties(txtCompanyId.Properties, DevExpress.Utils.HorzAlignment.Near, false);
            txtCompanyId.Size = new Size(91, 17);
            txtCompanyId.TabIndex = 0;
            // 
            // lblCompany
            // 
            FormatLabel(lblCompany, txtCompanyId, new Point(15, 20), "lblCompany", 31, "Empresa");
            // 
            // SearchButton
            // 
            SearchButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            SearchButton.Location = new Point(850, 52);
            SearchButton.Margin = new Padding(4, 4, 4, 4);
            SearchButton.Name = "SearchButton";
            SearchButton.Size = new Size(88, 31);
            SearchButton.TabIndex = 10;
            SearchButton.Text = "Pesquisar";
            SearchButton.Click += new EventHandler(SearchButton_Click);
            // 
            // OKButton
            // 
            OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            OKButton.Location = new Point(14, 673);
            OKButton.Margin = new Padding(4, 4, 4, 4);
            OKButton.Name = "OKButton";
            OKButton.Size = new Size(88, 31);
            OKButton.TabIndex = 4;
            OKButton.Text = "OK";
            OKButton.Click += new EventHandler(OKButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(108, 673);
            cancelButton.Margin = new Padding(4, 4, 4, 4);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(88, 31);
            cancelButton.TabIndex = 5;
            cancelButton.Text = "Cancelar";
            cancelButton.Click += new EventHandler(CancelButton_Click);
            // 
            // RequestGrid
            // 
            RequestGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            RequestGrid.DontSavePosition = false;
            RequestGrid.EmbeddedNavigator.Margin = new Padding(4, 4, 4, 4);
            RequestGrid.Font = new Font("Tahoma", 7.25f);
            RequestGrid.Location = new Point(14, 147);
            RequestGrid.MainView = RequestView;
            RequestGrid.Margin = new Padding(4, 4, 4, 4);
            RequestGrid.Name = "RequestGrid";
            RequestGrid.Size = new Size(945, 518);
            RequestGrid.TabIndex = 6;
            RequestGrid.ViewCollection.AddRange(new BaseView[] { RequestView });
            RequestGrid.KeyDown += new KeyEventHandler(RequestGrid_KeyDown);
            // 
            // RequestView
            // 
            RequestView.DetailHeight = 467;
            RequestView.GridControl = RequestGrid;
            RequestView.Name = "RequestView";
            RequestView.OptionsSelection.MultiSelect = true;
            RequestView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            RequestView.OptionsView.ColumnAutoWidth = false;
            RequestView.OptionsView.ShowDetailButtons = false;
            // 
            // QuotationRequestSboSearchForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(7f, 16f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(973, 719);
            Controls.Add(groupBox1);
            Controls.Add(OKButton);
            Controls.Add(cancelButton);
            Controls.Add(RequestGrid);
            IconOptions.ShowIcon = false;
            Margin = new Padding(5, 5, 5, 5);
            Name = "QuotationRequestSboSearchForm";
            Text = "Solicitações de Compra";
            KeyDown += new KeyEventHandler(QuotationRequestSearchForm_KeyDown);
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)groupItemNameTxt.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupItemTxt.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)descriptionEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)requestNameEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)requestIdStatic.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPrjName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPrjCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCompanyName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCompanyId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)RequestGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)RequestView).EndInit();
            ResumeLayout(false);
        }

    }
}
