namespace ContractOne.UI.Measurements
{
    partial class MeasurementLineExpressionForm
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
            this.gridExpressionField = new Obberel.UI.DataGrid();
            this.viewExpressionField = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOk = new Obberel.UI.Button();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.richEditExpresion = new DevExpress.XtraRichEdit.RichEditControl();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.tabPageExpressions = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageMsrOwner = new DevExpress.XtraTab.XtraTabPage();
            this.lnkMeasurement = new Obberel.UI.LinkedButton();
            this.staticText4 = new Obberel.UI.StaticText();
            this.txtMsrId = new Obberel.UI.EditText();
            this.txtDocTotalToOwner = new Obberel.UI.EditText();
            this.staticText3 = new Obberel.UI.StaticText();
            this.txtNegotiatedValue = new Obberel.UI.EditText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.txtBaseValue = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.txtMsrDesc = new Obberel.UI.EditText();
            this.staticText5 = new Obberel.UI.StaticText();
            this.cbNegotiationType = new Obberel.UI.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridExpressionField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewExpressionField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageExpressions.SuspendLayout();
            this.tabPageMsrOwner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMsrId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocTotalToOwner.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNegotiatedValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMsrDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNegotiationType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridExpressionField
            // 
            this.gridExpressionField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridExpressionField.DontSavePosition = false;
            this.gridExpressionField.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridExpressionField.Location = new System.Drawing.Point(0, 0);
            this.gridExpressionField.MainView = this.viewExpressionField;
            this.gridExpressionField.Name = "gridExpressionField";
            this.gridExpressionField.Size = new System.Drawing.Size(577, 125);
            this.gridExpressionField.TabIndex = 0;
            this.gridExpressionField.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewExpressionField});
            // 
            // viewExpressionField
            // 
            this.viewExpressionField.GridControl = this.gridExpressionField;
            this.viewExpressionField.Name = "viewExpressionField";
            this.viewExpressionField.OptionsDetail.AllowExpandEmptyDetails = true;
            this.viewExpressionField.OptionsDetail.ShowDetailTabs = false;
            this.viewExpressionField.OptionsDetail.SmartDetailExpand = false;
            this.viewExpressionField.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(4, 278);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 3;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // spliContainer1
            // 
            this.spliContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(0, 0);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.richEditExpresion);
            this.spliContainer1.Panel1.Text = "Panel1";
            this.spliContainer1.Panel2.Controls.Add(this.gridExpressionField);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(581, 241);
            this.spliContainer1.SplitterPosition = 106;
            this.spliContainer1.TabIndex = 4;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // richEditExpresion
            // 
            this.richEditExpresion.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Draft;
            this.richEditExpresion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditExpresion.Location = new System.Drawing.Point(0, 0);
            this.richEditExpresion.Margin = new System.Windows.Forms.Padding(2);
            this.richEditExpresion.Name = "richEditExpresion";
            this.richEditExpresion.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.richEditExpresion.Size = new System.Drawing.Size(577, 106);
            this.richEditExpresion.TabIndex = 10;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Location = new System.Drawing.Point(4, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageExpressions;
            this.tabControl1.Size = new System.Drawing.Size(588, 268);
            this.tabControl1.TabIndex = 5;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageExpressions,
            this.tabPageMsrOwner});
            // 
            // tabPageExpressions
            // 
            this.tabPageExpressions.Controls.Add(this.spliContainer1);
            this.tabPageExpressions.Name = "tabPageExpressions";
            this.tabPageExpressions.Size = new System.Drawing.Size(581, 241);
            this.tabPageExpressions.Text = "Expressões";
            // 
            // tabPageMsrOwner
            // 
            this.tabPageMsrOwner.Controls.Add(this.cbNegotiationType);
            this.tabPageMsrOwner.Controls.Add(this.staticText5);
            this.tabPageMsrOwner.Controls.Add(this.lnkMeasurement);
            this.tabPageMsrOwner.Controls.Add(this.staticText4);
            this.tabPageMsrOwner.Controls.Add(this.txtDocTotalToOwner);
            this.tabPageMsrOwner.Controls.Add(this.staticText3);
            this.tabPageMsrOwner.Controls.Add(this.txtNegotiatedValue);
            this.tabPageMsrOwner.Controls.Add(this.staticText2);
            this.tabPageMsrOwner.Controls.Add(this.txtBaseValue);
            this.tabPageMsrOwner.Controls.Add(this.staticText1);
            this.tabPageMsrOwner.Controls.Add(this.txtMsrDesc);
            this.tabPageMsrOwner.Controls.Add(this.txtMsrId);
            this.tabPageMsrOwner.Name = "tabPageMsrOwner";
            this.tabPageMsrOwner.Size = new System.Drawing.Size(581, 241);
            this.tabPageMsrOwner.Text = "Medição para prop. vinculada";
            // 
            // lnkMeasurement
            // 
            this.lnkMeasurement.LinkedTo = null;
            this.lnkMeasurement.Location = new System.Drawing.Point(111, 12);
            this.lnkMeasurement.Name = "lnkMeasurement";
            this.lnkMeasurement.Size = new System.Drawing.Size(16, 14);
            this.lnkMeasurement.TabIndex = 24;
            this.lnkMeasurement.Text = "lnkContract";
            // 
            // staticText4
            // 
            this.staticText4.LinkedTo = this.txtMsrId;
            this.staticText4.Location = new System.Drawing.Point(8, 11);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(125, 17);
            this.staticText4.TabIndex = 9;
            this.staticText4.Text = "Medição para Prop.";
            // 
            // txtMsrId
            // 
            this.txtMsrId.DataSourceInformation = null;
            this.txtMsrId.Enabled = false;
            this.txtMsrId.Location = new System.Drawing.Point(133, 11);
            this.txtMsrId.Name = "txtMsrId";
            this.txtMsrId.Properties.AllowMouseWheel = false;
            this.txtMsrId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtMsrId.Properties.Appearance.Options.UseFont = true;
            this.txtMsrId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtMsrId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtMsrId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtMsrId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtMsrId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtMsrId.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtMsrId.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtMsrId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtMsrId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtMsrId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtMsrId.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtMsrId.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtMsrId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtMsrId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtMsrId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtMsrId.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtMsrId.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtMsrId.Properties.AutoHeight = false;
            this.txtMsrId.Properties.DisplayFormat.FormatString = "f0";
            this.txtMsrId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtMsrId.Properties.EditFormat.FormatString = "f0";
            this.txtMsrId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtMsrId.Size = new System.Drawing.Size(100, 17);
            this.txtMsrId.TabIndex = 1;
            // 
            // txtDocTotalToOwner
            // 
            this.txtDocTotalToOwner.DataSourceInformation = null;
            this.txtDocTotalToOwner.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.txtDocTotalToOwner.Enabled = false;
            this.txtDocTotalToOwner.Location = new System.Drawing.Point(133, 83);
            this.txtDocTotalToOwner.Name = "txtDocTotalToOwner";
            this.txtDocTotalToOwner.Properties.AllowMouseWheel = false;
            this.txtDocTotalToOwner.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDocTotalToOwner.Properties.Appearance.Options.UseFont = true;
            this.txtDocTotalToOwner.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDocTotalToOwner.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDocTotalToOwner.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDocTotalToOwner.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDocTotalToOwner.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDocTotalToOwner.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDocTotalToOwner.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDocTotalToOwner.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtDocTotalToOwner.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDocTotalToOwner.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDocTotalToOwner.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtDocTotalToOwner.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDocTotalToOwner.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDocTotalToOwner.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDocTotalToOwner.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDocTotalToOwner.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtDocTotalToOwner.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDocTotalToOwner.Properties.AutoHeight = false;
            this.txtDocTotalToOwner.Properties.DisplayFormat.FormatString = "n2";
            this.txtDocTotalToOwner.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDocTotalToOwner.Properties.EditFormat.FormatString = "n2";
            this.txtDocTotalToOwner.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDocTotalToOwner.Properties.Mask.EditMask = "n2";
            this.txtDocTotalToOwner.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDocTotalToOwner.Size = new System.Drawing.Size(100, 17);
            this.txtDocTotalToOwner.TabIndex = 8;
            // 
            // staticText3
            // 
            this.staticText3.LinkedTo = this.txtDocTotalToOwner;
            this.staticText3.Location = new System.Drawing.Point(8, 83);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(125, 17);
            this.staticText3.TabIndex = 7;
            this.staticText3.Text = "Total p/ Prop.";
            // 
            // txtNegotiatedValue
            // 
            this.txtNegotiatedValue.DataSourceInformation = null;
            this.txtNegotiatedValue.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.txtNegotiatedValue.Enabled = false;
            this.txtNegotiatedValue.Location = new System.Drawing.Point(133, 65);
            this.txtNegotiatedValue.Name = "txtNegotiatedValue";
            this.txtNegotiatedValue.Properties.AllowMouseWheel = false;
            this.txtNegotiatedValue.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtNegotiatedValue.Properties.Appearance.Options.UseFont = true;
            this.txtNegotiatedValue.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNegotiatedValue.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtNegotiatedValue.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNegotiatedValue.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtNegotiatedValue.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtNegotiatedValue.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtNegotiatedValue.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtNegotiatedValue.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtNegotiatedValue.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNegotiatedValue.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtNegotiatedValue.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtNegotiatedValue.Properties.AutoHeight = false;
            this.txtNegotiatedValue.Properties.DisplayFormat.FormatString = "n2";
            this.txtNegotiatedValue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNegotiatedValue.Properties.EditFormat.FormatString = "n2";
            this.txtNegotiatedValue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNegotiatedValue.Properties.Mask.EditMask = "n2";
            this.txtNegotiatedValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtNegotiatedValue.Size = new System.Drawing.Size(100, 17);
            this.txtNegotiatedValue.TabIndex = 6;
            // 
            // staticText2
            // 
            this.staticText2.LinkedTo = this.txtNegotiatedValue;
            this.staticText2.Location = new System.Drawing.Point(8, 65);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(125, 17);
            this.staticText2.TabIndex = 5;
            this.staticText2.Text = "Valor Negociado";
            // 
            // txtBaseValue
            // 
            this.txtBaseValue.DataSourceInformation = null;
            this.txtBaseValue.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.txtBaseValue.Enabled = false;
            this.txtBaseValue.Location = new System.Drawing.Point(133, 47);
            this.txtBaseValue.Name = "txtBaseValue";
            this.txtBaseValue.Properties.AllowMouseWheel = false;
            this.txtBaseValue.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBaseValue.Properties.Appearance.Options.UseFont = true;
            this.txtBaseValue.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBaseValue.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtBaseValue.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBaseValue.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBaseValue.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBaseValue.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBaseValue.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtBaseValue.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBaseValue.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBaseValue.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBaseValue.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBaseValue.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtBaseValue.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBaseValue.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBaseValue.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBaseValue.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBaseValue.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtBaseValue.Properties.AutoHeight = false;
            this.txtBaseValue.Properties.DisplayFormat.FormatString = "n2";
            this.txtBaseValue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBaseValue.Properties.EditFormat.FormatString = "n2";
            this.txtBaseValue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBaseValue.Properties.Mask.EditMask = "n2";
            this.txtBaseValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtBaseValue.Size = new System.Drawing.Size(100, 17);
            this.txtBaseValue.TabIndex = 4;
            // 
            // staticText1
            // 
            this.staticText1.LinkedTo = this.txtBaseValue;
            this.staticText1.Location = new System.Drawing.Point(8, 47);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(125, 17);
            this.staticText1.TabIndex = 3;
            this.staticText1.Text = "Valor Base";
            // 
            // txtMsrDesc
            // 
            this.txtMsrDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMsrDesc.DataSourceInformation = null;
            this.txtMsrDesc.Enabled = false;
            this.txtMsrDesc.Location = new System.Drawing.Point(235, 11);
            this.txtMsrDesc.Name = "txtMsrDesc";
            this.txtMsrDesc.Properties.AllowMouseWheel = false;
            this.txtMsrDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtMsrDesc.Properties.Appearance.Options.UseFont = true;
            this.txtMsrDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.txtMsrDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtMsrDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtMsrDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtMsrDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtMsrDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtMsrDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtMsrDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtMsrDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtMsrDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtMsrDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtMsrDesc.Properties.AutoHeight = false;
            this.txtMsrDesc.Properties.DisplayFormat.FormatString = "f0";
            this.txtMsrDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtMsrDesc.Properties.EditFormat.FormatString = "f0";
            this.txtMsrDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtMsrDesc.Size = new System.Drawing.Size(333, 17);
            this.txtMsrDesc.TabIndex = 2;
            // 
            // staticText5
            // 
            this.staticText5.LinkedTo = this.cbNegotiationType;
            this.staticText5.Location = new System.Drawing.Point(8, 29);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(125, 17);
            this.staticText5.TabIndex = 25;
            this.staticText5.Text = "Tipo de Negociação";
            // 
            // cbNegotiationType
            // 
            this.cbNegotiationType.DataSourceInformation = null;
            this.cbNegotiationType.Enabled = false;
            this.cbNegotiationType.Location = new System.Drawing.Point(133, 29);
            this.cbNegotiationType.Name = "cbNegotiationType";
            this.cbNegotiationType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cbNegotiationType.Properties.Appearance.Options.UseFont = true;
            this.cbNegotiationType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbNegotiationType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbNegotiationType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbNegotiationType.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cbNegotiationType.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cbNegotiationType.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cbNegotiationType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbNegotiationType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbNegotiationType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cbNegotiationType.Properties.AutoHeight = false;
            this.cbNegotiationType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbNegotiationType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbNegotiationType.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.cbNegotiationType.Size = new System.Drawing.Size(435, 17);
            this.cbNegotiationType.TabIndex = 26;
            this.cbNegotiationType.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // MeasurementLineExpressionForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 313);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdOk);
            this.Name = "MeasurementLineExpressionForm";
            this.Text = "Expressão";
            ((System.ComponentModel.ISupportInitialize)(this.gridExpressionField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewExpressionField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageExpressions.ResumeLayout(false);
            this.tabPageMsrOwner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtMsrId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocTotalToOwner.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNegotiatedValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMsrDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNegotiationType.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private Obberel.UI.Button cmdOk;
        private Obberel.UI.DataGrid gridExpressionField;
        private DevExpress.XtraGrid.Views.Grid.GridView viewExpressionField;
        private Obberel.UI.SpliContainer spliContainer1;
        private DevExpress.XtraRichEdit.RichEditControl richEditExpresion;
        private Obberel.UI.TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageExpressions;
        private DevExpress.XtraTab.XtraTabPage tabPageMsrOwner;
        private Obberel.UI.EditText txtMsrId;
        private Obberel.UI.EditText txtBaseValue;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.EditText txtMsrDesc;
        private Obberel.UI.EditText txtDocTotalToOwner;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.EditText txtNegotiatedValue;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.LinkedButton lnkMeasurement;
        private Obberel.UI.ComboBox cbNegotiationType;
        private Obberel.UI.StaticText staticText5;
    }
}
