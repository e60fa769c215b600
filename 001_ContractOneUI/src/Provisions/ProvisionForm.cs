/*
 * Runs a DevExpress provisioning screen with three grids: installments, approved measurements and
 * provisioned measurements. The grids sit on tab pages that a side navigation bar switches,
 * because the tab headers are hidden. The constructor resolves services from AppContractOneKernel,
 * then formats grids and filter controls, wires handlers and applies localized text, in that
 * order. Navigation-bar links run the actions (allowing installment provisions, provisioning or
 * cancelling measurements, searching, toggling and clearing filters). Each handler turns any
 * exception into an error message and, for most of them, puts the cursor back to default. Edits to
 * an installment's document total are confirmed with the user and then passed to the installment
 * service.
 */
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.Domain;
using ContractOne.Domain.Provisions.InstallmentProvisions;
using ContractOne.Domain.Provisions.InstallmentProvisions.Releases;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Provisions;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.DI.Settings.Services;
using ContractOne.UI.Contracts;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Columns;
using System;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.UI;
using Obberel.Framework;
using Obberel.UI.Helpers.Extentions;
using ContractOne.DI.Contracts.Billings.Exceptions;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Provisions;

public partial class ProvisionForm : Obberel.UI.Form, IFormLanguage
{
    /// <summary>
    /// These five services are assigned only in the constructor, each resolved from
    /// AppContractOneKernel with the form itself passed to Resolve.
    /// </summary>
    private readonly IDataBaseHelperRepository _dataBaseHelperRepository;
    private readonly ISettingService _settingService;
    private readonly IInstallmentProvisionQueryService _installmentProvisionQueryService;
    private readonly IInstallmentProvisionReleaseService _installmentProvisionReleaseService;
    private readonly IMeasurementProvisionService _measurementProvisionService;

    /// <summary>
    /// Must exist before FormatControls runs, because SetGridInstallmentLinkedButton uses it while
    /// the installment grid is formatted; the constructor creates it just before that call.
    /// </summary>
    private LinkedButtonHelper _lnkButtonHelper;
    private IProvisionParam _provisionParam;

    /// <summary>
    /// Used by viewInstallment_CellValueChanged to push a changed document total into the stored
    /// installments.
    /// </summary>
    private IInstallmentService _installmentService;

    public EditText txtPaymentMethodCode;
    public EditTextButton txtBtnPaymentMethod;
    public EditText txtContractId;
    public EditTextButton txtBtnContract;
    internal NavBarControl navBarControlProvision;

    /// <summary>
    /// Keeps the arguments of the last mouse-up on the navigation bar, written by
    /// NavBarControlProvision_MouseUp.
    /// </summary>
    MouseEventArgs CurrentMouseEventArgs { get; set; }

    private System.ComponentModel.IContainer components = null;

    public ProvisionForm()
    {
        // Runs first so the designer controls exist before FormatControls and SetEvents touch
        // them.
        InitializeComponent();
        // The company database name feeds both the grid extension helper and the lookups built in
        // FormatControls(string).
        var companyDb = Program.GetCompanyDb();
        // This DBContractOne instance is handed only to grid formatting and is not kept in a
        // field.
        var dbContractOne = new DI.Factory.DBContractOne();
        var gridViewExtensions = new GridViewExtensionsHelper(companyDb);
        _dataBaseHelperRepository = AppContractOneKernel.Resolve<IDataBaseHelperRepository>(this);
        _settingService = AppContractOneKernel.Resolve<ISettingService>(this);
        _installmentProvisionQueryService = AppContractOneKernel.Resolve<IInstallmentProvisionQueryService>(this);
        _installmentProvisionReleaseService = AppContractOneKernel.Resolve<IInstallmentProvisionReleaseService>(this);
        _measurementProvisionService = AppContractOneKernel.Resolve<IMeasurementProvisionService>(this);
        _installmentService = AppContractOneKernel.Resolve<IInstallmentService>(this);
        _lnkButtonHelper = new LinkedButtonHelper();

        // Handlers are attached only afterwards in SetEvents, so control changes made while
        // formatting, such as SetControlsByTabPage or EnableDatesForMarketingDoc, do not trigger
        // them.
        FormatControls(dbContractOne, companyDb, gridViewExtensions);
        SetEvents();
        SetAllText();
    }

