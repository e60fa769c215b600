/*
 * Shows the purchase orders that one quotation yields, in an upper orders grid and a lower lines
 * grid, and lets the user carry them one step further. The constructor loads the quotation by id
 * with its lines and suppliers, builds a PurchaseService over it, and takes either preview orders
 * or stored orders from it. The preview flag then sets the window title, the OK button mode,
 * whether a status column appears and what OK does. Picking an order row binds its lines below,
 * and each line is checked against its approval-flow record to bold it and show the last comment.
 * In preview mode OK warns about items with too few suppliers and saves; otherwise it calls
 * AddSbo, while the resolved request-purchase line service's events drive a progress wait form.
 */
using Obberel.DI;
using Obberel.UI;
using ContractOne.DI.Supply.Quotations;
using Obberel.UI.Helpers.Extentions;
using Obberel.Framework;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ContractOne.Infra.Quotations;
using ContractOne.DI.Settings;
using Obberel.DI.B1.BusinessPlaces;
using ContractOne.DI.Sbo;
using Obberel.DI.B1.Warehouses;
using ContractOne.DI.UnitMeasures;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using System.Linq;
using ContractOne.DI.Sbo.Interfaces;
using Obberel.DI.B1.PaymentMethods;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using Obberel.DI.B1.PaymentTerms;
using ContractOne.DI.Factory;
using ContractOne.UI.FormHelpers;
using DevExpress.XtraSplashScreen;
using ContractOne.DI.Supply;
using ContractOne.DI.Helpers.Events;
using ContractOne.DependencyInjection;
using ContractOne.DI.Approvals;
using System.Drawing;

namespace ContractOne.UI.Supply
{
    /// <summary>
    /// One form class serves two modes, chosen once by the constructor's preview flag, so every
    /// mode-dependent branch below reads _preview rather than any state that can change later.
    /// </summary>
    public class PurchaseOrderPreviewForm : Obberel.UI.Form
    {
        /// <summary>
        /// Ties the quotation linked button to the read-only quotation id box; it is set up in
        /// FormatControls.
        /// </summary>
        private readonly LinkedButtonHelper _linkedHelper = new LinkedButtonHelper();
        private IPercentageCalculator _percCalculator;

        /// <summary>
        /// True for the preview opened before approval; false for the confirmation view of stored
        /// orders.
        /// </summary>
        private readonly bool _preview;
        /// <summary>
        /// Bold font for lines with a disapproval comment; it is created lazily on the first such
        /// row, reused for all later rows, and disposed in Dispose.
        /// </summary>
        private Font _boldFont;
        private IQuotationService _quotationSaveService;
        private ISboRepository _sboRepository;
        private IQuotationRepository _quotationRepository;
        /// <summary>
        /// Used here only for its progress events, which open, update and close the wait form.
        /// </summary>
        private IRequestPurchaseLineSboService _reqPurchaseServ;
        private IAttachmentSboService _attachmentSboService;
        private IQuotationAtachService _quotationAtachService;
        /// <summary>
        /// Built from the fully loaded quotation; it supplies the orders, checks supplier counts
        /// and performs Save or AddSbo.
        /// </summary>
        private readonly PurchaseService _purchaseOrderService;
        /// <summary>
        /// The same list is bound to the orders grid and passed to Save, so values edited in the
        /// grid are what gets saved.
        /// </summary>
        private readonly List<PurchaseOrder> _orders;
        private readonly Quotation _quotation;

