using System.Windows.Forms;
using Obberel.UI;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace ContractOne.UI.Settings
{
	public partial class SettingForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
	{
        private void InitializeComponentPart2()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingForm));
			this.txtReportServerAddress.Name = "txtReportServerAddress";
			this.txtReportServerAddress.Properties.AllowMouseWheel = false;
			this.txtReportServerAddress.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.txtReportServerAddress.Properties.Appearance.Options.UseFont = true;
			this.txtReportServerAddress.Properties.Appearance.Options.UseTextOptions = true;
			this.txtReportServerAddress.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtReportServerAddress.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtReportServerAddress.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.txtReportServerAddress.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.txtReportServerAddress.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
			this.txtReportServerAddress.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.txtReportServerAddress.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.txtReportServerAddress.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtReportServerAddress.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.txtReportServerAddress.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.txtReportServerAddress.Properties.AutoHeight = false;
			this.txtReportServerAddress.Properties.DisplayFormat.FormatString = "n6";
			this.txtReportServerAddress.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtReportServerAddress.Properties.EditFormat.FormatString = "n6";
			this.txtReportServerAddress.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtReportServerAddress.Size = new System.Drawing.Size(184, 17);
			this.txtReportServerAddress.TabIndex = 98;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.lblProjectDescLenght, DevExpress.Utils.DefaultBoolean.Default);
			this.lblProjectDescLenght.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lblProjectDescLenght.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.lblProjectDescLenght.LinkedTo = null;
			this.lblProjectDescLenght.Location = new System.Drawing.Point(394, 784);
			this.lblProjectDescLenght.Name = "lblProjectDescLenght";
			this.lblProjectDescLenght.Size = new System.Drawing.Size(51, 13);
			this.lblProjectDescLenght.TabIndex = 97;
			this.lblProjectDescLenght.Text = "0/0";
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.staticText8, DevExpress.Utils.DefaultBoolean.Default);
			this.staticText8.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.staticText8.LinkedTo = this.txtProjectDesc;
			this.staticText8.Location = new System.Drawing.Point(13, 781);
			this.staticText8.Name = "staticText8";
			this.staticText8.Size = new System.Drawing.Size(193, 17);
			this.staticText8.TabIndex = 96;
			this.staticText8.Text = "Descrição do campo projeto";
			// 
			// txtProjectDesc
			// 
			this.txtProjectDesc.DataSourceInformation = null;
			this.txtProjectDesc.DecimalPlaces = 6;
			this.txtProjectDesc.Location = new System.Drawing.Point(206, 781);
			this.txtProjectDesc.Name = "txtProjectDesc";
			this.txtProjectDesc.Properties.AllowMouseWheel = false;
			this.txtProjectDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.txtProjectDesc.Properties.Appearance.Options.UseFont = true;
			this.txtProjectDesc.Properties.Appearance.Options.UseTextOptions = true;
			this.txtProjectDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtProjectDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtProjectDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.txtProjectDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.txtProjectDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
			this.txtProjectDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.txtProjectDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.txtProjectDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtProjectDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.txtProjectDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.txtProjectDesc.Properties.AutoHeight = false;
			this.txtProjectDesc.Properties.DisplayFormat.FormatString = "n6";
			this.txtProjectDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtProjectDesc.Properties.EditFormat.FormatString = "n6";
			this.txtProjectDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtProjectDesc.Size = new System.Drawing.Size(184, 17);
			this.txtProjectDesc.TabIndex = 95;
			// 
			// txtValueToConsiderLowOfDecimalQuantity
			// 
			this.txtValueToConsiderLowOfDecimalQuantity.DataSourceInformation = null;
			this.txtValueToConsiderLowOfDecimalQuantity.DataType = Obberel.UI.BoDataType.dt_QUANTITY;
			this.txtValueToConsiderLowOfDecimalQuantity.DecimalPlaces = 6;
			this.txtValueToConsiderLowOfDecimalQuantity.Location = new System.Drawing.Point(310, 760);
			this.txtValueToConsiderLowOfDecimalQuantity.Name = "txtValueToConsiderLowOfDecimalQuantity";
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.AllowMouseWheel = false;
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.Appearance.Options.UseFont = true;
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.Appearance.Options.UseTextOptions = true;
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.AutoHeight = false;
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.DisplayFormat.FormatString = "n6";
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.EditFormat.FormatString = "n6";
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.Mask.EditMask = "n6";
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
			this.txtValueToConsiderLowOfDecimalQuantity.Properties.MaskSettings.Set("mask", "n6");
			this.txtValueToConsiderLowOfDecimalQuantity.Size = new System.Drawing.Size(76, 17);
			this.txtValueToConsiderLowOfDecimalQuantity.TabIndex = 94;
			this.txtValueToConsiderLowOfDecimalQuantity.ToolTip = resources.GetString("txtValueToConsiderLowOfDecimalQuantity.ToolTip");
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.staticText1, DevExpress.Utils.DefaultBoolean.Default);
			this.staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.staticText1.LinkedTo = this.txtValueToConsiderLowOfDecimalQuantity;
			this.staticText1.Location = new System.Drawing.Point(13, 760);
			this.staticText1.Name = "staticText1";
			this.staticText1.Size = new System.Drawing.Size(297, 17);
			this.staticText1.TabIndex = 93;
			this.staticText1.Text = "Valor a considerar baixa de quantidade decimal:";
			// 
			// txtValueToConsiderLowOfDecimalBalance
			// 
			this.txtValueToConsiderLowOfDecimalBalance.DataSourceInformation = null;
			this.txtValueToConsiderLowOfDecimalBalance.DataType = Obberel.UI.BoDataType.dt_QUANTITY;
			this.txtValueToConsiderLowOfDecimalBalance.DecimalPlaces = 6;
			this.txtValueToConsiderLowOfDecimalBalance.Location = new System.Drawing.Point(310, 742);
			this.txtValueToConsiderLowOfDecimalBalance.Name = "txtValueToConsiderLowOfDecimalBalance";
			this.txtValueToConsiderLowOfDecimalBalance.Properties.AllowMouseWheel = false;
			this.txtValueToConsiderLowOfDecimalBalance.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.txtValueToConsiderLowOfDecimalBalance.Properties.Appearance.Options.UseFont = true;
			this.txtValueToConsiderLowOfDecimalBalance.Properties.Appearance.Options.UseTextOptions = true;
			this.txtValueToConsiderLowOfDecimalBalance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.txtValueToConsiderLowOfDecimalBalance.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtValueToConsiderLowOfDecimalBalance.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.txtValueToConsiderLowOfDecimalBalance.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.txtValueToConsiderLowOfDecimalBalance.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
			this.txtValueToConsiderLowOfDecimalBalance.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.txtValueToConsiderLowOfDecimalBalance.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.txtValueToConsiderLowOfDecimalBalance.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtValueToConsiderLowOfDecimalBalance.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.txtValueToConsiderLowOfDecimalBalance.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.txtValueToConsiderLowOfDecimalBalance.Properties.AutoHeight = false;
			this.txtValueToConsiderLowOfDecimalBalance.Properties.DisplayFormat.FormatString = "n6";
			this.txtValueToConsiderLowOfDecimalBalance.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtValueToConsiderLowOfDecimalBalance.Properties.EditFormat.FormatString = "n6";
			this.txtValueToConsiderLowOfDecimalBalance.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtValueToConsiderLowOfDecimalBalance.Properties.Mask.EditMask = "n6";
			this.txtValueToConsiderLowOfDecimalBalance.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtValueToConsiderLowOfDecimalBalance.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
			this.txtValueToConsiderLowOfDecimalBalance.Properties.MaskSettings.Set("mask", "n6");
			this.txtValueToConsiderLowOfDecimalBalance.Size = new System.Drawing.Size(76, 17);
			this.txtValueToConsiderLowOfDecimalBalance.TabIndex = 92;
			this.txtValueToConsiderLowOfDecimalBalance.ToolTip = resources.GetString("txtValueToConsiderLowOfDecimalBalance.ToolTip");
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.staticText6, DevExpress.Utils.DefaultBoolean.Default);
			this.staticText6.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.staticText6.LinkedTo = this.txtValueToConsiderLowOfDecimalBalance;
			this.staticText6.Location = new System.Drawing.Point(13, 742);
			this.staticText6.Name = "staticText6";
			this.staticText6.Size = new System.Drawing.Size(297, 17);
			this.staticText6.TabIndex = 91;
			this.staticText6.Text = "Valor a considerar baixa de saldo decimal:";
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkRestrictGuaranteeByClassification, DevExpress.Utils.DefaultBoolean.Default);
			this.chkRestrictGuaranteeByClassification.AutoSize = true;
			this.chkRestrictGuaranteeByClassification.DataSourceInformation = null;
			this.chkRestrictGuaranteeByClassification.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkRestrictGuaranteeByClassification.Location = new System.Drawing.Point(30, 184);
			this.chkRestrictGuaranteeByClassification.Name = "chkRestrictGuaranteeByClassification";
			this.chkRestrictGuaranteeByClassification.Size = new System.Drawing.Size(199, 17);
			this.chkRestrictGuaranteeByClassification.TabIndex = 90;
			this.chkRestrictGuaranteeByClassification.Text = "Restringir retenção por classificação";
			this.chkRestrictGuaranteeByClassification.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkRestrictDisagreementByClassification, DevExpress.Utils.DefaultBoolean.Default);
			this.chkRestrictDisagreementByClassification.AutoSize = true;
			this.chkRestrictDisagreementByClassification.DataSourceInformation = null;
			this.chkRestrictDisagreementByClassification.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkRestrictDisagreementByClassification.Location = new System.Drawing.Point(30, 166);
			this.chkRestrictDisagreementByClassification.Name = "chkRestrictDisagreementByClassification";
			this.chkRestrictDisagreementByClassification.Size = new System.Drawing.Size(193, 17);
			this.chkRestrictDisagreementByClassification.TabIndex = 89;
			this.chkRestrictDisagreementByClassification.Text = "Restringir distrato por classificação";
			this.chkRestrictDisagreementByClassification.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkRestrictApprovalByClassification, DevExpress.Utils.DefaultBoolean.Default);
			this.chkRestrictApprovalByClassification.AutoSize = true;
			this.chkRestrictApprovalByClassification.DataSourceInformation = null;
			this.chkRestrictApprovalByClassification.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkRestrictApprovalByClassification.Location = new System.Drawing.Point(30, 76);
			this.chkRestrictApprovalByClassification.Name = "chkRestrictApprovalByClassification";
			this.chkRestrictApprovalByClassification.Size = new System.Drawing.Size(376, 17);
			this.chkRestrictApprovalByClassification.TabIndex = 88;
			this.chkRestrictApprovalByClassification.Text = "Restringir acesso na aprovação (Janela Aprovações - Adm de Contratos)";
			this.chkRestrictApprovalByClassification.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkRestrictDownPaymentByClassification, DevExpress.Utils.DefaultBoolean.Default);
			this.chkRestrictDownPaymentByClassification.AutoSize = true;
			this.chkRestrictDownPaymentByClassification.DataSourceInformation = null;
			this.chkRestrictDownPaymentByClassification.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkRestrictDownPaymentByClassification.Location = new System.Drawing.Point(30, 148);
			this.chkRestrictDownPaymentByClassification.Name = "chkRestrictDownPaymentByClassification";
			this.chkRestrictDownPaymentByClassification.Size = new System.Drawing.Size(222, 17);
			this.chkRestrictDownPaymentByClassification.TabIndex = 87;
			this.chkRestrictDownPaymentByClassification.Text = "Restringir adiantamento por classificação";
			this.chkRestrictDownPaymentByClassification.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkRestrictAdditiveByClassification, DevExpress.Utils.DefaultBoolean.Default);
			this.chkRestrictAdditiveByClassification.AutoSize = true;
			this.chkRestrictAdditiveByClassification.DataSourceInformation = null;
			this.chkRestrictAdditiveByClassification.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkRestrictAdditiveByClassification.Location = new System.Drawing.Point(30, 130);
			this.chkRestrictAdditiveByClassification.Name = "chkRestrictAdditiveByClassification";
			this.chkRestrictAdditiveByClassification.Size = new System.Drawing.Size(188, 17);
			this.chkRestrictAdditiveByClassification.TabIndex = 86;
			this.chkRestrictAdditiveByClassification.Text = "Restringir aditivo por classificação";
			this.chkRestrictAdditiveByClassification.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkRestrictMeasurementByClassification, DevExpress.Utils.DefaultBoolean.Default);
			this.chkRestrictMeasurementByClassification.AutoSize = true;
			this.chkRestrictMeasurementByClassification.DataSourceInformation = null;
			this.chkRestrictMeasurementByClassification.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkRestrictMeasurementByClassification.Location = new System.Drawing.Point(30, 112);
			this.chkRestrictMeasurementByClassification.Name = "chkRestrictMeasurementByClassification";
			this.chkRestrictMeasurementByClassification.Size = new System.Drawing.Size(195, 17);
			this.chkRestrictMeasurementByClassification.TabIndex = 85;
			this.chkRestrictMeasurementByClassification.Text = "Restringir medição por classificação";
			this.chkRestrictMeasurementByClassification.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkRestrictAccessByClassification, DevExpress.Utils.DefaultBoolean.Default);
			this.chkRestrictAccessByClassification.AutoSize = true;
			this.chkRestrictAccessByClassification.DataSourceInformation = null;
			this.chkRestrictAccessByClassification.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkRestrictAccessByClassification.Location = new System.Drawing.Point(14, 58);
			this.chkRestrictAccessByClassification.Name = "chkRestrictAccessByClassification";
			this.chkRestrictAccessByClassification.Size = new System.Drawing.Size(189, 17);
			this.chkRestrictAccessByClassification.TabIndex = 84;
			this.chkRestrictAccessByClassification.Text = "Restringir acesso por classificação";
			this.chkRestrictAccessByClassification.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkDoNotViewCntLineWithoutBalance, DevExpress.Utils.DefaultBoolean.Default);
			this.chkDoNotViewCntLineWithoutBalance.AutoSize = true;
			this.chkDoNotViewCntLineWithoutBalance.DataSourceInformation = null;
			this.chkDoNotViewCntLineWithoutBalance.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkDoNotViewCntLineWithoutBalance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.chkDoNotViewCntLineWithoutBalance.Location = new System.Drawing.Point(14, 650);
			this.chkDoNotViewCntLineWithoutBalance.Name = "chkDoNotViewCntLineWithoutBalance";
			this.chkDoNotViewCntLineWithoutBalance.Size = new System.Drawing.Size(493, 17);
			this.chkDoNotViewCntLineWithoutBalance.TabIndex = 83;
			this.chkDoNotViewCntLineWithoutBalance.Text = "Não visualizar itens sem saldo (exceto itens calculados) durante visualização e ed" +
    "ição do contrato";
			this.chkDoNotViewCntLineWithoutBalance.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkDoNotViewCntLineDisTotal, DevExpress.Utils.DefaultBoolean.Default);
			this.chkDoNotViewCntLineDisTotal.AutoSize = true;
			this.chkDoNotViewCntLineDisTotal.DataSourceInformation = null;
			this.chkDoNotViewCntLineDisTotal.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkDoNotViewCntLineDisTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.chkDoNotViewCntLineDisTotal.Location = new System.Drawing.Point(14, 632);
			this.chkDoNotViewCntLineDisTotal.Name = "chkDoNotViewCntLineDisTotal";
			this.chkDoNotViewCntLineDisTotal.Size = new System.Drawing.Size(408, 17);
			this.chkDoNotViewCntLineDisTotal.TabIndex = 82;
			this.chkDoNotViewCntLineDisTotal.Text = "Não visualizar itens com distrato total durante visualização e edição do contrato" +
    "";
			this.chkDoNotViewCntLineDisTotal.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkNotChangeContractStatusWhenAddPartialDisag, DevExpress.Utils.DefaultBoolean.Default);
			this.chkNotChangeContractStatusWhenAddPartialDisag.AutoSize = true;
			this.chkNotChangeContractStatusWhenAddPartialDisag.DataSourceInformation = null;
			this.chkNotChangeContractStatusWhenAddPartialDisag.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkNotChangeContractStatusWhenAddPartialDisag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.chkNotChangeContractStatusWhenAddPartialDisag.Location = new System.Drawing.Point(14, 614);
			this.chkNotChangeContractStatusWhenAddPartialDisag.Name = "chkNotChangeContractStatusWhenAddPartialDisag";
			this.chkNotChangeContractStatusWhenAddPartialDisag.Size = new System.Drawing.Size(308, 17);
			this.chkNotChangeContractStatusWhenAddPartialDisag.TabIndex = 77;
			this.chkNotChangeContractStatusWhenAddPartialDisag.Text = "Não alterar o status do contrato ao realizar distrato parcial";
			this.chkNotChangeContractStatusWhenAddPartialDisag.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkUpdateContractPendingApproval, DevExpress.Utils.DefaultBoolean.Default);
			this.chkUpdateContractPendingApproval.AutoSize = true;
			this.chkUpdateContractPendingApproval.DataSourceInformation = null;
			this.chkUpdateContractPendingApproval.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkUpdateContractPendingApproval.Location = new System.Drawing.Point(14, 306);
			this.chkUpdateContractPendingApproval.Name = "chkUpdateContractPendingApproval";
			this.chkUpdateContractPendingApproval.Size = new System.Drawing.Size(315, 17);
			this.chkUpdateContractPendingApproval.TabIndex = 73;
			this.chkUpdateContractPendingApproval.Text = "Permitir alterar contrato com status Pendente de Aprovação";
			this.chkUpdateContractPendingApproval.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkCalcDaysProratedFromLastInst, DevExpress.Utils.DefaultBoolean.Default);
			this.chkCalcDaysProratedFromLastInst.AutoSize = true;
			this.chkCalcDaysProratedFromLastInst.DataSourceInformation = null;
			this.chkCalcDaysProratedFromLastInst.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkCalcDaysProratedFromLastInst.Location = new System.Drawing.Point(14, 378);
			this.chkCalcDaysProratedFromLastInst.Name = "chkCalcDaysProratedFromLastInst";
			this.chkCalcDaysProratedFromLastInst.Size = new System.Drawing.Size(659, 17);
			this.chkCalcDaysProratedFromLastInst.TabIndex = 72;
			this.chkCalcDaysProratedFromLastInst.Text = "Sugerir qtd, Nº de parcelas e dias pro rata para última parcela conforme vencimen" +
    "to base e data de fim do contrato (fat. parcelado)";
			this.chkCalcDaysProratedFromLastInst.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkCloseCntWhenAddConclusionDisag, DevExpress.Utils.DefaultBoolean.Default);
			this.chkCloseCntWhenAddConclusionDisag.AutoSize = true;
			this.chkCloseCntWhenAddConclusionDisag.DataSourceInformation = null;
			this.chkCloseCntWhenAddConclusionDisag.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkCloseCntWhenAddConclusionDisag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.chkCloseCntWhenAddConclusionDisag.Location = new System.Drawing.Point(14, 596);
			this.chkCloseCntWhenAddConclusionDisag.Name = "chkCloseCntWhenAddConclusionDisag";
			this.chkCloseCntWhenAddConclusionDisag.Size = new System.Drawing.Size(319, 17);
			this.chkCloseCntWhenAddConclusionDisag.TabIndex = 62;
			this.chkCloseCntWhenAddConclusionDisag.Text = "Encerrar contrato sem saldo ao realizar distrato de conclusão";
			this.chkCloseCntWhenAddConclusionDisag.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkCleanFraction, DevExpress.Utils.DefaultBoolean.Default);
			this.chkCleanFraction.AutoSize = true;
			this.chkCleanFraction.DataSourceInformation = null;
			this.chkCleanFraction.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkCleanFraction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.chkCleanFraction.Location = new System.Drawing.Point(14, 578);
			this.chkCleanFraction.Name = "chkCleanFraction";
			this.chkCleanFraction.Size = new System.Drawing.Size(573, 17);
			this.chkCleanFraction.TabIndex = 61;
			this.chkCleanFraction.Text = "Zerar dízima ao distratar linha onde o novo saldo seja igual ou inferior ao valor" +
    " a considerar baixa de saldo decimal";
			this.chkCleanFraction.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkShowsBranchChargesAssignedToTheConnectedSapUser, DevExpress.Utils.DefaultBoolean.Default);
			this.chkShowsBranchChargesAssignedToTheConnectedSapUser.AutoSize = true;
			this.chkShowsBranchChargesAssignedToTheConnectedSapUser.DataSourceInformation = null;
			this.chkShowsBranchChargesAssignedToTheConnectedSapUser.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkShowsBranchChargesAssignedToTheConnectedSapUser.Location = new System.Drawing.Point(14, 668);
			this.chkShowsBranchChargesAssignedToTheConnectedSapUser.Name = "chkShowsBranchChargesAssignedToTheConnectedSapUser";
			this.chkShowsBranchChargesAssignedToTheConnectedSapUser.Size = new System.Drawing.Size(444, 17);
			this.chkShowsBranchChargesAssignedToTheConnectedSapUser.TabIndex = 59;
			this.chkShowsBranchChargesAssignedToTheConnectedSapUser.Text = "Adm. de Encargos - Mostrar os encargos das filiais atribuídas ao usuário Sap cone" +
    "ctado";
			this.chkShowsBranchChargesAssignedToTheConnectedSapUser.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkSetCenterCostInContractWhenSetInLine, DevExpress.Utils.DefaultBoolean.Default);
			this.chkSetCenterCostInContractWhenSetInLine.AutoSize = true;
			this.chkSetCenterCostInContractWhenSetInLine.DataSourceInformation = null;
			this.chkSetCenterCostInContractWhenSetInLine.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkSetCenterCostInContractWhenSetInLine.Location = new System.Drawing.Point(14, 396);
			this.chkSetCenterCostInContractWhenSetInLine.Name = "chkSetCenterCostInContractWhenSetInLine";
			this.chkSetCenterCostInContractWhenSetInLine.Size = new System.Drawing.Size(440, 17);
			this.chkSetCenterCostInContractWhenSetInLine.TabIndex = 47;
			this.chkSetCenterCostInContractWhenSetInLine.Text = "Atribuir centro de custo no cabeçalho do contrato ao informar centro de custo na" +
    " linha";
			this.chkSetCenterCostInContractWhenSetInLine.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkAutomaticAlternativeNumber, DevExpress.Utils.DefaultBoolean.Default);
			this.chkAutomaticAlternativeNumber.AutoSize = true;
			this.chkAutomaticAlternativeNumber.DataSourceInformation = null;
			this.chkAutomaticAlternativeNumber.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkAutomaticAlternativeNumber.Location = new System.Drawing.Point(14, 40);
			this.chkAutomaticAlternativeNumber.Name = "chkAutomaticAlternativeNumber";
			this.chkAutomaticAlternativeNumber.Size = new System.Drawing.Size(215, 17);
			this.chkAutomaticAlternativeNumber.TabIndex = 46;
			this.chkAutomaticAlternativeNumber.Text = "Habilitar número alternativo automático";
			this.chkAutomaticAlternativeNumber.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkCloseContractsWithBalance, DevExpress.Utils.DefaultBoolean.Default);
			this.chkCloseContractsWithBalance.AutoSize = true;
			this.chkCloseContractsWithBalance.DataSourceInformation = null;
			this.chkCloseContractsWithBalance.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkCloseContractsWithBalance.Location = new System.Drawing.Point(14, 238);
			this.chkCloseContractsWithBalance.Name = "chkCloseContractsWithBalance";
			this.chkCloseContractsWithBalance.Size = new System.Drawing.Size(205, 17);
			this.chkCloseContractsWithBalance.TabIndex = 45;
			this.chkCloseContractsWithBalance.Text = "Permitir encerrar contratos com saldo";
			this.chkCloseContractsWithBalance.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkRestrictContractByClassification, DevExpress.Utils.DefaultBoolean.Default);
			this.chkRestrictContractByClassification.AutoSize = true;
			this.chkRestrictContractByClassification.DataSourceInformation = null;
			this.chkRestrictContractByClassification.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkRestrictContractByClassification.Location = new System.Drawing.Point(30, 94);
			this.chkRestrictContractByClassification.Name = "chkRestrictContractByClassification";
			this.chkRestrictContractByClassification.Size = new System.Drawing.Size(197, 17);
			this.chkRestrictContractByClassification.TabIndex = 44;
			this.chkRestrictContractByClassification.Text = "Restringir contrato por classificação";
			this.chkRestrictContractByClassification.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkChangeTheDetailsOfTheContract, DevExpress.Utils.DefaultBoolean.Default);
			this.chkChangeTheDetailsOfTheContract.AutoSize = true;
			this.chkChangeTheDetailsOfTheContract.DataSourceInformation = null;
			this.chkChangeTheDetailsOfTheContract.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkChangeTheDetailsOfTheContract.Location = new System.Drawing.Point(14, 270);
			this.chkChangeTheDetailsOfTheContract.Name = "chkChangeTheDetailsOfTheContract";
			this.chkChangeTheDetailsOfTheContract.Size = new System.Drawing.Size(162, 17);
			this.chkChangeTheDetailsOfTheContract.TabIndex = 42;
			this.chkChangeTheDetailsOfTheContract.Text = "Alterar detalhes do contrato";
			this.chkChangeTheDetailsOfTheContract.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkEditContractheaderFields, DevExpress.Utils.DefaultBoolean.Default);
			this.chkEditContractheaderFields.AutoSize = true;
			this.chkEditContractheaderFields.DataSourceInformation = null;
			this.chkEditContractheaderFields.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkEditContractheaderFields.Location = new System.Drawing.Point(14, 288);
			this.chkEditContractheaderFields.Name = "chkEditContractheaderFields";
			this.chkEditContractheaderFields.Size = new System.Drawing.Size(585, 17);
			this.chkEditContractheaderFields.TabIndex = 41;
			this.chkEditContractheaderFields.Text = "Editar campos do cabeçalho e linha do contrato ativo (Projeto, Cond. Pagamento, F" +
    "orma Pagamento e Responsável)";
			this.chkEditContractheaderFields.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkChangeCostCenterOnContractLine, DevExpress.Utils.DefaultBoolean.Default);
			this.chkChangeCostCenterOnContractLine.AutoSize = true;
			this.chkChangeCostCenterOnContractLine.DataSourceInformation = null;
			this.chkChangeCostCenterOnContractLine.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkChangeCostCenterOnContractLine.Location = new System.Drawing.Point(14, 414);
			this.chkChangeCostCenterOnContractLine.Name = "chkChangeCostCenterOnContractLine";
			this.chkChangeCostCenterOnContractLine.Size = new System.Drawing.Size(274, 17);
			this.chkChangeCostCenterOnContractLine.TabIndex = 38;
			this.chkChangeCostCenterOnContractLine.Text = "Alterar centro de custo na linha após contrato ativo";
			this.chkChangeCostCenterOnContractLine.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkExtendToBillingDate, DevExpress.Utils.DefaultBoolean.Default);
			this.chkExtendToBillingDate.AutoSize = true;
			this.chkExtendToBillingDate.DataSourceInformation = null;
			this.chkExtendToBillingDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkExtendToBillingDate.Location = new System.Drawing.Point(14, 324);
			this.chkExtendToBillingDate.Name = "chkExtendToBillingDate";
			this.chkExtendToBillingDate.Size = new System.Drawing.Size(515, 17);
			this.chkExtendToBillingDate.TabIndex = 37;
			this.chkExtendToBillingDate.Text = "Prorrogar data de conclusão do contrato para maior data de faturamento ao criar " +
    "contratos e aditivos";
			this.chkExtendToBillingDate.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkContractAutomatic, DevExpress.Utils.DefaultBoolean.Default);
			this.chkContractAutomatic.AutoSize = true;
			this.chkContractAutomatic.DataSourceInformation = null;
			this.chkContractAutomatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkContractAutomatic.Location = new System.Drawing.Point(14, 22);
			this.chkContractAutomatic.Name = "chkContractAutomatic";
			this.chkContractAutomatic.Size = new System.Drawing.Size(256, 17);
			this.chkContractAutomatic.TabIndex = 33;
			this.chkContractAutomatic.Text = "Criar contrato ao criar  documento de Marketing";
			this.chkContractAutomatic.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkRestrictProject, DevExpress.Utils.DefaultBoolean.Default);
			this.chkRestrictProject.AutoSize = true;
			this.chkRestrictProject.DataSourceInformation = null;
			this.chkRestrictProject.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkRestrictProject.Location = new System.Drawing.Point(30, 451);
			this.chkRestrictProject.Name = "chkRestrictProject";
			this.chkRestrictProject.Size = new System.Drawing.Size(173, 17);
			this.chkRestrictProject.TabIndex = 30;
			this.chkRestrictProject.Text = "Restringir contrato por projeto";
			this.chkRestrictProject.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkProjectInContract, DevExpress.Utils.DefaultBoolean.Default);
			this.chkProjectInContract.AutoSize = true;
			this.chkProjectInContract.DataSourceInformation = null;
			this.chkProjectInContract.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkProjectInContract.Location = new System.Drawing.Point(14, 432);
			this.chkProjectInContract.Name = "chkProjectInContract";
			this.chkProjectInContract.Size = new System.Drawing.Size(159, 17);
			this.chkProjectInContract.TabIndex = 29;
			this.chkProjectInContract.Text = "Obrigar projeto no contrato";
			this.chkProjectInContract.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.chkCostCenter, DevExpress.Utils.DefaultBoolean.Default);
			this.chkCostCenter.AutoSize = true;
			this.chkCostCenter.DataSourceInformation = null;
			this.chkCostCenter.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkCostCenter.Location = new System.Drawing.Point(14, 360);
			this.chkCostCenter.Name = "chkCostCenter";
			this.chkCostCenter.Size = new System.Drawing.Size(255, 17);
			this.chkCostCenter.TabIndex = 28;
			this.chkCostCenter.Text = "Ocultar aba centro de custo da tela de contrato";
			this.chkCostCenter.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.checkBoxGuaranteeForceDisapprovalReason, DevExpress.Utils.DefaultBoolean.Default);
			this.checkBoxGuaranteeForceDisapprovalReason.AutoSize = true;
			this.checkBoxGuaranteeForceDisapprovalReason.DataSourceInformation = null;
			this.checkBoxGuaranteeForceDisapprovalReason.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.checkBoxGuaranteeForceDisapprovalReason.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.checkBoxGuaranteeForceDisapprovalReason.Location = new System.Drawing.Point(465, 557);
			this.checkBoxGuaranteeForceDisapprovalReason.Name = "checkBoxGuaranteeForceDisapprovalReason";
			this.checkBoxGuaranteeForceDisapprovalReason.Size = new System.Drawing.Size(72, 17);
			this.checkBoxGuaranteeForceDisapprovalReason.TabIndex = 11;
			this.checkBoxGuaranteeForceDisapprovalReason.Text = "Retenção";
			this.checkBoxGuaranteeForceDisapprovalReason.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.checkBoxDisagreemntForceDisapprovalReason, DevExpress.Utils.DefaultBoolean.Default);
			this.checkBoxDisagreemntForceDisapprovalReason.AutoSize = true;
			this.checkBoxDisagreemntForceDisapprovalReason.DataSourceInformation = null;
			this.checkBoxDisagreemntForceDisapprovalReason.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.checkBoxDisagreemntForceDisapprovalReason.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.checkBoxDisagreemntForceDisapprovalReason.Location = new System.Drawing.Point(385, 557);
			this.checkBoxDisagreemntForceDisapprovalReason.Name = "checkBoxDisagreemntForceDisapprovalReason";
			this.checkBoxDisagreemntForceDisapprovalReason.Size = new System.Drawing.Size(69, 17);
			this.checkBoxDisagreemntForceDisapprovalReason.TabIndex = 10;
			this.checkBoxDisagreemntForceDisapprovalReason.Text = "Distratos";
			this.checkBoxDisagreemntForceDisapprovalReason.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.checkBoxMsrForceDisapprovalReason, DevExpress.Utils.DefaultBoolean.Default);
			this.checkBoxMsrForceDisapprovalReason.AutoSize = true;
			this.checkBoxMsrForceDisapprovalReason.DataSourceInformation = null;
			this.checkBoxMsrForceDisapprovalReason.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.checkBoxMsrForceDisapprovalReason.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.checkBoxMsrForceDisapprovalReason.Location = new System.Drawing.Point(296, 557);
			this.checkBoxMsrForceDisapprovalReason.Name = "checkBoxMsrForceDisapprovalReason";
			this.checkBoxMsrForceDisapprovalReason.Size = new System.Drawing.Size(70, 17);
			this.checkBoxMsrForceDisapprovalReason.TabIndex = 9;
			this.checkBoxMsrForceDisapprovalReason.Text = "Medições";
			this.checkBoxMsrForceDisapprovalReason.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.checkBoxDownPayForceDisapprovalReason, DevExpress.Utils.DefaultBoolean.Default);
			this.checkBoxDownPayForceDisapprovalReason.AutoSize = true;
			this.checkBoxDownPayForceDisapprovalReason.DataSourceInformation = null;
			this.checkBoxDownPayForceDisapprovalReason.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.checkBoxDownPayForceDisapprovalReason.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.checkBoxDownPayForceDisapprovalReason.Location = new System.Drawing.Point(187, 558);
			this.checkBoxDownPayForceDisapprovalReason.Name = "checkBoxDownPayForceDisapprovalReason";
			this.checkBoxDownPayForceDisapprovalReason.Size = new System.Drawing.Size(98, 17);
			this.checkBoxDownPayForceDisapprovalReason.TabIndex = 8;
			this.checkBoxDownPayForceDisapprovalReason.Text = "Adiantamentos";
			this.checkBoxDownPayForceDisapprovalReason.UseVisualStyleBackColor = true;
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.checkBoxAdditiveForceDisapprovalReason, DevExpress.Utils.DefaultBoolean.Default);
			this.checkBoxAdditiveForceDisapprovalReason.AutoSize = true;
			this.checkBoxAdditiveForceDisapprovalReason.DataSourceInformation = null;
			this.checkBoxAdditiveForceDisapprovalReason.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.checkBoxAdditiveForceDisapprovalReason.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.checkBoxAdditiveForceDisapprovalReason.Location = new System.Drawing.Point(114, 558);
			this.checkBoxAdditiveForceDisapprovalReason.Name = "checkBoxAdditiveForceDisapprovalReason";
			this.checkBoxAdditiveForceDisapprovalReason.Size = new System.Drawing.Size(64, 17);
			this.checkBoxAdditiveForceDisapprovalReason.TabIndex = 7;
		}
	}
}
