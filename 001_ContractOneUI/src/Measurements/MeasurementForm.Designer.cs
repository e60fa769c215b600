using Obberel.UI;

namespace ContractOne.UI.Measurements;
partial class MeasurementForm
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private Obberel.UI.Button cmdCancel;
    private Obberel.UI.Button cmdOK;
    private Obberel.UI.SpliContainer splitClient;
    private Obberel.UI.StaticText lbReferenceDateFinal;
    private Obberel.UI.EditDateTime editDateTermFinal;
    private Obberel.UI.StaticText lbReferenceDateInitial;
    private Obberel.UI.EditDateTime editDateTermInitial;
    private Obberel.UI.EditTextButton txtButtonGroupName;
    private Obberel.UI.EditText txtGroupNum;
    private Obberel.UI.StaticText staticTextGroupNum;
    private Obberel.UI.StaticText staticText10;
    private Obberel.UI.ComboBox cboStatusInvoice;
    private Obberel.UI.EditTextButton txtInvoiceCardName;
    private Obberel.UI.ComboBox cboSource;
    private Obberel.UI.StaticText staticText9;
    private Obberel.UI.LinkedButton linkedButton1;
    private Obberel.UI.EditText txtDocEntry;
    private Obberel.UI.StaticText staticText7;
    private Obberel.UI.EditTextButton txtCardName;
    private Obberel.UI.EditTextButton txtCompanyName;
    private Obberel.UI.EditText txtCompanyId;
    private Obberel.UI.EditTextButton txtAlternateNumber;
    private Obberel.UI.LinkedButton lnkContract;
    private Obberel.UI.EditText txtContractId;
    private Obberel.UI.StaticText lblContractId;
    private Obberel.UI.EditDateTime txtDocDate;
    private Obberel.UI.StaticText lblDocDate;
    private Obberel.UI.ComboBox cboStatus;
    private Obberel.UI.StaticText lblStatus;
    private Obberel.UI.StaticText lblAlternateNumber;
    private Obberel.UI.EditText sequenceNumberEdit;
    private Obberel.UI.StaticText sequenceNumberStatic;
    private Obberel.UI.EditText txtId;
    private Obberel.UI.StaticText lblId;
    private Obberel.UI.LinkedButton lnkCardCode;
    private Obberel.UI.EditText txtCardCode;
    private Obberel.UI.StaticText lblCompany;
    private Obberel.UI.StaticText lblCardCode;
    private Obberel.UI.SpliContainer splitContent;
    private Obberel.UI.TabControl tblContract;
    private DevExpress.XtraTab.XtraTabPage pageContent;
    private Obberel.UI.DataGrid grdLine;
    private DevExpress.XtraGrid.Views.Grid.GridView viewLine;
    private DevExpress.XtraTab.XtraTabPage pageDiscount;
    private Obberel.UI.SpliContainer splitDisc;
    private Obberel.UI.DataGrid grdDiscount;
    private DevExpress.XtraGrid.Views.Grid.GridView viewDiscount;
    private Obberel.UI.StaticText lblDiscount;
    private Obberel.UI.DataGrid grdTax;
    private DevExpress.XtraGrid.Views.Grid.GridView viewTax;
    private Obberel.UI.StaticText lblTax;
    private DevExpress.XtraTab.XtraTabPage pageDoc;
    private Obberel.UI.SpliContainer splitDocs;
    private Obberel.UI.DataGrid grdDoc;
    private DevExpress.XtraGrid.Views.Grid.GridView viewDoc;
    private DevExpress.XtraEditors.PanelControl pnDoc;
    private Obberel.UI.StaticText lblDocFileName;
    private Obberel.UI.Button cmdDocSave;
    private Obberel.UI.Button cmdDocOpen;
    private Obberel.UI.StaticText lblDocs;
    private Obberel.UI.SpliContainer spliContainer1;
    private Obberel.UI.DataGrid gridDoc;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewDoc;
    private Obberel.UI.Button buttonRemoveDoc;
    private Obberel.UI.Button buttonNewDoc;
    private Obberel.UI.StaticText staticText11;
    private Obberel.UI.Button buttonRemoveAttachFile;
    private Obberel.UI.Button buttonNewAttachFile;
    private Obberel.UI.DataGrid gridAttach;
    private System.Windows.Forms.ContextMenuStrip contextMenuStripAttach;
    private System.Windows.Forms.ToolStripMenuItem abrirArquivoToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem visualizarArquivoToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem niveisDeAprovacaotoolStripMenuItem;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewAtach;
    private Obberel.UI.StaticText lblAttach;
    private DevExpress.XtraTab.XtraTabPage pageProduct;
    private Obberel.UI.EditTextButton txtBtnUndName;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarButtonItem barButtonSalesQuotation;
    private DevExpress.XtraBars.BarButtonItem barButtonPurchaseQuotation;
    private DevExpress.XtraBars.BarButtonItem barButtonPurchaseOrder;
    private Obberel.UI.EditText txtUndId;
    private Obberel.UI.StaticText staticText12;
    private Obberel.UI.Button btnProducts;
    private Obberel.UI.DataGrid gridMsrProduct;
    private DevExpress.XtraGrid.Views.Grid.GridView viewMsrProduct;
    private Obberel.UI.StaticText lbTX_CodCei;
    private Obberel.UI.EditText txtTX_CodCei;
    private Obberel.UI.Button btnCntCompSource;
    private DevExpress.XtraEditors.SimpleButton btnCtrLines;
    private Obberel.UI.StaticText staticText8;
    private Obberel.UI.LinkedButton lnkDownPayByMeasur;
    private Obberel.UI.StaticText lblDownPays;
    private Obberel.UI.EditText txtDownPays;
    private Obberel.UI.StaticText staticText6;
    private Obberel.UI.EditText txtValueProvision;
    private Obberel.UI.StaticText staticText5;
    private Obberel.UI.StaticText staticText4;
    private Obberel.UI.StaticText staticText3;
    private Obberel.UI.StaticText staticText2;
    private Obberel.UI.StaticText staticText1;
    private Obberel.UI.StaticText lblCurrency;
    private Obberel.UI.EditText txtDiscountTotal;
    private Obberel.UI.StaticText lblDiscountTotal;
    private Obberel.UI.EditText txtPayTotal;
    private Obberel.UI.EditText txtTaxTotal;
    private Obberel.UI.EditText txtGuaranteeTotal;
    private Obberel.UI.EditText txtDocTotal;
    private Obberel.UI.StaticText lblPayTotal;
    private Obberel.UI.StaticText lblGuaranteeTotal;
    private Obberel.UI.StaticText lblTaxTotal;
    private Obberel.UI.StaticText lblDocTotal;
    private Obberel.UI.EditMemo txtComments;
    private Obberel.UI.StaticText lblComments;
    private DevExpress.XtraEditors.DropDownButton dropDownButtonService;
    private DevExpress.XtraBars.PopupMenu popupMenuService;
    private DevExpress.XtraBars.BarButtonItem itemCreateActivity;
    private DevExpress.XtraBars.BarButtonItem itemViewActivities;
    private DevExpress.XtraBars.BarManager barManagerService;
    private DevExpress.XtraBars.BarDockControl barDockControl1;
    private DevExpress.XtraBars.BarDockControl barDockControl2;
    private DevExpress.XtraBars.BarDockControl barDockControl3;
    private DevExpress.XtraBars.BarDockControl barDockControl4;
    private DevExpress.XtraBars.BarButtonItem itemCreateService;
    private DevExpress.XtraBars.BarButtonItem itemViewServices;
    private Obberel.UI.StaticText staticText13;
    private Obberel.UI.LinkedButton lkAdditionalExpenses;
    private Obberel.UI.StaticText lbAdditionalExpenses;
    private Obberel.UI.EditText txtAdditionalExpenses;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.cmdCancel = new Obberel.UI.Button();
        this.cmdOK = new Obberel.UI.Button();
        this.splitClient = new Obberel.UI.SpliContainer();
        this.lbReferenceDateFinal = new Obberel.UI.StaticText();
        this.editDateTermFinal = new Obberel.UI.EditDateTime();
        this.lbReferenceDateInitial = new Obberel.UI.StaticText();
        this.editDateTermInitial = new Obberel.UI.EditDateTime();
        this.txtButtonGroupName = new Obberel.UI.EditTextButton();
        this.txtGroupNum = new Obberel.UI.EditText();
        this.staticTextGroupNum = new Obberel.UI.StaticText();
        this.staticText10 = new Obberel.UI.StaticText();
        this.cboStatusInvoice = new Obberel.UI.ComboBox();
        this.txtInvoiceCardName = new Obberel.UI.EditTextButton();
        this.cboSource = new Obberel.UI.ComboBox();
        this.staticText9 = new Obberel.UI.StaticText();
        this.linkedButton1 = new Obberel.UI.LinkedButton();
        this.txtDocEntry = new Obberel.UI.EditText();
        this.staticText7 = new Obberel.UI.StaticText();
        this.txtCardName = new Obberel.UI.EditTextButton();
        this.txtCompanyName = new Obberel.UI.EditTextButton();
        this.txtCompanyId = new Obberel.UI.EditText();
        this.txtAlternateNumber = new Obberel.UI.EditTextButton();
        this.lnkContract = new Obberel.UI.LinkedButton();
        this.txtContractId = new Obberel.UI.EditText();
        this.lblContractId = new Obberel.UI.StaticText();
        this.txtDocDate = new Obberel.UI.EditDateTime();
        this.lblDocDate = new Obberel.UI.StaticText();
        this.cboStatus = new Obberel.UI.ComboBox();
        this.lblStatus = new Obberel.UI.StaticText();
        this.lblAlternateNumber = new Obberel.UI.StaticText();
        this.sequenceNumberEdit = new Obberel.UI.EditText();
        this.sequenceNumberStatic = new Obberel.UI.StaticText();
        this.txtId = new Obberel.UI.EditText();
        this.lblId = new Obberel.UI.StaticText();
        this.lnkCardCode = new Obberel.UI.LinkedButton();
        this.txtCardCode = new Obberel.UI.EditText();
        this.lblCompany = new Obberel.UI.StaticText();
        this.lblCardCode = new Obberel.UI.StaticText();
        this.splitContent = new Obberel.UI.SpliContainer();
        this.tblContract = new Obberel.UI.TabControl();
        this.pageContent = new DevExpress.XtraTab.XtraTabPage();
        this.grdLine = new Obberel.UI.DataGrid();
        this.viewLine = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.pageDiscount = new DevExpress.XtraTab.XtraTabPage();
        this.splitDisc = new Obberel.UI.SpliContainer();
        this.grdDiscount = new Obberel.UI.DataGrid();
        this.viewDiscount = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.lblDiscount = new Obberel.UI.StaticText();
        this.grdTax = new Obberel.UI.DataGrid();
        this.viewTax = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.lblTax = new Obberel.UI.StaticText();
        this.pageDoc = new DevExpress.XtraTab.XtraTabPage();
        this.splitDocs = new Obberel.UI.SpliContainer();
        this.grdDoc = new Obberel.UI.DataGrid();
        this.viewDoc = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.pnDoc = new DevExpress.XtraEditors.PanelControl();
        this.lblDocFileName = new Obberel.UI.StaticText();
        this.cmdDocSave = new Obberel.UI.Button();
        this.cmdDocOpen = new Obberel.UI.Button();
        this.lblDocs = new Obberel.UI.StaticText();
        this.spliContainer1 = new Obberel.UI.SpliContainer();
        this.gridDoc = new Obberel.UI.DataGrid();
        this.gridViewDoc = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.buttonRemoveDoc = new Obberel.UI.Button();
        this.buttonNewDoc = new Obberel.UI.Button();
        this.staticText11 = new Obberel.UI.StaticText();
        this.buttonRemoveAttachFile = new Obberel.UI.Button();
        this.buttonNewAttachFile = new Obberel.UI.Button();
        this.gridAttach = new Obberel.UI.DataGrid();
        this.contextMenuStripAttach = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.abrirArquivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.visualizarArquivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.niveisDeAprovacaotoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.gridViewAtach = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.lblAttach = new Obberel.UI.StaticText();
        this.pageProduct = new DevExpress.XtraTab.XtraTabPage();
        this.txtBtnUndName = new Obberel.UI.EditTextButton();
        this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
        this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        this.barButtonSalesQuotation = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonPurchaseQuotation = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonPurchaseOrder = new DevExpress.XtraBars.BarButtonItem();
        this.txtUndId = new Obberel.UI.EditText();
        this.staticText12 = new Obberel.UI.StaticText();
        this.btnProducts = new Obberel.UI.Button();
        this.gridMsrProduct = new Obberel.UI.DataGrid();
        this.viewMsrProduct = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.lbTX_CodCei = new Obberel.UI.StaticText();
        this.txtTX_CodCei = new Obberel.UI.EditText();
        this.btnCntCompSource = new Obberel.UI.Button();
        this.btnCtrLines = new DevExpress.XtraEditors.SimpleButton();
        this.staticText8 = new Obberel.UI.StaticText();
        this.lnkDownPayByMeasur = new Obberel.UI.LinkedButton();
        this.lblDownPays = new Obberel.UI.StaticText();
        this.txtDownPays = new Obberel.UI.EditText();
        this.staticText6 = new Obberel.UI.StaticText();
        this.txtValueProvision = new Obberel.UI.EditText();
        this.staticText5 = new Obberel.UI.StaticText();
        this.staticText4 = new Obberel.UI.StaticText();
        this.staticText3 = new Obberel.UI.StaticText();
        this.staticText2 = new Obberel.UI.StaticText();
        this.staticText1 = new Obberel.UI.StaticText();
        this.lblCurrency = new Obberel.UI.StaticText();
        this.txtDiscountTotal = new Obberel.UI.EditText();
        this.lblDiscountTotal = new Obberel.UI.StaticText();
        this.txtPayTotal = new Obberel.UI.EditText();
        this.txtTaxTotal = new Obberel.UI.EditText();
        this.txtGuaranteeTotal = new Obberel.UI.EditText();
        this.txtDocTotal = new Obberel.UI.EditText();
        this.lblPayTotal = new Obberel.UI.StaticText();
        this.lblGuaranteeTotal = new Obberel.UI.StaticText();
        this.lblTaxTotal = new Obberel.UI.StaticText();
        this.lblDocTotal = new Obberel.UI.StaticText();
        this.txtComments = new Obberel.UI.EditMemo();
        this.lblComments = new Obberel.UI.StaticText();
        this.dropDownButtonService = new DevExpress.XtraEditors.DropDownButton();
        this.popupMenuService = new DevExpress.XtraBars.PopupMenu(this.components);
        this.itemCreateActivity = new DevExpress.XtraBars.BarButtonItem();
        this.itemViewActivities = new DevExpress.XtraBars.BarButtonItem();
        this.barManagerService = new DevExpress.XtraBars.BarManager(this.components);
        this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
        this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
        this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
        this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
        this.itemCreateService = new DevExpress.XtraBars.BarButtonItem();
        this.itemViewServices = new DevExpress.XtraBars.BarButtonItem();
        this.staticText13 = new Obberel.UI.StaticText();
        this.lkAdditionalExpenses = new Obberel.UI.LinkedButton();
        this.lbAdditionalExpenses = new Obberel.UI.StaticText();
        this.txtAdditionalExpenses = new Obberel.UI.EditText();
        ((System.ComponentModel.ISupportInitialize)(this.splitClient)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel1)).BeginInit();
        this.splitClient.Panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel2)).BeginInit();
        this.splitClient.Panel2.SuspendLayout();
        this.splitClient.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.editDateTermFinal.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.editDateTermFinal.Properties.CalendarTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.editDateTermInitial.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.editDateTermInitial.Properties.CalendarTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtButtonGroupName.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtGroupNum.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboStatusInvoice.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtInvoiceCardName.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboSource.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDocEntry.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtAlternateNumber.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDocDate.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDocDate.Properties.CalendarTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sequenceNumberEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.splitContent)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel1)).BeginInit();
        this.splitContent.Panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel2)).BeginInit();
        this.splitContent.Panel2.SuspendLayout();
        this.splitContent.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tblContract)).BeginInit();
        this.tblContract.SuspendLayout();
        this.pageContent.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grdLine)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewLine)).BeginInit();
        this.pageDiscount.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitDisc)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.splitDisc.Panel1)).BeginInit();
        this.splitDisc.Panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitDisc.Panel2)).BeginInit();
        this.splitDisc.Panel2.SuspendLayout();
        this.splitDisc.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grdDiscount)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewDiscount)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdTax)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewTax)).BeginInit();
        this.pageDoc.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitDocs)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.splitDocs.Panel1)).BeginInit();
        this.splitDocs.Panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitDocs.Panel2)).BeginInit();
        this.splitDocs.Panel2.SuspendLayout();
        this.splitDocs.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grdDoc)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewDoc)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pnDoc)).BeginInit();
        this.pnDoc.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
        this.spliContainer1.Panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
        this.spliContainer1.Panel2.SuspendLayout();
        this.spliContainer1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridDoc)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridViewDoc)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridAttach)).BeginInit();
        this.contextMenuStripAttach.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridViewAtach)).BeginInit();
        this.pageProduct.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtBtnUndName.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtUndId.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridMsrProduct)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewMsrProduct)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtTX_CodCei.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDownPays.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtValueProvision.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDiscountTotal.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtPayTotal.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtTaxTotal.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtGuaranteeTotal.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDocTotal.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.popupMenuService)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.barManagerService)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtAdditionalExpenses.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // cmdCancel
        // 
        this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdCancel.Location = new System.Drawing.Point(85, 532);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(75, 23);
        this.cmdCancel.TabIndex = 56;
        this.cmdCancel.Text = "Cancelar";
        this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        // 
        // cmdOK
        // 
        this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
        this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdOK.Location = new System.Drawing.Point(5, 532);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(75, 23);
        this.cmdOK.TabIndex = 55;
        this.cmdOK.Text = "OK";
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        // 
        // splitClient
        // 
        this.splitClient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        this.splitClient.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
        this.splitClient.Horizontal = false;
        this.splitClient.Location = new System.Drawing.Point(0, 0);
        this.splitClient.Name = "splitClient";
        // 
        // splitClient.Panel1
        // 
        this.splitClient.Panel1.Controls.Add(this.lbReferenceDateFinal);
        this.splitClient.Panel1.Controls.Add(this.lbReferenceDateInitial);
        this.splitClient.Panel1.Controls.Add(this.editDateTermFinal);
        this.splitClient.Panel1.Controls.Add(this.editDateTermInitial);
        this.splitClient.Panel1.Controls.Add(this.txtButtonGroupName);
        this.splitClient.Panel1.Controls.Add(this.txtGroupNum);
        this.splitClient.Panel1.Controls.Add(this.staticTextGroupNum);
        this.splitClient.Panel1.Controls.Add(this.staticText10);
        this.splitClient.Panel1.Controls.Add(this.txtInvoiceCardName);
        this.splitClient.Panel1.Controls.Add(this.cboStatusInvoice);
        this.splitClient.Panel1.Controls.Add(this.cboSource);
        this.splitClient.Panel1.Controls.Add(this.staticText9);
        this.splitClient.Panel1.Controls.Add(this.linkedButton1);
        this.splitClient.Panel1.Controls.Add(this.txtDocEntry);
        this.splitClient.Panel1.Controls.Add(this.staticText7);
        this.splitClient.Panel1.Controls.Add(this.txtCardName);
        this.splitClient.Panel1.Controls.Add(this.txtCompanyName);
        this.splitClient.Panel1.Controls.Add(this.txtCompanyId);
        this.splitClient.Panel1.Controls.Add(this.txtAlternateNumber);
        this.splitClient.Panel1.Controls.Add(this.lnkContract);
        this.splitClient.Panel1.Controls.Add(this.txtContractId);
        this.splitClient.Panel1.Controls.Add(this.lblContractId);
        this.splitClient.Panel1.Controls.Add(this.txtDocDate);
        this.splitClient.Panel1.Controls.Add(this.lblDocDate);
        this.splitClient.Panel1.Controls.Add(this.cboStatus);
        this.splitClient.Panel1.Controls.Add(this.lblStatus);
        this.splitClient.Panel1.Controls.Add(this.lblAlternateNumber);
        this.splitClient.Panel1.Controls.Add(this.sequenceNumberEdit);
        this.splitClient.Panel1.Controls.Add(this.sequenceNumberStatic);
        this.splitClient.Panel1.Controls.Add(this.txtId);
        this.splitClient.Panel1.Controls.Add(this.lblId);
        this.splitClient.Panel1.Controls.Add(this.lnkCardCode);
        this.splitClient.Panel1.Controls.Add(this.lblCompany);
        this.splitClient.Panel1.Controls.Add(this.txtCardCode);
        this.splitClient.Panel1.Controls.Add(this.lblCardCode);
        this.splitClient.Panel1.Text = "Panel1";
        // 
        // splitClient.Panel2
        // 
        this.splitClient.Panel2.Controls.Add(this.splitContent);
        this.splitClient.Panel2.Padding = new System.Windows.Forms.Padding(5);
        this.splitClient.Panel2.Text = "Panel2";
        this.splitClient.Size = new System.Drawing.Size(902, 526);
        this.splitClient.SplitterPosition = 120;
        this.splitClient.TabIndex = 57;
        this.splitClient.Text = "spliContainer1";
        // 
        // lbReferenceDateFinal
        // 
        this.lbReferenceDateFinal.Font = new System.Drawing.Font("Tahoma", 8.25F);
        this.lbReferenceDateFinal.LinkedTo = this.editDateTermFinal;
        this.lbReferenceDateFinal.Location = new System.Drawing.Point(243, 96);
        this.lbReferenceDateFinal.Name = "lbReferenceDateFinal";
        this.lbReferenceDateFinal.Size = new System.Drawing.Size(101, 20);
        this.lbReferenceDateFinal.TabIndex = 43;
        this.lbReferenceDateFinal.Text = "Referência Final";
        // 
        // editDateTermFinal
        // 
        this.editDateTermFinal.DataSourceInformation = null;
        this.editDateTermFinal.EditValue = null;
        this.editDateTermFinal.Location = new System.Drawing.Point(344, 96);
        this.editDateTermFinal.Name = "editDateTermFinal";
        this.editDateTermFinal.Properties.Appearance.Options.UseTextOptions = true;
        this.editDateTermFinal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.editDateTermFinal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        this.editDateTermFinal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.editDateTermFinal.Properties.AppearanceFocused.Options.UseTextOptions = true;
        this.editDateTermFinal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.editDateTermFinal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        this.editDateTermFinal.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.editDateTermFinal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.editDateTermFinal.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.editDateTermFinal.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
        this.editDateTermFinal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
        this.editDateTermFinal.Properties.Mask.ShowPlaceHolders = false;
        this.editDateTermFinal.Properties.Mask.UseMaskAsDisplayFormat = true;
        this.editDateTermFinal.Size = new System.Drawing.Size(169, 20);
        this.editDateTermFinal.TabIndex = 41;
        // 
        // lbReferenceDateInitial
        // 
        this.lbReferenceDateInitial.Font = new System.Drawing.Font("Tahoma", 8.25F);
        this.lbReferenceDateInitial.LinkedTo = this.editDateTermInitial;
        this.lbReferenceDateInitial.Location = new System.Drawing.Point(5, 96);
        this.lbReferenceDateInitial.Name = "lbReferenceDateInitial";
        this.lbReferenceDateInitial.Size = new System.Drawing.Size(138, 20);
        this.lbReferenceDateInitial.TabIndex = 42;
        this.lbReferenceDateInitial.Text = "Referência Inicial";
        // 
        // editDateTermInitial
        // 
        this.editDateTermInitial.DataSourceInformation = null;
        this.editDateTermInitial.EditValue = null;
        this.editDateTermInitial.Location = new System.Drawing.Point(143, 96);
        this.editDateTermInitial.Name = "editDateTermInitial";
        this.editDateTermInitial.Properties.Appearance.Options.UseTextOptions = true;
        this.editDateTermInitial.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.editDateTermInitial.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        this.editDateTermInitial.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.editDateTermInitial.Properties.AppearanceFocused.Options.UseTextOptions = true;
        this.editDateTermInitial.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.editDateTermInitial.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        this.editDateTermInitial.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.editDateTermInitial.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.editDateTermInitial.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.editDateTermInitial.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
        this.editDateTermInitial.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
        this.editDateTermInitial.Properties.Mask.ShowPlaceHolders = false;
        this.editDateTermInitial.Properties.Mask.UseMaskAsDisplayFormat = true;
        this.editDateTermInitial.Size = new System.Drawing.Size(97, 20);
        this.editDateTermInitial.TabIndex = 40;
        // 
        // txtButtonGroupName
        // 
        this.txtButtonGroupName.DataSourceInformation = null;
        this.txtButtonGroupName.Location = new System.Drawing.Point(242, 60);
        this.txtButtonGroupName.Name = "txtButtonGroupName";
        this.txtButtonGroupName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.txtButtonGroupName.Properties.Appearance.Options.UseFont = true;
        this.txtButtonGroupName.Properties.Appearance.Options.UseTextOptions = true;
        this.txtButtonGroupName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtButtonGroupName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.txtButtonGroupName.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.txtButtonGroupName.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.txtButtonGroupName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        this.txtButtonGroupName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtButtonGroupName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
        this.txtButtonGroupName.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.txtButtonGroupName.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.txtButtonGroupName.Properties.AppearanceFocused.Options.UseTextOptions = true;
        this.txtButtonGroupName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtButtonGroupName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.txtButtonGroupName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.txtButtonGroupName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.txtButtonGroupName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        this.txtButtonGroupName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtButtonGroupName.Properties.AutoHeight = false;
        this.txtButtonGroupName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.txtButtonGroupName.Properties.DisplayFormat.FormatString = "f0";
        this.txtButtonGroupName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtButtonGroupName.Properties.EditFormat.FormatString = "f0";
        this.txtButtonGroupName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtButtonGroupName.Size = new System.Drawing.Size(271, 17);
        this.txtButtonGroupName.TabIndex = 8;
        // 
        // txtGroupNum
        // 
        this.txtGroupNum.DataSourceInformation = null;
        this.txtGroupNum.Location = new System.Drawing.Point(143, 60);
        this.txtGroupNum.Name = "txtGroupNum";
        this.txtGroupNum.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.txtGroupNum.Properties.Appearance.Options.UseFont = true;
        this.txtGroupNum.Properties.Appearance.Options.UseTextOptions = true;
        this.txtGroupNum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtGroupNum.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.txtGroupNum.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.txtGroupNum.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.txtGroupNum.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
        this.txtGroupNum.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.txtGroupNum.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.txtGroupNum.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.txtGroupNum.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.txtGroupNum.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.txtGroupNum.Properties.AutoHeight = false;
        this.txtGroupNum.Properties.DisplayFormat.FormatString = "f0";
        this.txtGroupNum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtGroupNum.Properties.EditFormat.FormatString = "f0";
        this.txtGroupNum.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtGroupNum.Size = new System.Drawing.Size(97, 17);
        this.txtGroupNum.TabIndex = 7;
        // 
        // staticTextGroupNum
        // 
        this.staticTextGroupNum.Font = new System.Drawing.Font("Tahoma", 8.25F);
        this.staticTextGroupNum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
        this.staticTextGroupNum.LinkedTo = this.txtGroupNum;
        this.staticTextGroupNum.Location = new System.Drawing.Point(4, 60);
        this.staticTextGroupNum.Name = "staticTextGroupNum";
        this.staticTextGroupNum.Size = new System.Drawing.Size(139, 17);
        this.staticTextGroupNum.TabIndex = 39;
        this.staticTextGroupNum.Text = "Condição de Pagamento";
        // 
        // staticText10
        // 
        this.staticText10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.staticText10.Font = new System.Drawing.Font("Tahoma", 8.25F);
        this.staticText10.LinkedTo = this.cboStatusInvoice;
        this.staticText10.Location = new System.Drawing.Point(632, 98);
        this.staticText10.Name = "staticText10";
        this.staticText10.Size = new System.Drawing.Size(122, 18);
        this.staticText10.TabIndex = 36;
        this.staticText10.Text = "Status do Documento";
        // 
        // cboStatusInvoice
        // 
        this.cboStatusInvoice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cboStatusInvoice.DataSourceInformation = null;
        this.cboStatusInvoice.Enabled = false;
        this.cboStatusInvoice.Location = new System.Drawing.Point(754, 98);
        this.cboStatusInvoice.Name = "cboStatusInvoice";
        this.cboStatusInvoice.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.cboStatusInvoice.Properties.Appearance.Options.UseFont = true;
        this.cboStatusInvoice.Properties.AutoHeight = false;
        this.cboStatusInvoice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cboStatusInvoice.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cboStatusInvoice.ShowTextCombo = Obberel.UI.eShowTextCombo.CodeAndName;
        this.cboStatusInvoice.Size = new System.Drawing.Size(142, 18);
        this.cboStatusInvoice.TabIndex = 11;
        this.cboStatusInvoice.ValueAlign = Obberel.UI.eValueAlign.Left;
        // 
        // txtInvoiceCardName
        // 
        this.txtInvoiceCardName.DataSourceInformation = null;
        this.txtInvoiceCardName.Enabled = false;
        this.txtInvoiceCardName.Location = new System.Drawing.Point(242, 78);
        this.txtInvoiceCardName.Name = "txtInvoiceCardName";
        this.txtInvoiceCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.txtInvoiceCardName.Properties.Appearance.Options.UseFont = true;
        this.txtInvoiceCardName.Properties.Appearance.Options.UseTextOptions = true;
        this.txtInvoiceCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtInvoiceCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.txtInvoiceCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.txtInvoiceCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.txtInvoiceCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        this.txtInvoiceCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtInvoiceCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
        this.txtInvoiceCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.txtInvoiceCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.txtInvoiceCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
        this.txtInvoiceCardName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtInvoiceCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.txtInvoiceCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.txtInvoiceCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.txtInvoiceCardName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        this.txtInvoiceCardName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtInvoiceCardName.Properties.AutoHeight = false;
        this.txtInvoiceCardName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.txtInvoiceCardName.Properties.DisplayFormat.FormatString = "f0";
        this.txtInvoiceCardName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtInvoiceCardName.Properties.EditFormat.FormatString = "f0";
        this.txtInvoiceCardName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtInvoiceCardName.Size = new System.Drawing.Size(271, 17);
        this.txtInvoiceCardName.TabIndex = 10;
        // 
        // cboSource
        // 
        this.cboSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cboSource.DataSourceInformation = null;
        this.cboSource.Enabled = false;
        this.cboSource.Location = new System.Drawing.Point(754, 58);
        this.cboSource.Name = "cboSource";
        this.cboSource.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.cboSource.Properties.Appearance.Options.UseFont = true;
        this.cboSource.Properties.AutoHeight = false;
        this.cboSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cboSource.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cboSource.ShowTextCombo = Obberel.UI.eShowTextCombo.CodeAndName;
        this.cboSource.Size = new System.Drawing.Size(142, 18);
        this.cboSource.TabIndex = 15;
        this.cboSource.ValueAlign = Obberel.UI.eValueAlign.Left;
        // 
        // staticText9
        // 
        this.staticText9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.staticText9.Font = new System.Drawing.Font("Tahoma", 8.25F);
        this.staticText9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
        this.staticText9.LinkedTo = this.cboSource;
        this.staticText9.Location = new System.Drawing.Point(632, 58);
        this.staticText9.Name = "staticText9";
        this.staticText9.Size = new System.Drawing.Size(122, 18);
        this.staticText9.TabIndex = 33;
        this.staticText9.Text = "Origem";
        // 
        // linkedButton1
        // 
        this.linkedButton1.LinkedTo = this.txtDocEntry;
        this.linkedButton1.Location = new System.Drawing.Point(120, 78);
        this.linkedButton1.Name = "linkedButton1";
        this.linkedButton1.Size = new System.Drawing.Size(16, 14);
        this.linkedButton1.TabIndex = 30;
        this.linkedButton1.Text = "linkedButton1";
        this.linkedButton1.Click += new System.EventHandler(this.linkedButtonInvoice_Click);
        // 
        // txtDocEntry
        // 
        this.txtDocEntry.DataSourceInformation = null;
        this.txtDocEntry.DataType = Obberel.UI.BoDataType.Integer;
        this.txtDocEntry.Enabled = false;
        this.txtDocEntry.Location = new System.Drawing.Point(143, 78);
        this.txtDocEntry.Name = "txtDocEntry";
        this.txtDocEntry.Properties.AllowMouseWheel = false;
        this.txtDocEntry.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.txtDocEntry.Properties.Appearance.Options.UseFont = true;
        this.txtDocEntry.Properties.Appearance.Options.UseTextOptions = true;
        this.txtDocEntry.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.txtDocEntry.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.txtDocEntry.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.txtDocEntry.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.txtDocEntry.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
        this.txtDocEntry.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.txtDocEntry.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.txtDocEntry.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.txtDocEntry.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.txtDocEntry.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.txtDocEntry.Properties.AutoHeight = false;
        this.txtDocEntry.Properties.DisplayFormat.FormatString = "f0";
        this.txtDocEntry.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtDocEntry.Properties.EditFormat.FormatString = "f0";
        this.txtDocEntry.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtDocEntry.Properties.Mask.EditMask = "f0";

        this.InitializeComponentPart2();
        this.InitializeComponentPart3();
        this.InitializeComponentPart4();
    }

    #endregion
}
