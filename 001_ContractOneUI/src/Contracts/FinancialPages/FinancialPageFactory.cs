/*
 * Builds the contract form's financial navigation group and creates, fills and shows the financial
 * pages behind its four items. A press on any item first runs a one-time load of the installments
 * grid. It then bolds the pressed item, selects its tab, fills that page the first time only, and
 * refreshes the total and selected-total boxes from that tab's grid view. Customer contracts and
 * other contracts share the last two tabs and their grid views but put different page types on
 * them. Context-menu entries on each grid re-query a page on demand, and filter or selection
 * changes on any of the four views recompute the totals.
 */
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.Common.Verifications;
using ContractOne.UI.Contracts.FinancialPages;
using ContractOne.UI.Contracts.FinancialPages.FinancialPagesCustomer;
using ContractOne.UI.Contracts.FinancialPages.FinancialPagesProvider;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Factory;

namespace ContractOne.UI.Contracts.FinancialPages;

public class FinancialPageFactory
{
    /// <summary>
    /// Created by BuildNavBarFinancial during construction. UpdateNavBarItem walks its links, so
    /// the group must exist before any item can be pressed.
    /// </summary>
    private DevExpress.XtraNavBar.NavBarGroup _financialBarGroup;

    /// <summary>
    /// Holds the pages already filled through FillPageOnce, and nothing is ever removed. Any later
    /// refill comes only from the context-menu reload handlers, which call FillGrid directly.
    /// </summary>
    private readonly HashSet<IFinancialPage> _filledPages = new();

    private readonly Obberel.UI.TabControl _tabControlFinancial;
    private readonly DevExpress.XtraGrid.Views.Grid.GridView _gridViewAllowInstallments;
    private readonly DevExpress.XtraGrid.Views.Grid.GridView _gridViewAllowMeasurements;
    private readonly DevExpress.XtraGrid.Views.Grid.GridView _gridViewBill;
    private readonly DevExpress.XtraGrid.Views.Grid.GridView _gridViewBilled;

    private readonly ContractForm _contractForm;
    private readonly DI.Contracts.Contract _contract;

    /// <summary>
    /// Raised by LoadFinancialGridsIfNeeded so that the initial installments load runs once per
    /// factory.
    /// </summary>
    private bool _gridsLoaded;

    /// <summary>
    /// Each page is created on first use by the Get*Page methods below and kept for the factory's
    /// lifetime. The two measurement-installment fields hold separate instances bound to different
    /// grid views and statuses.
    /// </summary>
    private InstallmentsPage? _installmentsPage;
    private MeasurementsPage? _measurementsPage;
    private MeasurementApportionmentPage? _msrApportionmentPage;
    private BillingPage? _billingPage;
    private MeasurementInstallmentsPage? _msrInstallmentsPageApproved;
    private MeasurementInstallmentsPage? _msrInstallmentsProvisioned;

    /// <summary>
    /// Caches the form's financial tab control and four grid views, then builds the navigation
    /// group and subscribes the totalizer handlers. No grid is filled here: that waits for the
    /// first item press or a call to LoadFinancialGridsIfNeeded.
    /// </summary>
    public FinancialPageFactory(ContractForm contractForm, DI.Contracts.Contract contract)
    {
        _contractForm = contractForm;

        _tabControlFinancial = _contractForm.tabControlFinancial;
        _gridViewAllowInstallments = _contractForm.gridViewAllowInstallments;
        _gridViewAllowMeasurements = _contractForm.gridViewAllowMeasurements;
        _gridViewBill = _contractForm.gridViewBill;
        _gridViewBilled = _contractForm.gridViewBilled;

        _contract = contract;

        BuildNavBarFinancial();
        SignEventsFinancial();
    }

    public void LoadFinancialGridsIfNeeded()
    {
        // The flag is raised before the fill, so a fill that throws is not retried by this method.
        // The page is then also left out of _filledPages, so a later press of the installments
        // item fills it again through FillPageOnce.
        if (_gridsLoaded) return;
        _gridsLoaded = true;

        // Runs on the first press of any item, so opening the billing tab first still queries
        // installments. A later press of the installments item then skips the query, because
        // FillPageOnce has recorded the page.
        FillPageOnce(GetInstallmentsPage());
        // The totals here reflect the installments view whichever tab is about to open.
        // ShowFinancialPage overwrites them with the chosen view's totals right afterwards.
        FillTotalizers(_gridViewAllowInstallments);
    }

