using System.ComponentModel;
using ContractOne.UI.ExtentionsUI;

namespace ContractOne.UI.Supply
{
    public partial class QuotationForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            this.OKButton = new Obberel.UI.Button();
            this.cancelButton = new Obberel.UI.Button();
            this.QuotationIdTxt = new Obberel.UI.EditText();
            this.staticText4 = new Obberel.UI.StaticText();
            this.staticText3 = new Obberel.UI.StaticText();
            this.QuotationStatusComboBox = new Obberel.UI.ComboBox();
            this.dateLimitTxt = new Obberel.UI.EditDateTime();
            this.staticText2 = new Obberel.UI.StaticText();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.buttonAdjustColumns = new Obberel.UI.Button();
            this.TotalApprovalsTxt = new Obberel.UI.EditText();
            this.lblTotalApprovals = new Obberel.UI.StaticText();
            this.selectButton = new Obberel.UI.Button();
            this.QuotationGrid = new Obberel.UI.DataGrid();
            this.ExportContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeSupplierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bestOfferToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bestOfferByTotalOfSupplierMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bestOfferSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.acceptAllByCurrentFornecMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckAllItensToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.adjustWidthColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.QuotationAdvBandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.bandedGridColumn1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn6 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn7 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn8 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn9 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn10 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn11 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn12 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn13 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.AddBusinessParnterButton = new Obberel.UI.Button();
            this.RemoveItemButton = new Obberel.UI.Button();
            this.contextMenuStripRemove = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeSupplierButtonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewItemButton = new Obberel.UI.Button();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.commentsTxt = new Obberel.UI.EditMemo();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.autoBestOferCheckBox = new Obberel.UI.CheckBox();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.checkBoxLastPurchase = new Obberel.UI.CheckBox();
            this.checkBoxEconomicalPurchase = new Obberel.UI.CheckBox();
            this.SelectItensContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.bestOfferToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.bestOfferBySupplierTotalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectBestOfferToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllItensSupplierCurrentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckedAllItensToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemBestFit = new System.Windows.Forms.ToolStripMenuItem();
            this.printingSystem1 = new DevExpress.XtraPrinting.PrintingSystem(this.components);
            this.printableComponentLink1 = new DevExpress.XtraPrinting.PrintableComponentLink(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.QuotationIdTxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuotationStatusComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLimitTxt.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLimitTxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TotalApprovalsTxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuotationGrid)).BeginInit();
            this.ExportContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QuotationAdvBandedGridView)).BeginInit();
            this.contextMenuStripRemove.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commentsTxt.Properties)).BeginInit();
            this.SelectItensContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).BeginInit();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OKButton.Location = new System.Drawing.Point(12, 417);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cancelButton.Location = new System.Drawing.Point(93, 417);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancelar";
            this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // QuotationIdTxt
            // 
            this.QuotationIdTxt.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.QuotationIdTxt.DataSourceInformation = null;
            this.QuotationIdTxt.Enabled = false;
            this.QuotationIdTxt.Location = new System.Drawing.Point(722, 6);
            this.QuotationIdTxt.Name = "QuotationIdTxt";
            this.QuotationIdTxt.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.QuotationIdTxt.Properties.Appearance.Options.UseFont = true;
            this.QuotationIdTxt.Properties.Appearance.Options.UseTextOptions = true;
            this.QuotationIdTxt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.QuotationIdTxt.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.QuotationIdTxt.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.QuotationIdTxt.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.QuotationIdTxt.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.QuotationIdTxt.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.QuotationIdTxt.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.QuotationIdTxt.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.QuotationIdTxt.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.QuotationIdTxt.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.QuotationIdTxt.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.QuotationIdTxt.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.QuotationIdTxt.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.QuotationIdTxt.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.QuotationIdTxt.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.QuotationIdTxt.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.QuotationIdTxt.Properties.AutoHeight = false;
            this.QuotationIdTxt.Properties.DisplayFormat.FormatString = "f0";
            this.QuotationIdTxt.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.QuotationIdTxt.Properties.EditFormat.FormatString = "f0";
            this.QuotationIdTxt.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.QuotationIdTxt.Size = new System.Drawing.Size(100, 17);
            this.QuotationIdTxt.TabIndex = 15;
            // 
            // staticText4
            // 
            this.staticText4.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.staticText4.LinkedTo = this.QuotationIdTxt;
            this.staticText4.Location = new System.Drawing.Point(635, 6);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(87, 17);
            this.staticText4.TabIndex = 14;
            this.staticText4.Text = "Nº";
            // 
            // staticText3
            // 
            this.staticText3.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.staticText3.LinkedTo = this.QuotationStatusComboBox;
            this.staticText3.Location = new System.Drawing.Point(635, 24);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(87, 17);
            this.staticText3.TabIndex = 13;
            this.staticText3.Text = "Status";
            // 
            // QuotationStatusComboBox
            // 
            this.QuotationStatusComboBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.QuotationStatusComboBox.DataSourceInformation = null;
            this.QuotationStatusComboBox.Enabled = false;
            this.QuotationStatusComboBox.Location = new System.Drawing.Point(722, 24);
            this.QuotationStatusComboBox.Name = "QuotationStatusComboBox";
            this.QuotationStatusComboBox.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.QuotationStatusComboBox.Properties.Appearance.Options.UseFont = true;
            this.QuotationStatusComboBox.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.QuotationStatusComboBox.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.QuotationStatusComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.QuotationStatusComboBox.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.QuotationStatusComboBox.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.QuotationStatusComboBox.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.QuotationStatusComboBox.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.QuotationStatusComboBox.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.QuotationStatusComboBox.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.QuotationStatusComboBox.Properties.AutoHeight = false;
            this.QuotationStatusComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.QuotationStatusComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.QuotationStatusComboBox.ShowTextCombo = Obberel.UI.eShowTextCombo.ShowFirstValue;
            this.QuotationStatusComboBox.Size = new System.Drawing.Size(100, 17);
            this.QuotationStatusComboBox.TabIndex = 12;
            this.QuotationStatusComboBox.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // dateLimitTxt
            // 
            this.dateLimitTxt.DataSourceInformation = null;
            this.dateLimitTxt.EditValue = null;
            this.dateLimitTxt.Location = new System.Drawing.Point(93, 6);
            this.dateLimitTxt.Name = "dateLimitTxt";
            this.dateLimitTxt.Properties.Appearance.Options.UseTextOptions = true;
            this.dateLimitTxt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateLimitTxt.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.dateLimitTxt.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.dateLimitTxt.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dateLimitTxt.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateLimitTxt.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.dateLimitTxt.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateLimitTxt.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.dateLimitTxt.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateLimitTxt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateLimitTxt.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateLimitTxt.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.dateLimitTxt.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.dateLimitTxt.Properties.Mask.ShowPlaceHolders = false;
            this.dateLimitTxt.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dateLimitTxt.Size = new System.Drawing.Size(100, 20);
            this.dateLimitTxt.TabIndex = 11;
            // 
            // staticText2
            // 
            this.staticText2.LinkedTo = this.dateLimitTxt;
            this.staticText2.Location = new System.Drawing.Point(12, 6);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(81, 20);
            this.staticText2.TabIndex = 10;
            this.staticText2.Text = "Data limite";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Location = new System.Drawing.Point(15, 47);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.xtraTabPage1;
            this.tabControl1.Size = new System.Drawing.Size(807, 364);
            this.tabControl1.TabIndex = 19;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.buttonAdjustColumns);
            this.xtraTabPage1.Controls.Add(this.TotalApprovalsTxt);
            this.xtraTabPage1.Controls.Add(this.lblTotalApprovals);
            this.xtraTabPage1.Controls.Add(this.selectButton);
            this.xtraTabPage1.Controls.Add(this.QuotationGrid);
            this.xtraTabPage1.Controls.Add(this.AddBusinessParnterButton);
            this.xtraTabPage1.Controls.Add(this.RemoveItemButton);
            this.xtraTabPage1.Controls.Add(this.NewItemButton);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(800, 337);
            this.xtraTabPage1.Text = "   Conteúdo   ";
            // 
            // buttonAdjustColumns
            // 
            this.buttonAdjustColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAdjustColumns.ImageOptions.Image = global::ContractOne.UI.Properties.Resources.table__pencil;
            this.buttonAdjustColumns.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonAdjustColumns.Location = new System.Drawing.Point(769, 310);
            this.buttonAdjustColumns.Name = "buttonAdjustColumns";
            this.buttonAdjustColumns.Size = new System.Drawing.Size(28, 23);
            this.buttonAdjustColumns.TabIndex = 29;
            this.buttonAdjustColumns.ToolTip = "Sugerir melhor ajuste de colunas";
            this.buttonAdjustColumns.Click += new System.EventHandler(this.buttonAdjustColumns_Click);
            // 
            // TotalApprovalsTxt
            // 
            this.TotalApprovalsTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.TotalApprovalsTxt.DataSourceInformation = null;
            this.TotalApprovalsTxt.DataType = Obberel.UI.BoDataType.boDataTypeSum;
            this.TotalApprovalsTxt.Enabled = false;
            this.TotalApprovalsTxt.Location = new System.Drawing.Point(102, 314);
            this.TotalApprovalsTxt.Name = "TotalApprovalsTxt";
            this.TotalApprovalsTxt.Properties.AllowMouseWheel = false;
            this.TotalApprovalsTxt.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.TotalApprovalsTxt.Properties.Appearance.Options.UseFont = true;
            this.TotalApprovalsTxt.Properties.Appearance.Options.UseTextOptions = true;
            this.TotalApprovalsTxt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.TotalApprovalsTxt.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.TotalApprovalsTxt.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.TotalApprovalsTxt.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.TotalApprovalsTxt.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.TotalApprovalsTxt.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.TotalApprovalsTxt.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.TotalApprovalsTxt.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.TotalApprovalsTxt.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.TotalApprovalsTxt.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.TotalApprovalsTxt.Properties.AutoHeight = false;
            this.TotalApprovalsTxt.Properties.DisplayFormat.FormatString = "f0";
            this.TotalApprovalsTxt.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.TotalApprovalsTxt.Properties.EditFormat.FormatString = "f0";
            this.TotalApprovalsTxt.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.TotalApprovalsTxt.Properties.Mask.EditMask = "f0";
            this.TotalApprovalsTxt.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.TotalApprovalsTxt.Size = new System.Drawing.Size(82, 17);
            this.TotalApprovalsTxt.TabIndex = 37;
            // 
            // lblTotalApprovals
            // 
            this.lblTotalApprovals.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalApprovals.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblTotalApprovals.LinkedTo = this.TotalApprovalsTxt;
            this.lblTotalApprovals.Location = new System.Drawing.Point(3, 314);
            this.lblTotalApprovals.Name = "lblTotalApprovals";
            this.lblTotalApprovals.Size = new System.Drawing.Size(99, 17);
            this.lblTotalApprovals.TabIndex = 38;
            this.lblTotalApprovals.Text = "Total Selecionado:";
            // 
            // selectButton
            // 
            this.selectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.selectButton.Location = new System.Drawing.Point(688, 310);
            this.selectButton.Name = "selectButton";
            this.selectButton.Size = new System.Drawing.Size(75, 23);
            this.selectButton.TabIndex = 22;
            this.selectButton.Text = "Selecionar";
            this.selectButton.ToolTip = "Inserir novo parceiro de negócio F4 (Fornecedor)";
            this.selectButton.Click += new System.EventHandler(this.selectButton_Click);
            // 
            // QuotationGrid
            // 
            this.QuotationGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.QuotationGrid.ContextMenuStrip = this.ExportContextMenuStrip;
            this.QuotationGrid.DontSavePosition = true;
            this.QuotationGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.QuotationGrid.Location = new System.Drawing.Point(3, 3);
            this.QuotationGrid.MainView = this.QuotationAdvBandedGridView;
            this.QuotationGrid.Name = "QuotationGrid";
            this.QuotationGrid.Size = new System.Drawing.Size(794, 301);
            this.QuotationGrid.TabIndex = 10;
            this.QuotationGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.QuotationAdvBandedGridView});
            this.QuotationGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.QuotationGrid_DragEnter);
            this.QuotationGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.QuotationGrid_DragDrop);
            // 
            // ExportContextMenuStrip
            // 
            this.ExportContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeSupplierToolStripMenuItem,
            this.bestOfferToolStripMenuItem,
            this.bestOfferByTotalOfSupplierMenuItem,
            this.selectToolStripMenuItem,
            this.ExportToolStripMenuItem,
            this.printToolStripMenuItem,
            this.toolStripMenuItem1,
            this.adjustWidthColumnsToolStripMenuItem});
            this.ExportContextMenuStrip.Name = "ExportContextMenuStrip";
            this.ExportContextMenuStrip.Size = new System.Drawing.Size(270, 164);
            // 
            // removeSupplierToolStripMenuItem
            // 
            this.removeSupplierToolStripMenuItem.Image = global::ContractOne.UI.Properties.Resources.user__minus;
            this.removeSupplierToolStripMenuItem.Name = "removeSupplierToolStripMenuItem";
            this.removeSupplierToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.removeSupplierToolStripMenuItem.Text = "Remover fornecedor";
            this.removeSupplierToolStripMenuItem.Click += new System.EventHandler(this.RemoveSupplierToolStripMenuItemClick);
            // 
            // bestOfferToolStripMenuItem
            // 
            this.bestOfferToolStripMenuItem.Image = global::ContractOne.UI.Properties.Resources.money;
            this.bestOfferToolStripMenuItem.Name = "bestOfferToolStripMenuItem";
            this.bestOfferToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.bestOfferToolStripMenuItem.Text = "Sugerir melhor oferta";
            this.bestOfferToolStripMenuItem.ToolTipText = "Identificar melhor oferta";
            this.bestOfferToolStripMenuItem.Click += new System.EventHandler(this.BestOfferToolStripMenuItemClick);
            // 
            // bestOfferByTotalOfSupplierMenuItem
            // 
            this.bestOfferByTotalOfSupplierMenuItem.Image = global::ContractOne.UI.Properties.Resources.money_add;
            this.bestOfferByTotalOfSupplierMenuItem.Name = "bestOfferByTotalOfSupplierMenuItem";
            this.bestOfferByTotalOfSupplierMenuItem.Size = new System.Drawing.Size(269, 22);
            this.bestOfferByTotalOfSupplierMenuItem.Text = "Superior melhor oferta por total forn.";
            this.bestOfferByTotalOfSupplierMenuItem.ToolTipText = "Descatar melhor oferta por total do fornecedor";
            this.bestOfferByTotalOfSupplierMenuItem.Click += new System.EventHandler(this.bestOfferByTotalOfSupplierMenuItem_Click);
            // 
            // selectToolStripMenuItem
            // 
            this.selectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bestOfferSelectToolStripMenuItem,
            this.acceptAllByCurrentFornecMenu,
            this.uncheckAllItensToolStripMenuItem});
            this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
            this.selectToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.selectToolStripMenuItem.Text = "Selecionar";
            // 
            // bestOfferSelectToolStripMenuItem
            // 
            this.bestOfferSelectToolStripMenuItem.Image = global::ContractOne.UI.Properties.Resources.money__minus;
            this.bestOfferSelectToolStripMenuItem.Name = "bestOfferSelectToolStripMenuItem";
            this.bestOfferSelectToolStripMenuItem.Size = new System.Drawing.Size(273, 22);
            this.bestOfferSelectToolStripMenuItem.Text = "Todas as melhores ofertas";
            this.bestOfferSelectToolStripMenuItem.ToolTipText = "Selecionar itens de melhor oferta";
            this.bestOfferSelectToolStripMenuItem.Click += new System.EventHandler(this.BestOfferSelectToolStripMenuItemClick);
            // 
            // acceptAllByCurrentFornecMenu
            // 
            this.acceptAllByCurrentFornecMenu.Image = global::ContractOne.UI.Properties.Resources.users__pencil;
            this.acceptAllByCurrentFornecMenu.Name = "acceptAllByCurrentFornecMenu";
            this.acceptAllByCurrentFornecMenu.Size = new System.Drawing.Size(273, 22);
            this.acceptAllByCurrentFornecMenu.Text = "Todos os itens do fornecedor corrente";
            this.acceptAllByCurrentFornecMenu.Click += new System.EventHandler(this.acceptAllByCurrentFornecMenu_Click);
            // 
            // uncheckAllItensToolStripMenuItem
            // 
            this.uncheckAllItensToolStripMenuItem.Image = global::ContractOne.UI.Properties.Resources.form_list_active;
            this.uncheckAllItensToolStripMenuItem.Name = "uncheckAllItensToolStripMenuItem";
            this.uncheckAllItensToolStripMenuItem.Size = new System.Drawing.Size(273, 22);
            this.uncheckAllItensToolStripMenuItem.Text = "Desmarcar Todos";
            this.uncheckAllItensToolStripMenuItem.Click += new System.EventHandler(this.uncheckAllItensToolStripMenuItem_Click);
            // 
            // ExportToolStripMenuItem
            // 
            this.ExportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excelToolStripMenuItem,
            this.textToolStripMenuItem});
            this.ExportToolStripMenuItem.Image = global::ContractOne.UI.Properties.Resources.document_export;
            this.ExportToolStripMenuItem.Name = "ExportToolStripMenuItem";
            this.ExportToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.ExportToolStripMenuItem.Text = "Exportar";
            // 
            // excelToolStripMenuItem
            // 
            this.excelToolStripMenuItem.Image = global::ContractOne.UI.Properties.Resources.document_excel;
            this.excelToolStripMenuItem.Name = "excelToolStripMenuItem";
            this.excelToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.excelToolStripMenuItem.Text = "Excel";
            this.excelToolStripMenuItem.Click += new System.EventHandler(this.ExcelToolStripMenuItemClick);
            // 
            // textToolStripMenuItem
            // 
            this.textToolStripMenuItem.Image = global::ContractOne.UI.Properties.Resources.document_pdf;
            this.textToolStripMenuItem.Name = "textToolStripMenuItem";
            this.textToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.textToolStripMenuItem.Text = "Pdf";
            this.textToolStripMenuItem.Click += new System.EventHandler(this.TextToolStripMenuItemClick);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Image = global::ContractOne.UI.Properties.Resources.printer;
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.printToolStripMenuItem.Text = "Imprimir";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(266, 6);
            // 
            // adjustWidthColumnsToolStripMenuItem
            // 
            this.adjustWidthColumnsToolStripMenuItem.Name = "adjustWidthColumnsToolStripMenuItem";
            this.adjustWidthColumnsToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.adjustWidthColumnsToolStripMenuItem.Text = "Ajustar colunas";
            this.adjustWidthColumnsToolStripMenuItem.Click += new System.EventHandler(this.adjustWidthColumnsToolStripMenuItem_Click);
            // 
            // QuotationAdvBandedGridView
            // 
            this.QuotationAdvBandedGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.bandedGridColumn1,
            this.bandedGridColumn2,
            this.bandedGridColumn3,
            this.bandedGridColumn4,
            this.bandedGridColumn5,
            this.bandedGridColumn6,
            this.bandedGridColumn7,
            this.bandedGridColumn8,
            this.bandedGridColumn9,
            this.bandedGridColumn10,
            this.bandedGridColumn11,
            this.bandedGridColumn12,
            this.bandedGridColumn13});
            this.QuotationAdvBandedGridView.FooterPanelHeight = 100;
            this.QuotationAdvBandedGridView.GridControl = this.QuotationGrid;
            this.QuotationAdvBandedGridView.Name = "QuotationAdvBandedGridView";
            this.QuotationAdvBandedGridView.OptionsCustomization.AllowColumnMoving = false;
            this.QuotationAdvBandedGridView.OptionsCustomization.AllowFilter = false;
            this.QuotationAdvBandedGridView.OptionsCustomization.AllowGroup = false;
            this.QuotationAdvBandedGridView.OptionsCustomization.AllowSort = false;
            this.QuotationAdvBandedGridView.OptionsDetail.EnableMasterViewMode = false;
            this.QuotationAdvBandedGridView.OptionsMenu.EnableColumnMenu = false;
            this.QuotationAdvBandedGridView.OptionsMenu.EnableFooterMenu = false;
            this.QuotationAdvBandedGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.QuotationAdvBandedGridView.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.QuotationAdvBandedGridView.OptionsPrint.AutoWidth = false;
            this.QuotationAdvBandedGridView.OptionsPrint.PrintPreview = true;
            this.QuotationAdvBandedGridView.OptionsView.ShowFooter = true;
            this.QuotationAdvBandedGridView.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.QuotationAdvBandedGridViewDragObjectDrop);
            this.QuotationAdvBandedGridView.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.QuotationAdvBandedGridView_CustomDrawFooterCell);
            this.QuotationAdvBandedGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.QuotationAdvBandedGridViewCellValueChanged);
            this.QuotationAdvBandedGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.QuotationAdvBandedGridViewCellValueChanging);
            this.QuotationAdvBandedGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.QuotationAdvBandedGridViewMouseDown);
            this.QuotationAdvBandedGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.QuotationAdvBandedGridViewMouseMove);
            // 
            // bandedGridColumn1
            // 
            this.bandedGridColumn1.Caption = "Descrição";
            this.bandedGridColumn1.FieldName = "ItemName";
            this.bandedGridColumn1.Name = "bandedGridColumn1";
            this.bandedGridColumn1.Visible = true;
            // 
            // bandedGridColumn2
            // 
            this.bandedGridColumn2.Caption = "Unidade Medida";
            this.bandedGridColumn2.FieldName = "MeasurementUnit";
            this.bandedGridColumn2.Name = "bandedGridColumn2";
            this.bandedGridColumn2.Visible = true;
            // 
            // bandedGridColumn3
            // 
            this.bandedGridColumn3.Caption = "Tipo";
            this.bandedGridColumn3.FieldName = "Type";
            this.bandedGridColumn3.Name = "bandedGridColumn3";
            this.bandedGridColumn3.Visible = true;
            // 
            // bandedGridColumn4
            // 
            this.bandedGridColumn4.Caption = "Quantidade";
            this.bandedGridColumn4.FieldName = "Quantity";
            this.bandedGridColumn4.Name = "bandedGridColumn4";
            this.bandedGridColumn4.Visible = true;
            // 
            // bandedGridColumn5
            // 
            this.bandedGridColumn5.Caption = "Quantidade Forn.";
            this.bandedGridColumn5.FieldName = "Quantity1";
            this.bandedGridColumn5.Name = "bandedGridColumn5";
            this.bandedGridColumn5.Visible = true;
            this.bandedGridColumn5.Width = 103;
            // 
            // bandedGridColumn6
            // 
            this.bandedGridColumn6.Caption = "Preço Forn.";
            this.bandedGridColumn6.FieldName = "PriceUnit1";
            this.bandedGridColumn6.Name = "bandedGridColumn6";
            this.bandedGridColumn6.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PriceUnit1", "{0:c2}")});
            this.bandedGridColumn6.Visible = true;
            // 
            // bandedGridColumn7
            // 
            this.bandedGridColumn7.Caption = "Total Forn.";
            this.bandedGridColumn7.FieldName = "LineTotal1";
            this.bandedGridColumn7.Name = "bandedGridColumn7";
            this.bandedGridColumn7.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "LineTotal1", "{0:c2}")});
            this.bandedGridColumn7.UnboundExpression = "{0:c2}";
            this.bandedGridColumn7.Visible = true;
            this.bandedGridColumn7.Width = 47;
            // 
            // bandedGridColumn8
            // 
            this.bandedGridColumn8.Caption = "Quantidade Forn";
            this.bandedGridColumn8.FieldName = "Quantity2";
            this.bandedGridColumn8.Name = "bandedGridColumn8";
            this.bandedGridColumn8.Visible = true;
            this.bandedGridColumn8.Width = 97;
            // 
            // bandedGridColumn9
            // 
            this.bandedGridColumn9.Caption = "Preço Forn.";
            this.bandedGridColumn9.FieldName = "PriceUnit2";
            this.bandedGridColumn9.Name = "bandedGridColumn9";
            this.bandedGridColumn9.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PriceUnit2", "{0:c2}")});
            this.bandedGridColumn9.Visible = true;
            // 
            // bandedGridColumn10
            // 
            this.bandedGridColumn10.Caption = "Total Forn.";
            this.bandedGridColumn10.FieldName = "LineTotal2";
            this.bandedGridColumn10.Name = "bandedGridColumn10";
            this.bandedGridColumn10.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "LineTotal2", "{0:c2}")});
            this.bandedGridColumn10.Visible = true;
            this.bandedGridColumn10.Width = 53;
            // 
            // bandedGridColumn11
            // 
            this.bandedGridColumn11.Caption = "Quantidade Forn.";
            this.bandedGridColumn11.FieldName = "Quantity3";
            this.bandedGridColumn11.Name = "bandedGridColumn11";
            this.bandedGridColumn11.Visible = true;
            this.bandedGridColumn11.Width = 115;
            // 
            // bandedGridColumn12
            // 
            this.bandedGridColumn12.Caption = "Preço Forn.";
            this.bandedGridColumn12.FieldName = "PriceUnit3";
            this.bandedGridColumn12.Name = "bandedGridColumn12";
            this.bandedGridColumn12.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PriceUnit3", "{0:c2}")});
            this.bandedGridColumn12.Visible = true;
            // 
            // bandedGridColumn13
            // 
            this.bandedGridColumn13.Caption = "Total Forn.";
            this.bandedGridColumn13.FieldName = "LineTotal3";
            this.bandedGridColumn13.Name = "bandedGridColumn13";
            this.bandedGridColumn13.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "LineTotal3", "{0:c2}")});
            this.bandedGridColumn13.Visible = true;
            this.bandedGridColumn13.Width = 35;
            // 
            // AddBusinessParnterButton
            // 
            this.AddBusinessParnterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AddBusinessParnterButton.Location = new System.Drawing.Point(607, 310);
            this.AddBusinessParnterButton.Name = "AddBusinessParnterButton";
            this.AddBusinessParnterButton.Size = new System.Drawing.Size(75, 23);
            this.AddBusinessParnterButton.TabIndex = 9;
            this.AddBusinessParnterButton.Text = "Novo PN";
            this.AddBusinessParnterButton.ToolTip = "Inserir novo parceiro de negócio F4 (Fornecedor)";
            this.AddBusinessParnterButton.Click += new System.EventHandler(this.AddBusinessParnterButtonClick);
            // 
            // RemoveItemButton
            // 
            this.RemoveItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.RemoveItemButton.ContextMenuStrip = this.contextMenuStripRemove;
            this.RemoveItemButton.Location = new System.Drawing.Point(526, 310);
            this.RemoveItemButton.Name = "RemoveItemButton";
            this.RemoveItemButton.Size = new System.Drawing.Size(75, 23);
            this.RemoveItemButton.TabIndex = 8;
            this.RemoveItemButton.Text = "Remover";
            this.RemoveItemButton.ToolTip = "Remover item selecionado (F3)";
            this.RemoveItemButton.Click += new System.EventHandler(this.RemoveItemButtonClick);
            // 
            // contextMenuStripRemove
            // 
            this.contextMenuStripRemove.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeItemMenuItem,
            this.removeSupplierButtonToolStripMenuItem});
            this.contextMenuStripRemove.Name = "contextMenuStripRemove";
            this.contextMenuStripRemove.Size = new System.Drawing.Size(135, 48);
            // 
            // removeItemMenuItem
            // 
            this.removeItemMenuItem.Name = "removeItemMenuItem";
            this.removeItemMenuItem.Size = new System.Drawing.Size(134, 22);
            this.removeItemMenuItem.Text = "Item";
            this.removeItemMenuItem.Click += new System.EventHandler(this.removeItemMenuItem_Click);
            // 
            // removeSupplierButtonToolStripMenuItem
            // 
            this.removeSupplierButtonToolStripMenuItem.Name = "removeSupplierButtonToolStripMenuItem";
            this.removeSupplierButtonToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.removeSupplierButtonToolStripMenuItem.Text = "Fornecedor";
            this.removeSupplierButtonToolStripMenuItem.Click += new System.EventHandler(this.removeSupplierButtonToolStripMenuItem_Click);
            // 
            // NewItemButton
            // 
            this.NewItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.NewItemButton.Location = new System.Drawing.Point(445, 310);
            this.NewItemButton.Name = "NewItemButton";
            this.NewItemButton.Size = new System.Drawing.Size(75, 23);
            this.NewItemButton.TabIndex = 7;
            this.NewItemButton.Text = "Novo";
            this.NewItemButton.ToolTip = "Inserir novo insumo (F2 item solicitação, F3 item livre)";
            this.NewItemButton.Click += new System.EventHandler(this.NewItemButtonClick);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.commentsTxt);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(800, 337);
            this.xtraTabPage2.Text = "Observações";
            // 
            // commentsTxt
            // 
            this.commentsTxt.DataSourceInformation = null;
            this.commentsTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentsTxt.Location = new System.Drawing.Point(0, 0);
            this.commentsTxt.Name = "commentsTxt";
            this.commentsTxt.Size = new System.Drawing.Size(800, 337);
            this.commentsTxt.TabIndex = 0;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(800, 337);
            this.xtraTabPage3.Text = "     Histórico     ";
            // 
            // autoBestOferCheckBox
            // 
            this.autoBestOferCheckBox.AutoSize = true;
            this.autoBestOferCheckBox.DataSourceInformation = null;
            this.autoBestOferCheckBox.Location = new System.Drawing.Point(12, 27);
            this.autoBestOferCheckBox.Name = "autoBestOferCheckBox";
            this.autoBestOferCheckBox.Size = new System.Drawing.Size(85, 17);
            this.autoBestOferCheckBox.TabIndex = 28;
            this.autoBestOferCheckBox.Text = "Auto sugerir";
            this.autoBestOferCheckBox.UseVisualStyleBackColor = true;
            this.autoBestOferCheckBox.CheckedChanged += new System.EventHandler(this.autoBestOferCheckBox_CheckedChanged);
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // checkBoxLastPurchase
            // 
            this.checkBoxLastPurchase.AutoSize = true;
            this.checkBoxLastPurchase.DataSourceInformation = null;
            this.checkBoxLastPurchase.Location = new System.Drawing.Point(154, 27);
            this.checkBoxLastPurchase.Name = "checkBoxLastPurchase";
            this.checkBoxLastPurchase.Size = new System.Drawing.Size(125, 17);
            this.checkBoxLastPurchase.TabIndex = 29;
            this.checkBoxLastPurchase.Text = "Dados última compra";
            this.toolTipController1.SetToolTip(this.checkBoxLastPurchase, "Exibir dados da última compra");
            this.checkBoxLastPurchase.UseVisualStyleBackColor = true;
            this.checkBoxLastPurchase.CheckedChanged += new System.EventHandler(this.checkBoxLastPurchase_CheckedChanged);
            // 
            // checkBoxEconomicalPurchase
            // 
            this.checkBoxEconomicalPurchase.AutoSize = true;
            this.checkBoxEconomicalPurchase.DataSourceInformation = null;
            this.checkBoxEconomicalPurchase.Location = new System.Drawing.Point(336, 27);
            this.checkBoxEconomicalPurchase.Name = "checkBoxEconomicalPurchase";
            this.checkBoxEconomicalPurchase.Size = new System.Drawing.Size(147, 17);
            this.checkBoxEconomicalPurchase.TabIndex = 30;
            this.checkBoxEconomicalPurchase.Text = "Dados compra econômica";
            this.toolTipController1.SetToolTip(this.checkBoxEconomicalPurchase, "Exibir dados da última compra");
            this.checkBoxEconomicalPurchase.UseVisualStyleBackColor = true;
            this.checkBoxEconomicalPurchase.CheckedChanged += new System.EventHandler(this.checkBoxEconomicalPurchase_CheckedChanged);
            // 
            // SelectItensContextMenuStrip
            // 
            this.SelectItensContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bestOfferToolStripMenuItem1,
            this.bestOfferBySupplierTotalToolStripMenuItem,
            this.selectBestOfferToolStripMenuItem,
            this.selectAllItensSupplierCurrentToolStripMenuItem,
            this.uncheckedAllItensToolStripMenuItem,
            this.toolStripMenuItem2,
            this.toolStripMenuItemBestFit});
            this.SelectItensContextMenuStrip.Name = "SelectItensContextMenuStrip";
            this.SelectItensContextMenuStrip.Size = new System.Drawing.Size(282, 142);
            // 
            // bestOfferToolStripMenuItem1
            // 
            this.bestOfferToolStripMenuItem1.Image = global::ContractOne.UI.Properties.Resources.money;
            this.bestOfferToolStripMenuItem1.Name = "bestOfferToolStripMenuItem1";
            this.bestOfferToolStripMenuItem1.Size = new System.Drawing.Size(281, 22);
            this.bestOfferToolStripMenuItem1.Text = "Sugerir melhor oferta";
            this.bestOfferToolStripMenuItem1.Click += new System.EventHandler(this.BestOfferToolStripMenuItemClick);
            // 
            // bestOfferBySupplierTotalToolStripMenuItem
            // 
            this.bestOfferBySupplierTotalToolStripMenuItem.Image = global::ContractOne.UI.Properties.Resources.money_add;
            this.bestOfferBySupplierTotalToolStripMenuItem.Name = "bestOfferBySupplierTotalToolStripMenuItem";
            this.bestOfferBySupplierTotalToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.bestOfferBySupplierTotalToolStripMenuItem.Text = "Sugerir melhor oferta por total forn.";
            this.bestOfferBySupplierTotalToolStripMenuItem.Click += new System.EventHandler(this.bestOfferByTotalOfSupplierMenuItem_Click);
            // 
            // selectBestOfferToolStripMenuItem
            // 
            this.selectBestOfferToolStripMenuItem.Image = global::ContractOne.UI.Properties.Resources.money__minus;
            this.selectBestOfferToolStripMenuItem.Name = "selectBestOfferToolStripMenuItem";
            this.selectBestOfferToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.selectBestOfferToolStripMenuItem.Text = "Selecionar todas as melhores ofertas";
            this.selectBestOfferToolStripMenuItem.Click += new System.EventHandler(this.BestOfferSelectToolStripMenuItemClick);
            // 
            // selectAllItensSupplierCurrentToolStripMenuItem
            // 
            this.selectAllItensSupplierCurrentToolStripMenuItem.Image = global::ContractOne.UI.Properties.Resources.users__pencil;
            this.selectAllItensSupplierCurrentToolStripMenuItem.Name = "selectAllItensSupplierCurrentToolStripMenuItem";
            this.selectAllItensSupplierCurrentToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.selectAllItensSupplierCurrentToolStripMenuItem.Text = "Selecionar todos itens do forn. corrente";
            this.selectAllItensSupplierCurrentToolStripMenuItem.Click += new System.EventHandler(this.acceptAllByCurrentFornecMenu_Click);
            // 
            // uncheckedAllItensToolStripMenuItem
            // 
            this.uncheckedAllItensToolStripMenuItem.Image = global::ContractOne.UI.Properties.Resources.form_list_active;
            this.uncheckedAllItensToolStripMenuItem.Name = "uncheckedAllItensToolStripMenuItem";
            this.uncheckedAllItensToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.uncheckedAllItensToolStripMenuItem.Text = "Desmarcar Todos";
            this.uncheckedAllItensToolStripMenuItem.Click += new System.EventHandler(this.uncheckAllItensToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(278, 6);
            // 
            // toolStripMenuItemBestFit
            // 
            this.toolStripMenuItemBestFit.Image = global::ContractOne.UI.Properties.Resources.table__pencil;
            this.toolStripMenuItemBestFit.Name = "toolStripMenuItemBestFit";
            this.toolStripMenuItemBestFit.Size = new System.Drawing.Size(281, 22);
            this.toolStripMenuItemBestFit.Text = "Ajustar colunas";
            // 
            // printingSystem1
            // 
            this.printingSystem1.Links.AddRange(new object[] {
            ((object)(this.printableComponentLink1))});
            // 
            // printableComponentLink1
            // 
            this.printableComponentLink1.Component = this.QuotationGrid;
            this.printableComponentLink1.PageHeaderFooter = new DevExpress.XtraPrinting.PageHeaderFooter(new DevExpress.XtraPrinting.PageHeaderArea(new string[] {
                "Cotação 1\r\nData limite:",
                "",
                ""}, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), DevExpress.XtraPrinting.BrickAlignment.Near), new DevExpress.XtraPrinting.PageFooterArea(new string[] {
                "",
                "",
                "[Page #]"}, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), DevExpress.XtraPrinting.BrickAlignment.Near));
            this.printableComponentLink1.PrintingSystemBase = this.printingSystem1;
            this.printableComponentLink1.CreateMarginalHeaderArea += new DevExpress.XtraPrinting.CreateAreaEventHandler(this.printableComponentLink1_CreateMarginalHeaderArea);
            this.printableComponentLink1.CreateMarginalFooterArea += new DevExpress.XtraPrinting.CreateAreaEventHandler(this.printableComponentLink1_CreateMarginalFooterArea);
            // 
            // splashScreenManager
            // 
            splashScreenManager.ClosingDelay = 500;
            // 
            // QuotationForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 452);
            this.Controls.Add(this.checkBoxEconomicalPurchase);
            this.Controls.Add(this.checkBoxLastPurchase);
            this.Controls.Add(this.autoBestOferCheckBox);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.QuotationIdTxt);
            this.Controls.Add(this.staticText4);
            this.Controls.Add(this.staticText3);
            this.Controls.Add(this.QuotationStatusComboBox);
            this.Controls.Add(this.staticText2);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.dateLimitTxt);
            this.KeyPreview = true;
            this.Name = "QuotationForm";
            this.Text = "Cotação";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QuotationFormKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.QuotationIdTxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuotationStatusComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLimitTxt.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLimitTxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TotalApprovalsTxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuotationGrid)).EndInit();
            this.ExportContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.QuotationAdvBandedGridView)).EndInit();
            this.contextMenuStripRemove.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.commentsTxt.Properties)).EndInit();
            this.SelectItensContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Obberel.UI.Button OKButton;
        private Obberel.UI.Button cancelButton;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.EditDateTime dateLimitTxt;
        private Obberel.UI.EditText QuotationIdTxt;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.ComboBox QuotationStatusComboBox;
        private Obberel.UI.TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private Obberel.UI.DataGrid QuotationGrid;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView QuotationAdvBandedGridView;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn4;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn5;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn8;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn11;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn13;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn7;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn10;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn6;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn9;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn12;
        private Obberel.UI.Button NewItemButton;
        private Obberel.UI.Button RemoveItemButton;
        private Obberel.UI.Button AddBusinessParnterButton;
        private Obberel.UI.Button selectButton;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private Obberel.UI.EditMemo commentsTxt;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private Obberel.UI.CheckBox autoBestOferCheckBox;
        private Obberel.UI.EditText TotalApprovalsTxt;
        private Obberel.UI.StaticText lblTotalApprovals;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private Obberel.UI.Button buttonAdjustColumns;
        private System.Windows.Forms.ContextMenuStrip ExportContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem removeSupplierToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bestOfferToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bestOfferByTotalOfSupplierMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bestOfferSelectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem acceptAllByCurrentFornecMenu;
        private System.Windows.Forms.ToolStripMenuItem uncheckAllItensToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem adjustWidthColumnsToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip SelectItensContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem bestOfferToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem bestOfferBySupplierTotalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectBestOfferToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllItensSupplierCurrentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckedAllItensToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBestFit;
        private Obberel.UI.CheckBox checkBoxLastPurchase;
        private Obberel.UI.CheckBox checkBoxEconomicalPurchase;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripRemove;
        private System.Windows.Forms.ToolStripMenuItem removeItemMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeSupplierButtonToolStripMenuItem;

        // PrintingSystem members
        private global::DevExpress.XtraPrinting.PrintingSystem printingSystem1;
        private global::DevExpress.XtraPrinting.PrintableComponentLink printableComponentLink1;
    }
}