    private void SetEvents()
    {
        SetEventsFromService(_measurementProvisionService);
        // Links the contract label to the contract id text box so the label can open the contract
        // typed there.
        _lnkButtonHelper.SetContract(lnkContract, txtContractId);

        tabControlProvision.SelectedPageChanged += TabControlProvision_SelectedPageChanged;
        navBarControlProvision.ActiveGroupChanged += NavBarControlProvision_ActiveGroupChanged;
        // All three grid views share one selection handler, which refreshes the selection text
        // through SetTxtSelected.
        viewInstallment.SelectionChanged += View_SelectionChanged;
        viewMsrApproved.SelectionChanged += View_SelectionChanged;
        viewMsrProvisioned.SelectionChanged += View_SelectionChanged;
        navBarItemAllowInst.LinkClicked += NavBarItemAllowInst_LinkClicked;
        navBarItemAllowInstGroup.LinkClicked += NavBarItemAllowInstGroup_LinkClicked;
        navBarItemMsrProvision.LinkClicked += NavBarItemMsrProvision_LinkClicked;
        navBarItemMsrProvisionGroup.LinkClicked += NavBarItemMsrProvisionGroup_LinkClicked;
        navBarItemCancelMsrApp.LinkClicked += NavBarItemCancelMsrApp_LinkClicked;
        navBarItemCancelMsrProvisioned.LinkClicked += NavBarItemCancelMsrProvisioned_LinkClicked;
        // Search, filter and clean-filter links exist once per navigation group, and each kind
        // shares one handler; the handlers never read sender, so the same method runs whichever
        // group's link was clicked.
        navBarItemInstSearch.LinkClicked += NavBarItemSearch_LinkClicked;
        navBarItemMsrAppSearch.LinkClicked += NavBarItemSearch_LinkClicked;
        navBarItemMsrProvisionedSearch.LinkClicked += NavBarItemSearch_LinkClicked;
        navBarItemInstFilter.LinkClicked += NavBarItemFilter_LinkClicked;
        navBarItemMsrAppFilter.LinkClicked += NavBarItemFilter_LinkClicked;
        navBarItemMsrProvisionedFilter.LinkClicked += NavBarItemFilter_LinkClicked;
        navBarItemInstCleanFilter.LinkClicked += NavBarItemCleanFilter_LinkClicked;
        navBarItemMsrAppCleanFilter.LinkClicked += NavBarItemCleanFilter_LinkClicked;
        navBarItemMsrProvisionedCleanFilter.LinkClicked += NavBarItemCleanFilter_LinkClicked;
        launchMeasurement.LinkClicked += LaunchMeasurement_LinkClicked;
        navBarControlProvision.MouseUp += NavBarControlProvision_MouseUp;
        chkUseDatesFromProvision.CheckedChanged += ChkUseDatesFromProvision_CheckedChanged;
        chkUseSequenceByTaxModel.CheckedChanged += ChkUseSequenceByTaxModel_CheckedChanged;
        viewInstallment.CellValueChanged += viewInstallment_CellValueChanged;
        navBarItemExpandAll.LinkClicked += NavBarItemExpandAll_LinkClicked;
        navBarItemCollapseAll.LinkClicked += NavBarItemCollapseAll_LinkClicked;
    }

