namespace ContractOne.UI.Settings {
    /// <summary>
    /// Classe de configurações do AddOn.
    /// </summary>
    public partial class SettingForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage {

        #region " InicializeComponent - Center"
	
		/// <summary>
		/// Inicialização da aplicação
		/// </summary>
		private void InitializeComponentPart6()
		{
				
						// 
		// lbServiceLayerPayloadPath
						// 
				lbServiceLayerPayloadPath.Location = new System.Drawing.Point(187,65);
				lbServiceLayerPayloadPath.Name = "lbServiceLayerPayloadPath";
				lbServiceLayerPayloadPath.Size = new System.Drawing.Size(102,17);
				lbServiceLayerPayloadPath.TabIndex = 56;
				lbServiceLayerPayloadPath.Text = "Pasta de Destino";
			// 
		// chkSaveServiceLayerPayload
						// 
			this.defaultToolTipController1.SetAllowHtmlText(chkSaveServiceLayerPayload, DevExpress.Utils.DefaultBoolean.Default);
				chkSaveServiceLayerPayload.AutoSize = true;
				chkSaveServiceLayerPayload.DataSourceInformation = null;
				chkSaveServiceLayerPayload.Font = new System.Drawing.Font("Tahoma",8.25F);
				chkSaveServiceLayerPayload.Location = new System.Drawing.Point(14,65);
				chkSaveServiceLayerPayload.Name = "chkSaveServiceLayerPayload";
				chkSaveServiceLayerPayload.Size = new System.Drawing.Size(168,17);
				chkSaveServiceLayerPayload.TabIndex = 54;
				chkSaveServiceLayerPayload.Text = "Exportar requisição com falha";
				chkSaveServiceLayerPayload.UseVisualStyleBackColor = true;
							// 
		// lbServiceLayerServer
						// 
			this.defaultToolTipController1.SetAllowHtmlText(lbServiceLayerServer, DevExpress.Utils.DefaultBoolean.Default);
				lbServiceLayerServer.Font = new System.Drawing.Font("Tahoma",8.25F);
				lbServiceLayerServer.LinkedTo = txtServiceLayerServer;
				lbServiceLayerServer.Location = new System.Drawing.Point(188,47);
				lbServiceLayerServer.Name = "lbServiceLayerServer";
				lbServiceLayerServer.Size = new System.Drawing.Size(101,17);
				lbServiceLayerServer.TabIndex = 53;
				lbServiceLayerServer.Text = "Service Layer URL";
				// 
		// txtServiceLayerServer
						// 
				txtServiceLayerServer.DataSourceInformation = null;
				txtServiceLayerServer.DecimalPlaces = 6;
				txtServiceLayerServer.Location = new System.Drawing.Point(289,47);
				txtServiceLayerServer.Name = "txtServiceLayerServer";
				txtServiceLayerServer.Properties.AllowMouseWheel = false;
				txtServiceLayerServer.Properties.Appearance.Font = new System.Drawing.Font("Tahoma",7.25F);
				txtServiceLayerServer.Properties.Appearance.Options.UseFont = true;
				txtServiceLayerServer.Properties.Appearance.Options.UseTextOptions = true;
				txtServiceLayerServer.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
				txtServiceLayerServer.Properties.DisplayFormat.FormatString = "n6";
				txtServiceLayerServer.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				txtServiceLayerServer.Properties.EditFormat.FormatString = "n6";
				txtServiceLayerServer.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				txtServiceLayerServer.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217,229,242);
				txtServiceLayerServer.Properties.AppearanceDisabled.Options.UseBackColor = true;
				txtServiceLayerServer.Properties.AppearanceDisabled.Options.UseForeColor = true;
				txtServiceLayerServer.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255,243,156);
				txtServiceLayerServer.Properties.AppearanceFocused.Options.UseBackColor = true;
				txtServiceLayerServer.Properties.AppearanceFocused.Options.UseForeColor = true;
				txtServiceLayerServer.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217,229,242);
				txtServiceLayerServer.Properties.AppearanceReadOnly.Options.UseBackColor = true;
				txtServiceLayerServer.Properties.AppearanceReadOnly.Options.UseForeColor = true;
				txtServiceLayerServer.Properties.AutoHeight = false;
				txtServiceLayerServer.Size = new System.Drawing.Size(322,17);
				txtServiceLayerServer.TabIndex = 52;
							// 
		// chkUseServiceLayer
						// 
			this.defaultToolTipController1.SetAllowHtmlText(chkUseServiceLayer, DevExpress.Utils.DefaultBoolean.Default);
				chkUseServiceLayer.AutoSize = true;
				chkUseServiceLayer.DataSourceInformation = null;
				chkUseServiceLayer.Font = new System.Drawing.Font("Tahoma",8.25F);
				chkUseServiceLayer.Location = new System.Drawing.Point(14,47);
				chkUseServiceLayer.Name = "chkUseServiceLayer";
				chkUseServiceLayer.Size = new System.Drawing.Size(126,17);
				chkUseServiceLayer.TabIndex = 51;
				chkUseServiceLayer.Text = "Utilizar Service Layer";
				chkUseServiceLayer.UseVisualStyleBackColor = true;
                // 
		// groupBox1
						// 
			this.defaultToolTipController1.SetAllowHtmlText(groupBox1, DevExpress.Utils.DefaultBoolean.Default);
				groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left)|System.Windows.Forms.AnchorStyles.Right));
				groupBox1.Controls.Add(editTextHookId);
				groupBox1.Controls.Add(editTextHookName);
				groupBox1.Controls.Add(staticText13);
				groupBox1.Controls.Add(staticText12);
				groupBox1.Location = new System.Drawing.Point(4,500);
				groupBox1.Name = "groupBox1";
				groupBox1.Size = new System.Drawing.Size(700,80);
				groupBox1.TabIndex = 109;
				groupBox1.TabStop = false;
				groupBox1.Text = "WebHook";
				// 
		// editTextHookId
						// 
				editTextHookId.DataSourceInformation = null;
				editTextHookId.Location = new System.Drawing.Point(107,39);
				editTextHookId.Name = "editTextHookId";
				editTextHookId.Properties.AllowMouseWheel = false;
				editTextHookId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma",7.25F);
				editTextHookId.Properties.Appearance.Options.UseFont = true;
				editTextHookId.Properties.Appearance.Options.UseTextOptions = true;
				editTextHookId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
				editTextHookId.Properties.DisplayFormat.FormatString = "f0";
				editTextHookId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				editTextHookId.Properties.EditFormat.FormatString = "f0";
				editTextHookId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				editTextHookId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217,229,242);
				editTextHookId.Properties.AppearanceDisabled.Options.UseBackColor = true;
				editTextHookId.Properties.AppearanceDisabled.Options.UseForeColor = true;
				editTextHookId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255,243,156);
				editTextHookId.Properties.AppearanceFocused.Options.UseBackColor = true;
				editTextHookId.Properties.AppearanceFocused.Options.UseForeColor = true;
				editTextHookId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217,229,242);
				editTextHookId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
				editTextHookId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
				editTextHookId.Properties.AutoHeight = false;
				editTextHookId.Size = new System.Drawing.Size(359,17);
				editTextHookId.TabIndex = 11;
				// 
		// editTextHookName
						// 
				editTextHookName.DataSourceInformation = null;
				editTextHookName.Location = new System.Drawing.Point(107,21);
				editTextHookName.Name = "editTextHookName";
				editTextHookName.Properties.AllowMouseWheel = false;
				editTextHookName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma",7.25F);
				editTextHookName.Properties.Appearance.Options.UseFont = true;
				editTextHookName.Properties.Appearance.Options.UseTextOptions = true;
				editTextHookName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
				editTextHookName.Properties.DisplayFormat.FormatString = "f0";
				editTextHookName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				editTextHookName.Properties.EditFormat.FormatString = "f0";
				editTextHookName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				editTextHookName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217,229,242);
				editTextHookName.Properties.AppearanceDisabled.Options.UseBackColor = true;
				editTextHookName.Properties.AppearanceDisabled.Options.UseForeColor = true;
				editTextHookName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255,243,156);
				editTextHookName.Properties.AppearanceFocused.Options.UseBackColor = true;
				editTextHookName.Properties.AppearanceFocused.Options.UseForeColor = true;
				editTextHookName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217,229,242);
				editTextHookName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
				editTextHookName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
				editTextHookName.Properties.AutoHeight = false;
				editTextHookName.Size = new System.Drawing.Size(359,17);
				editTextHookName.TabIndex = 12;
				// 
		// staticText13
						// 
			this.defaultToolTipController1.SetAllowHtmlText(staticText13, DevExpress.Utils.DefaultBoolean.Default);
				staticText13.Font = new System.Drawing.Font("Tahoma",8.25F);
				staticText13.LinkedTo = editTextHookId;
				staticText13.Location = new System.Drawing.Point(9,39);
				staticText13.Name = "staticText13";
				staticText13.Size = new System.Drawing.Size(98,17);
				staticText13.TabIndex = 12;
				staticText13.Text = "HookId";
				// 
		// staticText12
						// 
			this.defaultToolTipController1.SetAllowHtmlText(staticText12, DevExpress.Utils.DefaultBoolean.Default);
				staticText12.Font = new System.Drawing.Font("Tahoma",8.25F);
				staticText12.LinkedTo = editTextHookName;
				staticText12.Location = new System.Drawing.Point(9,21);
				staticText12.Name = "staticText12";
				staticText12.Size = new System.Drawing.Size(98,17);
				staticText12.TabIndex = 10;
				staticText12.Text = "HookName";
				// 
		// staticTextEmailAuthType
						// 
				staticTextEmailAuthType.LinkedTo = comboEmailAuthType;
				staticTextEmailAuthType.Location = new System.Drawing.Point(346,115);
				staticTextEmailAuthType.Name = "staticTextEmailAuthType";
				staticTextEmailAuthType.Size = new System.Drawing.Size(97,17);
				staticTextEmailAuthType.TabIndex = 30;
				staticTextEmailAuthType.Text = "Autenticação:";
				// 
		// comboEmailAuthType
						// 
				comboEmailAuthType.DataSourceInformation = null;
				comboEmailAuthType.Location = new System.Drawing.Point(443,115);
				comboEmailAuthType.Name = "comboEmailAuthType";
				comboEmailAuthType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma",7.25F);
				comboEmailAuthType.Properties.Appearance.Options.UseFont = true;
				comboEmailAuthType.Properties.AutoHeight = false;
				comboEmailAuthType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]{new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)((DevExpress.XtraEditors.Controls.ButtonPredefines)(-5)))});
				comboEmailAuthType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
				comboEmailAuthType.ShowTextCombo = ((Obberel.UI.eShowTextCombo)(2));
				comboEmailAuthType.Size = new System.Drawing.Size(233,17);
				comboEmailAuthType.TabIndex = 31;
				comboEmailAuthType.ValueAlign = ((Obberel.UI.eValueAlign)(0));
				// 
		// groupBoxOAuthEmail
						// 
				groupBoxOAuthEmail.Controls.Add(staticTextOAuthProvider);
				groupBoxOAuthEmail.Controls.Add(comboEmailOAuthProvider);
				groupBoxOAuthEmail.Controls.Add(staticTextOAuthClientId);
				groupBoxOAuthEmail.Controls.Add(editTextOAuthClientId);
				groupBoxOAuthEmail.Controls.Add(staticTextOAuthClientSecret);
				groupBoxOAuthEmail.Controls.Add(editTextOAuthClientSecret);
				groupBoxOAuthEmail.Controls.Add(staticTextOAuthTenantId);
				groupBoxOAuthEmail.Controls.Add(editTextOAuthTenantId);
				groupBoxOAuthEmail.Controls.Add(btnConnectOAuthAccount);
				groupBoxOAuthEmail.Controls.Add(btnDisconnectOAuthAccount);
				groupBoxOAuthEmail.Controls.Add(staticTextOAuthStatus);
				groupBoxOAuthEmail.Location = new System.Drawing.Point(4,185);
				groupBoxOAuthEmail.Name = "groupBoxOAuthEmail";
				groupBoxOAuthEmail.Size = new System.Drawing.Size(700,152);
				groupBoxOAuthEmail.TabIndex = 16;
				groupBoxOAuthEmail.TabStop = false;
				groupBoxOAuthEmail.Text = "Autenticação OAuth 2.0";
				// 
		// staticTextOAuthProvider
						// 
				staticTextOAuthProvider.LinkedTo = comboEmailOAuthProvider;
				staticTextOAuthProvider.Location = new System.Drawing.Point(10,22);
				staticTextOAuthProvider.Name = "staticTextOAuthProvider";
				staticTextOAuthProvider.Size = new System.Drawing.Size(97,17);
				staticTextOAuthProvider.TabIndex = 0;
				staticTextOAuthProvider.Text = "Provedor:";
				// 
		// comboEmailOAuthProvider
						// 
				comboEmailOAuthProvider.DataSourceInformation = null;
				comboEmailOAuthProvider.Location = new System.Drawing.Point(107,22);
				comboEmailOAuthProvider.Name = "comboEmailOAuthProvider";
				comboEmailOAuthProvider.Properties.Appearance.Font = new System.Drawing.Font("Tahoma",7.25F);
				comboEmailOAuthProvider.Properties.Appearance.Options.UseFont = true;
				comboEmailOAuthProvider.Properties.AutoHeight = false;
				comboEmailOAuthProvider.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]{new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)((DevExpress.XtraEditors.Controls.ButtonPredefines)(-5)))});
				comboEmailOAuthProvider.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
				comboEmailOAuthProvider.ShowTextCombo = ((Obberel.UI.eShowTextCombo)(2));
				comboEmailOAuthProvider.Size = new System.Drawing.Size(233,17);
				comboEmailOAuthProvider.TabIndex = 1;
				comboEmailOAuthProvider.ValueAlign = ((Obberel.UI.eValueAlign)(0));
				// 
		// staticTextOAuthClientId
						// 
				staticTextOAuthClientId.LinkedTo = editTextOAuthClientId;
				staticTextOAuthClientId.Location = new System.Drawing.Point(10,40);
				staticTextOAuthClientId.Name = "staticTextOAuthClientId";
				staticTextOAuthClientId.Size = new System.Drawing.Size(97,17);
				staticTextOAuthClientId.TabIndex = 2;
				staticTextOAuthClientId.Text = "Client ID:";
				// 
		// editTextOAuthClientId
						// 
				editTextOAuthClientId.DataSourceInformation = null;
				editTextOAuthClientId.Location = new System.Drawing.Point(107,40);
				editTextOAuthClientId.Name = "editTextOAuthClientId";
				editTextOAuthClientId.Properties.AllowMouseWheel = false;
				editTextOAuthClientId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma",7.25F);
				editTextOAuthClientId.Properties.Appearance.Options.UseFont = true;
				editTextOAuthClientId.Properties.AutoHeight = false;
				editTextOAuthClientId.Size = new System.Drawing.Size(569,17);
				editTextOAuthClientId.TabIndex = 3;
				// 
		// staticTextOAuthClientSecret
						// 
				staticTextOAuthClientSecret.LinkedTo = editTextOAuthClientSecret;
				staticTextOAuthClientSecret.Location = new System.Drawing.Point(10,58);
				staticTextOAuthClientSecret.Name = "staticTextOAuthClientSecret";
				staticTextOAuthClientSecret.Size = new System.Drawing.Size(97,17);
				staticTextOAuthClientSecret.TabIndex = 4;
				staticTextOAuthClientSecret.Text = "Client Secret:";
				// 
		// editTextOAuthClientSecret
						// 
				editTextOAuthClientSecret.DataSourceInformation = null;
				editTextOAuthClientSecret.Location = new System.Drawing.Point(107,58);
				editTextOAuthClientSecret.Name = "editTextOAuthClientSecret";
				editTextOAuthClientSecret.Properties.AllowMouseWheel = false;
				editTextOAuthClientSecret.Properties.Appearance.Font = new System.Drawing.Font("Tahoma",7.25F);
				editTextOAuthClientSecret.Properties.Appearance.Options.UseFont = true;
				editTextOAuthClientSecret.Properties.AutoHeight = false;
				editTextOAuthClientSecret.Properties.PasswordChar = '*';
				editTextOAuthClientSecret.Size = new System.Drawing.Size(569,17);
				editTextOAuthClientSecret.TabIndex = 5;
				// 
		// staticTextOAuthTenantId
						// 
				staticTextOAuthTenantId.LinkedTo = editTextOAuthTenantId;
				staticTextOAuthTenantId.Location = new System.Drawing.Point(10,76);
				staticTextOAuthTenantId.Name = "staticTextOAuthTenantId";
				staticTextOAuthTenantId.Size = new System.Drawing.Size(97,17);
				staticTextOAuthTenantId.TabIndex = 6;
				staticTextOAuthTenantId.Text = "Tenant ID:";
				// 
		// editTextOAuthTenantId
						// 
				editTextOAuthTenantId.DataSourceInformation = null;
				editTextOAuthTenantId.Location = new System.Drawing.Point(107,76);
				editTextOAuthTenantId.Name = "editTextOAuthTenantId";
				editTextOAuthTenantId.Properties.AllowMouseWheel = false;
				editTextOAuthTenantId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma",7.25F);
				editTextOAuthTenantId.Properties.Appearance.Options.UseFont = true;
				editTextOAuthTenantId.Properties.AutoHeight = false;
				editTextOAuthTenantId.Size = new System.Drawing.Size(569,17);
				editTextOAuthTenantId.TabIndex = 7;
				// 
		// btnConnectOAuthAccount
						// 
				btnConnectOAuthAccount.Location = new System.Drawing.Point(107,98);
				btnConnectOAuthAccount.Name = "btnConnectOAuthAccount";
				btnConnectOAuthAccount.Size = new System.Drawing.Size(110,23);
				btnConnectOAuthAccount.TabIndex = 8;
				btnConnectOAuthAccount.Text = "Conectar conta";
	
				btnConnectOAuthAccount.Click += new System.EventHandler(btnConnectOAuthAccount_Click);
				// 
		// btnDisconnectOAuthAccount
						// 
				btnDisconnectOAuthAccount.Location = new System.Drawing.Point(223,98);
				btnDisconnectOAuthAccount.Name = "btnDisconnectOAuthAccount";
				btnDisconnectOAuthAccount.Size = new System.Drawing.Size(110,23);
				btnDisconnectOAuthAccount.TabIndex = 9;
				btnDisconnectOAuthAccount.Text = "Desconectar";
	
				btnDisconnectOAuthAccount.Click += new System.EventHandler(btnDisconnectOAuthAccount_Click);
				// 
		// staticTextOAuthStatus
						// 
				staticTextOAuthStatus.Location = new System.Drawing.Point(10,127);
				staticTextOAuthStatus.Name = "staticTextOAuthStatus";
				staticTextOAuthStatus.Size = new System.Drawing.Size(666,17);
				staticTextOAuthStatus.TabIndex = 10;
				staticTextOAuthStatus.Text = "";
				// 
		// groupBoxContractWsParams
						// 
			this.defaultToolTipController1.SetAllowHtmlText(groupBoxContractWsParams, DevExpress.Utils.DefaultBoolean.Default);
				groupBoxContractWsParams.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left)|System.Windows.Forms.AnchorStyles.Right));
				groupBoxContractWsParams.Controls.Add(buttonBranchItemGroup);
				groupBoxContractWsParams.Controls.Add(chkEnableItemGroupInBranch);
				groupBoxContractWsParams.Controls.Add(chkUseDflWhsBranch);
				groupBoxContractWsParams.Controls.Add(chkEnableContract);
				groupBoxContractWsParams.Controls.Add(chkSaveCommentsAsHeader);
				groupBoxContractWsParams.Controls.Add(chkDateDeliveryByLeadTime);
				groupBoxContractWsParams.Location = new System.Drawing.Point(4,337);
				groupBoxContractWsParams.Name = "groupBoxContractWsParams";
				groupBoxContractWsParams.Size = new System.Drawing.Size(700,157);
				groupBoxContractWsParams.TabIndex = 16;
				groupBoxContractWsParams.TabStop = false;
				groupBoxContractWsParams.Text = "Parâmetros";
				// 
		// buttonBranchItemGroup		
						// 		
				buttonBranchItemGroup.Location = new System.Drawing.Point(10,115);		
		buttonBranchItemGroup.Name =  "buttonBranchItemGroup";		
		buttonBranchItemGroup.Size = new System.Drawing.Size(144,23);		
		buttonBranchItemGroup.TabIndex = 108;		
		buttonBranchItemGroup.Text = "Grupos de itens";						
						buttonBranchItemGroup.Click += new System.EventHandler(buttonBranchItemGroup_Click);						
			// 
		// chkEnableItemGroupInBranch
						// 
			this.defaultToolTipController1.SetAllowHtmlText(chkEnableItemGroupInBranch, DevExpress.Utils.DefaultBoolean.Default);
				chkEnableItemGroupInBranch.AutoSize = true;
				chkEnableItemGroupInBranch.DataSourceInformation = null;
				chkEnableItemGroupInBranch.Font = new System.Drawing.Font("Tahoma",8.25F);
				chkEnableItemGroupInBranch.Location = new System.Drawing.Point(10,94);
				chkEnableItemGroupInBranch.Name = "chkEnableItemGroupInBranch";
				chkEnableItemGroupInBranch.Size = new System.Drawing.Size(177,17);
				chkEnableItemGroupInBranch.TabIndex = 107;
				chkEnableItemGroupInBranch.Text = "Habilitar grupo de itens por filial";
				chkEnableItemGroupInBranch.UseVisualStyleBackColor = true;
				// 
		// chkUseDflWhsBranch
						// 
			this.defaultToolTipController1.SetAllowHtmlText(chkUseDflWhsBranch, DevExpress.Utils.DefaultBoolean.Default);
				chkUseDflWhsBranch.AutoSize = true;
				chkUseDflWhsBranch.DataSourceInformation = null;
				chkUseDflWhsBranch.Font = new System.Drawing.Font("Tahoma",8.25F);
				chkUseDflWhsBranch.Location = new System.Drawing.Point(10,76);
				chkUseDflWhsBranch.Name = "chkUseDflWhsBranch";
				chkUseDflWhsBranch.Size = new System.Drawing.Size(165,17);
				chkUseDflWhsBranch.TabIndex = 106;
				chkUseDflWhsBranch.Text = "Usar depósito padrão da filial";
				chkUseDflWhsBranch.UseVisualStyleBackColor = true;
				// 
		// chkEnableContract
						// 
			this.defaultToolTipController1.SetAllowHtmlText(chkEnableContract, DevExpress.Utils.DefaultBoolean.Default);
				chkEnableContract.AutoSize = true;
				chkEnableContract.DataSourceInformation = null;
				chkEnableContract.Font = new System.Drawing.Font("Tahoma",8.25F);
				chkEnableContract.Location = new System.Drawing.Point(10,22);
				chkEnableContract.Name = "chkEnableContract";
				chkEnableContract.Size = new System.Drawing.Size(136,17);
				chkEnableContract.TabIndex = 79;
				chkEnableContract.Text = "Habilitar Contrato Web";
				chkEnableContract.UseVisualStyleBackColor = true;
				// 
		// chkSaveCommentsAsHeader
						// 
			this.defaultToolTipController1.SetAllowHtmlText(chkSaveCommentsAsHeader, DevExpress.Utils.DefaultBoolean.Default);
				chkSaveCommentsAsHeader.AutoSize = true;
				chkSaveCommentsAsHeader.DataSourceInformation = null;
				chkSaveCommentsAsHeader.Font = new System.Drawing.Font("Tahoma",8.25F);
				chkSaveCommentsAsHeader.Location = new System.Drawing.Point(10,58);
				chkSaveCommentsAsHeader.Name = "chkSaveCommentsAsHeader";
				chkSaveCommentsAsHeader.Size = new System.Drawing.Size(345,17);
				chkSaveCommentsAsHeader.TabIndex = 78;
				chkSaveCommentsAsHeader.Text = "Gravar comentários das req. de compra/NF como obs. iniciais (WS)";
	
				chkSaveCommentsAsHeader.UseVisualStyleBackColor = true;
				// 
		// chkDateDeliveryByLeadTime
						// 
			this.defaultToolTipController1.SetAllowHtmlText(chkDateDeliveryByLeadTime, DevExpress.Utils.DefaultBoolean.Default);
				chkDateDeliveryByLeadTime.AutoSize = true;
				chkDateDeliveryByLeadTime.DataSourceInformation = null;
				chkDateDeliveryByLeadTime.Font = new System.Drawing.Font("Tahoma",8.25F);
				chkDateDeliveryByLeadTime.Location = new System.Drawing.Point(10,40);
				chkDateDeliveryByLeadTime.Name = "chkDateDeliveryByLeadTime";
				chkDateDeliveryByLeadTime.Size = new System.Drawing.Size(204,17);
				chkDateDeliveryByLeadTime.TabIndex = 77;
				chkDateDeliveryByLeadTime.Text = "Entrega com base em LeadTime (WS)";
				chkDateDeliveryByLeadTime.UseVisualStyleBackColor = true;
				// 
		// groupBoxEmailConf
						// 
			this.defaultToolTipController1.SetAllowHtmlText(groupBoxEmailConf, DevExpress.Utils.DefaultBoolean.Default);
				groupBoxEmailConf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left)|System.Windows.Forms.AnchorStyles.Right));
				groupBoxEmailConf.Controls.Add(bntSaveEmailConfs);
				groupBoxEmailConf.Controls.Add(buttonMailTest);
				groupBoxEmailConf.Controls.Add(editTextDomain);
				groupBoxEmailConf.Controls.Add(editTextPort);
				groupBoxEmailConf.Controls.Add(editTextSmtp);
				groupBoxEmailConf.Controls.Add(staticTextDomain);
				groupBoxEmailConf.Controls.Add(editTextEmail);
				groupBoxEmailConf.Controls.Add(staticTextSMTP);
				groupBoxEmailConf.Controls.Add(editTextPassword);
				groupBoxEmailConf.Controls.Add(editTextEmailCopy);
				groupBoxEmailConf.Controls.Add(checkBoxUserDefaultCredentials);
				groupBoxEmailConf.Controls.Add(staticTextEmail);
				groupBoxEmailConf.Controls.Add(staticTextEmailCopy);
				groupBoxEmailConf.Controls.Add(staticTextSenha);
				groupBoxEmailConf.Controls.Add(staticTextPort);
				groupBoxEmailConf.Controls.Add(staticTextEmailAuthType);
				groupBoxEmailConf.Controls.Add(comboEmailAuthType);
				groupBoxEmailConf.Controls.Add(checkBoxSSL);
				groupBoxEmailConf.Location = new System.Drawing.Point(4,2);
				groupBoxEmailConf.Name = "groupBoxEmailConf";
				groupBoxEmailConf.Size = new System.Drawing.Size(700,181);
				groupBoxEmailConf.TabIndex = 15;
				groupBoxEmailConf.TabStop = false;
				groupBoxEmailConf.Text = "Configurações de e-mail";
				// 
		// bntSaveEmailConfs
						// 
				bntSaveEmailConfs.Location = new System.Drawing.Point(123,145);
				bntSaveEmailConfs.Name = "bntSaveEmailConfs";
				bntSaveEmailConfs.Size = new System.Drawing.Size(99,23);
				bntSaveEmailConfs.TabIndex = 10;
				bntSaveEmailConfs.Text = "Salvar";

				bntSaveEmailConfs.Click += new System.EventHandler(bntSaveEmailConfs_Click);
				// 
		// buttonMailTest
						// 
				buttonMailTest.Location = new System.Drawing.Point(10,145);
				buttonMailTest.Name = "buttonMailTest";
				buttonMailTest.Size = new System.Drawing.Size(97,23);
				buttonMailTest.TabIndex = 9;
				buttonMailTest.Text = "Teste";

				buttonMailTest.Click += new System.EventHandler(buttonMailTest_Click);
				// 
		// editTextDomain
						// 
				editTextDomain.DataSourceInformation = null;
				editTextDomain.Location = new System.Drawing.Point(107,21);
				editTextDomain.Name = "editTextDomain";
				editTextDomain.Properties.AllowMouseWheel = false;
				editTextDomain.Properties.Appearance.Font = new System.Drawing.Font("Tahoma",7.25F);
				editTextDomain.Properties.Appearance.Options.UseFont = true;
				editTextDomain.Properties.Appearance.Options.UseTextOptions = true;
				editTextDomain.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
				editTextDomain.Properties.DisplayFormat.FormatString = "f0";
				editTextDomain.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				editTextDomain.Properties.EditFormat.FormatString = "f0";
				editTextDomain.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				editTextDomain.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217,229,242);
				editTextDomain.Properties.AppearanceDisabled.Options.UseBackColor = true;
				editTextDomain.Properties.AppearanceDisabled.Options.UseForeColor = true;
				editTextDomain.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255,243,156);
				editTextDomain.Properties.AppearanceFocused.Options.UseBackColor = true;
				editTextDomain.Properties.AppearanceFocused.Options.UseForeColor = true;
				editTextDomain.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217,229,242);
				editTextDomain.Properties.AppearanceReadOnly.Options.UseBackColor = true;
				editTextDomain.Properties.AppearanceReadOnly.Options.UseForeColor = true;
				editTextDomain.Properties.AutoHeight = false;
				editTextDomain.Size = new System.Drawing.Size(359,17);
				editTextDomain.TabIndex = 1;
				// 
		// editTextPort
						// 
				editTextPort.DataSourceInformation = null;
				editTextPort.Location = new System.Drawing.Point(389,39);
				editTextPort.Name = "editTextPort";
				editTextPort.Properties.AllowMouseWheel = false;
				editTextPort.Properties.Appearance.Font = new System.Drawing.Font("Tahoma",7.25F);
				editTextPort.Properties.Appearance.Options.UseFont = true;
				editTextPort.Properties.Appearance.Options.UseTextOptions = true;
				editTextPort.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
				editTextPort.Properties.DisplayFormat.FormatString = "f0";
				editTextPort.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				editTextPort.Properties.EditFormat.FormatString = "f0";
				editTextPort.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				editTextPort.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217,229,242);
				editTextPort.Properties.AppearanceDisabled.Options.UseBackColor = true;
				editTextPort.Properties.AppearanceDisabled.Options.UseForeColor = true;
				editTextPort.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255,243,156);
				editTextPort.Properties.AppearanceFocused.Options.UseBackColor = true;
				editTextPort.Properties.AppearanceFocused.Options.UseForeColor = true;
				editTextPort.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217,229,242);
				editTextPort.Properties.AppearanceReadOnly.Options.UseBackColor = true;
				editTextPort.Properties.AppearanceReadOnly.Options.UseForeColor = true;
				editTextPort.Properties.AutoHeight = false;
				editTextPort.Size = new System.Drawing.Size(77,17);
				editTextPort.TabIndex = 3;
				// 
		// editTextSmtp
						// 
				editTextSmtp.DataSourceInformation = null;
				editTextSmtp.Location = new System.Drawing.Point(107,39);
				editTextSmtp.Name = "editTextSmtp";
				editTextSmtp.Properties.AllowMouseWheel = false;
				editTextSmtp.Properties.Appearance.Font = new System.Drawing.Font("Tahoma",7.25F);
				editTextSmtp.Properties.Appearance.Options.UseFont = true;
				editTextSmtp.Properties.Appearance.Options.UseTextOptions = true;
				editTextSmtp.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
				editTextSmtp.Properties.DisplayFormat.FormatString = "f0";
				editTextSmtp.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				editTextSmtp.Properties.EditFormat.FormatString = "f0";
				editTextSmtp.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				editTextSmtp.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217,229,242);
				editTextSmtp.Properties.AppearanceDisabled.Options.UseBackColor = true;
				editTextSmtp.Properties.AppearanceDisabled.Options.UseForeColor = true;
				editTextSmtp.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255,243,156);
				editTextSmtp.Properties.AppearanceFocused.Options.UseBackColor = true;
				editTextSmtp.Properties.AppearanceFocused.Options.UseForeColor = true;
				editTextSmtp.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217,229,242);
				editTextSmtp.Properties.AppearanceReadOnly.Options.UseBackColor = true;
				editTextSmtp.Properties.AppearanceReadOnly.Options.UseForeColor = true;
				editTextSmtp.Properties.AutoHeight = false;
				editTextSmtp.Size = new System.Drawing.Size(233,17);
				editTextSmtp.TabIndex = 2;
				// 
		// staticTextDomain
						// 
			this.defaultToolTipController1.SetAllowHtmlText(staticTextDomain, DevExpress.Utils.DefaultBoolean.Default);
				staticTextDomain.Font = new System.Drawing.Font("Tahoma",8.25F);
				staticTextDomain.LinkedTo = editTextDomain;
				staticTextDomain.Location = new System.Drawing.Point(10,21);
				staticTextDomain.Name = "staticTextDomain";
				staticTextDomain.Size = new System.Drawing.Size(97,17);
				staticTextDomain.TabIndex = 1;
				staticTextDomain.Text = "Domínio:";
				// 
		// editTextEmail
						// 
				editTextEmail.DataSourceInformation = null;
				editTextEmail.Location = new System.Drawing.Point(107,57);
				editTextEmail.Name = "editTextEmail";
				editTextEmail.Properties.AllowMouseWheel = false;
				editTextEmail.Properties.Appearance.Font = new System.Drawing.Font("Tahoma",7.25F);
				editTextEmail.Properties.Appearance.Options.UseFont = true;
				editTextEmail.Properties.Appearance.Options.UseTextOptions = true;
				editTextEmail.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
				editTextEmail.Properties.DisplayFormat.FormatString = "f0";
				editTextEmail.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				editTextEmail.Properties.EditFormat.FormatString = "f0";
				editTextEmail.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				editTextEmail.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217,229,242);
				editTextEmail.Properties.AppearanceDisabled.Options.UseBackColor = true;
				editTextEmail.Properties.AppearanceDisabled.Options.UseForeColor = true;
				editTextEmail.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255,243,156);
				editTextEmail.Properties.AppearanceFocused.Options.UseBackColor = true;
				editTextEmail.Properties.AppearanceFocused.Options.UseForeColor = true;
				editTextEmail.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217,229,242);
				editTextEmail.Properties.AppearanceReadOnly.Options.UseBackColor = true;
				editTextEmail.Properties.AppearanceReadOnly.Options.UseForeColor = true;
				editTextEmail.Properties.AutoHeight = false;
				editTextEmail.Size = new System.Drawing.Size(359,17);
				editTextEmail.TabIndex = 4;
				// 
		// staticTextSMTP
						// 
			this.defaultToolTipController1.SetAllowHtmlText(staticTextSMTP, DevExpress.Utils.DefaultBoolean.Default);
				staticTextSMTP.Font = new System.Drawing.Font("Tahoma",8.25F);
				staticTextSMTP.LinkedTo = editTextSmtp;
				staticTextSMTP.Location = new System.Drawing.Point(10,39);
				staticTextSMTP.Name = "staticTextSMTP";
				staticTextSMTP.Size = new System.Drawing.Size(97,17);
				staticTextSMTP.TabIndex = 2;
				staticTextSMTP.Text = "Smtp:";
				// 
		// editTextPassword
						// 
				editTextPassword.DataSourceInformation = null;
				editTextPassword.Location = new System.Drawing.Point(107,75);
				editTextPassword.Name = "editTextPassword";
				editTextPassword.Properties.AllowMouseWheel = false;
				editTextPassword.Properties.Appearance.Font = new System.Drawing.Font("Tahoma",7.25F);
				editTextPassword.Properties.Appearance.Options.UseFont = true;
		}
		#endregion
    }
}
