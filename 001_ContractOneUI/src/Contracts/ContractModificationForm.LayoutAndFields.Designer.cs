namespace ContractOne.UI.Contracts
{
    partial class ContractModificationForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractModificationForm));
            this.cmdOk = new Obberel.UI.Button();
            this.spliContainer2 = new Obberel.UI.SpliContainer();
            this.cboCurrency = new Obberel.UI.ComboBox();
            this.staticText17 = new Obberel.UI.StaticText();
            this.dtCreateDate = new Obberel.UI.EditDateTime();
            this.lblDocDate = new Obberel.UI.StaticText();
            this.cboStatus = new Obberel.UI.ComboBox();
            this.lblStatus = new Obberel.UI.StaticText();
            this.txtId = new Obberel.UI.EditText();
            this.lblId = new Obberel.UI.StaticText();
            this.txtCardName = new Obberel.UI.EditTextButton();
            this.txtCompanyName = new Obberel.UI.EditTextButton();
            this.txtCompanyId = new Obberel.UI.EditText();
            this.txtAlternateNumber = new Obberel.UI.EditTextButton();
            this.lnkContract = new Obberel.UI.LinkedButton();
            this.txtContractId = new Obberel.UI.EditText();
            this.lblContractId = new Obberel.UI.StaticText();
            this.lblAlternateNumber = new Obberel.UI.StaticText();
            this.lnkCardCode = new Obberel.UI.LinkedButton();
            this.txtCardCode = new Obberel.UI.EditText();
            this.lblCompany = new Obberel.UI.StaticText();
            this.lblCardCode = new Obberel.UI.StaticText();
            this.spliContainer3 = new Obberel.UI.SpliContainer();
            this.tabControlGridProcess = new Obberel.UI.TabControl();
            this.tabPageAdditiveService = new DevExpress.XtraTab.XtraTabPage();
            this.tabControlAdditiveService = new Obberel.UI.TabControl();
            this.tabPageAdditiveServiceLine = new DevExpress.XtraTab.XtraTabPage();
            this.lbDocEntry = new Obberel.UI.LinkedButton();
            this.txtDocEntry = new Obberel.UI.EditText();
            this.staticTextDocEntry = new Obberel.UI.StaticText();
            this.buttonCopyFrom = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonPurchaseQuotation = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonPurchaseOrder = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonPurchaseRequest = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSalesQuotation = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSalesOrder = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.gridAdditiveServiceLine = new Obberel.UI.DataGrid();
            this.viewAdditiveServiceLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageAdditiveServiceDocument = new DevExpress.XtraTab.XtraTabPage();
            this.splitDocs = new Obberel.UI.SpliContainer();
            this.btnAdditiveServiceRemoveDoc = new Obberel.UI.Button();
            this.btnAdditiveServiceNewDoc = new Obberel.UI.Button();
            this.grdAdditiveServiceDoc = new Obberel.UI.DataGrid();
            this.viewAdditiveServiceDoc = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblAdditiveServiceDocs = new Obberel.UI.StaticText();
            this.btnAdditiveServiceRemoveAttachFile = new Obberel.UI.Button();
            this.btnAdditiveServiceNewAttachFile = new Obberel.UI.Button();
            this.grdAdditiveServiceAtach = new Obberel.UI.DataGrid();
            this.contextMenuServiceAdditiveAttach = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemServiceAdditiveAttachOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemServiceAdditiveAttachViewFile = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAdditiveServiceAtach = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblAdditiveServiceAttach = new Obberel.UI.StaticText();
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.linkedButton2 = new Obberel.UI.LinkedButton();
            this.txtDisagreementTotal = new Obberel.UI.EditText();
            this.linkedButton1 = new Obberel.UI.LinkedButton();
            this.contractBalanceLinkedButton = new Obberel.UI.LinkedButton();
            this.lbAdditiveServiceTotal = new Obberel.UI.StaticText();
            this.txtAdditiveServiceTotal = new Obberel.UI.EditText();
            this.lbAdditiveReadjustTotal = new Obberel.UI.StaticText();
            this.txtAdditiveReadjustTotal = new Obberel.UI.EditText();
            this.lbDisagreementTotal = new Obberel.UI.StaticText();
            this.lbComments = new Obberel.UI.StaticText();
            this.txtComments = new Obberel.UI.EditMemo();
            this.contextMenuDisagreementAttach = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemDisagreementAttachOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDisagreementAttachViewFile = new System.Windows.Forms.ToolStripMenuItem();
            this.lbContractModificationDocTotal = new Obberel.UI.StaticText();
            this.txtContractModificationDocTotal = new Obberel.UI.EditText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.dtNewDateEnd = new Obberel.UI.EditDateTime();
            this.staticText5 = new Obberel.UI.StaticText();
            this.newDateEditStatic = new Obberel.UI.StaticText();
            this.dtNewConclusionDate = new Obberel.UI.EditDateTime();
            this.oldDateStatic = new Obberel.UI.StaticText();
            this.dtOldConslusionDate = new Obberel.UI.EditDateTime();
            this.lblDisagreementDocs = new Obberel.UI.StaticText();
            this.lblDisagreementAttach = new Obberel.UI.StaticText();
            this.tabPageAdditiveReadjust = new DevExpress.XtraTab.XtraTabPage();
            this.btnLineSelectionAdditiveReadjust = new Obberel.UI.Button();
            this.gridAdditiveReadjustLine = new Obberel.UI.DataGrid();
            this.viewAdditiveReadjustLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageAdditiveDate = new DevExpress.XtraTab.XtraTabPage();
            this.dtOldDateEnd = new Obberel.UI.EditDateTime();
            this.lbDescriptionAdditiveDate = new DevExpress.XtraEditors.LabelControl();
            this.tabPageDisagreement = new DevExpress.XtraTab.XtraTabPage();
            this.tabControlDisagreement = new Obberel.UI.TabControl();
            this.tabPageDisagreementLine = new DevExpress.XtraTab.XtraTabPage();
            this.btnLineSelectionDisagreement = new Obberel.UI.Button();
            this.gridDisagreementLine = new Obberel.UI.DataGrid();
            this.viewDisagreementLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageDisagreementDocument = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer4 = new Obberel.UI.SpliContainer();
            this.gridDisagreementDoc = new Obberel.UI.DataGrid();
            this.viewDisagreementDoc = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnDisagreementRemoveDoc = new Obberel.UI.Button();
            this.btnDisagreementNewDoc = new Obberel.UI.Button();
            this.btnDisagreementRemoveAttachFile = new Obberel.UI.Button();
            this.btnDisagreementNewAttachFile = new Obberel.UI.Button();
            this.gridDisagreementAttach = new Obberel.UI.DataGrid();
            this.viewDisagreementAtach = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemAdditiveService = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemAdditiveReadjust = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemAdditiveDate = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemDisagreement = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemHeader = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemComments = new DevExpress.XtraNavBar.NavBarItem();
            this.cmdCancel = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).BeginInit();
            this.spliContainer2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).BeginInit();
            this.spliContainer2.Panel2.SuspendLayout();
            this.spliContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCreateDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCreateDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlternateNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3.Panel1)).BeginInit();
            this.spliContainer3.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3.Panel2)).BeginInit();
            this.spliContainer3.Panel2.SuspendLayout();
            this.spliContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlGridProcess)).BeginInit();
            this.tabControlGridProcess.SuspendLayout();
            this.tabPageAdditiveService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdditiveService)).BeginInit();
            this.tabControlAdditiveService.SuspendLayout();
            this.tabPageAdditiveServiceLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocEntry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAdditiveServiceLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAdditiveServiceLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.tabPageAdditiveServiceDocument.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs.Panel1)).BeginInit();
            this.splitDocs.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs.Panel2)).BeginInit();
            this.splitDocs.Panel2.SuspendLayout();
            this.splitDocs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAdditiveServiceDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAdditiveServiceDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAdditiveServiceAtach)).BeginInit();
            this.contextMenuServiceAdditiveAttach.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewAdditiveServiceAtach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisagreementTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAdditiveServiceTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAdditiveReadjustTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).BeginInit();
            this.contextMenuDisagreementAttach.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractModificationDocTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtNewDateEnd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtNewDateEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtNewConclusionDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtNewConclusionDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtOldConslusionDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtOldConslusionDate.Properties)).BeginInit();
            this.tabPageAdditiveReadjust.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAdditiveReadjustLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAdditiveReadjustLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.tabPageAdditiveDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtOldDateEnd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtOldDateEnd.Properties)).BeginInit();
            this.tabPageDisagreement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlDisagreement)).BeginInit();
            this.tabControlDisagreement.SuspendLayout();
            this.tabPageDisagreementLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDisagreementLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDisagreementLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.tabPageDisagreementDocument.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel1)).BeginInit();
            this.spliContainer4.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel2)).BeginInit();
            this.spliContainer4.Panel2.SuspendLayout();
            this.spliContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDisagreementDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDisagreementDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDisagreementAttach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDisagreementAtach)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdOk.Location = new System.Drawing.Point(6, 542);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 19;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // spliContainer2
            // 
            this.spliContainer2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer2.Horizontal = false;
            this.spliContainer2.Location = new System.Drawing.Point(1, 1);
            this.spliContainer2.Name = "spliContainer2";
            this.spliContainer2.Panel1.Controls.Add(this.cboCurrency);
            this.spliContainer2.Panel1.Controls.Add(this.staticText17);
            this.spliContainer2.Panel1.Controls.Add(this.dtCreateDate);
            this.spliContainer2.Panel1.Controls.Add(this.lblDocDate);
            this.spliContainer2.Panel1.Controls.Add(this.cboStatus);
            this.spliContainer2.Panel1.Controls.Add(this.lblStatus);
            this.spliContainer2.Panel1.Controls.Add(this.txtId);
            this.spliContainer2.Panel1.Controls.Add(this.lblId);
            this.spliContainer2.Panel1.Controls.Add(this.txtCardName);
            this.spliContainer2.Panel1.Controls.Add(this.txtCompanyName);
            this.spliContainer2.Panel1.Controls.Add(this.txtCompanyId);
            this.spliContainer2.Panel1.Controls.Add(this.txtAlternateNumber);
            this.spliContainer2.Panel1.Controls.Add(this.lnkContract);
            this.spliContainer2.Panel1.Controls.Add(this.txtContractId);
            this.spliContainer2.Panel1.Controls.Add(this.lblContractId);
            this.spliContainer2.Panel1.Controls.Add(this.lblAlternateNumber);
            this.spliContainer2.Panel1.Controls.Add(this.lnkCardCode);
            this.spliContainer2.Panel1.Controls.Add(this.lblCompany);
            this.spliContainer2.Panel1.Controls.Add(this.txtCardCode);
            this.spliContainer2.Panel1.Controls.Add(this.lblCardCode);
            this.spliContainer2.Panel1.Text = "Panel1";
            this.spliContainer2.Panel2.Controls.Add(this.spliContainer3);
            this.spliContainer2.Panel2.Text = "Panel2";
            this.spliContainer2.Size = new System.Drawing.Size(1004, 535);
            this.spliContainer2.SplitterPosition = 82;
            this.spliContainer2.TabIndex = 20;
            this.spliContainer2.ToolTipController = this.defaultToolTipController1.DefaultController;
            // 
            // cboCurrency
            // 
            this.cboCurrency.DataSourceInformation = null;
            this.cboCurrency.Location = new System.Drawing.Point(146, 59);
            this.cboCurrency.Name = "cboCurrency";
            this.cboCurrency.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboCurrency.Properties.Appearance.Options.UseFont = true;
            this.cboCurrency.Properties.AutoHeight = false;
            this.cboCurrency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboCurrency.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboCurrency.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.cboCurrency.Size = new System.Drawing.Size(97, 17);
            this.cboCurrency.TabIndex = 101;
            this.cboCurrency.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText17
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticText17, DevExpress.Utils.DefaultBoolean.Default);
            this.staticText17.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText17.LinkedTo = this.cboCurrency;
            this.staticText17.Location = new System.Drawing.Point(3, 59);
            this.staticText17.Name = "staticText17";
            this.staticText17.Size = new System.Drawing.Size(143, 17);
            this.staticText17.TabIndex = 100;
            this.staticText17.Text = "Moeda";
            // 
            // dtCreateDate
            // 
            this.dtCreateDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.dtCreateDate.DataSourceInformation = null;
            this.dtCreateDate.EditValue = new System.DateTime(2021, 11, 24, 0, 0, 0, 0);
            this.dtCreateDate.Enabled = false;
            this.dtCreateDate.Location = new System.Drawing.Point(859, 42);
            this.dtCreateDate.Name = "dtCreateDate";
            this.dtCreateDate.Properties.Appearance.Options.UseTextOptions = true;
            this.dtCreateDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCreateDate.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.dtCreateDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.dtCreateDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dtCreateDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCreateDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.dtCreateDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCreateDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.dtCreateDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCreateDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtCreateDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtCreateDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.dtCreateDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.dtCreateDate.Properties.Mask.ShowPlaceHolders = false;
            this.dtCreateDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtCreateDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.dtCreateDate.Properties.MaskSettings.Set("allowBlankInput", true);
            this.dtCreateDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.dtCreateDate.Properties.MaskSettings.Set("showPlaceholders", false);
            this.dtCreateDate.Size = new System.Drawing.Size(142, 20);
            this.dtCreateDate.TabIndex = 42;
            // 
            // lblDocDate
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblDocDate, DevExpress.Utils.DefaultBoolean.Default);
            this.lblDocDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblDocDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblDocDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblDocDate.LinkedTo = this.dtCreateDate;
            this.lblDocDate.Location = new System.Drawing.Point(738, 42);
            this.lblDocDate.Name = "lblDocDate";
            this.lblDocDate.Size = new System.Drawing.Size(121, 20);
            this.lblDocDate.TabIndex = 45;
            this.lblDocDate.Text = "Data de Criação";
            // 
            // cboStatus
            // 
            this.cboStatus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cboStatus.DataSourceInformation = null;
            this.cboStatus.Enabled = false;
            this.cboStatus.Location = new System.Drawing.Point(859, 23);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboStatus.Properties.Appearance.Options.UseFont = true;
            this.cboStatus.Properties.AutoHeight = false;
            this.cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.cboStatus.Size = new System.Drawing.Size(142, 18);
            this.cboStatus.TabIndex = 41;
            this.cboStatus.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // lblStatus
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblStatus, DevExpress.Utils.DefaultBoolean.Default);
            this.lblStatus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblStatus.LinkedTo = this.cboStatus;
            this.lblStatus.Location = new System.Drawing.Point(738, 23);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(121, 18);
            this.lblStatus.TabIndex = 44;
            this.lblStatus.Text = "Status";
            // 
            // txtId
            // 
            this.txtId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.txtId.DataSourceInformation = null;
            this.txtId.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
            this.txtId.Enabled = false;
            this.txtId.Location = new System.Drawing.Point(859, 5);
            this.txtId.Name = "txtId";
            this.txtId.Properties.AllowMouseWheel = false;
            this.txtId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtId.Properties.Appearance.Options.UseFont = true;
            this.txtId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtId.Properties.AutoHeight = false;
            this.txtId.Properties.DisplayFormat.FormatString = "f0";
            this.txtId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtId.Properties.EditFormat.FormatString = "f0";
            this.txtId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtId.Properties.Mask.EditMask = "f0";
            this.txtId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtId.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtId.Properties.MaskSettings.Set("mask", "f0");
            this.txtId.Size = new System.Drawing.Size(142, 17);
            this.txtId.TabIndex = 40;
            // 
            // lblId
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblId, DevExpress.Utils.DefaultBoolean.Default);
            this.lblId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblId.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblId.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblId.LinkedTo = this.txtId;
            this.lblId.Location = new System.Drawing.Point(737, 5);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(122, 17);
            this.lblId.TabIndex = 43;
            this.lblId.Text = "Código Interno";
            // 
            // txtCardName
            // 
            this.txtCardName.DataSourceInformation = null;
            this.txtCardName.Enabled = false;
            this.txtCardName.Location = new System.Drawing.Point(245, 41);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCardName.Properties.Appearance.Options.UseFont = true;
            this.txtCardName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AutoHeight = false;
            this.txtCardName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCardName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Properties.EditFormat.FormatString = "f0";
            this.txtCardName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Size = new System.Drawing.Size(271, 17);
            this.txtCardName.TabIndex = 39;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Enabled = false;
            this.txtCompanyName.Location = new System.Drawing.Point(245, 23);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyName.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AutoHeight = false;
            this.txtCompanyName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCompanyName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Size = new System.Drawing.Size(271, 17);
            this.txtCompanyName.TabIndex = 38;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Enabled = false;
            this.txtCompanyId.Location = new System.Drawing.Point(146, 23);
            this.txtCompanyId.Name = "txtCompanyId";
            this.txtCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyId.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AutoHeight = false;
            this.txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Size = new System.Drawing.Size(97, 17);
            this.txtCompanyId.TabIndex = 37;
            // 
            // txtAlternateNumber
            // 
            this.txtAlternateNumber.DataSourceInformation = null;
            this.txtAlternateNumber.Enabled = false;
            this.txtAlternateNumber.Location = new System.Drawing.Point(395, 5);
            this.txtAlternateNumber.Name = "txtAlternateNumber";
            this.txtAlternateNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtAlternateNumber.Properties.Appearance.Options.UseFont = true;
            this.txtAlternateNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AutoHeight = false;
            this.txtAlternateNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtAlternateNumber.Properties.DisplayFormat.FormatString = "f0";
            this.txtAlternateNumber.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAlternateNumber.Properties.EditFormat.FormatString = "f0";
            this.txtAlternateNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAlternateNumber.Size = new System.Drawing.Size(121, 17);
            this.txtAlternateNumber.TabIndex = 36;
            // 
            // lnkContract
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lnkContract, DevExpress.Utils.DefaultBoolean.Default);
            this.lnkContract.LinkedTo = this.txtContractId;
            this.lnkContract.Location = new System.Drawing.Point(126, 6);
            this.lnkContract.Name = "lnkContract";
            this.lnkContract.Size = new System.Drawing.Size(16, 14);
            this.lnkContract.TabIndex = 35;
            this.lnkContract.Text = "lnkContract";
            // 
            // txtContractId
            // 
            this.txtContractId.DataSourceInformation = null;
            this.txtContractId.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
            this.txtContractId.Enabled = false;
            this.txtContractId.Location = new System.Drawing.Point(146, 5);
            this.txtContractId.Name = "txtContractId";
            this.txtContractId.Properties.AllowMouseWheel = false;
            this.txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtContractId.Properties.Appearance.Options.UseFont = true;
            this.txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtContractId.Properties.AutoHeight = false;
            this.txtContractId.Properties.DisplayFormat.FormatString = "f0";
            this.txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.EditFormat.FormatString = "f0";
            this.txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.Mask.EditMask = "f0";
            this.txtContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtContractId.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtContractId.Properties.MaskSettings.Set("mask", "f0");
            this.txtContractId.Size = new System.Drawing.Size(97, 17);
            this.txtContractId.TabIndex = 33;
            // 
            // lblContractId
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblContractId, DevExpress.Utils.DefaultBoolean.Default);
            this.lblContractId.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblContractId.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblContractId.LinkedTo = this.txtContractId;
            this.lblContractId.Location = new System.Drawing.Point(3, 5);
            this.lblContractId.Name = "lblContractId";
            this.lblContractId.Size = new System.Drawing.Size(143, 17);
            this.lblContractId.TabIndex = 34;
            this.lblContractId.Text = "Nº do Contrato";
            // 
            // lblAlternateNumber
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblAlternateNumber, DevExpress.Utils.DefaultBoolean.Default);
            this.lblAlternateNumber.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblAlternateNumber.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblAlternateNumber.LinkedTo = this.txtAlternateNumber;
            this.lblAlternateNumber.Location = new System.Drawing.Point(245, 5);
            this.lblAlternateNumber.Name = "lblAlternateNumber";
            this.lblAlternateNumber.Size = new System.Drawing.Size(150, 17);
            this.lblAlternateNumber.TabIndex = 32;
            this.lblAlternateNumber.Text = "Nº Alternativo";
            // 
            // lnkCardCode
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lnkCardCode, DevExpress.Utils.DefaultBoolean.Default);
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_BusinessPartner;
            this.lnkCardCode.LinkedTo = this.txtCardCode;
            this.lnkCardCode.Location = new System.Drawing.Point(124, 42);
            this.lnkCardCode.Name = "lnkCardCode";
            this.lnkCardCode.Size = new System.Drawing.Size(20, 14);
            this.lnkCardCode.TabIndex = 31;
            this.lnkCardCode.Text = "linkedButton1";
            // 
            // txtCardCode
            // 
            this.txtCardCode.DataSourceInformation = null;
            this.txtCardCode.Enabled = false;
            this.txtCardCode.Location = new System.Drawing.Point(146, 41);
            this.txtCardCode.Name = "txtCardCode";
            this.txtCardCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCardCode.Properties.Appearance.Options.UseFont = true;
            this.txtCardCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardCode.Properties.AutoHeight = false;
            this.txtCardCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Properties.EditFormat.FormatString = "f0";
            this.txtCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Size = new System.Drawing.Size(97, 17);
            this.txtCardCode.TabIndex = 30;
            // 
            // lblCompany
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblCompany, DevExpress.Utils.DefaultBoolean.Default);
            this.lblCompany.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCompany.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblCompany.LinkedTo = this.txtCompanyId;
            this.lblCompany.Location = new System.Drawing.Point(3, 23);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(143, 17);
            this.lblCompany.TabIndex = 28;
            this.lblCompany.Text = "Empresa";
            // 
            // lblCardCode
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblCardCode, DevExpress.Utils.DefaultBoolean.Default);
            this.lblCardCode.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCardCode.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblCardCode.LinkedTo = this.txtCardCode;
            this.lblCardCode.Location = new System.Drawing.Point(3, 41);
            this.lblCardCode.Name = "lblCardCode";
            this.lblCardCode.Size = new System.Drawing.Size(143, 17);
            this.lblCardCode.TabIndex = 29;
            this.lblCardCode.Text = "Parceiro de Negócio";
            // 
            // spliContainer3
            // 
            this.spliContainer3.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer3.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainer3.Horizontal = false;
            this.spliContainer3.Location = new System.Drawing.Point(0, 0);
            this.spliContainer3.Name = "spliContainer3";
            this.spliContainer3.Panel1.Controls.Add(this.tabControlGridProcess);
            this.spliContainer3.Panel1.Text = "Panel1";
            this.spliContainer3.Panel2.Controls.Add(this.txtContractModificationDocTotal);
            this.spliContainer3.Panel2.Controls.Add(this.lbContractModificationDocTotal);
            this.spliContainer3.Panel2.Controls.Add(this.linkedButton2);
            this.spliContainer3.Panel2.Controls.Add(this.linkedButton1);
            this.spliContainer3.Panel2.Controls.Add(this.contractBalanceLinkedButton);
            this.spliContainer3.Panel2.Controls.Add(this.txtAdditiveServiceTotal);
            this.spliContainer3.Panel2.Controls.Add(this.lbAdditiveServiceTotal);
            this.spliContainer3.Panel2.Controls.Add(this.txtAdditiveReadjustTotal);
            this.spliContainer3.Panel2.Controls.Add(this.lbAdditiveReadjustTotal);
            this.spliContainer3.Panel2.Controls.Add(this.txtDisagreementTotal);
            this.spliContainer3.Panel2.Controls.Add(this.lbDisagreementTotal);
            this.spliContainer3.Panel2.Controls.Add(this.txtComments);
            this.spliContainer3.Panel2.Controls.Add(this.lbComments);
            this.spliContainer3.Panel2.Text = "Panel2";
            this.spliContainer3.Size = new System.Drawing.Size(1004, 447);
            this.spliContainer3.SplitterPosition = 78;
            this.spliContainer3.TabIndex = 1;
            this.spliContainer3.ToolTipController = this.defaultToolTipController1.DefaultController;
            // 
            // tabControlGridProcess
            // 
            this.tabControlGridProcess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlGridProcess.Location = new System.Drawing.Point(0, 0);
            this.tabControlGridProcess.Name = "tabControlGridProcess";
            this.tabControlGridProcess.SelectedTabPage = this.tabPageAdditiveService;
            this.tabControlGridProcess.Size = new System.Drawing.Size(1004, 363);
            this.tabControlGridProcess.TabIndex = 4;
            this.tabControlGridProcess.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageAdditiveService,
            this.tabPageAdditiveReadjust,
            this.tabPageAdditiveDate,
            this.tabPageDisagreement});
            // 
            // tabPageAdditiveService
            // 
            this.tabPageAdditiveService.Controls.Add(this.tabControlAdditiveService);
            this.tabPageAdditiveService.Name = "tabPageAdditiveService";
            this.tabPageAdditiveService.Size = new System.Drawing.Size(997, 336);
            this.tabPageAdditiveService.Text = "Aditivo de Serviço";
            // 
            // tabControlAdditiveService
            // 
            this.tabControlAdditiveService.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlAdditiveService.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.tabControlAdditiveService.Location = new System.Drawing.Point(0, 0);
            this.tabControlAdditiveService.Name = "tabControlAdditiveService";
            this.tabControlAdditiveService.SelectedTabPage = this.tabPageAdditiveServiceLine;
            this.tabControlAdditiveService.Size = new System.Drawing.Size(997, 336);
            this.tabControlAdditiveService.TabIndex = 5;
            this.tabControlAdditiveService.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageAdditiveServiceLine,
            this.tabPageAdditiveServiceDocument});
            // 
            // tabPageAdditiveServiceLine
            // 
            this.tabPageAdditiveServiceLine.Controls.Add(this.lbDocEntry);
            this.tabPageAdditiveServiceLine.Controls.Add(this.staticTextDocEntry);
            this.tabPageAdditiveServiceLine.Controls.Add(this.txtDocEntry);
            this.tabPageAdditiveServiceLine.Controls.Add(this.buttonCopyFrom);
            this.tabPageAdditiveServiceLine.Controls.Add(this.gridAdditiveServiceLine);
            this.tabPageAdditiveServiceLine.Name = "tabPageAdditiveServiceLine";
            this.tabPageAdditiveServiceLine.Size = new System.Drawing.Size(969, 329);
            this.tabPageAdditiveServiceLine.Text = "Serviço";
            // 
            // lbDocEntry
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lbDocEntry, DevExpress.Utils.DefaultBoolean.Default);
            this.lbDocEntry.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lbDocEntry.LinkedTo = this.txtDocEntry;
            this.lbDocEntry.Location = new System.Drawing.Point(683, 306);
            this.lbDocEntry.Name = "lbDocEntry";
            this.lbDocEntry.Size = new System.Drawing.Size(20, 14);
            this.lbDocEntry.TabIndex = 105;
            this.lbDocEntry.Text = "linkedButton1";
            // 
            // txtDocEntry
            // 
            this.txtDocEntry.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.txtDocEntry.DataSourceInformation = null;
            this.txtDocEntry.Enabled = false;
            this.txtDocEntry.Location = new System.Drawing.Point(709, 306);
            this.txtDocEntry.Name = "txtDocEntry";
            this.txtDocEntry.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDocEntry.Properties.Appearance.Options.UseFont = true;
            this.txtDocEntry.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDocEntry.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDocEntry.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtDocEntry.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDocEntry.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDocEntry.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtDocEntry.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDocEntry.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDocEntry.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtDocEntry.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDocEntry.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDocEntry.Properties.AutoHeight = false;
            this.txtDocEntry.Properties.DisplayFormat.FormatString = "f0";
            this.txtDocEntry.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDocEntry.Properties.EditFormat.FormatString = "f0";
            this.txtDocEntry.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDocEntry.Size = new System.Drawing.Size(142, 17);
            this.txtDocEntry.TabIndex = 103;
            // 
            // staticTextDocEntry
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticTextDocEntry, DevExpress.Utils.DefaultBoolean.Default);
            this.staticTextDocEntry.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.staticTextDocEntry.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticTextDocEntry.LinkedTo = this.txtDocEntry;
            this.staticTextDocEntry.Location = new System.Drawing.Point(588, 306);
            this.staticTextDocEntry.Name = "staticTextDocEntry";
            this.staticTextDocEntry.Size = new System.Drawing.Size(121, 17);
            this.staticTextDocEntry.TabIndex = 104;
            this.staticTextDocEntry.Text = "Nº Documento";
            // 
            // buttonCopyFrom
            // 
            this.buttonCopyFrom.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCopyFrom.DropDownControl = this.popupMenu1;
            this.buttonCopyFrom.Enabled = false;
            this.buttonCopyFrom.Location = new System.Drawing.Point(857, 304);
            this.buttonCopyFrom.Name = "buttonCopyFrom";
            this.buttonCopyFrom.Size = new System.Drawing.Size(108, 23);
            this.buttonCopyFrom.TabIndex = 66;
            this.buttonCopyFrom.Text = "Copiar de:";
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonPurchaseQuotation),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonPurchaseOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonPurchaseRequest),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSalesQuotation),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSalesOrder)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barButtonPurchaseQuotation
            // 
            this.barButtonPurchaseQuotation.Caption = " Oferta de compra";
            this.barButtonPurchaseQuotation.Id = 1;
            this.barButtonPurchaseQuotation.Name = "barButtonPurchaseQuotation";
            // 
            // barButtonPurchaseOrder
            // 
            this.barButtonPurchaseOrder.Caption = " Pedido de compra";
            this.barButtonPurchaseOrder.Id = 2;
            this.barButtonPurchaseOrder.Name = "barButtonPurchaseOrder";
            // 
            // barButtonPurchaseRequest
            // 
            this.barButtonPurchaseRequest.Caption = " Solicitação de Compra";
            this.barButtonPurchaseRequest.Id = 3;
            this.barButtonPurchaseRequest.Name = "barButtonPurchaseRequest";
            // 
            // barButtonSalesQuotation
            // 
            this.barButtonSalesQuotation.Caption = " Cotação de venda";
            this.barButtonSalesQuotation.Id = 4;
            this.barButtonSalesQuotation.Name = "barButtonSalesQuotation";
            // 
            // barButtonSalesOrder
            // 
            this.barButtonSalesOrder.Caption = " Pedido de venda";
            this.barButtonSalesOrder.Id = 5;
            this.barButtonSalesOrder.Name = "barButtonSalesOrder";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonPurchaseQuotation,
            this.barButtonPurchaseOrder,
            this.barButtonPurchaseRequest,
            this.barButtonSalesQuotation,
            this.barButtonSalesOrder});
            this.barManager1.MaxItemId = 6;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(1005, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 571);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(1005, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 571);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1005, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 571);
            // 
            // gridAdditiveServiceLine
            // 
            this.gridAdditiveServiceLine.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridAdditiveServiceLine.DontSavePosition = false;
            this.gridAdditiveServiceLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAdditiveServiceLine.Location = new System.Drawing.Point(0, 0);
            this.gridAdditiveServiceLine.MainView = this.viewAdditiveServiceLine;
            this.gridAdditiveServiceLine.Name = "gridAdditiveServiceLine";
            this.gridAdditiveServiceLine.Size = new System.Drawing.Size(967, 300);
            this.gridAdditiveServiceLine.TabIndex = 26;
            this.gridAdditiveServiceLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAdditiveServiceLine,
            this.gridView3});
            // 
            // viewAdditiveServiceLine
            // 
            this.viewAdditiveServiceLine.GridControl = this.gridAdditiveServiceLine;
            this.viewAdditiveServiceLine.Name = "viewAdditiveServiceLine";
            this.viewAdditiveServiceLine.OptionsCustomization.AllowFilter = false;
            this.viewAdditiveServiceLine.OptionsCustomization.AllowGroup = false;
            this.viewAdditiveServiceLine.OptionsCustomization.AllowMergedGrouping = DevExpress.Utils.DefaultBoolean.True;
            this.viewAdditiveServiceLine.OptionsCustomization.AllowSort = false;
            this.viewAdditiveServiceLine.OptionsView.ColumnAutoWidth = false;
            this.viewAdditiveServiceLine.OptionsView.ShowGroupPanel = false;
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gridAdditiveServiceLine;
            this.gridView3.Name = "gridView3";
            // 
            // tabPageAdditiveServiceDocument
            // 
            this.tabPageAdditiveServiceDocument.Controls.Add(this.splitDocs);
            this.tabPageAdditiveServiceDocument.Name = "tabPageAdditiveServiceDocument";
            this.tabPageAdditiveServiceDocument.Size = new System.Drawing.Size(969, 329);
            this.tabPageAdditiveServiceDocument.Text = "Documentos";
            // 
            // splitDocs
            // 
            this.splitDocs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitDocs.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitDocs.Location = new System.Drawing.Point(0, 0);
            this.splitDocs.Name = "splitDocs";
            this.splitDocs.Panel1.Controls.Add(this.btnAdditiveServiceRemoveDoc);
            this.splitDocs.Panel1.Controls.Add(this.btnAdditiveServiceNewDoc);
            this.splitDocs.Panel1.Controls.Add(this.grdAdditiveServiceDoc);
            this.splitDocs.Panel1.Controls.Add(this.lblAdditiveServiceDocs);
            this.splitDocs.Panel1.Text = "Panel1";
            this.splitDocs.Panel2.Controls.Add(this.btnAdditiveServiceRemoveAttachFile);
            this.splitDocs.Panel2.Controls.Add(this.btnAdditiveServiceNewAttachFile);
            this.splitDocs.Panel2.Controls.Add(this.grdAdditiveServiceAtach);
            this.splitDocs.Panel2.Controls.Add(this.lblAdditiveServiceAttach);
            this.splitDocs.Panel2.Text = "Panel2";
            this.splitDocs.Size = new System.Drawing.Size(969, 329);
            this.splitDocs.SplitterPosition = 473;
            this.splitDocs.TabIndex = 6;
            this.splitDocs.Text = "spliContainer4";
            this.splitDocs.ToolTipController = this.defaultToolTipController1.DefaultController;
            // 
            // btnAdditiveServiceRemoveDoc
            // 
            this.btnAdditiveServiceRemoveDoc.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnAdditiveServiceRemoveDoc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAdditiveServiceRemoveDoc.Location = new System.Drawing.Point(407, 303);
            this.btnAdditiveServiceRemoveDoc.Name = "btnAdditiveServiceRemoveDoc";
            this.btnAdditiveServiceRemoveDoc.Size = new System.Drawing.Size(75, 23);
            this.btnAdditiveServiceRemoveDoc.TabIndex = 6;
            this.btnAdditiveServiceRemoveDoc.Text = "Remover";
            // 
            // btnAdditiveServiceNewDoc
            // 
            this.btnAdditiveServiceNewDoc.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnAdditiveServiceNewDoc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAdditiveServiceNewDoc.Location = new System.Drawing.Point(326, 303);
            this.btnAdditiveServiceNewDoc.Name = "btnAdditiveServiceNewDoc";
            this.btnAdditiveServiceNewDoc.Size = new System.Drawing.Size(75, 23);
            this.btnAdditiveServiceNewDoc.TabIndex = 5;
            this.btnAdditiveServiceNewDoc.Text = "Novo";
            // 
            // grdAdditiveServiceDoc
            // 
            this.grdAdditiveServiceDoc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grdAdditiveServiceDoc.DontSavePosition = false;
            this.grdAdditiveServiceDoc.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdAdditiveServiceDoc.Location = new System.Drawing.Point(2, 17);
            this.grdAdditiveServiceDoc.MainView = this.viewAdditiveServiceDoc;
            this.grdAdditiveServiceDoc.Name = "grdAdditiveServiceDoc";
            this.grdAdditiveServiceDoc.Size = new System.Drawing.Size(481, 282);
            this.grdAdditiveServiceDoc.TabIndex = 3;
            this.grdAdditiveServiceDoc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAdditiveServiceDoc});
            // 
            // viewAdditiveServiceDoc
            // 
            this.viewAdditiveServiceDoc.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewAdditiveServiceDoc.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewAdditiveServiceDoc.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewAdditiveServiceDoc.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewAdditiveServiceDoc.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewAdditiveServiceDoc.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewAdditiveServiceDoc.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewAdditiveServiceDoc.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewAdditiveServiceDoc.GridControl = this.grdAdditiveServiceDoc;
            this.viewAdditiveServiceDoc.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewAdditiveServiceDoc.Name = "viewAdditiveServiceDoc";
            this.viewAdditiveServiceDoc.OptionsCustomization.AllowColumnMoving = false;
            this.viewAdditiveServiceDoc.OptionsCustomization.AllowFilter = false;
            this.viewAdditiveServiceDoc.OptionsCustomization.AllowGroup = false;
            this.viewAdditiveServiceDoc.OptionsCustomization.AllowSort = false;
            this.viewAdditiveServiceDoc.OptionsDetail.EnableMasterViewMode = false;
            this.viewAdditiveServiceDoc.OptionsView.ColumnAutoWidth = false;
            this.viewAdditiveServiceDoc.OptionsView.ShowGroupPanel = false;
            // 
            // lblAdditiveServiceDocs
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblAdditiveServiceDocs, DevExpress.Utils.DefaultBoolean.Default);
            this.lblAdditiveServiceDocs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAdditiveServiceDocs.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblAdditiveServiceDocs.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblAdditiveServiceDocs.LinkedTo = null;
            this.lblAdditiveServiceDocs.Location = new System.Drawing.Point(0, 0);
            this.lblAdditiveServiceDocs.Name = "lblAdditiveServiceDocs";
            this.lblAdditiveServiceDocs.Size = new System.Drawing.Size(473, 17);
            this.lblAdditiveServiceDocs.TabIndex = 4;
            this.lblAdditiveServiceDocs.Text = "Documentos que devem ser entregues na medição";
            // 
            // btnAdditiveServiceRemoveAttachFile
            // 
            this.btnAdditiveServiceRemoveAttachFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnAdditiveServiceRemoveAttachFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAdditiveServiceRemoveAttachFile.Location = new System.Drawing.Point(396, 303);
            this.btnAdditiveServiceRemoveAttachFile.Name = "btnAdditiveServiceRemoveAttachFile";
            this.btnAdditiveServiceRemoveAttachFile.Size = new System.Drawing.Size(75, 23);
            this.btnAdditiveServiceRemoveAttachFile.TabIndex = 9;
            this.btnAdditiveServiceRemoveAttachFile.Text = "Remover";
            // 
            // btnAdditiveServiceNewAttachFile
            // 
            this.btnAdditiveServiceNewAttachFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnAdditiveServiceNewAttachFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAdditiveServiceNewAttachFile.Location = new System.Drawing.Point(315, 303);
            this.btnAdditiveServiceNewAttachFile.Name = "btnAdditiveServiceNewAttachFile";
            this.btnAdditiveServiceNewAttachFile.Size = new System.Drawing.Size(75, 23);
            this.btnAdditiveServiceNewAttachFile.TabIndex = 8;
            this.btnAdditiveServiceNewAttachFile.Text = "Novo";
            // 
            // grdAdditiveServiceAtach
            // 
            this.grdAdditiveServiceAtach.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grdAdditiveServiceAtach.ContextMenuStrip = this.contextMenuServiceAdditiveAttach;
            this.grdAdditiveServiceAtach.DontSavePosition = false;
            this.grdAdditiveServiceAtach.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdAdditiveServiceAtach.Location = new System.Drawing.Point(2, 17);
            this.grdAdditiveServiceAtach.MainView = this.viewAdditiveServiceAtach;
            this.grdAdditiveServiceAtach.Name = "grdAdditiveServiceAtach";
            this.grdAdditiveServiceAtach.Size = new System.Drawing.Size(473, 282);
            this.grdAdditiveServiceAtach.TabIndex = 7;
            this.grdAdditiveServiceAtach.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAdditiveServiceAtach});
            // 
            // contextMenuServiceAdditiveAttach
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.contextMenuServiceAdditiveAttach, DevExpress.Utils.DefaultBoolean.Default);
            this.contextMenuServiceAdditiveAttach.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemServiceAdditiveAttachOpenFile,
            this.menuItemServiceAdditiveAttachViewFile});
            this.contextMenuServiceAdditiveAttach.Name = "contextMenuStrip1";
            this.contextMenuServiceAdditiveAttach.Size = new System.Drawing.Size(167, 48);
            // 
            // menuItemServiceAdditiveAttachOpenFile
            // 
            this.menuItemServiceAdditiveAttachOpenFile.Name = "menuItemServiceAdditiveAttachOpenFile";
            this.menuItemServiceAdditiveAttachOpenFile.Size = new System.Drawing.Size(166, 22);
            this.menuItemServiceAdditiveAttachOpenFile.Text = "Salvar arquivo";
            // 
            // menuItemServiceAdditiveAttachViewFile
            // 
            this.menuItemServiceAdditiveAttachViewFile.Name = "menuItemServiceAdditiveAttachViewFile";
            this.menuItemServiceAdditiveAttachViewFile.Size = new System.Drawing.Size(166, 22);
            this.menuItemServiceAdditiveAttachViewFile.Text = "Visualizar arquivo";
            // 
            // viewAdditiveServiceAtach
            // 
            this.viewAdditiveServiceAtach.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewAdditiveServiceAtach.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewAdditiveServiceAtach.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewAdditiveServiceAtach.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewAdditiveServiceAtach.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewAdditiveServiceAtach.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewAdditiveServiceAtach.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewAdditiveServiceAtach.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewAdditiveServiceAtach.GridControl = this.grdAdditiveServiceAtach;
            this.viewAdditiveServiceAtach.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewAdditiveServiceAtach.Name = "viewAdditiveServiceAtach";
            this.viewAdditiveServiceAtach.OptionsCustomization.AllowColumnMoving = false;
            this.viewAdditiveServiceAtach.OptionsCustomization.AllowFilter = false;
            this.viewAdditiveServiceAtach.OptionsCustomization.AllowGroup = false;
            this.viewAdditiveServiceAtach.OptionsCustomization.AllowSort = false;
            this.viewAdditiveServiceAtach.OptionsDetail.EnableMasterViewMode = false;
            this.viewAdditiveServiceAtach.OptionsView.ColumnAutoWidth = false;
            this.viewAdditiveServiceAtach.OptionsView.ShowGroupPanel = false;
            // 
            // lblAdditiveServiceAttach
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblAdditiveServiceAttach, DevExpress.Utils.DefaultBoolean.Default);
            this.lblAdditiveServiceAttach.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAdditiveServiceAttach.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblAdditiveServiceAttach.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblAdditiveServiceAttach.LinkedTo = null;
            this.lblAdditiveServiceAttach.Location = new System.Drawing.Point(0, 0);
            this.lblAdditiveServiceAttach.Name = "lblAdditiveServiceAttach";
            this.lblAdditiveServiceAttach.Size = new System.Drawing.Size(490, 17);
            this.lblAdditiveServiceAttach.TabIndex = 6;
            this.lblAdditiveServiceAttach.Text = "Anexos do Aditivo";
            // 
            // defaultToolTipController1
            // 
            this.defaultToolTipController1.DefaultController.KeepWhileHovered = true;
            // 
            // linkedButton2
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.linkedButton2, DevExpress.Utils.DefaultBoolean.Default);
            this.linkedButton2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.linkedButton2.LinkedTo = this.txtAdditiveServiceTotal;
            this.linkedButton2.Location = new System.Drawing.Point(829, 2);
            this.linkedButton2.Name = "linkedButton2";
            this.linkedButton2.Size = new System.Drawing.Size(20, 14);
            this.linkedButton2.TabIndex = 31;
            this.linkedButton2.Text = "amountContractLinkedButton";
            // 
            // txtDisagreementTotal
            // 
            this.txtDisagreementTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.txtDisagreementTotal.DataSourceInformation = null;
            this.txtDisagreementTotal.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.txtDisagreementTotal.Enabled = false;
            this.txtDisagreementTotal.Location = new System.Drawing.Point(852, 38);
            this.txtDisagreementTotal.Name = "txtDisagreementTotal";
            this.txtDisagreementTotal.Properties.AllowMouseWheel = false;
            this.txtDisagreementTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDisagreementTotal.Properties.Appearance.Options.UseFont = true;
            this.txtDisagreementTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDisagreementTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDisagreementTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtDisagreementTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDisagreementTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDisagreementTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtDisagreementTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDisagreementTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDisagreementTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtDisagreementTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDisagreementTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDisagreementTotal.Properties.AutoHeight = false;
            this.txtDisagreementTotal.Properties.DisplayFormat.FormatString = "n2";
            this.txtDisagreementTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDisagreementTotal.Properties.EditFormat.FormatString = "n2";
            this.txtDisagreementTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDisagreementTotal.Properties.Mask.EditMask = "n2";
            this.txtDisagreementTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDisagreementTotal.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtDisagreementTotal.Properties.MaskSettings.Set("mask", "n2");
            this.txtDisagreementTotal.Size = new System.Drawing.Size(148, 17);
            this.txtDisagreementTotal.TabIndex = 9;
            // 
            // linkedButton1
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.linkedButton1, DevExpress.Utils.DefaultBoolean.Default);
            this.linkedButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.linkedButton1.LinkedTo = this.txtAdditiveReadjustTotal;
            this.linkedButton1.Location = new System.Drawing.Point(829, 21);
            this.linkedButton1.Name = "linkedButton1";
            this.linkedButton1.Size = new System.Drawing.Size(20, 14);
            this.linkedButton1.TabIndex = 30;
            this.linkedButton1.Text = "amountContractLinkedButton";
            // 
            // contractBalanceLinkedButton
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.contractBalanceLinkedButton, DevExpress.Utils.DefaultBoolean.Default);
            this.contractBalanceLinkedButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.contractBalanceLinkedButton.LinkedTo = this.txtDisagreementTotal;
            this.contractBalanceLinkedButton.Location = new System.Drawing.Point(829, 39);
            this.contractBalanceLinkedButton.Name = "contractBalanceLinkedButton";
            this.contractBalanceLinkedButton.Size = new System.Drawing.Size(20, 14);
            this.contractBalanceLinkedButton.TabIndex = 29;
            this.contractBalanceLinkedButton.Text = "amountContractLinkedButton";
            // 
            // lbAdditiveServiceTotal
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lbAdditiveServiceTotal, DevExpress.Utils.DefaultBoolean.Default);
            this.lbAdditiveServiceTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lbAdditiveServiceTotal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAdditiveServiceTotal.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lbAdditiveServiceTotal.LinkedTo = this.txtAdditiveServiceTotal;
            this.lbAdditiveServiceTotal.Location = new System.Drawing.Point(696, 2);
            this.lbAdditiveServiceTotal.Name = "lbAdditiveServiceTotal";
            this.lbAdditiveServiceTotal.Size = new System.Drawing.Size(156, 17);
            this.lbAdditiveServiceTotal.TabIndex = 12;
            this.lbAdditiveServiceTotal.Text = "Aditivo de Serviço";
            // 
            // txtAdditiveServiceTotal
            // 
            this.txtAdditiveServiceTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.txtAdditiveServiceTotal.DataSourceInformation = null;
            this.txtAdditiveServiceTotal.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.txtAdditiveServiceTotal.Enabled = false;
            this.txtAdditiveServiceTotal.Location = new System.Drawing.Point(852, 2);
            this.txtAdditiveServiceTotal.Name = "txtAdditiveServiceTotal";
            this.txtAdditiveServiceTotal.Properties.AllowMouseWheel = false;
            this.txtAdditiveServiceTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtAdditiveServiceTotal.Properties.Appearance.Options.UseFont = true;
            this.txtAdditiveServiceTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAdditiveServiceTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtAdditiveServiceTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtAdditiveServiceTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtAdditiveServiceTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtAdditiveServiceTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtAdditiveServiceTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtAdditiveServiceTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtAdditiveServiceTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtAdditiveServiceTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtAdditiveServiceTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtAdditiveServiceTotal.Properties.AutoHeight = false;
            this.txtAdditiveServiceTotal.Properties.DisplayFormat.FormatString = "n2";
            this.txtAdditiveServiceTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAdditiveServiceTotal.Properties.EditFormat.FormatString = "n2";
            this.txtAdditiveServiceTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAdditiveServiceTotal.Properties.Mask.EditMask = "n2";
            this.txtAdditiveServiceTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtAdditiveServiceTotal.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtAdditiveServiceTotal.Properties.MaskSettings.Set("mask", "n2");
            this.txtAdditiveServiceTotal.Size = new System.Drawing.Size(148, 17);
            this.txtAdditiveServiceTotal.TabIndex = 13;
            // 
            // lbAdditiveReadjustTotal
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lbAdditiveReadjustTotal, DevExpress.Utils.DefaultBoolean.Default);
            this.lbAdditiveReadjustTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lbAdditiveReadjustTotal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAdditiveReadjustTotal.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lbAdditiveReadjustTotal.LinkedTo = this.txtAdditiveReadjustTotal;
            this.lbAdditiveReadjustTotal.Location = new System.Drawing.Point(696, 20);
            this.lbAdditiveReadjustTotal.Name = "lbAdditiveReadjustTotal";
            this.lbAdditiveReadjustTotal.Size = new System.Drawing.Size(156, 17);
            this.lbAdditiveReadjustTotal.TabIndex = 10;
            this.lbAdditiveReadjustTotal.Text = "Aditivo de Reajuste";
            // 
            // txtAdditiveReadjustTotal
            // 
            this.txtAdditiveReadjustTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.txtAdditiveReadjustTotal.DataSourceInformation = null;
            this.txtAdditiveReadjustTotal.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.txtAdditiveReadjustTotal.Enabled = false;
            this.txtAdditiveReadjustTotal.Location = new System.Drawing.Point(852, 20);
            this.txtAdditiveReadjustTotal.Name = "txtAdditiveReadjustTotal";
            this.txtAdditiveReadjustTotal.Properties.AllowMouseWheel = false;
            this.txtAdditiveReadjustTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtAdditiveReadjustTotal.Properties.Appearance.Options.UseFont = true;
            this.txtAdditiveReadjustTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAdditiveReadjustTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtAdditiveReadjustTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtAdditiveReadjustTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtAdditiveReadjustTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtAdditiveReadjustTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtAdditiveReadjustTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtAdditiveReadjustTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtAdditiveReadjustTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtAdditiveReadjustTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtAdditiveReadjustTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtAdditiveReadjustTotal.Properties.AutoHeight = false;
            this.txtAdditiveReadjustTotal.Properties.DisplayFormat.FormatString = "n2";
            this.txtAdditiveReadjustTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAdditiveReadjustTotal.Properties.EditFormat.FormatString = "n2";
            this.txtAdditiveReadjustTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAdditiveReadjustTotal.Properties.Mask.EditMask = "n2";
            this.txtAdditiveReadjustTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtAdditiveReadjustTotal.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtAdditiveReadjustTotal.Properties.MaskSettings.Set("mask", "n2");
            this.txtAdditiveReadjustTotal.Size = new System.Drawing.Size(148, 17);
            this.txtAdditiveReadjustTotal.TabIndex = 11;
            // 
            // lbDisagreementTotal
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lbDisagreementTotal, DevExpress.Utils.DefaultBoolean.Default);
            this.lbDisagreementTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lbDisagreementTotal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDisagreementTotal.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lbDisagreementTotal.LinkedTo = this.txtDisagreementTotal;
            this.lbDisagreementTotal.Location = new System.Drawing.Point(696, 38);
            this.lbDisagreementTotal.Name = "lbDisagreementTotal";
            this.lbDisagreementTotal.Size = new System.Drawing.Size(156, 17);
            this.lbDisagreementTotal.TabIndex = 8;
            this.lbDisagreementTotal.Text = "Distrato";
            // 
            // lbComments
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lbComments, DevExpress.Utils.DefaultBoolean.Default);
            this.lbComments.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lbComments.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbComments.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lbComments.LinkedTo = this.txtComments;
            this.lbComments.Location = new System.Drawing.Point(6, 4);
            this.lbComments.Name = "lbComments";
            this.lbComments.Size = new System.Drawing.Size(140, 67);
            this.lbComments.TabIndex = 2;
            this.lbComments.Text = "Observação:";
            // 
            // txtComments
            // 
            this.txtComments.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.txtComments.DataSourceInformation = null;
            this.txtComments.Location = new System.Drawing.Point(146, 4);
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(313, 67);
            this.txtComments.TabIndex = 1;
            // 
            // contextMenuDisagreementAttach
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.contextMenuDisagreementAttach, DevExpress.Utils.DefaultBoolean.Default);
            this.contextMenuDisagreementAttach.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemDisagreementAttachOpenFile,
            this.menuItemDisagreementAttachViewFile});
            this.contextMenuDisagreementAttach.Name = "contextMenuStrip1";
            this.contextMenuDisagreementAttach.Size = new System.Drawing.Size(167, 48);
            // 
            // menuItemDisagreementAttachOpenFile
            // 
            this.menuItemDisagreementAttachOpenFile.Name = "menuItemDisagreementAttachOpenFile";
            this.menuItemDisagreementAttachOpenFile.Size = new System.Drawing.Size(166, 22);
            this.menuItemDisagreementAttachOpenFile.Text = "Salvar arquivo";
            // 
            // menuItemDisagreementAttachViewFile
            // 
            this.menuItemDisagreementAttachViewFile.Name = "menuItemDisagreementAttachViewFile";
            this.menuItemDisagreementAttachViewFile.Size = new System.Drawing.Size(166, 22);
            this.menuItemDisagreementAttachViewFile.Text = "Visualizar arquivo";
            // 
            // lbContractModificationDocTotal
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lbContractModificationDocTotal, DevExpress.Utils.DefaultBoolean.Default);
            this.lbContractModificationDocTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lbContractModificationDocTotal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbContractModificationDocTotal.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lbContractModificationDocTotal.LinkedTo = this.txtContractModificationDocTotal;
            this.lbContractModificationDocTotal.Location = new System.Drawing.Point(696, 56);
            this.lbContractModificationDocTotal.Name = "lbContractModificationDocTotal";
            this.lbContractModificationDocTotal.Size = new System.Drawing.Size(156, 17);
            this.lbContractModificationDocTotal.TabIndex = 32;
            this.lbContractModificationDocTotal.Text = "Saldo Alteração Contratual";
            // 
            // txtContractModificationDocTotal
            // 
            this.txtContractModificationDocTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.txtContractModificationDocTotal.DataSourceInformation = null;
            this.txtContractModificationDocTotal.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.txtContractModificationDocTotal.Enabled = false;
            this.txtContractModificationDocTotal.Location = new System.Drawing.Point(852, 56);
            this.txtContractModificationDocTotal.Name = "txtContractModificationDocTotal";
            this.txtContractModificationDocTotal.Properties.AllowMouseWheel = false;
            this.txtContractModificationDocTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtContractModificationDocTotal.Properties.Appearance.Options.UseFont = true;
            this.txtContractModificationDocTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContractModificationDocTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtContractModificationDocTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtContractModificationDocTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtContractModificationDocTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtContractModificationDocTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtContractModificationDocTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtContractModificationDocTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtContractModificationDocTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtContractModificationDocTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtContractModificationDocTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtContractModificationDocTotal.Properties.AutoHeight = false;
            this.txtContractModificationDocTotal.Properties.DisplayFormat.FormatString = "n2";
            this.txtContractModificationDocTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractModificationDocTotal.Properties.EditFormat.FormatString = "n2";
            this.txtContractModificationDocTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractModificationDocTotal.Properties.Mask.EditMask = "n2";
            this.txtContractModificationDocTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtContractModificationDocTotal.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtContractModificationDocTotal.Properties.MaskSettings.Set("mask", "n2");
            this.txtContractModificationDocTotal.Size = new System.Drawing.Size(148, 17);
            this.txtContractModificationDocTotal.TabIndex = 33;
            // 
            // staticText2
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticText2, DevExpress.Utils.DefaultBoolean.Default);
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText2.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText2.LinkedTo = this.dtNewDateEnd;
            this.staticText2.Location = new System.Drawing.Point(363, 31);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(165, 20);
            this.staticText2.TabIndex = 48;
            this.staticText2.Text = "Nova Data de Fim";
            // 
            // dtNewDateEnd
            // 
            this.dtNewDateEnd.DataSourceInformation = null;
            this.dtNewDateEnd.EditValue = null;
            this.dtNewDateEnd.Location = new System.Drawing.Point(528, 31);
            this.dtNewDateEnd.MenuManager = this.barManager1;
            this.dtNewDateEnd.Name = "dtNewDateEnd";
            this.dtNewDateEnd.Properties.Appearance.Options.UseTextOptions = true;
            this.dtNewDateEnd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtNewDateEnd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dtNewDateEnd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtNewDateEnd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.dtNewDateEnd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtNewDateEnd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.dtNewDateEnd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtNewDateEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtNewDateEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtNewDateEnd.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.dtNewDateEnd.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.dtNewDateEnd.Properties.Mask.ShowPlaceHolders = false;
            this.dtNewDateEnd.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtNewDateEnd.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.dtNewDateEnd.Properties.MaskSettings.Set("allowBlankInput", true);
            this.dtNewDateEnd.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.dtNewDateEnd.Properties.MaskSettings.Set("showPlaceholders", false);
            this.dtNewDateEnd.Size = new System.Drawing.Size(142, 20);
            this.dtNewDateEnd.TabIndex = 54;
            // 
            // staticText5
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticText5, DevExpress.Utils.DefaultBoolean.Default);
            this.staticText5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText5.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText5.LinkedTo = null;
            this.staticText5.Location = new System.Drawing.Point(364, 9);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(164, 20);
            this.staticText5.TabIndex = 49;
            this.staticText5.Text = "Data de Fim Atual";
            // 
            // newDateEditStatic
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.newDateEditStatic, DevExpress.Utils.DefaultBoolean.Default);
            this.newDateEditStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.newDateEditStatic.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.newDateEditStatic.LinkedTo = this.dtNewConclusionDate;
            this.newDateEditStatic.Location = new System.Drawing.Point(8, 31);
            this.newDateEditStatic.Name = "newDateEditStatic";
            this.newDateEditStatic.Size = new System.Drawing.Size(165, 20);
            this.newDateEditStatic.TabIndex = 44;
            this.newDateEditStatic.Text = "Nova Data de Conclusão";
            // 
            // dtNewConclusionDate
            // 
            this.dtNewConclusionDate.DataSourceInformation = null;
            this.dtNewConclusionDate.EditValue = null;
            this.dtNewConclusionDate.Location = new System.Drawing.Point(173, 31);
            this.dtNewConclusionDate.MenuManager = this.barManager1;
            this.dtNewConclusionDate.Name = "dtNewConclusionDate";
            this.dtNewConclusionDate.Properties.Appearance.Options.UseTextOptions = true;
            this.dtNewConclusionDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtNewConclusionDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dtNewConclusionDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtNewConclusionDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.dtNewConclusionDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtNewConclusionDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.dtNewConclusionDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtNewConclusionDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtNewConclusionDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtNewConclusionDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.dtNewConclusionDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.dtNewConclusionDate.Properties.Mask.ShowPlaceHolders = false;
            this.dtNewConclusionDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtNewConclusionDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.dtNewConclusionDate.Properties.MaskSettings.Set("allowBlankInput", true);
            this.dtNewConclusionDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.dtNewConclusionDate.Properties.MaskSettings.Set("showPlaceholders", false);
            this.dtNewConclusionDate.Size = new System.Drawing.Size(142, 20);
            this.dtNewConclusionDate.TabIndex = 53;
            // 
            // oldDateStatic
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.oldDateStatic, DevExpress.Utils.DefaultBoolean.Default);
            this.oldDateStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.oldDateStatic.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.oldDateStatic.LinkedTo = this.dtOldConslusionDate;
            this.oldDateStatic.Location = new System.Drawing.Point(9, 9);
            this.oldDateStatic.Name = "oldDateStatic";
            this.oldDateStatic.Size = new System.Drawing.Size(164, 20);
            this.oldDateStatic.TabIndex = 45;
            this.oldDateStatic.Text = "Data de Conclusão Atual";
            // 
            // dtOldConslusionDate
            // 
            this.dtOldConslusionDate.DataSourceInformation = null;
            this.dtOldConslusionDate.EditValue = null;
            this.dtOldConslusionDate.Location = new System.Drawing.Point(173, 9);
            this.dtOldConslusionDate.MenuManager = this.barManager1;
            this.dtOldConslusionDate.Name = "dtOldConslusionDate";
            this.dtOldConslusionDate.Properties.Appearance.Options.UseTextOptions = true;
            this.dtOldConslusionDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtOldConslusionDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dtOldConslusionDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtOldConslusionDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.dtOldConslusionDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtOldConslusionDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.dtOldConslusionDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtOldConslusionDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtOldConslusionDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtOldConslusionDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.dtOldConslusionDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.dtOldConslusionDate.Properties.Mask.ShowPlaceHolders = false;
            this.dtOldConslusionDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtOldConslusionDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.dtOldConslusionDate.Properties.MaskSettings.Set("allowBlankInput", true);
            this.dtOldConslusionDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.dtOldConslusionDate.Properties.MaskSettings.Set("showPlaceholders", false);
            this.dtOldConslusionDate.Size = new System.Drawing.Size(142, 20);
            this.dtOldConslusionDate.TabIndex = 51;
            // 
            // lblDisagreementDocs
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblDisagreementDocs, DevExpress.Utils.DefaultBoolean.Default);
            this.lblDisagreementDocs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDisagreementDocs.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblDisagreementDocs.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblDisagreementDocs.LinkedTo = null;
            this.lblDisagreementDocs.Location = new System.Drawing.Point(0, 0);
            this.lblDisagreementDocs.Name = "lblDisagreementDocs";
            this.lblDisagreementDocs.Size = new System.Drawing.Size(473, 13);
            this.lblDisagreementDocs.TabIndex = 4;
            this.lblDisagreementDocs.Text = "Documentos do Distrato";
            // 
            // lblDisagreementAttach
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblDisagreementAttach, DevExpress.Utils.DefaultBoolean.Default);
            this.lblDisagreementAttach.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDisagreementAttach.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblDisagreementAttach.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblDisagreementAttach.LinkedTo = null;
            this.lblDisagreementAttach.Location = new System.Drawing.Point(0, 0);
            this.lblDisagreementAttach.Name = "lblDisagreementAttach";
            this.lblDisagreementAttach.Size = new System.Drawing.Size(490, 13);
            this.lblDisagreementAttach.TabIndex = 6;
            this.lblDisagreementAttach.Text = "Anexos do Distrato";
            // 
            // tabPageAdditiveReadjust
            // 
            this.tabPageAdditiveReadjust.Controls.Add(this.btnLineSelectionAdditiveReadjust);
            this.tabPageAdditiveReadjust.Controls.Add(this.gridAdditiveReadjustLine);
            this.tabPageAdditiveReadjust.Name = "tabPageAdditiveReadjust";
            this.tabPageAdditiveReadjust.Size = new System.Drawing.Size(997, 336);
            this.tabPageAdditiveReadjust.Text = "Aditivo de Reajuste";
            // 
            // btnLineSelectionAdditiveReadjust
            // 
            this.btnLineSelectionAdditiveReadjust.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnLineSelectionAdditiveReadjust.Location = new System.Drawing.Point(813, 310);
            this.btnLineSelectionAdditiveReadjust.Name = "btnLineSelectionAdditiveReadjust";
            this.btnLineSelectionAdditiveReadjust.Size = new System.Drawing.Size(181, 23);
            this.btnLineSelectionAdditiveReadjust.TabIndex = 52;
            this.btnLineSelectionAdditiveReadjust.Text = "Selecionar linhas do contrato";
            // 
            // gridAdditiveReadjustLine
            // 
            this.gridAdditiveReadjustLine.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridAdditiveReadjustLine.DontSavePosition = false;
            this.gridAdditiveReadjustLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAdditiveReadjustLine.Location = new System.Drawing.Point(0, 0);
            this.gridAdditiveReadjustLine.MainView = this.viewAdditiveReadjustLine;
            this.gridAdditiveReadjustLine.Name = "gridAdditiveReadjustLine";
            this.gridAdditiveReadjustLine.Size = new System.Drawing.Size(997, 304);
            this.gridAdditiveReadjustLine.TabIndex = 1;
            this.gridAdditiveReadjustLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAdditiveReadjustLine,
            this.gridView2});
            // 
            // viewAdditiveReadjustLine
            // 
            this.viewAdditiveReadjustLine.GridControl = this.gridAdditiveReadjustLine;
            this.viewAdditiveReadjustLine.Name = "viewAdditiveReadjustLine";
            this.viewAdditiveReadjustLine.OptionsCustomization.AllowFilter = false;
            this.viewAdditiveReadjustLine.OptionsCustomization.AllowGroup = false;
            this.viewAdditiveReadjustLine.OptionsCustomization.AllowSort = false;
            this.viewAdditiveReadjustLine.OptionsDetail.EnableMasterViewMode = false;
            this.viewAdditiveReadjustLine.OptionsView.ColumnAutoWidth = false;
            this.viewAdditiveReadjustLine.OptionsView.ShowDetailButtons = false;
            this.viewAdditiveReadjustLine.OptionsView.ShowGroupPanel = false;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridAdditiveReadjustLine;
            this.gridView2.Name = "gridView2";
            // 
            // tabPageAdditiveDate
            // 
            this.tabPageAdditiveDate.Controls.Add(this.dtNewDateEnd);
            this.tabPageAdditiveDate.Controls.Add(this.dtNewConclusionDate);
            this.tabPageAdditiveDate.Controls.Add(this.dtOldDateEnd);
            this.tabPageAdditiveDate.Controls.Add(this.dtOldConslusionDate);
            this.tabPageAdditiveDate.Controls.Add(this.lbDescriptionAdditiveDate);
            this.tabPageAdditiveDate.Controls.Add(this.staticText2);
            this.tabPageAdditiveDate.Controls.Add(this.staticText5);
            this.tabPageAdditiveDate.Controls.Add(this.newDateEditStatic);
            this.tabPageAdditiveDate.Controls.Add(this.oldDateStatic);
            this.tabPageAdditiveDate.Name = "tabPageAdditiveDate";
            this.tabPageAdditiveDate.Size = new System.Drawing.Size(997, 336);
            this.tabPageAdditiveDate.Text = "Aditivo de Data";
            // 
            // dtOldDateEnd
            // 
            this.dtOldDateEnd.DataSourceInformation = null;
            this.dtOldDateEnd.EditValue = null;
            this.dtOldDateEnd.Location = new System.Drawing.Point(528, 9);
            this.dtOldDateEnd.MenuManager = this.barManager1;
            this.dtOldDateEnd.Name = "dtOldDateEnd";
            this.dtOldDateEnd.Properties.Appearance.Options.UseTextOptions = true;
            this.dtOldDateEnd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtOldDateEnd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dtOldDateEnd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtOldDateEnd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.dtOldDateEnd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtOldDateEnd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.dtOldDateEnd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtOldDateEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtOldDateEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtOldDateEnd.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.dtOldDateEnd.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.dtOldDateEnd.Properties.Mask.ShowPlaceHolders = false;
            this.dtOldDateEnd.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtOldDateEnd.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.dtOldDateEnd.Properties.MaskSettings.Set("allowBlankInput", true);
            this.dtOldDateEnd.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.dtOldDateEnd.Properties.MaskSettings.Set("showPlaceholders", false);
            this.dtOldDateEnd.Size = new System.Drawing.Size(142, 20);
            this.dtOldDateEnd.TabIndex = 52;
            // 
            // lbDescriptionAdditiveDate
            // 
            this.lbDescriptionAdditiveDate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lbDescriptionAdditiveDate.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDescriptionAdditiveDate.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lbDescriptionAdditiveDate.Appearance.Options.UseFont = true;
            this.lbDescriptionAdditiveDate.Appearance.Options.UseForeColor = true;
            this.lbDescriptionAdditiveDate.Location = new System.Drawing.Point(3, 335);
            this.lbDescriptionAdditiveDate.Name = "lbDescriptionAdditiveDate";
            this.lbDescriptionAdditiveDate.Size = new System.Drawing.Size(101, 16);
            this.lbDescriptionAdditiveDate.TabIndex = 50;
            this.lbDescriptionAdditiveDate.Text = "Aditivo de Data";
            // 
            // tabPageDisagreement
            // 
            this.tabPageDisagreement.Controls.Add(this.tabControlDisagreement);
            this.tabPageDisagreement.Name = "tabPageDisagreement";
            this.tabPageDisagreement.Size = new System.Drawing.Size(997, 336);
            this.tabPageDisagreement.Text = "Distrato";
            // 
            // tabControlDisagreement
            // 
            this.tabControlDisagreement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlDisagreement.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.tabControlDisagreement.Location = new System.Drawing.Point(0, 0);
            this.tabControlDisagreement.Name = "tabControlDisagreement";
            this.tabControlDisagreement.SelectedTabPage = this.tabPageDisagreementLine;
            this.tabControlDisagreement.Size = new System.Drawing.Size(997, 336);
            this.tabControlDisagreement.TabIndex = 0;
            this.tabControlDisagreement.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageDisagreementLine,
            this.tabPageDisagreementDocument});
            // 
            // tabPageDisagreementLine
            // 
            this.tabPageDisagreementLine.Controls.Add(this.btnLineSelectionDisagreement);
            this.tabPageDisagreementLine.Controls.Add(this.gridDisagreementLine);
            this.tabPageDisagreementLine.Name = "tabPageDisagreementLine";
            this.tabPageDisagreementLine.Size = new System.Drawing.Size(969, 329);
            this.tabPageDisagreementLine.Text = "Conteúdo";
            // 
            // btnLineSelectionDisagreement
            // 
            this.btnLineSelectionDisagreement.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnLineSelectionDisagreement.Location = new System.Drawing.Point(786, 303);
            this.btnLineSelectionDisagreement.Name = "btnLineSelectionDisagreement";
            this.btnLineSelectionDisagreement.Size = new System.Drawing.Size(181, 23);
            this.btnLineSelectionDisagreement.TabIndex = 29;
            this.btnLineSelectionDisagreement.Text = "Selecionar linhas do contrato";
            // 
            // gridDisagreementLine
            // 
            this.gridDisagreementLine.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridDisagreementLine.DontSavePosition = false;
            this.gridDisagreementLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridDisagreementLine.Location = new System.Drawing.Point(0, 0);
            this.gridDisagreementLine.MainView = this.viewDisagreementLine;
            this.gridDisagreementLine.Name = "gridDisagreementLine";
            this.gridDisagreementLine.Size = new System.Drawing.Size(968, 298);
            this.gridDisagreementLine.TabIndex = 28;
            this.gridDisagreementLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDisagreementLine,
            this.gridView1});
            // 
            // viewDisagreementLine
            // 
            this.viewDisagreementLine.GridControl = this.gridDisagreementLine;
            this.viewDisagreementLine.Name = "viewDisagreementLine";
            this.viewDisagreementLine.OptionsCustomization.AllowFilter = false;
            this.viewDisagreementLine.OptionsCustomization.AllowGroup = false;
            this.viewDisagreementLine.OptionsCustomization.AllowSort = false;
            this.viewDisagreementLine.OptionsDetail.EnableMasterViewMode = false;
            this.viewDisagreementLine.OptionsView.ColumnAutoWidth = false;
            this.viewDisagreementLine.OptionsView.ShowDetailButtons = false;
            this.viewDisagreementLine.OptionsView.ShowGroupPanel = false;
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridDisagreementLine;
            this.gridView1.Name = "gridView1";
            // 
            // tabPageDisagreementDocument
            // 
            this.tabPageDisagreementDocument.Controls.Add(this.spliContainer4);
            this.tabPageDisagreementDocument.Name = "tabPageDisagreementDocument";
            this.tabPageDisagreementDocument.Size = new System.Drawing.Size(969, 329);
            this.tabPageDisagreementDocument.Text = "Documentos";
            // 
            // spliContainer4
            // 
            this.spliContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer4.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.spliContainer4.Location = new System.Drawing.Point(0, 0);
            this.spliContainer4.Name = "spliContainer4";
            this.spliContainer4.Panel1.Controls.Add(this.gridDisagreementDoc);
            this.spliContainer4.Panel1.Controls.Add(this.btnDisagreementRemoveDoc);
            this.spliContainer4.Panel1.Controls.Add(this.btnDisagreementNewDoc);
            this.spliContainer4.Panel1.Controls.Add(this.lblDisagreementDocs);
            this.spliContainer4.Panel1.Text = "Panel1";
            this.spliContainer4.Panel2.Controls.Add(this.btnDisagreementRemoveAttachFile);
            this.spliContainer4.Panel2.Controls.Add(this.btnDisagreementNewAttachFile);
            this.spliContainer4.Panel2.Controls.Add(this.gridDisagreementAttach);
            this.spliContainer4.Panel2.Controls.Add(this.lblDisagreementAttach);
            this.spliContainer4.Panel2.Text = "Panel2";
            this.spliContainer4.Size = new System.Drawing.Size(969, 329);
            this.spliContainer4.SplitterPosition = 473;
            this.spliContainer4.TabIndex = 8;
            this.spliContainer4.Text = "spliContainer4";
            this.spliContainer4.ToolTipController = this.defaultToolTipController1.DefaultController;
            // 
            // gridDisagreementDoc
            // 
            this.gridDisagreementDoc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridDisagreementDoc.DontSavePosition = false;
            this.gridDisagreementDoc.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridDisagreementDoc.Location = new System.Drawing.Point(3, 17);
            this.gridDisagreementDoc.MainView = this.viewDisagreementDoc;
            this.gridDisagreementDoc.Name = "gridDisagreementDoc";
            this.gridDisagreementDoc.Size = new System.Drawing.Size(480, 282);
            this.gridDisagreementDoc.TabIndex = 7;
            this.gridDisagreementDoc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDisagreementDoc});
            // 
            // viewDisagreementDoc
            // 
            this.viewDisagreementDoc.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewDisagreementDoc.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewDisagreementDoc.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewDisagreementDoc.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewDisagreementDoc.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewDisagreementDoc.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewDisagreementDoc.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewDisagreementDoc.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewDisagreementDoc.GridControl = this.gridDisagreementDoc;
            this.viewDisagreementDoc.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewDisagreementDoc.Name = "viewDisagreementDoc";
            this.viewDisagreementDoc.OptionsCustomization.AllowColumnMoving = false;
            this.viewDisagreementDoc.OptionsCustomization.AllowFilter = false;
            this.viewDisagreementDoc.OptionsCustomization.AllowGroup = false;
            this.viewDisagreementDoc.OptionsCustomization.AllowSort = false;
            this.viewDisagreementDoc.OptionsDetail.EnableMasterViewMode = false;
            this.viewDisagreementDoc.OptionsView.ColumnAutoWidth = false;
            this.viewDisagreementDoc.OptionsView.ShowGroupPanel = false;
            // 
            // btnDisagreementRemoveDoc
            // 
            this.btnDisagreementRemoveDoc.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnDisagreementRemoveDoc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDisagreementRemoveDoc.Location = new System.Drawing.Point(408, 303);
            this.btnDisagreementRemoveDoc.Name = "btnDisagreementRemoveDoc";
            this.btnDisagreementRemoveDoc.Size = new System.Drawing.Size(75, 23);
            this.btnDisagreementRemoveDoc.TabIndex = 6;
            this.btnDisagreementRemoveDoc.Text = "Remover";
            // 
            // btnDisagreementNewDoc
            // 
            this.btnDisagreementNewDoc.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnDisagreementNewDoc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDisagreementNewDoc.Location = new System.Drawing.Point(327, 303);
            this.btnDisagreementNewDoc.Name = "btnDisagreementNewDoc";
            this.btnDisagreementNewDoc.Size = new System.Drawing.Size(75, 23);
            this.btnDisagreementNewDoc.TabIndex = 5;
            this.btnDisagreementNewDoc.Text = "Novo";
            // 
            // btnDisagreementRemoveAttachFile
            // 
            this.btnDisagreementRemoveAttachFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnDisagreementRemoveAttachFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDisagreementRemoveAttachFile.Location = new System.Drawing.Point(400, 303);
            this.btnDisagreementRemoveAttachFile.Name = "btnDisagreementRemoveAttachFile";
            this.btnDisagreementRemoveAttachFile.Size = new System.Drawing.Size(75, 23);
            this.btnDisagreementRemoveAttachFile.TabIndex = 9;
            this.btnDisagreementRemoveAttachFile.Text = "Remover";
            // 
            // btnDisagreementNewAttachFile
            // 
            this.btnDisagreementNewAttachFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnDisagreementNewAttachFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDisagreementNewAttachFile.Location = new System.Drawing.Point(319, 303);
            this.btnDisagreementNewAttachFile.Name = "btnDisagreementNewAttachFile";
            this.btnDisagreementNewAttachFile.Size = new System.Drawing.Size(75, 23);
            this.btnDisagreementNewAttachFile.TabIndex = 8;
            this.btnDisagreementNewAttachFile.Text = "Novo";
            // 
            // gridDisagreementAttach
            // 
            this.gridDisagreementAttach.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridDisagreementAttach.ContextMenuStrip = this.contextMenuDisagreementAttach;
            this.gridDisagreementAttach.DontSavePosition = false;
            this.gridDisagreementAttach.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridDisagreementAttach.Location = new System.Drawing.Point(2, 17);
            this.gridDisagreementAttach.MainView = this.viewDisagreementAtach;
            this.gridDisagreementAttach.Name = "gridDisagreementAttach";
            this.gridDisagreementAttach.Size = new System.Drawing.Size(473, 282);
            this.gridDisagreementAttach.TabIndex = 7;
            this.gridDisagreementAttach.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDisagreementAtach});
            // 
            // viewDisagreementAtach
            // 
            this.viewDisagreementAtach.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewDisagreementAtach.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewDisagreementAtach.Appearance.FocusedCell.Options.UseBackColor = true;
            this.viewDisagreementAtach.Appearance.FocusedCell.Options.UseForeColor = true;
            this.viewDisagreementAtach.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewDisagreementAtach.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewDisagreementAtach.Appearance.FocusedRow.Options.UseBackColor = true;
            this.viewDisagreementAtach.Appearance.FocusedRow.Options.UseForeColor = true;
            this.viewDisagreementAtach.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewDisagreementAtach.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewDisagreementAtach.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.viewDisagreementAtach.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.viewDisagreementAtach.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewDisagreementAtach.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewDisagreementAtach.Appearance.SelectedRow.Options.UseBackColor = true;
            this.viewDisagreementAtach.Appearance.SelectedRow.Options.UseForeColor = true;
            this.viewDisagreementAtach.GridControl = this.gridDisagreementAttach;
            this.viewDisagreementAtach.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewDisagreementAtach.Name = "viewDisagreementAtach";
            this.viewDisagreementAtach.OptionsCustomization.AllowColumnMoving = false;
            this.viewDisagreementAtach.OptionsCustomization.AllowFilter = false;
            this.viewDisagreementAtach.OptionsCustomization.AllowGroup = false;
            this.viewDisagreementAtach.OptionsCustomization.AllowSort = false;
            this.viewDisagreementAtach.OptionsDetail.EnableMasterViewMode = false;
            this.viewDisagreementAtach.OptionsView.ColumnAutoWidth = false;
            this.viewDisagreementAtach.OptionsView.ShowGroupPanel = false;
            // 
            // navBarGroup1
            // 
            this.navBarGroup1.Caption = "Opções";
            this.navBarGroup1.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAdditiveService),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAdditiveReadjust),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAdditiveDate),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDisagreement),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem2),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemHeader),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemComments)});
            this.navBarGroup1.Name = "navBarGroup1";
            // 
            // navBarItemAdditiveService
            // 
            this.navBarItemAdditiveService.Caption = "Aditivo de Serviço";
            this.navBarItemAdditiveService.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemAdditiveService.ImageOptions.LargeImage")));
            this.navBarItemAdditiveService.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemAdditiveService.ImageOptions.SmallImage")));
            this.navBarItemAdditiveService.Name = "navBarItemAdditiveService";
            // 
            // navBarItemAdditiveReadjust
            // 
            this.navBarItemAdditiveReadjust.Caption = "Aditivo de Reajuste";
            this.navBarItemAdditiveReadjust.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemAdditiveReadjust.ImageOptions.LargeImage")));
            this.navBarItemAdditiveReadjust.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemAdditiveReadjust.ImageOptions.SmallImage")));
            this.navBarItemAdditiveReadjust.Name = "navBarItemAdditiveReadjust";
            // 
            // navBarItemAdditiveDate
            // 
            this.navBarItemAdditiveDate.Caption = "Aditivo de Data";
            this.navBarItemAdditiveDate.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemAdditiveDate.ImageOptions.LargeImage")));
            this.navBarItemAdditiveDate.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemAdditiveDate.ImageOptions.SmallImage")));
            this.navBarItemAdditiveDate.Name = "navBarItemAdditiveDate";
            // 
            // navBarItemDisagreement
            // 
            this.navBarItemDisagreement.Caption = "Distrato";
            this.navBarItemDisagreement.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDisagreement.ImageOptions.LargeImage")));
            this.navBarItemDisagreement.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDisagreement.ImageOptions.SmallImage")));
            this.navBarItemDisagreement.Name = "navBarItemDisagreement";
            // 
            // navBarSeparatorItem2
            // 
            this.navBarSeparatorItem2.CanDrag = false;
            this.navBarSeparatorItem2.Enabled = false;
            this.navBarSeparatorItem2.Hint = null;
            this.navBarSeparatorItem2.Name = "navBarSeparatorItem2";
            // 
            // navBarItemHeader
            // 
            this.navBarItemHeader.Caption = "Cabeçalho";
            this.navBarItemHeader.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemHeader.ImageOptions.LargeImage")));
            this.navBarItemHeader.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemHeader.ImageOptions.SmallImage")));
            this.navBarItemHeader.Name = "navBarItemHeader";
            // 
            // navBarItemComments
            // 
            this.navBarItemComments.Caption = "Observações";
            this.navBarItemComments.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemComments.ImageOptions.LargeImage")));
            this.navBarItemComments.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemComments.ImageOptions.SmallImage")));
            this.navBarItemComments.Name = "navBarItemComments";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(87, 542);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 60;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // ContractModificationForm
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1005, 571);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.spliContainer2);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.ShowIcon = false;
            this.Name = "ContractModificationForm";
            this.Text = "Alteração Contratual";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).EndInit();
            this.spliContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).EndInit();
            this.spliContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).EndInit();
            this.spliContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCreateDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCreateDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlternateNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3.Panel1)).EndInit();
            this.spliContainer3.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3.Panel2)).EndInit();
            this.spliContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3)).EndInit();
            this.spliContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlGridProcess)).EndInit();
            this.tabControlGridProcess.ResumeLayout(false);
            this.tabPageAdditiveService.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdditiveService)).EndInit();
            this.tabControlAdditiveService.ResumeLayout(false);
            this.tabPageAdditiveServiceLine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDocEntry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAdditiveServiceLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAdditiveServiceLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.tabPageAdditiveServiceDocument.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs.Panel1)).EndInit();
            this.splitDocs.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs.Panel2)).EndInit();
            this.splitDocs.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs)).EndInit();
            this.splitDocs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAdditiveServiceDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAdditiveServiceDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAdditiveServiceAtach)).EndInit();
            this.contextMenuServiceAdditiveAttach.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.viewAdditiveServiceAtach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisagreementTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAdditiveServiceTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAdditiveReadjustTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).EndInit();
            this.contextMenuDisagreementAttach.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtContractModificationDocTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtNewDateEnd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtNewDateEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtNewConclusionDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtNewConclusionDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtOldConslusionDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtOldConslusionDate.Properties)).EndInit();
            this.tabPageAdditiveReadjust.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAdditiveReadjustLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAdditiveReadjustLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.tabPageAdditiveDate.ResumeLayout(false);
            this.tabPageAdditiveDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtOldDateEnd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtOldDateEnd.Properties)).EndInit();
            this.tabPageDisagreement.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlDisagreement)).EndInit();
            this.tabControlDisagreement.ResumeLayout(false);
            this.tabPageDisagreementLine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDisagreementLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDisagreementLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.tabPageDisagreementDocument.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel1)).EndInit();
            this.spliContainer4.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel2)).EndInit();
            this.spliContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4)).EndInit();
            this.spliContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDisagreementDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDisagreementDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDisagreementAttach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDisagreementAtach)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Obberel.UI.SpliContainer spliContainer2;
        private Obberel.UI.SpliContainer spliContainer3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private Obberel.UI.StaticText lbComments;
        private Obberel.UI.StaticText lbAdditiveReadjustTotal;
        private Obberel.UI.StaticText lbAdditiveServiceTotal;
        private Obberel.UI.StaticText lbDisagreementTotal;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAdditiveService;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAdditiveReadjust;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAdditiveDate;
        private DevExpress.XtraNavBar.NavBarItem navBarItemDisagreement;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem2;
        private DevExpress.XtraNavBar.NavBarItem navBarItemHeader;
        private DevExpress.XtraNavBar.NavBarItem navBarItemComments;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.StaticText lbContractModificationDocTotal;
        private Obberel.UI.SpliContainer spliContainer4;
        private Obberel.UI.ComboBox cboCurrency;
        private Obberel.UI.StaticText staticText17;
        private Obberel.UI.EditDateTime dtCreateDate;
        private Obberel.UI.StaticText lblDocDate;
        private Obberel.UI.ComboBox cboStatus;
        private Obberel.UI.StaticText lblStatus;
        private Obberel.UI.EditText txtId;
        private Obberel.UI.StaticText lblId;
        private Obberel.UI.EditTextButton txtCardName;
        private Obberel.UI.EditTextButton txtCompanyName;
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.EditTextButton txtAlternateNumber;
        private Obberel.UI.LinkedButton lnkContract;
        private Obberel.UI.EditText txtContractId;
        private Obberel.UI.StaticText lblContractId;
        private Obberel.UI.StaticText lblAlternateNumber;
        private Obberel.UI.LinkedButton lnkCardCode;
        private Obberel.UI.EditText txtCardCode;
        private Obberel.UI.StaticText lblCompany;
        private Obberel.UI.StaticText lblCardCode;
        private DevExpress.XtraTab.XtraTabPage tabPageAdditiveService;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private Obberel.UI.SpliContainer splitDocs;
        private Obberel.UI.EditText txtContractLineNumber;
        private Obberel.UI.StaticText lblContractLineNumber;
        private DevExpress.XtraTab.XtraTabPage tabPageAdditiveReadjust;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraTab.XtraTabPage tabPageAdditiveDate;
        private DevExpress.XtraTab.XtraTabPage tabPageDisagreement;
    }
}
