/*
 * Lists investor distribution calculations in a grid and runs maintenance actions on them from two
 * navigation bar groups. The create, edit, cancel and remove handlers each check a permission
 * first. They then work on the rows selected or focused in viewDistribCalc, and any exception goes
 * to ShowMessageError so the form stays open. Create, cancel and remove run their service call on
 * a BackgroundWorker behind a modal FormProgressBar; the worker lambda stores its exception and
 * result in locals that the UI thread reads after the dialog returns. After each change FillGrid
 * queries _distributionCalculationService again and rebinds the main grid, emptying the unit and
 * beneficiary grids.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.Factory;
using ContractOne.UI.Helpers;
using ContractOne.UI.ProgressBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using Obberel.DI;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static ContractOne.Common.Localizations.LanguageExtension;
using Form = Obberel.UI.Form;
using GroupBox = Obberel.UI.GroupBox;
using Button = Obberel.UI.Button;
using TabControl = Obberel.UI.TabControl;
using ComboBox = Obberel.UI.ComboBox;
using CheckBox = Obberel.UI.CheckBox;
using DataGrid = Obberel.UI.DataGrid;

namespace ContractOne.UI.DistributionInvestors.DistributionsCalculation
{
    public partial class DistributionCalculationFormList : Form
    {
        /// <summary>
        /// Resolved once in the constructor, with this form passed to Resolve. Every query and
        /// every create, cancel and remove call in this form goes through it.
        /// </summary>
        private readonly IDistributionCalculationService _distributionCalculationService;
        /// <summary>
        /// Used only in SignEvents, where it links lnkContract with the txtContractId box.
        /// </summary>
        private readonly ContractOne.UI.Helpers.LinkedButtonHelper _lnkButtonHelper;

        #region Control Objects

        private SpliContainer spliContainerFilterAllow;
        private GroupBox groupBox1;
        private EditDateTime txtEndReferenceDate;
        private StaticText lblEndDate;
        private EditDateTime txtStartReferenceDate;
        private StaticText staticText1;
        private LinkedButton lnkContract;
        private StaticText staticText15;
        private LinkedButton lnkCardCode;
        private StaticText staticText5;
        private EditText txtCardCode;
        private EditTextButton txtBtnCardCode;

        private Button cmdOk;
        private SpliContainer spliContainer4;
        private SpliContainer spliContainer5;
        private NavBarGroup navBarGroupMsrApp;
        private NavBarGroup navBarGroupBilling;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarManager barManagerBillOpt;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private StaticText staticText3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView8;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView9;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView10;
        private EditTextButton txtBtnContract;
        private EditTextButton txtUndertakingName;
        private EditText txtUndertaking;
        private EditText txtContractId;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView19;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView18;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView17;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView16;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView15;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView14;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView13;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView12;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView11;
        private SpliContainer spliContainer1;
        private XtraTabPage tabPageDist;
        private TabControl tabControlDistCalc;
        private StaticText staticText4;
        private ComboBox cbCalculationStatus;
        private NavBarControl navBarControlDistCalc;
        private NavBarItem navBarItemDistManutFilter;
        private NavBarItem navBarItemDistManutSearch;
        private NavBarItem navBarItemDistManutNew;
        private NavBarItem navBarItemDistManutEdit;
        private NavBarItem navBarItemDistManutCancel;
        private NavBarItem navBarItemDistManutRemove;
        private NavBarItem navBarItemDistManutCleanFilter;
        private NavBarSeparatorItem navBarSeparatorItem1;
        private NavBarItem navBarItemDistManutOpen;
        private NavBarSeparatorItem navBarSeparatorItem2;
        private NavBarItem navBarItemDistProcessSearch;
        private NavBarItem navBarItemDistProcessCleanFilter;
        private NavBarItem navBarItemDistProcessFilter;
        private NavBarItem navBarItemDistProcessOpen;
        private NavBarItem navBarItemDistProcessCalculated;
        private NavBarItem navBarItemDistProcessReleased;
        private NavBarItem navBarItemDistProcessDistributed;
        private NavBarItem navBarItemDistProcessRelease;
        private NavBarItem navBarItemDistProcessDistribution;
        private NavBarGroup navBarGroupDistManut;
        private NavBarGroup navBarGroupDistProcess;
        private LinkedButton lnkUnderrtaking;
        private NavBarItem navBarItemDistProcessCalculate;
        private TabControl tabControlRelease;
        private DataGrid grdDistribCalc;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDistribCalc;
        private XtraTabPage xtraTabPage1;
        private DataGrid grdDistRelease;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDistRelease;
        private XtraTabPage xtraTabPage2;
        private SpliContainer splitContainerUnid;
        private System.Windows.Forms.GroupBox gbBeneficiary;
        private DataGrid grdDistReleaseBeneficiary;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDistReleaseBeneficiary;
        private EditText releaseTypeDescription;
        private StaticText staticText2;
        private EditText releaseTypeOrdem;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DataGrid grdDistReleaseUnit;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDistReleaseUnit;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem mnuCalculate;
        private DevExpress.XtraBars.BarSubItem mnuCalculateIRRF;
        private DevExpress.XtraBars.BarSubItem mnuRelease;
        private DevExpress.XtraBars.BarSubItem mnuUndoRelease;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.Bar bar4;
        private DevExpress.XtraBars.BarSubItem mnuDistribute;
        private DevExpress.XtraBars.BarSubItem mnuUndoDistribute;
        private DevExpress.Utils.ImageCollection imgColl;
        private GroupBox groupBox5;
        private CheckBox chkUseDateForProvision;
        private EditDateTime dtCalculationDocDate;
        private StaticText lbCalculationTaxDate;
        private EditDateTime dtCalculationTaxDate;
        private StaticText lbCalculationDocDate;
        private NavBarItem navBarItemDistProcessAccounting;
        private CheckBox chkNotCreateOrder;

        #endregion Control Objects

        private IContainer components = null;

        /// <summary>
        /// InitializeComponent and SetAllText run before the try, so a failure in them skips the
        /// status bar report; only the steps inside the try are reported there.
        /// </summary>
        public DistributionCalculationFormList()
        {
            InitializeComponent();
            SetAllText();
            try
            {
                // This check sits inside the try, so any exception from here on is shown on the
                // status bar and then rethrown, so the form is not built.
                Permission.HasPermission(ContractOne.UI.Security.DistributionInvestorCalculation, PermissionType.View);

                _lnkButtonHelper = new ContractOne.UI.Helpers.LinkedButtonHelper();
                // companyDb and the new DBContractOne are only handed to FormatControls; neither
                // is kept in a field.
                var companyDb = Program.GetCompanyDb();
                var db = new DBContractOne();

                // The service is resolved before SignEvents attaches any handler, so no click can
                // reach a handler while _distributionCalculationService is still null.
                _distributionCalculationService = ContractOne.DependencyInjection.AppContractOneKernel
                    .Resolve<IDistributionCalculationService>(this);

                // The provision-date box is forced on and then disabled, so the user cannot switch
                // it off from this form.
                chkUseDateForProvision.Checked = true;
                chkUseDateForProvision.Enabled = false;

                // Grids and menus are formatted before SignEvents, so no attached event can fire
                // against controls that are not yet set up.
                FormatControls(db, companyDb);
                SignEvents();
            }
            catch (System.Exception ex)
            {
                Obberel.UI.Application
                    .GetInstance()
                    .SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
                throw;
            }
        }

        /// <summary>
        /// Formats the three grids, then the other controls through the overload that takes only
        /// the company database name. It builds the context menus for navBarGroupDistManut, shows
        /// tab headers and hides chkNotCreateOrder. Other groups get their menus later in
        /// NavBarControlBillCalc_ActiveGroupChanged.
        /// </summary>
        private void FormatControls(DBContractOne db, string companyDb)
        {
            FormatGrids(db);
            FormatControls(companyDb);
            CreateContextMenusByNavBarGroup(navBarGroupDistManut);
            tabControlDistCalc.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            chkNotCreateOrder.Visible = false;
        }

        /// <summary>
        /// Both nav bar groups share the search, clean-filter, filter and Open handlers, so those
        /// items act the same in either group. navBarItemDistProcessCalculated is routed to
        /// NavBarItemDistManutCleared_LinkClicked, which filters on the Calculated status.
        /// </summary>
        private void SignEvents()
        {
            _lnkButtonHelper.SetContract(lnkContract, txtContractId);
            lnkUnderrtaking.Click += lnkUndertaking_Click;
            navBarItemDistManutSearch.LinkClicked += NavBarItemSearch_LinkClicked;
            navBarItemDistProcessSearch.LinkClicked += NavBarItemSearch_LinkClicked;
            navBarItemDistManutCleanFilter.LinkClicked += NavBarItemCleanFilter_LinkClicked;
            navBarItemDistProcessCleanFilter.LinkClicked += NavBarItemCleanFilter_LinkClicked;
            navBarItemDistManutFilter.LinkClicked += NavBarItemFilter_LinkClicked;
            navBarItemDistProcessFilter.LinkClicked += NavBarItemFilter_LinkClicked;
            navBarItemDistManutOpen.LinkClicked += NavBarItemDistManutOpen_LinkClicked;
            navBarItemDistManutNew.LinkClicked += NavBarItemDistManutNew_LinkClicked;
            navBarItemDistManutEdit.LinkClicked += NavBarItemDistManutEdi_LinkClicked;
            navBarItemDistManutCancel.LinkClicked += NavBarItemDistManutCancel_LinkClicked;
            navBarItemDistManutRemove.LinkClicked += NavBarItemDistManutRemove_LinkClicked;
            navBarItemDistProcessOpen.LinkClicked += NavBarItemDistManutOpen_LinkClicked;
            navBarItemDistProcessReleased.LinkClicked += NavBarItemDistManutReleased_LinkClicked;
            navBarItemDistProcessCalculated.LinkClicked += NavBarItemDistManutCleared_LinkClicked;
            navBarItemDistProcessDistributed.LinkClicked += NavBarItemDistManutDistributed_LinkClicked;
            navBarItemDistProcessRelease.LinkClicked += navBarItemDistProcessRelease_LinkClicked;
            navBarItemDistProcessCalculate.LinkClicked += navBarItemDistProcessCalculate_LinkClicked;
            navBarItemDistProcessDistribution.LinkClicked += navBarItemDistProcessDistribution_LinkClicked;
            navBarItemDistProcessAccounting.LinkClicked += navBarItemDistProcessAccounting_LinkClicked;
            tabControlDistCalc.SelectedPageChanged += TabControlBillingCalc_SelectedPageChanged;
            navBarControlDistCalc.ActiveGroupChanged += NavBarControlBillCalc_ActiveGroupChanged;
            navBarControlDistCalc.MouseUp += NavBarControlBillCalc_MouseUp;
        }

        /// <summary>
        /// Removes the selected calculations: permission check, selection check, confirmation,
        /// background removal with progress, grid refresh, then either the service's message as an
        /// error or a success message.
        /// </summary>
        private void NavBarItemDistManutRemove_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Permission.HasPermission(ContractOne.UI.Security.DistributionInvestorCalculationDelete, PermissionType.Changing);

                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                List<DistributionCalculation> distributionCalculates = GetDistributionCalculationsSelected();

                // Emptiness is checked before the confirmation, so no question is asked when
                // nothing is selected; the thrown exception lands in the catch below and is shown
                // as an error.
                if (!distributionCalculates.Any())
                {
                    throw new System.Exception(i18n("Nenhum registro selecionado para remoção."));
                }

                // Returning here still runs the finally block, so the wait cursor set above is
                // reset.
                if (!this.ConfirmQuertion(i18n("Deseja remover as apurações selecionadas?")))
                    return;

                BackgroundWorker worker = new BackgroundWorker();
                // The progress dialog receives the worker. Its ShowDialog below blocks the UI
                // thread while DoWork runs on a thread-pool thread.
                FormProgressBar formProgress = new FormProgressBar(worker, 1.To<int>());
                worker.WorkerReportsProgress = true;
                worker.WorkerSupportsCancellation = true;
                // Captured by the DoWork lambda, written on the worker thread and read here only
                // after ShowDialog returns.
                Exception excessao = null;
                string message = string.Empty;

                // Exceptions are caught inside DoWork and stored, so they can be rethrown below on
                // the UI thread and reach this method's catch.
                worker.DoWork += (workSender, workEvent) =>
                {
                    try
                    {
                        message = _distributionCalculationService.RemoveDistributionCalculations(distributionCalculates,
                            (total, progresso, mensagem) =>
                            {
                                // Passes each progress report from the service, with its total and
                                // text, to the worker so the dialog can show it.
                                worker.StepProgress(progresso, total, mensagem);
                            });
                    }
                    catch (Exception ex)
                    {
                        excessao = ex;
                    }
                };
                worker.RunWorkerAsync();

                formProgress.ShowDialog(this);
                formProgress.Dispose();
                if (excessao != null)
                    throw excessao;

                // The grid is refreshed before the service message is turned into an error, so
                // rows already removed drop out of the list even when the service reports a
                // problem.
                FillGrid();

                // A non-empty message from the service counts as a failure. It is thrown, shown by
                // ShowMessageError, and the success message is skipped.
                if (!string.IsNullOrEmpty(message))
                {
                    throw new System.Exception(message);
                }

                ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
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
        /// Returns the rows selected in viewDistribCalc as DistributionCalculation objects. Remove
        /// and Cancel both treat an empty list as an error before asking for confirmation.
        /// </summary>
        private List<DistributionCalculation> GetDistributionCalculationsSelected()
        {
            return viewDistribCalc.GetRowsSelected<DistributionCalculation>();
        }

        /// <summary>
        /// Cancels the selected calculations by the same steps as the remove handler, differing
        /// only in the permission, the texts and the service call. A message returned by the
        /// service is likewise thrown only after the grid has been refreshed.
        /// </summary>
        private void NavBarItemDistManutCancel_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Permission.HasPermission(ContractOne.UI.Security.DistributionInvestorCalculationCancel, PermissionType.Changing);

                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                List<DistributionCalculation> distributionCalculates = GetDistributionCalculationsSelected();

                if (!distributionCalculates.Any())
                {
                    throw new System.Exception(i18n("Nenhum registro selecionado para ser cancelado."));
                }

                if (!this.ConfirmQuertion(i18n("Deseja cancelar as apurações selecionadas?")))
                    return;

                BackgroundWorker worker = new BackgroundWorker();
                FormProgressBar formProgress = new FormProgressBar(worker, 1.To<int>());
                worker.WorkerReportsProgress = true;
                worker.WorkerSupportsCancellation = true;
                Exception excessao = null;
                string message = string.Empty;

                worker.DoWork += (workSender, workEvent) =>
                {
                    try
                    {
                        message = _distributionCalculationService.CancelDistributionCalculations(distributionCalculates,
                            (total, progresso, mensagem) =>
                            {
                                worker.StepProgress(progresso, total, mensagem);
                            });
                    }
                    catch (Exception ex)
                    {
                        excessao = ex;
                    }
                };
                worker.RunWorkerAsync();

                formProgress.ShowDialog(this);
                formProgress.Dispose();
                if (excessao != null)
                    throw excessao;

                FillGrid();

                if (!string.IsNullOrEmpty(message))
                {
                    throw new System.Exception(message);
                }

                ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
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
        /// Edits only the focused row, not the selection, so one calculation is opened at a time in
        /// DistributionCalculationForm.
        /// </summary>
        private void NavBarItemDistManutEdi_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Permission.HasPermission(ContractOne.UI.Security.DistributionInvestorCalculationEdit, PermissionType.Changing);

                var distributionCalculation = viewDistribCalc.GetRow(viewDistribCalc.FocusedRowHandle)
                    as DistributionCalculation;

                // When no data row is focused, or the row is not a DistributionCalculation, the as
                // cast yields null and editing stops here with an error message.
                if (distributionCalculation == null)
                    throw new Exception(i18n("Nenhuma linha selecionada para edição."));

                var distributionCalculationForm = new DistributionCalculationForm(distributionCalculation);

                // The wait cursor is set only after the dialog closes with OK, so it is not shown
                // while the user edits. Any other result returns through finally.
                if (distributionCalculationForm.ShowDialog(this) != DialogResult.OK)
                    return;

                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                // GetByKey and FillDistributionCalculationsRelease are called on the same instance
                // the grid already holds. So the view is redrawn with RefreshData instead of a new
                // FillGrid query, and the release grid is refilled from that instance.
                distributionCalculation.GetByKey();
                distributionCalculation.FillDistributionCalculationsRelease();

                viewDistribCalc.RefreshData();

                FillGridDistRelease(distributionCalculation);

                ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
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
        /// Creates calculations from the parameters entered in DistributionCalculationParamForm.
        /// Any dialog result other than OK leaves without touching the grid.
        /// </summary>
        private void NavBarItemDistManutNew_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Permission.HasPermission(ContractOne.UI.Security.DistributionInvestorCalculationAdd, PermissionType.Changing);

                var distributionCalculationParamForm = new DistributionCalculationParamForm();

                if (distributionCalculationParamForm.ShowDialog(this) != DialogResult.OK)
                    return;

                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                // Read on the UI thread before the worker starts. The DoWork lambda captures this
                // local rather than reading the dialog itself.
                var parameters = distributionCalculationParamForm.DistributionCalculationParam;

                BackgroundWorker worker = new BackgroundWorker();
                FormProgressBar formProgress = new FormProgressBar(worker, 1.To<int>());
                worker.WorkerReportsProgress = true;
                worker.WorkerSupportsCancellation = true;
                Exception excessao = null;

                worker.DoWork += (workSender, workEvent) =>
                {
                    try
                    {
                        // The call's return value is not kept; only an exception is carried back
                        // to the UI thread.
                        _distributionCalculationService.CreateDistributionCalculations(parameters,
                            (total, progresso, mensagem) =>
                            {
                                worker.StepProgress(progresso, total, mensagem);
                            });
                    }
                    catch (Exception ex)
                    {
                        excessao = ex;
                    }
                };

                worker.RunWorkerAsync();

                formProgress.ShowDialog(this);
                formProgress.Dispose();
                if (excessao != null)
                    throw excessao;

                // The current filters are kept, but both date bounds are replaced. They come from
                // LastDayOfMonth of the parameter reference date, the start from FirstHour and the
                // end from LastHour. For a reference date in mid-March both bounds fall on 31
                // March, so the list shows that month end whatever dates the filter panel holds.
                var filters = GetFilters();
                filters.RefDateStart = parameters.ReferenceDate.LastDayOfMonth().FirstHour();
                filters.RefDateEnd = parameters.ReferenceDate.LastDayOfMonth().LastHour();

                FillGrid(filters);

                ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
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
        /// Keeps the rest of the current filters and overrides only Status with the Distributed
        /// enum value converted to int.
        /// </summary>
        private void NavBarItemDistManutDistributed_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                var distributionCalculationFilters = GetFilters();
                distributionCalculationFilters.Status = (ContractOne.DI.DistributionInvestors.DistributionsCalculation.DistributionCalculationStatusEnum.Distributed).To<int>();

                FillGrid(distributionCalculationFilters);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Same pattern as the other status handlers, with the Calculated status. It is wired to
        /// navBarItemDistProcessCalculated.
        /// </summary>
        private void NavBarItemDistManutCleared_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                var distributionCalculationFilters = GetFilters();
                distributionCalculationFilters.Status = (ContractOne.DI.DistributionInvestors.DistributionsCalculation.DistributionCalculationStatusEnum.Calculated).To<int>();

                FillGrid(distributionCalculationFilters);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Same pattern as the other status handlers, with the Released status; wired to
        /// navBarItemDistProcessReleased.
        /// </summary>
        private void NavBarItemDistManutReleased_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                var distributionCalculationFilters = GetFilters();
                distributionCalculationFilters.Status = (ContractOne.DI.DistributionInvestors.DistributionsCalculation.DistributionCalculationStatusEnum.Released).To<int>();

                FillGrid(distributionCalculationFilters);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Same pattern as the other status handlers, with the Open status. It is shared by the
        /// Open items of both groups.
        /// </summary>
        private void NavBarItemDistManutOpen_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                var distributionCalculationFilters = GetFilters();
                distributionCalculationFilters.Status = (ContractOne.DI.DistributionInvestors.DistributionsCalculation.DistributionCalculationStatusEnum.Open).To<int>();

                FillGrid(distributionCalculationFilters);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Rebuilds the context menus for whichever group becomes active, so the menu always
        /// matches the visible group.
        /// </summary>
        private void NavBarControlBillCalc_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
        {
            try
            {
                CreateContextMenusByNavBarGroup(e.Group);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void TabControlBillingCalc_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Holds the arguments of the last mouse-up on navBarControlDistCalc; it is set in
        /// NavBarControlBillCalc_MouseUp.
        /// </summary>
        private MouseEventArgs CurrentMouseEventArgs { get; set; }

        /// <summary>
        /// Requeries with the current filters. Shared by the Search items of both groups.
        /// </summary>
        private void NavBarItemSearch_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                FillGrid();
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
        /// With no filters given, it falls back to GetFilters. Status handlers and the create
        /// handler pass an adjusted copy instead, and search, remove and cancel pass nothing.
        /// </summary>
        private void FillGrid(IDistributionCalculationFilters? filters = null)
        {
            filters = filters ?? GetFilters();
            var distributionCalculations = _distributionCalculationService.GetDistributionCalculationsBy(filters);

            // The unit and beneficiary grids are emptied so they do not keep showing rows from a
            // calculation that may no longer be listed.
            viewDistReleaseBeneficiary.GridControl.DataSource = new List<DistributionCalculationBeneficiary>();
            viewDistReleaseUnit.GridControl.DataSource = new List<DistributionCalculationUnit>();
            // Bound to an empty list first, so the old rows are dropped before the query results
            // are bound.
            viewDistribCalc.GridControl.DataSource = new List<DistributionCalculation>();
            viewDistribCalc.GridControl.DataSource = distributionCalculations;
            // Column widths are fitted after binding, so they follow the newly loaded data.
            viewDistribCalc.BestFitColumns();
        }

        /// <summary>
        /// Shared by the Filter items of both groups; any error from
        /// SetSplitContainerFilterAllowCollap is shown rather than thrown.
        /// </summary>
        private void NavBarItemFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                SetSplitContainerFilterAllowCollap();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Shared by the clean-filter items of both groups; an error from CleanFilters is shown in
        /// a message instead of propagating.
        /// </summary>
        private void NavBarItemCleanFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CleanFilters();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void NavBarControlBillCalc_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.CurrentMouseEventArgs = e;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Formats the calculation grid, then the unit grid, then the beneficiary grid, each with
        /// the same DBContractOne instance.
        /// </summary>
        private void FormatGrids(DBContractOne db)
        {
            FormatGridDistributionCalculation(db);
            FormatGridDistributionCalculationUnit(db);
            FormatGridDistributionCalculationBeneficiary(db);
        }
    }
}
