using ContractOne.DI.Contracts.Measurements;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Measurements
{
    partial class MeasurementLineGuaranteedForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.DataGrid gridGuaranteed;
        private DevExpress.XtraGrid.Views.Grid.GridView viewGuaranteed;
        private Obberel.UI.StaticText lbInstallmentTotal;
        private Obberel.UI.EditText txtInstallmentTotal;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            cmdOk = new Obberel.UI.Button();
            gridGuaranteed = new Obberel.UI.DataGrid();
            viewGuaranteed = new DevExpress.XtraGrid.Views.Grid.GridView();
            lbInstallmentTotal = new Obberel.UI.StaticText();
            txtInstallmentTotal = new Obberel.UI.EditText();
            ((System.ComponentModel.ISupportInitialize)gridGuaranteed).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewGuaranteed).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtInstallmentTotal.Properties).BeginInit();
            SuspendLayout();
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(6, 248);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 21);
            cmdOk.TabIndex = 8;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // gridGuaranteed
            // 
            gridGuaranteed.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gridGuaranteed.DontSavePosition = false;
            gridGuaranteed.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            gridGuaranteed.Location = new System.Drawing.Point(6, 4);
            gridGuaranteed.MainView = viewGuaranteed;
            gridGuaranteed.Name = "gridGuaranteed";
            gridGuaranteed.Size = new System.Drawing.Size(628, 232);
            gridGuaranteed.TabIndex = 9;
            gridGuaranteed.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewGuaranteed });
            // 
            // viewGuaranteed
            // 
            viewGuaranteed.GridControl = gridGuaranteed;
            viewGuaranteed.Name = "viewGuaranteed";
            viewGuaranteed.OptionsView.ColumnAutoWidth = false;
            viewGuaranteed.OptionsView.ShowDetailButtons = false;
            viewGuaranteed.OptionsView.ShowGroupPanel = false;
            // 
            // lbInstallmentTotal
            // 
            lbInstallmentTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            lbInstallmentTotal.LinkedTo = txtInstallmentTotal;
            lbInstallmentTotal.Location = new System.Drawing.Point(443, 251);
            lbInstallmentTotal.Name = "lbInstallmentTotal";
            lbInstallmentTotal.Size = new System.Drawing.Size(90, 17);
            lbInstallmentTotal.TabIndex = 17;
            lbInstallmentTotal.Text = "Valor da parcela";
            // 
            // txtInstallmentTotal
            // 
            txtInstallmentTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            txtInstallmentTotal.DataSourceInformation = null;
            txtInstallmentTotal.DataType = Obberel.UI.BoDataType.dt_PERCENT;
            txtInstallmentTotal.Enabled = false;
            txtInstallmentTotal.Location = new System.Drawing.Point(533, 251);
            txtInstallmentTotal.Name = "txtInstallmentTotal";
            txtInstallmentTotal.Properties.AllowMouseWheel = false;
            txtInstallmentTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            txtInstallmentTotal.Properties.Appearance.Options.UseFont = true;
            txtInstallmentTotal.Properties.Appearance.Options.UseTextOptions = true;
            txtInstallmentTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtInstallmentTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtInstallmentTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtInstallmentTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtInstallmentTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtInstallmentTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtInstallmentTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtInstallmentTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtInstallmentTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtInstallmentTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtInstallmentTotal.Properties.AutoHeight = false;
            txtInstallmentTotal.Properties.DisplayFormat.FormatString = "n2";
            txtInstallmentTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtInstallmentTotal.Properties.EditFormat.FormatString = "n2";
            txtInstallmentTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtInstallmentTotal.Properties.Mask.EditMask = "n2";
            txtInstallmentTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtInstallmentTotal.Size = new System.Drawing.Size(101, 17);
            txtInstallmentTotal.TabIndex = 16;
            // 
            // MeasurementLineGuaranteedForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(641, 277);
            Controls.Add(lbInstallmentTotal);
            Controls.Add(txtInstallmentTotal);
            Controls.Add(gridGuaranteed);
            Controls.Add(cmdOk);
            Name = "MeasurementLineGuaranteedForm";
            Text = "Garantido Mínimo";
            ((System.ComponentModel.ISupportInitialize)gridGuaranteed).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewGuaranteed).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtInstallmentTotal.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

    }
}
