using Obberel.Framework;
namespace ContractOne.UI.Contracts
{
    partial class DisagreementContractForm
    {
      
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.typeStatic = new Obberel.UI.StaticText();
            this.cboType = new Obberel.UI.ComboBox();
            this.txtCompanyName = new Obberel.UI.EditTextButton();
            this.txtCompanyId = new Obberel.UI.EditText();
            this.txtAlternateNumber = new Obberel.UI.EditTextButton();
            this.lnkContract = new Obberel.UI.LinkedButton();
            this.txtContractId = new Obberel.UI.EditText();
            this.lblContractId = new Obberel.UI.StaticText();
            this.lblAlternateNumber = new Obberel.UI.StaticText();
            this.lblCompany = new Obberel.UI.StaticText();
            this.lblCardCode = new Obberel.UI.StaticText();
            this.txtCardCode = new Obberel.UI.EditText();
            this.txtCardName = new Obberel.UI.EditTextButton();
            this.comdOk = new Obberel.UI.Button();
            this.cmdCancel = new Obberel.UI.Button();
            this.chkAllItens = new Obberel.UI.CheckBox();
            this.txtComments = new Obberel.UI.EditMemo();
            this.commentStatic = new Obberel.UI.StaticText();
            this.staticText3 = new Obberel.UI.StaticText();
            this.cboDateDisagreement = new Obberel.UI.EditDateTime();
            this.staticText4 = new Obberel.UI.StaticText();
            this.cboStatus = new Obberel.UI.ComboBox();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.pageContent = new DevExpress.XtraTab.XtraTabPage();
            this.grdNewItemDissCont = new Obberel.UI.DataGrid();
            this.viewNewItemDissCont = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pageDocument = new DevExpress.XtraTab.XtraTabPage();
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
            this.gridViewAtach = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblAttach = new Obberel.UI.StaticText();
            this.txtDefaultReasonId = new Obberel.UI.EditText();
            this.txtDefaultReasonDesc = new Obberel.UI.EditTextButton();
            this.lbDefaultReasonId = new Obberel.UI.StaticText();
            this.lnkDefaultReasonId = new Obberel.UI.LinkedButton();
            ((System.ComponentModel.ISupportInitialize)(this.cboType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlternateNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDateDisagreement.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDateDisagreement.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.pageContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdNewItemDissCont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewNewItemDissCont)).BeginInit();
            this.pageDocument.SuspendLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultReasonId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultReasonDesc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // typeStatic
            // 
            this.typeStatic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.typeStatic.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
            this.typeStatic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.typeStatic.LinkedTo = this.cboType;
            this.typeStatic.Location = new System.Drawing.Point(544, 49);
            this.typeStatic.Name = "typeStatic";
            this.typeStatic.Size = new System.Drawing.Size(119, 17);
            this.typeStatic.TabIndex = 48;
            this.typeStatic.Text = "Tipo do distrato";
            // 
            // cboType
            // 
            this.cboType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboType.DataSourceInformation = null;
            this.cboType.Location = new System.Drawing.Point(663, 49);
            this.cboType.Name = "cboType";
            this.cboType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboType.Properties.Appearance.Options.UseFont = true;
            this.cboType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboType.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboType.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboType.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboType.Properties.AutoHeight = false;
            this.cboType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboType.ShowTextCombo = Obberel.UI.eShowTextCombo.Id_Description;
            this.cboType.Size = new System.Drawing.Size(97, 17);
            this.cboType.TabIndex = 6;
            this.cboType.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Location = new System.Drawing.Point(253, 29);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyName.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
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
            this.txtCompanyName.TabIndex = 3;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Location = new System.Drawing.Point(151, 29);
            this.txtCompanyId.Name = "txtCompanyId";
            this.txtCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyId.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AutoHeight = false;
            this.txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Size = new System.Drawing.Size(97, 17);
            this.txtCompanyId.TabIndex = 2;
            // 
            // txtAlternateNumber
            // 
            this.txtAlternateNumber.DataSourceInformation = null;
            this.txtAlternateNumber.Enabled = false;
            this.txtAlternateNumber.Location = new System.Drawing.Point(336, 9);
            this.txtAlternateNumber.Name = "txtAlternateNumber";
            this.txtAlternateNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtAlternateNumber.Properties.Appearance.Options.UseFont = true;
            this.txtAlternateNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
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
            this.txtAlternateNumber.Size = new System.Drawing.Size(188, 17);
            this.txtAlternateNumber.TabIndex = 1;
            // 
            // lnkContract
            // 
            this.lnkContract.LinkedTo = this.txtContractId;
            this.lnkContract.Location = new System.Drawing.Point(129, 9);
            this.lnkContract.Name = "lnkContract";
            this.lnkContract.Size = new System.Drawing.Size(16, 14);
            this.lnkContract.TabIndex = 42;
            this.lnkContract.Text = "lnkContract";
            // 
            // txtContractId
            // 
            this.txtContractId.DataSourceInformation = null;
            this.txtContractId.DataType = Obberel.UI.BoDataType.dt_LONG_TEXT;
            this.txtContractId.Enabled = false;
            this.txtContractId.Location = new System.Drawing.Point(151, 9);
            this.txtContractId.Name = "txtContractId";
            this.txtContractId.Properties.AllowMouseWheel = false;
            this.txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtContractId.Properties.Appearance.Options.UseFont = true;
            this.txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtContractId.Properties.AutoHeight = false;
            this.txtContractId.Properties.DisplayFormat.FormatString = "f0";
            this.txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.EditFormat.FormatString = "f0";
            this.txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.Mask.EditMask = "f0";
            this.txtContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtContractId.Size = new System.Drawing.Size(97, 17);
            this.txtContractId.TabIndex = 0;
            // 
            // lblContractId
            // 
            this.lblContractId.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
            this.lblContractId.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblContractId.LinkedTo = this.txtContractId;
            this.lblContractId.Location = new System.Drawing.Point(8, 9);
            this.lblContractId.Name = "lblContractId";
            this.lblContractId.Size = new System.Drawing.Size(143, 17);
            this.lblContractId.TabIndex = 41;
            this.lblContractId.Text = "Nº do Contrato";
            // 
            // lblAlternateNumber
            // 
            this.lblAlternateNumber.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
            this.lblAlternateNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblAlternateNumber.LinkedTo = this.txtAlternateNumber;
            this.lblAlternateNumber.Location = new System.Drawing.Point(254, 9);
            this.lblAlternateNumber.Name = "lblAlternateNumber";
            this.lblAlternateNumber.Size = new System.Drawing.Size(82, 17);
            this.lblAlternateNumber.TabIndex = 39;
            this.lblAlternateNumber.Text = "Nº Alternativo";
            // 
            // lblCompany
            // 
            this.lblCompany.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
            this.lblCompany.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCompany.LinkedTo = this.txtCompanyId;
            this.lblCompany.Location = new System.Drawing.Point(8, 29);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(143, 17);
            this.lblCompany.TabIndex = 35;
            this.lblCompany.Text = "Empresa";
            // 
            // lblCardCode
            // 
            this.lblCardCode.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
            this.lblCardCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCardCode.LinkedTo = this.txtCardCode;
            this.lblCardCode.Location = new System.Drawing.Point(8, 49);
            this.lblCardCode.Name = "lblCardCode";
            this.lblCardCode.Size = new System.Drawing.Size(143, 17);
            this.lblCardCode.TabIndex = 36;
            this.lblCardCode.Text = "Parceiro de Negócio";
            // 
            // txtCardCode
            // 
            this.txtCardCode.DataSourceInformation = null;
            this.txtCardCode.Location = new System.Drawing.Point(151, 49);
            this.txtCardCode.Name = "txtCardCode";
            this.txtCardCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCardCode.Properties.Appearance.Options.UseFont = true;
            this.txtCardCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardCode.Properties.AutoHeight = false;
            this.txtCardCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Properties.EditFormat.FormatString = "f0";
            this.txtCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Size = new System.Drawing.Size(97, 17);
            this.txtCardCode.TabIndex = 4;
            // 
            // txtCardName
            // 
            this.txtCardName.DataSourceInformation = null;
            this.txtCardName.Location = new System.Drawing.Point(253, 49);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCardName.Properties.Appearance.Options.UseFont = true;
            this.txtCardName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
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
            this.txtCardName.TabIndex = 5;
            // 
            // comdOk
            // 
            this.comdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comdOk.Location = new System.Drawing.Point(8, 399);
            this.comdOk.Name = "comdOk";
            this.comdOk.Size = new System.Drawing.Size(75, 23);
            this.comdOk.TabIndex = 7;
            this.comdOk.Text = "OK";
            this.comdOk.Click += new System.EventHandler(this.comdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(92, 399);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // chkAllItens
            // 
            this.chkAllItens.AutoSize = true;
            this.chkAllItens.DataSourceInformation = null;
            this.chkAllItens.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
            this.chkAllItens.Location = new System.Drawing.Point(8, 93);
            this.chkAllItens.Name = "chkAllItens";
            this.chkAllItens.Size = new System.Drawing.Size(145, 17);
            this.chkAllItens.TabIndex = 52;
            this.chkAllItens.Text = "Selecionar todos os itens";
            this.chkAllItens.UseVisualStyleBackColor = true;
            this.chkAllItens.CheckedChanged += new System.EventHandler(this.chkAllItens_CheckedChanged);
            // 
            // txtComments
            // 
            this.txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtComments.DataSourceInformation = null;
            this.txtComments.Location = new System.Drawing.Point(114, 337);
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(338, 54);
            this.txtComments.TabIndex = 53;
            // 
            // commentStatic
            // 
            this.commentStatic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.commentStatic.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
            this.commentStatic.LinkedTo = this.txtComments;
            this.commentStatic.Location = new System.Drawing.Point(8, 337);
            this.commentStatic.Name = "commentStatic";
            this.commentStatic.Size = new System.Drawing.Size(106, 54);
            this.commentStatic.TabIndex = 54;
            this.commentStatic.Text = "Observações";
            // 
            // staticText3
            // 
            this.staticText3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
            this.staticText3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText3.LinkedTo = this.cboDateDisagreement;
            this.staticText3.Location = new System.Drawing.Point(544, 26);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(119, 20);
            this.staticText3.TabIndex = 56;
            this.staticText3.Text = "Data do Distrato";
            // 
            // cboDateDisagreement
            // 
            this.cboDateDisagreement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboDateDisagreement.DataSourceInformation = null;
            this.cboDateDisagreement.EditValue = null;
            this.cboDateDisagreement.Location = new System.Drawing.Point(663, 26);
            this.cboDateDisagreement.Name = "cboDateDisagreement";
            this.cboDateDisagreement.Properties.Appearance.Options.UseTextOptions = true;
            this.cboDateDisagreement.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.cboDateDisagreement.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.cboDateDisagreement.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboDateDisagreement.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.cboDateDisagreement.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.cboDateDisagreement.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.cboDateDisagreement.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.cboDateDisagreement.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.cboDateDisagreement.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.cboDateDisagreement.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboDateDisagreement.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.cboDateDisagreement.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.cboDateDisagreement.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.cboDateDisagreement.Properties.Mask.ShowPlaceHolders = false;
            this.cboDateDisagreement.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.cboDateDisagreement.Size = new System.Drawing.Size(97, 20);
            this.cboDateDisagreement.TabIndex = 58;
            // 
            // staticText4
            // 
            this.staticText4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText4.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
            this.staticText4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText4.LinkedTo = this.cboStatus;
            this.staticText4.Location = new System.Drawing.Point(544, 6);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(119, 17);
            this.staticText4.TabIndex = 60;
            this.staticText4.Text = "Status";
            // 
            // cboStatus
            // 
            this.cboStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboStatus.DataSourceInformation = null;
            this.cboStatus.Enabled = false;
            this.cboStatus.Location = new System.Drawing.Point(663, 6);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboStatus.Properties.Appearance.Options.UseFont = true;
            this.cboStatus.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboStatus.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboStatus.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboStatus.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboStatus.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboStatus.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboStatus.Properties.AutoHeight = false;
            this.cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.Id_Description;
            this.cboStatus.Size = new System.Drawing.Size(97, 17);
            this.cboStatus.TabIndex = 61;
            this.cboStatus.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Location = new System.Drawing.Point(8, 114);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.pageContent;
            this.tabControl1.Size = new System.Drawing.Size(752, 217);
            this.tabControl1.TabIndex = 62;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageContent,
            this.pageDocument});
            // 
            // pageContent
            // 
            this.pageContent.Controls.Add(this.grdNewItemDissCont);
            this.pageContent.Name = "pageContent";
            this.pageContent.Size = new System.Drawing.Size(745, 190);
            this.pageContent.Text = "Conteúdo";
            // 
            // grdNewItemDissCont
            // 
            this.grdNewItemDissCont.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdNewItemDissCont.DontSavePosition = false;
            this.grdNewItemDissCont.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdNewItemDissCont.Location = new System.Drawing.Point(0, 0);
            this.grdNewItemDissCont.MainView = this.viewNewItemDissCont;
            this.grdNewItemDissCont.Name = "grdNewItemDissCont";
            this.grdNewItemDissCont.Size = new System.Drawing.Size(745, 190);
            this.grdNewItemDissCont.TabIndex = 58;
            this.grdNewItemDissCont.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewNewItemDissCont});
            // 
            // viewNewItemDissCont
            // 
            this.viewNewItemDissCont.GridControl = this.grdNewItemDissCont;
            this.viewNewItemDissCont.Name = "viewNewItemDissCont";
            this.viewNewItemDissCont.OptionsDetail.EnableMasterViewMode = false;
            this.viewNewItemDissCont.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.viewNewItemDissCont.OptionsView.ShowGroupPanel = false;
            // 
            // pageDocument
            // 
            this.pageDocument.Controls.Add(this.spliContainer1);
            this.pageDocument.Name = "pageDocument";
            this.pageDocument.Size = new System.Drawing.Size(750, 193);
            this.pageDocument.Text = "Documentos";
            // 
            // spliContainer1
            // 
            this.spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.spliContainer1.Location = new System.Drawing.Point(0, 0);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.gridDoc);
            this.spliContainer1.Panel1.Controls.Add(this.buttonRemoveDoc);
            this.spliContainer1.Panel1.Controls.Add(this.buttonNewDoc);
            this.spliContainer1.Panel1.Controls.Add(this.staticText11);
            this.spliContainer1.Panel1.Text = "Panel1";
            this.spliContainer1.Panel2.Controls.Add(this.buttonRemoveAttachFile);
            this.spliContainer1.Panel2.Controls.Add(this.buttonNewAttachFile);
            this.spliContainer1.Panel2.Controls.Add(this.gridAttach);
            this.spliContainer1.Panel2.Controls.Add(this.lblAttach);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(750, 193);
            this.spliContainer1.SplitterPosition = 379;
            this.spliContainer1.TabIndex = 7;
            this.spliContainer1.Text = "spliContainer4";
            // 
            // gridDoc
            // 
            this.gridDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridDoc.DontSavePosition = false;
            this.gridDoc.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridDoc.Location = new System.Drawing.Point(3, 20);
            this.gridDoc.MainView = this.gridViewDoc;
            this.gridDoc.Name = "gridDoc";
            this.gridDoc.Size = new System.Drawing.Size(356, 141);
            this.gridDoc.TabIndex = 7;
            this.gridDoc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDoc});
            // 
            // gridViewDoc
            // 
            this.gridViewDoc.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewDoc.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewDoc.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewDoc.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewDoc.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewDoc.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewDoc.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewDoc.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewDoc.GridControl = this.gridDoc;
            this.gridViewDoc.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridViewDoc.Name = "gridViewDoc";
            this.gridViewDoc.OptionsCustomization.AllowFilter = false;
            this.gridViewDoc.OptionsCustomization.AllowGroup = false;
            this.gridViewDoc.OptionsCustomization.AllowRowSizing = true;
            this.gridViewDoc.OptionsCustomization.AllowSort = false;
            this.gridViewDoc.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewDoc.OptionsDetail.ShowDetailTabs = false;
            this.gridViewDoc.OptionsView.ColumnAutoWidth = false;
            this.gridViewDoc.OptionsView.ShowGroupPanel = false;
            // 
            // buttonRemoveDoc
            // 
            this.buttonRemoveDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveDoc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonRemoveDoc.Location = new System.Drawing.Point(284, 167);
            this.buttonRemoveDoc.Name = "buttonRemoveDoc";
            this.buttonRemoveDoc.Size = new System.Drawing.Size(75, 23);
            this.buttonRemoveDoc.TabIndex = 6;
            this.buttonRemoveDoc.Text = "Remover";
            this.buttonRemoveDoc.Click += new System.EventHandler(this.buttonRemoveDoc_Click);
            // 
            // buttonNewDoc
            // 
            this.buttonNewDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNewDoc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNewDoc.Location = new System.Drawing.Point(203, 167);
            this.buttonNewDoc.Name = "buttonNewDoc";
            this.buttonNewDoc.Size = new System.Drawing.Size(75, 23);
            this.buttonNewDoc.TabIndex = 5;
            this.buttonNewDoc.Text = "Novo";
            this.buttonNewDoc.Click += new System.EventHandler(this.buttonNewDoc_Click);
            // 
            // staticText11
            // 
            this.staticText11.Dock = System.Windows.Forms.DockStyle.Top;
            this.staticText11.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText11.LinkedTo = null;
            this.staticText11.Location = new System.Drawing.Point(0, 0);
            this.staticText11.Name = "staticText11";
            this.staticText11.Size = new System.Drawing.Size(379, 17);
            this.staticText11.TabIndex = 4;
            this.staticText11.Text = "Documentos do Distrato";
            // 
            // buttonRemoveAttachFile
            // 
            this.buttonRemoveAttachFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveAttachFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonRemoveAttachFile.Location = new System.Drawing.Point(279, 167);
            this.buttonRemoveAttachFile.Name = "buttonRemoveAttachFile";
            this.buttonRemoveAttachFile.Size = new System.Drawing.Size(75, 23);
            this.buttonRemoveAttachFile.TabIndex = 9;
            this.buttonRemoveAttachFile.Text = "Remover";
            this.buttonRemoveAttachFile.Click += new System.EventHandler(this.buttonRemoveAttachFile_Click);
            // 
            // buttonNewAttachFile
            // 
            this.buttonNewAttachFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNewAttachFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNewAttachFile.Location = new System.Drawing.Point(198, 167);
            this.buttonNewAttachFile.Name = "buttonNewAttachFile";
            this.buttonNewAttachFile.Size = new System.Drawing.Size(75, 23);
            this.buttonNewAttachFile.TabIndex = 8;
            this.buttonNewAttachFile.Text = "Novo";
            this.buttonNewAttachFile.Click += new System.EventHandler(this.buttonNewAttachFile_Click);
            // 
            // gridAttach
            // 
            this.gridAttach.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridAttach.ContextMenuStrip = this.contextMenuStripAttach;
            this.gridAttach.DontSavePosition = false;
            this.gridAttach.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAttach.Location = new System.Drawing.Point(0, 20);
            this.gridAttach.MainView = this.gridViewAtach;
            this.gridAttach.Name = "gridAttach";
            this.gridAttach.Size = new System.Drawing.Size(354, 141);
            this.gridAttach.TabIndex = 7;
            this.gridAttach.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAtach});
            // 
            // contextMenuStripAttach
            // 
            this.contextMenuStripAttach.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abrirArquivoToolStripMenuItem,
            this.visualizarArquivoToolStripMenuItem});
            this.contextMenuStripAttach.Name = "contextMenuStrip1";
            this.contextMenuStripAttach.Size = new System.Drawing.Size(167, 48);
            // 
            // abrirArquivoToolStripMenuItem
            // 
            this.abrirArquivoToolStripMenuItem.Name = "abrirArquivoToolStripMenuItem";
            this.abrirArquivoToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.abrirArquivoToolStripMenuItem.Text = "Salvar arquivo";
            this.abrirArquivoToolStripMenuItem.Click += new System.EventHandler(this.abrirArquivoToolStripMenuItem_Click);
            // 
            // visualizarArquivoToolStripMenuItem
            // 
            this.visualizarArquivoToolStripMenuItem.Name = "visualizarArquivoToolStripMenuItem";
            this.visualizarArquivoToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.visualizarArquivoToolStripMenuItem.Text = "Visualizar arquivo";
            this.visualizarArquivoToolStripMenuItem.Click += new System.EventHandler(this.visualizarArquivoToolStripMenuItem_Click);
            // 
            // gridViewAtach
            // 
            this.gridViewAtach.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewAtach.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewAtach.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewAtach.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewAtach.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewAtach.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewAtach.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewAtach.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewAtach.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewAtach.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewAtach.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewAtach.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewAtach.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewAtach.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewAtach.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewAtach.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewAtach.GridControl = this.gridAttach;
            this.gridViewAtach.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridViewAtach.Name = "gridViewAtach";
            this.gridViewAtach.OptionsCustomization.AllowFilter = false;
            this.gridViewAtach.OptionsCustomization.AllowGroup = false;
            this.gridViewAtach.OptionsCustomization.AllowRowSizing = true;
            this.gridViewAtach.OptionsCustomization.AllowSort = false;
            this.gridViewAtach.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewAtach.OptionsDetail.ShowDetailTabs = false;
            this.gridViewAtach.OptionsView.ColumnAutoWidth = false;
            this.gridViewAtach.OptionsView.ShowGroupPanel = false;
            // 
            // lblAttach
            // 
            this.lblAttach.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAttach.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblAttach.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblAttach.LinkedTo = null;
            this.lblAttach.Location = new System.Drawing.Point(0, 0);
            this.lblAttach.Name = "lblAttach";
            this.lblAttach.Size = new System.Drawing.Size(365, 17);
            this.lblAttach.TabIndex = 6;
            this.lblAttach.Text = "Anexos do Distrato";
            // 
            // txtDefaultReasonId
            // 
            this.txtDefaultReasonId.DataSourceInformation = null;
            this.txtDefaultReasonId.Location = new System.Drawing.Point(151, 69);
            this.txtDefaultReasonId.Name = "txtDefaultReasonId";
            this.txtDefaultReasonId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDefaultReasonId.Properties.Appearance.Options.UseFont = true;
            this.txtDefaultReasonId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDefaultReasonId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDefaultReasonId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDefaultReasonId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDefaultReasonId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDefaultReasonId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtDefaultReasonId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDefaultReasonId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDefaultReasonId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDefaultReasonId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDefaultReasonId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDefaultReasonId.Properties.AutoHeight = false;
            this.txtDefaultReasonId.Properties.DisplayFormat.FormatString = "f0";
            this.txtDefaultReasonId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDefaultReasonId.Properties.EditFormat.FormatString = "f0";
            this.txtDefaultReasonId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDefaultReasonId.Size = new System.Drawing.Size(97, 17);
            this.txtDefaultReasonId.TabIndex = 63;
            // 
            // txtDefaultReasonDesc
            // 
            this.txtDefaultReasonDesc.DataSourceInformation = null;
            this.txtDefaultReasonDesc.Location = new System.Drawing.Point(253, 69);
            this.txtDefaultReasonDesc.Name = "txtDefaultReasonDesc";
            this.txtDefaultReasonDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDefaultReasonDesc.Properties.Appearance.Options.UseFont = true;
            this.txtDefaultReasonDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDefaultReasonDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDefaultReasonDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDefaultReasonDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDefaultReasonDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDefaultReasonDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtDefaultReasonDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtDefaultReasonDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDefaultReasonDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDefaultReasonDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtDefaultReasonDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDefaultReasonDesc.Properties.AutoHeight = false;
            this.txtDefaultReasonDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtDefaultReasonDesc.Properties.DisplayFormat.FormatString = "f0";
            this.txtDefaultReasonDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDefaultReasonDesc.Properties.EditFormat.FormatString = "f0";
            this.txtDefaultReasonDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDefaultReasonDesc.Size = new System.Drawing.Size(271, 17);
            this.txtDefaultReasonDesc.TabIndex = 64;
            // 
            // lbDefaultReasonId
            // 
            this.lbDefaultReasonId.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
            this.lbDefaultReasonId.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lbDefaultReasonId.LinkedTo = this.txtDefaultReasonId;
            this.lbDefaultReasonId.Location = new System.Drawing.Point(8, 69);
            this.lbDefaultReasonId.Name = "lbDefaultReasonId";
            this.lbDefaultReasonId.Size = new System.Drawing.Size(143, 17);
            this.lbDefaultReasonId.TabIndex = 65;
            this.lbDefaultReasonId.Text = "Motivo Padrão";
            // 
            // lnkDefaultReasonId
            // 
            this.lnkDefaultReasonId.LinkedTo = this.txtDefaultReasonId;
            this.lnkDefaultReasonId.Location = new System.Drawing.Point(129, 69);
            this.lnkDefaultReasonId.Name = "lnkDefaultReasonId";
            this.lnkDefaultReasonId.Size = new System.Drawing.Size(16, 14);
            this.lnkDefaultReasonId.TabIndex = 79;
            this.lnkDefaultReasonId.Text = "linkedButton1";
            // 
            // DisagreementContractForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 434);
            this.Controls.Add(this.lnkDefaultReasonId);
            this.Controls.Add(this.txtDefaultReasonId);
            this.Controls.Add(this.txtDefaultReasonDesc);
            this.Controls.Add(this.lbDefaultReasonId);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cboStatus);
            this.Controls.Add(this.staticText4);
            this.Controls.Add(this.cboDateDisagreement);
            this.Controls.Add(this.staticText3);
            this.Controls.Add(this.commentStatic);
            this.Controls.Add(this.txtComments);
            this.Controls.Add(this.chkAllItens);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.comdOk);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.txtCardCode);
            this.Controls.Add(this.txtCardName);
            this.Controls.Add(this.typeStatic);
            this.Controls.Add(this.txtCompanyName);
            this.Controls.Add(this.txtCompanyId);
            this.Controls.Add(this.txtAlternateNumber);
            this.Controls.Add(this.lnkContract);
            this.Controls.Add(this.txtContractId);
            this.Controls.Add(this.lblContractId);
            this.Controls.Add(this.lblAlternateNumber);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.lblCardCode);
            this.IconOptions.ShowIcon = false;
            this.Name = "DisagreementContractForm";
            this.Text = "Distrato";
            ((System.ComponentModel.ISupportInitialize)(this.cboType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlternateNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDateDisagreement.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDateDisagreement.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.pageContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdNewItemDissCont)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewNewItemDissCont)).EndInit();
            this.pageDocument.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAttach)).EndInit();
            this.contextMenuStripAttach.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAtach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultReasonId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultReasonDesc.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Obberel.UI.StaticText typeStatic;
        private Obberel.UI.EditTextButton txtCompanyName;
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.EditTextButton txtAlternateNumber;
        private Obberel.UI.LinkedButton lnkContract;
        private Obberel.UI.EditText txtContractId;
        private Obberel.UI.StaticText lblContractId;
        private Obberel.UI.StaticText lblAlternateNumber;
        private Obberel.UI.StaticText lblCompany;
        private Obberel.UI.StaticText lblCardCode;
        private Obberel.UI.EditText txtCardCode;
        private Obberel.UI.EditTextButton txtCardName;
        private Obberel.UI.Button comdOk;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.CheckBox chkAllItens;
        private Obberel.UI.EditMemo txtComments;
        private Obberel.UI.StaticText commentStatic;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.EditDateTime cboDateDisagreement;
        private Obberel.UI.ComboBox cboType;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.ComboBox cboStatus;
        private Obberel.UI.TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage pageContent;
        private Obberel.UI.DataGrid grdNewItemDissCont;
        private DevExpress.XtraGrid.Views.Grid.GridView viewNewItemDissCont;
        private DevExpress.XtraTab.XtraTabPage pageDocument;
        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.DataGrid gridDoc;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDoc;
        private Obberel.UI.Button buttonRemoveDoc;
        private Obberel.UI.Button buttonNewDoc;
        private Obberel.UI.StaticText staticText11;
        private Obberel.UI.Button buttonRemoveAttachFile;
        private Obberel.UI.Button buttonNewAttachFile;
        private Obberel.UI.DataGrid gridAttach;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAtach;
        private Obberel.UI.StaticText lblAttach;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAttach;
        private System.Windows.Forms.ToolStripMenuItem abrirArquivoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visualizarArquivoToolStripMenuItem;
        private Obberel.UI.EditText txtDefaultReasonId;
        private Obberel.UI.EditTextButton txtDefaultReasonDesc;
        private Obberel.UI.StaticText lbDefaultReasonId;
        private Obberel.UI.LinkedButton lnkDefaultReasonId;
    }
}
