using System;
using System.Drawing;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts.Additivies
{
    public partial class ContractAdditiveContractAdditiveApportionmentForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof( ContractAdditiveContractAdditiveApportionmentForm));
            this.txtTotalApportionment = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.btnRemoveLine = new Obberel.UI.Button();
            this.btnNewLine = new Obberel.UI.Button();
            this.btnApply = new Obberel.UI.Button();
            this.cmdOK = new Obberel.UI.Button();
            this.splitClient = new Obberel.UI.SpliContainer();
            this.btnNewApportionment = new Obberel.UI.Button();
            this.txtCompanyName = new Obberel.UI.EditTextButton();
            this.btnRestore = new Obberel.UI.Button();
            this.txtCardName = new Obberel.UI.EditText();
            this.txtEffective = new Obberel.UI.EditDateTime();
            this.lblEffective = new Obberel.UI.StaticText();
            this.txtContract = new Obberel.UI.EditText();
            this.lblContract = new Obberel.UI.StaticText();
            this.lnkCardCode = new Obberel.UI.LinkedButton();
            this.txtCardCode = new Obberel.UI.EditText();
            this.txtCompanyId = new Obberel.UI.EditText();
            this.lblCompany = new Obberel.UI.StaticText();
            this.lblCardCode = new Obberel.UI.StaticText();
            this.splitContent = new Obberel.UI.SpliContainer();
            this.grdAdditiveLines = new Obberel.UI.DataGrid();
            this.viewAdditiveLines = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grdApportionment = new Obberel.UI.DataGrid();
            this.viewApportionment = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalApportionment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel1)).BeginInit();
            this.splitClient.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel2)).BeginInit();
            this.splitClient.Panel2.SuspendLayout();
            this.splitClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEffective.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEffective.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContract.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel1)).BeginInit();
            this.splitContent.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel2)).BeginInit();
            this.splitContent.Panel2.SuspendLayout();
            this.splitContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAdditiveLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAdditiveLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdApportionment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewApportionment)).BeginInit();
            this.SuspendLayout();
            // 
            // txtTotalApportionment
            // 
            this.txtTotalApportionment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtTotalApportionment.DataSourceInformation = null;
            this.txtTotalApportionment.Enabled = false;
            this.txtTotalApportionment.Location = new System.Drawing.Point(285, 355);
            this.txtTotalApportionment.Name = "txtTotalApportionment";
            this.txtTotalApportionment.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            this.txtTotalApportionment.Properties.Appearance.Options.UseFont = true;
            this.txtTotalApportionment.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalApportionment.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtTotalApportionment.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.txtTotalApportionment.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtTotalApportionment.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtTotalApportionment.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.txtTotalApportionment.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtTotalApportionment.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtTotalApportionment.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.txtTotalApportionment.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtTotalApportionment.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtTotalApportionment.Properties.AutoHeight = false;
            this.txtTotalApportionment.Properties.DisplayFormat.FormatString = "f0";
            this.txtTotalApportionment.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTotalApportionment.Properties.EditFormat.FormatString = "f0";
            this.txtTotalApportionment.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTotalApportionment.Size = new System.Drawing.Size(97, 17);
            this.txtTotalApportionment.TabIndex = 71;
            // 
            // staticText1
            // 
            this.staticText1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.staticText1.Font = new Font("Tahoma", 7.85F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.staticText1.ForeColor = Color.FromArgb(40, 40, 40);
            this.staticText1.LinkedTo = this.txtTotalApportionment;
            this.staticText1.Location = new System.Drawing.Point(171, 355);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(114, 17);
            this.staticText1.TabIndex = 70;
            this.staticText1.Text = "Total de Participação";
            // 
            // btnRemoveLine
            // 
            this.btnRemoveLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveLine.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnRemoveLine.Location = new System.Drawing.Point(673, 352);
            this.btnRemoveLine.Name = "btnRemoveLine";
            this.btnRemoveLine.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveLine.TabIndex = 69;
            this.btnRemoveLine.Text = "Remover";
            this.btnRemoveLine.Click += new System.EventHandler(this.btnRemoveLine_Click);
            // 
            // btnNewLine
            // 
            this.btnNewLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewLine.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNewLine.Location = new System.Drawing.Point(593, 352);
            this.btnNewLine.Name = "btnNewLine";
            this.btnNewLine.Size = new System.Drawing.Size(75, 23);
            this.btnNewLine.TabIndex = 68;
            this.btnNewLine.Text = "Novo";
            this.btnNewLine.Click += new System.EventHandler(this.btnNewLine_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnApply.Location = new System.Drawing.Point(90, 352);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 67;
            this.btnApply.Text = "Aplicar";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdOK.Location = new System.Drawing.Point(9, 352);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 66;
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
            this.splitClient.Location = new System.Drawing.Point(3, 7);
            this.splitClient.Name = "splitClient";
            // 
            // splitClient.Panel1
            // 
            this.splitClient.Panel1.Controls.Add(this.btnNewApportionment);
            this.splitClient.Panel1.Controls.Add(this.txtCompanyName);
            this.splitClient.Panel1.Controls.Add(this.btnRestore);
            this.splitClient.Panel1.Controls.Add(this.txtCardName);
            this.splitClient.Panel1.Controls.Add(this.txtEffective);
            this.splitClient.Panel1.Controls.Add(this.lblEffective);
            this.splitClient.Panel1.Controls.Add(this.txtContract);
            this.splitClient.Panel1.Controls.Add(this.lblContract);
            this.splitClient.Panel1.Controls.Add(this.lnkCardCode);
            this.splitClient.Panel1.Controls.Add(this.txtCompanyId);
            this.splitClient.Panel1.Controls.Add(this.lblCompany);
            this.splitClient.Panel1.Controls.Add(this.txtCardCode);
            this.splitClient.Panel1.Controls.Add(this.lblCardCode);
            this.splitClient.Panel1.Text = "Panel1";
            // 
            // splitClient.Panel2
            // 
            this.splitClient.Panel2.Controls.Add(this.splitContent);
            this.splitClient.Panel2.Padding = new System.Windows.Forms.Padding( 5);
            this.splitClient.Panel2.Text = "Panel2";
            this.splitClient.Size = new System.Drawing.Size(748, 338);
            this.splitClient.SplitterPosition = 64;
            this.splitClient.TabIndex = 65;
            this.splitClient.Text = "spliContainer1";
            // 
            // btnNewApportionment
            // 
            this.btnNewApportionment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewApportionment.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNewApportionment.Location = new System.Drawing.Point(670, 2);
            this.btnNewApportionment.Name = "btnNewApportionment";
            this.btnNewApportionment.Size = new System.Drawing.Size(75, 23);
            this.btnNewApportionment.TabIndex = 65;
            this.btnNewApportionment.Text = "Novo";
            this.btnNewApportionment.Click += new System.EventHandler(this.btnNewApportionment_Click);
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Enabled = false;
            this.txtCompanyName.Location = new System.Drawing.Point(221, 5);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            this.txtCompanyName.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AutoHeight = false;
            this.txtCompanyName.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCompanyName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Size = new System.Drawing.Size(229, 17);
            this.txtCompanyName.TabIndex = 64;
            // 
            // btnRestore
            // 
            this.btnRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestore.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnRestore.Location = new System.Drawing.Point(670, 28);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(75, 23);
            this.btnRestore.TabIndex = 63;
            this.btnRestore.Text = "Restaurar";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // txtCardName
            // 
            this.txtCardName.DataSourceInformation = null;
            this.txtCardName.Enabled = false;
            this.txtCardName.Location = new System.Drawing.Point(221, 23);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            this.txtCardName.Properties.Appearance.Options.UseFont = true;
            this.txtCardName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.txtCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.txtCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardName.Properties.AutoHeight = false;
            this.txtCardName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Properties.EditFormat.FormatString = "f0";
            this.txtCardName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Size = new System.Drawing.Size(229, 17);
            this.txtCardName.TabIndex = 63;
            // 
            // txtEffective
            // 
            this.txtEffective.DataSourceInformation = null;
            this.txtEffective.EditValue = null;
            this.txtEffective.Location = new System.Drawing.Point(308, 41);
            this.txtEffective.Name = "txtEffective";
            this.txtEffective.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEffective.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEffective.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtEffective.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEffective.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtEffective.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEffective.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtEffective.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEffective.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtEffective.Properties.CalendarTimeProperties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtEffective.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtEffective.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtEffective.Properties.Mask.ShowPlaceHolders = false;
            this.txtEffective.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtEffective.Size = new System.Drawing.Size(142, 20);
            this.txtEffective.TabIndex = 59;
            // 
            // lblEffective
            // 
            this.lblEffective.Font = new Font("Tahoma", 8.25F);
            this.lblEffective.ForeColor = Color.FromArgb(40, 40, 40);
            this.lblEffective.LinkedTo = this.txtEffective;
            this.lblEffective.Location = new System.Drawing.Point(221, 41);
            this.lblEffective.Name = "lblEffective";
            this.lblEffective.Size = new System.Drawing.Size(87, 20);
            this.lblEffective.TabIndex = 60;
            this.lblEffective.Text = "Vigência";
            // 
            // txtContract
            // 
            this.txtContract.DataSourceInformation = null;
            this.txtContract.Enabled = false;
            this.txtContract.Location = new System.Drawing.Point(142, 41);
            this.txtContract.Name = "txtContract";
            this.txtContract.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            this.txtContract.Properties.Appearance.Options.UseFont = true;
            this.txtContract.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContract.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtContract.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.txtContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtContract.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.txtContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtContract.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.txtContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtContract.Properties.AutoHeight = false;
            this.txtContract.Properties.DisplayFormat.FormatString = "f0";
            this.txtContract.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContract.Properties.EditFormat.FormatString = "f0";
            this.txtContract.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContract.Size = new System.Drawing.Size(78, 17);
            this.txtContract.TabIndex = 29;
            // 
            // lblContract
            // 
            this.lblContract.Font = new Font("Tahoma", 8.25F);
            this.lblContract.ForeColor = Color.FromArgb(40, 40, 40);
            this.lblContract.LinkedTo = this.txtContract;
            this.lblContract.Location = new System.Drawing.Point(3, 41);
            this.lblContract.Name = "lblContract";
            this.lblContract.Size = new System.Drawing.Size(139, 17);
            this.lblContract.TabIndex = 28;
            this.lblContract.Text = "Contrato";
            // 
            // lnkCardCode
            // 
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_BusinessPartner;
            this.lnkCardCode.LinkedTo = this.txtCardCode;
            this.lnkCardCode.Location = new System.Drawing.Point(120, 24);
            this.lnkCardCode.Name = "lnkCardCode";
            this.lnkCardCode.Size = new System.Drawing.Size(20, 14);
            this.lnkCardCode.TabIndex = 4;
            this.lnkCardCode.Text = "linkedButton1";
            // 
            // txtCardCode
            // 
            this.txtCardCode.DataSourceInformation = null;
            this.txtCardCode.Enabled = false;
            this.txtCardCode.Location = new System.Drawing.Point(142, 23);
            this.txtCardCode.Name = "txtCardCode";
            this.txtCardCode.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            this.txtCardCode.Properties.Appearance.Options.UseFont = true;
            this.txtCardCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardCode.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.txtCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardCode.Properties.AutoHeight = false;
            this.txtCardCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Properties.EditFormat.FormatString = "f0";
            this.txtCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Size = new System.Drawing.Size(78, 17);
            this.txtCardCode.TabIndex = 2;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Enabled = false;
            this.txtCompanyId.Location = new System.Drawing.Point(142, 5);
            this.txtCompanyId.Name = "txtCompanyId";
            this.txtCompanyId.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            this.txtCompanyId.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AutoHeight = false;
            this.txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Size = new System.Drawing.Size(78, 17);
            this.txtCompanyId.TabIndex = 0;
            // 
            // lblCompany
            // 
            this.lblCompany.Font = new Font("Tahoma", 8.25F);
            this.lblCompany.ForeColor = Color.FromArgb(40, 40, 40);
            this.lblCompany.LinkedTo = this.txtCompanyId;
            this.lblCompany.Location = new System.Drawing.Point(3, 5);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(139, 17);
            this.lblCompany.TabIndex = 0;
            this.lblCompany.Text = "Empresa";
            // 
            // lblCardCode
            // 
            this.lblCardCode.Font = new Font("Tahoma", 8.25F);
            this.lblCardCode.ForeColor = Color.FromArgb(40, 40, 40);
            this.lblCardCode.LinkedTo = this.txtCardCode;
            this.lblCardCode.Location = new System.Drawing.Point(3, 23);
            this.lblCardCode.Name = "lblCardCode";
            this.lblCardCode.Size = new System.Drawing.Size(139, 17);
            this.lblCardCode.TabIndex = 0;
            this.lblCardCode.Text = "Parceiro de Negócio";
            // 
            // splitContent
            // 
            this.splitContent.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.splitContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContent.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContent.Horizontal = false;
            this.splitContent.Location = new System.Drawing.Point(5, 5);
            this.splitContent.Name = "splitContent";
            // 
            // splitContent.Panel1
            // 
            this.splitContent.Panel1.Controls.Add(this.grdAdditiveLines);
            this.splitContent.Panel1.Text = "Panel1";
            // 
            // splitContent.Panel2
            // 
            this.splitContent.Panel2.Controls.Add(this.grdApportionment);
            this.splitContent.Panel2.Text = "Panel2";
            this.splitContent.Size = new System.Drawing.Size(738, 258);
            this.splitContent.SplitterPosition = 128;
            this.splitContent.TabIndex = 0;
            this.splitContent.Text = "spliContainer2";
            // 
            // grdAdditiveLines
            // 
            this.grdAdditiveLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAdditiveLines.DontSavePosition = false;
            this.grdAdditiveLines.Font = new Font("Tahoma", 7.25F);
            this.grdAdditiveLines.Location = new System.Drawing.Point(0, 0);
            this.grdAdditiveLines.MainView = this.viewAdditiveLines;
            this.grdAdditiveLines.Name = "grdAdditiveLines";
            this.grdAdditiveLines.Size = new System.Drawing.Size(738, 124);
            this.grdAdditiveLines.TabIndex = 1;
            this.grdAdditiveLines.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAdditiveLines});
            // 
            // viewAdditiveLines
            // 
            this.viewAdditiveLines.Appearance.FocusedCell.BackColor = Color.FromArgb(244, 231, 156);
            this.viewAdditiveLines.Appearance.FocusedCell.ForeColor = Color.Black;
            this.viewAdditiveLines.Appearance.FocusedRow.BackColor = Color.FromArgb(244, 231, 156);
            this.viewAdditiveLines.Appearance.FocusedRow.ForeColor = Color.Black;
            this.viewAdditiveLines.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("viewAdditiveLines.Appearance.HeaderPanel.Image")));
            this.viewAdditiveLines.Appearance.HeaderPanel.Options.UseImage = true;
            this.viewAdditiveLines.Appearance.HideSelectionRow.BackColor = Color.FromArgb(244, 231, 156);
            this.viewAdditiveLines.Appearance.HideSelectionRow.ForeColor = Color.Black;
            this.viewAdditiveLines.Appearance.SelectedRow.BackColor = Color.FromArgb(244, 231, 156);
            this.viewAdditiveLines.Appearance.SelectedRow.ForeColor = Color.Black;
            this.viewAdditiveLines.GridControl = this.grdAdditiveLines;
            this.viewAdditiveLines.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewAdditiveLines.Name = "viewAdditiveLines";
            this.viewAdditiveLines.OptionsCustomization.AllowColumnMoving = false;
            this.viewAdditiveLines.OptionsCustomization.AllowFilter = false;
            this.viewAdditiveLines.OptionsCustomization.AllowGroup = false;
            this.viewAdditiveLines.OptionsCustomization.AllowSort = false;
            this.viewAdditiveLines.OptionsDetail.EnableMasterViewMode = false;
            this.viewAdditiveLines.OptionsSelection.MultiSelect = true;
            this.viewAdditiveLines.OptionsView.ColumnAutoWidth = false;
            this.viewAdditiveLines.OptionsView.ShowGroupPanel = false;
            // 
            // grdApportionment
            // 
            this.grdApportionment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdApportionment.DontSavePosition = false;
            this.grdApportionment.Font = new Font("Tahoma", 7.25F);
            this.grdApportionment.Location = new System.Drawing.Point(0, 0);
            this.grdApportionment.MainView = this.viewApportionment;
            this.grdApportionment.Name = "grdApportionment";
            this.grdApportionment.Size = new System.Drawing.Size(738, 128);
            this.grdApportionment.TabIndex = 1;
            this.grdApportionment.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewApportionment});
            // 
            // viewApportionment
            // 
            this.viewApportionment.Appearance.FocusedCell.BackColor = Color.FromArgb(244, 231, 156);
            this.viewApportionment.Appearance.FocusedCell.ForeColor = Color.Black;
            this.viewApportionment.Appearance.FocusedCell.Options.UseBackColor = true;
            this.viewApportionment.Appearance.FocusedCell.Options.UseForeColor = true;
            this.viewApportionment.Appearance.FocusedRow.BackColor = Color.FromArgb(244, 231, 156);
            this.viewApportionment.Appearance.FocusedRow.ForeColor = Color.Black;
            this.viewApportionment.Appearance.FocusedRow.Options.UseBackColor = true;
            this.viewApportionment.Appearance.FocusedRow.Options.UseForeColor = true;
            this.viewApportionment.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("viewApportionment.Appearance.HeaderPanel.Image")));
            this.viewApportionment.Appearance.HeaderPanel.Options.UseImage = true;
            this.viewApportionment.Appearance.HideSelectionRow.BackColor = Color.FromArgb(244, 231, 156);
            this.viewApportionment.Appearance.HideSelectionRow.ForeColor = Color.Black;
            this.viewApportionment.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.viewApportionment.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.viewApportionment.Appearance.SelectedRow.BackColor = Color.FromArgb(244, 231, 156);
            this.viewApportionment.Appearance.SelectedRow.ForeColor = Color.Black;
            this.viewApportionment.Appearance.SelectedRow.Options.UseBackColor = true;
            this.viewApportionment.Appearance.SelectedRow.Options.UseForeColor = true;
            this.viewApportionment.GridControl = this.grdApportionment;
            this.viewApportionment.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewApportionment.Name = "viewApportionment";
            this.viewApportionment.OptionsCustomization.AllowColumnMoving = false;
            this.viewApportionment.OptionsCustomization.AllowFilter = false;
            this.viewApportionment.OptionsCustomization.AllowGroup = false;
            this.viewApportionment.OptionsCustomization.AllowSort = false;
            this.viewApportionment.OptionsDetail.EnableMasterViewMode = false;
            this.viewApportionment.OptionsView.ColumnAutoWidth = false;
            this.viewApportionment.OptionsView.ShowFooter = true;
            this.viewApportionment.OptionsView.ShowGroupPanel = false;
            // 
            // ContractAdditiveContractAdditiveApportionmentForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 382);
            this.Controls.Add(this.txtTotalApportionment);
            this.Controls.Add(this.staticText1);
            this.Controls.Add(this.btnRemoveLine);
            this.Controls.Add(this.btnNewLine);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.splitClient);
            this.IconOptions.ShowIcon = false;
            this.Name = "ContractAdditiveContractAdditiveApportionmentForm";
            this.Text = "Rateio do aditivo";
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalApportionment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel1)).EndInit();
            this.splitClient.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel2)).EndInit();
            this.splitClient.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).EndInit();
            this.splitClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEffective.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEffective.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContract.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel1)).EndInit();
            this.splitContent.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel2)).EndInit();
            this.splitContent.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent)).EndInit();
            this.splitContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAdditiveLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAdditiveLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdApportionment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewApportionment)).EndInit();
            this.ResumeLayout(false);
        }



        #endregion
        private Obberel.UI.EditText txtTotalApportionment;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.Button btnRemoveLine;
        private Obberel.UI.Button btnNewLine;
        private Obberel.UI.Button btnApply;
        private Obberel.UI.Button cmdOK;
        private Obberel.UI.SpliContainer splitClient;
        private Obberel.UI.Button btnRestore;
        private Obberel.UI.EditText txtCardName;
        private Obberel.UI.EditDateTime txtEffective;
        private Obberel.UI.StaticText lblEffective;
        private Obberel.UI.EditText txtContract;
        private Obberel.UI.StaticText lblContract;
        private Obberel.UI.LinkedButton lnkCardCode;
        private Obberel.UI.EditText txtCardCode;
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.StaticText lblCompany;
        private Obberel.UI.StaticText lblCardCode;
        private Obberel.UI.SpliContainer splitContent;
        private Obberel.UI.DataGrid grdAdditiveLines;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAdditiveLines;
        private Obberel.UI.DataGrid grdApportionment;
        private DevExpress.XtraGrid.Views.Grid.GridView viewApportionment;
        private Obberel.UI.EditTextButton txtCompanyName;
        private Obberel.UI.Button btnNewApportionment;
    }
}