    /// <summary>
    /// Fills a page only the first time it is passed in. The page is recorded after FillGrid
    /// returns, so a fill that throws leaves it eligible for another attempt.
    /// </summary>
    private void FillPageOnce(IFinancialPage page)
    {
        if (_filledPages.Contains(page)) return;
        page.FillGrid(_contract);
        _filledPages.Add(page);
    }

    /// <summary>
    /// Shared by the four LinkPressed handlers. The steps run in order: the one-time load, bolding
    /// the item, selecting the tab, the first-time fill, and finally the totals, so the totals see
    /// the data just bound. Any exception is shown through the form's error message instead of
    /// leaving the nav bar event.
    /// </summary>
    private void ShowFinancialPage(
        object sender,
        IFinancialPage page,
        DevExpress.XtraTab.XtraTabPage tabPage,
        DevExpress.XtraGrid.Views.Grid.GridView view)
    {
        try
        {
            // Every handler shown has already called this, so here it returns at the flag check.
            LoadFinancialGridsIfNeeded();

            // If the sender is not a NavBarItem, the cast yields null, and UpdateNavBarItem then
            // only resets fonts.
            UpdateNavBarItem(sender as DevExpress.XtraNavBar.NavBarItem);
            _tabControlFinancial.SelectedTabPage = tabPage;

            FillPageOnce(page);

            FillTotalizers(view);
        }
        catch (Exception e)
        {
            _contractForm.ShowMessageError(e);
        }
    }

    private void SignEventsFinancial()
    {
        // All four views share the same two handlers. The sender tells FillTotalizers which view
        // to total, so the text boxes follow the view whose filter or selection changed last.
        _gridViewAllowInstallments.ColumnFilterChanged += GridViewFinancial_ColumnFilterChanged;
        _gridViewAllowMeasurements.ColumnFilterChanged += GridViewFinancial_ColumnFilterChanged;
        _gridViewBill.ColumnFilterChanged += GridViewFinancial_ColumnFilterChanged;
        _gridViewBilled.ColumnFilterChanged += GridViewFinancial_ColumnFilterChanged;
        _gridViewAllowInstallments.SelectionChanged += GridViewFinancial_SelectionChanged;
        _gridViewAllowMeasurements.SelectionChanged += GridViewFinancial_SelectionChanged;
        _gridViewBill.SelectionChanged += GridViewFinancial_SelectionChanged;
        _gridViewBilled.SelectionChanged += GridViewFinancial_SelectionChanged;
    }

