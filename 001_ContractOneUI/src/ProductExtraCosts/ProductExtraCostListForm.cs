/*
 * Lists product extra costs in a grid grouped by contract, filtered by a contract, a date range
 * with its date type, and a status picked in the side navigation. Every reload goes through
 * FillGridExtraCost, which reads the filter controls at call time, so the filter defaults must be
 * set before the first load. Add and Edit open ProductExtraCostForm without blocking, and
 * Form_FormClosed reloads the list when it closes with OK. Close and Reactivate use two clicks:
 * the first switches the grid to checkbox selection, and the second acts on the ticked rows.
 * _rowHandle carries the focused row across a reload and is reset to 0 afterwards.
 */
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using ContractOne.Common.Localizations;
using ContractOne.DI.ProductExtraCosts;
using ContractOne.DI.ProductExtraCosts.Services;
using ContractOne.DI.Sbo;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.UI.Logs;
using ContractOne.UI.Properties;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.Usages;
using Obberel.DI.Logs;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using static ContractOne.UI.ExtentionsUI.LanguageExtensionUI;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.ProductExtraCosts
{
    public partial class ProductExtraCostListForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Loads the list for a filter, and removes, closes and reactivates records; it is created
        /// once in the constructor and reused by every action.
        /// </summary>
        IProductExtraCostService _extraCostServ;
        DimensionService _dimensionService;
        /// <summary>
        /// Supplies the five dimension column formats, labels and visibility used by
        /// FormatGridExtraCost; it is built on _dimensionService, which is otherwise unused here.
        /// </summary>
        CenterConstHelper _centerConstHelper;
        List<ProductExtraCost> _extraCosts;
        /// <summary>
        /// Focused row handle saved by EditExtraCost and RemoveExtraCost before a reload and
        /// restored afterwards; 0 means nothing to restore, because SetFocusedRowHandle returns
        /// early on zero.
        /// </summary>
        private int _rowHandle;

        public ProductExtraCostListForm()
        {
            // The permission check runs before any control is created, and its return value is not
            // used here.
            Obberel.UI.Permissions.Permission.HasPermission(Security.ProductExtraCost, Obberel.DI.B1.UserPermissions.PermissionType.Grant, true);
            InitializeComponent();
            SetAllText();
            // The database object and company database name are only needed to build the grid's
            // lookup columns in FormatGridExtraCost.
            var db = new DBContractOne();
            var companyDb = Program.GetCompanyDb();

            _extraCostServ = new ProductExtraCostService();
            _dimensionService = new DimensionService();
            _centerConstHelper = new CenterConstHelper(_dimensionService);

            _extraCosts = new List<ProductExtraCost>();

            // The order matters: the grid columns must be formatted, and FormatSaleReportControls
            // must fill cboDate, before the first FillGridExtraCost, because GetFilters reads
            // cboDate.Selected.Value.
            FormatGridExtraCost(db, companyDb);
            FormatSaleReportControls();
            // The form opens on the Active (filled) status with the current month's date range, which
            // FormatSaleReportControls has just set.
            FillGridExtraCost(ProductExtraCostStatusEnum.Active);
            // CreateContextViewLineLog appends to the grid's ContextMenuStrip, which the designer
            // does not set, so the nav-group menu is built first.
            CreateContextMenus();
            CreateContextViewLineLog();
            // Handlers are attached last, so none of them run during setup.
            SetEvents();
        }

        /// <summary>
        /// Both nav groups share one ItemChanged handler, and each nav item gets its own
        /// LinkClicked handler.
        /// </summary>
        void SetEvents()
        {
            navBarItemAll.LinkClicked += NavBarItemAll_LinkClicked;
            navBarItemActives.LinkClicked += NavBarItemActives_LinkClicked;
            navBarItemCloseds.LinkClicked += NavBarItemCloseds_LinkClicked;
            navBarItemProvisioneds.LinkClicked += NavBarItemProvisioneds_LinkClicked;
            navBarItemCleanFilters.LinkClicked += NavBarItemCleanFilters_LinkClicked;
            navBarItemExpandAll.LinkClicked += NavBarItemExpandAll_LinkClicked;
            navBarItemCollapseAll.LinkClicked += NavBarItemCollapseAll_LinkClicked;
            navBarItemAdd.LinkClicked += NavBarItemAdd_LinkClicked;
            navBarItemView.LinkClicked += NavBarItemView_LinkClicked;
            navBarItemEdit.LinkClicked += NavBarItemEdit_LinkClicked;
            navBarItemRemove.LinkClicked += NavBarItemRemove_LinkClicked;
            navBarItemImportSheet.LinkClicked += NavBarItemImportSheet_LinkClicked;
            navBarItemClose.LinkClicked += NavBarItemClose_LinkClicked;
            navBarItemReactivate.LinkClicked += NavBarItemReactivate_LinkClicked;
            navBarGroupExtraCost.ItemChanged += NavBarGroup_ItemChanged;
            navBarGroupExtraCostAdm.ItemChanged += NavBarGroup_ItemChanged;
        }

        /// <summary>
        /// Leaves checkbox selection when the user returns to the listing group, so a Close or
        /// Reactivate left at its first step does not stay armed.
        /// </summary>
        private void NavBarGroup_ItemChanged(object sender, EventArgs e)
        {
            try
            {
                // The event can arrive while the form is being torn down, and touching the grid
                // then would fail.
                if (IsDisposed)
                    return;

                if (navBarControlSaleReport.ActiveGroup.Equals(navBarGroupExtraCost))
                    SetMultiSelectModeRowSelect();

            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Each status item reloads the grid with the current contract and date filters, and
        /// changes only the status argument.
        /// </summary>
        private void NavBarItemAll_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // The All item passes None as the status.
                FillGridExtraCost(ProductExtraCostStatusEnum.None);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemActives_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                FillGridExtraCost(ProductExtraCostStatusEnum.Active);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemCloseds_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                FillGridExtraCost(ProductExtraCostStatusEnum.Closed);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemProvisioneds_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // The item named Provisioneds, captioned as billed, loads the Billed status.
                FillGridExtraCost(ProductExtraCostStatusEnum.Billed);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Only resets the filter controls; the grid keeps its rows until a status item is clicked.
        /// </summary>
        private void NavBarItemCleanFilters_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CleanFilters();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemExpandAll_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Groups exist because FormatGridExtraCost groups the view by ContractId.
                viewCost.ExpandAllGroups();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemCollapseAll_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                viewCost.CollapseAllGroups();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Each admin action first returns the grid to single-row selection, which discards any
        /// checkbox selection left by Close or Reactivate.
        /// </summary>
        private void NavBarItemAdd_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                SetMultiSelectModeRowSelect();
                AddExtraCost();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemView_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                SetMultiSelectModeRowSelect();
                ViewExtraCost();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void NavBarItemEdit_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                SetMultiSelectModeRowSelect();
                EditExtraCost();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// RemoveExtraCost sets a wait cursor and may throw after doing so, so the cursor is
        /// restored here in every case.
        /// </summary>
        private void NavBarItemRemove_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                SetMultiSelectModeRowSelect();
                RemoveExtraCost();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
            finally { CursorHelper.SetCursor(this, Cursors.Default); }
        }

        private void NavBarItemImportSheet_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                SetMultiSelectModeRowSelect();
                ControlImportationSheet();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Errors from Close and Reactivate are shown in a message box instead of the status bar,
        /// and the finally clause restores the wait cursor set inside the action.
        /// </summary>
        private void NavBarItemReactivate_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ReactiveExtraCosts();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally { Cursor = Cursors.Default; }
        }

        private void NavBarItemClose_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CloseExtraCosts();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally { Cursor = Cursors.Default; }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The handler is attached only by AddExtraCost and EditExtraCost, so the sender
                // should be a ProductExtraCostForm; any other sender is ignored.
                var productExtraCostForm = sender as ProductExtraCostForm;

                // The grid refreshes only when the child form closed with OK. Cancel keeps the
                // current rows, focus and saved handle. Closing the form also reloads the
                // Active (filled) list, whatever filter was shown before.
                if (!IsDisposed && productExtraCostForm != null && DialogResult.OK.Equals(productExtraCostForm.DialogResult))
                {
                    FillGridExtraCost(ProductExtraCostStatusEnum.Active);
                    // The saved handle is consumed and then cleared, so a later reload does not
                    // refocus an old row.
                    SetFocusedRowHandle(viewCost, _rowHandle);
                    _rowHandle = 0;
                }

            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Builds lookup parameters so coded columns show descriptions: measure units from the unit
        /// service, usage and project from the company database, status and type from domain
        /// tables, plus the five dimension codes; then it limits, labels and groups the columns.
        /// </summary>
        private void FormatGridExtraCost(DBContractOne db, string companyDb)
        {
            var MeasureUnit = new KeyValuePair<string, Dictionary<object, string>>(ProductExtraCost.FieldsName.MeasureUnitId, new UnitMeasurementService().GetUnits());
            var UsageParams = Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<Usage>(companyDb, ProductExtraCost.FieldsName.UsageId, Usage.FieldsName.ID, new string[] { Usage.FieldsName.Usage });
            var Project = Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<ProjectCode>(companyDb, ProductExtraCost.FieldsName.PrjCode, ProjectCode.FieldsName.PrjCode, new string[] { ProjectCode.FieldsName.PrjName });
            var Status = db.CreateFormatGridParam<ProductExtraCostStatus>(ProductExtraCost.FieldsName.Status, Obberel.DI.TableAdapterDomain<ProductExtraCostStatusEnum>.FieldsName.ID, new string[] { Obberel.DI.TableAdapterDomain<ProductExtraCostStatusEnum>.FieldsName.Description });
            var Type = db.CreateFormatGridParam<ProductExtraCostType>(ProductExtraCost.FieldsName.Type, Obberel.DI.TableAdapterDomain<ProductExtraCostTypeEnum>.FieldsName.ID, new string[] { Obberel.DI.TableAdapterDomain<ProductExtraCostTypeEnum>.FieldsName.Description });

            viewCost.FormatGrid<ProductExtraCost>(db, MeasureUnit, UsageParams, Project, Status, Type, _centerConstHelper.ocrCode, _centerConstHelper.ocrCode2, _centerConstHelper.ocrCode3, _centerConstHelper.ocrCode4, _centerConstHelper.ocrCode5);

            List<string> Visibles = new List<string> {
                ProductExtraCost.FieldsName.Status,
                ProductExtraCost.FieldsName.ContractId,
                ProductExtraCost.FieldsName.AlternateNumber,
                ProductExtraCost.FieldsName.AlternateNumber,
                ProductExtraCost.FieldsName.UndertakingCode,
                ProductExtraCost.FieldsName.UndertakingName,
                ProductExtraCost.FieldsName.ProductCode,
                ProductExtraCost.FieldsName.ProductName,
                ProductExtraCost.FieldsName.ItemCode,
                ProductExtraCost.FieldsName.ItemName,
                ProductExtraCost.FieldsName.MeasureUnitId,
                ProductExtraCost.FieldsName.DueDate,
                ProductExtraCost.FieldsName.ReferenceDateInitial,
                ProductExtraCost.FieldsName.ReferenceDateFinal,
                ProductExtraCost.FieldsName.DateBilling,
                ProductExtraCost.FieldsName.Quantity,
                ProductExtraCost.FieldsName.PriceUnit,
                ProductExtraCost.FieldsName.LineTotal,
                ProductExtraCost.FieldsName.UsageId,
                ProductExtraCost.FieldsName.PrjCode,
                ProductExtraCost.FieldsName.DateAdd
            };

            // The dimension columns are relabelled, and shown after SetVisbleOnly limits the view to
            // the listed fields, according to the dimension setup.
            _centerConstHelper.ChageLabelsDimensionsCode(viewCost);
            // Unit formatting is registered before the visible columns are narrowed down.
            FormatStringFromQtdAndPrice();
            viewCost.SetVisbleOnly(Visibles);
            _centerConstHelper.ChangeVisibilityDimensionsCode(viewCost);
            // Item codes get a linked button and are read-only, so the grid never edits them in
            // place.
            viewCost.Columns[ProductExtraCost.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.Item);
            GridViewFormatHelper.SetReadOnlyColumns(viewCost, new List<string> { ProductExtraCost.FieldsName.ItemCode });
            // Grouping by contract is why Close and Reactivate expand all groups before showing
            // checkboxes, so rows in collapsed groups can be ticked.
            viewCost.Columns[ProductExtraCost.FieldsName.ContractId].Group();
            GridViewExtensionLanguage.CreateMenuExportLocalized(viewCost);
            // Runs after grouping and column setup so the widths fit the final layout;
            // FillGridExtraCost repeats it after each reload.
            viewCost.BestFitColumns();
        }

        /// <summary>
        /// Ties the quantity and unit price columns to the measure unit column, so their formatting
        /// follows each row's unit.
        /// </summary>
        void FormatStringFromQtdAndPrice()
        {
            var formatUnit = new UnitMeasureGridHelper(viewCost);
            formatUnit.SetUnitFieldName(ProductExtraCost.FieldsName.MeasureUnitId);
            formatUnit.SetQuantityFieldNames(new[] { ProductExtraCost.FieldsName.Quantity });
            formatUnit.SetValueFieldNames(new[] { ProductExtraCost.FieldsName.PriceUnit });
        }

        /// <summary>
        /// Sets up the contract picker, the date type list and the default date range; GetFilters
        /// relies on all three.
        /// </summary>
        void FormatSaleReportControls()
        {
            var LinkedButtonHelper = new LinkedButtonHelper();
            LinkedButtonHelper.SetContract(lnkContract, txtContractId);
            FormatContract();
            FillCboDateType();
            FillDateParamsDefault();
        }

        /// <summary>
        /// Builds the contract list query used by the contract filter's choose-from-list.
        /// </summary>
        Obberel.DI.TableQuery GetContractQuery()
        {
            var contract = DBContractOne.CreateObject<DI.Contracts.Contract>();
            var query = new Obberel.DI.TableQuery(contract, false);
            // Only active customer contracts (condominium contracts) can be chosen in the
            // contract filter.
            query.Where.Add(new Obberel.DI.QueryParam(contract.Collumns[DI.Contracts.Contract.FieldsName.ContractStatusId], DI.Contracts.ContractStatusEnum.Active));
            query.Where.Add(new Obberel.DI.QueryParam(contract.Collumns[DI.Contracts.Contract.FieldsName.ContractTypeId], DI.Contracts.ContractTypeEnum.Customer));
            return query;
        }

        void FormatContract()
        {
            var query = GetContractQuery();
            // Binds the id box and the alternate number box to the query, using Id and
            // AlternateNumber as the fields they show.
            var helper = new ChooseFromListHelper(txtContractId, txtBtnCntAlternativeNumber, query, DI.Contracts.Contract.FieldsName.Id, DI.Contracts.Contract.FieldsName.AlternateNumber, ("Contratos").i18n());
            // These four columns are the ones shown in the contract choose-from-list.
            helper.VisbleColumns.Add(DI.Contracts.Contract.FieldsName.Id);
            helper.VisbleColumns.Add(DI.Contracts.Contract.FieldsName.AlternateNumber);
            helper.VisbleColumns.Add(DI.Contracts.Contract.FieldsName.CardCode);
            helper.VisbleColumns.Add(DI.Contracts.Contract.FieldsName.CardName);
        }

        void FillCboDateType()
        {
            // Clearing first keeps repeated calls from duplicating entries; index 0 makes the
            // due-date type the default.
            cboDate.ValidValues.Clear();
            cboDate.ValidValues.Add(DateType.VENCIMENTO, ("Vencimento").i18n());
            cboDate.ValidValues.Add(DateType.REFERENCIA, ("Referência").i18n());
            cboDate.SelectedIndex = 0;
        }

        /// <summary>
        /// The default range is the whole current month; CleanFilters uses it again to reset.
        /// </summary>
        void FillDateParamsDefault()
        {
            txtStartDate.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            txtEndDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
        }

        /// <summary>
        /// Handle 0 is skipped, as the reset value of _rowHandle. When the saved handle equals the
        /// new RowCount, the row at the end is gone, so focus steps back one: with 5 rows, focus on
        /// handle 4, remove it, then RowCount is 4, which equals 4, so handle 3 is focused.
        /// </summary>
        private void SetFocusedRowHandle(DevExpress.XtraGrid.Views.Grid.GridView view, int rowHandle)
        {
            if (decimal.Zero.Equals(rowHandle))
                return;

            view.FocusedRowHandle = view.RowCount.Equals(rowHandle) ? (rowHandle -= 1) : rowHandle;
        }

        /// <summary>
        /// Only the contract id and dates are reset; the date type stays as chosen, and the grid is
        /// not reloaded here.
        /// </summary>
        void CleanFilters()
        {
            txtContractId.Text = string.Empty;
            FillDateParamsDefault();
        }

        ProductExtraCostFilter GetFilters(ProductExtraCostStatusEnum status)
        {
            // An empty contract box has a null EditValue and yields 0, which is passed on as the
            // contract id.
            var contractId = txtContractId.EditValue?.To<int>() ?? 0;
            // The date type passed is the stored key of the selected combo entry, not its
            // translated description.
            return new ProductExtraCostFilter(contractId, txtStartDate.DateTime, txtEndDate.DateTime, cboDate.Selected.Value.To<string>(), status);
        }

        /// <summary>
        /// The null case becomes a localized exception, which each nav handler shows as an error.
        /// </summary>
        ProductExtraCost GetSelectedExtraCost()
        {
            var extraCost = viewCost.GetSelected<ProductExtraCost>();

            if (extraCost == null)
                throw new Exception("Nenhuma linha selecionada.".i18n());

            return extraCost;
        }

        void FillGridExtraCost(ProductExtraCostStatusEnum status)
        {
            // Every reload ends checkbox selection, which is how Close and Reactivate return to
            // their first step after acting.
            SetMultiSelectModeRowSelect();
            var filter = GetFilters(status);
            // The data source is replaced wholesale with the service result, so any earlier row
            // selection or focus is lost.
            gridCost.DataSource = _extraCostServ.GetProductExtraCosts(filter);
            viewCost.BestFitColumns();
        }

        /// <summary>
        /// The handler is attached after Show; the grid refreshes only when the form closes with
        /// OK.
        /// </summary>
        void AddExtraCost()
        {
            Obberel.UI.Permissions.Permission.HasPermission(Security.ProductExtraCostAdd, Obberel.DI.B1.UserPermissions.PermissionType.Grant, true);
            var extraCostForm = new ProductExtraCostForm();
            extraCostForm.Show();
            extraCostForm.FormClosed += Form_FormClosed;
        }

        void EditExtraCost()
        {
            Obberel.UI.Permissions.Permission.HasPermission(Security.ProductExtraCostEdit, Obberel.DI.B1.UserPermissions.PermissionType.Grant, true);
            // Saved before the selection check, so Form_FormClosed can restore focus after the
            // reload.
            _rowHandle = viewCost.FocusedRowHandle;
            var extraCost = GetSelectedExtraCost();
            // Active records open for editing, and any other status opens read-only.
            var mode = extraCost.IsActive() ? BoFormMode.Active : BoFormMode.View;
            var extraCostForm = new ProductExtraCostForm(new List<ProductExtraCost> { extraCost }, mode);
            extraCostForm.Show();
            extraCostForm.FormClosed += Form_FormClosed;

        }

        void RemoveExtraCost()
        {
            Obberel.UI.Permissions.Permission.HasPermission(Security.ProductExtraCostDelete, Obberel.DI.B1.UserPermissions.PermissionType.Grant, true);
            // Nothing changes when the user declines; the wait cursor is set only after
            // confirmation.
            if (!FormHelper.UserConfirm(this, ("Deseja remover o registro selecionado?").i18n())) return;
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            _rowHandle = viewCost.FocusedRowHandle;
            var extraCost = GetSelectedExtraCost();
            _extraCostServ.Remove(extraCost);
            // The Active list is reloaded after removal, whatever status was shown before, and
            // focus goes back to the saved position.
            FillGridExtraCost(ProductExtraCostStatusEnum.Active);
            SetFocusedRowHandle(viewCost, _rowHandle);
            _rowHandle = 0;
            ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
        }

        /// <summary>
        /// The wizard is shown without blocking, and the list refreshes from its FormClosed
        /// handler.
        /// </summary>
        void ControlImportationSheet()
        {
            Obberel.UI.Permissions.Permission.HasPermission(Security.ProductExtraCostImport, Obberel.DI.B1.UserPermissions.PermissionType.Grant, true);
            ProductExtraCostWizard wizard = new ProductExtraCostWizard();
            wizard.Show();
            // This runs on every wizard close, whatever its result, because an import may have
            // added rows even if it did not finish. A list closed before the wizard is not reloaded.
            wizard.FormClosed += (s, e) =>
            {
                try
                {
                    if (IsDisposed)
                        return;

                    FillGridExtraCost(ProductExtraCostStatusEnum.Active);
                    SetFocusedRowHandle(viewCost, _rowHandle);
                    _rowHandle = 0;
                }
                catch (Exception ex)
                {
                    ShowMessageError(ex, false);
                }
            };
        }

        /// <summary>
        /// Has no permission check of its own and no FormClosed handler, so closing the viewer
        /// never reloads the list.
        /// </summary>
        void ViewExtraCost()
        {
            var extraCost = GetSelectedExtraCost();
            var extraCostForm = new ProductExtraCostForm(new List<ProductExtraCost> { extraCost }, BoFormMode.View);
            extraCostForm.Show();
        }

        /// <summary>
        /// Uses two clicks. In row-select mode, the first click only prompts, expands the groups
        /// and switches to checkboxes. The second click acts on the ticked rows.
        /// </summary>
        void ReactiveExtraCosts()
        {
            Obberel.UI.Permissions.Permission.HasPermission(Security.ProductExtraCostReactive, Obberel.DI.B1.UserPermissions.PermissionType.Grant, true);

            List<ProductExtraCost> extraCosts;

            if (GridMultiSelectMode.RowSelect.Equals(viewCost.OptionsSelection.MultiSelectMode))
            {
                string MessageRight = ("Selecione as linhas que deseja reativar e clique novamente em \"Reativar\".").i18n();
                SetTextOnStatusBar(MessageRight, BoMessageTime.WaitTillMessageChange, BoStatusBarMessageType.Information);
                viewCost.ExpandAllGroups();
                SetMultiSelectModeCheckBoxRow();
            }
            else
            {
                extraCosts = GetSelectedsHelper.GetSelectedList<ProductExtraCost>(viewCost);

                // With nothing ticked this throws and leaves checkbox mode on, so the user can
                // tick rows and click again.
                if (!extraCosts.Any())
                    throw new Exception("Nenhuma linha selecionada.".i18n());

                // Declining drops back to row-select mode, so the next click starts over at the
                // prompt.
                if (!FormHelper.UserConfirm(this, ("Deseja reativar os registros selecionados?").i18n()))
                {
                    SetMultiSelectModeRowSelect();
                    return;
                }

                Cursor = Cursors.WaitCursor;
                _extraCostServ.Reactivate(extraCosts);
                // The Closed list is reloaded so the user sees the remaining closed records, not
                // the reactivated ones.
                FillGridExtraCost(ProductExtraCostStatusEnum.Closed);
                SetMultiSelectModeRowSelect();
                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
        }

        /// <summary>
        /// Uses the same two-click flow as ReactiveExtraCosts, acting on the ticked rows the second
        /// time.
        /// </summary>
        void CloseExtraCosts()
        {
            Obberel.UI.Permissions.Permission.HasPermission(Security.ProductExtraCostClose, Obberel.DI.B1.UserPermissions.PermissionType.Grant, true);

            List<ProductExtraCost> extraCosts;
            if (GridMultiSelectMode.RowSelect.Equals(viewCost.OptionsSelection.MultiSelectMode))
            {
                string MessageRight = ("Selecione as linhas que deseja encerrar e clique novamente em \"Encerrar\".").i18n();
                SetTextOnStatusBar(MessageRight, BoMessageTime.WaitTillMessageChange, BoStatusBarMessageType.Information);
                viewCost.ExpandAllGroups();
                SetMultiSelectModeCheckBoxRow();
            }
            else
            {
                extraCosts = GetSelectedsHelper.GetSelectedList<ProductExtraCost>(viewCost);

                // An empty selection throws and keeps checkbox mode so the user can retry.
                if (!extraCosts.Any())
                    throw new Exception("Nenhuma linha selecionada.".i18n());

                if (!FormHelper.UserConfirm(this, ("Deseja encerrar os registros selecionados?").i18n()))
                {
                    SetMultiSelectModeRowSelect();
                    return;
                }

                Cursor = Cursors.WaitCursor;
                _extraCostServ.Close(extraCosts);
                // Reloads the Active (filled) list after closing, which replaces whatever status filter
                // was active before.
                FillGridExtraCost(ProductExtraCostStatusEnum.Active);
                SetMultiSelectModeRowSelect();
                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
        }

        /// <summary>
        /// Together with SetMultiSelectModeRowSelect, this is the only switch of selection mode;
        /// row-select mode marks Close and Reactivate as being at their first step.
        /// </summary>
        private void SetMultiSelectModeCheckBoxRow()
        {
            viewCost.OptionsSelection.MultiSelect = true;
            viewCost.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
        }

        private void SetMultiSelectModeRowSelect()
        {
            viewCost.OptionsSelection.MultiSelect = false;
            viewCost.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
        }

        /// <summary>
        /// The grid's right-click menu copies the items of both nav groups.
        /// </summary>
        void CreateContextMenus()
        {
            var navBarGroups = new List<NavBarGroup>() { navBarGroupExtraCost, navBarGroupExtraCostAdm };
            var contextMenu = new ContextMenuHelper();
            contextMenu.CreateContextMenuByNavGroup(gridCost, viewCost, navBarGroups);
        }

        /// <summary>
        /// Adds a change-log entry to the context menu built by CreateContextMenus.
        /// </summary>
        void CreateContextViewLineLog()
        {
            viewCost.GridControl.ContextMenuStrip.Items.Add("Visualizar Log".i18n(), Resources.logicon, MenuShowMsrLineLog);
        }

        /// <summary>
        /// Opens the change log of the selected row, and returns silently when no row is selected
        /// or the row's StateRecord is Added.
        /// </summary>
        void MenuShowMsrLineLog(object sender, EventArgs e)
        {
            try
            {
                var extraCost = viewCost.GetSelected<ProductExtraCost>();

                if (extraCost == null) return;
                if (extraCost.StateRecord.Equals(Obberel.DI.eState.Added)) return;

                var logger = new TableAdapterLog(extraCost);
                var formView = new ChangeLogForm(logger);
                formView.Show();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Closes the list with DialogResult OK.
        /// </summary>
        void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex) { ShowMessageError(ex, false); }
        }

        /// <summary>
        /// Applies localized text to the form, labels and nav captions. It also sets both date
        /// masks from the current culture, since the designer sets only the mask type.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();

            cmdOK.SetText();
            lblContract.SetText();
            lblEndDate.SetText();

            navBarItemImportSheet.SetCaption();
            navBarItemClose.SetCaption();
            navBarItemReactivate.SetCaption();
            navBarItemRemove.SetCaption();
            navBarItemEdit.SetCaption();
            navBarItemView.SetCaption();
            navBarItemAdd.SetCaption();
            navBarGroupExtraCostAdm.SetCaption();
            navBarItemCollapseAll.SetCaption();
            navBarItemExpandAll.SetCaption();
            navBarItemCleanFilters.SetCaption();
            navBarItemProvisioneds.SetCaption();
            navBarItemCloseds.SetCaption();
            navBarItemActives.SetCaption();
            navBarItemAll.SetCaption();
            navBarGroupExtraCost.SetCaption();
            var currentCulture = System.Globalization.CultureInfo.CurrentCulture.Name;
            txtEndDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(currentCulture);
            txtStartDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(currentCulture);
        }
    }
}
