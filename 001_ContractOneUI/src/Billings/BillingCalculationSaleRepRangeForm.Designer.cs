namespace ContractOne.UI.Billings;

partial class BillingCalculationSaleRepRangeForm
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

	#region Windows Form Designer generated code

	private void InitializeComponent()
	{
		cmdOk = new Obberel.UI.Button();
		gridSaleRepRange = new Obberel.UI.DataGrid();
		viewSaleRepRange = new DevExpress.XtraGrid.Views.Grid.GridView();
		lbSourceValue = new Obberel.UI.StaticText();
		txtSaleReportValueBase = new Obberel.UI.EditText();
		lbSaleRepValueSource = new Obberel.UI.StaticText();
		cbSaleRepValueSource = new Obberel.UI.ComboBox();
		lbSaleRepRangeType = new Obberel.UI.StaticText();
		cbSaleRepRangeType = new Obberel.UI.ComboBox();
		groupBox1 = new Obberel.UI.GroupBox();
		((System.ComponentModel.ISupportInitialize)gridSaleRepRange).BeginInit();
		((System.ComponentModel.ISupportInitialize)viewSaleRepRange).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtSaleReportValueBase.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)cbSaleRepValueSource.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)cbSaleRepRangeType.Properties).BeginInit();
		groupBox1.SuspendLayout();
		SuspendLayout();
		// 
		// cmdOk
		// 
		cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		cmdOk.Location = new System.Drawing.Point(6, 271);
		cmdOk.Name = "cmdOk";
		cmdOk.Size = new System.Drawing.Size(75, 23);
		cmdOk.TabIndex = 7;
		cmdOk.Text = "Ok";
		cmdOk.Click += cmdOk_Click;
		// 
		// gridSaleRepRange
		// 
		gridSaleRepRange.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
			| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		gridSaleRepRange.DontSavePosition = false;
		gridSaleRepRange.Font = new System.Drawing.Font("Tahoma", 7.25F);
		gridSaleRepRange.Location = new System.Drawing.Point(6, 61);
		gridSaleRepRange.MainView = viewSaleRepRange;
		gridSaleRepRange.Name = "gridSaleRepRange";
		gridSaleRepRange.Size = new System.Drawing.Size(629, 202);
		gridSaleRepRange.TabIndex = 6;
		gridSaleRepRange.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewSaleRepRange });
		// 
		// viewSaleRepRange
		// 
		viewSaleRepRange.GridControl = gridSaleRepRange;
		viewSaleRepRange.Name = "viewSaleRepRange";
		viewSaleRepRange.OptionsView.ShowDetailButtons = false;
		viewSaleRepRange.OptionsView.ShowGroupPanel = false;
		// 
		// lbSourceValue
		// 
		lbSourceValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		lbSourceValue.LinkedTo = txtSaleReportValueBase;
		lbSourceValue.Location = new System.Drawing.Point(483, 13);
		lbSourceValue.Name = "lbSourceValue";
		lbSourceValue.Size = new System.Drawing.Size(39, 17);
		lbSourceValue.TabIndex = 15;
		lbSourceValue.Text = "Valor:";
		// 
		// txtSaleReportValueBase
		// 
		txtSaleReportValueBase.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		txtSaleReportValueBase.DataSourceInformation = null;
		txtSaleReportValueBase.DataType = Obberel.UI.BoDataType.dt_QUANTITY;
		txtSaleReportValueBase.Enabled = false;
		txtSaleReportValueBase.Location = new System.Drawing.Point(522, 13);
		txtSaleReportValueBase.Name = "txtSaleReportValueBase";
		txtSaleReportValueBase.Properties.AllowMouseWheel = false;
		txtSaleReportValueBase.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
		txtSaleReportValueBase.Properties.Appearance.Options.UseFont = true;
		txtSaleReportValueBase.Properties.Appearance.Options.UseTextOptions = true;
		txtSaleReportValueBase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		txtSaleReportValueBase.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
		txtSaleReportValueBase.Properties.AppearanceDisabled.Options.UseBackColor = true;
		txtSaleReportValueBase.Properties.AppearanceDisabled.Options.UseForeColor = true;
		txtSaleReportValueBase.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
		txtSaleReportValueBase.Properties.AppearanceFocused.Options.UseBackColor = true;
		txtSaleReportValueBase.Properties.AppearanceFocused.Options.UseForeColor = true;
		txtSaleReportValueBase.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
		txtSaleReportValueBase.Properties.AppearanceReadOnly.Options.UseBackColor = true;
		txtSaleReportValueBase.Properties.AppearanceReadOnly.Options.UseForeColor = true;
		txtSaleReportValueBase.Properties.AutoHeight = false;
		txtSaleReportValueBase.Properties.DisplayFormat.FormatString = "n2";
		txtSaleReportValueBase.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		txtSaleReportValueBase.Properties.EditFormat.FormatString = "n2";
		txtSaleReportValueBase.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		txtSaleReportValueBase.Properties.Mask.EditMask = "n2";
		txtSaleReportValueBase.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
		txtSaleReportValueBase.Size = new System.Drawing.Size(101, 17);
		txtSaleReportValueBase.TabIndex = 14;
		// 
		// lbSaleRepValueSource
		// 
		lbSaleRepValueSource.LinkedTo = cbSaleRepValueSource;
		lbSaleRepValueSource.Location = new System.Drawing.Point(6, 13);
		lbSaleRepValueSource.Name = "lbSaleRepValueSource";
		lbSaleRepValueSource.Size = new System.Drawing.Size(209, 17);
		lbSaleRepValueSource.TabIndex = 13;
		lbSaleRepValueSource.Text = "Origem do valor do inf. de venda:";
		// 
		// cbSaleRepValueSource
		// 
		cbSaleRepValueSource.DataSourceInformation = null;
		cbSaleRepValueSource.Enabled = false;
		cbSaleRepValueSource.Location = new System.Drawing.Point(215, 13);
		cbSaleRepValueSource.Name = "cbSaleRepValueSource";
		cbSaleRepValueSource.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
		cbSaleRepValueSource.Properties.Appearance.Options.UseFont = true;
		cbSaleRepValueSource.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
		cbSaleRepValueSource.Properties.AppearanceDisabled.Options.UseBackColor = true;
		cbSaleRepValueSource.Properties.AppearanceDisabled.Options.UseForeColor = true;
		cbSaleRepValueSource.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
		cbSaleRepValueSource.Properties.AppearanceFocused.Options.UseBackColor = true;
		cbSaleRepValueSource.Properties.AppearanceFocused.Options.UseForeColor = true;
		cbSaleRepValueSource.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
		cbSaleRepValueSource.Properties.AppearanceReadOnly.Options.UseBackColor = true;
		cbSaleRepValueSource.Properties.AppearanceReadOnly.Options.UseForeColor = true;
		cbSaleRepValueSource.Properties.AutoHeight = false;
		cbSaleRepValueSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
		});
		cbSaleRepValueSource.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		cbSaleRepValueSource.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
		cbSaleRepValueSource.Size = new System.Drawing.Size(237, 17);
		cbSaleRepValueSource.TabIndex = 12;
		cbSaleRepValueSource.ValueAlign = Obberel.UI.eValueAlign.Left;
		// 
		// lbSaleRepRangeType
		// 
		lbSaleRepRangeType.LinkedTo = cbSaleRepRangeType;
		lbSaleRepRangeType.Location = new System.Drawing.Point(6, 31);
		lbSaleRepRangeType.Name = "lbSaleRepRangeType";
		lbSaleRepRangeType.Size = new System.Drawing.Size(209, 17);
		lbSaleRepRangeType.TabIndex = 11;
		lbSaleRepRangeType.Text = "Calcular o fat. aplicando percentual para:";
		// 
		// cbSaleRepRangeType
		// 
		cbSaleRepRangeType.DataSourceInformation = null;
		cbSaleRepRangeType.Enabled = false;
		cbSaleRepRangeType.Location = new System.Drawing.Point(215, 31);
		cbSaleRepRangeType.Name = "cbSaleRepRangeType";
		cbSaleRepRangeType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
		cbSaleRepRangeType.Properties.Appearance.Options.UseFont = true;
		cbSaleRepRangeType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
		cbSaleRepRangeType.Properties.AppearanceDisabled.Options.UseBackColor = true;
		cbSaleRepRangeType.Properties.AppearanceDisabled.Options.UseForeColor = true;
		cbSaleRepRangeType.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
		cbSaleRepRangeType.Properties.AppearanceFocused.Options.UseBackColor = true;
		cbSaleRepRangeType.Properties.AppearanceFocused.Options.UseForeColor = true;
		cbSaleRepRangeType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
		cbSaleRepRangeType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
		cbSaleRepRangeType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
		cbSaleRepRangeType.Properties.AutoHeight = false;
		cbSaleRepRangeType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
		});
		cbSaleRepRangeType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		cbSaleRepRangeType.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
		cbSaleRepRangeType.Size = new System.Drawing.Size(237, 17);
		cbSaleRepRangeType.TabIndex = 10;
		cbSaleRepRangeType.ValueAlign = Obberel.UI.eValueAlign.Left;
		// 
		// groupBox1
		// 
		groupBox1.Controls.Add(cbSaleRepValueSource);
		groupBox1.Controls.Add(lbSourceValue);
		groupBox1.Controls.Add(cbSaleRepRangeType);
		groupBox1.Controls.Add(txtSaleReportValueBase);
		groupBox1.Controls.Add(lbSaleRepRangeType);
		groupBox1.Controls.Add(lbSaleRepValueSource);
		groupBox1.Location = new System.Drawing.Point(6, -2);
		groupBox1.Name = "groupBox1";
		groupBox1.Size = new System.Drawing.Size(629, 59);
		groupBox1.TabIndex = 16;
		groupBox1.TabStop = false;
		// 
		// BillingCalculationSaleRepRangeForm
		// 
		Appearance.Options.UseFont = true;
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(641, 300);
		Controls.Add(groupBox1);
		Controls.Add(cmdOk);
		Controls.Add(gridSaleRepRange);
		Name = "BillingCalculationSaleRepRangeForm";
		Text = "Definição de intervalo de valores e percentuais";
		((System.ComponentModel.ISupportInitialize)gridSaleRepRange).EndInit();
		((System.ComponentModel.ISupportInitialize)viewSaleRepRange).EndInit();
		((System.ComponentModel.ISupportInitialize)txtSaleReportValueBase.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)cbSaleRepValueSource.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)cbSaleRepRangeType.Properties).EndInit();
		groupBox1.ResumeLayout(false);
		ResumeLayout(false);
	}

	#endregion

	private Obberel.UI.Button cmdOk;
	private Obberel.UI.DataGrid gridSaleRepRange;
	private DevExpress.XtraGrid.Views.Grid.GridView viewSaleRepRange;
	private Obberel.UI.StaticText lbSourceValue;
	private Obberel.UI.EditText txtSaleReportValueBase;
	private Obberel.UI.StaticText lbSaleRepValueSource;
	private Obberel.UI.ComboBox cbSaleRepValueSource;
	private Obberel.UI.StaticText lbSaleRepRangeType;
	private Obberel.UI.ComboBox cbSaleRepRangeType;
	private Obberel.UI.GroupBox groupBox1;
}
