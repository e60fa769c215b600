/*
 * Shows every undertaking in a master grid and the business places of the focused one in a detail
 * grid, with a side navigation pane for adding, viewing, editing, removing, blocking, importing
 * and managing products. The constructor formats both grids, loads them, then wires events,
 * localizes captions and builds context menus, in that order. FillGrids is the shared reload path:
 * the reload link, closed add/edit forms, removal, blocking and the import wizard all return
 * through it. Changing the focused master row refills only the detail grid. The product service is
 * created once and shared by the undertaking service and the product form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Counties;
using Obberel.DI.B1.Countries;
using Obberel.DI.B1.Employees;
using Obberel.DI.B1.States;
using Obberel.UI;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Services;
using ContractOne.DI.Undertakings.Products;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.UI.Undertakings.Products;
using ContractOne.UI.Undertakings.Products.UndertakingProducts;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using IxreNia.UI.Undertakings;
using Obberel.DI.B1.UserPermissions;
using ContractOne.Common;
using ContractOne.UI;
using ContractOne.UI.Helpers;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.UI.FormHelpers;

namespace ContractOne.UI.Undertakings
{
    public partial class UndertakingListForm : Obberel.UI.Form, IFormLanguage
    {

        #region Variables

        /// <summary>
        /// Created in the constructor and passed both into the undertaking service and into each
        /// ProductUnitForm, so all of them work through one instance.
        /// </summary>
        private IUndertakingProductService _prodUnitService;
        /// <summary>
        /// Source of every undertaking read, delete and block change made from this form.
        /// </summary>
        private IUndertakingService _undertakingService;

        #endregion Variables


        #region Constructors

        /// <summary>
        /// Builds the form ready to use; the order of the calls below matters.
        /// </summary>
        public UndertakingListForm()
        {
            // Must run first, since every later step touches the designer-created grids and nav
            // items.
            InitializeComponent();

            // Used only while the constructor formats the grid columns; it is not kept in a field.
            DBContractOne db = new DBContractOne();

            this._prodUnitService = new UndertakingProductService();
            // The undertaking service is built on top of the product service, so the product
            // service has to exist first.
            this._undertakingService = new UndertakingService(_prodUnitService);

            this.FormatGridUndertaking(db);
            this.FormatGridUndertakingBusinessPlace(db);

            // Loading happens before SignEvents, so the focused-row handler is not yet attached
            // during the first load; FillGrids fills the detail grid itself.
            this.FillGrids();
            this.SignEvents();
            this.SetAllText();
            // Last step, after the grids exist and are bound, because the menus are attached to
            // the undertaking grid.
            this.CreateContextMenus();
        }

        #endregion Constructors


        #region Events

        /// <summary>
        /// Hooks the master grid's focus change and each navigation link to its handler; designer
        /// code wires only the OK button.
        /// </summary>
        private void SignEvents()
        {   
            this.viewUndertaking.FocusedRowChanged += ViewUndertaking_FocusedRowChanged;           

            this.navBarItemReload.LinkClicked += NavBarItemReload_LinkClicked;
            this.navBarItemView.LinkClicked += NavBarItemView_LinkClicked;
            this.navBarItemNew.LinkClicked += NavBarItemNew_LinkClicked;
            this.navBarItemEdit.LinkClicked += NavBarItemEdit_LinkClicked;          
            this.navBarItemRemove.LinkClicked += NavBarItemRemove_LinkClicked;
            this.navBarItemBlock.LinkClicked += NavBarItemBlock_LinkClicked;            
            this.navBarItemProducts.LinkClicked += NavBarItemProducts_LinkClicked;
            this.navBarItemOrientation.LinkClicked += NavBarItemOrientation_LinkClicked;
            this.navBarItemImportSheet.LinkClicked += NavBarItemImportSheet_LinkClicked;
        }

        /// <summary>
        /// Keeps the detail grid in step with the master row: each focus change reloads the
        /// business places of the newly focused undertaking.
        /// </summary>
        private void ViewUndertaking_FocusedRowChanged(object sender,
            DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                this.FillGridUndBusinessPlace();
            }
            catch (System.Exception f)
            {
                this.ShowMessageError(f);
            }
        }       

        /// <summary>
        /// Each link handler below wraps one action so that any exception, including the one raised
        /// when no row is selected, becomes an error message instead of reaching the caller.
        /// </summary>
        private void NavBarItemReload_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.FillGrids();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void NavBarItemView_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.ShowUndertakingLinkedButton();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void NavBarItemNew_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.ShowUndertakingAdd();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void NavBarItemEdit_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.ShowUndertakingEdit();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The finally block restores the cursor that RemoveUndertaking sets to WaitCursor, also
        /// when the user cancels or the delete throws.
        /// </summary>
        private void NavBarItemRemove_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.RemoveUndertaking();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same cursor handling as removal, for the WaitCursor set inside BlockOrUnlockUndertaking.
        /// </summary>
        private void NavBarItemBlock_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.BlockOrUnlockUndertaking();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void NavBarItemProducts_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.ShowProductForm();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void NavBarItemOrientation_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.ChangeSplitContainerOrientation();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void NavBarItemImportSheet_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.ControlImportationSheet();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        #endregion Events


        #region Methods

        #region Grid

        #region Undertaking

        /// <summary>
        /// Configures the master grid: lookup formats, the visible column set, a read-only Code
        /// column and a link button in it that opens the view form.
        /// </summary>
        private void FormatGridUndertaking(DBContractOne db)
        {
            this.SetGridUndertaking(db);
            this.viewUndertaking.SetVisbleOnly(this.GetVisibleUndertakingColumns());
            GridViewFormatHelper.SetReadOnlyColumns(this.viewUndertaking, new List<string>() {
                Undertaking.FieldsName.Code}, true);
            // Clicking the button in the Code cell opens the same read-only form as the View
            // navigation link.
            this.viewUndertaking.Columns[Undertaking.FieldsName.Code].SetLinkedButton(this.LnkUndertaking_OnClick);
            this.viewUndertaking.CreateMenuLocalized();
        }

        /// <summary>
        /// Each format parameter ties an Undertaking field to a lookup table's key and display
        /// columns, so for example the Status column is matched on the status ID and shows its
        /// description; County is matched on AbsId rather than a code.
        /// </summary>
        private void SetGridUndertaking(DBContractOne db)
        {
            var statusFormat = db.CreateFormatGridParam<UndertakingStatus>(Undertaking.FieldsName.Status,
                TableAdapterDomain<UndertakingStatusEnum>.FieldsName.ID,
                TableAdapterDomain<UndertakingStatusEnum>.FieldsName.Description);
            var countryFormat = db.CreateFormatGridParam<Country>(Undertaking.FieldsName.Country,
                Country.FieldsName.Code,
                Country.FieldsName.Name);
            var stateFormat = db.CreateFormatGridParam<State>(Undertaking.FieldsName.State,
                State.FieldsName.Code,
                State.FieldsName.Name);
            var countyFormat = db.CreateFormatGridParam<County>(Undertaking.FieldsName.County,
                County.FieldsName.AbsId,
                County.FieldsName.Name);

            this.viewUndertaking.FormatGrid<Undertaking>(db, statusFormat, countryFormat, stateFormat, countyFormat);
        }

        /// <summary>
        /// Fields missing from this list are hidden by SetVisbleOnly; adding a column to the grid
        /// means adding its field name here.
        /// </summary>
        private List<string> GetVisibleUndertakingColumns()
        {
            List<string> IncludedColumns = new List<string>() {
                Undertaking.FieldsName.Code,
                Undertaking.FieldsName.Name,
                Undertaking.FieldsName.CreateDate,
                Undertaking.FieldsName.Status,
                Undertaking.FieldsName.Country,
                Undertaking.FieldsName.State,
                Undertaking.FieldsName.County,
                Undertaking.FieldsName.Block,
                Undertaking.FieldsName.Address,
                Undertaking.FieldsName.Completion,
                Undertaking.FieldsName.Number
            };
            return IncludedColumns;
        }

        private void LnkUndertaking_OnClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                this.ShowUndertakingLinkedButton();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        #endregion FIM: Undertaking


        #region UndertakingBusinessPlace

        /// <summary>
        /// The detail grid shows only the business place ID and name, whatever other fields the
        /// type has.
        /// </summary>
        private void FormatGridUndertakingBusinessPlace(DBContractOne db)
        {
            this.viewUndBusinessPlace.FormatGrid<UndertakingBusinessPlace>(db);            
            this.viewUndBusinessPlace.SetVisbleOnly(this.GetVisibleBusinessPlaceColumns());
        }

        private List<string> GetVisibleBusinessPlaceColumns()
        {
            List<string> IncludedColumns = new List<string>() {
                UndertakingBusinessPlace.FieldsName.BPLId,
                UndertakingBusinessPlace.FieldsName.BPLName
            };
            return IncludedColumns;
        }

        #endregion FIM: UndertakingBusinessPlace

        #endregion FIM: Grid


        #region Main Table

        /// <summary>
        /// Reloads both grids while trying to keep the cursor position. Example: if row handle 5
        /// was focused and the reload returns 8 rows, handle 5 is focused again; with only 3 rows
        /// it is left where the grid puts it.
        /// </summary>
        private void FillGrids()
        {
            // A handle is a position, not a record; since rows are ordered by descending Id, a
            // newly added undertaking moves every existing record down by one.
            var rowHandle = viewUndertaking.FocusedRowHandle;

            this.FillGridUndertaking();
            this.FillGridUndBusinessPlace();

            // Restoring the handle only when it is still within the new row count avoids focusing
            // a row that no longer exists.
            if (viewUndertaking.RowCount > rowHandle)
                viewUndertaking.FocusedRowHandle = rowHandle;
        }

        private void FillGridUndertaking()
        {
            // DataSource is reset to null before rebinding, so the grid drops the previous list
            // before taking the new one. The ordered rows are materialized into a list before
            // binding.
            this.gridUndertaking.DataSource = null;
            // Newest undertakings come first, because the list is sorted by Id descending.
            this.gridUndertaking.DataSource = this._undertakingService.GetAll().OrderByDescending(c => c.Id).ToList();
            this.viewUndertaking.BestFitColumns();
            this.viewUndertaking.RefreshData();
        }

        /// <summary>
        /// Clearing first means that with no focused undertaking the detail grid is left empty
        /// instead of showing the previous undertaking's places.
        /// </summary>
        private void FillGridUndBusinessPlace()
        {
            this.gridUndBusinessPlace.DataSource = null;

            // Passing false makes an empty master grid a normal case here that returns null
            // instead of throwing.
            Undertaking undertaking = this.GetSelectedUndertaking(false);
            if (undertaking == null) return;

            this.gridUndBusinessPlace.DataSource = this._undertakingService.GetUndBusinessPlaceListByUndertakingId(undertaking.Id);
            this.viewUndBusinessPlace.BestFitColumns();
            this.viewUndBusinessPlace.RefreshData();
        }

        #endregion FIM: Main Table


        /// <summary>
        /// Opens the selected undertaking read-only. The record is fetched again by its key and its
        /// business places are loaded, instead of using the row object bound to the grid. No close
        /// handler is attached, so closing this form never reloads the list.
        /// </summary>
        private void ShowUndertakingLinkedButton()
        {
            Undertaking selectedModel = this.GetSelectedUndertaking();
            Undertaking undertaking = this._undertakingService.GetByKey(selectedModel.Id);
            undertaking.FillBusinessPlace();
            UndertakingForm frmUndertaking = new UndertakingForm(BoFormMode.boFormMode_VIEW, undertaking);
            frmUndertaking.Show();
        }

        /// <summary>
        /// A new object is created through DBContractOne and the form opens in add mode,
        /// non-modally; the list reloads only through Form_FormClosed.
        /// </summary>
        private void ShowUndertakingAdd()
        {
            Undertaking undertaking = DBContractOne.CreateObject<Undertaking>();
            UndertakingForm frmUndertaking = new UndertakingForm(BoFormMode.boFormMode_ADD, undertaking);
            frmUndertaking.Show();
            frmUndertaking.FormClosed += Form_FormClosed;
        }

        /// <summary>
        /// Same fresh fetch as the view path, but in edit mode, with a close handler so saved
        /// changes show up in the list.
        /// </summary>
        private void ShowUndertakingEdit()
        {
            Undertaking selectedModel = this.GetSelectedUndertaking();
            Undertaking undertaking = this._undertakingService.GetByKey(selectedModel.Id);
            undertaking.FillBusinessPlace();
            UndertakingForm frmUndertaking = new UndertakingForm(BoFormMode.boFormMode_EDIT, undertaking);
            frmUndertaking.Show();
            frmUndertaking.FormClosed += Form_FormClosed;
        }

        /// <summary>
        /// Reloads only when the add/edit form closed with DialogResult OK and this list form is
        /// still alive, since the user may close the list while the child form stays open.
        /// </summary>
        private void Form_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            var frm = sender as UndertakingForm;
            if (!System.Windows.Forms.DialogResult.OK.Equals(frm.DialogResult) || this.IsDisposed) return;            
            this.FillGrids();
            this.MessageSuccessOnStatusBar();
        }

        /// <summary>
        /// Switches the two grids between a side-by-side and a stacked layout; each click reverses
        /// the previous one.
        /// </summary>
        private void ChangeSplitContainerOrientation()
        {
            spliContainerGrids.Horizontal = !spliContainerGrids.Horizontal;
        }
        
        /// <summary>
        /// The product form receives the grid's row object and the shared product service; an empty
        /// selection throws before the form is created.
        /// </summary>
        private void ShowProductForm()
        {
            Undertaking selectedUndertaking = this.GetSelectedUndertaking();
            ProductUnitForm frm = new ProductUnitForm(this._prodUnitService, selectedUndertaking);
            frm.Show();
        }

        /// <summary>
        /// A permission check runs first, then two confirmations in turn; declining either one
        /// leaves the method before anything is deleted.
        /// </summary>
        private void RemoveUndertaking()
        {
            Permission.HasPermission(Security.UndertakingImport, PermissionType.Delete, true);

            if (!FormHelper.UserConfirm(this,
                LanguageExtension.i18n("Deseja remover o empreendimento selecionado?"))) return;
            if (!FormHelper.UserConfirm(this,
                LanguageExtension.i18n("Deseja realmente continuar com o processo?{0}Todos os produtos vinculados serão removidos. Esse é um processo irreversível!",
                System.Environment.NewLine))) return;
            
            // The wait cursor is restored by the calling handler's finally block, not here.
            this.Cursor = Cursors.WaitCursor;
            Undertaking undertaking = this.GetSelectedUndertaking();
            this._undertakingService.Delete(undertaking);
            // After the delete the list is reloaded and the saved row handle now points at
            // whatever row moved into that position, if any.
            this.FillGrids();
            this.MessageSuccessOnStatusBar();
        }

        /// <summary>
        /// The confirmation text follows the current state: a blocked undertaking is asked about
        /// unblocking, an unblocked one about blocking. The service then does the switch.
        /// </summary>
        private void BlockOrUnlockUndertaking()
        {
            Undertaking undertaking = this.GetSelectedUndertaking();
            string msgConfirm = undertaking.IsBlocked() ?
                LanguageExtension.i18n("Deseja desbloquear o empreendimento selecionado?") : 
                LanguageExtension.i18n("Deseja bloquear o empreendimento selecionado?");

            if (!FormHelper.UserConfirm(this, msgConfirm)) return;

            this.Cursor = Cursors.WaitCursor;
            this._undertakingService.BlockOrUnlockUndertaking(undertaking);
            this.FillGrids();
            this.MessageSuccessOnStatusBar();
        }

        /// <summary>
        /// A permission check runs before the import wizard opens. The focused handle is captured
        /// now, before the wizard can change the data, and is restored through the helper after the
        /// reload in the close handler.
        /// </summary>
        private void ControlImportationSheet()
        {
            Permission.HasPermission(Security.ProductExtraCostImport, PermissionType.Delete, true);

            var rowHandle = this.viewUndertaking.FocusedRowHandle;

            var frm = new UndertakingWizard();
            frm.Show();

            // Runs however the wizard closes, unlike the add/edit handler, which checks
            // DialogResult; it stops only if this form has already been disposed.
            frm.FormClosed += (s,e) =>
            {
                if (this.IsDisposed) return;
                this.FillGrids();
                GridViewFormatHelper.SetFocusedRowHandle(this.viewUndertaking, rowHandle);
            };
        }

        /// <summary>
        /// By default an empty selection throws a localized "no row selected" exception, which the
        /// calling handler turns into an error message. Passing false returns null instead, for
        /// callers that treat no selection as normal.
        /// </summary>
        private Undertaking GetSelectedUndertaking(bool showException = true)
        {
            var model = viewUndertaking.GetSelected<Undertaking>();
            if (model == null && showException)
                throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada"));

            return model;
        }

        /// <summary>
        /// Shared by every action that changes data, shown as a long-lived success message.
        /// </summary>
        private void MessageSuccessOnStatusBar()
        {
            this.SetTextOnStatusBar(LanguageExtension.i18n("Operação realizada com sucesso!"),
                BoMessageTime.LONG, BoStatusBarMessageType.smt_Success);
        }

        #region General

        /// <summary>
        /// Closes the list with DialogResult OK, which a caller that opened it as a dialog can
        /// read.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
                return;
            }
        }

        #endregion FIM: General


        #region ContextMenus

        /// <summary>
        /// The navigation group's items are handed to the helper together with the master grid and
        /// view, then the history submenu is added to that grid's context menu.
        /// </summary>
        private void CreateContextMenus()
        {
            var navGroups = new List<DevExpress.XtraNavBar.NavBarGroup>() { this.navBarGroupUndertakings };      

            var contextMenuHelper = new ContextMenuHelper();
            
            contextMenuHelper.CreateContextMenuByNavGroup(this.gridUndertaking, this.viewUndertaking, navGroups);

            this.CreateContractUndertakingContextMenu();
        }

        #endregion ContextMenus


        #region Languages

        /// <summary>
        /// Public through IFormLanguage; re-applies localized text to the form, the pane, its group
        /// and the action links after the captions set in the designer.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            this.navBarUndertaking.SetText();
            this.navBarGroupUndertakings.SetCaption();
            this.navBarItemNew.SetCaption();
            this.navBarItemView.SetCaption();
            this.navBarItemEdit.SetCaption();
            this.navBarItemRemove.SetCaption();
            this.navBarItemBlock.SetCaption();
            this.navBarItemReload.SetCaption();
            this.navBarItemProducts.SetCaption();
            this.navBarItemOrientation.SetCaption();
            this.navBarItemImportSheet.SetCaption();
        }

        #endregion Languages

        #region HistoricsAndLogs

        #region Contract

        /// <summary>
        /// Adds an "Alterações" submenu with three entries: the general history, the product
        /// history of the selected undertaking and its change log.
        /// </summary>
        private void CreateContractUndertakingContextMenu()
        {
            System.Windows.Forms.ToolStripMenuItem subMenu = new System.Windows.Forms.ToolStripMenuItem(LanguageExtension.i18n(
                "Alterações"), ContractOne.UI.Properties.Resources.Action_Document_Object_Inplace);
            subMenu.DropDownItems.Add(LanguageExtension.i18n("Histórico"), ContractOne.UI.Properties.Resources.Action_Document_Object_Inplace,
                new System.EventHandler(this.ShowUndertakingHist_Click));
            subMenu.DropDownItems.Add(LanguageExtension.i18n("Histórico de Produtos"), ContractOne.UI.Properties.Resources.Action_Document_Object_Inplace,
                new System.EventHandler(this.ShowUndertakingProductHist_Click));
            subMenu.DropDownItems.Add(LanguageExtension.i18n("Log de Modificações"), ContractOne.UI.Properties.Resources.logicon,
                new System.EventHandler(this.ShowUndertakingLog_Click));

            // Depends on the grid already having a ContextMenuStrip, which is why
            // CreateContextMenus calls this after the helper step.
            this.gridUndertaking.ContextMenuStrip.Items.Add(subMenu);
        }

        /// <summary>
        /// The history form is modal and disposed by the using declaration once ShowDialog returns.
        /// This history is loaded through GetAll, without any filter on the selected row.
        /// </summary>
        private void ShowUndertakingHist_Click(object sender, EventArgs e)
        {
            try
            {
                using HistoricForm frmHist = new HistoricForm(LanguageExtension.i18n("Histórico"));
                var includedColumns = new List<string>()
                {
                    UndertakingHist.FieldsName.UndertakingId,
                    UndertakingHist.FieldsName.Code,
                    UndertakingHist.FieldsName.Name,
                    DI.Historics.HistoricAbstract.FieldsName.Hist,
                    DI.Historics.HistoricAbstract.FieldsName.DateAdd,
                    DI.Historics.HistoricAbstract.FieldsName.UserName,
                    DI.Historics.HistoricAbstract.FieldsName.MachineName
                };
                frmHist.FormatGrid<UndertakingHist>(includedColumns);
                frmHist.FillGrid(DBContractOne.GetAll<UndertakingHist>());
                frmHist.ShowDialog(this);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Unlike the general history, this one needs a selection: without one an error goes to the
        /// status bar and no form opens. The rows are filtered by the selected undertaking's Id.
        /// </summary>
        private void ShowUndertakingProductHist_Click(object sender, EventArgs e)
        {
            try
            {
                var undertaking = this.GetSelectedUndertaking(false);
                if (undertaking == null)
                {
                    this.SetTextOnStatusBar(LanguageExtension.i18n("Necessário selecionar um registro."),
                        BoMessageTime.LONG, BoStatusBarMessageType.smt_Error);
                    return;
                }

                using HistoricForm frmHist = new HistoricForm(LanguageExtension.i18n("Histórico"));
                var includedColumns = new List<string>()
                {
                    UndertakingProductHist.FieldsName.UndertakingId,
                    UndertakingProductHist.FieldsName.Code,
                    UndertakingHist.FieldsName.Name,
                    DI.Historics.HistoricAbstract.FieldsName.Hist,
                    DI.Historics.HistoricAbstract.FieldsName.DateAdd,
                    DI.Historics.HistoricAbstract.FieldsName.UserName,
                    DI.Historics.HistoricAbstract.FieldsName.MachineName
                };
                frmHist.FormatGrid<UndertakingProductHist>(includedColumns);
                frmHist.FillGrid<UndertakingProductHist>(UndertakingProductHist.FieldsName.UndertakingId, undertaking.Id);
                frmHist.ShowDialog(this);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// With no selected row this returns quietly, with neither an exception nor a status
        /// message.
        /// </summary>
        private void ShowUndertakingLog_Click(object sender, EventArgs e)
        {
            try
            {
                var model = viewUndertaking.GetSelected<Undertaking>();
                if (model == null) return;

                ShowChangeLogForm(model);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// A record still in add state gets no log form; any other record opens a non-modal
        /// ChangeLogForm.
        /// </summary>
        private static void ShowChangeLogForm(TableAdapter tableAdapter)
        {
            if (tableAdapter.StateRecord == eState.eAdd) return;

            ChangeLogForm frmLog = new ChangeLogForm(tableAdapter);
            frmLog.Show();
        }

        #endregion FIM: Contract

        #endregion FIM: HistoricsAndLogs

        #endregion Methods
    }
}
