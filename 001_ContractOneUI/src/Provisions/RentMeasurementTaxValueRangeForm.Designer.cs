using Obberel.UI;

namespace ContractOne.UI.Provisions
{
	partial class RentMeasurementTaxValueRangeForm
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
            this.spliContainer2 = new Obberel.UI.SpliContainer();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.txtClassificationDesc = new Obberel.UI.EditTextButton();
            this.txtCardName = new Obberel.UI.EditText();
            this.txtBplName = new Obberel.UI.EditText();
            this.txtRate = new Obberel.UI.EditText();
            this.lbRate = new Obberel.UI.StaticText();
            this.txtDeduct = new Obberel.UI.EditText();
            this.lbDeduct = new Obberel.UI.StaticText();
            this.txtValueFrom = new Obberel.UI.EditText();
            this.lbValueFrom = new Obberel.UI.StaticText();
            this.staticText3 = new Obberel.UI.StaticText();
            this.txtClassificationId = new Obberel.UI.EditText();
            this.staticText4 = new Obberel.UI.StaticText();
            this.txtBplId = new Obberel.UI.EditText();
            this.lnkCardCode = new Obberel.UI.LinkedButton();
            this.txtCardCode = new Obberel.UI.EditText();
            this.staticText5 = new Obberel.UI.StaticText();
            this.gridViewModel = new Obberel.UI.DataGrid();
            this.viewViewModel = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOk = new Obberel.UI.Button();
            this.txtTaxBase = new Obberel.UI.EditText();
            this.lbTaxBase = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
            this.spliContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            this.spliContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBplName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeduct.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValueFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBplId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewViewModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaxBase.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spliContainer2
            // 
            this.spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainer2.Horizontal = false;
            this.spliContainer2.Location = new System.Drawing.Point(0, 0);
            this.spliContainer2.Name = "spliContainer2";
            // 
            // spliContainer2.Panel1
            // 
            this.spliContainer2.Panel1.Controls.Add(this.spliContainer1);
            this.spliContainer2.Panel1.Text = "Panel1";
            // 
            // spliContainer2.Panel2
            // 
            this.spliContainer2.Panel2.Controls.Add(this.cmdOk);
            this.spliContainer2.Panel2.Controls.Add(this.txtTaxBase);
            this.spliContainer2.Panel2.Controls.Add(this.lbTaxBase);
            this.spliContainer2.Panel2.Text = "Panel2";
            this.spliContainer2.Size = new System.Drawing.Size(800, 450);
            this.spliContainer2.SplitterPosition = 43;
            this.spliContainer2.TabIndex = 5;
            this.spliContainer2.Text = "spliContainer2";
            // 
            // spliContainer1
            // 
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(0, 0);
            this.spliContainer1.Name = "spliContainer1";
            // 
            // spliContainer1.Panel1
            // 
            this.spliContainer1.Panel1.Controls.Add(this.groupBox1);
            this.spliContainer1.Panel1.Text = "Panel1";
            // 
            // spliContainer1.Panel2
            // 
            this.spliContainer1.Panel2.Controls.Add(this.gridViewModel);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(800, 401);
            this.spliContainer1.SplitterPosition = 87;
            this.spliContainer1.TabIndex = 0;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtClassificationDesc);
            this.groupBox1.Controls.Add(this.txtCardName);
            this.groupBox1.Controls.Add(this.txtBplName);
            this.groupBox1.Controls.Add(this.txtRate);
            this.groupBox1.Controls.Add(this.lbRate);
            this.groupBox1.Controls.Add(this.txtDeduct);
            this.groupBox1.Controls.Add(this.lbDeduct);
            this.groupBox1.Controls.Add(this.txtValueFrom);
            this.groupBox1.Controls.Add(this.lbValueFrom);
            this.groupBox1.Controls.Add(this.staticText3);
            this.groupBox1.Controls.Add(this.txtClassificationId);
            this.groupBox1.Controls.Add(this.staticText4);
            this.groupBox1.Controls.Add(this.txtBplId);
            this.groupBox1.Controls.Add(this.lnkCardCode);
            this.groupBox1.Controls.Add(this.staticText5);
            this.groupBox1.Controls.Add(this.txtCardCode);
            this.groupBox1.Location = new System.Drawing.Point(3, -2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(794, 85);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // txtClassificationDesc
            // 
            this.txtClassificationDesc.DataSourceInformation = null;
            this.txtClassificationDesc.Enabled = false;
            this.txtClassificationDesc.Location = new System.Drawing.Point(163, 54);
            this.txtClassificationDesc.Name = "txtClassificationDesc";
            this.txtClassificationDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtClassificationDesc.Properties.Appearance.Options.UseFont = true;
            this.txtClassificationDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.txtClassificationDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtClassificationDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtClassificationDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtClassificationDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtClassificationDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtClassificationDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtClassificationDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtClassificationDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtClassificationDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtClassificationDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtClassificationDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtClassificationDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtClassificationDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtClassificationDesc.Properties.AutoHeight = false;
            this.txtClassificationDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtClassificationDesc.Properties.DisplayFormat.FormatString = "f0";
            this.txtClassificationDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClassificationDesc.Properties.EditFormat.FormatString = "f0";
            this.txtClassificationDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClassificationDesc.Size = new System.Drawing.Size(298, 17);
            this.txtClassificationDesc.TabIndex = 200;
            // 
            // txtCardName
            // 
            this.txtCardName.DataSourceInformation = null;
            this.txtCardName.Enabled = false;
            this.txtCardName.Location = new System.Drawing.Point(163, 36);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCardName.Properties.Appearance.Options.UseFont = true;
            this.txtCardName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardName.Properties.AutoHeight = false;
            this.txtCardName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Properties.EditFormat.FormatString = "f0";
            this.txtCardName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Size = new System.Drawing.Size(298, 17);
            this.txtCardName.TabIndex = 199;
            // 
            // txtBplName
            // 
            this.txtBplName.DataSourceInformation = null;
            this.txtBplName.Enabled = false;
            this.txtBplName.Location = new System.Drawing.Point(163, 18);
            this.txtBplName.Name = "txtBplName";
            this.txtBplName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBplName.Properties.Appearance.Options.UseFont = true;
            this.txtBplName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBplName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBplName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBplName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBplName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBplName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBplName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBplName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBplName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBplName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBplName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBplName.Properties.AutoHeight = false;
            this.txtBplName.Properties.DisplayFormat.FormatString = "f0";
            this.txtBplName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBplName.Properties.EditFormat.FormatString = "f0";
            this.txtBplName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBplName.Size = new System.Drawing.Size(298, 17);
            this.txtBplName.TabIndex = 198;
            // 
            // txtRate
            // 
            this.txtRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRate.DataSourceInformation = null;
            this.txtRate.DataType = Obberel.UI.BoDataType.dtDecimal;
            this.txtRate.Enabled = false;
            this.txtRate.Location = new System.Drawing.Point(685, 54);
            this.txtRate.Name = "txtRate";
            this.txtRate.Properties.AllowMouseWheel = false;
            this.txtRate.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtRate.Properties.Appearance.Options.UseFont = true;
            this.txtRate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtRate.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRate.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtRate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtRate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtRate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtRate.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtRate.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtRate.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtRate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtRate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtRate.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRate.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtRate.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtRate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtRate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtRate.Properties.AutoHeight = false;
            this.txtRate.Properties.DisplayFormat.FormatString = "n2";
            this.txtRate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRate.Properties.EditFormat.FormatString = "n2";
            this.txtRate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRate.Properties.Mask.EditMask = "n2";
            this.txtRate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtRate.Size = new System.Drawing.Size(100, 17);
            this.txtRate.TabIndex = 197;
            // 
            // lbRate
            // 
            this.lbRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbRate.LinkedTo = this.txtRate;
            this.lbRate.Location = new System.Drawing.Point(604, 54);
            this.lbRate.Name = "lbRate";
            this.lbRate.Size = new System.Drawing.Size(81, 17);
            this.lbRate.TabIndex = 196;
            this.lbRate.Text = "Taxa";
            // 
            // txtDeduct
            // 
            this.txtDeduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDeduct.DataSourceInformation = null;
            this.txtDeduct.DataType = Obberel.UI.BoDataType.dtDecimal;
            this.txtDeduct.Enabled = false;
            this.txtDeduct.Location = new System.Drawing.Point(685, 36);
            this.txtDeduct.Name = "txtDeduct";
            this.txtDeduct.Properties.AllowMouseWheel = false;
            this.txtDeduct.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDeduct.Properties.Appearance.Options.UseFont = true;
            this.txtDeduct.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDeduct.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDeduct.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDeduct.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDeduct.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDeduct.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDeduct.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDeduct.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtDeduct.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDeduct.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDeduct.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtDeduct.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDeduct.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDeduct.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDeduct.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDeduct.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtDeduct.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDeduct.Properties.AutoHeight = false;
            this.txtDeduct.Properties.DisplayFormat.FormatString = "n2";
            this.txtDeduct.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDeduct.Properties.EditFormat.FormatString = "n2";
            this.txtDeduct.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDeduct.Properties.Mask.EditMask = "n2";
            this.txtDeduct.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDeduct.Size = new System.Drawing.Size(100, 17);
            this.txtDeduct.TabIndex = 195;
            // 
            // lbDeduct
            // 
            this.lbDeduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbDeduct.LinkedTo = this.txtDeduct;
            this.lbDeduct.Location = new System.Drawing.Point(604, 36);
            this.lbDeduct.Name = "lbDeduct";
            this.lbDeduct.Size = new System.Drawing.Size(81, 17);
            this.lbDeduct.TabIndex = 194;
            this.lbDeduct.Text = "Dedução";
            // 
            // txtValueFrom
            // 
            this.txtValueFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValueFrom.DataSourceInformation = null;
            this.txtValueFrom.DataType = Obberel.UI.BoDataType.dtDecimal;
            this.txtValueFrom.Enabled = false;
            this.txtValueFrom.Location = new System.Drawing.Point(685, 18);
            this.txtValueFrom.Name = "txtValueFrom";
            this.txtValueFrom.Properties.AllowMouseWheel = false;
            this.txtValueFrom.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtValueFrom.Properties.Appearance.Options.UseFont = true;
            this.txtValueFrom.Properties.Appearance.Options.UseTextOptions = true;
            this.txtValueFrom.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtValueFrom.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtValueFrom.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtValueFrom.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtValueFrom.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtValueFrom.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtValueFrom.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtValueFrom.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtValueFrom.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtValueFrom.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtValueFrom.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtValueFrom.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtValueFrom.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtValueFrom.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtValueFrom.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtValueFrom.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtValueFrom.Properties.AutoHeight = false;
            this.txtValueFrom.Properties.DisplayFormat.FormatString = "n2";
            this.txtValueFrom.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtValueFrom.Properties.EditFormat.FormatString = "n2";
            this.txtValueFrom.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtValueFrom.Properties.Mask.EditMask = "n2";
            this.txtValueFrom.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtValueFrom.Size = new System.Drawing.Size(100, 17);
            this.txtValueFrom.TabIndex = 193;
            // 
            // lbValueFrom
            // 
            this.lbValueFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbValueFrom.LinkedTo = this.txtValueFrom;
            this.lbValueFrom.Location = new System.Drawing.Point(604, 18);
            this.lbValueFrom.Name = "lbValueFrom";
            this.lbValueFrom.Size = new System.Drawing.Size(81, 17);
            this.lbValueFrom.TabIndex = 192;
            this.lbValueFrom.Text = "Valor de";
            // 
            // staticText3
            // 
            this.staticText3.ForeColor = System.Drawing.Color.DimGray;
            this.staticText3.LinkedTo = this.txtClassificationId;
            this.staticText3.Location = new System.Drawing.Point(6, 54);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(77, 17);
            this.staticText3.TabIndex = 191;
            this.staticText3.Text = "Classificação";
            // 
            // txtClassificationId
            // 
            this.txtClassificationId.DataSourceInformation = null;
            this.txtClassificationId.DataType = Obberel.UI.BoDataType.dtNumber;
            this.txtClassificationId.Enabled = false;
            this.txtClassificationId.Location = new System.Drawing.Point(83, 54);
            this.txtClassificationId.Name = "txtClassificationId";
            this.txtClassificationId.Properties.AllowMouseWheel = false;
            this.txtClassificationId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtClassificationId.Properties.Appearance.Options.UseFont = true;
            this.txtClassificationId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtClassificationId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtClassificationId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtClassificationId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtClassificationId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtClassificationId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtClassificationId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtClassificationId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtClassificationId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtClassificationId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtClassificationId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtClassificationId.Properties.AutoHeight = false;
            this.txtClassificationId.Properties.DisplayFormat.FormatString = "f0";
            this.txtClassificationId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClassificationId.Properties.EditFormat.FormatString = "f0";
            this.txtClassificationId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClassificationId.Properties.Mask.EditMask = "f0";
            this.txtClassificationId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtClassificationId.Size = new System.Drawing.Size(78, 17);
            this.txtClassificationId.TabIndex = 189;
            // 
            // staticText4
            // 
            this.staticText4.LinkedTo = this.txtBplId;
            this.staticText4.Location = new System.Drawing.Point(6, 18);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(77, 17);
            this.staticText4.TabIndex = 187;
            this.staticText4.Text = "Filial";
            // 
            // txtBplId
            // 
            this.txtBplId.DataSourceInformation = null;
            this.txtBplId.Enabled = false;
            this.txtBplId.Location = new System.Drawing.Point(83, 18);
            this.txtBplId.Name = "txtBplId";
            this.txtBplId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBplId.Properties.Appearance.Options.UseFont = true;
            this.txtBplId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBplId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBplId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBplId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBplId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBplId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBplId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBplId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBplId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBplId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBplId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBplId.Properties.AutoHeight = false;
            this.txtBplId.Properties.DisplayFormat.FormatString = "f0";
            this.txtBplId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBplId.Properties.EditFormat.FormatString = "f0";
            this.txtBplId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBplId.Size = new System.Drawing.Size(78, 17);
            this.txtBplId.TabIndex = 181;
            // 
            // lnkCardCode
            // 
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.Partner;
            this.lnkCardCode.LinkedTo = this.txtCardCode;
            this.lnkCardCode.Location = new System.Drawing.Point(52, 36);
            this.lnkCardCode.Name = "lnkCardCode";
            this.lnkCardCode.Size = new System.Drawing.Size(20, 14);
            this.lnkCardCode.TabIndex = 186;
            this.lnkCardCode.Text = "linkedButton1";
            // 
            // txtCardCode
            // 
            this.txtCardCode.DataSourceInformation = null;
            this.txtCardCode.Enabled = false;
            this.txtCardCode.Location = new System.Drawing.Point(83, 36);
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
            this.txtCardCode.Size = new System.Drawing.Size(78, 17);
            this.txtCardCode.TabIndex = 183;
            // 
            // staticText5
            // 
            this.staticText5.LinkedTo = this.txtCardCode;
            this.staticText5.Location = new System.Drawing.Point(6, 36);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(77, 17);
            this.staticText5.TabIndex = 185;
            this.staticText5.Text = "Parceiro";
            // 
            // gridViewModel
            // 
            this.gridViewModel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridViewModel.DontSavePosition = false;
            this.gridViewModel.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridViewModel.Location = new System.Drawing.Point(0, 0);
            this.gridViewModel.MainView = this.viewViewModel;
            this.gridViewModel.Name = "gridViewModel";
            this.gridViewModel.Size = new System.Drawing.Size(800, 308);
            this.gridViewModel.TabIndex = 0;
            this.gridViewModel.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewViewModel});
            // 
            // viewViewModel
            //
            this.viewViewModel.GridControl = this.gridViewModel;
            this.viewViewModel.Name = "viewViewModel";
            this.viewViewModel.OptionsView.ColumnAutoWidth = false;
            this.viewViewModel.OptionsView.ShowDetailButtons = false;
            this.viewViewModel.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(6, 11);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // txtTaxBase
            // 
            this.txtTaxBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxBase.DataSourceInformation = null;
            this.txtTaxBase.DataType = Obberel.UI.BoDataType.dtDecimal;
            this.txtTaxBase.Enabled = false;
            this.txtTaxBase.Location = new System.Drawing.Point(697, 14);
            this.txtTaxBase.Name = "txtTaxBase";
            this.txtTaxBase.Properties.AllowMouseWheel = false;
            this.txtTaxBase.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtTaxBase.Properties.Appearance.Options.UseFont = true;
            this.txtTaxBase.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTaxBase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTaxBase.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtTaxBase.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtTaxBase.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtTaxBase.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtTaxBase.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTaxBase.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtTaxBase.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtTaxBase.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtTaxBase.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtTaxBase.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTaxBase.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtTaxBase.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtTaxBase.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtTaxBase.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtTaxBase.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTaxBase.Properties.AutoHeight = false;
            this.txtTaxBase.Properties.DisplayFormat.FormatString = "n2";
            this.txtTaxBase.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTaxBase.Properties.EditFormat.FormatString = "n2";
            this.txtTaxBase.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTaxBase.Properties.Mask.EditMask = "n2";
            this.txtTaxBase.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTaxBase.Size = new System.Drawing.Size(100, 17);
            this.txtTaxBase.TabIndex = 3;
            // 
            // lbTaxBase
            // 
            this.lbTaxBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTaxBase.LinkedTo = this.txtTaxBase;
            this.lbTaxBase.Location = new System.Drawing.Point(600, 14);
            this.lbTaxBase.Name = "lbTaxBase";
            this.lbTaxBase.Size = new System.Drawing.Size(97, 17);
            this.lbTaxBase.TabIndex = 2;
            this.lbTaxBase.Text = "Base de Cálculo";
            //
            // RentMeasurementTaxValueRangeForm
            //
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.spliContainer2);
            this.Name = "RentMeasurementTaxValueRangeForm";
            this.Text = "Distribuição de Imposto";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).EndInit();
            this.spliContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBplName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeduct.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValueFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBplId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewViewModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaxBase.Properties)).EndInit();
            this.ResumeLayout(false);

		}

		private SpliContainer spliContainer2;
		private SpliContainer spliContainer1;
		private GroupBox groupBox1;
		public EditTextButton txtClassificationDesc;
		private EditText txtCardName;
		private EditText txtBplName;
		private EditText txtRate;
		private StaticText lbRate;
		private EditText txtDeduct;
		private StaticText lbDeduct;
		private EditText txtValueFrom;
		private StaticText lbValueFrom;
		private StaticText staticText3;
		public EditText txtClassificationId;
		private StaticText staticText4;
		private EditText txtBplId;
		private LinkedButton lnkCardCode;
		private EditText txtCardCode;
		private StaticText staticText5;
		private DevExpress.XtraGrid.Views.Grid.GridView viewViewModel;
		private Button cmdOk;
		private EditText txtTaxBase;
		private StaticText lbTaxBase;
		private DataGrid gridViewModel;


		#endregion
	}
}
