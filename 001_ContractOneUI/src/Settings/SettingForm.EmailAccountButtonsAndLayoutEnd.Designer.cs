using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ContractOne.UI.ExtentionsUI;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace ContractOne.UI.Settings;

public partial class SettingForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
{
    #region InitializeComponent
    private void InitializeComponentPart7()
    {
            this.editTextPassword.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextPassword.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextPassword.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextPassword.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextPassword.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextPassword.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextPassword.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextPassword.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextPassword.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextPassword.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextPassword.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextPassword.Properties.AutoHeight = false;
            this.editTextPassword.Properties.DisplayFormat.FormatString = "f0";
            this.editTextPassword.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextPassword.Properties.EditFormat.FormatString = "f0";
            this.editTextPassword.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextPassword.Properties.PasswordChar = '*';
            this.editTextPassword.Size = new System.Drawing.Size(359, 17);
            this.editTextPassword.TabIndex = 5;
            // 
            // editTextEmailCopy
            // 
            this.editTextEmailCopy.DataSourceInformation = null;
            this.editTextEmailCopy.Location = new System.Drawing.Point(107, 93);
            this.editTextEmailCopy.Name = "editTextEmailCopy";
            this.editTextEmailCopy.Properties.AllowMouseWheel = false;
            this.editTextEmailCopy.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextEmailCopy.Properties.Appearance.Options.UseFont = true;
            this.editTextEmailCopy.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextEmailCopy.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextEmailCopy.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextEmailCopy.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextEmailCopy.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextEmailCopy.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextEmailCopy.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextEmailCopy.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextEmailCopy.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextEmailCopy.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextEmailCopy.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextEmailCopy.Properties.AutoHeight = false;
            this.editTextEmailCopy.Properties.DisplayFormat.FormatString = "f0";
            this.editTextEmailCopy.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextEmailCopy.Properties.EditFormat.FormatString = "f0";
            this.editTextEmailCopy.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextEmailCopy.Size = new System.Drawing.Size(359, 17);
            this.editTextEmailCopy.TabIndex = 6;
            // 
            // checkBoxUserDefaultCredentials
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.checkBoxUserDefaultCredentials, DevExpress.Utils.DefaultBoolean.Default);
            this.checkBoxUserDefaultCredentials.AutoSize = true;
            this.checkBoxUserDefaultCredentials.DataSourceInformation = null;
            this.checkBoxUserDefaultCredentials.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.checkBoxUserDefaultCredentials.Location = new System.Drawing.Point(10, 115);
            this.checkBoxUserDefaultCredentials.Name = "checkBoxUserDefaultCredentials";
            this.checkBoxUserDefaultCredentials.Size = new System.Drawing.Size(118, 17);
            this.checkBoxUserDefaultCredentials.TabIndex = 7;
            this.checkBoxUserDefaultCredentials.Text = "Credenciais Padrão";
            this.checkBoxUserDefaultCredentials.UseVisualStyleBackColor = true;
            // 
            // staticTextEmail
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticTextEmail, DevExpress.Utils.DefaultBoolean.Default);
            this.staticTextEmail.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticTextEmail.LinkedTo = this.editTextEmail;
            this.staticTextEmail.Location = new System.Drawing.Point(10, 57);
            this.staticTextEmail.Name = "staticTextEmail";
            this.staticTextEmail.Size = new System.Drawing.Size(97, 17);
            this.staticTextEmail.TabIndex = 4;
            this.staticTextEmail.Text = "E-mail:";
            // 
            // staticTextEmailCopy
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticTextEmailCopy, DevExpress.Utils.DefaultBoolean.Default);
            this.staticTextEmailCopy.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticTextEmailCopy.LinkedTo = this.editTextEmailCopy;
            this.staticTextEmailCopy.Location = new System.Drawing.Point(10, 93);
            this.staticTextEmailCopy.Name = "staticTextEmailCopy";
            this.staticTextEmailCopy.Size = new System.Drawing.Size(97, 17);
            this.staticTextEmailCopy.TabIndex = 8;
            this.staticTextEmailCopy.Text = "E-mail Secundário:";
            // 
            // staticTextSenha
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticTextSenha, DevExpress.Utils.DefaultBoolean.Default);
            this.staticTextSenha.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticTextSenha.LinkedTo = this.editTextPassword;
            this.staticTextSenha.Location = new System.Drawing.Point(10, 75);
            this.staticTextSenha.Name = "staticTextSenha";
            this.staticTextSenha.Size = new System.Drawing.Size(97, 17);
            this.staticTextSenha.TabIndex = 5;
            this.staticTextSenha.Text = "Senha:";
            // 
            // staticTextPort
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticTextPort, DevExpress.Utils.DefaultBoolean.Default);
            this.staticTextPort.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticTextPort.LinkedTo = this.editTextPort;
            this.staticTextPort.Location = new System.Drawing.Point(346, 39);
            this.staticTextPort.Name = "staticTextPort";
            this.staticTextPort.Size = new System.Drawing.Size(43, 17);
            this.staticTextPort.TabIndex = 7;
            this.staticTextPort.Text = "Porta:";
            // 
            // checkBoxSSL
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.checkBoxSSL, DevExpress.Utils.DefaultBoolean.Default);
            this.checkBoxSSL.AutoSize = true;
            this.checkBoxSSL.DataSourceInformation = null;
            this.checkBoxSSL.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.checkBoxSSL.Location = new System.Drawing.Point(132, 115);
            this.checkBoxSSL.Name = "checkBoxSSL";
            this.checkBoxSSL.Size = new System.Drawing.Size(43, 17);
            this.checkBoxSSL.TabIndex = 8;
            this.checkBoxSSL.Text = "SSL";
            this.checkBoxSSL.UseVisualStyleBackColor = true;
            // 
            // btnDocNumber
            //
            this.btnDocNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnDocNumber.Location = new System.Drawing.Point(692, 509);
            this.btnDocNumber.Name = "btnDocNumber";
            this.btnDocNumber.Size = new System.Drawing.Size(128, 23);
            this.btnDocNumber.TabIndex = 2;
            this.btnDocNumber.Text = "Numeração de Doc.";
            this.btnDocNumber.Click += new System.EventHandler(this.btnDocNumber_Click);
            //
            // btnAlternativeNumber
            //
            this.btnAlternativeNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnAlternativeNumber.Location = new System.Drawing.Point(499, 509);
            this.btnAlternativeNumber.Name = "btnAlternativeNumber";
            this.btnAlternativeNumber.Size = new System.Drawing.Size(187, 23);
            this.btnAlternativeNumber.TabIndex = 3;
            this.btnAlternativeNumber.Text = "Criar Nº alternativo automático";
            this.btnAlternativeNumber.ToolTip = "Criar Nº alternativo automático";
            this.btnAlternativeNumber.Click += new System.EventHandler(this.btnAlternativeNumber_Click);
            //
            // btnCreateUserTables
            //
            this.btnCreateUserTables.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCreateUserTables.Location = new System.Drawing.Point(306, 509);
            this.btnCreateUserTables.Name = "btnCreateUserTables";
            this.btnCreateUserTables.Size = new System.Drawing.Size(187, 23);
            this.btnCreateUserTables.TabIndex = 4;
            this.btnCreateUserTables.Text = "Criar tabelas de Usuário no SAP";
            this.btnCreateUserTables.ToolTip = "Criar tabelas de Usuário no SAP";
            this.btnCreateUserTables.Click += new System.EventHandler(this.btnCreateUserTables_Click);
            // 
            // btnExportImport
            // 
            this.btnExportImport.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnExportImport.Location = new System.Drawing.Point(174, 509);
            this.btnExportImport.Name = "btnExportImport";
            this.btnExportImport.Size = new System.Drawing.Size(126, 23);
            this.btnExportImport.TabIndex = 1;
            this.btnExportImport.Text = "Exportar/Importar";
            this.btnExportImport.ToolTip = "Exporte e importe parâmetros do ContractPlus entre bases diferentes.";
            this.btnExportImport.Click += new System.EventHandler(this.btnExportImport_Click);
            // 
            // SettingForm
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(836, 541);
            this.MinimumSize = new System.Drawing.Size(852, 580);
            this.Controls.Add(this.btnExportImport);
            this.Controls.Add(this.btnCreateUserTables);
            this.Controls.Add(this.btnAlternativeNumber);
            this.Controls.Add(this.btnDocNumber);
            this.Controls.Add(this.tabSetting);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "SettingForm";
            this.Text = "Parâmetros Gerais";
            ((System.ComponentModel.ISupportInitialize)(this.tabSetting)).EndInit();
            this.tabSetting.ResumeLayout(false);
            this.pageGeneral.ResumeLayout(false);
            this.pageGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRevenueTypeDefaultCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRevenueTypeDefaultDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDaysBeforeDueToBill.Properties)).EndInit();
            this.groupBoxAutomaticBilling.ResumeLayout(false);
            this.groupBoxAutomaticBilling.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboProductSaleReportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportServerAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValueToConsiderLowOfDecimalQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValueToConsiderLowOfDecimalBalance.Properties)).EndInit();
            this.pageCustomer.ResumeLayout(false);
            this.pageCustomer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUsageCustomer.Properties)).EndInit();
            this.pageProvider.ResumeLayout(false);
            this.pageProvider.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtWhsCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWhsName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaxGuaranteeCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaxGuaranteeName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxFreightItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUsageFreight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFreightId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFreightName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUsageSupplier.Properties)).EndInit();
            this.tabPageMeasurement.ResumeLayout(false);
            this.groupBoxMeasurementProvider.ResumeLayout(false);
            this.groupBoxMeasurementProvider.PerformLayout();
            this.groupBoxMeasurementGereral.ResumeLayout(false);
            this.groupBoxMeasurementGereral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportTitle.Properties)).EndInit();
            this.pageCompany.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdComp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewComp)).EndInit();
            this.xtraTabPagePatrimonyStock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdStockPatrimony)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewStockPatrimony)).EndInit();
            this.xtraTabPage1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceLayerPayloadPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceLayerServer.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editTextHookId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextHookName.Properties)).EndInit();
            this.groupBoxContractWsParams.ResumeLayout(false);
            this.groupBoxContractWsParams.PerformLayout();
            this.groupBoxEmailConf.ResumeLayout(false);
            this.groupBoxEmailConf.PerformLayout();
            this.groupBoxOAuthEmail.ResumeLayout(false);
            this.groupBoxOAuthEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboEmailAuthType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboEmailOAuthProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextOAuthClientId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextOAuthClientSecret.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextOAuthTenantId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextDomain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextSmtp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextEmailCopy.Properties)).EndInit();
            this.ResumeLayout(false);

    }

    #endregion
}
