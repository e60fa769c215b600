namespace ContractOne.UI.Provisions
{
    /// <summary>
    /// Summary description for RentDistributionForm.
    /// </summary>
    public partial class RentDistributionForm : Obberel.UI.Form
    {
        private void InitializeComponentPart2()
        {
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnBplName.Properties).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnBplName.Properties).AutoHeight = false;
            this.txtBtnBplName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnBplName.Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnBplName.Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnBplName.Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnBplName.Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnBplName.Size = new System.Drawing.Size(274, 17);
            this.txtBtnBplName.TabIndex = 2;
            // 
            // cboDate
            // 
            this.cboDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.cboDate.DataSourceInformation = null;
            this.cboDate.Location = new System.Drawing.Point(515, 016);
            this.cboDate.Name = "cboDate";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)cboDate.Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)cboDate.Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)cboDate.Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)cboDate.Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)cboDate.Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)cboDate.Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)cboDate.Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)cboDate.Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)cboDate.Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)cboDate.Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)cboDate.Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)cboDate.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)cboDate.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)cboDate.Properties).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboDate.ShowTextCombo = Obberel.UI.eShowTextCombo.PcBrowser;
            this.cboDate.Size = new System.Drawing.Size(197, 20);
            this.cboDate.TabIndex = 16;
            this.cboDate.ValueAlign = Obberel.UI.eValueAlign.Right;
            // 
            // txtEndDate
            // 
            this.txtEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.txtEndDate.DataSourceInformation = null;
            this.txtEndDate.EditValue = null;
            this.txtEndDate.Location = new System.Drawing.Point(875, 16);
            this.txtEndDate.Name = "txtEndDate";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtEndDate.Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtEndDate.Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtEndDate.Properties).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtEndDate.Properties).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtEndDate.Properties).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtEndDate.Properties).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtEndDate.Properties).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtEndDate.Properties).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)txtEndDate.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)txtEndDate.Properties.CalendarTimeProperties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)txtEndDate.Properties).Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)txtEndDate.Properties).Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)txtEndDate.Properties).Mask.ShowPlaceHolders = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)txtEndDate.Properties).Mask.UseMaskAsDisplayFormat = true;
            this.txtEndDate.Size = new System.Drawing.Size(124, 20);
            this.txtEndDate.TabIndex = 18;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblEndDate.LinkedTo = this.txtEndDate;
            this.lblEndDate.Location = new System.Drawing.Point(845, 16);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(030, 20);
            this.lblEndDate.TabIndex = 176;
            this.lblEndDate.Text = "até";
            // 
            // txtStartDate
            // 
            this.txtStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.txtStartDate.DataSourceInformation = null;
            this.txtStartDate.EditValue = null;
            this.txtStartDate.Location = new System.Drawing.Point(715, 16);
            this.txtStartDate.Name = "txtStartDate";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtStartDate.Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtStartDate.Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtStartDate.Properties).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtStartDate.Properties).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtStartDate.Properties).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtStartDate.Properties).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtStartDate.Properties).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtStartDate.Properties).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)txtStartDate.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)txtStartDate.Properties.CalendarTimeProperties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)txtStartDate.Properties).Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)txtStartDate.Properties).Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)txtStartDate.Properties).Mask.ShowPlaceHolders = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)txtStartDate.Properties).Mask.UseMaskAsDisplayFormat = true;
            this.txtStartDate.Size = new System.Drawing.Size(124, 20);
            this.txtStartDate.TabIndex = 17;
            // 
            // staticText8
            // 
            this.staticText8.ForeColor = System.Drawing.Color.DimGray;
            this.staticText8.LinkedTo = this.txtPaymentMethodCode;
            this.staticText8.Location = new System.Drawing.Point(009, 090);
            this.staticText8.Name = "staticText8";
            this.staticText8.Size = new System.Drawing.Size(131, 17);
            this.staticText8.TabIndex = 173;
            this.staticText8.Text = "Forma de pag";
            // 
            // txtPaymentMethodCode
            // 
            this.txtPaymentMethodCode.DataSourceInformation = null;
            this.txtPaymentMethodCode.DataType = Obberel.UI.BoDataType.Text;
            this.txtPaymentMethodCode.Location = new System.Drawing.Point(140, 090);
            this.txtPaymentMethodCode.Name = "txtPaymentMethodCode";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).AllowMouseWheel = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtPaymentMethodCode.Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPaymentMethodCode.Properties.Mask.EditMask = "f0";
            this.txtPaymentMethodCode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPaymentMethodCode.Size = new System.Drawing.Size(78, 17);
            this.txtPaymentMethodCode.TabIndex = 8;
            // 
            // txtBtnPaymentMethod
            // 
            this.txtBtnPaymentMethod.DataSourceInformation = null;
            this.txtBtnPaymentMethod.Location = new System.Drawing.Point(219, 090);
            this.txtBtnPaymentMethod.Name = "txtBtnPaymentMethod";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).AutoHeight = false;
            this.txtBtnPaymentMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnPaymentMethod.Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnPaymentMethod.Size = new System.Drawing.Size(274, 17);
            this.txtBtnPaymentMethod.TabIndex = 9;
            // 
            // lnkContract
            // 
            this.lnkContract.LinkedTo = this.txtContractId;
            this.lnkContract.Location = new System.Drawing.Point(119, 127);
            this.lnkContract.Name = "lnkContract";
            this.lnkContract.Size = new System.Drawing.Size(020, 14);
            this.lnkContract.TabIndex = 157;
            this.lnkContract.Text = "linkedButton2";
            // 
            // txtContractId
            // 
            this.txtContractId.DataSourceInformation = null;
            this.txtContractId.DataType = Obberel.UI.BoDataType.Text;
            this.txtContractId.Location = new System.Drawing.Point(140, 126);
            this.txtContractId.Name = "txtContractId";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).AllowMouseWheel = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtContractId.Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.Mask.EditMask = "f0";
            this.txtContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtContractId.Size = new System.Drawing.Size(78, 17);
            this.txtContractId.TabIndex = 1;
            // 
            // staticText15
            // 
            this.staticText15.ForeColor = System.Drawing.Color.DimGray;
            this.staticText15.LinkedTo = this.txtContractId;
            this.staticText15.Location = new System.Drawing.Point(009, 126);
            this.staticText15.Name = "staticText15";
            this.staticText15.Size = new System.Drawing.Size(131, 17);
            this.staticText15.TabIndex = 156;
            this.staticText15.Text = "Contrato";
            // 
            // txtBtnContract
            // 
            this.txtBtnContract.DataSourceInformation = null;
            this.txtBtnContract.Location = new System.Drawing.Point(219, 126);
            this.txtBtnContract.Name = "txtBtnContract";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).AutoHeight = false;
            this.txtBtnContract.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnContract.Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnContract.Size = new System.Drawing.Size(274, 17);
            this.txtBtnContract.TabIndex = 15;
            // 
            // linkedButton1
            // 
            this.linkedButton1.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_BusinessPartner;
            this.linkedButton1.LinkedTo = null;
            this.linkedButton1.Location = new System.Drawing.Point(119, 073);
            this.linkedButton1.Name = "linkedButton1";
            this.linkedButton1.Size = new System.Drawing.Size(020, 14);
            this.linkedButton1.TabIndex = 153;
            this.linkedButton1.Text = "linkedButton1";
            // 
            // lnkCardCode
            // 
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_BusinessPartner;
            this.lnkCardCode.LinkedTo = null;
            this.lnkCardCode.Location = new System.Drawing.Point(119, 037);
            this.lnkCardCode.Name = "lnkCardCode";
            this.lnkCardCode.Size = new System.Drawing.Size(020, 14);
            this.lnkCardCode.TabIndex = 147;
            this.lnkCardCode.Text = "linkedButton1";
            // 
            // staticText7
            // 
            this.staticText7.LinkedTo = this.txtProjectId;
            this.staticText7.Location = new System.Drawing.Point(009, 054);
            this.staticText7.Name = "staticText7";
            this.staticText7.Size = new System.Drawing.Size(131, 17);
            this.staticText7.TabIndex = 38;
            this.staticText7.Text = "Projeto";
            // 
            // txtProjectId
            // 
            this.txtProjectId.DataSourceInformation = null;
            this.txtProjectId.Location = new System.Drawing.Point(140, 054);
            this.txtProjectId.Name = "txtProjectId";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtProjectId.Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtProjectId.Size = new System.Drawing.Size(78, 17);
            this.txtProjectId.TabIndex = 5;
            // 
            // txtBtnProjectId
            // 
            this.txtBtnProjectId.DataSourceInformation = null;
            this.txtBtnProjectId.Location = new System.Drawing.Point(219, 054);
            this.txtBtnProjectId.Name = "txtBtnProjectId";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).AutoHeight = false;
            this.txtBtnProjectId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnProjectId.Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnProjectId.Size = new System.Drawing.Size(274, 17);
            this.txtBtnProjectId.TabIndex = 6;
            // 
            // staticText6
            // 
            this.staticText6.LinkedTo = this.txtRepresentativeCode;
            this.staticText6.Location = new System.Drawing.Point(009, 072);
            this.staticText6.Name = "staticText6";
            this.staticText6.Size = new System.Drawing.Size(131, 17);
            this.staticText6.TabIndex = 35;
            this.staticText6.Text = "Representante";
            // 
            // txtRepresentativeCode
            // 
            this.txtRepresentativeCode.DataSourceInformation = null;
            this.txtRepresentativeCode.Location = new System.Drawing.Point(140, 072);
            this.txtRepresentativeCode.Name = "txtRepresentativeCode";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeCode.Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRepresentativeCode.Size = new System.Drawing.Size(78, 17);
            this.txtRepresentativeCode.TabIndex = 7;
            // 
            // txtRepresentativeName
            // 
            this.txtRepresentativeName.DataSourceInformation = null;
            this.txtRepresentativeName.Location = new System.Drawing.Point(219, 072);
            this.txtRepresentativeName.Name = "txtRepresentativeName";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).AutoHeight = false;
            this.txtRepresentativeName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtRepresentativeName.Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRepresentativeName.Size = new System.Drawing.Size(274, 17);
            this.txtRepresentativeName.TabIndex = 6;
            // 
            // staticText5
            // 
            this.staticText5.LinkedTo = this.txtCardCode;
            this.staticText5.Location = new System.Drawing.Point(009, 036);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(131, 17);
            this.staticText5.TabIndex = 32;
            this.staticText5.Text = "Parceiro";
            // 
            // txtCardCode
            // 
            this.txtCardCode.DataSourceInformation = null;
            this.txtCardCode.Location = new System.Drawing.Point(140, 036);
            this.txtCardCode.Name = "txtCardCode";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtCardCode.Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Size = new System.Drawing.Size(78, 17);
            this.txtCardCode.TabIndex = 3;
            // 
            // txtBtnCardCode
            // 
            this.txtBtnCardCode.DataSourceInformation = null;
            this.txtBtnCardCode.Location = new System.Drawing.Point(219, 036);
            this.txtBtnCardCode.Name = "txtBtnCardCode";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnCardCode.Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnCardCode.Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnCardCode.Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnCardCode.Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnCardCode.Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnCardCode.Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnCardCode.Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnCardCode.Properties).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnCardCode.Properties).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnCardCode.Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnCardCode.Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnCardCode.Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnCardCode.Properties).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)txtBtnCardCode.Properties).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        }
    }
}
