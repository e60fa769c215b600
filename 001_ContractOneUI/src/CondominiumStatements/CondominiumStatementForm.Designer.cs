namespace ContractOne.UI.CondominiumStatements
{
    partial class CondominiumStatementForm : Obberel.UI.Form
    {
    /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            spliContainer1 = new Obberel.UI.SpliContainer();
            spliContainer2 = new Obberel.UI.SpliContainer();
            groupBox1 = new Obberel.UI.GroupBox();
            lnkContract = new Obberel.UI.LinkedButton();
            txtUndertaking = new Obberel.UI.EditText();
            lblContract = new Obberel.UI.StaticText();
            txtUndertakingName = new Obberel.UI.EditTextButton();
            gridCondominiumStatement = new Obberel.UI.DataGrid();
            viewCondominiumStatement = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdCancel = new Obberel.UI.Button();
            cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)spliContainer1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer1.Panel1).BeginInit();
            spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer1.Panel2).BeginInit();
            spliContainer1.Panel2.SuspendLayout();
            spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel1).BeginInit();
            spliContainer2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel2).BeginInit();
            spliContainer2.Panel2.SuspendLayout();
            spliContainer2.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtUndertaking.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtUndertakingName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridCondominiumStatement).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewCondominiumStatement).BeginInit();
            SuspendLayout();
            // 
            // spliContainer1
            // 
            spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            spliContainer1.Horizontal = false;
            spliContainer1.Location = new System.Drawing.Point(0, 0);
            spliContainer1.Name = "spliContainer1";
            // 
            // spliContainer1.Panel1
            // 
            spliContainer1.Panel1.Controls.Add(spliContainer2);
            spliContainer1.Panel1.Text = "Panel1";
            // 
            // spliContainer1.Panel2
            // 
            spliContainer1.Panel2.Controls.Add(cmdCancel);
            spliContainer1.Panel2.Controls.Add(cmdOk);
            spliContainer1.Panel2.Text = "Panel2";
            spliContainer1.Size = new System.Drawing.Size(800, 450);
            spliContainer1.SplitterPosition = 48;
            spliContainer1.TabIndex = 0;
            spliContainer1.Text = "spliContainer1";
            // 
            // spliContainer2
            // 
            spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            spliContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer2.Horizontal = false;
            spliContainer2.Location = new System.Drawing.Point(0, 0);
            spliContainer2.Name = "spliContainer2";
            // 
            // spliContainer2.Panel1
            // 
            spliContainer2.Panel1.Controls.Add(groupBox1);
            spliContainer2.Panel1.Text = "Panel1";
            // 
            // spliContainer2.Panel2
            // 
            spliContainer2.Panel2.Controls.Add(gridCondominiumStatement);
            spliContainer2.Panel2.Text = "Panel2";
            spliContainer2.Size = new System.Drawing.Size(800, 396);
            spliContainer2.SplitterPosition = 66;
            spliContainer2.TabIndex = 0;
            spliContainer2.Text = "spliContainer2";
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox1.Controls.Add(lnkContract);
            groupBox1.Controls.Add(lblContract);
            groupBox1.Controls.Add(txtUndertaking);
            groupBox1.Controls.Add(txtUndertakingName);
            groupBox1.Location = new System.Drawing.Point(6, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(788, 62);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // 
            // lnkContract
            // 
            lnkContract.LinkedTo = txtUndertaking;
            lnkContract.Location = new System.Drawing.Point(99, 20);
            lnkContract.Name = "lnkContract";
            lnkContract.Size = new System.Drawing.Size(20, 14);
            lnkContract.TabIndex = 188;
            lnkContract.Text = "linkedButton2";
            // 
            // txtUndertaking
            // 
            txtUndertaking.DataSourceInformation = null;
            txtUndertaking.DataType = Obberel.UI.BoDataType.Codes;
            txtUndertaking.Location = new System.Drawing.Point(125, 20);
            txtUndertaking.Name = "txtUndertaking";
            txtUndertaking.Properties.AllowMouseWheel = false;
            txtUndertaking.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtUndertaking.Properties.Appearance.Options.UseFont = true;
            txtUndertaking.Properties.Appearance.Options.UseTextOptions = true;
            txtUndertaking.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtUndertaking.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtUndertaking.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtUndertaking.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtUndertaking.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtUndertaking.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtUndertaking.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtUndertaking.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtUndertaking.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtUndertaking.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtUndertaking.Properties.AutoHeight = false;
            txtUndertaking.Properties.DisplayFormat.FormatString = "f0";
            txtUndertaking.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtUndertaking.Properties.EditFormat.FormatString = "f0";
            txtUndertaking.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtUndertaking.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtUndertaking.Properties.MaskSettings.Set("mask", "f0");
            txtUndertaking.Size = new System.Drawing.Size(86, 17);
            txtUndertaking.TabIndex = 185;
            // 
            // lblContract
            // 
            lblContract.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblContract.LinkedTo = txtUndertaking;
            lblContract.Location = new System.Drawing.Point(10, 20);
            lblContract.Name = "lblContract";
            lblContract.Size = new System.Drawing.Size(115, 17);
            lblContract.TabIndex = 187;
            lblContract.Text = "Empreendimento";
            // 
            // txtUndertakingName
            // 
            txtUndertakingName.DataSourceInformation = null;
            txtUndertakingName.Location = new System.Drawing.Point(215, 20);
            txtUndertakingName.Name = "txtUndertakingName";
            txtUndertakingName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtUndertakingName.Properties.Appearance.Options.UseFont = true;
            txtUndertakingName.Properties.Appearance.Options.UseTextOptions = true;
            txtUndertakingName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtUndertakingName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtUndertakingName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtUndertakingName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtUndertakingName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtUndertakingName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtUndertakingName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtUndertakingName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtUndertakingName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtUndertakingName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtUndertakingName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtUndertakingName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtUndertakingName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtUndertakingName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtUndertakingName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtUndertakingName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtUndertakingName.Properties.AutoHeight = false;
            txtUndertakingName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtUndertakingName.Properties.DisplayFormat.FormatString = "f0";
            txtUndertakingName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtUndertakingName.Properties.EditFormat.FormatString = "f0";
            txtUndertakingName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtUndertakingName.Size = new System.Drawing.Size(317, 17);
            txtUndertakingName.TabIndex = 186;
            // 
            // gridCondominiumStatement
            // 
            gridCondominiumStatement.Dock = System.Windows.Forms.DockStyle.Fill;
            gridCondominiumStatement.DontSavePosition = false;
            gridCondominiumStatement.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridCondominiumStatement.Location = new System.Drawing.Point(0, 0);
            gridCondominiumStatement.MainView = viewCondominiumStatement;
            gridCondominiumStatement.Name = "gridCondominiumStatement";
            gridCondominiumStatement.Size = new System.Drawing.Size(800, 324);
            gridCondominiumStatement.TabIndex = 0;
            gridCondominiumStatement.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewCondominiumStatement });
            // 
            // viewCondominiumStatement
            // 
            viewCondominiumStatement.GridControl = gridCondominiumStatement;
            viewCondominiumStatement.Name = "viewCondominiumStatement";
            viewCondominiumStatement.OptionsView.ColumnAutoWidth = false;
            viewCondominiumStatement.OptionsView.ShowDetailButtons = false;
            viewCondominiumStatement.OptionsView.ShowGroupPanel = false;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdCancel.Location = new System.Drawing.Point(87, 13);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 1;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(6, 13);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 0;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // CondominiumStatementForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 450);
            Controls.Add(spliContainer1);
            IconOptions.ShowIcon = false;
            Name = "CondominiumStatementForm";
            Text = "Cobrança extra - condomínio";
            ((System.ComponentModel.ISupportInitialize)spliContainer1.Panel1).EndInit();
            spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer1.Panel2).EndInit();
            spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer1).EndInit();
            spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel1).EndInit();
            spliContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel2).EndInit();
            spliContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer2).EndInit();
            spliContainer2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtUndertaking.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtUndertakingName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridCondominiumStatement).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewCondominiumStatement).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.SpliContainer spliContainer2;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.LinkedButton lnkContract;
        public Obberel.UI.EditText txtUndertaking;
        private Obberel.UI.StaticText lblContract;
        public Obberel.UI.EditTextButton txtUndertakingName;
        private Obberel.UI.DataGrid gridCondominiumStatement;
        private DevExpress.XtraGrid.Views.Grid.GridView viewCondominiumStatement;
    }
}
