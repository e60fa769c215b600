/*
 * A Windows Forms screen for distributing beneficiary provisions. Users search contracts, inspect
 * each contract's installment lines and their distribution, and run four actions, each reachable
 * from both a popup bar button and a nav bar link: allow provision, provision, cancel measurement
 * order and cancel provision. The constructor resolves its services from AppContractOneKernel,
 * reads the setting and a percentage once, formats grids and controls, and only then wires the
 * events. Focusing a contract row refills the line grid, focusing a line refills the distribution
 * grid, and selection changes on any of four views recompute the selection totals. Each action
 * handler closes the wait form whether the action succeeds or fails; on failure it also refreshes
 * the grid tied to that action and shows the error.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helper;
using DevExpress.XtraNavBar;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Controls.ExportXls;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Notifications;
using Obberel.UI.Waits;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Sockets;
using System.Runtime.ConstrainedExecution;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using Newtonsoft.Json;
using ContractOne.Infra.Linq2Db;
using DevExpress.XtraTab;
using DevExpress.XtraVerticalGrid.Events;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using ContractOne.UI.Helpers;
using ContractOne.DI.Factory;
using ContractOne.DI.Provisions;
using DevExpress.Utils.Extensions;
using ContractOne.DI.Provisions.ContractProvisions;
using ContractOne.DI;
using ContractOne.DI.Helpers;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Services;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.DI.Sbo;
using DevExpress.XtraGrid.Views.Grid;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.Contracts.Services;
using ContractOne.DependencyInjection;

namespace ContractOne.UI.Provisions
{
    public partial class BeneficiaryProvisionDistributionForm : Obberel.UI.Form
    {
        #region VARIAVEIS

        /// <summary>
        /// Every readonly service here is assigned once in the constructor through
        /// AppContractOneKernel.Resolve, with this form passed as the argument, so none of them can
        /// be replaced later.
        /// </summary>
        private readonly IDataBaseHelperRepository _dataBaseHelperRepository;
        private readonly IAdministrationSboService _admService;
        private readonly ISettingService _settingService;
        private readonly IContractService _contractService;
        private readonly IBeneficiaryProvisionInvoiceService _beneficiaryProvisionInvoiceService;
        private readonly IBeneficiaryProvisionOrderService _beneficiaryProvisionOrderService;
        /// <summary>
        /// The same distribution service instance is handed to SetEventsFromService in SignEvents
        /// and, together with _distCalcServ, to CreateNotificationExceptionIfNecessary when the
        /// attention link is clicked.
        /// </summary>
        private readonly IBeneficiaryProvisionDistributionService _distServ;
        private readonly IBeneficiaryProvisionDistributionCalcService _distCalcServ;


        /// <summary>
        /// The constructor creates this get-only property before _centerConstHelper, because the
        /// helper takes the dimension service as its constructor argument.
        /// </summary>
        private DimensionService _dimensionService { get; }
        private CenterConstHelper _centerConstHelper { get; }

        /// <summary>
        /// SignEvents binds this helper to lnkContract and txtContractId; it is not reassigned
        /// afterwards.
        /// </summary>
        private LinkedButtonHelper _lnkButtonHelper { get; }

        /// <summary>
        /// Overwritten on every mouse-up over navBarControlBillCalc, so it always holds the most
        /// recent button and position released over the nav bar, or null until the first release.
        /// </summary>
        private MouseEventArgs CurrentMouseEventArgs { get; set; }

        /// <summary>
        /// Loaded once from _settingService.GetSetting() in the constructor; later changes to the
        /// stored setting are not seen by an open form.
        /// </summary>
        private ContractOne.DI.Settings.Setting _setting { get; }

        /// <summary>
        /// A settable property that the constructor leaves unassigned, so it stays null until
        /// something sets it.
        /// </summary>
        private IProvisionParam _provisionParam { get; set; }

        /// <summary>
        /// Starts as an empty list in the constructor, so code that reads it never finds null
        /// unless it is reassigned.
        /// </summary>
        private List<InstallmentProvision> _installmentsProvisions { get; set; }

        private bool NotChangeSelect { get; set; }

        /// <summary>
        /// Read once in the constructor from the administration service for the current company
        /// database.
        /// </summary>
        private short _percentDesc { get; set; }
        #region DATA

        /// <summary>
        /// UsePatternMonthYear is constant true, so IsPatternMonthYearValid reduces to the result
        /// of IsTabPageAllowDoc().
        /// </summary>
        private bool UsePatternMonthYear => true;

        private bool IsPatternMonthYearValid => UsePatternMonthYear && IsTabPageAllowDoc();

        /// <summary>
        /// Cleared whenever the selected tab page changes and whenever either filter date changes,
        /// so it can only stay true while tab and dates are left untouched.
        /// </summary>
        private bool IsSearchLastControlClicked { get; set; }

        public DateTime DurationOfProcess { get; set; }
        #endregion
        #endregion

        #region CONSTRUTORES

        /// <summary>
        /// Order matters: services must be resolved before _setting and _percentDesc are read, and
        /// all formatting happens before SignEvents, so changes made while formatting do not reach
        /// the handlers wired there.
        /// </summary>
        public BeneficiaryProvisionDistributionForm()
        {
            InitializeComponent();
            SetAllText();

            // The company database value feeds the grid extension helper, the percentage lookup
            // and the control formatting; a single DBContractOne is shared by all grid formatting
            // calls.
            var companyDb = Program.GetCompanyDb();
            var db = new DBContractOne();
            GridViewExtensionsHelper extensions = new GridViewExtensionsHelper(companyDb);

            // The dimension service is created here and handed straight to CenterConstHelper,
            // which the contract grid formatter later receives.
            _dimensionService = new DimensionService();
            _centerConstHelper = new CenterConstHelper(_dimensionService);
            _lnkButtonHelper = new LinkedButtonHelper();
            _installmentsProvisions = new List<InstallmentProvision>();
            _dataBaseHelperRepository = AppContractOneKernel.Resolve<IDataBaseHelperRepository>(this);
            _admService = AppContractOneKernel.Resolve<IAdministrationSboService>(this);
            _settingService = AppContractOneKernel.Resolve<ISettingService>(this);
            _contractService = AppContractOneKernel.Resolve<IContractService>(this);
            _beneficiaryProvisionInvoiceService = AppContractOneKernel.Resolve<IBeneficiaryProvisionInvoiceService>(this);
            _beneficiaryProvisionOrderService = AppContractOneKernel.Resolve<IBeneficiaryProvisionOrderService>(this);
            _distServ = AppContractOneKernel.Resolve<IBeneficiaryProvisionDistributionService>(this);
            _distCalcServ = AppContractOneKernel.Resolve<IBeneficiaryProvisionDistributionCalcService>(this);
            // Must follow the resolution of _settingService two lines above, otherwise the call
            // would run on a null field.
            _setting = _settingService.GetSetting();
            // The percentage is fetched for companyDb through the administration service, which is
            // resolved a few lines earlier.
            _percentDesc = _admService.GetPercentDesc(companyDb);

            // Passing db and extensions lets grid formatting reuse the same context and extension
            // helper built above.
            FormatControls(db, companyDb, extensions);
            SignEvents();
        }

        #endregion

        #region FORMAT & SIGN EVENTS

        /// <summary>
        /// Formats all grids first, then the remaining controls through the string overload, then
        /// applies the per-tab control state, context menus and the date enabling rule. Finally it
        /// hides the attention item and shows both tab headers.
        /// </summary>
        private void FormatControls(DBContractOne db, string companyDb, GridViewExtensionsHelper extensions)
        {
            FormatGrids(db, extensions);
            FormatControls(companyDb);
            SetControlsByTabPage();
            CreateContextMenus();
            EnableDatesForMarketingDoc();
            // The attention link starts hidden; only other code can show it.
            navBarItemAttention.Visible = false;
            tabControlBillingCalc.ShowTabHeader = DefaultBoolean.True;
            tabControlDistributionAndSummary.ShowTabHeader = DefaultBoolean.True;
        }

        /// <summary>
        /// Wires handlers after formatting. The popup bar buttons and the nav bar links for the
        /// same action call the same underlying operation, and the three tabs share one search
        /// handler and one filter handler.
        /// </summary>
        private void SignEvents()
        {
            // Lets the form react to events raised by the distribution service.
            SetEventsFromService(_distServ);
            // Binds the contract link button to the contract id text box.
            _lnkButtonHelper.SetContract(lnkContract, txtContractId);
            // Tab changes re-apply control state, and nav group changes move the tab, so the two
            // stay in step.
            tabControlBillingCalc.SelectedPageChanged += TabControlBillingCalc_SelectedPageChanged;
            navBarControlBillCalc.ActiveGroupChanged += NavBarControlBillCalc_ActiveGroupChanged;
            // A new focused contract row triggers FillGridStructure, and a new focused line row
            // triggers FillGridDistribution, forming the master-detail chain contract to line to
            // distribution.
            viewContract.FocusedRowChanged += ViewContract_FocusedRowChanged;
            viewLine.FocusedRowChanged += ViewLine_FocusedRowChanged;
            // All four views share View_SelectionChanged, which decides what to do from the view
            // that raised the event.
            viewLine.SelectionChanged += View_SelectionChanged;
            viewContract.SelectionChanged += View_SelectionChanged;
            viewOrder.SelectionChanged += View_SelectionChanged;
            viewInvoice.SelectionChanged += View_SelectionChanged;

            // Each bar button mirrors a nav bar link wired below; both paths run the same
            // operation and the same failure handling.
            barButtonItemAllowBill.ItemClick += BarButtonAllowBill_ItemClick;
            barButtonItemBill.ItemClick += BarButtonItemBill_ItemClick;
            barButtonItemCancelMsrApp.ItemClick += BarButtonItemCancelMeasurementOrder_ItemClick;
            barButtonItemCancelBill.ItemClick += BarButtonItemCancelBill_ItemClick;

            navBarItemAllowBill.LinkClicked += NavBarItemAllowBill_LinkClicked;
            navBarItemBill.LinkClicked += NavBarItemBill_LinkClicked;
            navBarItemCancelMsrApp.LinkClicked += NavBarItemCancelMeasurementOrder_LinkClicked;
            navBarItemCancelBilling.LinkClicked += NavBarItemCancelBilling_LinkClicked;

            // All three search links share NavBarItemSearch_LinkClicked, so the same FillGrid call
            // runs whichever group is active.
            navBarItemBillCalcSearch.LinkClicked += NavBarItemSearch_LinkClicked;
            navBarItemMsrAppSearch.LinkClicked += NavBarItemSearch_LinkClicked;
            navBarItemBillingSearch.LinkClicked += NavBarItemSearch_LinkClicked;

            navBarItemBillCalcFilter.LinkClicked += NavBarItemFilter_LinkClicked;
            navBarItemMsrAppFilter.LinkClicked += NavBarItemFilter_LinkClicked;
            navBarItemBillingFilter.LinkClicked += NavBarItemFilter_LinkClicked;

            // Each tab has its own clean-filter handler, but all three call CleanContractParams.
            navBarItemBillCalcCleanFilter.LinkClicked += NavBarItemBillCalcCleanFilter_LinkClicked;
            navBarItemMsrAppCleanFilter.LinkClicked += NavBarItemMsrAppCleanFilter_LinkClicked;
            navBarItemBillingCleanFilter.LinkClicked += NavBarItemBillingCleanFilter_LinkClicked;
            navBarItemOrientation.LinkClicked += NavBarItemOrientation_LinkClicked;
            navBarItemAttention.LinkClicked += NavBarItemAttention_LinkClicked;
            navBarItemCheckItems.LinkClicked += NavBarItemCheckItems_LinkClicked;

            // Only the mouse-up event is captured, to remember the last click position on the nav
            // bar.
            navBarControlBillCalc.MouseUp += NavBarControlBillCalc_MouseUp;

            chkUseDatesFromBillCalc.CheckedChanged += ChkUseDatesFromBillCalc_CheckedChanged;
            // Leaving the start date can move the end date to the end of the month; see
            // TxtStartDate_LostFocus.
            txtStartDate.LostFocus += TxtStartDate_LostFocus;

            // Any change to either filter date invalidates the last-search flag.
            txtStartDate.DateTimeChanged += FilterDate_DateTimeChanged;
            txtEndDate.DateTimeChanged += FilterDate_DateTimeChanged;
        }
        #endregion

        #region EVENTS

        private void dropDownButtonBill_Click(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void NavBarControlBillCalc_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
        {
            try
            {
                // Relies on nav bar groups and tab pages being declared in the same order, since
                // the group's index is used directly as the tab page index.
                tabControlBillingCalc.SelectedTabPageIndex = navBarControlBillCalc.Groups.IndexOf(e.Group);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        private void View_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Events from anything other than a GridView are ignored without touching the
                // cursor.
                if (sender is not GridView grivView) return;

                // The selection state is updated before the total is recomputed from the same
                // view.
                SetBillingCalculationSel(grivView);
                FillTxtSelectionTotal(grivView);

                // The cursor is reset to default on both the success and the error path.
                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex);
            }
        }
        private void ViewContract_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                // The wait cursor is shown while the line grid is rebuilt for the newly focused
                // contract.
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                FillGridStructure();

                CursorHelper.SetCursor(this, Cursors.Default);
            }

            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex);
            }
        }
        private void ViewLine_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                // Rebuilds the distribution grid for the newly focused line.
                FillGridDistribution();

                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex);
            }
        }
        private void TabControlBillingCalc_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            try
            {
                // Re-applies which controls are enabled for the new tab, then clears the
                // last-search flag so the next search on this tab starts fresh.
                SetControlsByTabPage();
                IsSearchLastControlClicked = false;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        private void BarButtonAllowBill_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The wait form is closed only after AllowProvision returns; the catch block
                // closes it too, so it is closed on either path.
                AllowProvision();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                // On failure the elapsed-time message is recorded first, then the contract grid is
                // reloaded. Any error from that reload is swallowed, so the original exception is
                // still the one reported.
                SetTextDurationOfProcess(MessageDurationToAllow);
                try
                {
                    FillGridContract();
                }
                catch (Exception)
                {
                }
                CloseWaitForm();
                ShowMessageError(ex);
            }
        }
        private void BarButtonItemBill_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Same pattern as allow provision: the wait form is closed after success.
                Provision();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                // On failure the duration message is set and the order grid is reloaded before the
                // wait form closes and the error is shown.
                SetTextDurationOfProcess(MessageDurationToBill);
                FillGridOrder();
                CloseWaitForm();
                ShowMessageError(ex);
            }
        }
        private void BarButtonItemCancelMeasurementOrder_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The cancel measurement order action reloads the order grid on failure but
                // records no duration message.
                CancelMeasurementOrder();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                FillGridOrder();
                CloseWaitForm();
                ShowMessageError(ex);
            }
        }
        private void BarButtonItemCancelBill_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The cancel provision action reloads the invoice grid on failure.
                CancelProvision();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                FillGridInvoice();
                CloseWaitForm();
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Nav bar twin of BarButtonAllowBill_ItemClick, with identical success and failure steps.
        /// </summary>
        private void NavBarItemAllowBill_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                AllowProvision();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                SetTextDurationOfProcess(MessageDurationToAllow);
                try
                {
                    FillGridContract();
                }
                catch (Exception)
                {
                }
                CloseWaitForm();
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Nav bar twin of BarButtonItemBill_ItemClick.
        /// </summary>
        private void NavBarItemBill_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Provision();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                SetTextDurationOfProcess(MessageDurationToBill);
                FillGridOrder();
                CloseWaitForm();
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Nav bar twin of BarButtonItemCancelMeasurementOrder_ItemClick.
        /// </summary>
        private void NavBarItemCancelMeasurementOrder_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CancelMeasurementOrder();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                FillGridOrder();
                CloseWaitForm();
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Nav bar twin of BarButtonItemCancelBill_ItemClick.
        /// </summary>
        private void NavBarItemCancelBilling_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CancelProvision();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                FillGridInvoice();
                CloseWaitForm();
                ShowMessageError(ex);
            }
        }
        private void NavBarItemSearch_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // The cursor is reset after FillGrid on both paths.
                FillGrid();

                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex);
            }
        }
        private void NavBarItemFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Toggles the filter panel of the split container.
                SetSplitContainerFilterAllowCollap();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void NavBarItemBillCalcCleanFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // The three clean-filter handlers behave the same; all of them call
                // CleanContractParams.
                CleanContractParams();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        private void NavBarItemMsrAppCleanFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CleanContractParams();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        private void NavBarItemBillingCleanFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CleanContractParams();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void NavBarItemOrientation_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Switches the split container between its orientations.
                ChangeSplitContainerOrientation();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        private void NavBarItemAttention_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // The true argument is passed along with both distribution services.
                CreateNotificationExceptionIfNecessary(_distServ, _distCalcServ, true);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        private void NavBarControlBillCalc_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The value is only stored here; other code reads it later.
                CurrentMouseEventArgs = e;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        private void ChkUseDatesFromBillCalc_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Re-evaluates which marketing document date fields are enabled whenever the
                // checkbox changes; the same call runs once during formatting.
                EnableDatesForMarketingDoc();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        private void NavBarItemCheckItems_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Builds the context menu used to pick which lines to check.
                CreateContextMenuToSelectLines();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }

        }
        /// <summary>
        /// This handler overloads the parameterless method of the same name, so the call inside
        /// resolves to that method and not back to itself.
        /// </summary>
        private void CheckAllLinesFromContractsSelecteds(object sender, EventArgs e)
        {
            try
            {
                CheckAllLinesFromContractsSelecteds();
                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex);
            }

        }

        private void CheckLinesFromContractsSelecteds(object sender, EventArgs e)
        {
            try
            {
                CheckLinesFromContractsSelecteds();
                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex);
            }

        }
        /// <summary>
        /// This handler runs exactly the same call as CheckLinesFromContractsSelecteds above.
        /// </summary>
        private void CheckLinesFromContractsSelectedsAndTypeReport(object sender, EventArgs e)
        {
            try
            {
                CheckLinesFromContractsSelecteds();
                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex);
            }

        }
        private void TxtStartDate_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // A start date equal to DateTime.MinValue counts as empty, and the end date is
                // left unchanged.
                if (DateTime.MinValue.Equals(txtStartDate.DateTime)) return;

                // While the allow-documents tab is active, any start date pulls the end date to
                // the last day of the same month at its last hour, so a mid-month start gives a
                // whole-month range ending that month.
                if (IsPatternMonthYearValid)
                    txtEndDate.DateTime = txtStartDate.EditValue.To<DateTime>().LastDayOfMonth().LastHour();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        private void FilterDate_DateTimeChanged(object sender, EventArgs e)
        {
            try
            {
                // A date change means the shown results no longer match the filters, so the
                // last-search flag is cleared.
                IsSearchLastControlClicked = false;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Formats the five grids in a fixed order: contract, line, distribution, order and
        /// invoice. All of them share the same database context.
        /// </summary>
        private void FormatGrids(DBContractOne db, GridViewExtensionsHelper extensions)
        {
            FormatGridContract(db);
            FormatLine(db, extensions);
            FormatGridDist(db);
            FormatGridBenefProvOrder(db);
            FormatGridBenefProvInvoice(db);
        }
        private void FormatGridContract(DBContractOne db)
        {
            // The final true argument is passed to the shared contract formatter together with the
            // center helper built in the constructor.
            GridViewFormatHelper.FormatContract(viewContract, db, _centerConstHelper, true);
        }
        private void FormatLine(DBContractOne db, GridViewExtensionsHelper extensions)
        {
            try
            {
                // BeginUpdate holds off redraws while columns are configured, and the finally
                // block guarantees EndUpdate runs even if a step throws, so the view is never left
                // locked.
                viewLine.BeginUpdate();

                // Columns must exist before visibility, read-only state, linked buttons and number
                // formatting are applied to them.
                SetGridLine(db, extensions);
                SetGridInstallmentFieldsVisible();
                SetGridInstallmentFieldsReadOnly();
                SetGridInstallmentLinkedButton();
                // DocTotal is shown with two decimals, so 1234.5 displays as 1,234.50 under a
                // culture that groups thousands with commas.
                GridViewFormatHelper.FormatNumericColumn(viewLine, "n2", InstallmentProvision.FieldsName.DocTotal);
                // Best-fit runs last so widths reflect the final formatting.
                viewLine.BestFitColumns();
            }
            finally
            {
                viewLine.EndUpdate();
            }
        }

        private void SetGridLine(DBContractOne db, GridViewExtensionsHelper extensions)
        {
            // Binds the line view to InstallmentProvision and adds lookup extensions for billing
            // type, recurrence, installment status, line source, payment method and project; the
            // status and source lookups are tied to named fields.
            viewLine.FormatGrid<InstallmentProvision>(
                db,
                extensions.BillingTypeExtension(),
                extensions.RecurrenceTypeExtension(),
                extensions.GetInstallmentStatus(InstallmentProvision.FieldsName.InstallmentStatusId),
                extensions.LineSourceExtension(InstallmentProvision.FieldsName.SourceId),
                extensions.PayMethCodExtension(),
                extensions.ProjectCodeExtension());
        }
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Buttons
        private Obberel.UI.Button cmdOk;
        #endregion

        #region GroupBox
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.GroupBox groupBox5;
        private Obberel.UI.GroupBox groupBox4;
        private Obberel.UI.GroupBox groupBox3;
        private Obberel.UI.GroupBox groupBox2;
        #endregion

        #region SpliteContainer
        private Obberel.UI.SpliContainer spliContainerFilterAllow;
        private SpliContainer spliContainer4;
        private SpliContainer spliContainer5;
        private SpliContainer spliContainer3;
        private SpliContainer spliContainer2;
        #endregion

        #region ComboBox
        private Obberel.UI.ComboBox cboDate;
        #endregion

        #region LinkedButton
        private LinkedButton lnkContract;
        private LinkedButton lnkCardCode;
        #endregion

        #region Datagrid
        private Obberel.UI.DataGrid gridContract;
        private Obberel.UI.DataGrid gridOrder;
        private Obberel.UI.DataGrid gridInvoice;
        private Obberel.UI.DataGrid gridLine;
        private Obberel.UI.DataGrid gridDist;
        #endregion

        #region CkeckBox
        private Obberel.UI.CheckBox chkUseDatesFromBillCalc;
        private Obberel.UI.CheckBox chkShowOnlyContractsWithLine;
        private Obberel.UI.CheckBox checkPreventDefaultBusinessPartnerContactUsage;
        #endregion
        #region TabControl
        /// <summary>
        /// Its selected page is driven by the active nav bar group, and SetControlsByTabPage runs
        /// whenever the page changes.
        /// </summary>
        private Obberel.UI.TabControl tabControlBillingCalc;
        /// <summary>
        /// While this page is selected, IsTabPageAllowDoc gates the month-end rule on the filter
        /// dates.
        /// </summary>
        private global::DevExpress.XtraTab.XtraTabPage tabPgeAllowDocs;
        private Obberel.UI.TabControl tabControlDistributionAndSummary;
        #endregion
        #region TabPage
        private global::DevExpress.XtraTab.XtraTabPage tabPageDistribution;
        private global::DevExpress.XtraTab.XtraTabPage tabPageMsrOrder;
        private global::DevExpress.XtraTab.XtraTabPage tabPageMsrInvoice;
        #endregion
        #region EditText
        private EditText txtBplId;
        public EditText txtClassificationId;
        public EditText txtPaymentMethodCode;
        /// <summary>
        /// Public and bound to lnkContract by the linked button helper in SignEvents.
        /// </summary>
        public EditText txtContractId;
        private EditText txtProjectId;
        private EditText txtCardCode;
        private EditText txtTotal;
        private EditText txtSelectedTotal;
        private EditText txtLineTotal;
        private EditText txtLineSelectedTotal;
        #endregion
        #region EditTextButton
        private EditTextButton txtBtnBplName;
        public EditTextButton txtClassificationDesc;
        public EditTextButton txtBtnPaymentMethod;
        private EditTextButton txtBtnProjectId;
        private EditTextButton txtBtnCardCode;
        public EditTextButton txtBtnContract;
        #endregion
        #region StaticText
        private StaticText staticText10;
        private StaticText lbDocSelectedTotal;
        private StaticText lblEndDate;
        private StaticText staticText3;
        private StaticText staticText4;
        private StaticText staticText8;
        private StaticText staticText15;
        private StaticText staticText7;
        private StaticText staticText5;
        private StaticText lbCalculationTaxDate;
        private StaticText lbCalculationDocDate;
        private StaticText staticText9;
        private StaticText staticText11;
        #endregion
        #region EditDateTime
        private EditDateTime dtCalculationTaxDate;
        private EditDateTime dtCalculationDocDate;
        /// <summary>
        /// Set automatically from txtStartDate when the start field loses focus on the
        /// allow-documents tab.
        /// </summary>
        private EditDateTime txtEndDate;
        private EditDateTime txtStartDate;
        #endregion
        #region PopupMenu
        private DevExpress.XtraBars.PopupMenu popupMenuBillOpt;
        #endregion
        #region BarButtonItem
        /// <summary>
        /// Four of these items are wired in SignEvents, each to a handler that mirrors a nav bar
        /// link. barButtonItemAllowPartial is not wired there.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barButtonItemAllowBill;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAllowPartial;
        private DevExpress.XtraBars.BarButtonItem barButtonItemBill;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCancelMsrApp;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCancelBill;
        #endregion
        #region BarManager
        private DevExpress.XtraBars.BarManager barManagerBillOpt;
        #endregion
        #region BarDockControlBill
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        #endregion
        #region NavBar
        /// <summary>
        /// Its group order must match the tab order of tabControlBillingCalc, because the active
        /// group index selects the tab.
        /// </summary>
        internal DevExpress.XtraNavBar.NavBarControl navBarControlBillCalc;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupBillCalc;
        /// <summary>
        /// Hidden during formatting; clicking it raises the notification check on both distribution
        /// services.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarItem navBarItemAttention;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAllowBill;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItemBillCalcSearch;
        private DevExpress.XtraNavBar.NavBarItem navBarItemBillCalcFilter;
        private DevExpress.XtraNavBar.NavBarItem navBarItemBillCalcCleanFilter;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem4;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCheckItems;
        private DevExpress.XtraNavBar.NavBarItem navBarItemOrientation;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupOrder;
        private DevExpress.XtraNavBar.NavBarItem navBarItemBill;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCancelMsrApp;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem2;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMsrAppSearch;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMsrAppFilter;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMsrAppCleanFilter;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupInvoice;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCancelBilling;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem3;
        private DevExpress.XtraNavBar.NavBarItem navBarItemBillingSearch;
        private DevExpress.XtraNavBar.NavBarItem navBarItemBillingFilter;
        private DevExpress.XtraNavBar.NavBarItem navBarItemBillingCleanFilter;
        #endregion
        #region GridView
        /// <summary>
        /// The contract, line, order and invoice views all feed the shared selection handler;
        /// contract and line also drive the master-detail refresh through focused-row changes.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView viewContract;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraGrid.Views.Grid.GridView viewOrder;
        private DevExpress.XtraGrid.Views.Grid.GridView viewInvoice;
        private DevExpress.XtraGrid.Views.Grid.GridView viewLine;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDist;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        #endregion
    }
}
