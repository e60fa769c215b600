namespace ContractOne.UI.Contracts
{
    partial class ContractLineNegotiationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            gridLimitValues = new Obberel.UI.DataGrid();
            viewLimitValues = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdOk = new Obberel.UI.Button();
            cmdCancel = new Obberel.UI.Button();
            groupBox1 = new Obberel.UI.GroupBox();
            cboCondominiumIndexType = new Obberel.UI.ComboBox();
            lblClassification = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)gridLimitValues).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewLimitValues).BeginInit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cboCondominiumIndexType.Properties).BeginInit();
            SuspendLayout();
            // 
            // gridLimitValues
            // 
            gridLimitValues.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gridLimitValues.DontSavePosition = false;
            gridLimitValues.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridLimitValues.Location = new System.Drawing.Point(5, 57);
            gridLimitValues.MainView = viewLimitValues;
            gridLimitValues.Name = "gridLimitValues";
            gridLimitValues.Size = new System.Drawing.Size(612, 203);
            gridLimitValues.TabIndex = 0;
            gridLimitValues.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewLimitValues });
            // 
            // viewLimitValues
            // 
            viewLimitValues.GridControl = gridLimitValues;
            viewLimitValues.Name = "viewLimitValues";
            viewLimitValues.OptionsView.ShowDetailButtons = false;
            viewLimitValues.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(5, 271);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 1;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdCancel.Location = new System.Drawing.Point(88, 271);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 2;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox1.Controls.Add(cboCondominiumIndexType);
            groupBox1.Controls.Add(lblClassification);
            groupBox1.Location = new System.Drawing.Point(5, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(612, 51);
            groupBox1.TabIndex = 3;
            groupBox1.TabStop = false;
            // 
            // cboCondominiumIndexType
            // 
            cboCondominiumIndexType.DataSourceInformation = null;
            cboCondominiumIndexType.Location = new System.Drawing.Point(172, 19);
            cboCondominiumIndexType.Name = "cboCondominiumIndexType";
            cboCondominiumIndexType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            cboCondominiumIndexType.Properties.Appearance.Options.UseFont = true;
            cboCondominiumIndexType.Properties.AutoHeight = false;
            cboCondominiumIndexType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cboCondominiumIndexType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboCondominiumIndexType.ShowTextCombo = Obberel.UI.eShowTextCombo.Completo;
            cboCondominiumIndexType.Size = new System.Drawing.Size(323, 17);
            cboCondominiumIndexType.TabIndex = 11;
            cboCondominiumIndexType.ValueAlign = Obberel.UI.eValueAlign.Right;
            // 
            // lblClassification
            // 
            lblClassification.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblClassification.LinkedTo = cboCondominiumIndexType;
            lblClassification.Location = new System.Drawing.Point(5, 19);
            lblClassification.Name = "lblClassification";
            lblClassification.Size = new System.Drawing.Size(167, 17);
            lblClassification.TabIndex = 12;
            lblClassification.Text = "Índice de Cálculo do Condomínio";
            // 
            // ContractLineNegotiationForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(622, 300);
            Controls.Add(groupBox1);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(gridLimitValues);
            Name = "ContractLineNegotiationForm";
            Text = "Faturamento por expressão - Definição do valor negociado";
            ((System.ComponentModel.ISupportInitialize)gridLimitValues).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewLimitValues).EndInit();
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cboCondominiumIndexType.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Obberel.UI.DataGrid gridLimitValues;
        private DevExpress.XtraGrid.Views.Grid.GridView viewLimitValues;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.StaticText lblClassification;
        private Obberel.UI.ComboBox cboCondominiumIndexType;
    }
}
