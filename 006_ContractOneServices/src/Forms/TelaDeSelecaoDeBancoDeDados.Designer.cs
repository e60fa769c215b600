namespace ContractOne.Services.Forms
{
    partial class TelaDeSelecaoDeBancoDeDados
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
            this.okButton = new Obberel.UI.Button();
            this.cancelButton = new Obberel.UI.Button();
            this.bancoDeDadosCheckList = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.companyDbStatic = new Obberel.UI.StaticText();
            this.companyDbEdit = new Obberel.UI.EditText();
            this.addButton = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.bancoDeDadosCheckList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyDbEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(12, 240);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 26;
            this.okButton.Text = "Ok";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(93, 240);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 27;
            this.cancelButton.Text = "Cancelar";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // bancoDeDadosCheckList
            // 
            this.bancoDeDadosCheckList.Cursor = System.Windows.Forms.Cursors.Default;
            this.bancoDeDadosCheckList.Location = new System.Drawing.Point(12, 43);
            this.bancoDeDadosCheckList.Name = "bancoDeDadosCheckList";
            this.bancoDeDadosCheckList.Size = new System.Drawing.Size(429, 188);
            this.bancoDeDadosCheckList.TabIndex = 29;
            // 
            // companyDbStatic
            // 
            this.companyDbStatic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.companyDbStatic.LinkedTo = this.companyDbEdit;
            this.companyDbStatic.Location = new System.Drawing.Point(14, 16);
            this.companyDbStatic.Name = "companyDbStatic";
            this.companyDbStatic.Size = new System.Drawing.Size(99, 17);
            this.companyDbStatic.TabIndex = 10039;
            this.companyDbStatic.Text = "Banco da Empresa";
            // 
            // companyDbEdit
            // 
            this.companyDbEdit.DataSourceInformation = null;
            this.companyDbEdit.Location = new System.Drawing.Point(113, 16);
            this.companyDbEdit.Name = "companyDbEdit";
            this.companyDbEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.companyDbEdit.Properties.Appearance.Options.UseFont = true;
            this.companyDbEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.companyDbEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.companyDbEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.companyDbEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.companyDbEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.companyDbEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.companyDbEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.companyDbEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.companyDbEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.companyDbEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.companyDbEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.companyDbEdit.Properties.AutoHeight = false;
            this.companyDbEdit.Size = new System.Drawing.Size(201, 17);
            this.companyDbEdit.TabIndex = 10038;
            this.companyDbEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.companyDbEdit_KeyDown);
            // 
            // addButton
            // 
            this.addButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.addButton.Location = new System.Drawing.Point(366, 10);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 10040;
            this.addButton.Text = "Incluir";
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // TelaDeSelecaoDeBancoDeDados
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(465, 272);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.companyDbStatic);
            this.Controls.Add(this.companyDbEdit);
            this.Controls.Add(this.bancoDeDadosCheckList);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TelaDeSelecaoDeBancoDeDados";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Seleção de Banco de Dados do SAP";
            ((System.ComponentModel.ISupportInitialize)(this.bancoDeDadosCheckList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyDbEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.Button okButton;
        private Obberel.UI.Button cancelButton;
        private DevExpress.XtraEditors.CheckedListBoxControl bancoDeDadosCheckList;
        private Obberel.UI.StaticText companyDbStatic;
        private Obberel.UI.EditText companyDbEdit;
        private Obberel.UI.Button addButton;
    }
}