    private void GridViewFinancial_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        FillTotalizers(sender);
    }

    private void GridViewFinancial_ColumnFilterChanged(object sender, EventArgs e)
    {
        FillTotalizers(sender);
    }

    /// <summary>
    /// Sums the items of the view's DataSource through ServiceBilling.GetDocumentsTotal. A null
    /// DataSource is replaced by an empty list before the call.
    /// </summary>
    private decimal GetTotal(DevExpress.XtraGrid.Views.Grid.GridView view)
    {
        var service = new ServiceBilling();
        var total = 0.0m;

        IEnumerable<DI.Contracts.Billings.Interfaces.IDocumentTotal> items =
            view.DataSource == null
                ? new List<DI.Contracts.Billings.Interfaces.IDocumentTotal>()
                : view.DataSource as IEnumerable<DI.Contracts.Billings.Interfaces.IDocumentTotal>;

        total = service.GetDocumentsTotal(items);

        return total;
    }

    /// <summary>
    /// Totals only the rows that GetSelectedList returns for the view. As a side effect it writes
    /// their count to the form's selected-quantity box, so every totalizer refresh updates that
    /// count too.
    /// </summary>
    private decimal GetSelectedTotal(DevExpress.XtraGrid.Views.Grid.GridView view)
    {
        var total = 0.0m;
        var valores = Helpers.GetSelectedsHelper.GetSelectedList<DI.Contracts.Billings.Interfaces.IDocumentTotal>(view);
        total = new ServiceBilling().GetDocumentsTotal(valores);
        _contractForm.txtQtdSelected.EditValue = valores.Count;
        return total;
    }

    /// <summary>
    /// Takes object because it receives event senders directly. The wait cursor is reset in
    /// finally, so an error shown from the catch does not leave it set.
    /// </summary>
    private void FillTotalizers(object view)
    {
        try
        {
            var gridView = view as DevExpress.XtraGrid.Views.Grid.GridView;

            CursorHelper.SetCursor(_contractForm, Cursors.WaitCursor);
            _contractForm.txtFinancialTotal.EditValue = this.GetTotal(gridView);
            _contractForm.txtFinancialSelTotal.EditValue = this.GetSelectedTotal(gridView);
        }
        catch (Exception ex)
        {
            _contractForm.ShowMessageError(ex);
        }
        finally
        {
            CursorHelper.SetCursor(_contractForm, Cursors.Default);
        }
    }

    /// <summary>
    /// Adds the four items in a fixed order, each with its press handler, and installs the matching
    /// grid's context menu right after each item. The measurements item is hidden for non-customer
    /// contracts. The contract kind is read once here, while the press and reload handlers check it
    /// again on every call.
    /// </summary>
    private void BuildNavBarFinancial()
    {
        bool isContractOfCustomer = _contract.IsConstumerContract();

        _financialBarGroup = new DevExpress.XtraNavBar.NavBarGroup(Common.Localizations.LanguageExtension.i18n("Financeiro"));

        // itens menu esquerdo
        var itemInstallments = new DevExpress.XtraNavBar.NavBarItem(Common.Localizations.LanguageExtension.i18n("Previsão (Parcelas)"))
        {
            SmallImage = Properties.Resources.form_list_show_all
        };

        itemInstallments.LinkPressed += ItemInstallments_LinkPressed;

        _financialBarGroup.ItemLinks.Add(new DevExpress.XtraNavBar.NavBarItemLink(itemInstallments));
        AddMenuItemInstallmentsLoad();

        var itemMsrPrevisao = new DevExpress.XtraNavBar.NavBarItem(Common.Localizations.LanguageExtension.i18n("Previsão (Medições)"))
        {
            SmallImage = Properties.Resources.clipboard__pencil
        };
        itemMsrPrevisao.LinkPressed += ItemMeasurements_LinkPressed;
        _financialBarGroup.ItemLinks.Add(new DevExpress.XtraNavBar.NavBarItemLink(itemMsrPrevisao));
        itemMsrPrevisao.Visible = isContractOfCustomer;
        AddMenuItemMeasurementsLoad();

        var itemMsrLiberado = new DevExpress.XtraNavBar.NavBarItem(Common.Localizations.LanguageExtension.i18n("Parcelas liberadas"))
        {
            SmallImage = Properties.Resources.form_list_show_order
        };
        itemMsrLiberado.LinkPressed += ItemMsrApp_LinkPressed;
        _financialBarGroup.ItemLinks.Add(new DevExpress.XtraNavBar.NavBarItemLink(itemMsrLiberado));
        AddMenuItemBill();

        var itemFaturado = new DevExpress.XtraNavBar.NavBarItem(Common.Localizations.LanguageExtension.i18n("Notas Fiscais"))
        {
            SmallImage = Properties.Resources.form_list_show_invoice
        };
        itemFaturado.LinkPressed += ItemBilling_LinkPressed;
        _financialBarGroup.ItemLinks.Add(new DevExpress.XtraNavBar.NavBarItemLink(itemFaturado));
        AddMenuItemBilled();

        _contractForm.navBarFinancial.Groups.AddRange([_financialBarGroup]);
        _contractForm.navBarFinancial.ActiveGroup = _financialBarGroup;
    }

    /// <summary>
    /// The billing tab and _gridViewBilled serve both contract kinds. Customer contracts get
    /// BillingPage; other contracts get measurement installments with the PaymentProvisioned
    /// status.
    /// </summary>
    private void ItemBilling_LinkPressed(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
    {
        LoadFinancialGridsIfNeeded();
        IFinancialPage page = _contract.IsConstumerContract()
            ? GetBillingPage()
            : GetMsrInstallmentsProvisionedPage();
        ShowFinancialPage(sender, page, _contractForm.pageFinBilling, _gridViewBilled);
    }

    /// <summary>
    /// The same tab and grid serve both kinds. Customer contracts get the measurement apportionment
    /// page; other contracts get measurement installments with the Approved status.
    /// </summary>
    private void ItemMsrApp_LinkPressed(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
    {
        LoadFinancialGridsIfNeeded();
        IFinancialPage page = _contract.IsConstumerContract()
            ? GetMsrApportionmentPage()
            : GetMsrInstallmentsApprovedPage();
        ShowFinancialPage(sender, page, _contractForm.pageFinMsrApp, _gridViewBill);
    }

    /// <summary>
    /// This item is visible only for customer contracts, as set in BuildNavBarFinancial.
    /// </summary>
    private void ItemMeasurements_LinkPressed(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
    {
        LoadFinancialGridsIfNeeded();
        ShowFinancialPage(sender, GetMeasurementsPage(), _contractForm.pageFinMeasurement, _gridViewAllowMeasurements);
    }

    private void ItemInstallments_LinkPressed(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
    {
        LoadFinancialGridsIfNeeded();
        ShowFinancialPage(sender, GetInstallmentsPage(), _contractForm.pageFinInstallments, _gridViewAllowInstallments);
    }

    /// <summary>
    /// Lazy getters that build each page once and then reuse it. Page constructors can format their
    /// grid and subscribe to its events, as InstallmentsPage does, so a second instance would
    /// repeat both.
    /// </summary>
    private InstallmentsPage GetInstallmentsPage()
        => _installmentsPage ??= new InstallmentsPage(_contractForm);

    private MeasurementsPage GetMeasurementsPage()
        => _measurementsPage ??= new MeasurementsPage(_contractForm);

    private MeasurementApportionmentPage GetMsrApportionmentPage()
        => _msrApportionmentPage ??= new MeasurementApportionmentPage(_contractForm);

    private BillingPage GetBillingPage()
        => _billingPage ??= new BillingPage(_contractForm);

    /// <summary>
    /// The two MeasurementInstallmentsPage instances differ only in the grid view and status they
    /// are given. Each view matches the one that the corresponding handler totals.
    /// </summary>
    private MeasurementInstallmentsPage GetMsrInstallmentsApprovedPage()
        => _msrInstallmentsPageApproved ??= new MeasurementInstallmentsPage(
            _contractForm, _contractForm.gridViewBill, DI.Measurements.MeasurementStatusEnum.Approved);

    private MeasurementInstallmentsPage GetMsrInstallmentsProvisionedPage()
        => _msrInstallmentsProvisioned ??= new MeasurementInstallmentsPage(
            _contractForm, _contractForm.gridViewBilled, DI.Measurements.MeasurementStatusEnum.PaymentProvisioned);

    /// <summary>
    /// Sets a regular font on every group link that does not compare equal to the argument, then
    /// bolds the argument. A null argument leaves every link regular. Each new Font copies the
    /// current family and size, so only the style changes.
    /// </summary>
    private void UpdateNavBarItem(DevExpress.XtraNavBar.NavBarItem item)
    {
        foreach (DevExpress.XtraNavBar.NavBarItemLink link in _financialBarGroup.ItemLinks)
        {
            if (link.Equals(item)) continue;

            link.Item.Appearance.Font = new System.Drawing.Font(
                link.Item.Appearance.Font.FontFamily,
                link.Item.Appearance.Font.Size,
                System.Drawing.FontStyle.Regular);
        }

        if (Verify.IsNull(item)) return;

        var app = item.Appearance;
        item.Appearance.Font = new System.Drawing.Font(app.Font.FontFamily, app.Font.Size, System.Drawing.FontStyle.Bold);
    }

    /// <summary>
    /// Each AddMenuItem method replaces the grid control's context menu with a new one holding a
    /// single reload entry, which discards any menu set on that grid before.
    /// </summary>
    private void AddMenuItemInstallmentsLoad()
    {
        _contractForm.dataGridAllowInstallments.ContextMenuStrip = new ContextMenuStrip();

        var contextItem = new ToolStripMenuItem(
            Common.Localizations.LanguageExtension.i18n("Listar Parcelas"),
            Properties.Resources.Refresh_icon,
            InstallmentsLoad);

        _contractForm.dataGridAllowInstallments.ContextMenuStrip.Items.Add(contextItem);
    }

    private void AddMenuItemMeasurementsLoad()
    {
        _contractForm.dataGridAllowMeasurements.ContextMenuStrip = new ContextMenuStrip();

        var contextItem = new ToolStripMenuItem(
            Common.Localizations.LanguageExtension.i18n("Listar Medições"),
            Properties.Resources.Refresh_icon,
            LoadMeasurements);

        _contractForm.dataGridAllowMeasurements.ContextMenuStrip.Items.Add(contextItem);
    }

    private void AddMenuItemBill()
    {
        _contractForm.dataGridBill.ContextMenuStrip = new ContextMenuStrip();

        var contextItem = new ToolStripMenuItem(
            Common.Localizations.LanguageExtension.i18n("Listar Liberados"),
            Properties.Resources.Refresh_icon,
            LoadBill);

        _contractForm.dataGridBill.ContextMenuStrip.Items.Add(contextItem);
    }

    private void AddMenuItemBilled()
    {
        _contractForm.dataGridBilled.ContextMenuStrip = new ContextMenuStrip();

        var contextItem = new ToolStripMenuItem(
            Common.Localizations.LanguageExtension.i18n("Listar Faturados"),
            Properties.Resources.Refresh_icon,
            LoadBilled);

        _contractForm.dataGridBilled.ContextMenuStrip.Items.Add(contextItem);
    }

    /// <summary>
    /// Re-queries through FillGrid directly rather than FillPageOnce, so the entry reloads every
    /// time, then recomputes that view's totals. The page is not added to _filledPages, so if its
    /// item has not been pressed yet, the first press fills it once more.
    /// </summary>
    private void InstallmentsLoad(object sender, EventArgs e)
    {
        try
        {
            GetInstallmentsPage().FillGrid(_contract);
            FillTotalizers(_gridViewAllowInstallments);
        }
        catch (Exception ex)
        {
            _contractForm.ShowMessageError(ex);
        }
    }

    private void LoadMeasurements(object sender, EventArgs e)
    {
        try
        {
            GetMeasurementsPage().FillGrid(_contract);
            FillTotalizers(_gridViewAllowMeasurements);
        }
        catch (Exception ex)
        {
            _contractForm.ShowMessageError(ex);
        }
    }

    /// <summary>
    /// Picks the same page that the bill-tab item would show for this contract kind, so the reload
    /// targets the instance that feeds _gridViewBill.
    /// </summary>
    private void LoadBill(object sernder, EventArgs e)
    {
        try
        {
            if (_contract.IsConstumerContract())
                GetMsrApportionmentPage().FillGrid(_contract);
            else
                GetMsrInstallmentsApprovedPage().FillGrid(_contract);

            FillTotalizers(_gridViewBill);
        }
        catch (Exception ex)
        {
            _contractForm.ShowMessageError(ex);
        }
    }

    /// <summary>
    /// Mirrors the billing-tab item's choice of page and then recomputes the totals of
    /// _gridViewBilled.
    /// </summary>
    private void LoadBilled(object sender, EventArgs e)
    {
        try
        {
            if (_contract.IsConstumerContract())
                GetBillingPage().FillGrid(_contract);
            else
                GetMsrInstallmentsProvisionedPage().FillGrid(_contract);

            FillTotalizers(_gridViewBilled);
        }
        catch (Exception ex)
        {
            _contractForm.ShowMessageError(ex);
        }
    }
}
