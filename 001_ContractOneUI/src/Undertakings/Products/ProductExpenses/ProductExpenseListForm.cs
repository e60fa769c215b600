/*
 * A list screen for product expenses, shown in a three-level DevExpress master-detail grid: each
 * expense row expands into "Periods", and each period into "Lines". Expenses are filtered by item,
 * contract, date range and a period status. The constructor builds the controls, sets up the grids
 * and pickers, wires the events and localizes the captions, but it does not load data. The grid
 * stays empty until a status link in the nav bar calls FillGridExpense, which builds a filter from
 * the editors and queries the service. Most child forms opened from the nav bar reload the Active
 * expenses when they close with OK, through form_FormClosed. _childViewSelected is shared state:
 * grid events set it, each reload clears it, and the period actions read it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Undertakings.Products.ProductExpenses;
using ContractOne.DI.Undertakings.Products.ProductExpenses.Services;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.UI.Measurements;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using contract = ContractOne.DI.Contracts;

namespace ContractOne.UI.Undertakings.Products.ProductExpenses
{
    public class ProductExpenseListForm : Obberel.UI.Form
    {
        /// <summary>
        /// Loads the filtered expense tree for the grid and removes expenses; created once in the
        /// constructor and used for the life of the form.
        /// </summary>
        private IProductExpenseService _expenseService;
        private LinkedButtonHelper _lnkButtonHelper;
        /// <summary>
        /// The period-level detail view that was last expanded or focused from the master grid. It
        /// is null after every reload, and the period actions throw "Selecione um período" while it
        /// is null.
        /// </summary>
        private GridView _childViewSelected;

        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.SpliContainer spliContainer2;
        private Obberel.UI.Button cmdOk;
        private NavBarControl navBarControlExpense;
        private NavBarGroup navBarGroup1;
        private NavBarItem navBarItemImport;
        private NavBarItem navBarItemCleanFilters;
        private NavBarItem navBarItemExpandAll;
        private NavBarItem navBarItemAddExpense;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.StaticText lblPeriod;
        private Obberel.UI.EditDateTime txtPeriodInitial;
        private Obberel.UI.EditDateTime txtPeriodFinal;
        private Obberel.UI.StaticText lblEndDate;
        private Obberel.UI.LinkedButton lnkContract;
        public Obberel.UI.EditText txtContractId;
        private Obberel.UI.StaticText lblContract;
        public Obberel.UI.EditTextButton txtBtnCntAlternativeNumber;
        private Obberel.UI.LinkedButton lnkCardCode;
        private Obberel.UI.EditText txtItemCode;
        private Obberel.UI.EditTextButton txtBtnItemName;
        private Obberel.UI.StaticText lblItem;
        private Obberel.UI.DataGrid gridExpense;
        private GridView viewExpense;
        private NavBarItem navBarItemEditExpense;
        private GridView viewPeriod;
        private GridView viewPeriodLine;
        private NavBarItem navBarItemCollapseAll;
        private NavBarItem navBarItemViewExpense;
        private NavBarSeparatorItem navBarSeparatorItem2;
        private NavBarGroup navBarGroup2;
        private NavBarItem navBarItemAll;
        private NavBarItem navBarItemActives;
        private NavBarItem navBarItemProvisioneds;
        private NavBarSeparatorItem navBarSeparatorItem3;
        private NavBarGroup navBarGroup3;
        private NavBarItem navBarItemAddPeriod;
        private NavBarItem navBarItemViewPeriod;
        private NavBarItem navBarItemEditPeriod;
        private System.ComponentModel.IContainer components = null;

        #region Construtor

        /// <summary>
        /// InitializeComponent must run first, because every later step reads the designer fields.
        /// The single DBContractOne is passed only to the grid formatting. SetAllText runs last, so
        /// its localized captions replace the Portuguese defaults set by the designer.
        /// </summary>
        public ProductExpenseListForm()
        {
            InitializeComponent();
            _expenseService = new ProductExpenseService();
            _lnkButtonHelper = new LinkedButtonHelper();
            DBContractOne db = new DBContractOne();
            FormatExpenseControls(db);
            CreateContextMenus();
            SignEvents();
            SetAllText();
        }

        #endregion Construtor

        #region Eventos

        /// <summary>
        /// Wires the nav bar links and the master-view events here. cmdOk is wired in
        /// InitializeComponent, and the linked-button columns of the line level are wired in
        /// FormatGridExpensePeriodLine.
        /// </summary>
        private void SignEvents()
        {
            navBarItemAll.LinkClicked += NavBarItemAll_LinkClicked;
            navBarItemActives.LinkClicked += NavBarItemActives_LinkClicked;
            navBarItemProvisioneds.LinkClicked += NavBarItemProvisioneds_LinkClicked;
            navBarItemCleanFilters.LinkClicked += NavBarItemCleanFilters_LinkClicked;
            navBarItemExpandAll.LinkClicked += NavBarItemExpandAll_LinkClicked;
            navBarItemCollapseAll.LinkClicked += NavBarItemCollapseAll_LinkClicked;
            navBarItemAddExpense.LinkClicked += NavBarItemAddExpense_LinkClicked;
            navBarItemViewExpense.LinkClicked += NavBarItemViewExpense_LinkClicked;
            navBarItemEditExpense.LinkClicked += NavBarItemEditExpense_LinkClicked;
            navBarItemAddPeriod.LinkClicked += NavBarItemAddPeriod_LinkClicked;
            navBarItemViewPeriod.LinkClicked += NavBarItemViewPeriod_LinkClicked;
            navBarItemEditPeriod.LinkClicked += NavBarItemEditPeriod_LinkClicked;
            navBarItemImport.LinkClicked += NavBarItemImport_LinkClicked;

            viewExpense.MasterRowExpanded += ViewExpense_MasterRowExpanded;
            viewExpense.FocusedRowChanged += ViewExpense_FocusedRowChanged;
        }

        /// <summary>
        /// Uses the relation name "Periods", which must match the RelationName given to the level
        /// tree in InitializeComponent. When the focused row is not expanded, GetDetailView returns
        /// null and the method returns without changing _childViewSelected.
        /// </summary>
        private void ViewExpense_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                GridView masterView = sender as GridView;
                int detailIndex = masterView.GetRelationIndex(e.FocusedRowHandle, "Periods");
                GridView detailView = masterView.GetDetailView(e.FocusedRowHandle, detailIndex) as GridView;
                if (detailView == null) return;
                detailView.Focus();
                _childViewSelected = detailView;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex,false);
            }
        }
        
        /// <summary>
        /// Subscribed only on viewExpense, so the detail view found here is always a period-level
        /// view. It receives focus and becomes the target of the period actions.
        /// </summary>
        private void ViewExpense_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            try
            {
                GridView masterView = sender as GridView;
                GridView detailView = masterView.GetDetailView(e.RowHandle, e.RelationIndex) as GridView;
                if (detailView == null) return;
                detailView.Focus();
                _childViewSelected = detailView;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        
        /// <summary>
        /// Reads gridExpense.FocusedView instead of the viewPeriodLine field, because the field is
        /// only the level template and the rows live in the cloned detail view that was clicked.
        /// When no line is selected, the id falls back to 0 and is still passed to ShowContract.
        /// </summary>
        private void lnkContractId_OnClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                GridView viewPeriodLine = gridExpense.FocusedView as GridView;
                int contractId = viewPeriodLine.GetSelected<ProductExpensePeriodLine>()?.ContractId ?? 0;
                _lnkButtonHelper.ShowContract(contractId);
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
        /// Resolves the focused line in the same way as the contract link; a missing selection
        /// gives measurement id 0, which goes to DBContractOne.GetByKey unchanged.
        /// </summary>
        private void lnkMeasurementId_OnClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                GridView viewPeriodLine = gridExpense.FocusedView as GridView;
                int measurementId = viewPeriodLine.GetSelected<ProductExpensePeriodLine>()?.MeasurementId ?? 0;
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
        /// Passes ProductExpensePeriodStatusEnum.None to FillGridExpense. The finally block
        /// restores the cursor, because FillGridExpense sets the wait cursor and never resets it.
        /// </summary>
        private void NavBarItemAll_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                FillGridExpense(ProductExpensePeriodStatusEnum.None);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex,false);
            }
            finally 
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }
        /// <summary>
        /// Same flow as NavBarItemAll_LinkClicked, filtering by the Active period status.
        /// </summary>
        private void NavBarItemActives_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                FillGridExpense(ProductExpensePeriodStatusEnum.Active);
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
        /// Same flow as NavBarItemAll_LinkClicked, filtering by the Provisioned period status.
        /// </summary>
        private void NavBarItemProvisioneds_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                FillGridExpense(ProductExpensePeriodStatusEnum.Provisioned);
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
        /// Resets only the filter editors; the rows already in the grid stay until a status link is
        /// clicked.
        /// </summary>
        private void NavBarItemCleanFilters_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CleanFields();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        /// <summary>
        /// Hands the focused master row handle to the helper, so the expansion starts from the
        /// current expense row.
        /// </summary>
        private void NavBarItemExpandAll_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                GridViewFormatHelper.ExpandGridViewLevels(viewExpense, viewExpense.FocusedRowHandle);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        /// <summary>
        /// Mirrors NavBarItemExpandAll_LinkClicked, collapsing from the focused master row.
        /// </summary>
        private void NavBarItemCollapseAll_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                GridViewFormatHelper.CollapseGridViewLevels(viewExpense, viewExpense.FocusedRowHandle);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        /// <summary>
        /// This handler and the other form-opening handlers below have no finally block; a
        /// permission or selection exception is shown as an error, and the cursor is left as it
        /// was.
        /// </summary>
        private void NavBarItemAddExpense_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ShowAddExpenseForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        private void NavBarItemViewExpense_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ShowViewExpenseForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        private void NavBarItemEditExpense_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ShowUpdateExpenseForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        private void NavBarItemAddPeriod_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ShowAddExpensePeriodForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        private void NavBarItemViewPeriod_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ShowViewExpensePeriodForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        private void NavBarItemEditPeriod_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ShowUpdateExpensePeriodForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        private void NavBarItemImport_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ShowExpenseImportWizard();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        #endregion

        #region Formatação

        /// <summary>
        /// Order matters: the linked contract button and both pickers are set up before
        /// FillDateParamsDefault, and the grids are formatted last.
        /// </summary>
        private void FormatExpenseControls(DBContractOne db)
        {
            _lnkButtonHelper.SetContract(lnkContract, txtContractId);
            FormatItem();
            FormatContract();
            FillDateParamsDefault();
            FormatExpenseGrids(db);
        }

        private void FormatExpenseGrids(DBContractOne db)
        {
            FormatGridExpense(db);
            FormatGridExpensePeriod(db);
            FormatGridExpensePeriodLine(db);
        }

        /// <summary>
        /// Shows only item code and name at the master level. The item code column is read-only and
        /// carries a linked button to the item object, so a click on it opens the item instead of
        /// editing the cell.
        /// </summary>
        private void FormatGridExpense(DBContractOne db)
        {
            List<string> fields = new List<string>()
            {
                ProductExpense.FieldsName.ItemCode,
                ProductExpense.FieldsName.ItemName
            };
            viewExpense.FormatGrid<ProductExpense>(db);
            viewExpense.SetVisbleOnly(fields);
            viewExpense.SetLinkedButton(viewExpense.Columns[ProductExpense.FieldsName.ItemCode],
                                        Obberel.UI.BoLinkedObject.lf_Item);
            viewExpense.SetReadOnlyColumns(new List<string> { ProductExpense.FieldsName.ItemCode });
        }

        /// <summary>
        /// The period level shows a single Period column; the designer also hides its column
        /// headers and indicator.
        /// </summary>
        private void FormatGridExpensePeriod(DBContractOne db)
        {
            List<string> fields = new List<string>()
            {
                ProductExpensePeriod.FieldsName.Period
            };
            viewPeriod.FormatGrid<ProductExpensePeriod>(db);
            viewPeriod.SetVisbleOnly(fields);
        }

        /// <summary>
        /// The Status column is bound through a lookup parameter that maps the stored value to
        /// ProductExpensePeriodStatus.ID and displays its Description. The ContractId and
        /// MeasurementId columns are read-only buttons that route to the two OnClick handlers
        /// above, and Quantity uses the "n2" format, so 3.5 is displayed as 3.50.
        /// </summary>
        private void FormatGridExpensePeriodLine(DBContractOne db)
        {
            List<string> fields = new List<string>()
            {
                ProductExpensePeriodLine.FieldsName.ContractId,
                ProductExpensePeriodLine.FieldsName.ContractAlternateNumber,
                ProductExpensePeriodLine.FieldsName.Quantity,
                ProductExpensePeriodLine.FieldsName.Status,
                ProductExpensePeriodLine.FieldsName.MeasurementId
            };
            var formatStatus = GridViewExtension.CreateFormatGridParam<ProductExpensePeriodStatus>(db,
                                                                                                   ProductExpensePeriodLine.FieldsName.Status,
                                                                                                   ProductExpensePeriodStatus.FieldsName.ID,
                                                                                                   ProductExpensePeriodStatus.FieldsName.Description);
            viewPeriodLine.FormatGrid<ProductExpensePeriodLine>(db, formatStatus);
            viewPeriodLine.SetVisbleOnly(fields);
            viewPeriodLine.SetLinkedButton(viewPeriodLine.Columns[ProductExpensePeriodLine.FieldsName.MeasurementId], lnkMeasurementId_OnClick);
            viewPeriodLine.SetLinkedButton(viewPeriodLine.Columns[ProductExpensePeriodLine.FieldsName.ContractId], lnkContractId_OnClick);
            viewPeriodLine.FormatNumericColumn("n2", ProductExpensePeriodLine.FieldsName.Quantity);
            viewPeriodLine.SetReadOnlyColumns(new List<string> { ProductExpensePeriodLine.FieldsName.ContractId, ProductExpensePeriodLine.FieldsName.MeasurementId });
        }

        /// <summary>
        /// Builds the item picker query against the company database, restricted to items whose
        /// validFor column equals the Yes string from YesNoClass.
        /// </summary>
        private TableQuery GetItemQuery()
        {
            Item item = new Item(Program.GetCompanyDb());
            TableQuery query = new TableQuery(item, false);
            query.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.validFor], YesNoClass.ToYesNoString(eYesNo.Yes)));
            return query;
        }

        /// <summary>
        /// Builds the contract picker query, restricted to contracts whose ContractStatusId equals
        /// ContractStatusEnum.Active.
        /// </summary>
        private TableQuery GetContractQuery()
        {
            contract.Contract contractAdapter = DBContractOne.CreateObject<contract.Contract>();
            TableQuery query = new TableQuery(contractAdapter, false);
            query.Where.Add(new QueryParam(contractAdapter.Collumns[contract.Contract.FieldsName.ContractStatusId], contract.ContractStatusEnum.Active));
            return query;
        }

        /// <summary>
        /// Links txtItemCode (code) and txtBtnItemName (name) to the item query. The helper
        /// instance is not kept by this form, and the picker lists code and name columns.
        /// </summary>
        private void FormatItem()
        {
            TableQuery query = GetItemQuery();
            new Obberel.UI.Helpers.ChooseFromListHelper(txtItemCode, txtBtnItemName, query, Item.FieldsName.ItemCode, Item.FieldsName.ItemName, "Procurando Itens".i18n())
            {
                VisbleColumns = { Item.FieldsName.ItemCode, Item.FieldsName.ItemName }
            };
        }

        /// <summary>
        /// A chosen contract puts its Id into txtContractId, which GetFilter reads, and its
        /// CardName into txtBtnCntAlternativeNumber. The picker list also shows AlternateNumber and
        /// CardCode.
        /// </summary>
        private void FormatContract()
        {
            TableQuery query = GetContractQuery();
            new Obberel.UI.Helpers.ChooseFromListHelper(txtContractId, txtBtnCntAlternativeNumber, query,
                                     contract.Contract.FieldsName.Id,
                                     contract.Contract.FieldsName.CardName,
                                     "Contratos".i18n())
            {
                VisbleColumns =
                {
                    contract.Contract.FieldsName.Id,
                    contract.Contract.FieldsName.AlternateNumber,
                    contract.Contract.FieldsName.CardCode,
                    contract.Contract.FieldsName.CardName
                }
            };
        }

        /// <summary>
        /// Sets the default period to the current month; for any day in March this gives 1 March to
        /// 31 March. CleanFields calls it again to restore the same range.
        /// </summary>
        private void FillDateParamsDefault()
        {
            txtPeriodInitial.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            txtPeriodFinal.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
        }

        #endregion Formatação

        #region Funcionalidades

        /// <summary>
        /// HasPermission is called with true, and its return value is not used. The FormClosed
        /// handler is attached after Show, so an OK close reloads the Active expenses.
        /// </summary>
        private void ShowAddExpenseForm()
        {
            Permission.HasPermission(Security.ProductExpenseAdd, PermissionType.Full, true);
            ProductExpenseForm form = new ProductExpenseForm();
            form.Show();
            form.FormClosed += form_FormClosed;
        }

        /// <summary>
        /// Opens the selected expense in OK mode with no permission check and no FormClosed
        /// handler, so closing this form never reloads the grid.
        /// </summary>
        private void ShowViewExpenseForm()
        {
            ProductExpense productExpense = GetSelectedExpense();
            ProductExpenseForm form = new ProductExpenseForm(productExpense, BoFormMode.fm_OK_MODE);
            form.Show();
        }

        /// <summary>
        /// Needs the edit permission and a selected master row; GetSelectedExpense throws before
        /// any form is created when either is missing.
        /// </summary>
        private void ShowUpdateExpenseForm()
        {
            Permission.HasPermission(Security.ProductExpenseEdit, PermissionType.Full, true);
            ProductExpense productExpense = GetSelectedExpense();
            ProductExpenseForm form = new ProductExpenseForm(productExpense, BoFormMode.fm_UPDATE_MODE);
            form.Show();
            form.FormClosed += form_FormClosed;
        }
            
        /// <summary>
        /// Asks for confirmation before anything else, so a declined prompt returns before the wait
        /// cursor is set. After the removal, the grid is reloaded with the Active status, whichever
        /// status filter was last used.
        /// </summary>
        private void RemoveExpense()
        {
            Permission.HasPermission(Security.ProductExpenseDelete, PermissionType.Full, true);
            if (FormHelper.UserConfirm(this, "Deseja remover a despesa selecionada?".i18n()) == false) return;
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            ProductExpense productExpense = GetSelectedExpense();
            _expenseService.Remove(productExpense);
            FillGridExpense(ProductExpensePeriodStatusEnum.Active);
            ShowSucessfullMessage("Operação realizada com sucesso.");
        }

        /// <summary>
        /// Opens the import wizard after the import permission check; an OK close reloads the
        /// Active expenses through form_FormClosed.
        /// </summary>
        private void ShowExpenseImportWizard()
        {
            Permission.HasPermission(Security.ProductExpenseImport, PermissionType.Full, true);
            ProductExpenseWizard form = new ProductExpenseWizard();
            form.Show();
            form.FormClosed += form_FormClosed;
        }

        /// <summary>
        /// Shared by every child form opened with a FormClosed subscription. The IsDisposed check
        /// skips the reload when this list form has already been closed, and only a child
        /// DialogResult of OK triggers the reload of Active expenses.
        /// </summary>
        private void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                Obberel.UI.Form frm = sender as Obberel.UI.Form;
                if (!IsDisposed && frm != null && DialogResult.OK.Equals(frm.DialogResult))
                {
                    FillGridExpense(ProductExpensePeriodStatusEnum.Active);
                }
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
        /// Adding a period checks the expense edit permission and attaches the new period to the
        /// selected master expense, not to a period row.
        /// </summary>
        private void ShowAddExpensePeriodForm()
        {
            Permission.HasPermission(Security.ProductExpenseEdit, PermissionType.Full, true);
            ProductExpense productExpense = GetSelectedExpense();
            ProductExpensePeriodForm form = new ProductExpensePeriodForm(productExpense);
            form.Show();
            form.FormClosed += form_FormClosed;
        }

        /// <summary>
        /// Viewing a period also demands the edit permission, and it reloads the grid when the form
        /// closes with OK.
        /// </summary>
        private void ShowViewExpensePeriodForm()
        {
            Permission.HasPermission(Security.ProductExpenseEdit, PermissionType.Full, true);
            ProductExpensePeriod expensePeriod = GetSelectedExpensePeriod();
            ProductExpensePeriodForm form = new ProductExpensePeriodForm(expensePeriod, BoFormMode.fm_VIEW_MODE);
            form.Show();
            form.FormClosed += form_FormClosed;
        }
        
        /// <summary>
        /// Opens the recorded period view's selected row in edit mode; the period must come from a
        /// view reached through expand or focus, not from the current focus alone.
        /// </summary>
        private void ShowUpdateExpensePeriodForm()
        {
            Permission.HasPermission(Security.ProductExpenseEdit, PermissionType.Full, true);
            ProductExpensePeriod expensePeriod = GetSelectedExpensePeriod();
            ProductExpensePeriodForm form = new ProductExpensePeriodForm(expensePeriod, BoFormMode.fm_EDIT_MODE);
            form.Show();
            form.FormClosed += form_FormClosed;
        }
        
        /// <summary>
        /// With valid set, the focused view must be viewExpense itself; focus inside a period or
        /// line clone fails with "Selecione uma despesa". With valid unset, the focused view is
        /// returned as is, possibly null.
        /// </summary>
        private GridView GetViewExpense(bool valid)
        {
            GridView view = gridExpense.FocusedView as GridView;
            if (valid && (view == null || !viewExpense.Equals(view)))
                throw new Exception("Selecione uma despesa".i18n());
            return view;
        }

        /// <summary>
        /// Ignores the current grid focus and returns the last recorded period view; with valid
        /// set, a null record throws.
        /// </summary>
        private GridView GetViewPeriod(bool valid)
        {
            GridView view = _childViewSelected;
            if (valid && _childViewSelected == null)
                throw new Exception("Selecione um período".i18n());
            return view;
        }

        /// <summary>
        /// Opens the measurement read-only. The id comes from a line row and may be 0 when no line
        /// was selected.
        /// </summary>
        private void ShowMeasurement(int measurementId)
        {
            Measurement measurement = DBContractOne.GetByKey<Measurement>(measurementId);
            MeasurementForm form = new MeasurementForm(measurement, BoFormMode.fm_VIEW_MODE);
            form.Show();
        }

        /// <summary>
        /// Makes two checks: the master view must be the one focused, and it must have a selected
        /// ProductExpense. Either failure throws a localized message.
        /// </summary>
        private ProductExpense GetSelectedExpense()
        {
            GridView view = GetViewExpense(true);
            ProductExpense productExpense = view.GetSelected<ProductExpense>();
            if (productExpense == null)
                throw new Exception("Por favor, selecione uma despesa".i18n());
            return productExpense;
        }

        /// <summary>
        /// Same two-step check as GetSelectedExpense, applied to the recorded period view and a
        /// ProductExpensePeriod row.
        /// </summary>
        private ProductExpensePeriod GetSelectedExpensePeriod()
        {
            GridView view = GetViewPeriod(true);
            ProductExpensePeriod expensePeriod = view.GetSelected<ProductExpensePeriod>();
            if (expensePeriod == null)
                throw new Exception("Por favor, selecione um período".i18n());
            return expensePeriod;
        }
        
        /// <summary>
        /// Replaces the whole data source with the service result and clears _childViewSelected,
        /// because the old detail views belong to the replaced data. The wait cursor set here is
        /// reset by the calling handler's finally block.
        /// </summary>
        private void FillGridExpense(ProductExpensePeriodStatusEnum periodStatus)
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            ProductExpenseFilter filter = GetFilter(periodStatus);
            List<ProductExpense> expenses = _expenseService.GetProductExpenseAndLinesBy(filter);
            gridExpense.DataSource = expenses;
            _childViewSelected = null;
            viewExpense.BestFitColumns();
        }

        /// <summary>
        /// Reads the current editor values. Item code and contract id are converted with
        /// To&lt;&gt;, and the dates come from the editors' DateTime properties, so the filter
        /// always carries both bounds together with the chosen status.
        /// </summary>
        private ProductExpenseFilter GetFilter(ProductExpensePeriodStatusEnum periodStatus)
        {
            string itemCode = txtItemCode.EditValue.To<string>();
            int contractId = txtContractId.EditValue.To<int>();
            DateTime initialDate = txtPeriodInitial.DateTime;
            DateTime finalDate = txtPeriodFinal.DateTime;
            return new ProductExpenseFilter(itemCode, contractId, initialDate, finalDate, periodStatus);
        }

        /// <summary>
        /// The chained assignment sets all four item and contract editors to an empty string in one
        /// statement; the dates then return to the current month.
        /// </summary>
        private void CleanFields()
        {
            txtItemCode.EditValue = txtBtnItemName.EditValue = txtContractId.EditValue = txtBtnCntAlternativeNumber.EditValue = String.Empty;
            FillDateParamsDefault();
        }

        /// <summary>
        /// Copies the links of navBarGroup1 and navBarGroup2 into the grid's context menu; the
        /// period group, navBarGroup3, is not included.
        /// </summary>
        private void CreateContextMenus()
        {
            List<NavBarGroup> menusNavBarGroup = new List<NavBarGroup>()
            {
                navBarGroup1,
                navBarGroup2,
            };
            ContextMenuHelper contextMenu = new ContextMenuHelper();
            contextMenu.CreateContextMenuByNavGroup(gridExpense, viewExpense, menusNavBarGroup);
        }

        /// <summary>
        /// Sets DialogResult to OK before closing, so a caller that watches FormClosed sees an OK
        /// result.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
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

        #endregion Funcionalidades

        #region Idiomas
        /// <summary>
        /// Applies localized text to the form, every nav group and link, and the filter labels.
        /// </summary>
        private void SetAllText()
        {
            this.SetText();
            navBarItemAddPeriod.SetCaption();
            navBarItemViewPeriod.SetCaption();
            navBarItemEditPeriod.SetCaption();

            navBarGroup1.SetCaption();
            navBarItemAll.SetCaption();
            navBarItemActives.SetCaption();
            navBarItemProvisioneds.SetCaption();
            navBarItemCleanFilters.SetCaption();
            navBarItemExpandAll.SetCaption();
            navBarItemCollapseAll.SetCaption();
            navBarGroup2.SetCaption();
            navBarGroup3.SetCaption();
            navBarItemAddExpense.SetCaption();
            navBarItemViewExpense.SetCaption();
            navBarItemEditExpense.SetCaption();
            navBarItemImport.SetCaption();

            groupBox1.SetText();
            lblPeriod.SetText();
            lblEndDate.SetText();
            lblContract.SetText();
            lblItem.SetText();
        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container only when disposing managed resources, then
        /// lets the base form release the rest.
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
        /// Builds the level tree: viewExpense is the main view, the "Periods" relation uses
        /// viewPeriod as its template, and "Lines" under it uses viewPeriodLine. The relation names
        /// must stay in step with the "Periods" lookup in ViewExpense_FocusedRowChanged.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode periodsLevelNode = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode linesLevelNode = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductExpenseListForm));
            this.viewPeriod = new GridView();
            this.gridExpense = new Obberel.UI.DataGrid();
            this.viewExpense = new GridView();
            this.viewPeriodLine = new GridView();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.navBarControlExpense = new NavBarControl();
            this.navBarGroup3 = new NavBarGroup();
            this.navBarItemAddPeriod = new NavBarItem();
            this.navBarItemViewPeriod = new NavBarItem();
            this.navBarItemEditPeriod = new NavBarItem();
            this.navBarGroup1 = new NavBarGroup();
            this.navBarItemAll = new NavBarItem();
            this.navBarItemActives = new NavBarItem();
            this.navBarItemProvisioneds = new NavBarItem();
            this.navBarSeparatorItem2 = new NavBarSeparatorItem();
            this.navBarItemCleanFilters = new NavBarItem();
            this.navBarItemExpandAll = new NavBarItem();
            this.navBarItemCollapseAll = new NavBarItem();
            this.navBarGroup2 = new NavBarGroup();
            this.navBarItemAddExpense = new NavBarItem();
            this.navBarItemViewExpense = new NavBarItem();
            this.navBarItemEditExpense = new NavBarItem();
            this.navBarSeparatorItem3 = new NavBarSeparatorItem();
            this.navBarItemImport = new NavBarItem();
            this.spliContainer2 = new Obberel.UI.SpliContainer();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.lblPeriod = new Obberel.UI.StaticText();
            this.txtPeriodInitial = new Obberel.UI.EditDateTime();
            this.txtPeriodFinal = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.lnkContract = new Obberel.UI.LinkedButton();
            this.txtContractId = new Obberel.UI.EditText();
            this.lblContract = new Obberel.UI.StaticText();
            this.txtBtnCntAlternativeNumber = new Obberel.UI.EditTextButton();
            this.lnkCardCode = new Obberel.UI.LinkedButton();
            this.txtItemCode = new Obberel.UI.EditText();
            this.txtBtnItemName = new Obberel.UI.EditTextButton();
            this.lblItem = new Obberel.UI.StaticText();
            this.cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.viewPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridExpense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewExpense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewPeriodLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlExpense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
            this.spliContainer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnCntAlternativeNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // viewPeriod
            // 
            this.viewPeriod.GridControl = this.gridExpense;
            this.viewPeriod.Name = "viewPeriod";
            this.viewPeriod.OptionsDetail.AllowExpandEmptyDetails = true;
            this.viewPeriod.OptionsDetail.ShowDetailTabs = false;
            this.viewPeriod.OptionsDetail.SmartDetailExpand = false;
            this.viewPeriod.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewPeriod.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            this.viewPeriod.OptionsView.ShowColumnHeaders = false;
            this.viewPeriod.OptionsView.ShowGroupPanel = false;
            this.viewPeriod.OptionsView.ShowIndicator = false;
            // 
            // gridExpense
            // 
            this.gridExpense.Dock = DockStyle.Fill;
            this.gridExpense.DontSavePosition = false;
            this.gridExpense.Font = new System.Drawing.Font("Tahoma", 7.25F);
            periodsLevelNode.LevelTemplate = this.viewPeriod;
            linesLevelNode.LevelTemplate = this.viewPeriodLine;
            linesLevelNode.RelationName = "Lines";
            periodsLevelNode.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] { linesLevelNode });
            periodsLevelNode.RelationName = "Periods";
            this.gridExpense.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] { periodsLevelNode });
            this.gridExpense.Location = new System.Drawing.Point(0, 0);
            this.gridExpense.MainView = this.viewExpense;
            this.gridExpense.Name = "gridExpense";
            this.gridExpense.Size = new System.Drawing.Size(614, 322);
            this.gridExpense.TabIndex = 0;
            this.gridExpense.ViewCollection.AddRange(new BaseView[] { this.viewExpense, this.viewPeriodLine, this.viewPeriod });
            // 
            // viewExpense
            // 
            this.viewExpense.GridControl = this.gridExpense;
            this.viewExpense.Name = "viewExpense";
            this.viewExpense.OptionsDetail.AllowExpandEmptyDetails = true;
            this.viewExpense.OptionsDetail.ShowDetailTabs = false;
            this.viewExpense.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewExpense.OptionsSelection.EnableAppearanceHideSelection = false;
            this.viewExpense.OptionsView.ShowGroupPanel = false;
            // 
            // viewPeriodLine
            // 
            this.viewPeriodLine.GridControl = this.gridExpense;
            this.viewPeriodLine.Name = "viewPeriodLine";
            this.viewPeriodLine.OptionsDetail.EnableMasterViewMode = false;
            this.viewPeriodLine.OptionsDetail.ShowDetailTabs = false;
            this.viewPeriodLine.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewPeriodLine.OptionsView.GroupFooterShowMode = GroupFooterShowMode.Hidden;
            this.viewPeriodLine.OptionsView.ShowGroupPanel = false;
            this.viewPeriodLine.OptionsView.ShowIndicator = false;
            // 
            // spliContainer1
            // 
            this.spliContainer1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer1.Location = new System.Drawing.Point(10, 5);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.navBarControlExpense);
            this.spliContainer1.Panel1.Text = "Panel1";
            this.spliContainer1.Panel2.Controls.Add(this.spliContainer2);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(776, 419);
            this.spliContainer1.SplitterPosition = 156;
            this.spliContainer1.TabIndex = 0;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // navBarControlExpense
            // 
            this.navBarControlExpense.ActiveGroup = this.navBarGroup1;
            this.navBarControlExpense.BorderStyle = BorderStyles.Simple;
            this.navBarControlExpense.Dock = DockStyle.Fill;
            this.navBarControlExpense.Groups.AddRange(new NavBarGroup[] {
            this.navBarGroup1,
            this.navBarGroup2,
            this.navBarGroup3});
            this.navBarControlExpense.Items.AddRange(new NavBarItem[] {
            this.navBarItemImport,
            this.navBarItemExpandAll,
            this.navBarItemCleanFilters,
            this.navBarItemAddExpense,
            this.navBarItemEditExpense,
            this.navBarItemCollapseAll,
            this.navBarItemViewExpense,
            this.navBarSeparatorItem2,
            this.navBarItemAll,
            this.navBarItemActives,
            this.navBarItemProvisioneds,
            this.navBarSeparatorItem3,
            this.navBarItemAddPeriod,
            this.navBarItemViewPeriod,
            this.navBarItemEditPeriod});
            this.navBarControlExpense.Location = new System.Drawing.Point(0, 0);
            this.navBarControlExpense.Name = "navBarControlExpense";
            this.navBarControlExpense.OptionsNavPane.ExpandedWidth = 156;
            this.navBarControlExpense.PaintStyleKind = NavBarViewKind.NavigationPane;
            this.navBarControlExpense.Size = new System.Drawing.Size(156, 419);
            this.navBarControlExpense.TabIndex = 0;
            this.navBarControlExpense.Text = "navBarControl1";
            // 
            // navBarGroup3
            // 
            this.navBarGroup3.Caption = "Assistente de Período";
            this.navBarGroup3.ItemLinks.AddRange(new NavBarItemLink[] {
            new NavBarItemLink(this.navBarItemAddPeriod),
            new NavBarItemLink(this.navBarItemViewPeriod),
            new NavBarItemLink(this.navBarItemEditPeriod)});
            this.navBarGroup3.Name = "navBarGroup3";
            this.navBarGroup3.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroup3.SmallImage")));
            // 
            // navBarItemAddPeriod
            // 
            this.navBarItemAddPeriod.Caption = "Novo";
            this.navBarItemAddPeriod.Name = "navBarItemAddPeriod";
            this.navBarItemAddPeriod.SmallImage = global::ContractOne.UI.Properties.Resources._1405640394_document_add1;
            // 
            // navBarItemViewPeriod
            // 
            this.navBarItemViewPeriod.Caption = "Visualizar";
            this.navBarItemViewPeriod.Name = "navBarItemViewPeriod";
            this.navBarItemViewPeriod.SmallImage = global::ContractOne.UI.Properties.Resources._1405640421_document_search2;
            // 
            // navBarItemEditPeriod
            // 
            this.navBarItemEditPeriod.Caption = "Editar";
            this.navBarItemEditPeriod.Name = "navBarItemEditPeriod";
            this.navBarItemEditPeriod.SmallImage = global::ContractOne.UI.Properties.Resources.edit_doc2;
            // 
            // navBarGroup1
            // 
            this.navBarGroup1.Caption = "Despesas";
            this.navBarGroup1.Expanded = true;
            this.navBarGroup1.ItemLinks.AddRange(new NavBarItemLink[] {
            new NavBarItemLink(this.navBarItemAll),
            new NavBarItemLink(this.navBarItemActives),
            new NavBarItemLink(this.navBarItemProvisioneds),
            new NavBarItemLink(this.navBarSeparatorItem2),
            new NavBarItemLink(this.navBarItemCleanFilters),
            new NavBarItemLink(this.navBarItemExpandAll),
            new NavBarItemLink(this.navBarItemCollapseAll)});
            this.navBarGroup1.Name = "navBarGroup1";
            this.navBarGroup1.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroup1.SmallImage")));
            // 
            // navBarItemAll
            // 
            this.navBarItemAll.Caption = "Todos";
            this.navBarItemAll.Name = "navBarItemAll";
            this.navBarItemAll.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_all;
            // 
            // navBarItemActives
            // 
            this.navBarItemActives.Caption = "Ativos";
            this.navBarItemActives.Name = "navBarItemActives";
            this.navBarItemActives.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_active;
            // 
            // navBarItemProvisioneds
            // 
            this.navBarItemProvisioneds.Caption = "Provisionados";
            this.navBarItemProvisioneds.Name = "navBarItemProvisioneds";
            this.navBarItemProvisioneds.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_pending;
            // 
            // navBarSeparatorItem2
            // 
            this.navBarSeparatorItem2.CanDrag = false;
            this.navBarSeparatorItem2.Enabled = false;
            this.navBarSeparatorItem2.Hint = null;
            this.navBarSeparatorItem2.LargeImageIndex = 0;
            this.navBarSeparatorItem2.LargeImageSize = new System.Drawing.Size(0, 0);
            this.navBarSeparatorItem2.Name = "navBarSeparatorItem2";
            this.navBarSeparatorItem2.SmallImageIndex = 0;
            this.navBarSeparatorItem2.SmallImageSize = new System.Drawing.Size(0, 0);
            // 
            // navBarItemCleanFilters
            // 
            this.navBarItemCleanFilters.Caption = "Limpar Filtros";
            this.navBarItemCleanFilters.Name = "navBarItemCleanFilters";
            this.navBarItemCleanFilters.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCleanFilters.SmallImage")));
            // 
            // navBarItemExpandAll
            // 
            this.navBarItemExpandAll.Caption = "Expandir";
            this.navBarItemExpandAll.Name = "navBarItemExpandAll";
            this.navBarItemExpandAll.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemExpandAll.SmallImage")));
            // 
            // navBarItemCollapseAll
            // 
            this.navBarItemCollapseAll.Caption = "Recolher";
            this.navBarItemCollapseAll.Name = "navBarItemCollapseAll";
            this.navBarItemCollapseAll.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCollapseAll.SmallImage")));
            // 
            // navBarGroup2
            // 
            this.navBarGroup2.Caption = "Assistente de Despesa";
            this.navBarGroup2.ItemLinks.AddRange(new NavBarItemLink[] {
            new NavBarItemLink(this.navBarItemAddExpense),
            new NavBarItemLink(this.navBarItemViewExpense),
            new NavBarItemLink(this.navBarItemEditExpense),
            new NavBarItemLink(this.navBarSeparatorItem3),
            new NavBarItemLink(this.navBarItemImport)});
            this.navBarGroup2.Name = "navBarGroup2";
            this.navBarGroup2.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroup2.SmallImage")));
            // 
            // navBarItemAddExpense
            // 
            this.navBarItemAddExpense.Caption = "Novo";
            this.navBarItemAddExpense.Name = "navBarItemAddExpense";
            this.navBarItemAddExpense.SmallImage = global::ContractOne.UI.Properties.Resources._1405640394_document_add1;
            // 
            // navBarItemViewExpense
            // 
            this.navBarItemViewExpense.Caption = "Visualizar";
            this.navBarItemViewExpense.Name = "navBarItemViewExpense";
            this.navBarItemViewExpense.SmallImage = global::ContractOne.UI.Properties.Resources._1405640421_document_search2;
            // 
            // navBarItemEditExpense
            // 
            this.navBarItemEditExpense.Caption = "Editar";
            this.navBarItemEditExpense.Name = "navBarItemEditExpense";
            this.navBarItemEditExpense.SmallImage = global::ContractOne.UI.Properties.Resources.edit_doc2;
            // 
            // navBarSeparatorItem3
            // 
            this.navBarSeparatorItem3.CanDrag = false;
            this.navBarSeparatorItem3.Enabled = false;
            this.navBarSeparatorItem3.Hint = null;
            this.navBarSeparatorItem3.LargeImageIndex = 0;
            this.navBarSeparatorItem3.LargeImageSize = new System.Drawing.Size(0, 0);
            this.navBarSeparatorItem3.Name = "navBarSeparatorItem3";
            this.navBarSeparatorItem3.SmallImageIndex = 0;
            this.navBarSeparatorItem3.SmallImageSize = new System.Drawing.Size(0, 0);
            // 
            // navBarItemImport
            // 
            this.navBarItemImport.Caption = "Importar";
            this.navBarItemImport.Name = "navBarItemImport";
            this.navBarItemImport.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemImport.SmallImage")));
            // 
            // spliContainer2
            // 
            this.spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer2.Dock = DockStyle.Fill;
            this.spliContainer2.Horizontal = false;
            this.spliContainer2.Location = new System.Drawing.Point(0, 0);
            this.spliContainer2.Name = "spliContainer2";
            this.spliContainer2.Panel1.Controls.Add(this.groupBox1);
            this.spliContainer2.Panel1.Text = "Panel1";
            this.spliContainer2.Panel2.Controls.Add(this.gridExpense);
            this.spliContainer2.Panel2.Text = "Panel2";
            this.spliContainer2.Size = new System.Drawing.Size(614, 419);
            this.spliContainer2.SplitterPosition = 91;
            this.spliContainer2.TabIndex = 0;
            this.spliContainer2.Text = "spliContainer2";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblPeriod);
            this.groupBox1.Controls.Add(this.txtPeriodFinal);
            this.groupBox1.Controls.Add(this.lblEndDate);
            this.groupBox1.Controls.Add(this.txtPeriodInitial);
            this.groupBox1.Controls.Add(this.lnkContract);
            this.groupBox1.Controls.Add(this.lblContract);
            this.groupBox1.Controls.Add(this.txtContractId);
            this.groupBox1.Controls.Add(this.txtBtnCntAlternativeNumber);
            this.groupBox1.Controls.Add(this.lnkCardCode);
            this.groupBox1.Controls.Add(this.txtBtnItemName);
            this.groupBox1.Controls.Add(this.txtItemCode);
            this.groupBox1.Controls.Add(this.lblItem);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(608, 85);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtros";
            // 
            // lblPeriod
            // 
            this.lblPeriod.LinkedTo = this.txtPeriodInitial;
            this.lblPeriod.Location = new System.Drawing.Point(8, 53);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(71, 20);
            this.lblPeriod.TabIndex = 180;
            this.lblPeriod.Text = "Período";
            // 
            // txtPeriodInitial
            // 
            this.txtPeriodInitial.DataSourceInformation = null;
            this.txtPeriodInitial.EditValue = null;
            this.txtPeriodInitial.Location = new System.Drawing.Point(79, 53);
            this.txtPeriodInitial.Name = "txtPeriodInitial";
            this.txtPeriodInitial.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPeriodInitial.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodInitial.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtPeriodInitial.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodInitial.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtPeriodInitial.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodInitial.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPeriodInitial.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodInitial.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.txtPeriodInitial.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(),
            new EditorButton()});
            this.txtPeriodInitial.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtPeriodInitial.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPeriodInitial.Properties.Mask.ShowPlaceHolders = false;
            this.txtPeriodInitial.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPeriodInitial.Size = new System.Drawing.Size(105, 20);
            this.txtPeriodInitial.TabIndex = 177;
            // 
            // txtPeriodFinal
            // 
            this.txtPeriodFinal.DataSourceInformation = null;
            this.txtPeriodFinal.EditValue = null;
            this.txtPeriodFinal.Location = new System.Drawing.Point(231, 53);
            this.txtPeriodFinal.Name = "txtPeriodFinal";
            this.txtPeriodFinal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPeriodFinal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodFinal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtPeriodFinal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodFinal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtPeriodFinal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodFinal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPeriodFinal.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodFinal.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.txtPeriodFinal.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(),
            new EditorButton()});
            this.txtPeriodFinal.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtPeriodFinal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPeriodFinal.Properties.Mask.ShowPlaceHolders = false;
            this.txtPeriodFinal.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPeriodFinal.Size = new System.Drawing.Size(105, 20);
            this.txtPeriodFinal.TabIndex = 178;
            // 
            // lblEndDate
            // 
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblEndDate.LinkedTo = this.txtPeriodFinal;
            this.lblEndDate.Location = new System.Drawing.Point(194, 53);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(37, 20);
            this.lblEndDate.TabIndex = 179;
            this.lblEndDate.Text = "até";
            // 
            // lnkContract
            // 
            this.lnkContract.LinkedTo = this.txtContractId;
            this.lnkContract.Location = new System.Drawing.Point(58, 35);
            this.lnkContract.Name = "lnkContract";
            this.lnkContract.Size = new System.Drawing.Size(20, 14);
            this.lnkContract.TabIndex = 161;
            this.lnkContract.Text = "linkedButton2";
            // 
            // txtContractId
            // 
            this.txtContractId.DataSourceInformation = null;
            this.txtContractId.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
            this.txtContractId.Location = new System.Drawing.Point(79, 34);
            this.txtContractId.Name = "txtContractId";
            this.txtContractId.Properties.AllowMouseWheel = false;
            this.txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtContractId.Properties.Appearance.Options.UseFont = true;
            this.txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtContractId.Properties.AutoHeight = false;
            this.txtContractId.Properties.DisplayFormat.FormatString = "f0";
            this.txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.EditFormat.FormatString = "f0";
            this.txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.Mask.EditMask = "f0";
            this.txtContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtContractId.Size = new System.Drawing.Size(78, 17);
            this.txtContractId.TabIndex = 158;
            // 
            // lblContract
            // 
            this.lblContract.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblContract.LinkedTo = this.txtContractId;
            this.lblContract.Location = new System.Drawing.Point(8, 34);
            this.lblContract.Name = "lblContract";
            this.lblContract.Size = new System.Drawing.Size(71, 17);
            this.lblContract.TabIndex = 160;
            this.lblContract.Text = "Contrato";
            // 
            // txtBtnCntAlternativeNumber
            // 
            this.txtBtnCntAlternativeNumber.DataSourceInformation = null;
            this.txtBtnCntAlternativeNumber.Location = new System.Drawing.Point(158, 34);
            this.txtBtnCntAlternativeNumber.Name = "txtBtnCntAlternativeNumber";
            this.txtBtnCntAlternativeNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnCntAlternativeNumber.Properties.Appearance.Options.UseFont = true;
            this.txtBtnCntAlternativeNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnCntAlternativeNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBtnCntAlternativeNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnCntAlternativeNumber.Properties.AutoHeight = false;
            this.txtBtnCntAlternativeNumber.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.txtBtnCntAlternativeNumber.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnCntAlternativeNumber.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnCntAlternativeNumber.Properties.EditFormat.FormatString = "f0";
            this.txtBtnCntAlternativeNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnCntAlternativeNumber.Size = new System.Drawing.Size(433, 17);
            this.txtBtnCntAlternativeNumber.TabIndex = 159;
            // 
            // lnkCardCode
            // 
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_Items;
            this.lnkCardCode.LinkedTo = this.txtItemCode;
            this.lnkCardCode.Location = new System.Drawing.Point(58, 16);
            this.lnkCardCode.Name = "lnkCardCode";
            this.lnkCardCode.Size = new System.Drawing.Size(20, 14);
            this.lnkCardCode.TabIndex = 5;
            this.lnkCardCode.Text = "linkedButton1";
            // 
            // txtItemCode
            // 
            this.txtItemCode.DataSourceInformation = null;
            this.txtItemCode.Location = new System.Drawing.Point(80, 16);
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtItemCode.Properties.Appearance.Options.UseFont = true;
            this.txtItemCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtItemCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtItemCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtItemCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtItemCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtItemCode.Properties.AutoHeight = false;
            this.txtItemCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtItemCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCode.Properties.EditFormat.FormatString = "f0";
            this.txtItemCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCode.Size = new System.Drawing.Size(78, 17);
            this.txtItemCode.TabIndex = 1;
            // 
            // txtBtnItemName
            // 
            this.txtBtnItemName.DataSourceInformation = null;
            this.txtBtnItemName.Location = new System.Drawing.Point(158, 16);
            this.txtBtnItemName.Name = "txtBtnItemName";
            this.txtBtnItemName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnItemName.Properties.Appearance.Options.UseFont = true;
            this.txtBtnItemName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AutoHeight = false;
            this.txtBtnItemName.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.txtBtnItemName.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnItemName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnItemName.Properties.EditFormat.FormatString = "f0";
            this.txtBtnItemName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnItemName.Size = new System.Drawing.Size(433, 17);
            this.txtBtnItemName.TabIndex = 2;
            // 
            // lblItem
            // 
            this.lblItem.LinkedTo = this.txtItemCode;
            this.lblItem.Location = new System.Drawing.Point(8, 16);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(72, 17);
            this.lblItem.TabIndex = 0;
            this.lblItem.Text = "Item";
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(10, 437);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // ProductExpenseListForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(796, 472);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.spliContainer1);
            this.Name = "ProductExpenseListForm";
            this.Text = "Despesas";
            ((System.ComponentModel.ISupportInitialize)(this.viewPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridExpense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewExpense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewPeriodLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlExpense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).EndInit();
            this.spliContainer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnCntAlternativeNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