        private Obberel.UI.Button okButton;
        private Obberel.UI.Button cancelButton;
        private Obberel.UI.DataGrid orderGrid;
        private GridView orderView;
        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.DataGrid lineGrid;
        private GridView lineView;
        private Obberel.UI.StaticText quotationIdStatic;
        private Obberel.UI.EditText quotationIdEdit;
        private Obberel.UI.LinkedButton quotationLinked;
        private System.Windows.Forms.Label histStatic;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters: controls must exist before formatting, the quotation must be filled
        /// before PurchaseService reads it, and the orders must exist before FillControls binds
        /// them.
        /// </summary>
        public PurchaseOrderPreviewForm(int quotationId, bool preview = true)
        {
            _preview = preview;
            InitializeComponent();
            _percCalculator = new PercentageCalculator();
            _sboRepository = new SboRepository();
            _reqPurchaseServ = AppContractOneKernel.Resolve<IRequestPurchaseLineSboService>(this);
            _attachmentSboService = AppContractOneKernel.Resolve<IAttachmentSboService>(this);
            _quotationAtachService = AppContractOneKernel.Resolve<IQuotationAtachService>(this);
            _quotationRepository = new QuotationRepository();
            _quotationSaveService = AppContractOneKernel.Resolve<IQuotationService>(this);

            // Lines and suppliers are filled right after loading so the service built next works
            // on the complete quotation.
            _quotation = DBContractOne.GetByKey<Quotation>(quotationId, "Cotação");
            _quotation.FillAllLinesAndSuppliers();

            _purchaseOrderService = new PurchaseService(_quotation, _attachmentSboService, _quotationAtachService);

            // preview=true asks the service for orders built from the quotation; false takes the
            // orders it already has.
            _orders = preview ? _purchaseOrderService.GetPreviewOrders() : _purchaseOrderService.GetOrders();

            // Columns are formatted and grouped before FillControls binds data, so the first
            // display already uses the lookups and the company grouping.
            FormatControls();

            FillControls();

            SetEventsFromService(_reqPurchaseServ);

            SetAllText();
        }

        /// <summary>
        /// In confirmation mode the title and OK button mode change; preview mode keeps the
        /// designer defaults.
        /// </summary>
        private void FormatControls()
        {
            if (!_preview)
            {
                this.Text = "Confirmação de Pedidos de Compra";
                this.SetTextButton(okButton, BoFormMode.Confirm);
            }
            _linkedHelper.SetQuotation(quotationLinked, quotationIdEdit);
            // One DBContractOne instance feeds the lookup builders of both grids.
            var dbContract = new DBContractOne();

            FormatOrder(dbContract);
            FormatLine(dbContract);
        }

