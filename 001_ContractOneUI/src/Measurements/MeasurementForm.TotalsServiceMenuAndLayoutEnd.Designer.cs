namespace ContractOne.UI.Measurements
{
    public partial class MeasurementForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        private void InitializeComponentPart4()
        {
            this.staticText6.Name = "staticText6";
            this.staticText6.Size = new System.Drawing.Size(42, 13);
            this.staticText6.TabIndex = 13;
            this.staticText6.Text = "R$";

            // 
            // txtValueProvision
            // 
            this.txtValueProvision.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValueProvision.DataSourceInformation = null;
            this.txtValueProvision.DataType = Obberel.UI.BoDataType.dt_Money;
            this.txtValueProvision.Enabled = false;
            this.txtValueProvision.Location = new System.Drawing.Point(739, 104);
            this.txtValueProvision.Name = "txtValueProvision";
            this.txtValueProvision.Properties.AllowMouseWheel = false;
            this.txtValueProvision.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtValueProvision.Properties.Appearance.Options.UseFont = true;
            this.txtValueProvision.Properties.Appearance.Options.UseTextOptions = true;
            this.txtValueProvision.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtValueProvision.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtValueProvision.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtValueProvision.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtValueProvision.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtValueProvision.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtValueProvision.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtValueProvision.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtValueProvision.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtValueProvision.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtValueProvision.Properties.AutoHeight = false;
            this.txtValueProvision.Properties.DisplayFormat.FormatString = "n2";
            this.txtValueProvision.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtValueProvision.Properties.EditFormat.FormatString = "n2";
            this.txtValueProvision.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtValueProvision.Properties.Mask.EditMask = "n2";
            this.txtValueProvision.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtValueProvision.Size = new System.Drawing.Size(148, 17);
            this.txtValueProvision.TabIndex = 12;

            // 
            // staticText5
            // 
            this.staticText5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText5.LinkedTo = this.txtValueProvision;
            this.staticText5.Location = new System.Drawing.Point(580, 104);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(159, 17);
            this.staticText5.TabIndex = 11;
            this.staticText5.Text = "Valor a Provisionar";

            // 
            // staticText4
            // 
            this.staticText4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText4.LinkedTo = null;
            this.staticText4.Location = new System.Drawing.Point(691, 53);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(42, 13);
            this.staticText4.TabIndex = 10;
            this.staticText4.Text = "R$";

            // 
            // staticText3
            // 
            this.staticText3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText3.LinkedTo = null;
            this.staticText3.Location = new System.Drawing.Point(691, 158);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(42, 13);
            this.staticText3.TabIndex = 10;
            this.staticText3.Text = "R$";

            // 
            // staticText2
            // 
            this.staticText2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText2.LinkedTo = null;
            this.staticText2.Location = new System.Drawing.Point(691, 89);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(42, 13);
            this.staticText2.TabIndex = 10;
            this.staticText2.Text = "R$";

            // 
            // staticText1
            // 
            this.staticText1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText1.LinkedTo = null;
            this.staticText1.Location = new System.Drawing.Point(691, 71);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(42, 13);
            this.staticText1.TabIndex = 10;
            this.staticText1.Text = "R$";

            // 
            // lblCurrency
            // 
            this.lblCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrency.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCurrency.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCurrency.LinkedTo = null;
            this.lblCurrency.Location = new System.Drawing.Point(691, 34);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(42, 13);
            this.lblCurrency.TabIndex = 10;
            this.lblCurrency.Text = "R$";

            // 
            // txtDiscountTotal
            // 
            this.txtDiscountTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDiscountTotal.DataSourceInformation = null;
            this.txtDiscountTotal.DataType = Obberel.UI.BoDataType.dt_Money;
            this.txtDiscountTotal.Enabled = false;
            this.txtDiscountTotal.Location = new System.Drawing.Point(739, 68);
            this.txtDiscountTotal.Name = "txtDiscountTotal";
            this.txtDiscountTotal.Properties.AllowMouseWheel = false;
            this.txtDiscountTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDiscountTotal.Properties.Appearance.Options.UseFont = true;
            this.txtDiscountTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDiscountTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDiscountTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDiscountTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDiscountTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDiscountTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtDiscountTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDiscountTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDiscountTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDiscountTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDiscountTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDiscountTotal.Properties.AutoHeight = false;
            this.txtDiscountTotal.Properties.DisplayFormat.FormatString = "n2";
            this.txtDiscountTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDiscountTotal.Properties.EditFormat.FormatString = "n2";
            this.txtDiscountTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDiscountTotal.Properties.Mask.EditMask = "n2";
            this.txtDiscountTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDiscountTotal.Size = new System.Drawing.Size(148, 17);
            this.txtDiscountTotal.TabIndex = 9;

            // 
            // lblDiscountTotal
            // 
            this.lblDiscountTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDiscountTotal.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblDiscountTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblDiscountTotal.LinkedTo = this.txtDiscountTotal;
            this.lblDiscountTotal.Location = new System.Drawing.Point(580, 68);
            this.lblDiscountTotal.Name = "lblDiscountTotal";
            this.lblDiscountTotal.Size = new System.Drawing.Size(159, 17);
            this.lblDiscountTotal.TabIndex = 8;
            this.lblDiscountTotal.Text = "Descontos";

            // 
            // txtPayTotal
            // 
            this.txtPayTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPayTotal.DataSourceInformation = null;
            this.txtPayTotal.DataType = Obberel.UI.BoDataType.dt_Money;
            this.txtPayTotal.Enabled = false;
            this.txtPayTotal.Location = new System.Drawing.Point(739, 158);
            this.txtPayTotal.Name = "txtPayTotal";
            this.txtPayTotal.Properties.AllowMouseWheel = false;
            this.txtPayTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPayTotal.Properties.Appearance.Options.UseFont = true;
            this.txtPayTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPayTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPayTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPayTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPayTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPayTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtPayTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPayTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPayTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPayTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPayTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPayTotal.Properties.AutoHeight = false;
            this.txtPayTotal.Properties.DisplayFormat.FormatString = "n2";
            this.txtPayTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPayTotal.Properties.EditFormat.FormatString = "n2";
            this.txtPayTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPayTotal.Properties.Mask.EditMask = "n2";
            this.txtPayTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPayTotal.Size = new System.Drawing.Size(148, 17);
            this.txtPayTotal.TabIndex = 7;

            // 
            // txtTaxTotal
            // 
            this.txtTaxTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxTotal.DataSourceInformation = null;
            this.txtTaxTotal.DataType = Obberel.UI.BoDataType.dt_Money;
            this.txtTaxTotal.Enabled = false;
            this.txtTaxTotal.Location = new System.Drawing.Point(739, 86);
            this.txtTaxTotal.Name = "txtTaxTotal";
            this.txtTaxTotal.Properties.AllowMouseWheel = false;
            this.txtTaxTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtTaxTotal.Properties.Appearance.Options.UseFont = true;
            this.txtTaxTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTaxTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTaxTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtTaxTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtTaxTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtTaxTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtTaxTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtTaxTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtTaxTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtTaxTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtTaxTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtTaxTotal.Properties.AutoHeight = false;
            this.txtTaxTotal.Properties.DisplayFormat.FormatString = "n2";
            this.txtTaxTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTaxTotal.Properties.EditFormat.FormatString = "n2";
            this.txtTaxTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTaxTotal.Properties.Mask.EditMask = "n2";
            this.txtTaxTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTaxTotal.Size = new System.Drawing.Size(148, 17);
            this.txtTaxTotal.TabIndex = 6;

            // 
            // txtGuaranteeTotal
            // 
            this.txtGuaranteeTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGuaranteeTotal.DataSourceInformation = null;
            this.txtGuaranteeTotal.DataType = Obberel.UI.BoDataType.dt_Money;
            this.txtGuaranteeTotal.Enabled = false;
            this.txtGuaranteeTotal.Location = new System.Drawing.Point(739, 50);
            this.txtGuaranteeTotal.Name = "txtGuaranteeTotal";
            this.txtGuaranteeTotal.Properties.AllowMouseWheel = false;
            this.txtGuaranteeTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtGuaranteeTotal.Properties.Appearance.Options.UseFont = true;
            this.txtGuaranteeTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtGuaranteeTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtGuaranteeTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtGuaranteeTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtGuaranteeTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtGuaranteeTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtGuaranteeTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtGuaranteeTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtGuaranteeTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtGuaranteeTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtGuaranteeTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtGuaranteeTotal.Properties.AutoHeight = false;
            this.txtGuaranteeTotal.Properties.DisplayFormat.FormatString = "n2";
            this.txtGuaranteeTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtGuaranteeTotal.Properties.EditFormat.FormatString = "n2";
            this.txtGuaranteeTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtGuaranteeTotal.Properties.Mask.EditMask = "n2";
            this.txtGuaranteeTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtGuaranteeTotal.Size = new System.Drawing.Size(148, 17);
            this.txtGuaranteeTotal.TabIndex = 5;

            // 
            // txtDocTotal
            // 
            this.txtDocTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDocTotal.DataSourceInformation = null;
            this.txtDocTotal.DataType = Obberel.UI.BoDataType.dt_Money;
            this.txtDocTotal.Enabled = false;
            this.txtDocTotal.Location = new System.Drawing.Point(739, 32);
            this.txtDocTotal.Name = "txtDocTotal";
            this.txtDocTotal.Properties.AllowMouseWheel = false;
            this.txtDocTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDocTotal.Properties.Appearance.Options.UseFont = true;
            this.txtDocTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDocTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDocTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDocTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDocTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDocTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtDocTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDocTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDocTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDocTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDocTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDocTotal.Properties.AutoHeight = false;
            this.txtDocTotal.Properties.DisplayFormat.FormatString = "n2";
            this.txtDocTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDocTotal.Properties.EditFormat.FormatString = "n2";
            this.txtDocTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDocTotal.Properties.Mask.EditMask = "n2";
            this.txtDocTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDocTotal.Size = new System.Drawing.Size(148, 17);
            this.txtDocTotal.TabIndex = 5;

            // 
            // lblPayTotal
            // 
            this.lblPayTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPayTotal.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblPayTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblPayTotal.LinkedTo = this.txtPayTotal;
            this.lblPayTotal.Location = new System.Drawing.Point(580, 158);
            this.lblPayTotal.Name = "lblPayTotal";
            this.lblPayTotal.Size = new System.Drawing.Size(159, 17);
            this.lblPayTotal.TabIndex = 4;
            this.lblPayTotal.Text = "Total Pagamento";

            // 
            // lblGuaranteeTotal
            // 
            this.lblGuaranteeTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGuaranteeTotal.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblGuaranteeTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblGuaranteeTotal.LinkedTo = this.txtGuaranteeTotal;
            this.lblGuaranteeTotal.Location = new System.Drawing.Point(580, 50);
            this.lblGuaranteeTotal.Name = "lblGuaranteeTotal";
            this.lblGuaranteeTotal.Size = new System.Drawing.Size(159, 17);
            this.lblGuaranteeTotal.TabIndex = 2;
            this.lblGuaranteeTotal.Text = "Caução";

            // 
            // lblTaxTotal
            // 
            this.lblTaxTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTaxTotal.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblTaxTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblTaxTotal.LinkedTo = this.txtTaxTotal;
            this.lblTaxTotal.Location = new System.Drawing.Point(580, 86);
            this.lblTaxTotal.Name = "lblTaxTotal";
            this.lblTaxTotal.Size = new System.Drawing.Size(159, 17);
            this.lblTaxTotal.TabIndex = 3;
            this.lblTaxTotal.Text = "Impostos";

            // 
            // lblDocTotal
            // 
            this.lblDocTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocTotal.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblDocTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblDocTotal.LinkedTo = this.txtDocTotal;
            this.lblDocTotal.Location = new System.Drawing.Point(580, 32);
            this.lblDocTotal.Name = "lblDocTotal";
            this.lblDocTotal.Size = new System.Drawing.Size(159, 17);
            this.lblDocTotal.TabIndex = 2;
            this.lblDocTotal.Text = "Total Medido";

            // 
            // txtComments
            // 
            this.txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtComments.DataSourceInformation = null;
            this.txtComments.Location = new System.Drawing.Point(139, 70);
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(328, 105);
            this.txtComments.TabIndex = 1;

            // 
            // lblComments
            // 
            this.lblComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblComments.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblComments.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblComments.LinkedTo = this.txtComments;
            this.lblComments.Location = new System.Drawing.Point(6, 70);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(133, 105);
            this.lblComments.TabIndex = 0;
            this.lblComments.Text = "Observação:";

            // 
            // dropDownButtonService
            // 
            this.dropDownButtonService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dropDownButtonService.DropDownControl = this.popupMenuService;
            this.dropDownButtonService.Location = new System.Drawing.Point(166, 532);
            this.dropDownButtonService.Name = "dropDownButtonService";
            this.dropDownButtonService.Size = new System.Drawing.Size(127, 23);
            this.dropDownButtonService.TabIndex = 70;
            this.dropDownButtonService.Text = "Você também pode:";

            // 
            // popupMenuService
            // 
            this.popupMenuService.DrawMenuSideStrip = DevExpress.Utils.DefaultBoolean.False;
            this.popupMenuService.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemCreateActivity),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemViewActivities)});
            this.popupMenuService.Manager = this.barManagerService;
            this.popupMenuService.Name = "popupMenuService";

            // 
            // itemCreateActivity
            // 
            this.itemCreateActivity.Caption = " Criar atividade";
            this.itemCreateActivity.Id = 5;
            this.itemCreateActivity.Name = "itemCreateActivity";
            this.itemCreateActivity.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCreateActivity_ItemClick);

            // 
            // itemViewActivities
            // 
            this.itemViewActivities.Caption = " Ver atividades relacionadas";
            this.itemViewActivities.Id = 8;
            this.itemViewActivities.Name = "itemViewActivities";
            this.itemViewActivities.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemViewActivities_ItemClick);

            // 
            // barManagerService
            // 
            this.barManagerService.DockControls.Add(this.barDockControl1);
            this.barManagerService.DockControls.Add(this.barDockControl2);
            this.barManagerService.DockControls.Add(this.barDockControl3);
            this.barManagerService.DockControls.Add(this.barDockControl4);
            this.barManagerService.Form = this;
            this.barManagerService.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.itemCreateService,
            this.itemCreateActivity,
            this.itemViewServices,
            this.itemViewActivities});
            this.barManagerService.MaxItemId = 9;

            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Manager = this.barManagerService;
            this.barDockControl1.Size = new System.Drawing.Size(910, 0);

            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 567);
            this.barDockControl2.Manager = this.barManagerService;
            this.barDockControl2.Size = new System.Drawing.Size(910, 0);

            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Manager = this.barManagerService;
            this.barDockControl3.Size = new System.Drawing.Size(0, 567);

            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(910, 0);
            this.barDockControl4.Manager = this.barManagerService;
            this.barDockControl4.Size = new System.Drawing.Size(0, 567);

            // 
            // itemCreateService
            // 
            this.itemCreateService.Caption = " Criar serviço";
            this.itemCreateService.Id = 3;
            this.itemCreateService.Name = "itemCreateService";

            // 
            // itemViewServices
            // 
            this.itemViewServices.Caption = " Ver chamados de serviços relacionados";
            this.itemViewServices.Id = 7;
            this.itemViewServices.Name = "itemViewServices";

            // 
            // staticText13
            // 
            this.staticText13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText13.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText13.LinkedTo = null;
            this.staticText13.Location = new System.Drawing.Point(691, 140);
            this.staticText13.Name = "staticText13";
            this.staticText13.Size = new System.Drawing.Size(42, 13);
            this.staticText13.TabIndex = 85;
            this.staticText13.Text = "R$";

            // 
            // lkAdditionalExpenses
            // 
            this.lkAdditionalExpenses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lkAdditionalExpenses.LinkedTo = null;
            this.lkAdditionalExpenses.Location = new System.Drawing.Point(671, 143);
            this.lkAdditionalExpenses.Name = "lkAdditionalExpenses";
            this.lkAdditionalExpenses.Size = new System.Drawing.Size(13, 10);
            this.lkAdditionalExpenses.TabIndex = 84;
            this.lkAdditionalExpenses.Text = "linkedButton2";
            this.lkAdditionalExpenses.Click += new System.EventHandler(this.lkAdditionalExpenses_Click);

            // 
            // lbAdditionalExpenses
            // 
            this.lbAdditionalExpenses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbAdditionalExpenses.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbAdditionalExpenses.LinkedTo = this.txtAdditionalExpenses;
            this.lbAdditionalExpenses.Location = new System.Drawing.Point(580, 140);
            this.lbAdditionalExpenses.Name = "lbAdditionalExpenses";
            this.lbAdditionalExpenses.Size = new System.Drawing.Size(159, 17);
            this.lbAdditionalExpenses.TabIndex = 83;
            this.lbAdditionalExpenses.Text = "Despesas";

            // 
            // txtAdditionalExpenses
            // 
            this.txtAdditionalExpenses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdditionalExpenses.DataSourceInformation = null;
            this.txtAdditionalExpenses.DataType = Obberel.UI.BoDataType.dt_Money;
            this.txtAdditionalExpenses.Enabled = false;
            this.txtAdditionalExpenses.Location = new System.Drawing.Point(739, 140);
            this.txtAdditionalExpenses.Name = "txtAdditionalExpenses";
            this.txtAdditionalExpenses.Properties.AllowMouseWheel = false;
            this.txtAdditionalExpenses.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtAdditionalExpenses.Properties.Appearance.Options.UseFont = true;
            this.txtAdditionalExpenses.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAdditionalExpenses.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtAdditionalExpenses.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtAdditionalExpenses.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtAdditionalExpenses.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtAdditionalExpenses.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtAdditionalExpenses.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtAdditionalExpenses.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtAdditionalExpenses.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtAdditionalExpenses.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtAdditionalExpenses.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtAdditionalExpenses.Properties.AutoHeight = false;
            this.txtAdditionalExpenses.Properties.DisplayFormat.FormatString = "n2";
            this.txtAdditionalExpenses.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAdditionalExpenses.Properties.EditFormat.FormatString = "n2";
            this.txtAdditionalExpenses.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAdditionalExpenses.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtAdditionalExpenses.Properties.MaskSettings.Set("mask", "n2");
            this.txtAdditionalExpenses.Size = new System.Drawing.Size(148, 17);
            this.txtAdditionalExpenses.TabIndex = 82;

            // 
            // Appearance.Options
            // 
            this.Appearance.Options.UseFont = true;

            // 
            // $this
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(910, 567);
            this.Controls.Add(this.dropDownButtonService);
            this.Controls.Add(this.splitClient);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.IconOptions.ShowIcon = false;
            this.Name = "MeasurementForm";
            this.Text = "Medição";
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel1)).EndInit();
            this.splitClient.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel2)).EndInit();
            this.splitClient.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).EndInit();
            this.splitClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editDateTermFinal.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTermFinal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTermInitial.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTermInitial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtButtonGroupName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroupNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatusInvoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInvoiceCardName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocEntry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlternateNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sequenceNumberEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel1)).EndInit();
            this.splitContent.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel2)).EndInit();
            this.splitContent.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent)).EndInit();
            this.splitContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tblContract)).EndInit();
            this.tblContract.ResumeLayout(false);
            this.pageContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewLine)).EndInit();
            this.pageDiscount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDisc.Panel1)).EndInit();
            this.splitDisc.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDisc.Panel2)).EndInit();
            this.splitDisc.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDisc)).EndInit();
            this.splitDisc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDiscount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDiscount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewTax)).EndInit();
            this.pageDoc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs.Panel1)).EndInit();
            this.splitDocs.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs.Panel2)).EndInit();
            this.splitDocs.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs)).EndInit();
            this.splitDocs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnDoc)).EndInit();
            this.pnDoc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAttach)).EndInit();
            this.contextMenuStripAttach.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAtach)).EndInit();
            this.pageProduct.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnUndName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUndId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMsrProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMsrProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTX_CodCei.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDownPays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValueProvision.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscountTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaxTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGuaranteeTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAdditionalExpenses.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
