/*
 * Drives a Windows Forms screen for listing quotations and acting on them. A navigation pane
 * filters the main grid by status and starts the create, edit, release, purchase-order, reopen,
 * send-to-suppliers, remove and finalize-pricing actions, while tabs below show the focused
 * quotation's lines, suppliers and purchase orders. The constructor checks read permission, builds
 * the controls, formats every grid, restores saved layouts and then wires the remaining events, in
 * that order. A focus or data-source change on the quotation grid flows into FillQuotationLines
 * and FillOrders, and a focus change on the order grid fills the approval-flow grid. Each action
 * handler checks a permission and the selection, calls a service, then reloads the list through
 * FillQuotations.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.Supply;
using ContractOne.DI.Supply.Quotations;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.UI.Supply;
using ContractOne.UI.Supply.Quotations;
using DevExpress.DataAccess.UI.Native;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraSplashScreen;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Quotations
{
    /// <summary>
    /// Every service field is readonly and assigned in the constructor. Each grid's layout is saved
    /// and restored through GridViewFormatHelper with this form passed in.
    /// </summary>
    public class QuotationsForm : Obberel.UI.Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The outer splitter has the navigation pane in its collapsible left panel and the
        /// quotation tab control in the right panel.
        /// </summary>
        internal SpliContainer contractSplitContainer;

        internal NavBarControl navBarContract;

        /// <summary>
        /// This control holds only contractPage and hides its tab header, so it works as a plain
        /// container for the search box and the master/detail splitter.
        /// </summary>
        internal Obberel.UI.TabControl QuotationsTabControl;

        private DevExpress.XtraTab.XtraTabPage contractPage;

        private SpliContainer splitContractLines;

        private Obberel.UI.DataGrid QuotationsGrid;

        /// <summary>
        /// This is the master view. Its focused row is the quotation that every detail fill,
        /// link-state update and action handler reads through GetSelected.
        /// </summary>
        internal GridView QuotationsView;

        /// <summary>
        /// The detail tabs are, in order, lines, suppliers, approval levels and purchase orders,
        /// all showing data for the focused quotation.
        /// </summary>
        private Obberel.UI.TabControl tabContractLines;

        private DevExpress.XtraTab.XtraTabPage pageLines;

        private Obberel.UI.DataGrid QuotationLineGrid;

        private GridView QuotationLineView;

        /// <summary>
        /// This page is created with PageVisible set to false, so its grid and buttons start
        /// hidden.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage pageAproval;

        private Obberel.UI.DataGrid ApprovalGrid;

        internal GridView ApprovalView;

        private System.Windows.Forms.Panel approvalContractPainel;

        private Obberel.UI.Button correctionRequestButton;

        private Obberel.UI.Button disapprovedButton;

        private Obberel.UI.Button approveButton;

        private StaticText lblFind;

        /// <summary>
        /// Pressing Enter here runs SearchQuotation, and pressing Down moves focus into the
        /// quotation grid.
        /// </summary>
        private EditText txtFind;

        private Obberel.UI.Button cmdOk;

        /// <summary>
        /// The link order in this group sets the menu: status filters first, then a separator, then
        /// the actions.
        /// </summary>
        private NavBarGroup navBarGroupQuotation;

        private NavBarItem ApprovedNavBarItem;

        private NavBarItem ReprovedNavBarItem2;

        private NavBarItem PendingNavBarItem3;

        private NavBarItem NewQuotationNavBarItem;

        private NavBarItem EditQuotationNavBarItem;

        private NavBarItem DeleteQuotationNavBarItem;

        /// <summary>
        /// This item is wired on LinkPressed to ReleaseQuotationForApprovalNavBarItem_LinkClicked,
        /// which sends the focused quotation for approval.
        /// </summary>
        private NavBarItem finishQuotationNavItem;

        private NavBarItem InQuotationNavBarItem;

        private DevExpress.XtraTab.XtraTabPage pageSuppliers;

        private Obberel.UI.DataGrid suppliersGrid;

        internal GridView suppliersView;

        /// <summary>
        /// Its Enabled state follows SetProvisionOrderVisibleOrFalse: it is enabled only for an
        /// approved or partially approved focused quotation.
        /// </summary>
        private NavBarItem provisionOrder;

        private NavBarItem partialAprovedLink;

        private NavBarItem navBarItem4;

        private NavBarItem navBarItem2;

        private NavBarItem navBarItem3;

        private NavBarItem navBarItemAll;

        private NavBarItem navBarItemFinalized;

        private DevExpress.XtraTab.XtraTabPage orderPage;

        private Obberel.UI.DataGrid orderGrid;

        internal GridView orderView;

        private SpliContainer spliContainer1;

        private Obberel.UI.DataGrid dataGridApprovalFlow;

        /// <summary>
        /// This view is filled by FillQuotationApprovalFlow for whichever purchase order is focused
        /// in orderView.
        /// </summary>
        private GridView gridViewApprovalFlow;

        private NavBarItem reopenQuotation;

        private NavBarItem pendingCorrectionLink;
        private NavBarSeparatorItem navBarSeparatorItem1;
        private NavBarSeparatorItem navBarSeparatorItem2;
        private NavBarItem sendToSuppliers;
        /// <summary>
        /// The constructor sets Visible to false on this item, so the link does not appear in the
        /// pane.
        /// </summary>
        private NavBarItem navBarItemCloseRequestLines;
        /// <summary>
        /// The designer wires no handler to this item. The constructor subscribes
        /// NavBarItemFinalizePricing_LinkClicked.
        /// </summary>
        private NavBarItem navBarItemFinalizePricing;

        /// <summary>
        /// ShowPurchaseOrder and ShowPurchaseOrderFreight use this helper to open a document by its
        /// entry number and an object type converted to int.
        /// </summary>
        private readonly LinkedButtonHelper _linkedHelper = new LinkedButtonHelper();

        private readonly IPercentageCalculator _percCalculator;

        /// <summary>
        /// Resolved from AppContractOneKernel. It is used to finalize pricing, to read and update a
        /// quotation when sending to suppliers, and to remove quotations.
        /// </summary>
        private readonly ContractOne.DI.Supply.Quotations.IQuotationService _quotationSaveService;
        private readonly ContractOne.DI.Sbo.Interfaces.ISboRepository _sboRepository;
        /// <summary>
        /// In this form it is used only to load the contact persons a quotation is sent to.
        /// </summary>
        private readonly IQuotationRepository _quotationRepository;
        /// <summary>
        /// This form uses the service only for its start, progress and end events, which open,
        /// update and close the shared splash wait form.
        /// </summary>
        private readonly ContractOne.DI.Supply.IRequestPurchaseLineSboService _reqPurchaseServ;

        /// <summary>
        /// NewQuotationNavBarItem_LinkPressed reads the NotGroupItemOnQuotation default from these
        /// settings.
        /// </summary>
        private readonly ISettingService _settingService;

        /// <summary>
        /// This service and _quotationAtachService are passed to every PurchaseService that
        /// FillOrders creates.
        /// </summary>
        private readonly ContractOne.DI.Sbo.Interfaces.IAttachmentSboService _attachmentSboService;

        private readonly ContractOne.DI.Supply.Quotations.IQuotationAtachService _quotationAtachService;


        #region Windows Form Designer generated code

        /// <summary>
        /// This is the standard designer disposal: the components container is disposed only when
        /// disposing is true, and the base form is disposed in every case.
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
        /// Designer-built layout. KeyPreview lets the form see F2 and F3 before child controls do.
        /// cmdOk is both the CancelButton and a DialogResult.Cancel button, so Escape closes the
        /// form. txtFind uses an "n0" numeric display and edit format. Most link events are
        /// subscribed here, but navBarItemFinalizePricing gets its handler in the constructor and
        /// the order grid gets its style, display-text and focus handlers in FormatOrder.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuotationsForm));
            this.contractSplitContainer = new Obberel.UI.SpliContainer();
            this.navBarContract = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupQuotation = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemAll = new DevExpress.XtraNavBar.NavBarItem();
            this.ApprovedNavBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.partialAprovedLink = new DevExpress.XtraNavBar.NavBarItem();
            this.ReprovedNavBarItem2 = new DevExpress.XtraNavBar.NavBarItem();
            this.PendingNavBarItem3 = new DevExpress.XtraNavBar.NavBarItem();
            this.pendingCorrectionLink = new DevExpress.XtraNavBar.NavBarItem();
            this.InQuotationNavBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemFinalized = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.NewQuotationNavBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.EditQuotationNavBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.DeleteQuotationNavBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.finishQuotationNavItem = new DevExpress.XtraNavBar.NavBarItem();
            this.provisionOrder = new DevExpress.XtraNavBar.NavBarItem();
            this.reopenQuotation = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCloseRequestLines = new DevExpress.XtraNavBar.NavBarItem();
            this.sendToSuppliers = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemFinalizePricing = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem4 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.QuotationsTabControl = new Obberel.UI.TabControl();
            this.contractPage = new DevExpress.XtraTab.XtraTabPage();
            this.splitContractLines = new Obberel.UI.SpliContainer();
            this.QuotationsGrid = new Obberel.UI.DataGrid();
            this.QuotationsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabContractLines = new Obberel.UI.TabControl();
            this.pageLines = new DevExpress.XtraTab.XtraTabPage();
            this.QuotationLineGrid = new Obberel.UI.DataGrid();
            this.QuotationLineView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pageSuppliers = new DevExpress.XtraTab.XtraTabPage();
            this.suppliersGrid = new Obberel.UI.DataGrid();
            this.suppliersView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pageAproval = new DevExpress.XtraTab.XtraTabPage();
            this.ApprovalGrid = new Obberel.UI.DataGrid();
            this.ApprovalView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.approvalContractPainel = new System.Windows.Forms.Panel();
            this.correctionRequestButton = new Obberel.UI.Button();
            this.disapprovedButton = new Obberel.UI.Button();
            this.approveButton = new Obberel.UI.Button();
            this.orderPage = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.orderGrid = new Obberel.UI.DataGrid();
            this.orderView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.dataGridApprovalFlow = new Obberel.UI.DataGrid();
            this.gridViewApprovalFlow = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblFind = new Obberel.UI.StaticText();
            this.txtFind = new Obberel.UI.EditText();
            this.cmdOk = new Obberel.UI.Button();
            this.navBarItem2 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem3 = new DevExpress.XtraNavBar.NavBarItem();
            ((System.ComponentModel.ISupportInitialize)(this.contractSplitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractSplitContainer.Panel1)).BeginInit();
            this.contractSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contractSplitContainer.Panel2)).BeginInit();
            this.contractSplitContainer.Panel2.SuspendLayout();
            this.contractSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuotationsTabControl)).BeginInit();
            this.QuotationsTabControl.SuspendLayout();
            this.contractPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContractLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContractLines.Panel1)).BeginInit();
            this.splitContractLines.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContractLines.Panel2)).BeginInit();
            this.splitContractLines.Panel2.SuspendLayout();
            this.splitContractLines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QuotationsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuotationsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabContractLines)).BeginInit();
            this.tabContractLines.SuspendLayout();
            this.pageLines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QuotationLineGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuotationLineView)).BeginInit();
            this.pageSuppliers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.suppliersGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.suppliersView)).BeginInit();
            this.pageAproval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ApprovalGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApprovalView)).BeginInit();
            this.approvalContractPainel.SuspendLayout();
            this.orderPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.orderGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridApprovalFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewApprovalFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 500;
            // 
            // contractSplitContainer
            // 
            this.contractSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.contractSplitContainer.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.contractSplitContainer.Location = new System.Drawing.Point(7, 7);
            this.contractSplitContainer.Name = "contractSplitContainer";
            // 
            // contractSplitContainer.Panel1
            // 
            this.contractSplitContainer.Panel1.Controls.Add(this.navBarContract);
            this.contractSplitContainer.Panel1.Text = "Panel1";
            // 
            // contractSplitContainer.Panel2
            // 
            this.contractSplitContainer.Panel2.Controls.Add(this.QuotationsTabControl);
            this.contractSplitContainer.Panel2.Text = "Panel2";
            this.contractSplitContainer.Size = new System.Drawing.Size(777, 418);
            this.contractSplitContainer.SplitterPosition = 189;
            this.contractSplitContainer.TabIndex = 1;
            this.contractSplitContainer.Text = "spliContainer1";
            // 
            // navBarContract
            // 
            this.navBarContract.ActiveGroup = this.navBarGroupQuotation;
            this.navBarContract.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.navBarContract.ContentButtonHint = null;
            this.navBarContract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarContract.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroupQuotation});
            this.navBarContract.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.ApprovedNavBarItem,
            this.partialAprovedLink,
            this.navBarItem4,
            this.ReprovedNavBarItem2,
            this.PendingNavBarItem3,
            this.NewQuotationNavBarItem,
            this.EditQuotationNavBarItem,
            this.DeleteQuotationNavBarItem,
            this.finishQuotationNavItem,
            this.InQuotationNavBarItem,
            this.provisionOrder,
            this.navBarItemAll,
            this.navBarItemFinalized,
            this.reopenQuotation,
            this.pendingCorrectionLink,
            this.navBarSeparatorItem1,
            this.navBarSeparatorItem2,
            this.sendToSuppliers,
            this.navBarItemCloseRequestLines,
            this.navBarItemFinalizePricing});
            this.navBarContract.Location = new System.Drawing.Point(0, 0);
            this.navBarContract.Name = "navBarContract";
            this.navBarContract.OptionsNavPane.ExpandedWidth = 189;
            this.navBarContract.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarContract.Size = new System.Drawing.Size(189, 418);
            this.navBarContract.StoreDefaultPaintStyleName = true;
            this.navBarContract.TabIndex = 0;
            this.navBarContract.Text = "Contrato";
            // 
            // navBarGroupQuotation
            // 
            this.navBarGroupQuotation.Caption = "Cotação";
            this.navBarGroupQuotation.Expanded = true;
            this.navBarGroupQuotation.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAll),
            new DevExpress.XtraNavBar.NavBarItemLink(this.ApprovedNavBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.partialAprovedLink),
            new DevExpress.XtraNavBar.NavBarItemLink(this.ReprovedNavBarItem2),
            new DevExpress.XtraNavBar.NavBarItemLink(this.PendingNavBarItem3),
            new DevExpress.XtraNavBar.NavBarItemLink(this.pendingCorrectionLink),
            new DevExpress.XtraNavBar.NavBarItemLink(this.InQuotationNavBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemFinalized),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.NewQuotationNavBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.EditQuotationNavBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.DeleteQuotationNavBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.finishQuotationNavItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.provisionOrder),
            new DevExpress.XtraNavBar.NavBarItemLink(this.reopenQuotation),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCloseRequestLines),
            new DevExpress.XtraNavBar.NavBarItemLink(this.sendToSuppliers),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemFinalizePricing)});
            this.navBarGroupQuotation.Name = "navBarGroupQuotation";
            // 
            // navBarItemAll
            // 
            this.navBarItemAll.Caption = "Todas cotações";
            this.navBarItemAll.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_all;
            this.navBarItemAll.Name = "navBarItemAll";
            this.navBarItemAll.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAll_LinkClicked);
            // 
            // ApprovedNavBarItem
            // 
            this.ApprovedNavBarItem.Caption = "Aprovadas";
            this.ApprovedNavBarItem.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_active;
            this.ApprovedNavBarItem.Name = "ApprovedNavBarItem";
            this.ApprovedNavBarItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ApprovedNavBarItem_LinkClicked);
            // 
            // partialAprovedLink
            // 
            this.partialAprovedLink.Caption = "Parcialmente Aprovada";
            this.partialAprovedLink.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_active;
            this.partialAprovedLink.Name = "partialAprovedLink";
            this.partialAprovedLink.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.partialAprovedLink_LinkClicked);
            // 
            // ReprovedNavBarItem2
            // 
            this.ReprovedNavBarItem2.Caption = "Reprovadas";
            this.ReprovedNavBarItem2.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_reproved;
            this.ReprovedNavBarItem2.Name = "ReprovedNavBarItem2";
            this.ReprovedNavBarItem2.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ReprovedNavBarItem2_LinkClicked);
            // 
            // PendingNavBarItem3
            // 
            this.PendingNavBarItem3.Caption = "Pendente de Aprovação";
            this.PendingNavBarItem3.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_pending;
            this.PendingNavBarItem3.Name = "PendingNavBarItem3";
            this.PendingNavBarItem3.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.PendingNavBarItem3_LinkClicked);
            // 
            // pendingCorrectionLink
            // 
            this.pendingCorrectionLink.Caption = "Pendente de Correção";
            this.pendingCorrectionLink.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_pending;
            this.pendingCorrectionLink.Name = "pendingCorrectionLink";
            this.pendingCorrectionLink.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.pendingCorrectionLink_LinkClicked);
            // 
            // InQuotationNavBarItem
            // 
            this.InQuotationNavBarItem.Caption = "Em cotação";
            this.InQuotationNavBarItem.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_correted;
            this.InQuotationNavBarItem.Name = "InQuotationNavBarItem";
            this.InQuotationNavBarItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.InQuotationNavBarItem_LinkClicked);
            // 
            // navBarItemFinalized
            // 
            this.navBarItemFinalized.Caption = "Finalizadas";
            this.navBarItemFinalized.ImageOptions.LargeImage = global::ContractOne.UI.Properties.Resources.clipboard__pencil;
            this.navBarItemFinalized.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.clipboard__pencil;
            this.navBarItemFinalized.Name = "navBarItemFinalized";
            this.navBarItemFinalized.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemFinalized_LinkClicked);
            // 
            // navBarSeparatorItem1
            // 
            this.navBarSeparatorItem1.CanDrag = false;
            this.navBarSeparatorItem1.Enabled = false;
            this.navBarSeparatorItem1.Hint = null;
            this.navBarSeparatorItem1.Name = "navBarSeparatorItem1";
            // 
            // NewQuotationNavBarItem
            // 
            this.NewQuotationNavBarItem.Caption = "Nova";
            this.NewQuotationNavBarItem.Hint = "Criar uma nova cotação (F2)";
            this.NewQuotationNavBarItem.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_new;
            this.NewQuotationNavBarItem.Name = "NewQuotationNavBarItem";
            this.NewQuotationNavBarItem.LinkPressed += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NewQuotationNavBarItem_LinkPressed);
            // 
            // EditQuotationNavBarItem
            // 
            this.EditQuotationNavBarItem.Caption = "Editar";
            this.EditQuotationNavBarItem.Hint = "Editar cotação (F3)";
            this.EditQuotationNavBarItem.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_edit;
            this.EditQuotationNavBarItem.Name = "EditQuotationNavBarItem";
            this.EditQuotationNavBarItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.EditQuotationNavBarItem_LinkClicked);
            // 
            // DeleteQuotationNavBarItem
            // 
            this.DeleteQuotationNavBarItem.Caption = "Remover";
            this.DeleteQuotationNavBarItem.Hint = "Remover cotação (F4)";
            this.DeleteQuotationNavBarItem.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_cancel;
            this.DeleteQuotationNavBarItem.Name = "DeleteQuotationNavBarItem";
            this.DeleteQuotationNavBarItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.DeleteQuotationNavBarItem_LinkClicked);
            // 
            // finishQuotationNavItem
            // 
            this.finishQuotationNavItem.Caption = "Enviar para  Aprovação";
            this.finishQuotationNavItem.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.clipboard__pencil;
            this.finishQuotationNavItem.Name = "finishQuotationNavItem";
            this.finishQuotationNavItem.LinkPressed += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ReleaseQuotationForApprovalNavBarItem_LinkClicked);
            // 
            // provisionOrder
            // 
            this.provisionOrder.Caption = "Pedidos de Compra";
            this.provisionOrder.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.cart_put;
            this.provisionOrder.Name = "provisionOrder";
            this.provisionOrder.LinkPressed += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.provisionOrder_LinkPressed);
            // 
            // reopenQuotation
            // 
            this.reopenQuotation.Caption = "Reabrir Cotação";
            this.reopenQuotation.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.reopen_folder_16;
            this.reopenQuotation.Name = "reopenQuotation";
            this.reopenQuotation.LinkPressed += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ReopenQuotationLinkPressed);
            // 
            // navBarItemCloseRequestLines
            // 
            this.navBarItemCloseRequestLines.Caption = "Fechar Solicitações";
            this.navBarItemCloseRequestLines.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCloseRequestLines.ImageOptions.SmallImage")));
            this.navBarItemCloseRequestLines.Name = "navBarItemCloseRequestLines";
            // 
            // sendToSuppliers
            // 
            this.sendToSuppliers.Caption = "Enviar para fornecedores";
            this.sendToSuppliers.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.document_export;
            this.sendToSuppliers.Name = "sendToSuppliers";
            this.sendToSuppliers.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.SendToSupplierNavBarItem_LinkClicked);
            // 
            // navBarItemFinalizePricing
            // 
            this.navBarItemFinalizePricing.Caption = "Finalizar Precificação";
            this.navBarItemFinalizePricing.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemFinalizePricing.ImageOptions.SmallImage")));
            this.navBarItemFinalizePricing.Name = "navBarItemFinalizePricing";
            // 
            // navBarItem4
            // 
            this.navBarItem4.Name = "navBarItem4";
            // 
            // navBarSeparatorItem2
            // 
            this.navBarSeparatorItem2.CanDrag = false;
            this.navBarSeparatorItem2.Enabled = false;
            this.navBarSeparatorItem2.Hint = null;
            this.navBarSeparatorItem2.Name = "navBarSeparatorItem2";
            // 
            // QuotationsTabControl
            // 
            this.QuotationsTabControl.AppearancePage.Header.Options.UseTextOptions = true;
            this.QuotationsTabControl.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.QuotationsTabControl.AppearancePage.Header.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.QuotationsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.QuotationsTabControl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.QuotationsTabControl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.QuotationsTabControl.Location = new System.Drawing.Point(0, 0);
            this.QuotationsTabControl.Name = "QuotationsTabControl";
            this.QuotationsTabControl.SelectedTabPage = this.contractPage;
            this.QuotationsTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.QuotationsTabControl.Size = new System.Drawing.Size(582, 418);
            this.QuotationsTabControl.TabIndex = 0;
            this.QuotationsTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.contractPage});
            this.QuotationsTabControl.TabPageWidth = 75;
            // 
            // contractPage
            // 
            this.contractPage.Controls.Add(this.splitContractLines);
            this.contractPage.Controls.Add(this.lblFind);
            this.contractPage.Controls.Add(this.txtFind);
            this.contractPage.Name = "contractPage";
            this.contractPage.Size = new System.Drawing.Size(575, 411);
            this.contractPage.TabPageWidth = 60;
            this.contractPage.Text = "Cotações";
            // 
            // splitContractLines
            // 
            this.splitContractLines.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContractLines.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.splitContractLines.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContractLines.Horizontal = false;
            this.splitContractLines.Location = new System.Drawing.Point(-2, 33);
            this.splitContractLines.Name = "splitContractLines";
            // 
            // splitContractLines.Panel1
            // 
            this.splitContractLines.Panel1.Controls.Add(this.QuotationsGrid);
            this.splitContractLines.Panel1.Text = "Panel1";
            // 
            // splitContractLines.Panel2
            // 
            this.splitContractLines.Panel2.Controls.Add(this.tabContractLines);
            this.splitContractLines.Panel2.Text = "Panel2";
            this.splitContractLines.Size = new System.Drawing.Size(577, 378);
            this.splitContractLines.SplitterPosition = 195;
            this.splitContractLines.TabIndex = 4;
            this.splitContractLines.Text = "spliContainer2";
            // 
            // QuotationsGrid
            // 
            this.QuotationsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.QuotationsGrid.DontSavePosition = false;
            this.QuotationsGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.QuotationsGrid.Location = new System.Drawing.Point(0, 0);
            this.QuotationsGrid.MainView = this.QuotationsView;
            this.QuotationsGrid.Name = "QuotationsGrid";
            this.QuotationsGrid.Size = new System.Drawing.Size(577, 177);
            this.QuotationsGrid.TabIndex = 0;
            this.QuotationsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.QuotationsView});
            // 
            // QuotationsView
            // 
            this.QuotationsView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.QuotationsView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.QuotationsView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.QuotationsView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.QuotationsView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.QuotationsView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.QuotationsView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.QuotationsView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.QuotationsView.GridControl = this.QuotationsGrid;
            this.QuotationsView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.QuotationsView.Name = "QuotationsView";
            this.QuotationsView.OptionsDetail.AllowZoomDetail = false;
            this.QuotationsView.OptionsDetail.EnableMasterViewMode = false;
            this.QuotationsView.OptionsDetail.ShowDetailTabs = false;
            this.QuotationsView.OptionsDetail.SmartDetailExpand = false;
            this.QuotationsView.OptionsView.ColumnAutoWidth = false;
            this.QuotationsView.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.QuotationsView_ColumnWidthChanged);
            this.QuotationsView.ColumnPositionChanged += new System.EventHandler(this.QuotationsView_ColumnPositionChanged);
            this.QuotationsView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.QuotationsView_FocusedRowChanged);
            // 
            // tabContractLines
            // 
            this.tabContractLines.AppearancePage.Header.Options.UseTextOptions = true;
            this.tabContractLines.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tabContractLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabContractLines.Location = new System.Drawing.Point(0, 0);
            this.tabContractLines.Name = "tabContractLines";
            this.tabContractLines.SelectedTabPage = this.pageLines;
            this.tabContractLines.Size = new System.Drawing.Size(577, 195);
            this.tabContractLines.TabIndex = 0;
            this.tabContractLines.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageLines,
            this.pageSuppliers,
            this.pageAproval,
            this.orderPage});
            // 
            // pageLines
            // 
            this.pageLines.Controls.Add(this.QuotationLineGrid);
            this.pageLines.Name = "pageLines";
            this.pageLines.Size = new System.Drawing.Size(570, 168);
            this.pageLines.TabPageWidth = 70;
            this.pageLines.Text = "Insumos";
            // 
            // QuotationLineGrid
            // 
            this.QuotationLineGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.QuotationLineGrid.DontSavePosition = false;
            this.QuotationLineGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.QuotationLineGrid.Location = new System.Drawing.Point(0, 0);
            this.QuotationLineGrid.MainView = this.QuotationLineView;
            this.QuotationLineGrid.Name = "QuotationLineGrid";
            this.QuotationLineGrid.Size = new System.Drawing.Size(570, 168);
            this.QuotationLineGrid.TabIndex = 1;
            this.QuotationLineGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.QuotationLineView});
            // 
            // QuotationLineView
            // 
            this.QuotationLineView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.QuotationLineView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.QuotationLineView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.QuotationLineView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.QuotationLineView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.QuotationLineView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.QuotationLineView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.QuotationLineView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.QuotationLineView.GridControl = this.QuotationLineGrid;
            this.QuotationLineView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.QuotationLineView.Name = "QuotationLineView";
            this.QuotationLineView.OptionsDetail.AllowZoomDetail = false;
            this.QuotationLineView.OptionsDetail.EnableMasterViewMode = false;
            this.QuotationLineView.OptionsDetail.ShowDetailTabs = false;
            this.QuotationLineView.OptionsDetail.SmartDetailExpand = false;
            this.QuotationLineView.OptionsView.ColumnAutoWidth = false;
            this.QuotationLineView.OptionsView.ShowDetailButtons = false;
            this.QuotationLineView.OptionsView.ShowGroupPanel = false;
            this.QuotationLineView.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.QuotationLineView_ColumnWidthChanged);
            this.QuotationLineView.ColumnPositionChanged += new System.EventHandler(this.QuotationLineView_ColumnPositionChanged);
            // 
            // pageSuppliers
            // 
            this.pageSuppliers.Controls.Add(this.suppliersGrid);
            this.pageSuppliers.Name = "pageSuppliers";
            this.pageSuppliers.Size = new System.Drawing.Size(699, 168);
            this.pageSuppliers.TabPageWidth = 70;
            this.pageSuppliers.Text = "Fornecedores";
            // 
            // suppliersGrid
            // 
            this.suppliersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.suppliersGrid.DontSavePosition = false;
            this.suppliersGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.suppliersGrid.Location = new System.Drawing.Point(0, 0);
            this.suppliersGrid.MainView = this.suppliersView;
            this.suppliersGrid.Name = "suppliersGrid";
            this.suppliersGrid.Size = new System.Drawing.Size(699, 168);
            this.suppliersGrid.TabIndex = 2;
            this.suppliersGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.suppliersView});
            // 
            // suppliersView
            // 
            this.suppliersView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.suppliersView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.suppliersView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.suppliersView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.suppliersView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.suppliersView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.suppliersView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.suppliersView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.suppliersView.GridControl = this.suppliersGrid;
            this.suppliersView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.suppliersView.Name = "suppliersView";
            this.suppliersView.OptionsCustomization.AllowColumnMoving = false;
            this.suppliersView.OptionsCustomization.AllowFilter = false;
            this.suppliersView.OptionsCustomization.AllowGroup = false;
            this.suppliersView.OptionsCustomization.AllowSort = false;
            this.suppliersView.OptionsDetail.AllowZoomDetail = false;
            this.suppliersView.OptionsDetail.EnableMasterViewMode = false;
            this.suppliersView.OptionsDetail.ShowDetailTabs = false;
            this.suppliersView.OptionsDetail.SmartDetailExpand = false;
            this.suppliersView.OptionsView.ColumnAutoWidth = false;
            this.suppliersView.OptionsView.ShowDetailButtons = false;
            this.suppliersView.OptionsView.ShowGroupPanel = false;
            this.suppliersView.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.suppliersView_ColumnWidthChanged);
            this.suppliersView.ColumnPositionChanged += new System.EventHandler(this.suppliersView_ColumnPositionChanged);
            // 
            // pageAproval
            // 
            this.pageAproval.Controls.Add(this.ApprovalGrid);
            this.pageAproval.Controls.Add(this.approvalContractPainel);
            this.pageAproval.Name = "pageAproval";
            this.pageAproval.PageVisible = false;
            this.pageAproval.Size = new System.Drawing.Size(699, 168);
            this.pageAproval.TabPageWidth = 100;
            this.pageAproval.Text = "Níveis de Aprovação";
            // 
            // ApprovalGrid
            // 
            this.ApprovalGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ApprovalGrid.DontSavePosition = false;
            this.ApprovalGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.ApprovalGrid.Location = new System.Drawing.Point(0, 0);
            this.ApprovalGrid.MainView = this.ApprovalView;
            this.ApprovalGrid.Name = "ApprovalGrid";
            this.ApprovalGrid.Size = new System.Drawing.Size(699, 138);
            this.ApprovalGrid.TabIndex = 1;
            this.ApprovalGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ApprovalView});
            // 
            // ApprovalView
            // 
            this.ApprovalView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.ApprovalView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.ApprovalView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.ApprovalView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.ApprovalView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.ApprovalView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.ApprovalView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.ApprovalView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.ApprovalView.GridControl = this.ApprovalGrid;
            this.ApprovalView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.ApprovalView.Name = "ApprovalView";
            this.ApprovalView.OptionsCustomization.AllowColumnMoving = false;
            this.ApprovalView.OptionsCustomization.AllowFilter = false;
            this.ApprovalView.OptionsCustomization.AllowGroup = false;
            this.ApprovalView.OptionsCustomization.AllowSort = false;
            this.ApprovalView.OptionsDetail.AllowZoomDetail = false;
            this.ApprovalView.OptionsDetail.EnableMasterViewMode = false;
            this.ApprovalView.OptionsDetail.ShowDetailTabs = false;
            this.ApprovalView.OptionsDetail.SmartDetailExpand = false;
            this.ApprovalView.OptionsView.ColumnAutoWidth = false;
            this.ApprovalView.OptionsView.ShowDetailButtons = false;
            this.ApprovalView.OptionsView.ShowGroupPanel = false;
            this.ApprovalView.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.ApprovalView_ColumnWidthChanged);
            this.ApprovalView.ColumnPositionChanged += new System.EventHandler(this.ApprovalView_ColumnPositionChanged);
            // 
            // approvalContractPainel
            // 
            this.approvalContractPainel.Controls.Add(this.correctionRequestButton);
            this.approvalContractPainel.Controls.Add(this.disapprovedButton);
            this.approvalContractPainel.Controls.Add(this.approveButton);
            this.approvalContractPainel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.approvalContractPainel.Location = new System.Drawing.Point(0, 138);
            this.approvalContractPainel.Name = "approvalContractPainel";
            this.approvalContractPainel.Size = new System.Drawing.Size(699, 30);
            this.approvalContractPainel.TabIndex = 3;
            // 
            // correctionRequestButton
            // 
            this.correctionRequestButton.Location = new System.Drawing.Point(165, 3);
            this.correctionRequestButton.Name = "correctionRequestButton";
            this.correctionRequestButton.Size = new System.Drawing.Size(112, 23);
            this.correctionRequestButton.TabIndex = 0;
            this.correctionRequestButton.Text = "Pedido de Correção";
            // 
            // disapprovedButton
            // 
            this.disapprovedButton.Location = new System.Drawing.Point(84, 3);
            this.disapprovedButton.Name = "disapprovedButton";
            this.disapprovedButton.Size = new System.Drawing.Size(75, 23);
            this.disapprovedButton.TabIndex = 0;
            this.disapprovedButton.Text = "Reprovar";
            // 
            // approveButton
            // 
            this.approveButton.Location = new System.Drawing.Point(3, 3);
            this.approveButton.Name = "approveButton";
            this.approveButton.Size = new System.Drawing.Size(75, 23);
            this.approveButton.TabIndex = 0;
            this.approveButton.Text = "Aprovar";
            // 
            // orderPage
            // 
            this.orderPage.Controls.Add(this.spliContainer1);
            this.orderPage.Name = "orderPage";
            this.orderPage.Size = new System.Drawing.Size(699, 168);
            this.orderPage.TabPageWidth = 100;
            this.orderPage.Text = "Pedido de Compras";
            // 
            // spliContainer1
            // 
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainer1.Location = new System.Drawing.Point(0, 0);
            this.spliContainer1.Name = "spliContainer1";
            // 
            // spliContainer1.Panel1
            // 
            this.spliContainer1.Panel1.Controls.Add(this.orderGrid);
            this.spliContainer1.Panel1.Text = "Panel1";
            // 
            // spliContainer1.Panel2
            // 
            this.spliContainer1.Panel2.Controls.Add(this.dataGridApprovalFlow);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(699, 168);
            this.spliContainer1.SplitterPosition = 223;
            this.spliContainer1.TabIndex = 4;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // orderGrid
            // 
            this.orderGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.orderGrid.DontSavePosition = false;
            this.orderGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.orderGrid.Location = new System.Drawing.Point(0, 0);
            this.orderGrid.MainView = this.orderView;
            this.orderGrid.Name = "orderGrid";
            this.orderGrid.Size = new System.Drawing.Size(470, 168);
            this.orderGrid.TabIndex = 3;
            this.orderGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.orderView});
            // 
            // orderView
            // 
            this.orderView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.orderView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.orderView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.orderView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.orderView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.orderView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.orderView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.orderView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.orderView.GridControl = this.orderGrid;
            this.orderView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.orderView.Name = "orderView";
            this.orderView.OptionsCustomization.AllowColumnMoving = false;
            this.orderView.OptionsCustomization.AllowFilter = false;
            this.orderView.OptionsCustomization.AllowGroup = false;
            this.orderView.OptionsCustomization.AllowSort = false;
            this.orderView.OptionsDetail.AllowZoomDetail = false;
            this.orderView.OptionsDetail.EnableMasterViewMode = false;
            this.orderView.OptionsDetail.ShowDetailTabs = false;
            this.orderView.OptionsDetail.SmartDetailExpand = false;
            this.orderView.OptionsView.ColumnAutoWidth = false;
            this.orderView.OptionsView.ShowDetailButtons = false;
            this.orderView.OptionsView.ShowGroupPanel = false;
            this.orderView.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.orderView_ColumnWidthChanged);
            this.orderView.ColumnPositionChanged += new System.EventHandler(this.orderView_ColumnPositionChanged);
            // 
            // dataGridApprovalFlow
            // 
            this.dataGridApprovalFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridApprovalFlow.DontSavePosition = false;
            this.dataGridApprovalFlow.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridApprovalFlow.Location = new System.Drawing.Point(0, 0);
            this.dataGridApprovalFlow.MainView = this.gridViewApprovalFlow;
            this.dataGridApprovalFlow.Name = "dataGridApprovalFlow";
            this.dataGridApprovalFlow.Size = new System.Drawing.Size(223, 168);
            this.dataGridApprovalFlow.TabIndex = 7;
            this.dataGridApprovalFlow.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewApprovalFlow});
            // 
            // gridViewApprovalFlow
            // 
            this.gridViewApprovalFlow.GridControl = this.dataGridApprovalFlow;
            this.gridViewApprovalFlow.Name = "gridViewApprovalFlow";
            this.gridViewApprovalFlow.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewApprovalFlow.OptionsView.ColumnAutoWidth = false;
            this.gridViewApprovalFlow.OptionsView.ShowGroupPanel = false;
            this.gridViewApprovalFlow.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewApprovalFlow_ColumnWidthChanged);
            this.gridViewApprovalFlow.ColumnPositionChanged += new System.EventHandler(this.gridViewApprovalFlow_ColumnPositionChanged);
            // 
            // lblFind
            // 
            this.lblFind.Font = new System.Drawing.Font("Tahoma", 6.24F);
            this.lblFind.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblFind.LinkedTo = this.txtFind;
            this.lblFind.Location = new System.Drawing.Point(3, 3);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(80, 17);
            this.lblFind.TabIndex = 2;
            this.lblFind.Text = "Pesquisar";
            // 
            // txtFind
            // 
            this.txtFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFind.DataSourceInformation = null;
            this.txtFind.Location = new System.Drawing.Point(83, 3);
            this.txtFind.Name = "txtFind";
            this.txtFind.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtFind.Properties.Appearance.Options.UseFont = true;
            this.txtFind.Properties.Appearance.Options.UseTextOptions = true;
            this.txtFind.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtFind.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFind.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtFind.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtFind.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtFind.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtFind.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtFind.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFind.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtFind.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtFind.Properties.AutoHeight = false;
            this.txtFind.Properties.DisplayFormat.FormatString = "n0";
            this.txtFind.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFind.Properties.EditFormat.FormatString = "n0";
            this.txtFind.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFind.Size = new System.Drawing.Size(317, 17);
            this.txtFind.TabIndex = 1;
            this.txtFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFind_KeyDown);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOk.Location = new System.Drawing.Point(12, 437);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 2;
            this.cmdOk.Text = "Fechar";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // navBarItem2
            // 
            this.navBarItem2.Caption = "Aprovadas";
            this.navBarItem2.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_active;
            this.navBarItem2.Name = "navBarItem2";
            // 
            // navBarItem3
            // 
            this.navBarItem3.Caption = "Aprovadas";
            this.navBarItem3.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.form_list_show_active;
            this.navBarItem3.Name = "navBarItem3";
            // 
            // QuotationsForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdOk;
            this.ClientSize = new System.Drawing.Size(796, 472);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.contractSplitContainer);
            this.IconOptions.ShowIcon = false;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "QuotationsForm";
            this.Text = "Cotações";
            this.Load += new System.EventHandler(this.frmQuotationManagement_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QuotationsForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.contractSplitContainer.Panel1)).EndInit();
            this.contractSplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contractSplitContainer.Panel2)).EndInit();
            this.contractSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contractSplitContainer)).EndInit();
            this.contractSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarContract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuotationsTabControl)).EndInit();
            this.QuotationsTabControl.ResumeLayout(false);
            this.contractPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContractLines.Panel1)).EndInit();
            this.splitContractLines.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContractLines.Panel2)).EndInit();
            this.splitContractLines.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContractLines)).EndInit();
            this.splitContractLines.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.QuotationsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuotationsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabContractLines)).EndInit();
            this.tabContractLines.ResumeLayout(false);
            this.pageLines.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.QuotationLineGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuotationLineView)).EndInit();
            this.pageSuppliers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.suppliersGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.suppliersView)).EndInit();
            this.pageAproval.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ApprovalGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApprovalView)).EndInit();
            this.approvalContractPainel.ResumeLayout(false);
            this.orderPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.orderGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridApprovalFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewApprovalFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        

        /// <summary>
        /// The order of the steps matters. Controls must exist before FormatControls can format
        /// them, layouts are restored over the formatted columns, and DataSourceChanged is
        /// subscribed only after the first FillQuotationLines call.
        /// </summary>
        public QuotationsForm() {
            // Read permission is checked first, before any control or service is created.
            Permission.HasPermission(Security.Quotation, Obberel.DI.B1.UserPermissions.PermissionType.Read, true);

            //Inicializa as propriedades do form
            InitializeComponent();

            //Inicializa os services

            _percCalculator = new ContractOne.Common.Helpers.PercentageCalculator();
            _sboRepository = new ContractOne.DI.Sbo.SboRepository();
            // The quotation repository is created directly, while the services below come from
            // AppContractOneKernel with this form passed to Resolve.
            _quotationRepository = new ContractOne.Infra.Quotations.QuotationRepository();
            _reqPurchaseServ = ContractOne.DependencyInjection.AppContractOneKernel.Resolve<ContractOne.DI.Supply.IRequestPurchaseLineSboService>(this);
            _quotationSaveService = ContractOne.DependencyInjection.AppContractOneKernel.Resolve<ContractOne.DI.Supply.Quotations.IQuotationService>(this);
            _settingService = ContractOne.DependencyInjection.AppContractOneKernel.Resolve<ContractOne.DI.Settings.Services.ISettingService>(this);
            _quotationAtachService = ContractOne.DependencyInjection.AppContractOneKernel.Resolve<ContractOne.DI.Supply.Quotations.IQuotationAtachService>(this);
            _attachmentSboService = ContractOne.DependencyInjection.AppContractOneKernel.Resolve<ContractOne.DI.Sbo.Interfaces.IAttachmentSboService>(this);
            //Formata os controles do formulário
            FormatControls();

            //Restaura os layout do form
            RestoreLayouts();

            //Preenche as linhas com as quotações
            FillQuotationLines();

            //Inicializa e formata os eventos
            this.QuotationsView.DataSourceChanged += QuotationsView_DataSourceChanged;
            this.navBarItemFinalizePricing.LinkClicked += NavBarItemFinalizePricing_LinkClicked;

            // This links the request-purchase service's progress events to the splash wait form
            // handlers in the SboService region.
            SetEventsFromService(_reqPurchaseServ);

            //Desbilita a navbaritem por agora
            this.navBarItemCloseRequestLines.Visible = false;

            //Defina textos que podem ser multi idioma
            SetAllText();

        }

        private void NavBarItemCloseRequestLines_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                string _db = Program.GetCompanyDb();
                Quotation _quotationSelected = this.QuotationsView.GetSelected<Quotation>();
                if (_quotationSelected == null) throw new Exception(LanguageExtension.i18n("Por favor, selecione uma cotação"));
                if (!this.ConfirmQuertion(LanguageExtension.i18n("Deseja fechar as solicitações de compra vinculadas a cotação?"))) return;
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                Setting _setting = Setting.GetSetting();
                _quotationSaveService.ClosePurchaseRequestByLines(_quotationSelected.Id, _setting);
                FillQuotations(_quotationSelected.StatusEnum, 0);

                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CloseWaitForm();
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// The handler needs a focused quotation and a confirmation. After FinalizePricing it
        /// reloads the list using the status held on the selected row object, and passes id 0 so
        /// the previous focused row is kept if it still fits.
        /// </summary>
        private void NavBarItemFinalizePricing_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Quotation _quotationSelected = this.QuotationsView.GetSelected<Quotation>();
                if (_quotationSelected == null) throw new Exception(LanguageExtension.i18n("Por favor, selecione uma cotação"));
                // If the user declines, the handler returns early, and the finally block still
                // resets the cursor.
                if (!this.ConfirmQuertion(LanguageExtension.i18n("Deseja finalizar precificação da cotação selecionada?"))) return;
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                _quotationSaveService.FinalizePricing(_quotationSelected.Id);
                FillQuotations(_quotationSelected.StatusEnum, 0);

                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));

            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// This runs whenever QuotationsGrid is given a new list, from FillQuotations or
        /// SearchQuotation. It updates the link states and detail grids for whichever row is
        /// focused after the rebind. Unlike the focus handler, it does not call SetIfCanCancel.
        /// </summary>
        private void QuotationsView_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                SetProvisionOrderVisibleOrFalse();

                SetCaptionEditOrVisualize();

                FillQuotationLines();

                FillOrders();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }

        }

        /// <summary>
        /// Each view's saved layout is loaded through RestoreLayoutFromRegistry. The constructor
        /// calls this after FormatControls, so the stored layout is applied over the formatted
        /// columns.
        /// </summary>
        private void RestoreLayouts()
        {

            RestoreLayoutFromRegistry(this.QuotationsView);

            RestoreLayoutFromRegistry(this.QuotationsView);

            RestoreLayoutFromRegistry(this.QuotationLineView);

            RestoreLayoutFromRegistry(this.QuotationLineView);

            RestoreLayoutFromRegistry(this.suppliersView);

            RestoreLayoutFromRegistry(this.suppliersView);

            RestoreLayoutFromRegistry(this.ApprovalView);

            RestoreLayoutFromRegistry(this.ApprovalView);

            RestoreLayoutFromRegistry(this.orderView);

            RestoreLayoutFromRegistry(this.orderView);

            RestoreLayoutFromRegistry(this.gridViewApprovalFlow);

            RestoreLayoutFromRegistry(this.gridViewApprovalFlow);

        }

        /// <summary>
        /// A single DBContractOne instance is passed to every grid formatter below, and each lookup
        /// parameter reads id-to-description pairs through it.
        /// </summary>
        private void FormatControls()
        {
            DBContractOne _dbContract = new DBContractOne();

            #region Formatação da Grid
            // This lookup maps the quotation's StatusId to the ID and Description columns of the
            // QuotationStatusEnum table, so the grid shows names instead of numbers.
            var _quotationStatus = GridViewExtensionAdapter.CreateFormatGridParam<QuotationStatus>(_dbContract, Quotation.FieldsName.StatusId, TableAdapterDomain<QuotationStatusEnum>.FieldsName.ID, TableAdapterDomain<QuotationStatusEnum>.FieldsName.Description);
            QuotationsView.FormatGrid<Quotation>(_dbContract, _quotationStatus);
            QuotationsView.SetColors();
            QuotationsView.CreateMenuLocalized();
            // The document type column is formatted but then hidden.
            QuotationsView.SetVisible(new List<string>() { Quotation.FieldsName.TypeDocumentId }, false);
            #endregion

            #region Formatação da Grid de aprovação
            // Each formatter below configures one detail view and can be changed without affecting
            // the others.
            this.FormatSequenceApproval(_dbContract);
            #endregion

            #region Formatação da Grid de QuotationLines
            this.FormatQuotationLine(_dbContract);
            #endregion

            #region Formatação da Grid de Order
            this.FormatOrder(_dbContract);
            #endregion

            #region Formatação da Gird de Supplier
            this.FormatSupplier(_dbContract);
            #endregion

            #region Formatação da Grid de QuotationApprovalFlow
            this.FormatQuotationApprovalFlowStatus(_dbContract);
            #endregion
        }

        /// <summary>
        /// Four lookups turn the status, company, place and range-type ids into descriptions. After
        /// that, only the sequence name, buyer, approver, status and reason columns stay visible.
        /// </summary>
        private void FormatQuotationApprovalFlowStatus(DBContractOne _dbContract)
        {
            var _approvalFlowStatus = GridViewExtensionAdapter.CreateFormatGridParam<ApprovalFlowStatus>(_dbContract, ApprovalFlow.FieldsName.StatusId, TableAdapterDomain<ApprovalFlowStatusEnum>.FieldsName.ID, TableAdapterDomain<ApprovalFlowStatusEnum>.FieldsName.Description);
            var _company = GridViewExtension.CreateFormatGridParam<CompanySource>(_dbContract, ApprovalFlow.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);
            var _place = GridViewExtensionAdapter.CreateFormatGridParam<ApprovalPlace>(_dbContract, ApprovalFlow.FieldsName.PlaceId, TableAdapterDomain<ApprovalPlaceEnum>.FieldsName.ID, TableAdapterDomain<ApprovalPlaceEnum>.FieldsName.Description);
            var _rangeType = GridViewExtensionAdapter.CreateFormatGridParam<ApprovalRangeType>(_dbContract, ApprovalFlow.FieldsName.RangeTypeId, TableAdapterDomain<ApprovalRangeTypeEnum>.FieldsName.ID, TableAdapterDomain<ApprovalRangeTypeEnum>.FieldsName.Description);

            gridViewApprovalFlow.FormatGrid<ApprovalFlow>(_dbContract,
                                                            _approvalFlowStatus,
                                                            _company,
                                                            _place,
                                                            _rangeType);

            gridViewApprovalFlow.SetVisbleOnly(new List<string>() { ApprovalFlow.FieldsName.SeqName,
                                                                ApprovalFlow.FieldsName.UserName,
                                                                ApprovalFlow.FieldsName.UserApproval,
                                                                ApprovalFlow.FieldsName.StatusId,
                                                                ApprovalFlow.FieldsName.Reason });

            // The captions are replaced after the visibility call, and both texts pass through
            // i18n.
            gridViewApprovalFlow.Columns[ApprovalFlow.FieldsName.UserName].Caption = LanguageExtension.i18n("Comprador");
            gridViewApprovalFlow.Columns[ApprovalFlow.FieldsName.UserApproval].Caption = LanguageExtension.i18n("Aprovador");
        }

        /// <summary>
        /// The payment-term and project lookups read from the company database named by
        /// Program.GetCompanyDb. The status, doc-type, company and pre-invoice lookups read through
        /// dbContract.
        /// </summary>
        private void FormatOrder(DBContractOne dbContract)
        {

            string _db = Program.GetCompanyDb();
            var _docTypeGridParam = GridViewExtensionAdapter.CreateFormatGridParam<QuotationDestinationDocType>(dbContract, PurchaseOrder.FieldsName.TypeId, TableAdapterDomain<QuotationDestinationDocTypeEnum>.FieldsName.ID, TableAdapterDomain<QuotationDestinationDocTypeEnum>.FieldsName.Description);
            var _statusGridParam = GridViewExtensionAdapter.CreateFormatGridParam<QuotationStatus>(dbContract, PurchaseOrder.FieldsName.StatusId, TableAdapterDomain<QuotationStatusEnum>.FieldsName.ID, TableAdapterDomain<QuotationStatusEnum>.FieldsName.Description);
            var _companyGridParam = GridViewExtension.CreateFormatGridParam<CompanySource>(dbContract, PurchaseOrder.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);
            var _conditionPaymentGridParam = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.PaymentTerms.PaymentTerm>(_db, PurchaseOrder.FieldsName.GroupNum, Obberel.DI.B1.PaymentTerms.PaymentTerm.FieldsName.GroupNum, Obberel.DI.B1.PaymentTerms.PaymentTerm.FieldsName.PymntGroup);
            var _projectGridParam = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Projects.ProjectCode>(_db, PurchaseOrder.FieldsName.PrjCode, Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode, Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName);
            var _statusPreInvoiceGridParam = GridViewExtensionAdapter.CreateFormatGridParam<PreInvoiceStatus>(dbContract, PurchaseOrder.FieldsName.PreInvoiceStatusId, TableAdapterDomain<PreInvoiceStatusEnum>.FieldsName.ID, TableAdapterDomain<PreInvoiceStatusEnum>.FieldsName.Description);
            var _statusPreInvoiceFreightGridParam = GridViewExtensionAdapter.CreateFormatGridParam<PreInvoiceStatus>(dbContract, PurchaseOrder.FieldsName.PreInvoiceFreightStatusId, TableAdapterDomain<PreInvoiceStatusEnum>.FieldsName.ID, TableAdapterDomain<PreInvoiceStatusEnum>.FieldsName.Description);

            // This empty order instance is used only for its Collumns definition, which FormatGrid
            // builds the columns from.
            PurchaseOrder _purchaseOrder = new ContractOne.DI.Supply.Quotations.PurchaseOrder();

            #region Formatando Grid de Pedido

            orderGrid.DontSavePosition = true;
            // This list gives the column order that OrderByAndVisible applies, starting with
            // status, type, company and document entry.
            var _pedidoOrder = new List<string> { PurchaseOrder.FieldsName.StatusId, PurchaseOrder.FieldsName.TypeId, PurchaseOrder.FieldsName.CompanyId, PurchaseOrder.FieldsName.DocEntry,
                                                      PurchaseOrder.FieldsName.PreInvoiceStatusId, PurchaseOrder.FieldsName.DocEntryFreight, PurchaseOrder.FieldsName.PreInvoiceFreightStatusId,
                                                      PurchaseOrder.FieldsName.CardCode, PurchaseOrder.FieldsName.CardName, PurchaseOrder.FieldsName.GroupNum, PurchaseOrder.FieldsName.PeyMethodCode,
                                                      PurchaseOrder.FieldsName.DiscPrcnt, PurchaseOrder.FieldsName.DiscSum, PurchaseOrder.FieldsName.DocTotal,
                                                      PurchaseOrder.FieldsName.Carrier, PurchaseOrder.FieldsName.PrjCode
                                                    };

            this.orderView.FormatGrid(_purchaseOrder.Collumns, _statusGridParam, _companyGridParam, _conditionPaymentGridParam, _docTypeGridParam, _projectGridParam, _statusPreInvoiceGridParam, _statusPreInvoiceFreightGridParam);
            this.orderView.OrderByAndVisible(_pedidoOrder);
            this.orderView.SetAllVisible(true);
            // CardCode and Carrier open the business partner. DocEntry and DocEntryFreight go
            // through handlers that choose between opening a draft and opening a purchase order.
            this.orderView.Columns[PurchaseOrder.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.loBusinessPartner);
            this.orderView.Columns[PurchaseOrder.FieldsName.Carrier].SetLinkedButton(BoLinkedObject.loBusinessPartner);
            this.orderView.Columns[PurchaseOrder.FieldsName.DocEntry].SetLinkedButton(ShowPurchaseOrder);
            this.orderView.Columns[PurchaseOrder.FieldsName.DocEntryFreight].SetLinkedButton(ShowPurchaseOrderFreight);
            // These columns are set read-only, so their link buttons open records but the values
            // cannot be edited in the grid.
            this.orderView.Columns[PurchaseOrder.FieldsName.CardCode].OptionsColumn.ReadOnly = true;
            this.orderView.Columns[PurchaseOrder.FieldsName.Carrier].OptionsColumn.ReadOnly = true;
            this.orderView.Columns[PurchaseOrder.FieldsName.PrjCode].OptionsColumn.ReadOnly = true;
            this.orderView.Columns[PurchaseOrder.FieldsName.DocEntry].OptionsColumn.ReadOnly = true;
            this.orderView.Columns[PurchaseOrder.FieldsName.DocEntryFreight].OptionsColumn.ReadOnly = true;
            // Orders are grouped by company, so FillOrders expands every group after each load.
            this.orderView.Columns[PurchaseOrder.FieldsName.CompanyId].Group();

            // FormatOrder runs once from the constructor, so these handlers are subscribed only
            // once.
            orderView.RowCellStyle += orderView_RowCellStyle;
            orderView.CustomColumnDisplayText += orderView_CustomColumnDisplayText;
            orderView.FocusedRowChanged += orderView_FocusedRowChanged;

            #endregion
        }

        /// <summary>
        /// Focusing an order loads its approval flow by the order's Id. When no order is selected,
        /// the handler returns and the flow grid keeps its previous rows.
        /// </summary>
        private void orderView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                var _order = orderView.GetSelected<PurchaseOrder>();
                if (_order == null) return;
                FillQuotationApprovalFlow(_order.Id);
            }
            catch (Exception exc)
            {
                ShowMessageError(exc);
            }

        }

        /// <summary>
        /// Only the StatusId cell of a pending-approval order that has a pending flow is
        /// recoloured. The colours come from the first pending flow's sequence record, which is
        /// fetched each time a matching cell is painted.
        /// </summary>
        private void orderView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {

            //Aplica cor para linhas de aprovação em pendentes
            if (!orderView.IsValidRowHandle(e.RowHandle) || e.Column.FieldName != PurchaseOrder.FieldsName.StatusId) return;

            PurchaseOrder _order = orderView.GetRow(e.RowHandle) as PurchaseOrder;

            if (_order == null || _order.StatusEnum != QuotationStatusEnum.PendingApproval) return;

            var _approvalFlow = _order.GetFirstApprovalFlowPendingOrNull();

            if (_approvalFlow == null) return;

            var _approvalSeq = DBContractOne.GetByKey<ApprovalPatternSeq>(_approvalFlow.SequenceId, LanguageExtension.i18n("Sequência da Aprovação"));

            // Color.FromArgb(int) reads each stored integer as a 32-bit ARGB value.
            e.Appearance.BackColor = Color.FromArgb(_approvalSeq.BackColor);
            e.Appearance.ForeColor = Color.FromArgb(_approvalSeq.ForeColor);
        }

        /// <summary>
        /// This uses the same filter as orderView_RowCellStyle. Because the event supplies a
        /// data-source index rather than a row handle, the index is converted with GetRowHandle
        /// first.
        /// </summary>
        private void orderView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            ColumnView _viewQuotation = (sender as ColumnView);

            int _rowHandle = _viewQuotation.GetRowHandle(e.ListSourceRowIndex);

            if (!orderView.IsValidRowHandle(_rowHandle) || e.Column.FieldName != PurchaseOrder.FieldsName.StatusId) return;

            PurchaseOrder _order = orderView.GetRow(_rowHandle) as PurchaseOrder;

            if (_order == null || _order.StatusEnum != QuotationStatusEnum.PendingApproval) return;

            var _seqPend = _order.GetFirstApprovalFlowPendingOrNull();

            if (_seqPend == null) return;

            var _approvalSeq = DBContractOne.GetByKey<ApprovalPatternSeq>(_seqPend.SequenceId, LanguageExtension.i18n("Sequência da Aprovação"));
            var _status = DBContractOne.GetByKey<QuotationStatus>(_order.StatusId, LanguageExtension.i18n("Status da Aprovação"));

            // For example, a status described as D with a pending sequence whose SeqId is 3 and
            // Name is N is shown as "D - [3-N]".
            e.DisplayText = $"{_status.Description} - [{_approvalSeq.SeqId}-{_approvalSeq.Name}]";
        }

        /// <summary>
        /// The focused order's DocEntry is opened as a draft while its pre-invoice is pending or
        /// disapproved, and as a purchase order otherwise. Errors go to the status bar, not a
        /// dialog.
        /// </summary>
        private void ShowPurchaseOrder(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                PurchaseOrder _po = orderView.GetFocusedRow() as PurchaseOrder;

                if (_po == null) throw new Exception(LanguageExtension.i18n("Selecione uma linha"));

                int _docEntry = _po.DocEntry;

                if (_po.IsPreInvoicePendingOrDisapproved())
                    _linkedHelper.ShowDocument(sender, _docEntry, BoLinkedObject.loDrafts.To<int>());
                else
                    _linkedHelper.ShowDocument(sender, _docEntry, BoLinkedObject.loPurchaseOrder.To<int>());

            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// This mirrors ShowPurchaseOrder for the freight document. It uses DocEntryFreight and the
        /// freight pre-invoice status to choose between draft and purchase order.
        /// </summary>
        private void ShowPurchaseOrderFreight(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                PurchaseOrder _po = orderView.GetFocusedRow() as PurchaseOrder;

                if (_po == null) throw new Exception(LanguageExtension.i18n("Selecione uma linha"));

                int _docEntry = _po.DocEntryFreight;

                if (_po.IsPreInvoiceFreightPendingOrDisapproved())
                    _linkedHelper.ShowDocument(sender, _docEntry, BoLinkedObject.loDrafts.To<int>());
                else
                    _linkedHelper.ShowDocument(sender, _docEntry, BoLinkedObject.loPurchaseOrder.To<int>());

            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Eleven columns are chosen explicitly. The last-price payment group is looked up in the
        /// company database, and the status and doc type are looked up through dbContractOne.
        /// </summary>
        private void FormatQuotationLine(DBContractOne dbContractOne)
        {

            QuotationLine _quotationLine = DBContractOne.CreateObject<QuotationLine>();

            TableAdapterFieldCollection _fields = new TableAdapterFieldCollection
            {
                    _quotationLine.Collumns[QuotationLine.FieldsName.DocTypeId],
                    _quotationLine.Collumns[QuotationLine.FieldsName.StatusId],
                    _quotationLine.Collumns[QuotationLine.FieldsName.ItemCode],
                    _quotationLine.Collumns[QuotationLine.FieldsName.ItemName],
                    _quotationLine.Collumns[QuotationLine.FieldsName.MeasureUnitId],
                    _quotationLine.Collumns[QuotationLine.FieldsName.Quantity],
                    _quotationLine.Collumns[QuotationLine.FieldsName.LastPrice],
                    _quotationLine.Collumns[QuotationLine.FieldsName.DocEntryLastPrice],
                    _quotationLine.Collumns[QuotationLine.FieldsName.DateLastPrice],
                    _quotationLine.Collumns[QuotationLine.FieldsName.MeasureUnitIdLastPrice],
                    _quotationLine.Collumns[QuotationLine.FieldsName.GroupNumLastPrice]
            };
            var _conditionPayment = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.PaymentTerms.PaymentTerm>(Program.GetCompanyDb(), QuotationLine.FieldsName.GroupNumLastPrice, Obberel.DI.B1.PaymentTerms.PaymentTerm.FieldsName.GroupNum, Obberel.DI.B1.PaymentTerms.PaymentTerm.FieldsName.PymntGroup);
            var _statusGridParam = GridViewExtensionAdapter.CreateFormatGridParam<QuotationStatus>(dbContractOne, QuotationLine.FieldsName.StatusId, TableAdapterDomain<QuotationStatusEnum>.FieldsName.ID, TableAdapterDomain<QuotationStatusEnum>.FieldsName.Description);
            var _docTypeGridparam = GridViewExtensionAdapter.CreateFormatGridParam<QuotationDestinationDocType>(dbContractOne, QuotationLine.FieldsName.DocTypeId, TableAdapterDomain<QuotationDestinationDocTypeEnum>.FieldsName.ID, TableAdapterDomain<QuotationDestinationDocTypeEnum>.FieldsName.Description);

            this.QuotationLineView.FormatGrid(_fields, _statusGridParam, _docTypeGridparam, _conditionPayment);
            this.QuotationLineView.SetColors();
            this.QuotationLineView.Columns[QuotationLine.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.loItem);
            // The LastPrice button opens the item's last purchase through
            // ShowQuatationPurchaseLast.
            this.QuotationLineView.Columns[QuotationLine.FieldsName.LastPrice].SetLinkedButton(ShowQuatationPurchaseLast);
            // DocTypeId gets a lookup but is then hidden, as in the master grid.
            this.QuotationLineView.SetVisible(new List<string>() { QuotationLine.FieldsName.DocTypeId }, false);
        }

        /// <summary>
        /// Fourteen supplier columns are shown. ConditionPayment is translated through the
        /// payment-term GroupNum to PymntGroup lookup, and Incoterms through the freight-type
        /// table.
        /// </summary>
        private void FormatSupplier(DBContractOne dbContractOne) {

            QuotationSupplier _quotationSupplier = DBContractOne.CreateObject<QuotationSupplier>();

            TableAdapterFieldCollection _fields = new TableAdapterFieldCollection {
                                                                                    _quotationSupplier.Collumns[QuotationSupplier.FieldsName.SupplierId],
                                                                                    _quotationSupplier.Collumns[QuotationSupplier.FieldsName.SupplierName],
                                                                                    _quotationSupplier.Collumns[QuotationSupplier.FieldsName.DueDate],
                                                                                    _quotationSupplier.Collumns[QuotationSupplier.FieldsName.DaysForDelivery],
                                                                                    _quotationSupplier.Collumns[QuotationSupplier.FieldsName.ConditionPayment],
                                                                                    _quotationSupplier.Collumns[QuotationSupplier.FieldsName.PaymentMethod],
                                                                                    _quotationSupplier.Collumns[QuotationSupplier.FieldsName.DiscountValue],
                                                                                    _quotationSupplier.Collumns[QuotationSupplier.FieldsName.DiscountPercent],
                                                                                    _quotationSupplier.Collumns[QuotationSupplier.FieldsName.Incoterms],
                                                                                    _quotationSupplier.Collumns[QuotationSupplier.FieldsName.FreightValue],
                                                                                    _quotationSupplier.Collumns[QuotationSupplier.FieldsName.Carrier],
                                                                                    _quotationSupplier.Collumns[QuotationSupplier.FieldsName.CarrierName],
                                                                                    _quotationSupplier.Collumns[QuotationSupplier.FieldsName.DocTotal],
                                                                                    _quotationSupplier.Collumns[QuotationSupplier.FieldsName.ExpirationDate]
                                                                                  };
            var _conditionPayment = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.PaymentTerms.PaymentTerm>(Program.GetCompanyDb(), QuotationSupplier.FieldsName.ConditionPayment, Obberel.DI.B1.PaymentTerms.PaymentTerm.FieldsName.GroupNum, Obberel.DI.B1.PaymentTerms.PaymentTerm.FieldsName.PymntGroup);
            var _incoterms = GridViewExtension.CreateFormatGridParam<TypeFreight>(dbContractOne, QuotationSupplier.FieldsName.Incoterms, TableAdapterDomain<TypeFreightEnum>.FieldsName.ID, TableAdapterDomain<TypeFreightEnum>.FieldsName.Description);

            suppliersView.FormatGrid(_fields, _conditionPayment, _incoterms);
            suppliersView.Columns[QuotationSupplier.FieldsName.SupplierId].SetLinkedButton(BoLinkedObject.loBusinessPartner);
        }

        /// <summary>
        /// If no line is selected, nothing happens. Otherwise the dialog gets the line's item code
        /// and the document entry of its last price, and opens modally over this form.
        /// </summary>
        private void ShowQuatationPurchaseLast(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            try {
                QuotationLine _quotationLne = this.QuotationLineView.GetSelected<QuotationLine>();
                if (_quotationLne == null) return;
                var _itemId = _quotationLne.ItemCode;
                var _docEntry = _quotationLne.DocEntryLastPrice;
                var _showPu = new QuatationPurchaseLastForm(_itemId, _docEntry);
                _showPu.ShowDialog(this);

            } catch (Exception ex) {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// With no selection, both detail grids are cleared. Otherwise the lines and suppliers are
        /// loaded onto the selected quotation object before binding, and this reload happens on
        /// every focus or data-source change.
        /// </summary>
        private void FillQuotationLines() {

            Quotation _quotation = this.QuotationsView.GetSelected<Quotation>();
            if (_quotation == null) {
                QuotationLineGrid.DataSource = null;
                suppliersGrid.DataSource = null;
            } else {
                _quotation.FillQuotationLines();
                _quotation.FillQuotationSuppliers();
                
                QuotationLineGrid.DataSource = _quotation.Lines;
                this.QuotationLineView.BestFitColumns();

                suppliersGrid.DataSource = _quotation.Suppliers;
                this.suppliersView.BestFitColumns();

            }

        }

        /// <summary>
        /// The quotation list is reloaded for one status; the All link passes
        /// QuotationStatusEnum.None. The previous focused row is kept only when no quotationId is
        /// given; otherwise an incremental search on the Id column is started.
        /// </summary>
        private void FillQuotations(QuotationStatusEnum status, int quotationId = 0)
        {
            int pos = this.QuotationsView.FocusedRowHandle;

            List<Quotation> _list = DBContractOne.CreateObject<Quotation>().GetBy(status);
            // DisableCollectionChanged is set on every loaded quotation before the list is bound.
            _list.ForEach(c => c.DisableCollectionChanged = true);

            QuotationsGrid.DataSource = _list;
            QuotationsView.BestFitColumns();

            // For example, if row 5 was focused and 8 quotations come back with id 0, row 5 is
            // focused again. With 3 quotations the default focus is kept. The non-short-circuit &
            // evaluates both tests, with the same result here.
            if (_list.Count > pos & quotationId == 0) this.QuotationsView.FocusedRowHandle = pos;

            // The Id column is focused so that the incremental search below matches quotation ids.
            this.QuotationsView.FocusedColumn = QuotationsView.Columns[Quotation.FieldsName.Id];
            this.QuotationsView.StartIncrementalSearch(quotationId.ToString());
        }

        /// <summary>
        /// Focus starts in the search box when the form loads.
        /// </summary>
        private void frmQuotationManagement_Load(object sender, EventArgs e)
        {
            this.txtFind.Select();
        }

        /// <summary>
        /// Add permission is required. The new quotation gets the server date as DateLimit, the
        /// OnQuotation status, the current user and the settings' NotGroupItem default. It is saved
        /// only if both the header dialog and the details dialog return OK.
        /// </summary>
        private void NewQuotationNavBarItem_LinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {

                Permission.HasPermission(Security.QuotationAdd, Obberel.DI.B1.UserPermissions.PermissionType.Add, true);

                Quotation _quotation = DBContractOne.CreateObject<Quotation>();
                _quotation.DateLimit = DataBaseAdapter.GetServerDate();
                _quotation.StatusEnum = QuotationStatusEnum.OnQuotation;
                _quotation.UserName = Program.GetUserName();
                _quotation.NotGroupItem = _settingService.Get().NotGroupItemOnQuotation;
                QuotationHeaderForm _frm = new QuotationHeaderForm(_quotation);

                if (_frm.ShowDialog(this) == DialogResult.OK)
                {
                    // StateRecord is set to Modified before the details form is opened.
                    _quotation.StateRecord = eState.Modified;
                    QuotationForm _details = new QuotationForm(_quotation);
                    if (_details.ShowDialog(this) == DialogResult.OK) 
                    {
                        ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
                        // The list is reloaded with the PendingApproval filter and the new
                        // quotation's id, so the incremental search moves focus to it.
                        FillQuotations(QuotationStatusEnum.PendingApproval, _quotation.Id);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The approval sequence id is shown as the sequence name through a lookup. Both id columns
        /// are then hidden.
        /// </summary>
        private void FormatSequenceApproval(DBContractOne dbContractOne)
        {
            var _approvalSequence = GridViewExtension.CreateFormatGridParam<ApprovalSequence>(dbContractOne, QuotationApprovalSequence.FieldsName.ApprovalSequenceId, ApprovalSequence.FieldsName.Id, ApprovalSequence.FieldsName.Name);
            var _statusGridParam = GridViewExtensionAdapter.CreateFormatGridParam<QuotationStatus>(dbContractOne, QuotationApprovalSequence.FieldsName.StatusId, TableAdapterDomain<QuotationStatusEnum>.FieldsName.ID, TableAdapterDomain<QuotationStatusEnum>.FieldsName.Description);

            this.ApprovalView.FormatGrid<QuotationApprovalSequence>(dbContractOne, _approvalSequence, _statusGridParam);

            this.ApprovalView.SetVisible(new List<string>() { QuotationApprovalSequence.FieldsName.Id, QuotationApprovalSequence.FieldsName.ApprovalSequenceId }, false);
            this.ApprovalView.SetColors();

        }

        /// <summary>
        /// Each status filter link follows this pattern: reload the list for one status, and show
        /// any failure through ShowMessageError.
        /// </summary>
        private void ApprovedNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {

                FillQuotations(QuotationStatusEnum.Approved);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ReprovedNavBarItem2_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {

                FillQuotations(QuotationStatusEnum.Disapproved);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void PendingNavBarItem3_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {

                FillQuotations(QuotationStatusEnum.PendingApproval);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The edit permission is checked with the Add permission type. The quotation is read again
        /// from the database by Id. A quotation that is not finalized opens as Modified; any other
        /// opens as Consulted, which matches the Edit/Visualizar caption set by
        /// SetCaptionEditOrVisualize.
        /// </summary>
        private void EditQuotationNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.QuotationEdit, Obberel.DI.B1.UserPermissions.PermissionType.Add, true);
                Quotation _quotation = this.QuotationsView.GetSelected<Quotation>();
                if (_quotation == null) throw new Exception(LanguageExtension.i18n("Por favor, selecione uma cotação"));
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                _quotation = DBContractOne.GetByKey<Quotation>(_quotation.Id);
                _quotation.StateRecord = _quotation.IsNotFinalized(_quotation) ? eState.Modified : eState.Consulted;

                QuotationForm _details = new QuotationForm(_quotation);

                // The cursor is reset before the modal dialog opens, so the wait cursor is not
                // shown while the user works in it.
                CursorHelper.SetCursor(this, Cursors.Default);
                if (_details.ShowDialog(this) == DialogResult.OK)
                {
                    ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
                    FillQuotations(_quotation.StatusEnum, 0);
                }

            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// With KeyPreview on, F2 and F3 reach the form before child controls do. The handlers get
        /// a null event-args value, which they do not read.
        /// </summary>
        private void QuotationsForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2) NewQuotationNavBarItem_LinkPressed(sender, null);
            if (e.KeyCode == Keys.F3) EditQuotationNavBarItem_LinkClicked(sender, null);
        }

        /// <summary>
        /// This refreshes link states and detail grids for the newly focused quotation. Unlike
        /// DataSourceChanged, it also updates the remove link, and its errors go to the status bar.
        /// </summary>
        private void QuotationsView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                SetCaptionEditOrVisualize();

                SetProvisionOrderVisibleOrFalse();

                SetIfCanCancel();

                FillQuotationLines();

                FillOrders();
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Preenche a grid de aprovadores do pedido de compras
        /// </summary>
        /// <param name="docId"></param>
        private void FillQuotationApprovalFlow(int docId)
        {
            var _qaf = DBContractOne.CreateObject<ApprovalFlow>();

            //Listando as aprovações
            var _approvalFlows = _qaf.GetApprovalsFlowAsync(docId, 0, ApprovalPlaceEnum.Quotation).Result;

            //Preenche a grid de aprovação
            dataGridApprovalFlow.DataSource = _approvalFlows;
        }

        /// <summary>
        /// Only Enabled changes. When there is no selection, the previous state is kept.
        /// </summary>
        private void SetProvisionOrderVisibleOrFalse()
        {
            Quotation _quotation = this.QuotationsView.GetSelected<Quotation>();
            if (_quotation == null) return;
            provisionOrder.Enabled = IsApprovedOrPartialApproved(_quotation);
        }

        private void SetCloseRequestLinesVisible()
        {
            Quotation _quotation = this.QuotationsView.GetSelected<Quotation>();
            if (_quotation == null) return;
            navBarItemCloseRequestLines.Enabled = !_quotation.RequestLinesClosed;
        }

        /// <summary>
        /// The caption switches between Editar and Visualizar using the same IsNotFinalized test
        /// the edit handler uses to pick Modified or Consulted.
        /// </summary>
        private void SetCaptionEditOrVisualize()
        {
            Quotation _quotation = this.QuotationsView.GetSelected<Quotation>();
            if (_quotation == null) return;
            EditQuotationNavBarItem.Caption = _quotation.IsNotFinalized(_quotation) ? LanguageExtension.i18n("Editar") : LanguageExtension.i18n("Visualizar");
        }

        /// <summary>
        /// The remove link is enabled only for a quotation in the on-quotation status. With no
        /// selection, the previous state is kept.
        /// </summary>
        private void SetIfCanCancel()
        {
            Quotation _quotation = this.QuotationsView.GetSelected<Quotation>();
            if (_quotation == null) return;
            DeleteQuotationNavBarItem.Enabled = HasSupplierOrItemAndOnQuotation(_quotation);
        }

        /// <summary>
        /// Indica se a cotação está com status em cotação
        /// </summary>
        /// <param name="quotation"></param>
        /// <returns></returns>
        public bool HasSupplierOrItemAndOnQuotation(Quotation quotation) {
            return quotation.IsStatusOnQuotation();
        }

        public bool IsApprovedOrPartialApproved(Quotation quotation)
        {
            // This is the same two-status test as isToApprove.
            return quotation.StatusEnum == QuotationStatusEnum.Approved || quotation.StatusEnum == QuotationStatusEnum.PartialApproved;
        }

        /// <summary>
        /// The grid is cleared first, so it stays empty when no valid row is focused or when
        /// loading fails. A new PurchaseService is built for each fill.
        /// </summary>
        private void FillOrders()
        {
            orderGrid.DataSource = null;

            if (!this.QuotationsView.IsValidRowHandle(this.QuotationsView.FocusedRowHandle)) return;

            Quotation _quotation = this.QuotationsView.GetSelected<Quotation>();

            var _pedidoCompras = new PurchaseService(_quotation, _attachmentSboService, _quotationAtachService);

            orderGrid.DataSource = _pedidoCompras.GetOrders();
            this.orderView.ExpandAllGroups();
            this.orderView.BestFitColumns();
        }

        /// <summary>
        /// This requires release permission, a selected quotation, CanSendToApprovation and enough
        /// suppliers per item group. The preview form is opened with true here, whereas
        /// provisionOrder_LinkPressed passes false.
        /// </summary>
        private void ReleaseQuotationForApprovalNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.QuotationRelease, Obberel.DI.B1.UserPermissions.PermissionType.Add, true);
                Quotation _quotation = this.QuotationsView.GetSelected<Quotation>();
                if (_quotation == null) throw new Exception(LanguageExtension.i18n("Por favor, selecionar uma cotação"));
                if (!_quotation.CanSendToApprovation())
                    throw new Exception(LanguageExtension.i18n("Somente é possível enviar para aprovação, cotações com status [Em cotação], [Pedido de Correção] ou [Precificação Finalizada]"));
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                // This runs before the preview opens, so an item whose group needs more suppliers
                // stops the release with an exception.
                ValidateSupplierItem(_quotation);
                var _form = new PurchaseOrderPreviewForm(_quotation.Id, true);
                CursorHelper.SetCursor(this, Cursors.Default);
                if (_form.ShowDialog(this) != DialogResult.OK) return;
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
                // After a successful release, the list is reloaded with the PendingApproval filter
                // and the released quotation's id.
                FillQuotations(QuotationStatusEnum.PendingApproval, _quotation.Id);

            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Every line's item is checked against the total number of suppliers on the quotation,
        /// with one item lookup per line, so a repeated item code is checked each time it appears.
        /// </summary>
        private void ValidateSupplierItem(Quotation _quotation)
        {
            foreach (var _quotationLine in _quotation.Lines)
            {
                CheckSupplierForGroupItem(_quotationLine.ItemCode, _quotation.Suppliers.Count);
            }
        }

        /// <summary>
        /// Verifica se qtd de fornecedores é maior ou igual a regra da configuração dos grupos
        /// </summary>
        /// <param name="pItemCode"></param>
        /// <param name="pSuppliers"></param>
        private void CheckSupplierForGroupItem(string pItemCode, int pSuppliers)
        {

            var _item = Obberel.DI.B1.Helpers.B1Helper.GetItem(pItemCode, Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb);
            int _pItmsGrpCod = _item.ItmsGrpCod;

            var _qtd = GetGroupItem(_pItmsGrpCod);

            if (pSuppliers < _qtd) throw new Exception(LanguageExtension.i18n("É necessário no mínimo {0} fornecedores para o item {1}", _qtd, pItemCode));
        }

        /// <summary>
        /// Retorna o parametro de qtd por grupo do item selecionado.
        /// </summary>
        /// <param name="pItmsGrpCod"></param>
        /// <returns></returns>
        public int GetGroupItem(int pItmsGrpCod)
        {

            List<SuppliersGroupItems> _suppliersList = DBContractOne.GetAll<SuppliersGroupItems>(new KeyValuePair<string, object>(SuppliersGroupItems.FieldsName.ItmsGrpCod, pItmsGrpCod));

            var _supplierGroup = _suppliersList.FirstOrDefault(c => c.ItmsGrpCod == pItmsGrpCod);

            return (_supplierGroup?.QuantitySuppl ?? 0);
        }
        private void InQuotationNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {

                FillQuotations(QuotationStatusEnum.OnQuotation);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void partialAprovedLink_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {

                FillQuotations(QuotationStatusEnum.PartialApproved);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// This requires the purchase-order permission and an approved or partially approved
        /// quotation. The preview form opened with false creates the orders, and on OK the list is
        /// reloaded with the PendingApproval filter and the quotation's id.
        /// </summary>
        private void provisionOrder_LinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.QuotationPurchaseOrder, Obberel.DI.B1.UserPermissions.PermissionType.Add, true);
                Quotation _quotation = this.QuotationsView.GetSelected<Quotation>();
                if (_quotation == null) throw new Exception(LanguageExtension.i18n("Por favor, selecionar uma cotação"));
                if (!isToApprove(_quotation)) throw new Exception(LanguageExtension.i18n("Somente cotações aprovadas ou parcialmente aprovadas podem realizar pedido de compras"));

                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                var _form = new PurchaseOrderPreviewForm(_quotation.Id, false);
                CursorHelper.SetCursor(this, Cursors.Default);
                if (_form.ShowDialog(this) != DialogResult.OK) return;
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
                FillQuotations(QuotationStatusEnum.PendingApproval, _quotation.Id);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// This mirrors IsApprovedOrPartialApproved: only Approved or PartialApproved passes.
        /// </summary>
        private bool isToApprove(Quotation quotation)
        {
            return quotation.StatusEnum == QuotationStatusEnum.Approved || quotation.StatusEnum == QuotationStatusEnum.PartialApproved;
        }

        private void navBarItemAll_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {

                FillQuotations(QuotationStatusEnum.None);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemFinalized_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {

                FillQuotations(QuotationStatusEnum.Finished);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The status check uses a fresh copy read from the service, but the status change and
        /// update are applied to the selected row object.
        /// </summary>
        private void SendToSupplierNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.QuotationAdd, Obberel.DI.B1.UserPermissions.PermissionType.Add, true);

                string _db = Program.GetCompanyDb();

                Quotation _quotation = this.QuotationsView.GetSelected<Quotation>();
                if (_quotation == null) throw new Exception(LanguageExtension.i18n("Por favor, selecione uma cotação"));
                var _myQuotation = _quotationSaveService.Get(_quotation.Id);
                if (!_myQuotation.IsStatusOnQuotation())
                    throw new Exception(LanguageExtension.i18n("Somente cotações em estado [Em Cotação] podem ser enviadas para os fornecedores."));

                string _confirm = LanguageExtension.i18n("Deseja enviar a cotação selecionada para os fornecedores?");
                if (MessageBox(_confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                // The recipients are the contact persons stored for this quotation id.
                var contactPersons = _quotationRepository.GetContactPerson(_quotation.Id);

                // Sending happens before the status change, so the status only moves to
                // SendedToSupplier after SendToSuppliers returns without throwing.
                _quotation.SendToSuppliers(contactPersons);

                _quotation.StatusEnum = QuotationStatusEnum.SendedToSupplier;
                _quotationSaveService.UpdateQuotation(_quotation);

                // After the quotation is saved, each supplier row is set to OnQuotation and
                // updated one at a time. ToList iterates over a separate list, not the collection
                // itself.
                _quotation.Suppliers.ToList().ForEach(qs => {
                    qs.StatusEnum = QuotationSupplierStatusEnum.OnQuotation;
                    qs.Update();
                });

                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
                // RefreshData redraws the current rows without reloading, so the active filter
                // stays and the row shows its in-memory status.
                QuotationsView.RefreshData();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                // Any splash form opened by service progress events is closed here whether sending
                // worked or not.
                CloseWaitForm();
                CursorHelper.SetCursor(this, Cursors.Default);

            }
        }

        /// <summary>
        /// The remove link's Enabled state comes from SetIfCanCancel. This handler checks cancel
        /// permission, selection and confirmation, then reloads the unfiltered list.
        /// </summary>
        private void DeleteQuotationNavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.QuotationCancel, Obberel.DI.B1.UserPermissions.PermissionType.Add, true);
                Quotation _quotation = this.QuotationsView.GetSelected<Quotation>();
                if (_quotation == null) throw new Exception(LanguageExtension.i18n("Por favor, selecione uma cotação"));

                string _hint = LanguageExtension.i18n("Deseja remover a cotação selecionada?");
                if (MessageBox(_hint, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                _quotationSaveService.Remove(_quotation);

                FillQuotations(QuotationStatusEnum.None);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// This uses the purchase-order permission. A Finished quotation is rejected. In the
        /// confirmation text, {0} is replaced by Environment.NewLine. The ApprovalService is
        /// created for the Quotation place, and afterwards the list is reloaded with the
        /// PendingApproval filter.
        /// </summary>
        private void ReopenQuotationLinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.QuotationPurchaseOrder, Obberel.DI.B1.UserPermissions.PermissionType.Add, true);
                Quotation _quotationSelected = this.QuotationsView.GetSelected<Quotation>();
                if (_quotationSelected == null) throw new Exception(LanguageExtension.i18n("Por favor, selecione uma cotação"));

                CheckIsToReOpenForApprove(_quotationSelected);

                DialogResult _sucess = MessageBox(LanguageExtension.i18n("Todos os pedidos de compra que não foram atendidos {0}serão reabertos. Este processo é irreversível!{0}Deseja continuar?", Environment.NewLine), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (_sucess != DialogResult.Yes) return;
                ApprovalService _approvalService = new ApprovalService(ApprovalPlaceEnum.Quotation);
                _approvalService.SendToReopen(_quotationSelected);
                FillQuotations(QuotationStatusEnum.PendingApproval);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Only the Finished status blocks reopening; every other status passes.
        /// </summary>
        private void CheckIsToReOpenForApprove(Quotation quotationSelected)
        {
            if (quotationSelected.StatusEnum == QuotationStatusEnum.Finished) throw new Exception(LanguageExtension.i18n("A Cotação [{0}] já foi finalizada!", quotationSelected.Id));
        }

        private void pendingCorrectionLink_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {

                FillQuotations(QuotationStatusEnum.RequestCorrection);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Nothing is saved while the form is not visible, so column changes made while the grids
        /// are being formatted and restored during construction are not written back.
        /// </summary>
        private void SaveLayouttoRegistry(GridView gridView)
        {
            if (!this.Visible) return;
            GridViewFormatHelper.SaveLayoutToRegistry(gridView, this);
        }

        private void RestoreLayoutFromRegistry(GridView gridView)
        {
            GridViewFormatHelper.RestoreLayoutFromRegistry(gridView, this);
        }

        #region Hover e Eventos de Gravar Layout da Tela
        /// <summary>
        /// Each of the twelve handlers in this region saves only its own view's layout and sends
        /// any error to the status bar.
        /// </summary>
        private void QuotationsView_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(QuotationsView);
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }

        private void QuotationsView_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(QuotationsView);
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }

        private void QuotationLineView_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(QuotationLineView);
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }

        private void QuotationLineView_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(QuotationLineView);
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }
        private void suppliersView_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(suppliersView);
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }
        private void suppliersView_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(suppliersView);
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }
        private void ApprovalView_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(ApprovalView);
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }
        private void ApprovalView_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(ApprovalView);
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }
        private void orderView_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(orderView);
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }
        private void orderView_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(orderView);
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }

        private void gridViewApprovalFlow_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewApprovalFlow);
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }

        private void gridViewApprovalFlow_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewApprovalFlow);
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }
        #endregion

        #region Método de Pesquisar
        /// <summary>
        /// The grid is rebound to a free-text search result, which raises DataSourceChanged and
        /// refreshes the detail grids. For example, if row 4 was focused and the search returns 2
        /// rows, the default focus is kept.
        /// </summary>
        void SearchQuotation()
        {

            int pos = this.QuotationsView.FocusedRowHandle;

            var _quotation = DBContractOne.CreateObject<Quotation>();

            QuotationsGrid.DataSource = _quotation.GetBySearchValue(txtFind.Text);


            if (pos < this.QuotationsView.RowCount) this.QuotationsView.FocusedRowHandle = pos;
        }

        /// <summary>
        /// Enter runs the search under a wait cursor, and Down moves focus into the grid. The
        /// finally block resets the cursor on every key.
        /// </summary>
        private void txtFind_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                if (e.KeyCode == Keys.Enter)
                {

                    this.Cursor = Cursors.WaitCursor;
                    SearchQuotation();
                }

                if (e.KeyCode == Keys.Down) this.QuotationsGrid.Select();
            }
            catch (Exception exc)
            {
                this.ShowMessageError(exc);
            }
            finally {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        /// <summary>
        /// The constructor calls this as its last step. Each control, nav item, hint and group
        /// panel is passed to its SetText, SetCaption, SetHint or SetGroupPanelText extension.
        /// </summary>
        public void SetAllText() {
            this.SetText();
            this.navBarContract.SetText();
            this.contractPage.SetText();
            this.pageLines.SetText();
            this.pageSuppliers.SetText();
            this.pageAproval.SetText();
            this.correctionRequestButton.SetText();
            this.disapprovedButton.SetText();
            this.approveButton.SetText();
            this.orderPage.SetText();
            this.lblFind.SetText();
            this.cmdOk.SetText();


            // Navbar itens
            this.navBarGroupQuotation.SetCaption();
            this.navBarItemAll.SetCaption();
            this.ApprovedNavBarItem.SetCaption();
            this.partialAprovedLink.SetCaption();
            this.ReprovedNavBarItem2.SetCaption();
            this.PendingNavBarItem3.SetCaption();
            this.pendingCorrectionLink.SetCaption();
            this.InQuotationNavBarItem.SetCaption();
            this.navBarItemFinalized.SetCaption();
            this.NewQuotationNavBarItem.SetCaption();
            this.EditQuotationNavBarItem.SetCaption();
            this.DeleteQuotationNavBarItem.SetCaption();
            this.finishQuotationNavItem.SetCaption();
            this.provisionOrder.SetCaption();
            this.reopenQuotation.SetCaption();
            this.navBarItemCloseRequestLines.SetCaption();
            this.sendToSuppliers.SetCaption();
            this.navBarItemFinalizePricing.SetCaption();
            this.navBarItem2.SetCaption();

            // HINTS DO NAVBAR
            this.NewQuotationNavBarItem.SetHint();
            this.EditQuotationNavBarItem.SetHint();
            this.DeleteQuotationNavBarItem.SetHint();

            //Drag colunas
            this.QuotationsView.SetGroupPanelText();
            this.QuotationLineView.SetGroupPanelText();
            this.suppliersView.SetGroupPanelText();
            this.ApprovalView.SetGroupPanelText();

        }

        #region Eventos do SboService
        /// <summary>
        /// All three events share the OnProcessDocumentsHandle signature and map one-to-one to the
        /// start, progress and end handlers below.
        /// </summary>
        private void SetEventsFromService(ContractOne.DI.Supply.IRequestPurchaseLineSboService service) {
            service.OnProcessDoc += new OnProcessDocumentsHandle(Service_OnProcessDoc);
            service.OnStartProcessDoc += new OnProcessDocumentsHandle(Service_OnStartProcessDoc);
            service.OnEndProcessDoc += new OnProcessDocumentsHandle(Service_OnEndProcessDoc);
        }

        /// <summary>
        /// The wait form's description is set to the reported percent, converted to a string.
        /// </summary>
        private void Service_OnProcessDoc(object sender, ProcessDocumentsArgs args) {
            try {
                //atualiza o waitform da grid
                SplashScreenManager.Default.SetWaitFormDescription(args.Percent.To<string>());
            } catch (Exception exc) {
                this.ShowMessageError(exc);
            }
        }

        /// <summary>
        /// A new ProgressWaitForm is opened only when none is visible, so a second start event does
        /// not open another. The caption comes from args.Description, and ShowPercent follows
        /// args.ShowPressBar.
        /// </summary>
        private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args) {
            try {
                //cria o waitform para dizer que vai iniciar um processo da grid
                if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible) {
                    SplashScreenManager.ShowForm(this, typeof(ProgressWaitForm), true, true, false);
                    SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    SplashScreenManager.Default.SendCommand(WaitFormCommand.ShowPercent, args.ShowPressBar);
                }
            } catch (Exception exc) {
                this.ShowMessageError(exc);
            }
        }

        private void Service_OnEndProcessDoc(object sender, ProcessDocumentsArgs args) {
            try {
                //fecha o waitform da grid
                CloseWaitForm();
            } catch (Exception exc) {
                this.ShowMessageError(exc);
            }
        }

        /// <summary>
        /// The form is closed only when a splash form exists and is visible, so both this handler
        /// and the finally blocks can call it safely when nothing is open.
        /// </summary>
        private void CloseWaitForm() {
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                SplashScreenManager.CloseForm();
        }
        #endregion
    }
}
