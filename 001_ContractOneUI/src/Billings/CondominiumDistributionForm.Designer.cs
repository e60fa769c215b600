namespace ContractOne.UI.Billings
{
    public partial class CondominiumDistributionForm
    {
        private void InitializeComponentPart2()
        {
            ((System.Windows.Forms.Control)(this.dtCalculationDocDate)).Location = new System.Drawing.Point(139, 42);
            ((System.Windows.Forms.Control)(this.dtCalculationDocDate)).Name = "dtCalculationDocDate";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.DateEdit)(this.dtCalculationDocDate)).Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.DateEdit)(this.dtCalculationDocDate)).Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.DateEdit)(this.dtCalculationDocDate)).Properties)).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.DateEdit)(this.dtCalculationDocDate)).Properties)).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.DateEdit)(this.dtCalculationDocDate)).Properties)).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.DateEdit)(this.dtCalculationDocDate)).Properties)).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.DateEdit)(this.dtCalculationDocDate)).Properties)).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.DateEdit)(this.dtCalculationDocDate)).Properties)).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(((DevExpress.XtraEditors.DateEdit)(this.dtCalculationDocDate)).Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(((DevExpress.XtraEditors.DateEdit)(this.dtCalculationDocDate)).Properties.CalendarTimeProperties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(((DevExpress.XtraEditors.DateEdit)(this.dtCalculationDocDate)).Properties)).Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(((DevExpress.XtraEditors.DateEdit)(this.dtCalculationDocDate)).Properties)).Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(((DevExpress.XtraEditors.DateEdit)(this.dtCalculationDocDate)).Properties)).Mask.ShowPlaceHolders = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(((DevExpress.XtraEditors.DateEdit)(this.dtCalculationDocDate)).Properties)).Mask.UseMaskAsDisplayFormat = true;
            ((System.Windows.Forms.Control)(this.dtCalculationDocDate)).Size = new System.Drawing.Size(105, 20);
            ((System.Windows.Forms.Control)(this.dtCalculationDocDate)).TabIndex = 181;
            // 
            // lbCalculationDocDate
            // 
            ((System.Windows.Forms.Control)(this.lbCalculationDocDate)).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            ((System.Windows.Forms.Control)(this.lbCalculationDocDate)).Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbCalculationDocDate.LinkedTo = ((System.Windows.Forms.Control)(this.dtCalculationDocDate));
            ((System.Windows.Forms.Control)(this.lbCalculationDocDate)).Location = new System.Drawing.Point(8, 42);
            ((System.Windows.Forms.Control)(this.lbCalculationDocDate)).Name = "lbCalculationDocDate";
            ((System.Windows.Forms.Control)(this.lbCalculationDocDate)).Size = new System.Drawing.Size(131, 20);
            ((System.Windows.Forms.Control)(this.lbCalculationDocDate)).TabIndex = 182;
            ((System.Windows.Forms.Control)(this.lbCalculationDocDate)).Text = "Data de Lançamento";
            // 
            // staticText4
            // 
            ((System.Windows.Forms.Control)(this.staticText4)).Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.staticText4.LinkedTo = ((System.Windows.Forms.Control)(this.txtBplId));
            ((System.Windows.Forms.Control)(this.staticText4)).Location = new System.Drawing.Point(9, 18);
            ((System.Windows.Forms.Control)(this.staticText4)).Name = "staticText4";
            ((System.Windows.Forms.Control)(this.staticText4)).Size = new System.Drawing.Size(131, 17);
            ((System.Windows.Forms.Control)(this.staticText4)).TabIndex = 180;
            ((System.Windows.Forms.Control)(this.staticText4)).Text = "Filial";
            // 
            // txtBplId
            // 
            this.txtBplId.DataSourceInformation = null;
            ((System.Windows.Forms.Control)(this.txtBplId)).Location = new System.Drawing.Point(140, 18);
            ((System.Windows.Forms.Control)(this.txtBplId)).Name = "txtBplId";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtBplId)).Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)(this.txtBplId)).Size = new System.Drawing.Size(78, 17);
            ((System.Windows.Forms.Control)(this.txtBplId)).TabIndex = 1;
            // 
            // txtBtnBplName
            // 
            this.txtBtnBplName.DataSourceInformation = null;
            ((System.Windows.Forms.Control)(this.txtBtnBplName)).Location = new System.Drawing.Point(219, 18);
            ((System.Windows.Forms.Control)(this.txtBtnBplName)).Name = "txtBtnBplName";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnBplName)).Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)(this.txtBtnBplName)).Size = new System.Drawing.Size(274, 17);
            ((System.Windows.Forms.Control)(this.txtBtnBplName)).TabIndex = 2;
            // 
            // staticText8
            // 
            ((System.Windows.Forms.Control)(this.staticText8)).Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            ((System.Windows.Forms.Control)(this.staticText8)).ForeColor = System.Drawing.Color.DimGray;
            this.staticText8.LinkedTo = ((System.Windows.Forms.Control)(this.txtPaymentMethodCode));
            ((System.Windows.Forms.Control)(this.staticText8)).Location = new System.Drawing.Point(9, 90);
            ((System.Windows.Forms.Control)(this.staticText8)).Name = "staticText8";
            ((System.Windows.Forms.Control)(this.staticText8)).Size = new System.Drawing.Size(131, 17);
            ((System.Windows.Forms.Control)(this.staticText8)).TabIndex = 173;
            ((System.Windows.Forms.Control)(this.staticText8)).Text = "Forma de pag";
            // 
            // txtPaymentMethodCode
            // 
            this.txtPaymentMethodCode.DataSourceInformation = null;
            this.txtPaymentMethodCode.DataType = Obberel.UI.BoDataType.ftAlphaNumeric;
            ((System.Windows.Forms.Control)(this.txtPaymentMethodCode)).Location = new System.Drawing.Point(140, 90);
            ((System.Windows.Forms.Control)(this.txtPaymentMethodCode)).Name = "txtPaymentMethodCode";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).AllowMouseWheel = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties.Mask.EditMask = "f0";
            ((DevExpress.XtraEditors.TextEdit)(this.txtPaymentMethodCode)).Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            ((System.Windows.Forms.Control)(this.txtPaymentMethodCode)).Size = new System.Drawing.Size(78, 17);
            ((System.Windows.Forms.Control)(this.txtPaymentMethodCode)).TabIndex = 8;
            // 
            // txtBtnPaymentMethod
            // 
            this.txtBtnPaymentMethod.DataSourceInformation = null;
            ((System.Windows.Forms.Control)(this.txtBtnPaymentMethod)).Location = new System.Drawing.Point(219, 90);
            ((System.Windows.Forms.Control)(this.txtBtnPaymentMethod)).Name = "txtBtnPaymentMethod";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnPaymentMethod)).Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)(this.txtBtnPaymentMethod)).Size = new System.Drawing.Size(274, 17);
            ((System.Windows.Forms.Control)(this.txtBtnPaymentMethod)).TabIndex = 9;
            // 
            // lnkContract
            // 
            this.lnkContract.LinkedTo = this.txtContractId;
            ((System.Windows.Forms.Control)(this.lnkContract)).Location = new System.Drawing.Point(119, 127);
            ((System.Windows.Forms.Control)(this.lnkContract)).Name = "lnkContract";
            ((System.Windows.Forms.Control)(this.lnkContract)).Size = new System.Drawing.Size(20, 14);
            ((System.Windows.Forms.Control)(this.lnkContract)).TabIndex = 157;
            ((System.Windows.Forms.Control)(this.lnkContract)).Text = "linkedButton2";
            // 
            // txtContractId
            // 
            this.txtContractId.DataSourceInformation = null;
            this.txtContractId.DataType = Obberel.UI.BoDataType.ftAlphaNumeric;
            ((System.Windows.Forms.Control)(this.txtContractId)).Location = new System.Drawing.Point(140, 126);
            ((System.Windows.Forms.Control)(this.txtContractId)).Name = "txtContractId";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).AllowMouseWheel = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties.Mask.EditMask = "f0";
            ((DevExpress.XtraEditors.TextEdit)(this.txtContractId)).Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            ((System.Windows.Forms.Control)(this.txtContractId)).Size = new System.Drawing.Size(78, 17);
            ((System.Windows.Forms.Control)(this.txtContractId)).TabIndex = 1;
            // 
            // staticText15
            // 
            ((System.Windows.Forms.Control)(this.staticText15)).Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            ((System.Windows.Forms.Control)(this.staticText15)).ForeColor = System.Drawing.Color.DimGray;
            this.staticText15.LinkedTo = ((System.Windows.Forms.Control)(this.txtContractId));
            ((System.Windows.Forms.Control)(this.staticText15)).Location = new System.Drawing.Point(9, 126);
            ((System.Windows.Forms.Control)(this.staticText15)).Name = "staticText15";
            ((System.Windows.Forms.Control)(this.staticText15)).Size = new System.Drawing.Size(131, 17);
            ((System.Windows.Forms.Control)(this.staticText15)).TabIndex = 156;
            ((System.Windows.Forms.Control)(this.staticText15)).Text = "Contrato";
            // 
            // txtBtnContract
            // 
            this.txtBtnContract.DataSourceInformation = null;
            ((System.Windows.Forms.Control)(this.txtBtnContract)).Location = new System.Drawing.Point(219, 126);
            ((System.Windows.Forms.Control)(this.txtBtnContract)).Name = "txtBtnContract";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnContract)).Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)(this.txtBtnContract)).Size = new System.Drawing.Size(274, 17);
            ((System.Windows.Forms.Control)(this.txtBtnContract)).TabIndex = 15;
            // 
            // linkedButton1
            // 
            this.linkedButton1.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_BusinessPartner;
            this.linkedButton1.LinkedTo = this.txtRepresentativeCode;
            ((System.Windows.Forms.Control)(this.linkedButton1)).Location = new System.Drawing.Point(119, 73);
            ((System.Windows.Forms.Control)(this.linkedButton1)).Name = "linkedButton1";
            ((System.Windows.Forms.Control)(this.linkedButton1)).Size = new System.Drawing.Size(20, 14);
            ((System.Windows.Forms.Control)(this.linkedButton1)).TabIndex = 153;
            ((System.Windows.Forms.Control)(this.linkedButton1)).Text = "linkedButton1";
            // 
            // lnkCardCode
            // 
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_BusinessPartner;
            this.lnkCardCode.LinkedTo = this.txtCardCode;
            ((System.Windows.Forms.Control)(this.lnkCardCode)).Location = new System.Drawing.Point(119, 37);
            ((System.Windows.Forms.Control)(this.lnkCardCode)).Name = "lnkCardCode";
            ((System.Windows.Forms.Control)(this.lnkCardCode)).Size = new System.Drawing.Size(20, 14);
            ((System.Windows.Forms.Control)(this.lnkCardCode)).TabIndex = 147;
            ((System.Windows.Forms.Control)(this.lnkCardCode)).Text = "linkedButton1";
            // 
            // staticText7
            // 
            ((System.Windows.Forms.Control)(this.staticText7)).Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.staticText7.LinkedTo = ((System.Windows.Forms.Control)(this.txtProjectId));
            ((System.Windows.Forms.Control)(this.staticText7)).Location = new System.Drawing.Point(9, 54);
            ((System.Windows.Forms.Control)(this.staticText7)).Name = "staticText7";
            ((System.Windows.Forms.Control)(this.staticText7)).Size = new System.Drawing.Size(131, 17);
            ((System.Windows.Forms.Control)(this.staticText7)).TabIndex = 38;
            ((System.Windows.Forms.Control)(this.staticText7)).Text = "Projeto";
            // 
            // txtProjectId
            // 
            this.txtProjectId.DataSourceInformation = null;
            ((System.Windows.Forms.Control)(this.txtProjectId)).Location = new System.Drawing.Point(140, 54);
            ((System.Windows.Forms.Control)(this.txtProjectId)).Name = "txtProjectId";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtProjectId)).Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)(this.txtProjectId)).Size = new System.Drawing.Size(78, 17);
            ((System.Windows.Forms.Control)(this.txtProjectId)).TabIndex = 5;
            // 
            // txtBtnProjectId
            // 
            this.txtBtnProjectId.DataSourceInformation = null;
            ((System.Windows.Forms.Control)(this.txtBtnProjectId)).Location = new System.Drawing.Point(219, 54);
            ((System.Windows.Forms.Control)(this.txtBtnProjectId)).Name = "txtBtnProjectId";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnProjectId)).Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)(this.txtBtnProjectId)).Size = new System.Drawing.Size(274, 17);
            ((System.Windows.Forms.Control)(this.txtBtnProjectId)).TabIndex = 6;
            // 
            // staticText6
            // 
            ((System.Windows.Forms.Control)(this.staticText6)).Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.staticText6.LinkedTo = ((System.Windows.Forms.Control)(this.txtRepresentativeCode));
            ((System.Windows.Forms.Control)(this.staticText6)).Location = new System.Drawing.Point(9, 72);
            ((System.Windows.Forms.Control)(this.staticText6)).Name = "staticText6";
            ((System.Windows.Forms.Control)(this.staticText6)).Size = new System.Drawing.Size(131, 17);
            ((System.Windows.Forms.Control)(this.staticText6)).TabIndex = 35;
            ((System.Windows.Forms.Control)(this.staticText6)).Text = "Representante";
            // 
            // txtRepresentativeCode
            // 
            this.txtRepresentativeCode.DataSourceInformation = null;
            ((System.Windows.Forms.Control)(this.txtRepresentativeCode)).Location = new System.Drawing.Point(140, 72);
            ((System.Windows.Forms.Control)(this.txtRepresentativeCode)).Name = "txtRepresentativeCode";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtRepresentativeCode)).Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)(this.txtRepresentativeCode)).Size = new System.Drawing.Size(78, 17);
            ((System.Windows.Forms.Control)(this.txtRepresentativeCode)).TabIndex = 7;
            // 
            // txtRepresentativeName
            // 
            this.txtRepresentativeName.DataSourceInformation = null;
            ((System.Windows.Forms.Control)(this.txtRepresentativeName)).Location = new System.Drawing.Point(219, 72);
            ((System.Windows.Forms.Control)(this.txtRepresentativeName)).Name = "txtRepresentativeName";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtRepresentativeName)).Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)(this.txtRepresentativeName)).Size = new System.Drawing.Size(274, 17);
            ((System.Windows.Forms.Control)(this.txtRepresentativeName)).TabIndex = 6;
            // 
            // staticText5
            // 
            ((System.Windows.Forms.Control)(this.staticText5)).Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.staticText5.LinkedTo = ((System.Windows.Forms.Control)(this.txtCardCode));
            ((System.Windows.Forms.Control)(this.staticText5)).Location = new System.Drawing.Point(9, 36);
            ((System.Windows.Forms.Control)(this.staticText5)).Name = "staticText5";
            ((System.Windows.Forms.Control)(this.staticText5)).Size = new System.Drawing.Size(131, 17);
            ((System.Windows.Forms.Control)(this.staticText5)).TabIndex = 32;
            ((System.Windows.Forms.Control)(this.staticText5)).Text = "Parceiro";
            // 
            // txtCardCode
            // 
            this.txtCardCode.DataSourceInformation = null;
            ((System.Windows.Forms.Control)(this.txtCardCode)).Location = new System.Drawing.Point(140, 36);
            ((System.Windows.Forms.Control)(this.txtCardCode)).Name = "txtCardCode";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.TextEdit)(this.txtCardCode)).Properties)).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)(this.txtCardCode)).Size = new System.Drawing.Size(78, 17);
            ((System.Windows.Forms.Control)(this.txtCardCode)).TabIndex = 3;
            // 
            // txtBtnCardCode
            // 
            this.txtBtnCardCode.DataSourceInformation = null;
            ((System.Windows.Forms.Control)(this.txtBtnCardCode)).Location = new System.Drawing.Point(219, 36);
            ((System.Windows.Forms.Control)(this.txtBtnCardCode)).Name = "txtBtnCardCode";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnCardCode)).Properties)).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnCardCode)).Properties)).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnCardCode)).Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(((DevExpress.XtraEditors.ButtonEdit)(this.txtBtnCardCode)).Properties)).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        }
    }
}
