/*
 * Shows condominium measurements as a grouped distribution grid and as a chain of linked detail
 * grids. Users narrow the list by status through nav bar links. The parameterless constructor
 * builds the two query objects, then sets up every grid and control, then sets texts, and wires
 * events last. Each status link takes the current filter from GetFilters, overrides only its
 * status and reloads the distribution grid. Focusing a row in the measurement detail grid reloads
 * the line grid, and focusing a line reloads the undertaking grid. Most of the code below sets up
 * the distribution grid: lookup captions, visible and read-only columns, number formats and three
 * nested group levels.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries;
using ContractOne.DI.Contracts.Billings.Services.CondominiumMeasurements.Queries;
using ContractOne.DI.Factory;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System.Dynamic;
using System.Runtime.Versioning;
using static ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.CondominiumMeasurementStatus;
using static ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels.CondominiumMsrViewModelFilter;
using static ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels.CondominiumMsrViewModelFilter.FieldsName;
using Cursors = System.Windows.Forms.Cursors;

namespace ContractOne.UI.Billings
{
    public partial class CondominiumMeasurementForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Assigned only in the parameterless constructor, which the id overload chains to, so both
        /// query fields are set before any event handler is subscribed.
        /// </summary>
        private readonly ICondominiumMeasurementQuery _condMsrQuery;
        private readonly ICondominiumMeasurementDetailQuery _condMsrDetailQuery;

        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.SpliContainer spliContainer3;
        private Obberel.UI.SpliContainer spliContainer2;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.StaticText lbDateAdd;
        private Obberel.UI.EditDateTime txtStartDate;
        private Obberel.UI.EditDateTime txtEndDate;
        private Obberel.UI.StaticText lblEndDate;
        private Obberel.UI.StaticText staticText3;
        /// <summary>
        /// Public, unlike most controls here, so code outside the form can read or set the
        /// classification id, as it can several other filter boxes below.
        /// </summary>
        public Obberel.UI.EditText txtClassificationId;
        public Obberel.UI.EditTextButton txtClassificationDesc;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.EditTextButton txtCompanyName;
        private Obberel.UI.StaticText staticText2;
        public Obberel.UI.EditText txtProductUnit;
        private Obberel.UI.StaticText staticText1;
        public Obberel.UI.EditText txtUndertaking;
        public Obberel.UI.EditTextButton txtProductUnitName;
        public Obberel.UI.EditTextButton txtUndertakingName;
        private Obberel.UI.LinkedButton lnkContract;
        public Obberel.UI.EditText txtContractId;
        private Obberel.UI.StaticText staticText15;
        public Obberel.UI.EditTextButton txtBtnContract;
        private Obberel.UI.LinkedButton lnkCardCode;
        private Obberel.UI.StaticText lblOwner;
        private Obberel.UI.EditText txtCardCode;
        private Obberel.UI.EditTextButton txtBtnCardCode;
        /// <summary>
        /// Internal rather than private, so other code in the same assembly can reach the nav bar
        /// that holds the status, filter and view links.
        /// </summary>
        internal DevExpress.XtraNavBar.NavBarControl navBarUndertaking;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupCondMeasurement;
        private DevExpress.XtraNavBar.NavBarItem navBarItem4;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem2;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAll;
        private DevExpress.XtraNavBar.NavBarItem navBarItemPartialAllowedProvisioned;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAllowed;
        private DevExpress.XtraNavBar.NavBarItem navBarItemProvisioned;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCanceled;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCleanFilters;
        private DevExpress.XtraNavBar.NavBarItem navBarItemExpandAll;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCollapseAll;
        private Obberel.UI.TabControl tabControlCondDist;
        private DevExpress.XtraTab.XtraTabPage tabPageDetail;
        private Obberel.UI.SpliContainer spliContainer4;
        private Obberel.UI.SpliContainer spliContainer5;
        private Obberel.UI.DataGrid gridCondMsrDetail;
        private GridView viewCondMsrDetail;
        private Obberel.UI.DataGrid gridCondMsrLineDetail;
        private GridView viewCondMsrLineDetail;
        private Obberel.UI.DataGrid gridCondMsrUndkDetail;
        private GridView viewCondMsrUndkDetail;
        private DevExpress.XtraTab.XtraTabPage tabPageFull;
        private Obberel.UI.DataGrid gridDist;
        private GridView viewDist;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem3;
        private DevExpress.XtraNavBar.NavBarItem navBarItemChangeTabPage;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because every formatting call below works on controls
        /// it creates. SetEvents runs last, so no focus-change or link handler can fire while the
        /// grids are still being formatted.
        /// </summary>
        public CondominiumMeasurementForm()
        {
            InitializeComponent();
            _condMsrQuery = new CondominiumMeasurementQuery();
            _condMsrDetailQuery = new CondominiumMeasurementDetailQuery();


            // The company database name and the DBContractOne instance are created once and
            // shared. The db feeds the ContractOne lookups, and companyDb feeds the project and
            // payment method lookups read through the Obberel B1 types.
            string companyDb = Program.GetCompanyDb();
            DBContractOne db = new DBContractOne();
            LinkedButtonHelper buttonHelper = new LinkedButtonHelper();


            // Each grid gets its own formatter. Only the first two also take the linked-button
            // helper, and FormatControls reuses the same helper for the filter controls.
            FormatGridCondMsrViewModel(db, companyDb, buttonHelper);
            FormatGridCondMsr(db, companyDb, buttonHelper);
            FormatGridCondMsrLine(db, companyDb);
            FormatGridCondMsrUndertakingDetail(db, companyDb);

            FormatControls(companyDb, buttonHelper);
            SetAllText();
            SetEvents();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so formatting and event wiring are complete
        /// before the filter is built. Only CondominiumMeasurementId is set; every other filter
        /// member keeps whatever value a new CondominiumMsrViewModelFilter starts with.
        /// </summary>
        public CondominiumMeasurementForm(int condominiumMeasurementId) : this()
        {
            CondominiumMsrViewModelFilter filter = new CondominiumMsrViewModelFilter();
            filter.CondominiumMeasurementId = condominiumMeasurementId;
            FillGridCondMsrViewModel(filter);
        }

        /// <summary>
        /// Must run only once: C# events add a handler on each subscription, so a second call would
        /// make every click and focus change run its fill twice.
        /// </summary>
        private void SetEvents()
        {
            this.navBarItemAll.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemAll_LinkClicked);
            this.navBarItemPartialAllowedProvisioned.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemPartialAllowedProvisioned_LinkClicked);
            this.navBarItemAllowed.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemAllowed_LinkClicked);
            this.navBarItemProvisioned.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemProvisioned_LinkClicked);
            this.navBarItemCanceled.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemCanceled_LinkClicked);
            this.navBarItemExpandAll.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemExpandAll_LinkClicked);
            this.navBarItemCollapseAll.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemCollapseAll_LinkClicked);
            this.navBarItemCleanFilters.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemCleanFilters_LinkClicked);
            this.navBarItemChangeTabPage.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarItemChangeTabPage_LinkClicked);
            this.viewCondMsrDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.ViewCondMsrDetail_FocusedRowChanged);
            this.viewCondMsrLineDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.ViewCondMsrLineDetail_FocusedRowChanged);
        }

        /// <summary>
        /// All five status handlers share one pattern: show the wait cursor, read the filters
        /// currently on screen, replace only the status, and refill. The finally block restores the
        /// default cursor even when the query throws and the error is shown instead.
        /// </summary>
        private void NavBarItemAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                var filter = GetFilters();
                filter.CondMsrStatusEnum = CondominiumMeasurementStatusEnum.All;
                FillGridCondMsrViewModel(filter);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally { this.Cursor = Cursors.Default; }
        }

        /// <summary>
        /// Same flow as the All link, but it keeps only measurements in the
        /// PartialAllowedProvisioned status; the other filter values are still taken from the
        /// screen.
        /// </summary>
        private void NavBarItemPartialAllowedProvisioned_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                var filter = GetFilters();
                filter.CondMsrStatusEnum = CondominiumMeasurementStatusEnum.PartialAllowedProvisioned;
                FillGridCondMsrViewModel(filter);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally { this.Cursor = Cursors.Default; }
        }

        /// <summary>
        /// Same flow, restricted to the Allowed status.
        /// </summary>
        private void NavBarItemAllowed_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                var filter = GetFilters();
                filter.CondMsrStatusEnum = CondominiumMeasurementStatusEnum.Allowed;
                FillGridCondMsrViewModel(filter);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally { this.Cursor = Cursors.Default; }
        }

        /// <summary>
        /// Same flow, restricted to the Provisioned status.
        /// </summary>
        private void NavBarItemProvisioned_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                var filter = GetFilters();
                filter.CondMsrStatusEnum = CondominiumMeasurementStatusEnum.Provisioned;
                FillGridCondMsrViewModel(filter);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally { this.Cursor = Cursors.Default; }
        }

        /// <summary>
        /// Same flow, restricted to the Canceled status.
        /// </summary>
        private void NavBarItemCanceled_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                var filter = GetFilters();
                filter.CondMsrStatusEnum = CondominiumMeasurementStatusEnum.Canceled;
                FillGridCondMsrViewModel(filter);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally { this.Cursor = Cursors.Default; }
        }

        /// <summary>
        /// Only clears the filter inputs. It changes no cursor and reloads no grid, so rows already
        /// shown stay until a status link is clicked.
        /// </summary>
        private void NavBarItemCleanFilters_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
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

        /// <summary>
        /// Toggles between the two pages. If the full distribution page is showing, the detail page
        /// is selected; on any other page, including the detail page, the full page is selected.
        /// </summary>
        private void NavBarItemChangeTabPage_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                tabControlCondDist.SelectedTabPage = IsTabPageFull() ? tabPageDetail : tabPageFull;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Expands the three grids that use grouping. The line detail grid is left out, so its
        /// layout does not change.
        /// </summary>
        private void NavBarItemExpandAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                viewDist.ExpandAllGroups();
                viewCondMsrDetail.ExpandAllGroups();
                viewCondMsrUndkDetail.ExpandAllGroups();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Collapses the same three views that Expand All opens, leaving the line detail grid as it
        /// is.
        /// </summary>
        private void NavBarItemCollapseAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                viewDist.CollapseAllGroups();
                viewCondMsrDetail.CollapseAllGroups();
                viewCondMsrUndkDetail.CollapseAllGroups();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// First link of the master-detail chain: each change of the focused measurement row
        /// reloads the line grid. The cursor is set through CursorHelper rather than this.Cursor,
        /// as the nav handlers do.
        /// </summary>
        private void ViewCondMsrDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                FillGridCondMsrLine();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally { CursorHelper.SetCursor(this, Cursors.Default); }
        }

        /// <summary>
        /// Second link of the chain: a change of the focused line reloads the undertaking detail
        /// grid. A new fill of the line grid can move its focus and so start this handler as well.
        /// </summary>
        private void ViewCondMsrLineDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                FillGridCondMsrUndertakingDetail();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally { CursorHelper.SetCursor(this, Cursors.Default); }
        }

        /// <summary>
        /// SetFormatGrid runs before the column setup that follows, because every later step looks
        /// columns up by field name on viewDist. An indexer lookup for a missing name yields no
        /// column, so grouping a field that does not exist would fail.
        /// </summary>
        private void FormatGridCondMsrViewModel(DBContractOne db, string companyDb, LinkedButtonHelper buttonHelper)
        {
            SetFormatGrid(db, companyDb);
            SetColumnsVisible();
            SetColumnsReadOnly();
            FormatNumericColumns();
            FormatDisplayColumns();
            SetLinkedButtons(buttonHelper);

            // Grouping order sets the nesting: measurement id on the outside, then measurement
            // line, then undertaking code. For example, one measurement with two lines shows two
            // line groups, each split by undertaking.
            viewDist.Columns[CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementId].Group();
            viewDist.Columns[CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementLineId].Group();
            viewDist.Columns[CondominiumMeasurementViewModel.FieldsName.UndertakingCode].Group();

            // The localized menu and best-fit widths come last, so column widths are measured
            // after visibility, number formats and grouping are in place.
            viewDist.CreateMenuLocalized();
            viewDist.BestFitColumns();
        }

        private void SetFormatGrid(DBContractOne db, string companyDb)
        {
            // Each parameter pairs a view-model column name with values read from the given type's
            // ID and Description fields; all eight are passed together to FormatGrid below. The
            // first six come from the ContractOne db.
            KeyValuePair<string, Dictionary<object, string>> condMsrStatusDesc =
              GridViewExtensionAdapter.CreateFormatGridParam<CondominiumMeasurementStatus>(db,
              CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementStatus,
              CondominiumMeasurementStatus.FieldsName.ID, CondominiumMeasurementStatus.FieldsName.Description);

            KeyValuePair<string, Dictionary<object, string>> ownerStatus =
              GridViewExtensionAdapter.CreateFormatGridParam<CondominiumMeasurementOwnerStatus>(db,
              CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOwnerStatus,
              CondominiumMeasurementOwnerStatus.FieldsName.ID, CondominiumMeasurementOwnerStatus.FieldsName.Description);

            // The order status and invoice status columns both read their captions from the same
            // CondominiumMeasurementDocStatus type, each under its own view-model column.
            KeyValuePair<string, Dictionary<object, string>> orderDocStatus =
              GridViewExtensionAdapter.CreateFormatGridParam<CondominiumMeasurementDocStatus>(db,
              CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOrderDocStatus,
              CondominiumMeasurementDocStatus.FieldsName.ID, CondominiumMeasurementDocStatus.FieldsName.Description);

            KeyValuePair<string, Dictionary<object, string>> invoiceDocStatus =
              GridViewExtensionAdapter.CreateFormatGridParam<CondominiumMeasurementDocStatus>(db,
              CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementInvoiceDocStatus,
              CondominiumMeasurementDocStatus.FieldsName.ID, CondominiumMeasurementDocStatus.FieldsName.Description);

            KeyValuePair<string, Dictionary<object, string>> classificationProvisionType =
              GridViewExtensionAdapter.CreateFormatGridParam<ContractOne.DI.Contracts.ClassificationProvisionType>(db,
              CondominiumMeasurementViewModel.FieldsName.ClassificationProvisionType,
              ContractOne.DI.Contracts.ClassificationProvisionType.FieldsName.ID, ContractOne.DI.Contracts.ClassificationProvisionType.FieldsName.Description);

            KeyValuePair<string, Dictionary<object, string>> condIndexType =
              GridViewExtensionAdapter.CreateFormatGridParam<ContractOne.DI.Contracts.CondominiumIndexType>(db,
              CondominiumMeasurementViewModel.FieldsName.CondominiumIndexTypeId,
              ContractOne.DI.Contracts.CondominiumIndexType.FieldsName.ID, ContractOne.DI.Contracts.CondominiumIndexType.FieldsName.Description);

            // The project code and payment method captions are read through the Obberel
            // GridViewExtension with companyDb instead of the ContractOne db. They use the
            // PrjCode/PrjName and PayMethCod/Descript field pairs instead of ID/Description.
            KeyValuePair<string, Dictionary<object, string>> prjCode =
              Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Projects.ProjectCode>(companyDb,
              CondominiumMeasurementViewModel.FieldsName.ContractProjectId,
              Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode, Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName);

            KeyValuePair<string, Dictionary<object, string>> paymentMethod =
               Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.PaymentMethods.PaymentMethod>(companyDb,
               CondominiumMeasurementViewModel.FieldsName.ContractPaymentMethod,
               Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod, Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript);

            // FormatGrid receives all eight lookup parameters in a single call; any lookup left
            // out of this list is never applied to its column.
            viewDist.FormatGrid<CondominiumMeasurementViewModel>(db,
            condMsrStatusDesc, ownerStatus, orderDocStatus, invoiceDocStatus, classificationProvisionType, condIndexType, prjCode, paymentMethod);
        }

        //Forma grid
        private void SetColumnsVisible()
        {
            // Lists, by FieldsName constant, the columns given to SetVisbleOnly. Adding a field to
            // the view model does nothing to this list; its constant must be added here as well.
            List<string> lstColumnsVisible = new List<string>()
            {
               CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementStatus,
               CondominiumMeasurementViewModel.FieldsName.ItemCode,
               CondominiumMeasurementViewModel.FieldsName.ItemName,
               CondominiumMeasurementViewModel.FieldsName.MeasurementValue,
               CondominiumMeasurementViewModel.FieldsName.CondominiumIndexTypeId,
               CondominiumMeasurementViewModel.FieldsName.UndertakingCode,
               CondominiumMeasurementViewModel.FieldsName.UndertakingName,
               CondominiumMeasurementViewModel.FieldsName.DistributionPrct,
               CondominiumMeasurementViewModel.FieldsName.DistributionValue,
               CondominiumMeasurementViewModel.FieldsName.ProductCode,
               CondominiumMeasurementViewModel.FieldsName.ProductName,
               CondominiumMeasurementViewModel.FieldsName.ProductTypeDesc,
               CondominiumMeasurementViewModel.FieldsName.CalculationIndex,
               CondominiumMeasurementViewModel.FieldsName.TransferValue,
               CondominiumMeasurementViewModel.FieldsName.OwnerCardCode,
               CondominiumMeasurementViewModel.FieldsName.OwnerCardName,
               CondominiumMeasurementViewModel.FieldsName.PercentageParticipation,
               CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOwnerDocTotal,
               CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOwnerStatus,
               CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOrderDocEntry,
               CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementInvoiceDocEntry,
               CondominiumMeasurementViewModel.FieldsName.ContractId,
               CondominiumMeasurementViewModel.FieldsName.ClassificationProvisionType,
               CondominiumMeasurementViewModel.FieldsName.MeasurementId,
               CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementDocTotal,
               CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementInvoiceDocStatus,
               CondominiumMeasurementViewModel.FieldsName.DateAdd,
               CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementDueDate,
               CondominiumMeasurementViewModel.FieldsName.BusinessPlaceId,
               CondominiumMeasurementViewModel.FieldsName.BusinessPlaceName,
             };

            // Called after FormatGrid in FormatGridCondMsrViewModel, so the columns named in the
            // list already exist when their visibility is set.
            viewDist.SetVisbleOnly(lstColumnsVisible);
        }

        private void SetColumnsReadOnly()
        {
            // Marks the contract, measurement, order and invoice document keys and the owner card
            // code as read-only, passing true to SetReadOnlyColumns.
            List<string> lstColumnsReadOnly = new List<string>()
            {
               CondominiumMeasurementViewModel.FieldsName.ContractId,
               CondominiumMeasurementViewModel.FieldsName.MeasurementId,
               CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOrderDocEntry,
               CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementInvoiceDocEntry ,
               CondominiumMeasurementViewModel.FieldsName.OwnerCardCode,
            };

            viewDist.SetReadOnlyColumns(lstColumnsReadOnly, true);
        }

        private void FormatNumericColumns()
        {
            // Amount, value and index columns use the .NET "n6" format, which adds group
            // separators and six decimals. For example, 1234.5 displays as 1,234.500000, with
            // separators that depend on the current culture.
            List<string> lstQuantityColumns = new List<string>
            {
                CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementDocTotal,
                CondominiumMeasurementViewModel.FieldsName.MeasurementValue,
                CondominiumMeasurementViewModel.FieldsName.DistributionValue,
                CondominiumMeasurementViewModel.FieldsName.CalculationIndex,
                CondominiumMeasurementViewModel.FieldsName.TransferValue,
                CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOwnerDocTotal,
                CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementInvoiceDocTotal,
            };

            // Percentage columns use "n2", a plain number with two decimals, not the "p" percent
            // format. A stored 12.3456 therefore displays as 12.35 without being multiplied by 100
            // or given a percent sign.
            List<string> lstPrctColumns = new List<string>()
            {
               CondominiumMeasurementViewModel.FieldsName.DistributionPrct,
               CondominiumMeasurementViewModel.FieldsName.PercentageParticipation,
            };

            // Each list is formatted in a separate call, so a column placed in both lists would
            // end up with the format of the later "n2" call.
            viewDist.FormatNumericColumn("n6", lstQuantityColumns);
            viewDist.FormatNumericColumn("n2", lstPrctColumns);
        }
    }
}
