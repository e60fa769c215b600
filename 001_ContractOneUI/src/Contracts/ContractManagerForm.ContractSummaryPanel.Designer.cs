using Obberel.UI;
using Obberel.UI.Controller.Form;
using ContractOne.UI.ExtentionsUI;
using Obberel.UI.Controller.Table;

namespace ContractOne.UI.Contracts
{
    public partial class ContractManagerForm
    {
        private void InitializeComponentPart3()
        {
            #region editTextGuaranteeBalance...
            editTextGuaranteeBalance.Properties.ReadOnly = true;
            editTextGuaranteeBalance.Size = new System.Drawing.Size(80, 17);
            DevExpress.Utils.SuperToolTip superToolTipGuarantee = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleGuarantee = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItemGuarantee = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorGuarantee = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipFooterGuarantee = new DevExpress.Utils.ToolTipTitleItem();
            toolTipTitleGuarantee.Text = "Total retido";
            toolTipItemGuarantee.LeftIndent = 6;
            toolTipItemGuarantee.Text = "Representa o saldo em retenções.";
            toolTipFooterGuarantee.LeftIndent = 6;
            toolTipFooterGuarantee.Text = "Todo o valor retido não provisionado.";
            superToolTipGuarantee.Items.Add(toolTipTitleGuarantee);
            superToolTipGuarantee.Items.Add(toolTipItemGuarantee);
            superToolTipGuarantee.Items.Add(toolTipSeparatorGuarantee);
            superToolTipGuarantee.Items.Add(toolTipFooterGuarantee);
            editTextGuaranteeBalance.SuperTip = superToolTipGuarantee;
            editTextGuaranteeBalance.TabIndex = 123;
            #endregion editTextGuaranteeBalance...

            #region staticText2...
            staticText2.Font = new System.Drawing.Font("Tahoma", 6.6f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText2.ForeColor = System.Drawing.Color.Blue;
            staticText2.LinkedTo = null;
            staticText2.Location = new System.Drawing.Point(555, 28);
            staticText2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText2.Name = "staticText2";
            staticText2.Size = new System.Drawing.Size(12, 14);
            staticText2.TabIndex = 125;
            staticText2.Text = "+";
            #endregion staticText2...

            #region staticText3...
            staticText3.Font = new System.Drawing.Font("Tahoma", 8.25f);
            staticText3.ForeColor = System.Drawing.Color.Black;
            staticText3.LinkedTo = editTextGuaranteeBalance;
            staticText3.Location = new System.Drawing.Point(485, 26);
            staticText3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText3.Name = "staticText3";
            staticText3.Size = new System.Drawing.Size(84, 17);
            staticText3.TabIndex = 124;
            staticText3.Text = "Retenções";
            #endregion staticText3...

            #region LinkedButtonContract...
            LinkedButtonContract.Font = new System.Drawing.Font("Tahoma", 8f);
            LinkedButtonContract.LinkedTo = null;
            LinkedButtonContract.Location = new System.Drawing.Point(79, 5);
            LinkedButtonContract.Margin = new System.Windows.Forms.Padding(4);
            LinkedButtonContract.Name = "LinkedButtonContract";
            LinkedButtonContract.Size = new System.Drawing.Size(15, 16);
            LinkedButtonContract.TabIndex = 122;
            #endregion LinkedButtonContract...

            #region editTextContractValue...
            editTextContractValue.DataSourceInformation = null;
            editTextContractValue.DataType = Obberel.UI.BoDataType.dt_SUM;
            editTextContractValue.DecimalPlaces = 6;
            editTextContractValue.Location = new System.Drawing.Point(569, 7);
            editTextContractValue.Margin = new System.Windows.Forms.Padding(4);
            editTextContractValue.Name = "editTextContractValue";
            editTextContractValue.Properties.AllowMouseWheel = false;
            editTextContractValue.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            editTextContractValue.Properties.Appearance.Options.UseFont = true;
            editTextContractValue.Properties.Appearance.Options.UseTextOptions = true;
            editTextContractValue.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            editTextContractValue.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextContractValue.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextContractValue.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextContractValue.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextContractValue.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextContractValue.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextContractValue.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextContractValue.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextContractValue.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextContractValue.Properties.AutoHeight = false;
            editTextContractValue.Properties.DisplayFormat.FormatString = "n6";
            editTextContractValue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextContractValue.Properties.EditFormat.FormatString = "n6";
            editTextContractValue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextContractValue.Properties.Mask.EditMask = "n6";
            editTextContractValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            editTextContractValue.Properties.ReadOnly = true;
            editTextContractValue.Size = new System.Drawing.Size(80, 17);
            editTextContractValue.TabIndex = 87;
            editTextContractValue.ToolTip = "Valor total contratado";
            #endregion editTextContractValue...

            #region staticText70...
            staticText70.Font = new System.Drawing.Font("Tahoma", 6.6f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText70.ForeColor = System.Drawing.Color.Blue;
            staticText70.LinkedTo = null;
            staticText70.Location = new System.Drawing.Point(555, 7);
            staticText70.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText70.Name = "staticText70";
            staticText70.Size = new System.Drawing.Size(10, 14);
            staticText70.TabIndex = 109;
            staticText70.Text = "+";
            #endregion staticText70...

            #region staticText69...
            staticText69.Font = new System.Drawing.Font("Tahoma", 6.6f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText69.ForeColor = System.Drawing.Color.Blue;
            staticText69.LinkedTo = null;
            staticText69.Location = new System.Drawing.Point(390, 7);
            staticText69.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText69.Name = "staticText69";
            staticText69.Size = new System.Drawing.Size(10, 14);
            staticText69.TabIndex = 108;
            staticText69.Text = "+";
            #endregion staticText69...

            #region linkedButtonContractBalance...
            linkedButtonContractBalance.LinkedTo = null;
            linkedButtonContractBalance.Location = new System.Drawing.Point(714, 26);
            linkedButtonContractBalance.Margin = new System.Windows.Forms.Padding(4);
            linkedButtonContractBalance.Name = "linkedButtonContractBalance";
            linkedButtonContractBalance.Size = new System.Drawing.Size(16, 14);
            linkedButtonContractBalance.TabIndex = 107;
            linkedButtonContractBalance.Text = "linkedButton1";
            linkedButtonContractBalance.Click += new System.EventHandler(linkedButtonContractBalance_Click);
            #endregion linkedButtonContractBalance...

            #region editTextContractDesagreement...
            editTextContractDesagreement.DataSourceInformation = null;
            editTextContractDesagreement.DataType = Obberel.UI.BoDataType.dt_SUM;
            editTextContractDesagreement.DecimalPlaces = 6;
            editTextContractDesagreement.Location = new System.Drawing.Point(402, 26);
            editTextContractDesagreement.Margin = new System.Windows.Forms.Padding(4);
            editTextContractDesagreement.Name = "editTextContractDesagreement";
            editTextContractDesagreement.Properties.AllowMouseWheel = false;
            editTextContractDesagreement.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            editTextContractDesagreement.Properties.Appearance.Options.UseFont = true;
            editTextContractDesagreement.Properties.Appearance.Options.UseTextOptions = true;
            editTextContractDesagreement.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            editTextContractDesagreement.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextContractDesagreement.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextContractDesagreement.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextContractDesagreement.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextContractDesagreement.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextContractDesagreement.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextContractDesagreement.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextContractDesagreement.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextContractDesagreement.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextContractDesagreement.Properties.AutoHeight = false;
            editTextContractDesagreement.Properties.DisplayFormat.FormatString = "n6";
            editTextContractDesagreement.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextContractDesagreement.Properties.EditFormat.FormatString = "n6";
            editTextContractDesagreement.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextContractDesagreement.Properties.Mask.EditMask = "n6";
            editTextContractDesagreement.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            editTextContractDesagreement.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            editTextContractDesagreement.Properties.MaskSettings.Set("mask", "n6");
            editTextContractDesagreement.Properties.ReadOnly = true;
            editTextContractDesagreement.Size = new System.Drawing.Size(80, 17);
            editTextContractDesagreement.TabIndex = 102;
            #endregion editTextContractDesagreement...

            #region staticText42...
            staticText42.Font = new System.Drawing.Font("Tahoma", 6.6f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText42.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            staticText42.LinkedTo = null;
            staticText42.Location = new System.Drawing.Point(391, 25);
            staticText42.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText42.Name = "staticText42";
            staticText42.Size = new System.Drawing.Size(10, 14);
            staticText42.TabIndex = 101;
            staticText42.Text = "- ";
            #endregion staticText42...

            #region staticText43...
            staticText43.Font = new System.Drawing.Font("Tahoma", 8.25f);
            staticText43.ForeColor = System.Drawing.Color.Black;
            staticText43.LinkedTo = editTextContractDesagreement;
            staticText43.Location = new System.Drawing.Point(327, 26);
            staticText43.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText43.Name = "staticText43";
            staticText43.Size = new System.Drawing.Size(75, 17);
            staticText43.TabIndex = 100;
            staticText43.Text = "Distrato";
            #endregion staticText43...

            #region  editTextContractMsrTotal...
            editTextContractMsrTotal.DataSourceInformation = null;
            editTextContractMsrTotal.DataType = Obberel.UI.BoDataType.dt_SUM;
            editTextContractMsrTotal.DecimalPlaces = 6;
            editTextContractMsrTotal.Location = new System.Drawing.Point(95, 26);
            editTextContractMsrTotal.Margin = new System.Windows.Forms.Padding(4);
            editTextContractMsrTotal.Name = "editTextContractMsrTotal";
            editTextContractMsrTotal.Properties.AllowMouseWheel = false;
            editTextContractMsrTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            editTextContractMsrTotal.Properties.Appearance.Options.UseFont = true;
            editTextContractMsrTotal.Properties.Appearance.Options.UseTextOptions = true;
            editTextContractMsrTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            editTextContractMsrTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextContractMsrTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextContractMsrTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextContractMsrTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextContractMsrTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextContractMsrTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextContractMsrTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextContractMsrTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextContractMsrTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextContractMsrTotal.Properties.AutoHeight = false;
            editTextContractMsrTotal.Properties.DisplayFormat.FormatString = "n6";
            editTextContractMsrTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextContractMsrTotal.Properties.EditFormat.FormatString = "n6";
            editTextContractMsrTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextContractMsrTotal.Properties.Mask.EditMask = "n6";
            editTextContractMsrTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            editTextContractMsrTotal.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            editTextContractMsrTotal.Properties.MaskSettings.Set("mask", "n6");
            editTextContractMsrTotal.Properties.ReadOnly = true;
            editTextContractMsrTotal.Size = new System.Drawing.Size(80, 17);
            editTextContractMsrTotal.TabIndex = 99;
            editTextContractMsrTotal.ToolTip = "Total de medições";
            #endregion editTextContractMsrTotal...

            #region staticText44...
            staticText44.Font = new System.Drawing.Font("Tahoma", 6.6f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText44.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            staticText44.LinkedTo = null;
            staticText44.Location = new System.Drawing.Point(83, 26);
            staticText44.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText44.Name = "staticText44";
            staticText44.Size = new System.Drawing.Size(8, 14);
            staticText44.TabIndex = 98;
            staticText44.Text = "- ";
            #endregion staticText44...

            #region staticText45...
            staticText45.Font = new System.Drawing.Font("Tahoma", 8.25f);
            staticText45.ForeColor = System.Drawing.Color.Black;
            staticText45.LinkedTo = editTextContractMsrTotal;
            staticText45.Location = new System.Drawing.Point(6, 26);
            staticText45.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText45.Name = "staticText45";
            staticText45.Size = new System.Drawing.Size(89, 17);
            staticText45.TabIndex = 97;
            staticText45.Text = "Medições";
            #endregion staticText45...

            #region staticText46...
            staticText46.Font = new System.Drawing.Font("Tahoma", 8.25f);
            staticText46.ForeColor = System.Drawing.Color.Black;
            staticText46.LinkedTo = editTextContractValue;
            staticText46.Location = new System.Drawing.Point(485, 7);
            staticText46.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText46.Name = "staticText46";
            staticText46.Size = new System.Drawing.Size(84, 17);
            staticText46.TabIndex = 94;
            staticText46.Text = "Contratado";
            #endregion staticText46...

            #region editTextContractAddiviteTotal...
            editTextContractAddiviteTotal.DataSourceInformation = null;
            editTextContractAddiviteTotal.DataType = Obberel.UI.BoDataType.dt_SUM;
            editTextContractAddiviteTotal.DecimalPlaces = 6;
            editTextContractAddiviteTotal.Location = new System.Drawing.Point(402, 7);
            editTextContractAddiviteTotal.Margin = new System.Windows.Forms.Padding(4);
            editTextContractAddiviteTotal.Name = "editTextContractAddiviteTotal";
            editTextContractAddiviteTotal.Properties.AllowMouseWheel = false;
            editTextContractAddiviteTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            editTextContractAddiviteTotal.Properties.Appearance.Options.UseFont = true;
            editTextContractAddiviteTotal.Properties.Appearance.Options.UseTextOptions = true;
            editTextContractAddiviteTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            editTextContractAddiviteTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextContractAddiviteTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextContractAddiviteTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextContractAddiviteTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextContractAddiviteTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextContractAddiviteTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextContractAddiviteTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextContractAddiviteTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextContractAddiviteTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextContractAddiviteTotal.Properties.AutoHeight = false;
            editTextContractAddiviteTotal.Properties.DisplayFormat.FormatString = "n6";
            editTextContractAddiviteTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextContractAddiviteTotal.Properties.EditFormat.FormatString = "n6";
            editTextContractAddiviteTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextContractAddiviteTotal.Properties.Mask.EditMask = "n6";
            editTextContractAddiviteTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            editTextContractAddiviteTotal.Properties.ReadOnly = true;
            editTextContractAddiviteTotal.Size = new System.Drawing.Size(80, 17);
            editTextContractAddiviteTotal.TabIndex = 93;
            #endregion editTextContractAddiviteTotal...

            #region staticText47...
            staticText47.Font = new System.Drawing.Font("Tahoma", 8.25f);
            staticText47.ForeColor = System.Drawing.Color.Black;
            staticText47.LinkedTo = editTextContractAddiviteTotal;
            staticText47.Location = new System.Drawing.Point(327, 7);
            staticText47.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText47.Name = "staticText47";
            staticText47.Size = new System.Drawing.Size(75, 17);
            staticText47.TabIndex = 92;
            staticText47.Text = "Aditivos";
            #endregion staticText47...

            #region editTextContractInitValue...
            editTextContractInitValue.DataSourceInformation = null;
            editTextContractInitValue.DataType = Obberel.UI.BoDataType.dt_SUM;
            editTextContractInitValue.DecimalPlaces = 6;
            editTextContractInitValue.Location = new System.Drawing.Point(244, 7);
            editTextContractInitValue.Margin = new System.Windows.Forms.Padding(4);
            editTextContractInitValue.Name = "editTextContractInitValue";
            editTextContractInitValue.Properties.AllowMouseWheel = false;
            editTextContractInitValue.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            editTextContractInitValue.Properties.Appearance.Options.UseFont = true;
            editTextContractInitValue.Properties.Appearance.Options.UseTextOptions = true;
            editTextContractInitValue.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            editTextContractInitValue.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextContractInitValue.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextContractInitValue.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextContractInitValue.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextContractInitValue.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextContractInitValue.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextContractInitValue.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextContractInitValue.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextContractInitValue.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextContractInitValue.Properties.AutoHeight = false;
            editTextContractInitValue.Properties.DisplayFormat.FormatString = "n6";
            editTextContractInitValue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextContractInitValue.Properties.EditFormat.FormatString = "n6";
            editTextContractInitValue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextContractInitValue.Properties.Mask.EditMask = "n6";
            editTextContractInitValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            editTextContractInitValue.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            editTextContractInitValue.Properties.MaskSettings.Set("mask", "n6");
            editTextContractInitValue.Properties.ReadOnly = true;
            editTextContractInitValue.Size = new System.Drawing.Size(80, 17);
            editTextContractInitValue.TabIndex = 91;
            editTextContractInitValue.ToolTip = "Valor inicial do contrato";
            #endregion editTextContractInitValue...

            #region staticText48...
            staticText48.Font = new System.Drawing.Font("Tahoma", 8.25f);
            staticText48.LinkedTo = editTextContractBalance;
            staticText48.Location = new System.Drawing.Point(652, 26);
            staticText48.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText48.Name = "staticText48";
            staticText48.Size = new System.Drawing.Size(79, 17);
            staticText48.TabIndex = 89;
            staticText48.Text = "Saldo";
            #endregion staticText48...

            #region  editTextContractBalance...
            editTextContractBalance.DataSourceInformation = null;
            editTextContractBalance.DataType = Obberel.UI.BoDataType.dt_SUM;
            editTextContractBalance.DecimalPlaces = 6;
            editTextContractBalance.Location = new System.Drawing.Point(731, 26);
            editTextContractBalance.Margin = new System.Windows.Forms.Padding(4);
            editTextContractBalance.Name = "editTextContractBalance";
            editTextContractBalance.Properties.AllowMouseWheel = false;
            editTextContractBalance.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            editTextContractBalance.Properties.Appearance.Options.UseFont = true;
            editTextContractBalance.Properties.Appearance.Options.UseTextOptions = true;
            editTextContractBalance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            editTextContractBalance.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextContractBalance.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextContractBalance.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextContractBalance.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextContractBalance.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextContractBalance.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextContractBalance.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextContractBalance.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextContractBalance.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextContractBalance.Properties.AutoHeight = false;
            editTextContractBalance.Properties.DisplayFormat.FormatString = "n6";
            editTextContractBalance.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextContractBalance.Properties.EditFormat.FormatString = "n6";
            editTextContractBalance.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextContractBalance.Properties.Mask.EditMask = "n6";
            editTextContractBalance.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            editTextContractBalance.Properties.ReadOnly = true;
            editTextContractBalance.Size = new System.Drawing.Size(93, 17);
            editTextContractBalance.TabIndex = 86;
            editTextContractBalance.ToolTip = "Saldo atual do contrato";
            #endregion editTextContractBalance...

            #region editTextContractInitMsr...
            editTextContractInitMsr.DataSourceInformation = null;
            editTextContractInitMsr.DataType = Obberel.UI.BoDataType.dt_SUM;
            editTextContractInitMsr.DecimalPlaces = 6;
            editTextContractInitMsr.Location = new System.Drawing.Point(244, 26);
            editTextContractInitMsr.Margin = new System.Windows.Forms.Padding(4);
            editTextContractInitMsr.Name = "editTextContractInitMsr";
            editTextContractInitMsr.Properties.AllowMouseWheel = false;
            editTextContractInitMsr.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            editTextContractInitMsr.Properties.Appearance.Options.UseFont = true;
            editTextContractInitMsr.Properties.Appearance.Options.UseTextOptions = true;
            editTextContractInitMsr.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            editTextContractInitMsr.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextContractInitMsr.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextContractInitMsr.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextContractInitMsr.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextContractInitMsr.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextContractInitMsr.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextContractInitMsr.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextContractInitMsr.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextContractInitMsr.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextContractInitMsr.Properties.AutoHeight = false;
            editTextContractInitMsr.Properties.DisplayFormat.FormatString = "n6";
            editTextContractInitMsr.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextContractInitMsr.Properties.EditFormat.FormatString = "n6";
            editTextContractInitMsr.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextContractInitMsr.Properties.Mask.EditMask = "n6";
            editTextContractInitMsr.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            editTextContractInitMsr.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            editTextContractInitMsr.Properties.MaskSettings.Set("mask", "n6");
            editTextContractInitMsr.Properties.ReadOnly = true;
            editTextContractInitMsr.Size = new System.Drawing.Size(80, 17);
            editTextContractInitMsr.TabIndex = 88;
            editTextContractInitMsr.ToolTip = "Medição Inicial";
            #endregion editTextContractInitMsr...

            #region linkedButtonContractDisagrement...
            linkedButtonContractDisagrement.LinkedTo = null;
            linkedButtonContractDisagrement.Location = new System.Drawing.Point(0, 0);
            linkedButtonContractDisagrement.Name = "linkedButtonContractDisagrement";
            linkedButtonContractDisagrement.Size = new System.Drawing.Size(0, 0);
            linkedButtonContractDisagrement.TabIndex = 110;
            #endregion linkedButtonContractDisagrement...

            #region staticText49...
            staticText49.Font = new System.Drawing.Font("Tahoma", 8.25f);
            staticText49.LinkedTo = editTextContract;
            staticText49.Location = new System.Drawing.Point(6, 7);
            staticText49.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText49.Name = "staticText49";
            staticText49.Size = new System.Drawing.Size(89, 17);
            staticText49.TabIndex = 84;
            staticText49.Text = "Contrato";
            #endregion staticText49...

            #region  editTextContract...
            editTextContract.DataSourceInformation = null;
            editTextContract.DecimalPlaces = 6;
            editTextContract.Location = new System.Drawing.Point(95, 7);
            editTextContract.Margin = new System.Windows.Forms.Padding(4);
            editTextContract.Name = "editTextContract";
            editTextContract.Properties.AllowMouseWheel = false;
            editTextContract.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            editTextContract.Properties.Appearance.Options.UseFont = true;
            editTextContract.Properties.Appearance.Options.UseTextOptions = true;
            editTextContract.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextContract.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextContract.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextContract.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextContract.Properties.AutoHeight = false;
            editTextContract.Properties.DisplayFormat.FormatString = "f0";
            editTextContract.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextContract.Properties.EditFormat.FormatString = "f0";
            editTextContract.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextContract.Properties.ReadOnly = true;
            editTextContract.Size = new System.Drawing.Size(80, 17);
            editTextContract.TabIndex = 83;
            #endregion editTextContract...

            #region staticText50...
            staticText50.Font = new System.Drawing.Font("Tahoma", 6.6f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText50.ForeColor = System.Drawing.Color.Blue;
            staticText50.LinkedTo = null;
            staticText50.Location = new System.Drawing.Point(227, 7);
            staticText50.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText50.Name = "staticText50";
            staticText50.Size = new System.Drawing.Size(15, 14);
            staticText50.TabIndex = 105;
            staticText50.Text = "+";
            #endregion staticText50...

            #region  staticText51...
            staticText51.Font = new System.Drawing.Font("Tahoma", 6.6f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText51.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            staticText51.LinkedTo = null;
            staticText51.Location = new System.Drawing.Point(228, 25);
            staticText51.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText51.Name = "staticText51";
            staticText51.Size = new System.Drawing.Size(12, 14);
            staticText51.TabIndex = 96;
            staticText51.Text = "- ";
            #endregion staticText51...

            #region staticText52...
            staticText52.Font = new System.Drawing.Font("Tahoma", 8.25f);
            staticText52.ForeColor = System.Drawing.Color.Black;
            staticText52.LinkedTo = editTextContractInitMsr;
            staticText52.Location = new System.Drawing.Point(178, 26);
            staticText52.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText52.Name = "staticText52";
            staticText52.Size = new System.Drawing.Size(66, 17);
            staticText52.TabIndex = 95;
            staticText52.Text = "Inicial";
            #endregion staticText52...

            #region staticText53...
            staticText53.Font = new System.Drawing.Font("Tahoma", 8.25f);
            staticText53.LinkedTo = editTextContractInitValue;
            staticText53.Location = new System.Drawing.Point(178, 7);
            staticText53.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            staticText53.Name = "staticText53";
            staticText53.Size = new System.Drawing.Size(66, 17);
            staticText53.TabIndex = 90;
            staticText53.Text = "Inicial";
            #endregion staticText53...

            #region Initialize tabControlContract...
            tabControlContract.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlContract.Location = new System.Drawing.Point(0, 0);
            tabControlContract.Name = "tabControlContract";
            tabControlContract.SelectedTabPage = xtraTabPageContract;
            tabControlContract.Size = new System.Drawing.Size(1010, 491);
            tabControlContract.TabIndex = 0;
            tabControlContract.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPageContract, xtraTabPageAdditive, xtraTabPageDownPmt, xtraTabPageMeasurement, xtraTabPageDisagrament, xtraTabPageGuarantee, xtraTabPageContractModification });
            #endregion Initialize tabControlContract...

            #region  xtraTabPageContract...
            xtraTabPageContract.Controls.Add(spliContainerContract);
            xtraTabPageContract.Name = "xtraTabPageContract";
            xtraTabPageContract.Size = new System.Drawing.Size(1003, 464);
            xtraTabPageContract.TabPageWidth = 55;
            xtraTabPageContract.Text = "Contrato";
            #endregion xtraTabPageContract...

            #region spliContainerContract...
            spliContainerContract.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainerContract.Horizontal = false;
            spliContainerContract.Location = new System.Drawing.Point(0, 0);
            spliContainerContract.Name = "spliContainerContract";
            spliContainerContract.Panel1.Controls.Add(editTextSearch);
            spliContainerContract.Panel1.Controls.Add(staticText1);
            spliContainerContract.Panel1.Controls.Add(dataGridContract);
            spliContainerContract.Panel1.Text = "Panel1";
            spliContainerContract.Panel2.Controls.Add(tabControlContractLines);
            spliContainerContract.Panel2.Text = "Panel2";
            spliContainerContract.Size = new System.Drawing.Size(1003, 464);
            spliContainerContract.SplitterPosition = 278;
            spliContainerContract.TabIndex = 0;
            spliContainerContract.Text = "spliContainer2";
            #endregion spliContainerContract...

            #region editTextSearch...
            editTextSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            editTextSearch.DataSourceInformation = null;
            editTextSearch.Location = new System.Drawing.Point(103, 5);
            editTextSearch.Name = "editTextSearch";
            editTextSearch.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            editTextSearch.Properties.Appearance.Options.UseFont = true;
            editTextSearch.Properties.Appearance.Options.UseTextOptions = true;
            editTextSearch.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            #endregion editTextSearch...
        }
    }
}