        /// <summary>
        /// Lookups map stored ids to display text: status and warehouse come from tables, unit
        /// measures from an in-memory dictionary supplied by UnitMeasurementService.
        /// </summary>
        private void FormatLine(DBContractOne dbContract)
        {
            var status = dbContract.CreateFormatGridParam<QuotationStatus>(PurchaseOrderLine.FieldsName.StatusId,
                TableAdapterDomain<QuotationStatusEnum>.FieldsName.ID,
                TableAdapterDomain<QuotationStatusEnum>.FieldsName.Description);

            var unitMeasure = new KeyValuePair<string, Dictionary<object, string>>(
                PurchaseOrderLine.FieldsName.UnitMeasureId, new UnitMeasurementService().GetUnits());

            var warehouse = Program.GetCompanyDb().CreateFormatGridParam<Warehouse>(
                PurchaseOrderLine.FieldsName.WhsCode,
                Warehouse.FieldsName.WhsCode,
                Warehouse.FieldsName.WhsName);

            lineView.FormatGrid<PurchaseOrderLine>(dbContract, unitMeasure, status, warehouse);

            // All columns are hidden first, then OrderByAndVisible shows only the listed ones in
            // list order.
            lineView.SetAllVisible(false);

            var columns = new List<string>
            {
                PurchaseOrderLine.FieldsName.RequestId,
                PurchaseOrderLine.FieldsName.ItemCode,
                PurchaseOrderLine.FieldsName.ItemName,
                PurchaseOrderLine.FieldsName.UnitMeasureId,
                PurchaseOrderLine.FieldsName.WhsCode,
                PurchaseOrderLine.FieldsName.Quantity,
                PurchaseOrderLine.FieldsName.Price,
                PurchaseOrderLine.FieldsName.PriceUnitAfterDisc,
                PurchaseOrderLine.FieldsName.ProductsTotalValue,
                PurchaseOrderLine.FieldsName.DiscountProrated,
                PurchaseOrderLine.FieldsName.AdditionalExpenses,
                PurchaseOrderLine.FieldsName.FreightProrated,
                PurchaseOrderLine.FieldsName.LineTotal,
                PurchaseOrderLine.FieldsName.LineTotalOfAnalysis,
                PurchaseOrderLine.FieldsName.PriceAnalysis
            };

            // Status goes first only in confirmation mode; the preview grid has no status column.
            if (!_preview) columns.Insert(0, PurchaseOrderLine.FieldsName.StatusId);

            lineView.OrderByAndVisible(columns);

            // Item and warehouse codes open their records through linked buttons but are made
            // read-only so the codes cannot be changed here.
            lineView.Columns[PurchaseOrderLine.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);
            lineView.Columns[PurchaseOrderLine.FieldsName.WhsCode].SetLinkedButton(BoLinkedObject.lf_Warehouses);

            lineView.Columns[PurchaseOrderLine.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;
            lineView.Columns[PurchaseOrderLine.FieldsName.WhsCode].OptionsColumn.ReadOnly = true;
            lineView.Columns[PurchaseOrderLine.FieldsName.RequestId].OptionsColumn.ReadOnly = true;

            // Handlers are attached once, here, for the lifetime of the form.
            lineView.FocusedRowChanged += lineView_FocusedRowChanged;
            lineView.RowStyle += LineViewRowStyle;
        }

        /// <summary>
        /// Runs for each row the view styles, and each call goes through HasAnyComments, which
        /// queries the approval flow, so every styled row costs one read.
        /// </summary>
        private void LineViewRowStyle(object sender, RowStyleEventArgs e)
        {
            try
            {
                if (!lineView.IsValidRowHandle(e.RowHandle)) return;

                var hasChanges = HasAnyComments(out var lastHist, e.RowHandle);

                // The cached font is derived from the first bold row's font, so later rows get
                // that same font even if their own appearance font differs.
                if (hasChanges)
                    e.Appearance.Font = _boldFont ??= new Font(e.Appearance.Font, FontStyle.Bold);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Shows the last disapproval comment under the lines grid for the focused line.
        /// </summary>
        private void lineView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // Hidden first, so an invalid handle or a line without a comment leaves no stale
                // text from the previous row.
                histStatic.Visible = false;

                if (!lineView.IsValidRowHandle(e.FocusedRowHandle)) return;

                if (HasAnyComments(out var lastHist, e.FocusedRowHandle))
                {
                    histStatic.Text = "Usuário : [{0}] Comentou : [{1}]".i18n(lastHist.UserName,
                        lastHist.Reason);
                    histStatic.Visible = true;
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Returns true only when the line's status is Disapproved and the
        /// first matching approval-flow record has a non-blank reason. lastHist is never null; it
        /// falls back to an empty ApprovalFlow.
        /// </summary>
        private bool HasAnyComments(out ApprovalFlow lastHist, int rowHandle)
        {
            // Assigned before the type check so the out value is set even on the early false
            // return.
            lastHist = new ApprovalFlow();
            
            if (!(lineView.GetRow(rowHandle) is PurchaseOrderLine line)) return false;

            // The flow lookup below runs whatever the status is; the status only decides the
            // result.
            var hasCommentsAttention = line.StatusEnum == QuotationStatusEnum.Disapproved;

            // The flow is matched on the quotation place (where 010 keeps purchase approvals), the order id and the line id. The
            // first match is used.
            lastHist = DBContractOne.GetAll<ApprovalFlow>(
                    new KeyValuePair<string, object>(ApprovalFlow.FieldsName.PlaceId,
                        ApprovalPlaceEnum.Quotation.To<int>()),
                    new KeyValuePair<string, object>(ApprovalFlow.FieldsName.DocId, line.PurchaseOrderId),
                    new KeyValuePair<string, object>(ApprovalFlow.FieldsName.DocLineId, line.Id)
                ).FirstOrDefault() ??
                       new ApprovalFlow();

            // Example: a Disapproved line whose flow reason is "x" gives true; an approved line
            // with a reason, or a Disapproved line with a blank reason, gives false.
            return hasCommentsAttention && !string.IsNullOrWhiteSpace(lastHist.Reason);
        }

        /// <summary>
        /// Lookups come from two sources: domain tables through dbContract, and business place,
        /// payment method and payment term from the company database name string.
        /// </summary>
        private void FormatOrder(DBContractOne dbContract)
        {
            string dbName = Program.GetCompanyDb();

            //carrega as combobox que serã usadas para os campos correspondentes
            var docTypeEnum = ContractOne.UI.Extensions.GridViewExtensionAdapter.CreateFormatGridParam<QuotationDestinationDocType>(
                dbContract,
                PurchaseOrder.FieldsName.TypeId,
                TableAdapterDomain<QuotationDestinationDocTypeEnum>.FieldsName.ID,
                TableAdapterDomain<QuotationDestinationDocTypeEnum>.FieldsName.Description);

            var status = ContractOne.UI.Extensions.GridViewExtensionAdapter.CreateFormatGridParam<QuotationStatus>(
                dbContract,
                PurchaseOrder.FieldsName.StatusId,
                TableAdapterDomain<QuotationStatusEnum>.FieldsName.ID,
                TableAdapterDomain<QuotationStatusEnum>.FieldsName.Description);

            var companyId = dbContract.CreateFormatGridParam<CompanySource>(PurchaseOrder.FieldsName.CompanyId,
                CompanySource.FieldsName.Id,
                CompanySource.FieldsName.CompanyName);
            
            var paymentId = Program.GetCompanyDb().CreateFormatGridParam<PaymentTerm>(PurchaseOrder.FieldsName.GroupNum,
                PaymentTerm.FieldsName.GroupNum,
                PaymentTerm.FieldsName.PymntGroup);

            var freight = dbContract.CreateFormatGridParam<TypeFreight>(PurchaseOrder.FieldsName.Incoterms,
                TableAdapterDomain<TypeFreightEnum>.FieldsName.ID,
                TableAdapterDomain<TypeFreightEnum>.FieldsName.Description);

            var businessPlace = dbName.CreateFormatGridParam<BusinessPlace>(PurchaseOrder.FieldsName.BusinessPlaceId,
                BusinessPlace.FieldsName.BPLId, BusinessPlace.FieldsName.BPLName);

            var paymentMethod = dbName.CreateFormatGridParam<PaymentMethod>(PurchaseOrder.FieldsName.PeyMethodCode,
                PaymentMethod.FieldsName.PayMethCod,
                PaymentMethod.FieldsName.Descript);

            // Column definitions come from a fresh PurchaseOrder's Collumns, not from the loaded
            // data.
            var strTable = new PurchaseOrder().Collumns;

            // Set to true here, overriding the false set in InitializeComponent.
            orderGrid.DontSavePosition = true;

            orderView.SetAllVisible(false);

            var columns = new List<string>
            {
                PurchaseOrder.FieldsName.TypeId,
                PurchaseOrder.FieldsName.CompanyId,
                PurchaseOrder.FieldsName.CardCode,
                PurchaseOrder.FieldsName.CardName,
                PurchaseOrder.FieldsName.GroupNum,
                PurchaseOrder.FieldsName.PeyMethodCode,
                PurchaseOrder.FieldsName.DiscPrcnt,
                PurchaseOrder.FieldsName.DiscSum,
                PurchaseOrder.FieldsName.DocTotal,
                PurchaseOrder.FieldsName.Carrier,
                PurchaseOrder.FieldsName.PrjCode
            };

            // As with the lines grid, status is prepended only in confirmation mode.
            if (!_preview) columns.Insert(0, PurchaseOrder.FieldsName.StatusId);

            orderView.FormatGrid(strTable, status, companyId, paymentId, docTypeEnum, freight,
                businessPlace, paymentMethod);

            orderView.OrderByAndVisible(columns);

            //habilita os botões parametrizado por cada campo da grid
            orderView.Columns[PurchaseOrder.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);
            orderView.Columns[PurchaseOrder.FieldsName.Carrier].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);
            orderView.Columns[PurchaseOrder.FieldsName.PrjCode].SetLinkedButton(BoLinkedObject.lf_ProjectCodes);

            orderView.Columns[PurchaseOrder.FieldsName.CardCode].OptionsColumn.ReadOnly = true;
            orderView.Columns[PurchaseOrder.FieldsName.Carrier].OptionsColumn.ReadOnly = true;
            orderView.Columns[PurchaseOrder.FieldsName.PrjCode].OptionsColumn.ReadOnly = true;

            // Orders are grouped by company; FillControls expands all groups after binding.
            orderView.Columns[PurchaseOrder.FieldsName.CompanyId].Group();

            orderView.FocusedRowChanged += orderView_FocusedRowChanged;
        }
        /// <summary>
        /// Keeps the lines grid in step with the focused order.
        /// </summary>
        private void orderView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // Cleared first, so when the new handle is not valid the lines grid stays empty
                // instead of showing the previous order's lines.
                lineGrid.DataSource = null;

                if (!orderView.IsValidRowHandle(e.FocusedRowHandle)) return;

                var line = orderView.GetSelected<PurchaseOrder>();

                // Bound to the order's own Lines list, so line edits land in the order objects
                // that Save receives.
                lineGrid.DataSource = line.Lines;
                lineView.BestFitColumns();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void FillControls()
        {
            quotationIdEdit.EditValue = _quotation.Id;
            orderGrid.DataSource = _orders;
            orderView.BestFitColumns();
            orderView.ExpandAllGroups();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ConfirmAndClose();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Preview mode saves the orders; confirmation mode calls AddSbo. Either way, a question
        /// the user declines returns with the form still open.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                var dbName = Program.GetCompanyDb();

                if (_preview)
                {
                    if (!this.ConfirmQuertion("Deseja continuar e enviar todos os pedidos para aprovação?".i18n()))
                        return;

                    // Each tuple holds item code, item name and the minimum supplier quantity,
                    // gathered from all orders into one list.
                    var suppliersByItem = new List<Tuple<string /*itemCode*/, string /*itemName*/, string /*quantity*/>>();
                    var messageBuilder = "A Cotação não possui a quantidade mínima de fornecedores para alguns itens.{0}".i18n(Environment.NewLine);

                    foreach (var order in _orders)
                    {
                        var ok = _purchaseOrderService.CheckSupplierItem(order.Lines);
                        ok.ForEach(c => suppliersByItem.Add(c));
                    }
                    
                    // At most two items are listed. Example: 5 short items list two, then "+3
                    // Item(s)..."; exactly 2 list both with no suffix.
                    if(suppliersByItem.Any()){
                        var qtd = 0;
                        foreach (var tup in suppliersByItem)
                        {
                            messageBuilder += $"Item [{tup.Item1}-{tup.Item2} Qtd. mín.:{tup.Item3}]\n";
                            qtd++;
                            if (qtd == 2)
                            {
                                break;
                            }
                        }
                        
                        if(suppliersByItem.Count > 2){
                            messageBuilder += $"+{suppliersByItem.Count-qtd} Item(s)...\n\n";
                        }

                        messageBuilder += "Deseja continuar?".i18n();

                        // OK saves despite the warning; Cancel returns without saving and leaves
                        // the form open.
                        if (this.MessageBox(messageBuilder, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            CursorHelper.SetCursor(this, Cursors.WaitCursor);
                            _purchaseOrderService.Save(_orders);
                        }
                        else
                            return;
                    }
                    else{
                        CursorHelper.SetCursor(this, Cursors.WaitCursor);
                        _purchaseOrderService.Save(_orders);
                    }
                }
                else
                {
                    if (!this.ConfirmQuertion("Deseja enviar os pedidos de compra para o B1? Esse processo poderá demorar alguns segundos, deseja continuar?".i18n()))
                        return;

                    CursorHelper.SetCursor(this, Cursors.WaitCursor);

                    _purchaseOrderService.AddSbo();
                }

                // Reached only when Save or AddSbo returns without throwing; on an exception the
                // error is shown and the form stays open.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                // Runs on every exit, early returns included, so the wait form never stays up and
                // the cursor is restored.
                CloseWaitForm();

                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void SetEventsFromService(IRequestPurchaseLineSboService service)
        {
            service.OnProcessDoc += Service_OnProcessDoc;
            service.OnStartProcessDoc += Service_OnStartProcessDoc;
            service.OnEndProcessDoc += Service_OnEndProcessDoc;
        }

        private void Service_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // The percent is converted to text and shown as the wait form description.
                SplashScreenManager.Default.SetWaitFormDescription(args.Percent.To<string>());
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // The form is shown only when none is visible, so repeated start events do not
                // stack wait forms; caption and progress bar come from the first start event.
                if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowForm(this, typeof(ProgressWaitForm), true, true, false);

                    SplashScreenManager.Default.SetWaitFormCaption(args.Description);

                    SplashScreenManager.Default.SendCommand(DevExpress.DataAccess.UI.Native.WaitFormCommand.ShowProgressBar,
                        args.ShowPressBar);
                    
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void Service_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // Closes the wait form when the service signals the end of processing.
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Shared by the end event and the OK handler's finally block; the visibility check lets
        /// both call it freely.
        /// </summary>
        private void CloseWaitForm()
        {
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                SplashScreenManager.CloseForm();
        }

        public void SetAllText()
        {
            this.SetText();
            quotationIdStatic.SetText();
            cancelButton.SetText();
            okButton.SetText();
        }

        /// <summary>
        /// The cached bold font belongs to this form and is disposed with it, after the designer
        /// components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing) _boldFont?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The split container stacks the orders grid above the lines grid; the comment label is
        /// docked below the lines, starts hidden, and the OK button starts as "Salvar" until
        /// FormatControls changes its mode.
        /// </summary>
        private void InitializeComponent()
        {
            SplashScreenManager splashScreenManager1 = new SplashScreenManager(this, null, true, true);
            this.okButton = new Obberel.UI.Button();
            this.cancelButton = new Obberel.UI.Button();
            this.orderGrid = new Obberel.UI.DataGrid();
            this.orderView = new GridView();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.lineGrid = new Obberel.UI.DataGrid();
            this.lineView = new GridView();
            this.histStatic = new System.Windows.Forms.Label();
            this.quotationIdStatic = new Obberel.UI.StaticText();
            this.quotationIdEdit = new Obberel.UI.EditText();
            this.quotationLinked = new Obberel.UI.LinkedButton();
            ((System.ComponentModel.ISupportInitialize)(this.orderGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quotationIdEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 500;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.okButton.Location = new Point(14, 547);
            this.okButton.Margin = new Padding(4, 4, 4, 4);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(88, 31);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "Salvar";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cancelButton.Location = new Point(108, 547);
            this.cancelButton.Margin = new Padding(4, 4, 4, 4);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(88, 31);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "Cancelar";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // orderGrid
            // 
            this.orderGrid.Dock = DockStyle.Fill;
            this.orderGrid.DontSavePosition = false;
            this.orderGrid.EmbeddedNavigator.Margin = new Padding(4, 4, 4, 4);
            this.orderGrid.Font = new Font("Tahoma", 7.25F);
            this.orderGrid.Location = new Point(0, 0);
            this.orderGrid.MainView = this.orderView;
            this.orderGrid.Margin = new Padding(4, 4, 4, 4);
            this.orderGrid.Name = "orderGrid";
            this.orderGrid.Size = new Size(830, 226);
            this.orderGrid.TabIndex = 1;
            this.orderGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.orderView});
            // 
            // orderView
            // 
            this.orderView.DetailHeight = 467;
            this.orderView.GridControl = this.orderGrid;
            this.orderView.Name = "orderView";
            this.orderView.OptionsDetail.AllowZoomDetail = false;
            this.orderView.OptionsDetail.EnableMasterViewMode = false;
            this.orderView.OptionsDetail.ShowDetailTabs = false;
            this.orderView.OptionsView.ColumnAutoWidth = false;
            this.orderView.OptionsView.ShowDetailButtons = false;
            this.orderView.OptionsView.ShowGroupPanel = false;
            // 
            // spliContainer1
            // 
            this.spliContainer1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.spliContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new Point(14, 56);
            this.spliContainer1.Margin = new Padding(4, 4, 4, 4);
            this.spliContainer1.Name = "spliContainer1";
            // 
            // spliContainer1.Panel1
            // 
            this.spliContainer1.Panel1.Controls.Add(this.orderGrid);
            this.spliContainer1.Panel1.Text = "Panel1";
            // 
            // spliContainer1.Panel2
            // 
            this.spliContainer1.Panel2.Controls.Add(this.lineGrid);
            this.spliContainer1.Panel2.Controls.Add(this.histStatic);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new Size(830, 483);
            this.spliContainer1.SplitterPosition = 226;
            this.spliContainer1.TabIndex = 2;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // lineGrid
            // 
            this.lineGrid.Dock = DockStyle.Fill;
            this.lineGrid.DontSavePosition = false;
            this.lineGrid.EmbeddedNavigator.Margin = new Padding(4, 4, 4, 4);
            this.lineGrid.Font = new Font("Tahoma", 7.25F);
            this.lineGrid.Location = new Point(0, 0);
            this.lineGrid.MainView = this.lineView;
            this.lineGrid.Margin = new Padding(4, 4, 4, 4);
            this.lineGrid.Name = "lineGrid";
            this.lineGrid.Size = new Size(830, 219);
            this.lineGrid.TabIndex = 2;
            this.lineGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.lineView});
            // 
            // lineView
            // 
            this.lineView.DetailHeight = 467;
            this.lineView.GridControl = this.lineGrid;
            this.lineView.Name = "lineView";
            this.lineView.OptionsDetail.AllowZoomDetail = false;
            this.lineView.OptionsDetail.EnableMasterViewMode = false;
            this.lineView.OptionsDetail.ShowDetailTabs = false;
            this.lineView.OptionsDetail.SmartDetailExpand = false;
            this.lineView.OptionsView.ColumnAutoWidth = false;
            this.lineView.OptionsView.ShowDetailButtons = false;
            this.lineView.OptionsView.ShowGroupPanel = false;
            // 
            // histStatic
            // 
            this.histStatic.Dock = DockStyle.Bottom;
            this.histStatic.Location = new Point(0, 219);
            this.histStatic.Margin = new Padding(4, 0, 4, 0);
            this.histStatic.Name = "histStatic";
            this.histStatic.Padding = new Padding(4, 4, 4, 4);
            this.histStatic.Size = new Size(830, 31);
            this.histStatic.TabIndex = 3;
            this.histStatic.Text = "#";
            this.histStatic.Visible = false;
            // 
            // quotationIdStatic
            // 
            this.quotationIdStatic.Font = new Font("Tahoma", 6.28F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.quotationIdStatic.LinkedTo = this.quotationIdEdit;
            this.quotationIdStatic.Location = new Point(15, 17);
            this.quotationIdStatic.Margin = new Padding(4, 0, 4, 0);
            this.quotationIdStatic.Name = "quotationIdStatic";
            this.quotationIdStatic.Size = new Size(119, 17);
            this.quotationIdStatic.TabIndex = 3;
            this.quotationIdStatic.Text = "Cotação";
            // 
            // quotationIdEdit
            // 
            this.quotationIdEdit.DataSourceInformation = null;
            this.quotationIdEdit.Enabled = false;
            this.quotationIdEdit.Location = new Point(134, 17);
            this.quotationIdEdit.Margin = new Padding(4, 4, 4, 4);
            this.quotationIdEdit.Name = "quotationIdEdit";
            this.quotationIdEdit.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            this.quotationIdEdit.Properties.Appearance.Options.UseFont = true;
            this.quotationIdEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.quotationIdEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.quotationIdEdit.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.quotationIdEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.quotationIdEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.quotationIdEdit.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.quotationIdEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.quotationIdEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.quotationIdEdit.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.quotationIdEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.quotationIdEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.quotationIdEdit.Properties.AutoHeight = false;
            this.quotationIdEdit.Properties.DisplayFormat.FormatString = "f0";
            this.quotationIdEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.quotationIdEdit.Properties.EditFormat.FormatString = "f0";
            this.quotationIdEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.quotationIdEdit.Size = new Size(117, 17);
            this.quotationIdEdit.TabIndex = 4;
            // 
            // quotationLinked
            // 
            this.quotationLinked.LinkedTo = this.quotationIdEdit;
            this.quotationLinked.Location = new Point(108, 17);
            this.quotationLinked.Margin = new Padding(4, 4, 4, 4);
            this.quotationLinked.Name = "quotationLinked";
            this.quotationLinked.Size = new Size(23, 19);
            this.quotationLinked.TabIndex = 5;
            this.quotationLinked.Text = "linkedButton1";
            // 
            // PurchaseOrderPreviewForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(858, 603);
            this.Controls.Add(this.quotationLinked);
            this.Controls.Add(this.quotationIdEdit);
            this.Controls.Add(this.quotationIdStatic);
            this.Controls.Add(this.spliContainer1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.IconOptions.ShowIcon = false;
            this.Margin = new Padding(5, 5, 5, 5);
            this.Name = "PurchaseOrderPreviewForm";
            this.Text = "Liberar para Aprovação ( Pré-Visualização )";
            ((System.ComponentModel.ISupportInitialize)(this.orderGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lineGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quotationIdEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
