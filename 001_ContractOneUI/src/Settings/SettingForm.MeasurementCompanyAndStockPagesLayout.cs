/*
 * Sets the position, size, captions and look of the settings controls for the measurement,
 * company, stock grid and service layer pages, and hooks up click handlers for some company-page
 * buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ContractOne.Domain.Enums;
using ContractOne.Infra;
using ContractOne.UI.ExtentionsUI;
using Obberel.UI.Controls;
using Obberel.UI.Data;
using Obberel.UI.Data.Controls;
using static System.Net.Mime.MediaTypeNames;

namespace ContractOne.UI.Settings
{
	public partial class SettingForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
	{
		/// <summary>
		/// Both super tooltips are built locally and attached through defaultToolTipController1 to
		/// the two payment-condition checkboxes.
		/// </summary>
		private void InitializeComponentPart5()
		{
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			// txtFreightId
			this.txtFreightId.Properties.Appearance.Options.UseFont = true;
			this.txtFreightId.Properties.Appearance.Options.UseTextOptions = true;
			this.txtFreightId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtFreightId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtFreightId.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.txtFreightId.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.txtFreightId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
			this.txtFreightId.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.txtFreightId.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.txtFreightId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtFreightId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.txtFreightId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.txtFreightId.Properties.AutoHeight = false;
			this.txtFreightId.Properties.DisplayFormat.FormatString = "f0";
			this.txtFreightId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtFreightId.Properties.EditFormat.FormatString = "f0";
			this.txtFreightId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtFreightId.Size = new System.Drawing.Size(64, 17);
			this.txtFreightId.TabIndex = 40;
			// txtFreightName
			this.txtFreightName.DataSourceInformation = null;
			this.txtFreightName.Location = new System.Drawing.Point(189, 382);
			this.txtFreightName.Name = "txtFreightName";
			this.txtFreightName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.txtFreightName.Properties.Appearance.Options.UseFont = true;
			this.txtFreightName.Properties.Appearance.Options.UseTextOptions = true;
			this.txtFreightName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtFreightName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtFreightName.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.txtFreightName.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.txtFreightName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.txtFreightName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtFreightName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
			this.txtFreightName.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.txtFreightName.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.txtFreightName.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.txtFreightName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtFreightName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtFreightName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.txtFreightName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.txtFreightName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
			this.txtFreightName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtFreightName.Properties.AutoHeight = false;
			this.txtFreightName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.txtFreightName.Properties.DisplayFormat.FormatString = "f0";
			this.txtFreightName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtFreightName.Properties.EditFormat.FormatString = "f0";
			this.txtFreightName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtFreightName.Size = new System.Drawing.Size(381, 17);
			this.txtFreightName.TabIndex = 41;
			// comboBoxUsageSupplier
			this.comboBoxUsageSupplier.DataSourceInformation = null;
			this.comboBoxUsageSupplier.Location = new System.Drawing.Point(189, 400);
			this.comboBoxUsageSupplier.Name = "comboBoxUsageSupplier";
			this.comboBoxUsageSupplier.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.comboBoxUsageSupplier.Properties.Appearance.Options.UseFont = true;
			this.comboBoxUsageSupplier.Properties.AutoHeight = false;
			this.comboBoxUsageSupplier.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxUsageSupplier.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxUsageSupplier.ShowTextCombo = Obberel.UI.eShowTextCombo.None;
			this.comboBoxUsageSupplier.Size = new System.Drawing.Size(381, 17);
			this.comboBoxUsageSupplier.TabIndex = 39;
			this.comboBoxUsageSupplier.ValueAlign = Obberel.UI.eValueAlign.Left;
			// staticText2
			defaultToolTipController1.SetAllowHtmlText(this.staticText2, DevExpress.Utils.DefaultBoolean.Default);
			this.staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.staticText2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.staticText2.LinkedTo = this.comboBoxUsageSupplier;
			this.staticText2.Location = new System.Drawing.Point(14, 400);
			this.staticText2.Name = "staticText2";
			this.staticText2.Size = new System.Drawing.Size(175, 17);
			this.staticText2.TabIndex = 38;
			this.staticText2.Text = "Utilização padrão para fornecedor";
			// chkAllowProvisionOfRetentionsUnrelated
			defaultToolTipController1.SetAllowHtmlText(this.chkAllowProvisionOfRetentionsUnrelated, DevExpress.Utils.DefaultBoolean.Default);
			this.chkAllowProvisionOfRetentionsUnrelated.AutoSize = true;
			this.chkAllowProvisionOfRetentionsUnrelated.DataSourceInformation = null;
			this.chkAllowProvisionOfRetentionsUnrelated.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkAllowProvisionOfRetentionsUnrelated.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.chkAllowProvisionOfRetentionsUnrelated.Location = new System.Drawing.Point(14, 167);
			this.chkAllowProvisionOfRetentionsUnrelated.Name = "chkAllowProvisionOfRetentionsUnrelated";
			this.chkAllowProvisionOfRetentionsUnrelated.Size = new System.Drawing.Size(293, 17);
			this.chkAllowProvisionOfRetentionsUnrelated.TabIndex = 36;
			this.chkAllowProvisionOfRetentionsUnrelated.Text = "Permitir provisionar retenções desvinculadas ao sistema";
			this.chkAllowProvisionOfRetentionsUnrelated.UseVisualStyleBackColor = true;
			// tabPageMeasurement
			this.tabPageMeasurement.AutoScroll = true;
			this.tabPageMeasurement.Controls.Add(this.groupBoxMeasurementProvider);
			this.tabPageMeasurement.Controls.Add(this.groupBoxMeasurementGereral);
			this.tabPageMeasurement.Name = "tabPageMeasurement";
			this.tabPageMeasurement.Size = new System.Drawing.Size(724, 473);
			this.tabPageMeasurement.Text = "Medições";
			// groupBoxMeasurementProvider
			defaultToolTipController1.SetAllowHtmlText(this.groupBoxMeasurementProvider, DevExpress.Utils.DefaultBoolean.Default);
			this.groupBoxMeasurementProvider.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxMeasurementProvider.Controls.Add(this.chkAdvancePaymentAndTaxWithheld);
			this.groupBoxMeasurementProvider.Controls.Add(this.chkUseMsrDateAddAsPurchaseOrderDocDate);
			this.groupBoxMeasurementProvider.Controls.Add(this.chkUseProcessMeasurementAdjustment);
			this.groupBoxMeasurementProvider.Controls.Add(this.chkAllowIncludeItemsInMsrListItems);
			this.groupBoxMeasurementProvider.Controls.Add(this.chkEditMeasurementDiscountLine);
			this.groupBoxMeasurementProvider.Controls.Add(this.chkGeneratePurchaseOrder);
			this.groupBoxMeasurementProvider.Controls.Add(this.chkChangeWithholdingTaxesInProvision);
			this.groupBoxMeasurementProvider.Controls.Add(this.chkAllowChangeTaxes);
			this.groupBoxMeasurementProvider.Location = new System.Drawing.Point(3, 195);
			this.groupBoxMeasurementProvider.Name = "groupBoxMeasurementProvider";
			this.groupBoxMeasurementProvider.Size = new System.Drawing.Size(718, 276);
			this.groupBoxMeasurementProvider.TabIndex = 67;
			this.groupBoxMeasurementProvider.TabStop = false;
			this.groupBoxMeasurementProvider.Text = "Fornecedor";
			// chkAdvancePaymentAndTaxWithheld
			defaultToolTipController1.SetAllowHtmlText(this.chkAdvancePaymentAndTaxWithheld, DevExpress.Utils.DefaultBoolean.Default);
			this.chkAdvancePaymentAndTaxWithheld.AutoSize = true;
			this.chkAdvancePaymentAndTaxWithheld.DataSourceInformation = null;
			this.chkAdvancePaymentAndTaxWithheld.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkAdvancePaymentAndTaxWithheld.Location = new System.Drawing.Point(12, 150);
			this.chkAdvancePaymentAndTaxWithheld.Name = "chkAdvancePaymentAndTaxWithheld";
			this.chkAdvancePaymentAndTaxWithheld.Size = new System.Drawing.Size(231, 17);
			this.chkAdvancePaymentAndTaxWithheld.TabIndex = 112;
			this.chkAdvancePaymentAndTaxWithheld.Text = "Contabilizar adiantamento e imposto retido";
			this.chkAdvancePaymentAndTaxWithheld.UseVisualStyleBackColor = true;
			// chkUseMsrDateAddAsPurchaseOrderDocDate
			defaultToolTipController1.SetAllowHtmlText(this.chkUseMsrDateAddAsPurchaseOrderDocDate, DevExpress.Utils.DefaultBoolean.Default);
			this.chkUseMsrDateAddAsPurchaseOrderDocDate.AutoSize = true;
			this.chkUseMsrDateAddAsPurchaseOrderDocDate.DataSourceInformation = null;
			this.chkUseMsrDateAddAsPurchaseOrderDocDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkUseMsrDateAddAsPurchaseOrderDocDate.Location = new System.Drawing.Point(12, 40);
			this.chkUseMsrDateAddAsPurchaseOrderDocDate.Name = "chkUseMsrDateAddAsPurchaseOrderDocDate";
			this.chkUseMsrDateAddAsPurchaseOrderDocDate.Size = new System.Drawing.Size(516, 17);
			this.chkUseMsrDateAddAsPurchaseOrderDocDate.TabIndex = 111;
			this.chkUseMsrDateAddAsPurchaseOrderDocDate.Text = "Utilizar a data de lançamento da medição como data de lançamento e documento do pe" +
    "dido de compra";
			this.chkUseMsrDateAddAsPurchaseOrderDocDate.UseVisualStyleBackColor = true;
			// chkUseProcessMeasurementAdjustment
			defaultToolTipController1.SetAllowHtmlText(this.chkUseProcessMeasurementAdjustment, DevExpress.Utils.DefaultBoolean.Default);
			this.chkUseProcessMeasurementAdjustment.AutoSize = true;
			this.chkUseProcessMeasurementAdjustment.DataSourceInformation = null;
			this.chkUseProcessMeasurementAdjustment.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkUseProcessMeasurementAdjustment.Location = new System.Drawing.Point(12, 130);
			this.chkUseProcessMeasurementAdjustment.Name = "chkUseProcessMeasurementAdjustment";
			this.chkUseProcessMeasurementAdjustment.Size = new System.Drawing.Size(348, 17);
			this.chkUseProcessMeasurementAdjustment.TabIndex = 110;
			this.chkUseProcessMeasurementAdjustment.Text = "Utilizar processo de ajuste de medições (Pedido X Nota de Entrada)";
			this.chkUseProcessMeasurementAdjustment.UseVisualStyleBackColor = true;
			// chkAllowIncludeItemsInMsrListItems
			defaultToolTipController1.SetAllowHtmlText(this.chkAllowIncludeItemsInMsrListItems, DevExpress.Utils.DefaultBoolean.Default);
			this.chkAllowIncludeItemsInMsrListItems.AutoSize = true;
			this.chkAllowIncludeItemsInMsrListItems.DataSourceInformation = null;
			this.chkAllowIncludeItemsInMsrListItems.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkAllowIncludeItemsInMsrListItems.Location = new System.Drawing.Point(12, 112);
			this.chkAllowIncludeItemsInMsrListItems.Name = "chkAllowIncludeItemsInMsrListItems";
			this.chkAllowIncludeItemsInMsrListItems.Size = new System.Drawing.Size(375, 17);
			this.chkAllowIncludeItemsInMsrListItems.TabIndex = 81;
			this.chkAllowIncludeItemsInMsrListItems.Text = "Permitir incluir itens durante medição contratual (Processo Lista de Itens)";
			this.chkAllowIncludeItemsInMsrListItems.UseVisualStyleBackColor = true;
			// chkEditMeasurementDiscountLine
			defaultToolTipController1.SetAllowHtmlText(this.chkEditMeasurementDiscountLine, DevExpress.Utils.DefaultBoolean.Default);
			this.chkEditMeasurementDiscountLine.AutoSize = true;
			this.chkEditMeasurementDiscountLine.DataSourceInformation = null;
			this.chkEditMeasurementDiscountLine.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkEditMeasurementDiscountLine.Location = new System.Drawing.Point(12, 94);
			this.chkEditMeasurementDiscountLine.Name = "chkEditMeasurementDiscountLine";
			this.chkEditMeasurementDiscountLine.Size = new System.Drawing.Size(241, 17);
			this.chkEditMeasurementDiscountLine.TabIndex = 80;
			this.chkEditMeasurementDiscountLine.Text = "Permitir alterar desconto na linha da medição";
			this.chkEditMeasurementDiscountLine.UseVisualStyleBackColor = true;
			// chkGeneratePurchaseOrder
			defaultToolTipController1.SetAllowHtmlText(this.chkGeneratePurchaseOrder, DevExpress.Utils.DefaultBoolean.Default);
			this.chkGeneratePurchaseOrder.AutoSize = true;
			this.chkGeneratePurchaseOrder.DataSourceInformation = null;
			this.chkGeneratePurchaseOrder.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkGeneratePurchaseOrder.Location = new System.Drawing.Point(12, 22);
			this.chkGeneratePurchaseOrder.Name = "chkGeneratePurchaseOrder";
			this.chkGeneratePurchaseOrder.Size = new System.Drawing.Size(239, 17);
			this.chkGeneratePurchaseOrder.TabIndex = 79;
			this.chkGeneratePurchaseOrder.Text = "Gerar pedido de compra ao aprovar medição";
			this.chkGeneratePurchaseOrder.UseVisualStyleBackColor = true;
			// chkChangeWithholdingTaxesInProvision
			defaultToolTipController1.SetAllowHtmlText(this.chkChangeWithholdingTaxesInProvision, DevExpress.Utils.DefaultBoolean.Default);
			this.chkChangeWithholdingTaxesInProvision.AutoSize = true;
			this.chkChangeWithholdingTaxesInProvision.DataSourceInformation = null;
			this.chkChangeWithholdingTaxesInProvision.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkChangeWithholdingTaxesInProvision.Location = new System.Drawing.Point(12, 58);
			this.chkChangeWithholdingTaxesInProvision.Name = "chkChangeWithholdingTaxesInProvision";
			this.chkChangeWithholdingTaxesInProvision.Size = new System.Drawing.Size(329, 17);
			this.chkChangeWithholdingTaxesInProvision.TabIndex = 78;
			this.chkChangeWithholdingTaxesInProvision.Text = "Alterar impostos retidos no lançamento da provisão da medição";
			this.chkChangeWithholdingTaxesInProvision.UseVisualStyleBackColor = true;
			// chkAllowChangeTaxes
			defaultToolTipController1.SetAllowHtmlText(this.chkAllowChangeTaxes, DevExpress.Utils.DefaultBoolean.Default);
			this.chkAllowChangeTaxes.AutoSize = true;
			this.chkAllowChangeTaxes.DataSourceInformation = null;
			this.chkAllowChangeTaxes.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkAllowChangeTaxes.Location = new System.Drawing.Point(12, 76);
			this.chkAllowChangeTaxes.Name = "chkAllowChangeTaxes";
			this.chkAllowChangeTaxes.Size = new System.Drawing.Size(249, 17);
			this.chkAllowChangeTaxes.TabIndex = 77;
			this.chkAllowChangeTaxes.Text = "Permitir alterar os impostos retidos na medição";
			this.chkAllowChangeTaxes.UseVisualStyleBackColor = true;
			// groupBoxMeasurementGereral
			defaultToolTipController1.SetAllowHtmlText(this.groupBoxMeasurementGereral, DevExpress.Utils.DefaultBoolean.Default);
			this.groupBoxMeasurementGereral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxMeasurementGereral.Controls.Add(this.checkBlockChangesPremedication);
			this.groupBoxMeasurementGereral.Controls.Add(this.staticText11);
			this.groupBoxMeasurementGereral.Controls.Add(this.txtReportTitle);
			this.groupBoxMeasurementGereral.Controls.Add(this.lockMeasurmentDocDateCheckBox);
			this.groupBoxMeasurementGereral.Controls.Add(this.chkAlwaysUseGroupNumFromMsr);
			this.groupBoxMeasurementGereral.Controls.Add(this.chkLinkDocIntoApprovedMeasurement);
			this.groupBoxMeasurementGereral.Controls.Add(this.chkUseGroupNumFromMeasurement);
			this.groupBoxMeasurementGereral.Controls.Add(this.chkChangeWhsCodeInMsr);
			this.groupBoxMeasurementGereral.Controls.Add(this.chkChangeCenterCostInMensurement);
			this.groupBoxMeasurementGereral.Controls.Add(this.chkShowDownPaysByContract);
			this.groupBoxMeasurementGereral.Location = new System.Drawing.Point(3, -1);
			this.groupBoxMeasurementGereral.Name = "groupBoxMeasurementGereral";
			this.groupBoxMeasurementGereral.Size = new System.Drawing.Size(718, 195);
			this.groupBoxMeasurementGereral.TabIndex = 66;
			this.groupBoxMeasurementGereral.TabStop = false;
			this.groupBoxMeasurementGereral.Text = "Geral";
			// checkBlockChangesPremedication
			defaultToolTipController1.SetAllowHtmlText(this.checkBlockChangesPremedication, DevExpress.Utils.DefaultBoolean.Default);
			this.checkBlockChangesPremedication.AutoSize = true;
			this.checkBlockChangesPremedication.DataSourceInformation = null;
			this.checkBlockChangesPremedication.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.checkBlockChangesPremedication.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.checkBlockChangesPremedication.Location = new System.Drawing.Point(12, 149);
			this.checkBlockChangesPremedication.Name = "checkBlockChangesPremedication";
			this.checkBlockChangesPremedication.Size = new System.Drawing.Size(329, 17);
			this.checkBlockChangesPremedication.TabIndex = 115;
			this.checkBlockChangesPremedication.Text = "Bloquear alterações no valor de pré-medição ao lançar medição";
			this.checkBlockChangesPremedication.UseVisualStyleBackColor = true;
			// staticText11
			defaultToolTipController1.SetAllowHtmlText(this.staticText11, DevExpress.Utils.DefaultBoolean.Default);
			this.staticText11.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.staticText11.LinkedTo = this.txtReportTitle;
			this.staticText11.Location = new System.Drawing.Point(10, 173);
			this.staticText11.Name = "staticText11";
			this.staticText11.Size = new System.Drawing.Size(218, 17);
			this.staticText11.TabIndex = 114;
			this.staticText11.Text = "Titulo do relatório de medição \'Por medição\'";
			// txtReportTitle
			this.txtReportTitle.DataSourceInformation = null;
			this.txtReportTitle.DecimalPlaces = 6;
			this.txtReportTitle.Location = new System.Drawing.Point(228, 173);
			this.txtReportTitle.Name = "txtReportTitle";
			this.txtReportTitle.Properties.AllowMouseWheel = false;
			this.txtReportTitle.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.txtReportTitle.Properties.Appearance.Options.UseFont = true;
			this.txtReportTitle.Properties.Appearance.Options.UseTextOptions = true;
			this.txtReportTitle.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtReportTitle.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtReportTitle.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.txtReportTitle.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.txtReportTitle.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
			this.txtReportTitle.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.txtReportTitle.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.txtReportTitle.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtReportTitle.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.txtReportTitle.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.txtReportTitle.Properties.AutoHeight = false;
			this.txtReportTitle.Properties.DisplayFormat.FormatString = "n6";
			this.txtReportTitle.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtReportTitle.Properties.EditFormat.FormatString = "n6";
			this.txtReportTitle.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtReportTitle.Size = new System.Drawing.Size(155, 17);
			this.txtReportTitle.TabIndex = 113;
			// lockMeasurmentDocDateCheckBox
			defaultToolTipController1.SetAllowHtmlText(this.lockMeasurmentDocDateCheckBox, DevExpress.Utils.DefaultBoolean.Default);
			this.lockMeasurmentDocDateCheckBox.AutoSize = true;
			this.lockMeasurmentDocDateCheckBox.DataSourceInformation = null;
			this.lockMeasurmentDocDateCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lockMeasurmentDocDateCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.lockMeasurmentDocDateCheckBox.Location = new System.Drawing.Point(12, 20);
			this.lockMeasurmentDocDateCheckBox.Name = "lockMeasurmentDocDateCheckBox";
			this.lockMeasurmentDocDateCheckBox.Size = new System.Drawing.Size(519, 17);
			this.lockMeasurmentDocDateCheckBox.TabIndex = 59;
			this.lockMeasurmentDocDateCheckBox.Text = "Bloquear alteração da data de medição (Pode ser feito o bloqueio através de autori" +
    "zações por usuário)";
			this.lockMeasurmentDocDateCheckBox.UseVisualStyleBackColor = true;
			// chkAlwaysUseGroupNumFromMsr
			defaultToolTipController1.SetAllowHtmlText(this.chkAlwaysUseGroupNumFromMsr, DevExpress.Utils.DefaultBoolean.Default);
			this.chkAlwaysUseGroupNumFromMsr.AutoSize = true;
			this.chkAlwaysUseGroupNumFromMsr.DataSourceInformation = null;
			this.chkAlwaysUseGroupNumFromMsr.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkAlwaysUseGroupNumFromMsr.Location = new System.Drawing.Point(27, 128);
			this.chkAlwaysUseGroupNumFromMsr.Name = "chkAlwaysUseGroupNumFromMsr";
			this.chkAlwaysUseGroupNumFromMsr.Size = new System.Drawing.Size(427, 17);
			toolTipItem1.Text = "Considera a condição de pagamento da medição no faturamento mesmo que haja docume" +
    "nto de marketing vinculado ao contrato";
			superToolTip1.Items.Add(toolTipItem1);
			this.defaultToolTipController1.SetSuperTip(this.chkAlwaysUseGroupNumFromMsr, superToolTip1);
			this.chkAlwaysUseGroupNumFromMsr.TabIndex = 65;
			this.chkAlwaysUseGroupNumFromMsr.Text = "Considerar cond. pag. da medição quando houver doc. mark. vinculado ao contrato";
			this.defaultToolTipController1.SetToolTipIconType(this.chkAlwaysUseGroupNumFromMsr, DevExpress.Utils.ToolTipIconType.Information);
			this.chkAlwaysUseGroupNumFromMsr.UseVisualStyleBackColor = true;
			// chkLinkDocIntoApprovedMeasurement
			defaultToolTipController1.SetAllowHtmlText(this.chkLinkDocIntoApprovedMeasurement, DevExpress.Utils.DefaultBoolean.Default);
			this.chkLinkDocIntoApprovedMeasurement.AutoSize = true;
			this.chkLinkDocIntoApprovedMeasurement.DataSourceInformation = null;
			this.chkLinkDocIntoApprovedMeasurement.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkLinkDocIntoApprovedMeasurement.Location = new System.Drawing.Point(12, 74);
			this.chkLinkDocIntoApprovedMeasurement.Name = "chkLinkDocIntoApprovedMeasurement";
			this.chkLinkDocIntoApprovedMeasurement.Size = new System.Drawing.Size(352, 17);
			this.chkLinkDocIntoApprovedMeasurement.TabIndex = 61;
			this.chkLinkDocIntoApprovedMeasurement.Text = "Vincular documento em medição aprovada/aguardando faturamento";
			this.chkLinkDocIntoApprovedMeasurement.UseVisualStyleBackColor = true;
			// chkUseGroupNumFromMeasurement
			defaultToolTipController1.SetAllowHtmlText(this.chkUseGroupNumFromMeasurement, DevExpress.Utils.DefaultBoolean.Default);
			this.chkUseGroupNumFromMeasurement.AutoSize = true;
			this.chkUseGroupNumFromMeasurement.DataSourceInformation = null;
			this.chkUseGroupNumFromMeasurement.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkUseGroupNumFromMeasurement.Location = new System.Drawing.Point(12, 110);
			this.chkUseGroupNumFromMeasurement.Name = "chkUseGroupNumFromMeasurement";
			this.chkUseGroupNumFromMeasurement.Size = new System.Drawing.Size(304, 17);
			toolTipItem2.Text = "Permiti a edição da condição de pagamento na medição e sua utilização no faturamen" +
    "to";
			superToolTip2.Items.Add(toolTipItem2);
			this.defaultToolTipController1.SetSuperTip(this.chkUseGroupNumFromMeasurement, superToolTip2);
			this.chkUseGroupNumFromMeasurement.TabIndex = 64;
			this.chkUseGroupNumFromMeasurement.Text = "Considerar condição de pagamento da medição ao faturar";
			this.defaultToolTipController1.SetToolTipIconType(this.chkUseGroupNumFromMeasurement, DevExpress.Utils.ToolTipIconType.Information);
			this.chkUseGroupNumFromMeasurement.UseVisualStyleBackColor = true;
			// chkChangeWhsCodeInMsr
			defaultToolTipController1.SetAllowHtmlText(this.chkChangeWhsCodeInMsr, DevExpress.Utils.DefaultBoolean.Default);
			this.chkChangeWhsCodeInMsr.AutoSize = true;
			this.chkChangeWhsCodeInMsr.DataSourceInformation = null;
			this.chkChangeWhsCodeInMsr.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkChangeWhsCodeInMsr.Location = new System.Drawing.Point(12, 56);
			this.chkChangeWhsCodeInMsr.Name = "chkChangeWhsCodeInMsr";
			this.chkChangeWhsCodeInMsr.Size = new System.Drawing.Size(194, 17);
			this.chkChangeWhsCodeInMsr.TabIndex = 62;
			this.chkChangeWhsCodeInMsr.Text = "Permitir editar depósito na medição";
			this.chkChangeWhsCodeInMsr.UseVisualStyleBackColor = true;
			// chkChangeCenterCostInMensurement
			defaultToolTipController1.SetAllowHtmlText(this.chkChangeCenterCostInMensurement, DevExpress.Utils.DefaultBoolean.Default);
			this.chkChangeCenterCostInMensurement.AutoSize = true;
			this.chkChangeCenterCostInMensurement.DataSourceInformation = null;
			this.chkChangeCenterCostInMensurement.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkChangeCenterCostInMensurement.Location = new System.Drawing.Point(12, 38);
			this.chkChangeCenterCostInMensurement.Name = "chkChangeCenterCostInMensurement";
			this.chkChangeCenterCostInMensurement.Size = new System.Drawing.Size(275, 17);
			this.chkChangeCenterCostInMensurement.TabIndex = 60;
			this.chkChangeCenterCostInMensurement.Text = "Permitir editar centro de custo e projeto na medição";
			this.chkChangeCenterCostInMensurement.UseVisualStyleBackColor = true;
			// chkShowDownPaysByContract
			defaultToolTipController1.SetAllowHtmlText(this.chkShowDownPaysByContract, DevExpress.Utils.DefaultBoolean.Default);
			this.chkShowDownPaysByContract.AutoSize = true;
			this.chkShowDownPaysByContract.DataSourceInformation = null;
			this.chkShowDownPaysByContract.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkShowDownPaysByContract.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.chkShowDownPaysByContract.Location = new System.Drawing.Point(12, 92);
			this.chkShowDownPaysByContract.Name = "chkShowDownPaysByContract";
			this.chkShowDownPaysByContract.Size = new System.Drawing.Size(291, 17);
			this.chkShowDownPaysByContract.TabIndex = 63;
			this.chkShowDownPaysByContract.Text = "Na medição, exibir somente adiantamentos do contrato";
			this.chkShowDownPaysByContract.UseVisualStyleBackColor = true;
			// pageCompany
			this.pageCompany.Controls.Add(this.btnDefault);
			this.pageCompany.Controls.Add(this.btnEdit);
			this.pageCompany.Controls.Add(this.btnRemove);
			this.pageCompany.Controls.Add(this.btnNewCompany);
			this.pageCompany.Controls.Add(this.cmdUser);
			this.pageCompany.Controls.Add(this.cmdSameUser);
			this.pageCompany.Controls.Add(this.cmdTestConection);
			this.pageCompany.Controls.Add(this.grdComp);
			this.pageCompany.Name = "pageCompany";
			this.pageCompany.Size = new System.Drawing.Size(724, 473);
			this.pageCompany.TabPageWidth = 80;
			this.pageCompany.Text = "Empresas";
			// btnDefault
			this.btnDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDefault.Location = new System.Drawing.Point(595, 367);
			this.btnDefault.Name = "btnDefault";
			this.btnDefault.Size = new System.Drawing.Size(123, 23);
			this.btnDefault.TabIndex = 8;
			this.btnDefault.Text = "Definir como padrão";
			this.btnDefault.Click += new EventHandler(this.btnDefault_Click);
			// btnEdit
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit.Location = new System.Drawing.Point(198, 367);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(75, 23);
			this.btnEdit.TabIndex = 7;
			this.btnEdit.Text = "Editar";
			// btnRemove
			this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemove.Location = new System.Drawing.Point(279, 367);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(75, 23);
			this.btnRemove.TabIndex = 6;
			this.btnRemove.Text = "Remover";
			// btnNewCompany
			this.btnNewCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNewCompany.Location = new System.Drawing.Point(118, 367);
			this.btnNewCompany.Name = "btnNewCompany";
			this.btnNewCompany.Size = new System.Drawing.Size(75, 23);
			this.btnNewCompany.TabIndex = 5;
			this.btnNewCompany.Text = "Novo";
			// cmdUser
			this.cmdUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdUser.Location = new System.Drawing.Point(514, 367);
			this.cmdUser.Name = "cmdUser";
			this.cmdUser.Size = new System.Drawing.Size(75, 23);
			this.cmdUser.TabIndex = 4;
			this.cmdUser.Text = "Usuário";
			this.cmdUser.Click += new EventHandler(this.cmdUser_Click);
			// cmdSameUser
			this.cmdSameUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSameUser.Location = new System.Drawing.Point(360, 367);
			this.cmdSameUser.Name = "cmdSameUser";
			this.cmdSameUser.Size = new System.Drawing.Size(148, 23);
			this.cmdSameUser.TabIndex = 4;
			this.cmdSameUser.Text = "Mesmo usuário para todas";
			this.cmdSameUser.Click += new EventHandler(this.cmdSameUser_Click);
			// cmdTestConection
			this.cmdTestConection.Location = new System.Drawing.Point(3, 367);
			this.cmdTestConection.Name = "cmdTestConection";
			this.cmdTestConection.Size = new System.Drawing.Size(75, 23);
			this.cmdTestConection.TabIndex = 4;
			this.cmdTestConection.Text = "Testar";
			this.cmdTestConection.Click += new EventHandler(this.cmdTestConection_Click);
			// grdComp
			this.grdComp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.grdComp.DontSavePosition = false;
			this.grdComp.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.grdComp.Location = new System.Drawing.Point(3, 11);
			this.grdComp.MainView = this.viewComp;
			this.grdComp.Name = "grdComp";
			this.grdComp.Size = new System.Drawing.Size(715, 350);
			this.grdComp.TabIndex = 3;
			this.grdComp.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewComp});
			// viewComp
			this.viewComp.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
			this.viewComp.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
			this.viewComp.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
			this.viewComp.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
			this.viewComp.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
			this.viewComp.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
			this.viewComp.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
			this.viewComp.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
			this.viewComp.GridControl = this.grdComp;
			this.viewComp.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
			this.viewComp.Name = "viewComp";
			this.viewComp.OptionsCustomization.AllowFilter = false;
			this.viewComp.OptionsCustomization.AllowSort = false;
			this.viewComp.OptionsDetail.AllowZoomDetail = false;
			this.viewComp.OptionsDetail.EnableMasterViewMode = false;
			this.viewComp.OptionsDetail.ShowDetailTabs = false;
			this.viewComp.OptionsDetail.SmartDetailExpand = false;
			this.viewComp.OptionsView.ColumnAutoWidth = false;
			this.viewComp.OptionsView.ShowDetailButtons = false;
			this.viewComp.OptionsView.ShowGroupPanel = false;
			// xtraTabPagePatrimonyStock
			this.xtraTabPagePatrimonyStock.Controls.Add(this.grdStockPatrimony);
			this.xtraTabPagePatrimonyStock.Name = "xtraTabPagePatrimonyStock";
			this.xtraTabPagePatrimonyStock.Size = new System.Drawing.Size(724, 473);
			this.xtraTabPagePatrimonyStock.TabPageWidth = 80;
			this.xtraTabPagePatrimonyStock.Text = "Depósitos";
			// grdStockPatrimony
			this.grdStockPatrimony.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdStockPatrimony.DontSavePosition = false;
			this.grdStockPatrimony.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.grdStockPatrimony.Location = new System.Drawing.Point(0, 0);
			this.grdStockPatrimony.MainView = this.viewStockPatrimony;
			this.grdStockPatrimony.Name = "grdStockPatrimony";
			this.grdStockPatrimony.Size = new System.Drawing.Size(724, 473);
			this.grdStockPatrimony.TabIndex = 0;
			this.grdStockPatrimony.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewStockPatrimony});
			// viewStockPatrimony
			this.viewStockPatrimony.GridControl = this.grdStockPatrimony;
			this.viewStockPatrimony.Name = "viewStockPatrimony";
			this.viewStockPatrimony.OptionsDetail.EnableMasterViewMode = false;
			this.viewStockPatrimony.OptionsView.ShowDetailButtons = false;
			this.viewStockPatrimony.OptionsView.ShowGroupPanel = false;
			// xtraTabPage1
			this.xtraTabPage1.AutoScroll = true;
			this.xtraTabPage1.Controls.Add(this.groupBox2);
			this.xtraTabPage1.Controls.Add(this.groupBox1);
			this.xtraTabPage1.Controls.Add(this.groupBoxContractWsParams);
			this.xtraTabPage1.Controls.Add(this.groupBoxEmailConf);
			this.xtraTabPage1.Controls.Add(this.groupBoxOAuthEmail);
			this.xtraTabPage1.Name = "xtraTabPage1";
			this.xtraTabPage1.Size = new System.Drawing.Size(724, 473);
			this.xtraTabPage1.Text = "Contract Web";
			// groupBox2
			defaultToolTipController1.SetAllowHtmlText(this.groupBox2, DevExpress.Utils.DefaultBoolean.Default);
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.lbServiceLayerAddonRestart);
			this.groupBox2.Controls.Add(this.txtServiceLayerPayloadPath);
			this.groupBox2.Controls.Add(this.lbServiceLayerPayloadPath);
			this.groupBox2.Controls.Add(this.chkSaveServiceLayerPayload);
			this.groupBox2.Controls.Add(this.lbServiceLayerServer);
			this.groupBox2.Controls.Add(this.txtServiceLayerServer);
			this.groupBox2.Controls.Add(this.chkUseServiceLayer);
			this.groupBox2.Location = new System.Drawing.Point(4, 584);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(700, 98);
			this.groupBox2.TabIndex = 110;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Service Layer";
			// lbServiceLayerAddonRestart
			defaultToolTipController1.SetAllowHtmlText(this.lbServiceLayerAddonRestart, DevExpress.Utils.DefaultBoolean.Default);
			this.lbServiceLayerAddonRestart.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lbServiceLayerAddonRestart.LinkedTo = null;
			this.lbServiceLayerAddonRestart.Location = new System.Drawing.Point(11, 23);
			this.lbServiceLayerAddonRestart.Name = "lbServiceLayerAddonRestart";
			this.lbServiceLayerAddonRestart.Size = new System.Drawing.Size(341, 13);
			this.lbServiceLayerAddonRestart.TabIndex = 107;
			this.lbServiceLayerAddonRestart.Text = "Necessário a reinicialização do add-on ao alterar a url da service layer";
			// txtServiceLayerPayloadPath
			this.txtServiceLayerPayloadPath.DataSourceInformation = null;
			this.txtServiceLayerPayloadPath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtServiceLayerPayloadPath.Location = new System.Drawing.Point(289, 65);
			this.txtServiceLayerPayloadPath.Name = "txtServiceLayerPayloadPath";
			this.txtServiceLayerPayloadPath.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.txtServiceLayerPayloadPath.Properties.Appearance.Options.UseFont = true;
			this.txtServiceLayerPayloadPath.Properties.Appearance.Options.UseTextOptions = true;
			this.txtServiceLayerPayloadPath.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtServiceLayerPayloadPath.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtServiceLayerPayloadPath.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.txtServiceLayerPayloadPath.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.txtServiceLayerPayloadPath.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.txtServiceLayerPayloadPath.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtServiceLayerPayloadPath.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
			this.txtServiceLayerPayloadPath.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.txtServiceLayerPayloadPath.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.txtServiceLayerPayloadPath.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.txtServiceLayerPayloadPath.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtServiceLayerPayloadPath.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtServiceLayerPayloadPath.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.txtServiceLayerPayloadPath.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.txtServiceLayerPayloadPath.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
			this.txtServiceLayerPayloadPath.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtServiceLayerPayloadPath.Properties.AutoHeight = false;
			this.txtServiceLayerPayloadPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.txtServiceLayerPayloadPath.Properties.DisplayFormat.FormatString = "f0";
			this.txtServiceLayerPayloadPath.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtServiceLayerPayloadPath.Properties.EditFormat.FormatString = "f0";
			this.txtServiceLayerPayloadPath.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtServiceLayerPayloadPath.Size = new System.Drawing.Size(322, 17);
			this.txtServiceLayerPayloadPath.TabIndex = 106;
			// lbServiceLayerPayloadPath
			defaultToolTipController1.SetAllowHtmlText(this.lbServiceLayerPayloadPath, DevExpress.Utils.DefaultBoolean.Default);
			this.lbServiceLayerPayloadPath.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lbServiceLayerPayloadPath.LinkedTo = this.txtServiceLayerPayloadPath;
		}
	}
}