    /// <summary>
    /// Always acts on the provisioned-measurement view, whichever page is showing.
    /// </summary>
    private void NavBarItemExpandAll_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            viewMsrProvisioned.ExpandAllGroups();
        }
        catch (Exception exception)
        {
            ShowMessageError(exception, false);
        }
    }

    private void NavBarItemCollapseAll_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            viewMsrProvisioned.CollapseAllGroups();
        }
        catch (Exception exception)
        {
            ShowMessageError(exception, false);
        }
    }

    /// <summary>
    /// Reacts to grid edits of an installment row; only the DocTotal column leads to any work.
    /// </summary>
    private void viewInstallment_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        try
        {
            // SetGridInstallmentFieldsReadOnly leaves DocTotal as the one editable column, so
            // other columns normally never reach past this check.
            if (e.Column.FieldName != Installment.FieldsName.DocTotal) return;

            // Asks the user to confirm changing the selected installment's value, warning that
            // later installments will be readjusted; answering No leaves without calling any
            // service.
            if (!UserConfirm(i18n("Deseja alterar o valor da parcela selecionada?{0}As parcelas subsequente serão reajustadas.",
                    new object[] { Environment.NewLine })))
                return;

            // A focused row of any other type, or no focused row, ends the handler silently.
            if (viewInstallment.GetFocusedRow() is not InstallmentProvisionDto installmentProvision) return;

            // Reloads the installment by key so the closed and billing-mode checks use the stored
            // record rather than the grid row.
            var installment = DI.Factory.DBContractOne.GetByKey<Installment>(installmentProvision.Id);

            // A closed installment raises TheInstallmentClosedException, which the catch below
            // shows as an error, so no total is changed.
            if (installment.IsClosed())
                throw new TheInstallmentClosedException();

            // Measured-installment billing passes the row's DocTotal to
            // RefreshDocTotalOfInstallments; otherwise the edited cell value, converted to
            // decimal, goes to ChangeDocTotal.
            if (installment.IsBillingByMeasuredInstallment())
                _installmentService.RefreshDocTotalOfInstallments(installment, installmentProvision.DocTotal);
            else
                _installmentService.ChangeDocTotal(e.Value.To<decimal>(), installment);

            // Reached only if the service call returned without throwing.
            ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
        }
        catch (Exception exception)
        {
            ShowMessageError(exception, false);
        }
    }

    /// <summary>
    /// Returns true only for a Yes answer; No or closing the box counts as refusal.
    /// </summary>
    private bool UserConfirm(string message)
    {
        return MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
    }

    private void View_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            SetTxtSelected();
        }
        catch (Exception exception)
        {
            ShowMessageError(exception, false);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }


    /// <summary>
    /// Re-applies the controls for the newly selected page; it also runs once during FormatControls
    /// so the first page starts in the same state.
    /// </summary>
    private void TabControlProvision_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
    {
        try
        {
            SetControlsByTabPage();
        }
        catch (Exception exception)
        {
            ShowMessageError(exception, false);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }

    /// <summary>
    /// Maps the active navigation group to the tab page at the same index, so groups and pages must
    /// stay in the same order, one group per page; for example the third group (index 2) selects
    /// tab page 2. Since tab headers are hidden, this is the visible way to change pages.
    /// </summary>
    private void NavBarControlProvision_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
    {
        try
        {
            tabControlProvision.SelectedTabPageIndex = navBarControlProvision.Groups.IndexOf(e.Group);
        }
        catch (Exception exception)
        {
            ShowMessageError(exception, false);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }
    /// <summary>
    /// Async void event handler; because AllowProvision is awaited inside the try, its failures
    /// still reach the catch, which reloads the grid, closes the wait form and shows the error. The
    /// finally runs only after the awaited work completes. The argument false is the single,
    /// non-group variant.
    /// </summary>
    private async void NavBarItemAllowInst_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            await AllowProvision(false);
        }
        catch (Exception exception)
        {
            FillGrid();
            CloseWaitForm();
            ShowMessageError(exception, false);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }
    /// <summary>
    /// Same flow as NavBarItemAllowInst_LinkClicked but passes true for the group variant.
    /// </summary>
    private async void NavBarItemAllowInstGroup_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            await AllowProvision(true);
        }
        catch (Exception exception)
        {
            FillGrid();
            CloseWaitForm();
            ShowMessageError(exception, false);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }

    /// <summary>
    /// On failure closes the wait form before reporting the error.
    /// </summary>
    private void NavBarItemMsrProvision_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            Provision();
        }
        catch (Exception exception)
        {
            CloseWaitForm();
            ShowMessageError(exception, false);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }

    private void NavBarItemMsrProvisionGroup_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            ProvisionGroup();
        }
        catch (Exception exception)
        {
            CloseWaitForm();
            ShowMessageError(exception, false);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }
    /// <summary>
    /// On failure the grid is reloaded before the wait form closes and the error is shown.
    /// </summary>
    private void NavBarItemCancelMsrApp_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            CancelMsrApproved();
        }
        catch (Exception exception)
        {
            FillGrid();
            CloseWaitForm();
            ShowMessageError(exception, false);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }
    private void NavBarItemCancelMsrProvisioned_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            CancelMsrProvisioned();
        }
        catch (Exception exception)
        {
            FillGrid();
            CloseWaitForm();
            ShowMessageError(exception, false);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }
    /// <summary>
    /// Searching simply reloads the grid from the current filter values.
    /// </summary>
    private void NavBarItemSearch_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            FillGrid();
        }
        catch (Exception exception)
        {
            ShowMessageError(exception, false);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }
    /// <summary>
    /// Toggles whether the filter panel's split container can collapse.
    /// </summary>
    private void NavBarItemFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            SetSplitContainerFilterAllowCollap();
        }
        catch (Exception exception)
        {
            ShowMessageError(exception, false);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }
    private void NavBarItemCleanFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            CleanContractParams();
        }
        catch (Exception exception)
        {
            ShowMessageError(exception, false);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }
    /// <summary>
    /// Opens the contract selection form with Show, not as a dialog, so this form stays usable;
    /// unlike most handlers there is no cursor reset.
    /// </summary>
    private void LaunchMeasurement_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            new ContractSelectionForm(1).Show();
        }
        catch (Exception exception)
        {
            ShowMessageError(exception, false);
        }
    }
    /// <summary>
    /// Only records the event arguments; other code can read them from CurrentMouseEventArgs.
    /// </summary>
    private void NavBarControlProvision_MouseUp(object sender, MouseEventArgs e)
    {
        try
        {
            CurrentMouseEventArgs = e;
        }
        catch (Exception exception)
        {
            ShowMessageError(exception, false);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }
    /// <summary>
    /// Keeps the marketing-document date fields in step with the checkbox; FormatControls also
    /// calls EnableDatesForMarketingDoc once so the initial state matches.
    /// </summary>
    private void ChkUseDatesFromProvision_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            EnableDatesForMarketingDoc();
        }
        catch (Exception exception)
        {
            ShowMessageError(exception, false);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }
    /// <summary>
    /// Enables or disables the serial fields as the checkbox changes; there is no cursor reset
    /// here.
    /// </summary>
    private void ChkUseSequenceByTaxModel_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            SetSerialFieldsEnableOrNot();
        }
        catch (Exception exception)
        {
            ShowMessageError(exception, false);
        }
    }
    /// <summary>
    /// Opens the purchase order of the focused approved measurement. A pending or disapproved order
    /// opens through the draft link type, otherwise the purchase order type. Errors go to the
    /// status bar instead of a message box.
    /// </summary>
    private void ShowPurchaseOrder(object sender, ButtonPressedEventArgs e)
    {
        try
        {
            if (viewMsrApproved.GetFocusedRow() is not DI.Provisions.ContractProvisions.MeasurementProvision msrApproved)
                throw new Exception(i18n("Selecione uma linha"));

            var docEntry = msrApproved.IsOrderPendingOrDisapproved() ? BoLinkedObject.lf_PurchaseOrderDraft.To<int>() : BoLinkedObject.lf_PurchaseOrder.To<int>();
            _lnkButtonHelper.ShowDocument(sender, msrApproved.PurchaseOrderId, docEntry);
        }
        catch (Exception exception)
        {
            SetTextOnStatusBar(exception.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
        }
    }
    /// <summary>
    /// Opens the document of the focused provisioned measurement by its DocEntry. A pending or
    /// disapproved invoice uses the draft link type, otherwise the purchase invoice type. Errors go
    /// to the status bar.
    /// </summary>
    private void ShowPurchaseInvoice(object sender, ButtonPressedEventArgs e)
    {
        try
        {
            if (viewMsrProvisioned.GetFocusedRow() is not DI.Provisions.ContractProvisions.MeasurementProvision msrProvisioned)
                throw new Exception(i18n("Selecione uma linha"));

            var docEntry = msrProvisioned.IsInvoicePendingOrDisapproved() ? BoLinkedObject.lf_PurchaseOrderDraft.To<int>() : BoLinkedObject.lf_PurchaseInvoice.To<int>();
            _lnkButtonHelper.ShowDocument(sender, msrProvisioned.DocEntry, docEntry);
        }
        catch (Exception exception)
        {
            SetTextOnStatusBar(exception.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
        }
    }
    /// <summary>
    /// Grids and filter controls are built first, then page-dependent state, context menus and date
    /// fields are set; hiding the tab headers leaves the navigation bar as the page switch.
    /// </summary>
    private void FormatControls(DI.Factory.DBContractOne db, string companyDb, GridViewExtensionsHelper extensions)
    {
        FormatGrids(db, companyDb, extensions);
        FormatControls(companyDb);

        SetControlsByTabPage();
        CreateContextMenus();
        EnableDatesForMarketingDoc();
        tabControlProvision.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
    }
    private void FormatGrids(DI.Factory.DBContractOne db, string companyDb, GridViewExtensionsHelper extensions)
    {
        FormatInstallments(db, extensions);
        FormatMeasurementApproved(db, companyDb);
        FormatMeasurementProvisioned(db);
    }
    /// <summary>
    /// Overload taking only the company database name, which it passes to each lookup setup;
    /// default date parameters are filled last.
    /// </summary>
    private void FormatControls(string companyDb)
    {
        FormatBusinessPlace(companyDb);
        FormatPartner(companyDb);
        FormatProject(companyDb);
        CreateChooserPaymentMethod(companyDb);
        FormatContract();
        FillDateParamsDefault();
    }
    /// <summary>
    /// BeginUpdate and EndUpdate sit in try/finally so the view is always re-enabled, even if
    /// formatting throws. BestFitColumns runs last so widths match the final columns and formats.
    /// </summary>
    private void FormatInstallments(DI.Factory.DBContractOne db, GridViewExtensionsHelper extensions)
    {
        try
        {
            viewInstallment.BeginUpdate();
            viewInstallment.FormatGrid<DI.Provisions.ContractProvisions.InstallmentProvision>(db, extensions.BillingTypeExtension(), extensions.RecurrenceTypeExtension(),
                                                                                                extensions.GetInstallmentStatus(DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.InstallmentStatusId),
                                                                                                extensions.LineSourceExtension(DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.SourceId),
                                                                                                extensions.PayMethCodExtension(), extensions.ProjectCodeExtension());
            SetGridInstallmentFieldsVisible();
            SetGridInstallmentFieldsReadOnly();
            SetGridInstallmentLinkedButton();
            viewInstallment.FormatNumericColumn("n2", DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.DocTotal);
            viewInstallment.BestFitColumns();
        }
        finally
        {
            viewInstallment.EndUpdate();
        }
    }
    private void SetGridInstallmentFieldsEditable()
    {
        viewInstallment.SetEditableOnly(
        [
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.DueDate,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.DateBilling,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.DocTotal
        ]);
    }
    private void SetGridInstallmentFieldsVisible()
    {
        // Only the fields in this list stay visible in the installment grid.
        viewInstallment.SetVisbleOnly(
        [
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.ContractId,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.ItemCode,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.ItemName,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.CardCode,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.CardName,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.DueDate,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.DateBilling,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.DocTotal,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.Sequence,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.BillingTypeId,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.RecurrenceType,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.SourceId,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.Currency,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.PaymentMethod,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.PrjCode
        ]);

        // Afterwards these columns are removed from the view.
        viewInstallment.RemoveColumns(
        [
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.BillingTypeId,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.RecurrenceType,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.InstallmentStatusId,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.SourceId,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.BusinessPlaceId
        ]);
    }
    private void SetGridInstallmentFieldsReadOnly()
    {
        // Contract, item and business partner codes become read-only; these are the columns that
        // get linked buttons in SetGridInstallmentLinkedButton.
        viewInstallment.FormatColumnsForReadOnly(
        [
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.ContractId,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.ItemCode,
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.CardCode,
        ]);

        // Leaves DocTotal as the only editable column, the one viewInstallment_CellValueChanged
        // acts on.
        viewInstallment.SetEditableOnly([
            DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.DocTotal
        ]);
    }
    private void SetGridInstallmentLinkedButton()
    {
        // The contract column opens contracts through the link helper, while item and business
        // partner codes get standard linked buttons.
        _lnkButtonHelper.SetContract(viewInstallment, DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.ContractId);
        viewInstallment.Columns[DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);
        viewInstallment.Columns[DI.Provisions.ContractProvisions.InstallmentProvision.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);
    }
}
