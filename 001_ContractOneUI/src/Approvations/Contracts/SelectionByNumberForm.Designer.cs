namespace ContractOne.UI.Approvations.Contracts
{
    partial class SelectionByNumberForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new Obberel.UI.GroupBox();
            txtQuotationNumber = new Obberel.UI.EditText();
            staticText1 = new Obberel.UI.StaticText();
            btnOk = new Obberel.UI.Button();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtQuotationNumber.Properties)).BeginInit();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox1.Controls.Add(txtQuotationNumber);
            groupBox1.Controls.Add(staticText1);
            groupBox1.Location = new System.Drawing.Point(12, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(282, 86);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // 
            // txtQuotationNumber
            // 
            txtQuotationNumber.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtQuotationNumber.DataSourceInformation = null;
            txtQuotationNumber.Location = new System.Drawing.Point(102, 33);
            txtQuotationNumber.Name = "txtQuotationNumber";
            txtQuotationNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtQuotationNumber.Properties.Appearance.Options.UseFont = true;
            txtQuotationNumber.Properties.Appearance.Options.UseTextOptions = true;
            txtQuotationNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtQuotationNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtQuotationNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtQuotationNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtQuotationNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtQuotationNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtQuotationNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtQuotationNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtQuotationNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtQuotationNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtQuotationNumber.Properties.AutoHeight = false;
            txtQuotationNumber.Properties.DisplayFormat.FormatString = "f0";
            txtQuotationNumber.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtQuotationNumber.Properties.EditFormat.FormatString = "f0";
            txtQuotationNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtQuotationNumber.Size = new System.Drawing.Size(157, 17);
            txtQuotationNumber.TabIndex = 1;
            // 
            // staticText1
            // 
            staticText1.LinkedTo = txtQuotationNumber;
            staticText1.Location = new System.Drawing.Point(19, 33);
            staticText1.Name = "staticText1";
            staticText1.Size = new System.Drawing.Size(83, 17);
            staticText1.TabIndex = 0;
            staticText1.Text = "Nº da Cotação";
            // 
            // btnOk
            // 
            btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnOk.Location = new System.Drawing.Point(12, 95);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = "OK";
            btnOk.Click += btnOk_Click;
            // 
            // SelectionByNumberForm
            // 
            Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(306, 128);
            Controls.Add(btnOk);
            Controls.Add(groupBox1);
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(314, 155);
            MinimumSize = new System.Drawing.Size(314, 155);
            Name = "SelectionByNumberForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Selecionar Cotação";
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(txtQuotationNumber.Properties)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.EditText txtQuotationNumber;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.Button btnOk;
    }
}
