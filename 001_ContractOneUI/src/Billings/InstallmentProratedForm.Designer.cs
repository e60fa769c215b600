namespace ContractOne.UI.Billings
{
    partial class InstallmentProratedForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.Views.Grid.GridView viewInstProrated;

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
            this.gridInstProrated = new Obberel.UI.DataGrid();
            this.viewInstProrated = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOk = new Obberel.UI.Button();
            this.cmdCancel = new Obberel.UI.Button();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.btnUpdateProrateds = new Obberel.UI.Button();
            this.txtProratedBaseValue = new Obberel.UI.EditText();
            this.lbProratedBaseValue = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)(this.gridInstProrated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewInstProrated)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtProratedBaseValue.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridInstProrated
            // 
            this.gridInstProrated.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridInstProrated.DontSavePosition = false;
            this.gridInstProrated.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridInstProrated.Location = new System.Drawing.Point(5, 45);
            this.gridInstProrated.MainView = this.viewInstProrated;
            this.gridInstProrated.Name = "gridInstProrated";
            this.gridInstProrated.Size = new System.Drawing.Size(539, 278);
            this.gridInstProrated.TabIndex = 0;
            this.gridInstProrated.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.viewInstProrated });
            // 
            // viewInstProrated
            // 
            this.viewInstProrated.GridControl = this.gridInstProrated;
            this.viewInstProrated.Name = "viewInstProrated";
            this.viewInstProrated.OptionsView.ShowDetailButtons = false;
            this.viewInstProrated.OptionsView.ShowFooter = true;
            this.viewInstProrated.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(5, 331);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(86, 331);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnUpdateProrateds);
            this.groupBox1.Controls.Add(this.txtProratedBaseValue);
            this.groupBox1.Controls.Add(this.lbProratedBaseValue);
            this.groupBox1.Location = new System.Drawing.Point(5, -2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(539, 44);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // btnUpdateProrateds
            // 
            this.btnUpdateProrateds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateProrateds.Location = new System.Drawing.Point(430, 12);
            this.btnUpdateProrateds.Name = "btnUpdateProrateds";
            this.btnUpdateProrateds.Size = new System.Drawing.Size(103, 23);
            this.btnUpdateProrateds.TabIndex = 2;
            this.btnUpdateProrateds.Text = "Atualizar";
            this.btnUpdateProrateds.Click += new System.EventHandler(this.btnUpdateProrateds_Click);
            // 
            // txtProratedBaseValue
            // 
            this.txtProratedBaseValue.DataSourceInformation = null;
            this.txtProratedBaseValue.DataType = Obberel.UI.BoDataType.Sum;
            this.txtProratedBaseValue.Location = new System.Drawing.Point(112, 15);
            this.txtProratedBaseValue.Name = "txtProratedBaseValue";
            this.txtProratedBaseValue.Properties.AllowMouseWheel = false;
            this.txtProratedBaseValue.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtProratedBaseValue.Properties.Appearance.Options.UseFont = true;
            this.txtProratedBaseValue.Properties.Appearance.Options.UseTextOptions = true;
            this.txtProratedBaseValue.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtProratedBaseValue.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtProratedBaseValue.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtProratedBaseValue.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtProratedBaseValue.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtProratedBaseValue.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtProratedBaseValue.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtProratedBaseValue.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtProratedBaseValue.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtProratedBaseValue.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtProratedBaseValue.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtProratedBaseValue.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtProratedBaseValue.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtProratedBaseValue.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtProratedBaseValue.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtProratedBaseValue.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtProratedBaseValue.Properties.AutoHeight = false;
            this.txtProratedBaseValue.Properties.DisplayFormat.FormatString = "n2";
            this.txtProratedBaseValue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtProratedBaseValue.Properties.EditFormat.FormatString = "n2";
            this.txtProratedBaseValue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtProratedBaseValue.Properties.Mask.EditMask = "n2";
            this.txtProratedBaseValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtProratedBaseValue.Size = new System.Drawing.Size(100, 17);
            this.txtProratedBaseValue.TabIndex = 1;
            // 
            // lbProratedBaseValue
            // 
            this.lbProratedBaseValue.LinkedTo = this.txtProratedBaseValue;
            this.lbProratedBaseValue.Location = new System.Drawing.Point(6, 15);
            this.lbProratedBaseValue.Name = "lbProratedBaseValue";
            this.lbProratedBaseValue.Size = new System.Drawing.Size(106, 17);
            this.lbProratedBaseValue.TabIndex = 0;
            this.lbProratedBaseValue.Text = "Valor base pro rata";
            // 
            // InstallmentProratedForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(549, 363);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.gridInstProrated);
            this.Name = "InstallmentProratedForm";
            this.Text = "Pro Rata - Definição";
            ((System.ComponentModel.ISupportInitialize)(this.gridInstProrated)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewInstProrated)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtProratedBaseValue.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.DataGrid gridInstProrated;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.EditText txtProratedBaseValue;
        private Obberel.UI.StaticText lbProratedBaseValue;
        private Obberel.UI.Button btnUpdateProrateds;
    }
}
