namespace ContractOne.UI.Billings
{
    public partial class BillingForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        private void InitializeComponentPart2()
        {
            this.editTextCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextCardCode.Properties.AutoHeight = false;
            this.editTextCardCode.Properties.DisplayFormat.FormatString = "f0";
            this.editTextCardCode.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.editTextCardCode.Properties.EditFormat.FormatString = "f0";
            this.editTextCardCode.Properties.EditFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.editTextCardCode.Properties.Mask.EditMask = "f0";
            this.editTextCardCode.Properties.Mask.MaskType = global::DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextCardCode.Size = new System.Drawing.Size(78, 17);
            this.editTextCardCode.TabIndex = 2;
            // 
            // staticText18
            // 
            this.staticText18.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText18.LinkedTo = this.txtRepresentativeCode;
            this.staticText18.Location = new System.Drawing.Point(11, 87);
            this.staticText18.Name = "staticText18";
            this.staticText18.Size = new System.Drawing.Size(123, 17);
            this.staticText18.TabIndex = 151;
            this.staticText18.Text = "Representante";
            // 
            // txtRepresentativeCode
            // 
            this.txtRepresentativeCode.DataSourceInformation = null;
            this.txtRepresentativeCode.Location = new System.Drawing.Point(134, 87);
            this.txtRepresentativeCode.MenuManager = this.barManager1;
            this.txtRepresentativeCode.Name = "txtRepresentativeCode";
            this.txtRepresentativeCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtRepresentativeCode.Properties.Appearance.Options.UseFont = true;
            this.txtRepresentativeCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtRepresentativeCode.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.txtRepresentativeCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRepresentativeCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtRepresentativeCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtRepresentativeCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtRepresentativeCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtRepresentativeCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtRepresentativeCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRepresentativeCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtRepresentativeCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtRepresentativeCode.Properties.AutoHeight = false;
            this.txtRepresentativeCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtRepresentativeCode.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.txtRepresentativeCode.Properties.EditFormat.FormatString = "f0";
            this.txtRepresentativeCode.Properties.EditFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.txtRepresentativeCode.Size = new System.Drawing.Size(78, 17);
            this.txtRepresentativeCode.TabIndex = 149;
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemBillingSimple,
            this.barButtonItemBillingGroup,
            this.barButtonItem1,
            this.barButtonItem2});
            this.barManager1.MaxItemId = 4;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(926, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 557);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(926, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 557);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(926, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 557);
            // 
            // barButtonItemBillingSimple
            // 
            this.barButtonItemBillingSimple.Caption = "Liberar";
            this.barButtonItemBillingSimple.Id = 0;
            this.barButtonItemBillingSimple.Name = "barButtonItemBillingSimple";
            this.barButtonItemBillingSimple.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemBillingSimple_ItemClick);
            // 
            // barButtonItemBillingGroup
            // 
            this.barButtonItemBillingGroup.Caption = "Liberar agrupamento";
            this.barButtonItemBillingGroup.Id = 1;
            this.barButtonItemBillingGroup.Name = "barButtonItemBillingGroup";
            this.barButtonItemBillingGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemBillingGroup_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "de vencimento";
            this.barButtonItem1.Id = 2;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "de faturamento";
            this.barButtonItem2.Id = 3;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // txtRepresentativeName
            // 
            this.txtRepresentativeName.DataSourceInformation = null;
            this.txtRepresentativeName.Location = new System.Drawing.Point(215, 87);
            this.txtRepresentativeName.MenuManager = this.barManager1;
            this.txtRepresentativeName.Name = "txtRepresentativeName";
            this.txtRepresentativeName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtRepresentativeName.Properties.Appearance.Options.UseFont = true;
            this.txtRepresentativeName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtRepresentativeName.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.txtRepresentativeName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRepresentativeName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtRepresentativeName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtRepresentativeName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtRepresentativeName.Properties.AppearanceDisabled.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.txtRepresentativeName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtRepresentativeName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtRepresentativeName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtRepresentativeName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtRepresentativeName.Properties.AppearanceFocused.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.txtRepresentativeName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRepresentativeName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtRepresentativeName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtRepresentativeName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtRepresentativeName.Properties.AppearanceReadOnly.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.txtRepresentativeName.Properties.AutoHeight = false;
            this.txtRepresentativeName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtRepresentativeName.Properties.DisplayFormat.FormatString = "f0";
            this.txtRepresentativeName.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.txtRepresentativeName.Properties.EditFormat.FormatString = "f0";
            this.txtRepresentativeName.Properties.EditFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.txtRepresentativeName.Size = new System.Drawing.Size(464, 17);
            this.txtRepresentativeName.TabIndex = 150;
            // 
            // lnkContract
            // 
            this.lnkContract.LinkedTo = this.editTextContractId;
            this.lnkContract.Location = new System.Drawing.Point(114, 51);
            this.lnkContract.Name = "lnkContract";
            this.lnkContract.Size = new System.Drawing.Size(20, 14);
            this.lnkContract.TabIndex = 147;
            this.lnkContract.Text = "linkedButton2";
            // 
            // editTextContractId
            // 
            this.editTextContractId.DataSourceInformation = null;
            this.editTextContractId.DataType = Obberel.UI.BoDataType.dt_INT;
            this.editTextContractId.Location = new System.Drawing.Point(134, 51);
            this.editTextContractId.Name = "editTextContractId";
            this.editTextContractId.Properties.AllowMouseWheel = false;
            this.editTextContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextContractId.Properties.Appearance.Options.UseFont = true;
            this.editTextContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextContractId.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
            this.editTextContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextContractId.Properties.AutoHeight = false;
            this.editTextContractId.Properties.DisplayFormat.FormatString = "f0";
            this.editTextContractId.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.editTextContractId.Properties.EditFormat.FormatString = "f0";
            this.editTextContractId.Properties.EditFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.editTextContractId.Properties.Mask.EditMask = "f0";
            this.editTextContractId.Properties.Mask.MaskType = global::DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextContractId.Size = new System.Drawing.Size(78, 17);
            this.editTextContractId.TabIndex = 4;
            // 
            // lnkCardCode
            // 
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_BusinessPartner;
            this.lnkCardCode.LinkedTo = this.editTextCardCode;
            this.lnkCardCode.Location = new System.Drawing.Point(114, 33);
            this.lnkCardCode.Name = "lnkCardCode";
            this.lnkCardCode.Size = new System.Drawing.Size(20, 14);
            this.lnkCardCode.TabIndex = 146;
            this.lnkCardCode.Text = "linkedButton1";
            // 
            // staticText16
            // 
            this.staticText16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText16.LinkedTo = this.editTextProjectId;
            this.staticText16.Location = new System.Drawing.Point(11, 69);
            this.staticText16.Name = "staticText16";
            this.staticText16.Size = new System.Drawing.Size(123, 17);
            this.staticText16.TabIndex = 145;
            this.staticText16.Text = "Projeto";
            // 
            // editTextProjectId
            // 
            this.editTextProjectId.DataSourceInformation = null;
            this.editTextProjectId.DataType = Obberel.UI.BoDataType.dt_INT;
            this.editTextProjectId.Location = new System.Drawing.Point(134, 69);
            this.editTextProjectId.Name = "editTextProjectId";
            this.editTextProjectId.Properties.AllowMouseWheel = false;
            this.editTextProjectId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextProjectId.Properties.Appearance.Options.UseFont = true;
            this.editTextProjectId.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextProjectId.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
            this.editTextProjectId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextProjectId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextProjectId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextProjectId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextProjectId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextProjectId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextProjectId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextProjectId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextProjectId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextProjectId.Properties.AutoHeight = false;
            this.editTextProjectId.Properties.DisplayFormat.FormatString = "f0";
            this.editTextProjectId.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.editTextProjectId.Properties.EditFormat.FormatString = "f0";
            this.editTextProjectId.Properties.EditFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.editTextProjectId.Properties.Mask.EditMask = "f0";
            this.editTextProjectId.Properties.Mask.MaskType = global::DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextProjectId.Size = new System.Drawing.Size(78, 17);
            this.editTextProjectId.TabIndex = 143;
            // 
            // editTextButtonProjectName
            // 
            this.editTextButtonProjectName.DataSourceInformation = null;
            this.editTextButtonProjectName.Location = new System.Drawing.Point(215, 69);
            this.editTextButtonProjectName.Name = "editTextButtonProjectName";
            this.editTextButtonProjectName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextButtonProjectName.Properties.Appearance.Options.UseFont = true;
            this.editTextButtonProjectName.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextButtonProjectName.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonProjectName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonProjectName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextButtonProjectName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextButtonProjectName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextButtonProjectName.Properties.AppearanceDisabled.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonProjectName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextButtonProjectName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextButtonProjectName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextButtonProjectName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextButtonProjectName.Properties.AppearanceFocused.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonProjectName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonProjectName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextButtonProjectName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextButtonProjectName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextButtonProjectName.Properties.AppearanceReadOnly.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonProjectName.Properties.AutoHeight = false;
            this.editTextButtonProjectName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editTextButtonProjectName.Properties.DisplayFormat.FormatString = "f0";
            this.editTextButtonProjectName.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonProjectName.Properties.EditFormat.FormatString = "f0";
            this.editTextButtonProjectName.Properties.EditFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonProjectName.Size = new System.Drawing.Size(464, 17);
            this.editTextButtonProjectName.TabIndex = 144;
            // 
            // cboDate
            // 
            this.cboDate.DataSourceInformation = null;
            this.cboDate.Location = new System.Drawing.Point(10, 142);
            this.cboDate.MenuManager = this.barManager1;
            this.cboDate.Name = "cboDate";
            this.cboDate.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboDate.Properties.Appearance.Options.UseFont = true;
            this.cboDate.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboDate.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboDate.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboDate.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboDate.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboDate.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboDate.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboDate.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboDate.Properties.AutoHeight = false;
            this.cboDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboDate.ShowTextCombo = Obberel.UI.eShowTextCombo.tc_AlwaysEditorsEnable;
            this.cboDate.Size = new System.Drawing.Size(121, 17);
            this.cboDate.TabIndex = 142;
            this.cboDate.ValueAlign = Obberel.UI.eValueAlign.va_Left;
            // 
            // staticText15
            // 
            this.staticText15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText15.LinkedTo = this.editTextContractId;
            this.staticText15.Location = new System.Drawing.Point(11, 51);
            this.staticText15.Name = "staticText15";
            this.staticText15.Size = new System.Drawing.Size(123, 17);
            this.staticText15.TabIndex = 141;
            this.staticText15.Text = "Contrato";
            // 
            // editTextButtonContractCardName
            // 
            this.editTextButtonContractCardName.DataSourceInformation = null;
            this.editTextButtonContractCardName.Location = new System.Drawing.Point(215, 51);
            this.editTextButtonContractCardName.Name = "editTextButtonContractCardName";
            this.editTextButtonContractCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextButtonContractCardName.Properties.Appearance.Options.UseFont = true;
            this.editTextButtonContractCardName.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextButtonContractCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AutoHeight = false;
            this.editTextButtonContractCardName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editTextButtonContractCardName.Properties.DisplayFormat.FormatString = "f0";
            this.editTextButtonContractCardName.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonContractCardName.Properties.EditFormat.FormatString = "f0";
            this.editTextButtonContractCardName.Properties.EditFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonContractCardName.Size = new System.Drawing.Size(464, 17);
            this.editTextButtonContractCardName.TabIndex = 5;
            // 
            // cboStatus
            // 
            this.cboStatus.DataSourceInformation = null;
            this.cboStatus.Location = new System.Drawing.Point(509, 141);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboStatus.Properties.Appearance.Options.UseFont = true;
            this.cboStatus.Properties.AutoHeight = false;
            this.cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.tc_AlwaysEditorsEnable;
            this.cboStatus.Size = new System.Drawing.Size(170, 20);
            this.cboStatus.TabIndex = 8;
            this.cboStatus.ValueAlign = Obberel.UI.eValueAlign.va_Left;
            this.cboStatus.Visible = false;
            // 
            // lblClassification
            // 
            this.lblClassification.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClassification.ForeColor = System.Drawing.Color.Black;
            this.lblClassification.LinkedTo = this.cboStatus;
            this.lblClassification.Location = new System.Drawing.Point(453, 141);
            this.lblClassification.Name = "lblClassification";
            this.lblClassification.Size = new System.Drawing.Size(56, 20);
            this.lblClassification.TabIndex = 138;
            this.lblClassification.Text = "Status";
            this.lblClassification.Visible = false;
            // 
            // txtEndDate
            // 
            this.txtEndDate.DataSourceInformation = null;
            this.txtEndDate.EditValue = null;
            this.txtEndDate.Location = new System.Drawing.Point(284, 141);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEndDate.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceDisabled.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceFocused.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtEndDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtEndDate.Properties.Mask.MaskType = global::DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtEndDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtEndDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtEndDate.Size = new System.Drawing.Size(105, 20);
            this.txtEndDate.TabIndex = 7;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEndDate.ForeColor = System.Drawing.Color.Black;
            this.lblEndDate.LinkedTo = this.txtEndDate;
            this.lblEndDate.Location = new System.Drawing.Point(247, 141);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(37, 20);
            this.lblEndDate.TabIndex = 136;
            this.lblEndDate.Text = "até";
            // 
            // txtStartDate
            // 
            this.txtStartDate.DataSourceInformation = null;
            this.txtStartDate.EditValue = null;
            this.txtStartDate.Location = new System.Drawing.Point(133, 141);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtStartDate.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceDisabled.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceFocused.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtStartDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtStartDate.Properties.Mask.MaskType = global::DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtStartDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtStartDate.Size = new System.Drawing.Size(105, 20);
            this.txtStartDate.TabIndex = 6;
            // 
            // staticText32
            // 
            this.staticText32.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText32.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText32.LinkedTo = this.editTextCompanyId;
            this.staticText32.Location = new System.Drawing.Point(11, 15);
            this.staticText32.Name = "staticText32";
            this.staticText32.Size = new System.Drawing.Size(123, 17);
            this.staticText32.TabIndex = 124;
            this.staticText32.Text = "Empresa";
            // 
            // editTextCompanyId
            // 
            this.editTextCompanyId.DataSourceInformation = null;
            this.editTextCompanyId.Location = new System.Drawing.Point(134, 15);
            this.editTextCompanyId.Name = "editTextCompanyId";
            this.editTextCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextCompanyId.Properties.Appearance.Options.UseFont = true;
            this.editTextCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextCompanyId.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.editTextCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextCompanyId.Properties.AutoHeight = false;
            this.editTextCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.editTextCompanyId.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.editTextCompanyId.Properties.EditFormat.FormatString = "f0";
            this.editTextCompanyId.Properties.EditFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.editTextCompanyId.Size = new System.Drawing.Size(78, 17);
            this.editTextCompanyId.TabIndex = 0;
            // 
            // buttonCleanFilters
            // 
            this.buttonCleanFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCleanFilters.Location = new System.Drawing.Point(843, 50);
            this.buttonCleanFilters.Name = "buttonCleanFilters";
            this.buttonCleanFilters.Size = new System.Drawing.Size(75, 23);
            this.buttonCleanFilters.TabIndex = 10;
            this.buttonCleanFilters.Text = "Limpar";
            this.buttonCleanFilters.Click += new System.EventHandler(this.buttonCleanFilters_Click);
            // 
            // buttonList
            // 
            this.buttonList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonList.Location = new System.Drawing.Point(843, 21);
            this.buttonList.Name = "buttonList";
            this.buttonList.Size = new System.Drawing.Size(75, 23);
            this.buttonList.TabIndex = 9;
            this.buttonList.Text = "Listar";
            this.buttonList.Click += new System.EventHandler(this.buttonList_Click);
            // 
            // editTextButtonCompanyContract
            // 
            this.editTextButtonCompanyContract.DataSourceInformation = null;
            this.editTextButtonCompanyContract.Location = new System.Drawing.Point(215, 15);
            this.editTextButtonCompanyContract.Name = "editTextButtonCompanyContract";
            this.editTextButtonCompanyContract.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextButtonCompanyContract.Properties.Appearance.Options.UseFont = true;
            this.editTextButtonCompanyContract.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        }
    }
}
