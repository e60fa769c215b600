namespace ContractOne.UI.Budget
{
    partial class BudgetForm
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
            this.txtDescription = new Obberel.UI.EditText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.staticText3 = new Obberel.UI.StaticText();
            this.txtMask = new Obberel.UI.EditText();
            this.staticText4 = new Obberel.UI.StaticText();
            this.txtListPriceNum = new Obberel.UI.EditText();
            this.txtListPriceName = new Obberel.UI.EditTextButton();
            this.staticText5 = new Obberel.UI.StaticText();
            this.cboDate = new Obberel.UI.EditDateTime();
            this.staticText6 = new Obberel.UI.StaticText();
            this.cboStatus = new Obberel.UI.ComboBox();
            this.staticText7 = new Obberel.UI.StaticText();
            this.txtBdi = new Obberel.UI.EditText();
            this.staticText8 = new Obberel.UI.StaticText();
            this.txtIndex = new Obberel.UI.EditText();
            this.staticText9 = new Obberel.UI.StaticText();
            this.txtRate = new Obberel.UI.EditText();
            this.cmdCancel = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            this.staticText10 = new Obberel.UI.StaticText();
            this.txtSocialLaws = new Obberel.UI.EditText();
            this.staticText11 = new Obberel.UI.StaticText();
            this.txtPatternId = new Obberel.UI.EditText();
            this.txtPatternName = new Obberel.UI.EditTextButton();
            this.staticText12 = new Obberel.UI.StaticText();
            this.txtCompanyId = new Obberel.UI.EditText();
            this.txtCompanyName = new Obberel.UI.EditTextButton();
            this.staticText13 = new Obberel.UI.StaticText();
            this.txtPrjCode = new Obberel.UI.EditText();
            this.blockLinkedButn = new Obberel.UI.LinkedButton();
            this.txtPrjName = new Obberel.UI.EditTextButton();
            this.patternLinkedButton = new Obberel.UI.LinkedButton();
            this.staticText14 = new Obberel.UI.StaticText();
            this.txtVersion = new Obberel.UI.EditText();
            this.chkLSTask = new Obberel.UI.CheckBox();
            this.chkBdiTask = new Obberel.UI.CheckBox();
            this.cmdConfigColor = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMask.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtListPriceNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtListPriceName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBdi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSocialLaws.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatternId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatternName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVersion.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtDescription
            // 
            this.txtDescription.DataSourceInformation = null;
            this.txtDescription.Location = new System.Drawing.Point(120, 42);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDescription.Properties.Appearance.Options.UseFont = true;
            this.txtDescription.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDescription.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDescription.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtDescription.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDescription.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDescription.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtDescription.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDescription.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDescription.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtDescription.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDescription.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDescription.Properties.AutoHeight = false;
            this.txtDescription.Properties.DisplayFormat.FormatString = "f0";
            this.txtDescription.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDescription.Properties.EditFormat.FormatString = "f0";
            this.txtDescription.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDescription.Size = new System.Drawing.Size(351, 17);
            this.txtDescription.TabIndex = 3;
            // 
            // staticText2
            // 
            this.staticText2.LinkedTo = this.txtDescription;
            this.staticText2.Location = new System.Drawing.Point(11, 42);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(109, 17);
            this.staticText2.TabIndex = 4;
            this.staticText2.Text = "Descrição";
            // 
            // staticText3
            // 
            this.staticText3.LinkedTo = this.txtMask;
            this.staticText3.Location = new System.Drawing.Point(12, 60);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(108, 17);
            this.staticText3.TabIndex = 5;
            this.staticText3.Text = "Mascára";
            // 
            // txtMask
            // 
            this.txtMask.DataSourceInformation = null;
            this.txtMask.Location = new System.Drawing.Point(120, 60);
            this.txtMask.Name = "txtMask";
            this.txtMask.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtMask.Properties.Appearance.Options.UseFont = true;
            this.txtMask.Properties.Appearance.Options.UseTextOptions = true;
            this.txtMask.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtMask.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtMask.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtMask.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtMask.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtMask.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtMask.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtMask.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtMask.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtMask.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtMask.Properties.AutoHeight = false;
            this.txtMask.Properties.DisplayFormat.FormatString = "f0";
            this.txtMask.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtMask.Properties.EditFormat.FormatString = "f0";
            this.txtMask.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtMask.Size = new System.Drawing.Size(351, 17);
            this.txtMask.TabIndex = 6;
            // 
            // staticText4
            // 
            this.staticText4.LinkedTo = this.txtListPriceNum;
            this.staticText4.Location = new System.Drawing.Point(12, 78);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(108, 17);
            this.staticText4.TabIndex = 7;
            this.staticText4.Text = "Lista de Preços";
            // 
            // txtListPriceNum
            // 
            this.txtListPriceNum.DataSourceInformation = null;
            this.txtListPriceNum.Location = new System.Drawing.Point(120, 78);
            this.txtListPriceNum.Name = "txtListPriceNum";
            this.txtListPriceNum.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtListPriceNum.Properties.Appearance.Options.UseFont = true;
            this.txtListPriceNum.Properties.Appearance.Options.UseTextOptions = true;
            this.txtListPriceNum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtListPriceNum.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtListPriceNum.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtListPriceNum.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtListPriceNum.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtListPriceNum.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtListPriceNum.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtListPriceNum.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtListPriceNum.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtListPriceNum.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtListPriceNum.Properties.AutoHeight = false;
            this.txtListPriceNum.Properties.DisplayFormat.FormatString = "f0";
            this.txtListPriceNum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtListPriceNum.Properties.EditFormat.FormatString = "f0";
            this.txtListPriceNum.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtListPriceNum.Size = new System.Drawing.Size(70, 17);
            this.txtListPriceNum.TabIndex = 8;
            // 
            // txtListPriceName
            // 
            this.txtListPriceName.DataSourceInformation = null;
            this.txtListPriceName.Location = new System.Drawing.Point(191, 78);
            this.txtListPriceName.Name = "txtListPriceName";
            this.txtListPriceName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtListPriceName.Properties.Appearance.Options.UseFont = true;
            this.txtListPriceName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtListPriceName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtListPriceName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtListPriceName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtListPriceName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtListPriceName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtListPriceName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtListPriceName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtListPriceName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtListPriceName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtListPriceName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtListPriceName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtListPriceName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtListPriceName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtListPriceName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtListPriceName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtListPriceName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtListPriceName.Properties.AutoHeight = false;
            this.txtListPriceName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtListPriceName.Properties.DisplayFormat.FormatString = "f0";
            this.txtListPriceName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtListPriceName.Properties.EditFormat.FormatString = "f0";
            this.txtListPriceName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtListPriceName.Size = new System.Drawing.Size(280, 17);
            this.txtListPriceName.TabIndex = 9;
            // 
            // staticText5
            // 
            this.staticText5.LinkedTo = this.cboDate;
            this.staticText5.Location = new System.Drawing.Point(526, 41);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(82, 20);
            this.staticText5.TabIndex = 10;
            this.staticText5.Text = "Data";
            // 
            // cboDate
            // 
            this.cboDate.DataSourceInformation = null;
            this.cboDate.EditValue = null;
            this.cboDate.Location = new System.Drawing.Point(608, 41);
            this.cboDate.Name = "cboDate";
            this.cboDate.Properties.Appearance.Options.UseTextOptions = true;
            this.cboDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.cboDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.cboDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.cboDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.cboDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.cboDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.cboDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.cboDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.cboDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.cboDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.cboDate.Properties.Mask.ShowPlaceHolders = false;
            this.cboDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.cboDate.Size = new System.Drawing.Size(97, 20);
            this.cboDate.TabIndex = 11;
            // 
            // staticText6
            // 
            this.staticText6.LinkedTo = this.cboStatus;
            this.staticText6.Location = new System.Drawing.Point(526, 22);
            this.staticText6.Name = "staticText6";
            this.staticText6.Size = new System.Drawing.Size(82, 17);
            this.staticText6.TabIndex = 12;
            this.staticText6.Text = "Status";
            // 
            // cboStatus
            // 
            this.cboStatus.DataSourceInformation = null;
            this.cboStatus.Location = new System.Drawing.Point(608, 22);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboStatus.Properties.Appearance.Options.UseFont = true;
            this.cboStatus.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cboStatus.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboStatus.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.cboStatus.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboStatus.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cboStatus.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboStatus.Properties.AutoHeight = false;
            this.cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.cboStatus.Size = new System.Drawing.Size(97, 17);
            this.cboStatus.TabIndex = 13;
            this.cboStatus.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText7
            // 
            this.staticText7.LinkedTo = this.txtBdi;
            this.staticText7.Location = new System.Drawing.Point(12, 132);
            this.staticText7.Name = "staticText7";
            this.staticText7.Size = new System.Drawing.Size(108, 17);
            this.staticText7.TabIndex = 14;
            this.staticText7.Text = "% BDI";
            // 
            // txtBdi
            // 
            this.txtBdi.DataSourceInformation = null;
            this.txtBdi.Location = new System.Drawing.Point(120, 132);
            this.txtBdi.Name = "txtBdi";
            this.txtBdi.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBdi.Properties.Appearance.Options.UseFont = true;
            this.txtBdi.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBdi.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBdi.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtBdi.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBdi.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBdi.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtBdi.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBdi.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBdi.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtBdi.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBdi.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBdi.Properties.AutoHeight = false;
            this.txtBdi.Properties.DisplayFormat.FormatString = "f0";
            this.txtBdi.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBdi.Properties.EditFormat.FormatString = "f0";
            this.txtBdi.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBdi.Size = new System.Drawing.Size(100, 17);
            this.txtBdi.TabIndex = 15;
            // 
            // staticText8
            // 
            this.staticText8.LinkedTo = this.txtIndex;
            this.staticText8.Location = new System.Drawing.Point(12, 150);
            this.staticText8.Name = "staticText8";
            this.staticText8.Size = new System.Drawing.Size(108, 17);
            this.staticText8.TabIndex = 16;
            this.staticText8.Text = "% Índice Correção";
            // 
            // txtIndex
            // 
            this.txtIndex.DataSourceInformation = null;
            this.txtIndex.Location = new System.Drawing.Point(120, 150);
            this.txtIndex.Name = "txtIndex";
            this.txtIndex.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtIndex.Properties.Appearance.Options.UseFont = true;
            this.txtIndex.Properties.Appearance.Options.UseTextOptions = true;
            this.txtIndex.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtIndex.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtIndex.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtIndex.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtIndex.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtIndex.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtIndex.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtIndex.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtIndex.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtIndex.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtIndex.Properties.AutoHeight = false;
            this.txtIndex.Properties.DisplayFormat.FormatString = "f0";
            this.txtIndex.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtIndex.Properties.EditFormat.FormatString = "f0";
            this.txtIndex.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtIndex.Size = new System.Drawing.Size(100, 17);
            this.txtIndex.TabIndex = 17;
            // 
            // staticText9
            // 
            this.staticText9.LinkedTo = this.txtRate;
            this.staticText9.Location = new System.Drawing.Point(235, 151);
            this.staticText9.Name = "staticText9";
            this.staticText9.Size = new System.Drawing.Size(136, 17);
            this.staticText9.TabIndex = 18;
            this.staticText9.Text = "% Taxa Adicional";
            // 
            // txtRate
            // 
            this.txtRate.DataSourceInformation = null;
            this.txtRate.Location = new System.Drawing.Point(371, 151);
            this.txtRate.Name = "txtRate";
            this.txtRate.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtRate.Properties.Appearance.Options.UseFont = true;
            this.txtRate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtRate.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtRate.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtRate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtRate.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtRate.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtRate.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtRate.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtRate.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtRate.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtRate.Properties.AutoHeight = false;
            this.txtRate.Properties.DisplayFormat.FormatString = "f0";
            this.txtRate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRate.Properties.EditFormat.FormatString = "f0";
            this.txtRate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRate.Size = new System.Drawing.Size(100, 17);
            this.txtRate.TabIndex = 19;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(93, 180);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 119;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(11, 180);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 120;
            this.cmdOk.Text = "Ok";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // staticText10
            // 
            this.staticText10.LinkedTo = this.txtSocialLaws;
            this.staticText10.Location = new System.Drawing.Point(11, 114);
            this.staticText10.Name = "staticText10";
            this.staticText10.Size = new System.Drawing.Size(109, 17);
            this.staticText10.TabIndex = 121;
            this.staticText10.Text = "% Leis Sociais";
            // 
            // txtSocialLaws
            // 
            this.txtSocialLaws.DataSourceInformation = null;
            this.txtSocialLaws.Location = new System.Drawing.Point(120, 114);
            this.txtSocialLaws.Name = "txtSocialLaws";
            this.txtSocialLaws.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtSocialLaws.Properties.Appearance.Options.UseFont = true;
            this.txtSocialLaws.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSocialLaws.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtSocialLaws.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtSocialLaws.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtSocialLaws.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtSocialLaws.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtSocialLaws.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtSocialLaws.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtSocialLaws.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtSocialLaws.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtSocialLaws.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtSocialLaws.Properties.AutoHeight = false;
            this.txtSocialLaws.Properties.DisplayFormat.FormatString = "f0";
            this.txtSocialLaws.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSocialLaws.Properties.EditFormat.FormatString = "f0";
            this.txtSocialLaws.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSocialLaws.Size = new System.Drawing.Size(100, 17);
            this.txtSocialLaws.TabIndex = 200;
            // 
            // staticText11
            // 
            this.staticText11.LinkedTo = this.txtPatternId;
            this.staticText11.Location = new System.Drawing.Point(12, 96);
            this.staticText11.Name = "staticText11";
            this.staticText11.Size = new System.Drawing.Size(108, 17);
            this.staticText11.TabIndex = 123;
            this.staticText11.Text = "Padrão";
            // 
            // txtPatternId
            // 
            this.txtPatternId.DataSourceInformation = null;
            this.txtPatternId.Location = new System.Drawing.Point(120, 96);
            this.txtPatternId.Name = "txtPatternId";
            this.txtPatternId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPatternId.Properties.Appearance.Options.UseFont = true;
            this.txtPatternId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPatternId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPatternId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtPatternId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPatternId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPatternId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtPatternId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPatternId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPatternId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtPatternId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPatternId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPatternId.Properties.AutoHeight = false;
            this.txtPatternId.Properties.DisplayFormat.FormatString = "f0";
            this.txtPatternId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPatternId.Properties.EditFormat.FormatString = "f0";
            this.txtPatternId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPatternId.Size = new System.Drawing.Size(70, 17);
            this.txtPatternId.TabIndex = 124;
            // 
            // txtPatternName
            // 
            this.txtPatternName.DataSourceInformation = null;
            this.txtPatternName.Location = new System.Drawing.Point(191, 96);
            this.txtPatternName.Name = "txtPatternName";
            this.txtPatternName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPatternName.Properties.Appearance.Options.UseFont = true;
            this.txtPatternName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPatternName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPatternName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtPatternName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPatternName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPatternName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtPatternName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPatternName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtPatternName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPatternName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPatternName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtPatternName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPatternName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtPatternName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPatternName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPatternName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPatternName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPatternName.Properties.AutoHeight = false;
            this.txtPatternName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtPatternName.Properties.DisplayFormat.FormatString = "f0";
            this.txtPatternName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPatternName.Properties.EditFormat.FormatString = "f0";
            this.txtPatternName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPatternName.Size = new System.Drawing.Size(280, 17);
            this.txtPatternName.TabIndex = 125;
            // 
            // staticText12
            // 
            this.staticText12.LinkedTo = this.txtCompanyId;
            this.staticText12.Location = new System.Drawing.Point(12, 6);
            this.staticText12.Name = "staticText12";
            this.staticText12.Size = new System.Drawing.Size(108, 17);
            this.staticText12.TabIndex = 126;
            this.staticText12.Text = "Empresa";
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Location = new System.Drawing.Point(120, 6);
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
            this.txtCompanyId.Size = new System.Drawing.Size(70, 17);
            this.txtCompanyId.TabIndex = 128;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Location = new System.Drawing.Point(191, 6);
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
            this.txtCompanyName.Size = new System.Drawing.Size(280, 17);
            this.txtCompanyName.TabIndex = 127;
            // 
            // staticText13
            // 
            this.staticText13.LinkedTo = this.txtPrjCode;
            this.staticText13.Location = new System.Drawing.Point(12, 24);
            this.staticText13.Name = "staticText13";
            this.staticText13.Size = new System.Drawing.Size(108, 17);
            this.staticText13.TabIndex = 129;
            this.staticText13.Text = "Projeto";
            // 
            // txtPrjCode
            // 
            this.txtPrjCode.DataSourceInformation = null;
            this.txtPrjCode.DataType = Obberel.UI.BoDataType.dt_SHORT_TEXT;
            this.txtPrjCode.Location = new System.Drawing.Point(120, 24);
            this.txtPrjCode.Name = "txtPrjCode";
            this.txtPrjCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPrjCode.Properties.Appearance.Options.UseFont = true;
            this.txtPrjCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPrjCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPrjCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtPrjCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPrjCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPrjCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtPrjCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPrjCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPrjCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtPrjCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPrjCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPrjCode.Properties.AutoHeight = false;
            this.txtPrjCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtPrjCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrjCode.Properties.EditFormat.FormatString = "f0";
            this.txtPrjCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrjCode.Properties.Mask.EditMask = "f0";
            this.txtPrjCode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPrjCode.Size = new System.Drawing.Size(70, 17);
            this.txtPrjCode.TabIndex = 132;
            // 
            // blockLinkedButn
            // 
            this.blockLinkedButn.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_ProjectCodes;
            this.blockLinkedButn.LinkedTo = this.txtPrjCode;
            this.blockLinkedButn.Location = new System.Drawing.Point(94, 22);
            this.blockLinkedButn.Name = "blockLinkedButn";
            this.blockLinkedButn.Size = new System.Drawing.Size(20, 14);
            this.blockLinkedButn.TabIndex = 131;
            this.blockLinkedButn.Text = "linkedButton1";
            // 
            // txtPrjName
            // 
            this.txtPrjName.DataSourceInformation = null;
            this.txtPrjName.Location = new System.Drawing.Point(191, 24);
            this.txtPrjName.Name = "txtPrjName";
            this.txtPrjName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPrjName.Properties.Appearance.Options.UseFont = true;
            this.txtPrjName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPrjName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtPrjName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPrjName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPrjName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtPrjName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtPrjName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPrjName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPrjName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtPrjName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtPrjName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPrjName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPrjName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPrjName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjName.Properties.AutoHeight = false;
            this.txtPrjName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtPrjName.Properties.DisplayFormat.FormatString = "f0";
            this.txtPrjName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrjName.Properties.EditFormat.FormatString = "f0";
            this.txtPrjName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrjName.Size = new System.Drawing.Size(280, 17);
            this.txtPrjName.TabIndex = 133;
            // 
            // patternLinkedButton
            // 
            this.patternLinkedButton.LinkedTo = this.txtPatternId;
            this.patternLinkedButton.Location = new System.Drawing.Point(94, 96);
            this.patternLinkedButton.Name = "patternLinkedButton";
            this.patternLinkedButton.Size = new System.Drawing.Size(20, 14);
            this.patternLinkedButton.TabIndex = 134;
            this.patternLinkedButton.Text = "linkedButton2";
            // 
            // staticText14
            // 
            this.staticText14.LinkedTo = this.txtVersion;
            this.staticText14.Location = new System.Drawing.Point(526, 4);
            this.staticText14.Name = "staticText14";
            this.staticText14.Size = new System.Drawing.Size(82, 17);
            this.staticText14.TabIndex = 201;
            this.staticText14.Text = "Versão";
            // 
            // txtVersion
            // 
            this.txtVersion.DataSourceInformation = null;
            this.txtVersion.Location = new System.Drawing.Point(608, 4);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtVersion.Properties.Appearance.Options.UseFont = true;
            this.txtVersion.Properties.Appearance.Options.UseTextOptions = true;
            this.txtVersion.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtVersion.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtVersion.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtVersion.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtVersion.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtVersion.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtVersion.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtVersion.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtVersion.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtVersion.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtVersion.Properties.AutoHeight = false;
            this.txtVersion.Properties.DisplayFormat.FormatString = "f0";
            this.txtVersion.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtVersion.Properties.EditFormat.FormatString = "f0";
            this.txtVersion.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtVersion.Size = new System.Drawing.Size(97, 17);
            this.txtVersion.TabIndex = 202;
            // 
            // chkLSTask
            // 
            this.chkLSTask.AutoSize = true;
            this.chkLSTask.DataSourceInformation = null;
            this.chkLSTask.Location = new System.Drawing.Point(227, 116);
            this.chkLSTask.Name = "chkLSTask";
            this.chkLSTask.Size = new System.Drawing.Size(138, 17);
            this.chkLSTask.TabIndex = 203;
            this.chkLSTask.Text = "Usar base LS da Tarefa";
            this.chkLSTask.UseVisualStyleBackColor = true;
            this.chkLSTask.CheckedChanged += new System.EventHandler(this.chkLSTask_CheckedChanged);
            // 
            // chkBdiTask
            // 
            this.chkBdiTask.AutoSize = true;
            this.chkBdiTask.DataSourceInformation = null;
            this.chkBdiTask.Location = new System.Drawing.Point(227, 133);
            this.chkBdiTask.Name = "chkBdiTask";
            this.chkBdiTask.Size = new System.Drawing.Size(144, 17);
            this.chkBdiTask.TabIndex = 204;
            this.chkBdiTask.Text = "Usar base BDI da Tarefa";
            this.chkBdiTask.UseVisualStyleBackColor = true;
            this.chkBdiTask.CheckedChanged += new System.EventHandler(this.chkBdiTask_CheckedChanged);
            // 
            // cmdConfigColor
            // 
            this.cmdConfigColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdConfigColor.Location = new System.Drawing.Point(589, 180);
            this.cmdConfigColor.Name = "cmdConfigColor";
            this.cmdConfigColor.Size = new System.Drawing.Size(110, 23);
            this.cmdConfigColor.TabIndex = 205;
            this.cmdConfigColor.Text = "Configurar cores";
            this.cmdConfigColor.Click += new System.EventHandler(this.cmdConfigColor_Click);
            // 
            // BudgetForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(711, 215);
            this.Controls.Add(this.cmdConfigColor);
            this.Controls.Add(this.chkBdiTask);
            this.Controls.Add(this.chkLSTask);
            this.Controls.Add(this.txtVersion);
            this.Controls.Add(this.staticText14);
            this.Controls.Add(this.patternLinkedButton);
            this.Controls.Add(this.txtPrjName);
            this.Controls.Add(this.txtPrjCode);
            this.Controls.Add(this.blockLinkedButn);
            this.Controls.Add(this.staticText13);
            this.Controls.Add(this.txtCompanyId);
            this.Controls.Add(this.txtCompanyName);
            this.Controls.Add(this.staticText12);
            this.Controls.Add(this.txtPatternName);
            this.Controls.Add(this.txtPatternId);
            this.Controls.Add(this.staticText11);
            this.Controls.Add(this.txtSocialLaws);
            this.Controls.Add(this.staticText10);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.txtRate);
            this.Controls.Add(this.staticText9);
            this.Controls.Add(this.txtIndex);
            this.Controls.Add(this.staticText8);
            this.Controls.Add(this.txtBdi);
            this.Controls.Add(this.staticText7);
            this.Controls.Add(this.cboStatus);
            this.Controls.Add(this.staticText6);
            this.Controls.Add(this.cboDate);
            this.Controls.Add(this.staticText5);
            this.Controls.Add(this.txtListPriceName);
            this.Controls.Add(this.txtListPriceNum);
            this.Controls.Add(this.staticText4);
            this.Controls.Add(this.txtMask);
            this.Controls.Add(this.staticText3);
            this.Controls.Add(this.staticText2);
            this.Controls.Add(this.txtDescription);
            this.Name = "BudgetForm";
            this.Text = "Orçamento";
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMask.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtListPriceNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtListPriceName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBdi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSocialLaws.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatternId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatternName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVersion.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Obberel.UI.EditText txtDescription;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.EditText txtMask;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.EditText txtListPriceNum;
        private Obberel.UI.EditTextButton txtListPriceName;
        private Obberel.UI.StaticText staticText5;
        private Obberel.UI.EditDateTime cboDate;
        private Obberel.UI.StaticText staticText6;
        private Obberel.UI.ComboBox cboStatus;
        private Obberel.UI.StaticText staticText7;
        private Obberel.UI.EditText txtBdi;
        private Obberel.UI.StaticText staticText8;
        private Obberel.UI.EditText txtIndex;
        private Obberel.UI.StaticText staticText9;
        private Obberel.UI.EditText txtRate;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.StaticText staticText10;
        private Obberel.UI.EditText txtSocialLaws;
        private Obberel.UI.StaticText staticText11;
        private Obberel.UI.EditText txtPatternId;
        private Obberel.UI.EditTextButton txtPatternName;
        private Obberel.UI.StaticText staticText12;
        private Obberel.UI.EditTextButton txtCompanyName;
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.StaticText staticText13;
        private Obberel.UI.LinkedButton blockLinkedButn;
        private Obberel.UI.EditTextButton txtPrjName;
        private Obberel.UI.EditText txtPrjCode;
        private Obberel.UI.LinkedButton patternLinkedButton;
        private Obberel.UI.StaticText staticText14;
        private Obberel.UI.EditText txtVersion;
        private Obberel.UI.CheckBox chkLSTask;
        private Obberel.UI.CheckBox chkBdiTask;
        private Obberel.UI.Button cmdConfigColor;
    }
}
