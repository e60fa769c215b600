using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace ContractOne.UI.DistributionInvestors.DistributionsCalculation
{
    partial class DistributionCalculationIrrfBaseValue
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            cmdOk = new Obberel.UI.Button();
            txtCnpjRoot = new Obberel.UI.EditText();
            lblContractNumber = new Obberel.UI.StaticText();
            staticText1 = new Obberel.UI.StaticText();
            txtIncomeValue = new Obberel.UI.EditText();
            staticText2 = new Obberel.UI.StaticText();
            txtIrrfBaseValue = new Obberel.UI.EditText();
            staticText3 = new Obberel.UI.StaticText();
            txtIrrfRate = new Obberel.UI.EditText();
            staticText4 = new Obberel.UI.StaticText();
            txtIrrfAmount = new Obberel.UI.EditText();
            staticText5 = new Obberel.UI.StaticText();
            txtIrrfDeductions = new Obberel.UI.EditText();
            staticText6 = new Obberel.UI.StaticText();
            txtNetValue = new Obberel.UI.EditText();
            gbBeneficiary = new System.Windows.Forms.GroupBox();
            grdDistReleaseBeneficiary = new Obberel.UI.DataGrid();
            viewDistReleaseBeneficiary = new GridView();
            ((ISupportInitialize)txtCnpjRoot.Properties).BeginInit();
            ((ISupportInitialize)txtIncomeValue.Properties).BeginInit();
            ((ISupportInitialize)txtIrrfBaseValue.Properties).BeginInit();
            ((ISupportInitialize)txtIrrfRate.Properties).BeginInit();
            ((ISupportInitialize)txtIrrfAmount.Properties).BeginInit();
            ((ISupportInitialize)txtIrrfDeductions.Properties).BeginInit();
            ((ISupportInitialize)txtNetValue.Properties).BeginInit();
            gbBeneficiary.SuspendLayout();
            ((ISupportInitialize)grdDistReleaseBeneficiary).BeginInit();
            ((ISupportInitialize)viewDistReleaseBeneficiary).BeginInit();
            SuspendLayout();
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(5, 401);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 1;
            cmdOk.Text = "Ok";
            cmdOk.Click += cmdOk_Click;
            // 
            // txtCnpjRoot
            // 
            txtCnpjRoot.DataSourceInformation = null;
            txtCnpjRoot.DataType = Obberel.UI.BoDataType.bodt_Float;
            txtCnpjRoot.Location = new System.Drawing.Point(71, 12);
            txtCnpjRoot.Name = "txtCnpjRoot";
            txtCnpjRoot.Properties.AllowMouseWheel = false;
            txtCnpjRoot.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtCnpjRoot.Properties.Appearance.Options.UseFont = true;
            txtCnpjRoot.Properties.Appearance.Options.UseTextOptions = true;
            txtCnpjRoot.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtCnpjRoot.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCnpjRoot.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtCnpjRoot.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtCnpjRoot.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtCnpjRoot.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtCnpjRoot.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtCnpjRoot.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCnpjRoot.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtCnpjRoot.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtCnpjRoot.Properties.AutoHeight = false;
            txtCnpjRoot.Properties.DisplayFormat.FormatString = "00000000";
            txtCnpjRoot.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtCnpjRoot.Properties.EditFormat.FormatString = "00000000";
            txtCnpjRoot.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtCnpjRoot.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtCnpjRoot.Properties.MaskSettings.Set("mask", "00000000");
            txtCnpjRoot.Properties.ReadOnly = true;
            txtCnpjRoot.Enabled = false;
            txtCnpjRoot.Size = new System.Drawing.Size(228, 17);
            txtCnpjRoot.TabIndex = 16;
            // 
            // lblContractNumber
            // 
            lblContractNumber.Font = new Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblContractNumber.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblContractNumber.LinkedTo = txtCnpjRoot;
            lblContractNumber.Location = new System.Drawing.Point(12, 12);
            lblContractNumber.Name = "lblContractNumber";
            lblContractNumber.Size = new System.Drawing.Size(59, 17);
            lblContractNumber.TabIndex = 17;
            lblContractNumber.Text = "CNPJ Raiz";
            // 
            // staticText1
            // 
            staticText1.Font = new Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            staticText1.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            staticText1.LinkedTo = txtIncomeValue;
            staticText1.Location = new System.Drawing.Point(312, 12);
            staticText1.Name = "staticText1";
            staticText1.Size = new System.Drawing.Size(111, 17);
            staticText1.TabIndex = 17;
            staticText1.Text = "Valor de Rendimento";
            // 
            // txtIncomeValue
            // 
            txtIncomeValue.DataSourceInformation = null;
            txtIncomeValue.DataType = Obberel.UI.BoDataType.bodt_Float;
            txtIncomeValue.Location = new System.Drawing.Point(423, 12);
            txtIncomeValue.Name = "txtIncomeValue";
            txtIncomeValue.Properties.AllowMouseWheel = false;
            txtIncomeValue.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtIncomeValue.Properties.Appearance.Options.UseFont = true;
            txtIncomeValue.Properties.Appearance.Options.UseTextOptions = true;
            txtIncomeValue.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtIncomeValue.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtIncomeValue.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtIncomeValue.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtIncomeValue.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtIncomeValue.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtIncomeValue.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtIncomeValue.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtIncomeValue.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtIncomeValue.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtIncomeValue.Properties.AutoHeight = false;
            txtIncomeValue.Properties.DisplayFormat.FormatString = "n2";
            txtIncomeValue.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtIncomeValue.Properties.EditFormat.FormatString = "n2";
            txtIncomeValue.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtIncomeValue.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtIncomeValue.Properties.MaskSettings.Set("mask", "n2");
            txtIncomeValue.Properties.ReadOnly = true;
            txtIncomeValue.Enabled = false;
            txtIncomeValue.Size = new System.Drawing.Size(98, 17);
            txtIncomeValue.TabIndex = 16;
            // 
            // staticText2
            // 
            staticText2.Font = new Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            staticText2.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            staticText2.LinkedTo = txtIrrfBaseValue;
            staticText2.Location = new System.Drawing.Point(527, 12);
            staticText2.Name = "staticText2";
            staticText2.Size = new System.Drawing.Size(82, 17);
            staticText2.TabIndex = 17;
            staticText2.Text = "Base IRRF";
            // 
            // txtIrrfBaseValue
            // 
            txtIrrfBaseValue.DataSourceInformation = null;
            txtIrrfBaseValue.DataType = Obberel.UI.BoDataType.bodt_Float;
            txtIrrfBaseValue.Location = new System.Drawing.Point(609, 12);
            txtIrrfBaseValue.Name = "txtIrrfBaseValue";
            txtIrrfBaseValue.Properties.AllowMouseWheel = false;
            txtIrrfBaseValue.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtIrrfBaseValue.Properties.Appearance.Options.UseFont = true;
            txtIrrfBaseValue.Properties.Appearance.Options.UseTextOptions = true;
            txtIrrfBaseValue.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtIrrfBaseValue.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtIrrfBaseValue.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtIrrfBaseValue.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtIrrfBaseValue.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtIrrfBaseValue.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtIrrfBaseValue.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtIrrfBaseValue.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtIrrfBaseValue.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtIrrfBaseValue.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtIrrfBaseValue.Properties.AutoHeight = false;
            txtIrrfBaseValue.Properties.DisplayFormat.FormatString = "n2";
            txtIrrfBaseValue.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtIrrfBaseValue.Properties.EditFormat.FormatString = "n2";
            txtIrrfBaseValue.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtIrrfBaseValue.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtIrrfBaseValue.Properties.MaskSettings.Set("mask", "n2");
            txtIrrfBaseValue.Properties.ReadOnly = true;
            txtIrrfBaseValue.Enabled = false;
            txtIrrfBaseValue.Size = new System.Drawing.Size(98, 17);
            txtIrrfBaseValue.TabIndex = 16;
            // 
            // staticText3
            // 
            staticText3.Font = new Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            staticText3.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            staticText3.LinkedTo = txtIrrfRate;
            staticText3.Location = new System.Drawing.Point(13, 35);
            staticText3.Name = "staticText3";
            staticText3.Size = new System.Drawing.Size(58, 17);
            staticText3.TabIndex = 17;
            staticText3.Text = "% IRRF";
            // 
            // txtIrrfRate
            // 
            txtIrrfRate.DataSourceInformation = null;
            txtIrrfRate.DataType = Obberel.UI.BoDataType.bodt_Float;
            txtIrrfRate.Location = new System.Drawing.Point(71, 35);
            txtIrrfRate.Name = "txtIrrfRate";
            txtIrrfRate.Properties.AllowMouseWheel = false;
            txtIrrfRate.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtIrrfRate.Properties.Appearance.Options.UseFont = true;
            txtIrrfRate.Properties.Appearance.Options.UseTextOptions = true;
            txtIrrfRate.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtIrrfRate.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtIrrfRate.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtIrrfRate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtIrrfRate.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtIrrfRate.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtIrrfRate.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtIrrfRate.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtIrrfRate.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtIrrfRate.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtIrrfRate.Properties.AutoHeight = false;
            txtIrrfRate.Properties.DisplayFormat.FormatString = "n2";
            txtIrrfRate.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtIrrfRate.Properties.EditFormat.FormatString = "n2";
            txtIrrfRate.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtIrrfRate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtIrrfRate.Properties.MaskSettings.Set("mask", "n2");
            txtIrrfRate.Properties.ReadOnly = true;
            txtIrrfRate.Enabled = false;
            txtIrrfRate.Size = new System.Drawing.Size(61, 17);
            txtIrrfRate.TabIndex = 16;
            // 
            // staticText4
            // 
            staticText4.Font = new Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            staticText4.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            staticText4.LinkedTo = txtIrrfAmount;
            staticText4.Location = new System.Drawing.Point(138, 35);
            staticText4.Name = "staticText4";
            staticText4.Size = new System.Drawing.Size(63, 17);
            staticText4.TabIndex = 17;
            staticText4.Text = "Valor IRRF";
            // 
            // txtIrrfAmount
            // 
            txtIrrfAmount.DataSourceInformation = null;
            txtIrrfAmount.DataType = Obberel.UI.BoDataType.bodt_Float;
            txtIrrfAmount.Location = new System.Drawing.Point(201, 35);
            txtIrrfAmount.Name = "txtIrrfAmount";
            txtIrrfAmount.Properties.AllowMouseWheel = false;
            txtIrrfAmount.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtIrrfAmount.Properties.Appearance.Options.UseFont = true;
            txtIrrfAmount.Properties.Appearance.Options.UseTextOptions = true;
            txtIrrfAmount.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtIrrfAmount.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtIrrfAmount.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtIrrfAmount.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtIrrfAmount.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtIrrfAmount.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtIrrfAmount.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtIrrfAmount.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtIrrfAmount.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtIrrfAmount.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtIrrfAmount.Properties.AutoHeight = false;
            txtIrrfAmount.Properties.DisplayFormat.FormatString = "n2";
            txtIrrfAmount.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtIrrfAmount.Properties.EditFormat.FormatString = "n2";
            txtIrrfAmount.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtIrrfAmount.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtIrrfAmount.Properties.MaskSettings.Set("mask", "n2");
            txtIrrfAmount.Properties.ReadOnly = true;
            txtIrrfAmount.Enabled = false;
            txtIrrfAmount.Size = new System.Drawing.Size(98, 17);
            txtIrrfAmount.TabIndex = 16;
            // 
            // staticText5
            // 
            staticText5.Font = new Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            staticText5.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            staticText5.LinkedTo = txtIrrfDeductions;
            staticText5.Location = new System.Drawing.Point(312, 35);
            staticText5.Name = "staticText5";
            staticText5.Size = new System.Drawing.Size(111, 17);
            staticText5.TabIndex = 17;
            staticText5.Text = "Deduções IRRF";
            // 
            // txtIrrfDeductions
            // 
            txtIrrfDeductions.DataSourceInformation = null;
            txtIrrfDeductions.DataType = Obberel.UI.BoDataType.bodt_Float;
            txtIrrfDeductions.Location = new System.Drawing.Point(423, 35);
            txtIrrfDeductions.Name = "txtIrrfDeductions";
            txtIrrfDeductions.Properties.AllowMouseWheel = false;
            txtIrrfDeductions.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtIrrfDeductions.Properties.Appearance.Options.UseFont = true;
            txtIrrfDeductions.Properties.Appearance.Options.UseTextOptions = true;
            txtIrrfDeductions.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtIrrfDeductions.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtIrrfDeductions.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtIrrfDeductions.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtIrrfDeductions.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtIrrfDeductions.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtIrrfDeductions.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtIrrfDeductions.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtIrrfDeductions.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtIrrfDeductions.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtIrrfDeductions.Properties.AutoHeight = false;
            txtIrrfDeductions.Properties.DisplayFormat.FormatString = "n2";
            txtIrrfDeductions.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtIrrfDeductions.Properties.EditFormat.FormatString = "n2";
            txtIrrfDeductions.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtIrrfDeductions.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtIrrfDeductions.Properties.MaskSettings.Set("mask", "n2");
            txtIrrfDeductions.Properties.ReadOnly = true;
            txtIrrfDeductions.Enabled = false;
            txtIrrfDeductions.Size = new System.Drawing.Size(98, 17);
            txtIrrfDeductions.TabIndex = 16;
            // 
            // staticText6
            // 
            staticText6.Font = new Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            staticText6.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            staticText6.LinkedTo = txtNetValue;
            staticText6.Location = new System.Drawing.Point(527, 35);
            staticText6.Name = "staticText6";
            staticText6.Size = new System.Drawing.Size(82, 17);
            staticText6.TabIndex = 17;
            staticText6.Text = "IRRF Líquido";
            // 
            // txtNetValue
            // 
            txtNetValue.DataSourceInformation = null;
            txtNetValue.DataType = Obberel.UI.BoDataType.bodt_Float;
            txtNetValue.Location = new System.Drawing.Point(609, 35);
            txtNetValue.Name = "txtNetValue";
            txtNetValue.Properties.AllowMouseWheel = false;
            txtNetValue.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtNetValue.Properties.Appearance.Options.UseFont = true;
            txtNetValue.Properties.Appearance.Options.UseTextOptions = true;
            txtNetValue.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtNetValue.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtNetValue.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtNetValue.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtNetValue.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtNetValue.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtNetValue.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtNetValue.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtNetValue.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtNetValue.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtNetValue.Properties.AutoHeight = false;
            txtNetValue.Properties.DisplayFormat.FormatString = "n2";
            txtNetValue.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtNetValue.Properties.EditFormat.FormatString = "n2";
            txtNetValue.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtNetValue.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtNetValue.Properties.MaskSettings.Set("mask", "n2");
            txtNetValue.Enabled = false;
            txtNetValue.Properties.ReadOnly = true;
            txtNetValue.Size = new System.Drawing.Size(99, 17);
            txtNetValue.TabIndex = 16;
            // 
            // gbBeneficiary
            // 
            gbBeneficiary.Controls.Add(grdDistReleaseBeneficiary);
            gbBeneficiary.Location = new System.Drawing.Point(12, 72);
            gbBeneficiary.Name = "gbBeneficiary";
            gbBeneficiary.Size = new System.Drawing.Size(696, 323);
            gbBeneficiary.TabIndex = 162;
            gbBeneficiary.TabStop = false;
            gbBeneficiary.Text = "Beneficiários";
            // 
            // grdDistReleaseBeneficiary
            // 
            grdDistReleaseBeneficiary.Dock = DockStyle.Fill;
            grdDistReleaseBeneficiary.DontSavePosition = false;
            grdDistReleaseBeneficiary.Font = new Font("Tahoma", 7.25F);
            grdDistReleaseBeneficiary.Location = new System.Drawing.Point(3, 16);
            grdDistReleaseBeneficiary.MainView = viewDistReleaseBeneficiary;
            grdDistReleaseBeneficiary.Name = "grdDistReleaseBeneficiary";
            grdDistReleaseBeneficiary.Size = new System.Drawing.Size(690, 304);
            grdDistReleaseBeneficiary.TabIndex = 5;
            grdDistReleaseBeneficiary.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewDistReleaseBeneficiary });
            // 
            // viewDistReleaseBeneficiary
            // 
            viewDistReleaseBeneficiary.GridControl = grdDistReleaseBeneficiary;
            viewDistReleaseBeneficiary.Name = "viewDistReleaseBeneficiary";
            viewDistReleaseBeneficiary.OptionsView.ColumnAutoWidth = false;
            viewDistReleaseBeneficiary.OptionsView.ShowDetailButtons = false;
            viewDistReleaseBeneficiary.OptionsView.ShowFooter = true;
            viewDistReleaseBeneficiary.OptionsView.ShowGroupPanel = false;
            // 
            // DistributionCalculationIrrfBaseValue
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(739, 430);
            Controls.Add(gbBeneficiary);
            Controls.Add(txtNetValue);
            Controls.Add(txtIrrfDeductions);
            Controls.Add(txtIrrfAmount);
            Controls.Add(txtIrrfRate);
            Controls.Add(txtIrrfBaseValue);
            Controls.Add(txtIncomeValue);
            Controls.Add(txtCnpjRoot);
            Controls.Add(staticText6);
            Controls.Add(staticText5);
            Controls.Add(staticText4);
            Controls.Add(staticText3);
            Controls.Add(staticText2);
            Controls.Add(staticText1);
            Controls.Add(lblContractNumber);
            Controls.Add(cmdOk);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DistributionCalculationIrrfBaseValue";
            Text = "Valores Base Para cálculo de IRRF";
            ((ISupportInitialize)txtCnpjRoot.Properties).EndInit();
            ((ISupportInitialize)txtIncomeValue.Properties).EndInit();
            ((ISupportInitialize)txtIrrfBaseValue.Properties).EndInit();
            ((ISupportInitialize)txtIrrfRate.Properties).EndInit();
            ((ISupportInitialize)txtIrrfAmount.Properties).EndInit();
            ((ISupportInitialize)txtIrrfDeductions.Properties).EndInit();
            ((ISupportInitialize)txtNetValue.Properties).EndInit();
            gbBeneficiary.ResumeLayout(false);
            ((ISupportInitialize)grdDistReleaseBeneficiary).EndInit();
            ((ISupportInitialize)viewDistReleaseBeneficiary).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
