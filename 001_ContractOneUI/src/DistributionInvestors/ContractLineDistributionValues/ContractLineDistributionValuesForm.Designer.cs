namespace ContractOne.UI.DistributionInvestors.ContractLineDistributionValues
{
    partial class ContractLineDistributionValuesForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.grdDistributionValues = new Obberel.UI.DataGrid();
            this.viewDistributionValues = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOk = new Obberel.UI.Button();
            this.cmdCancel = new Obberel.UI.Button();
            this.txtDistributionPercent = new Obberel.UI.EditText();
            this.lblContractNumber = new Obberel.UI.StaticText();
            this.cmdReplicate = new Obberel.UI.Button();
            this.tblContract = new Obberel.UI.TabControl();
            this.tblValores = new DevExpress.XtraTab.XtraTabPage();
            this.tblContabilizacao = new DevExpress.XtraTab.XtraTabPage();
            this.gbCenarios = new System.Windows.Forms.GroupBox();
            this.grdAccounting = new Obberel.UI.DataGrid();
            this.viewAccounting = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmdReplicateOn = new Obberel.UI.Button();
            this.grdUndertakings = new Obberel.UI.DataGrid();
            this.viewUndertakings = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.chkHasParticipation = new Obberel.UI.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.grdDistributionValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDistributionValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDistributionPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblContract)).BeginInit();
            this.tblContract.SuspendLayout();
            this.tblValores.SuspendLayout();
            this.tblContabilizacao.SuspendLayout();
            this.gbCenarios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAccounting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAccounting)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdUndertakings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUndertakings)).BeginInit();
            this.SuspendLayout();
            // 
            // grdDistributionValues
            // 
            this.grdDistributionValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDistributionValues.DontSavePosition = false;
            this.grdDistributionValues.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdDistributionValues.Location = new System.Drawing.Point(13, 13);
            this.grdDistributionValues.MainView = this.viewDistributionValues;
            this.grdDistributionValues.Name = "grdDistributionValues";
            this.grdDistributionValues.Size = new System.Drawing.Size(789, 251);
            this.grdDistributionValues.TabIndex = 0;
            this.grdDistributionValues.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDistributionValues});
            // 
            // viewDistributionValues
            // 
            this.viewDistributionValues.GridControl = this.grdDistributionValues;
            this.viewDistributionValues.Name = "viewDistributionValues";
            this.viewDistributionValues.OptionsView.ColumnAutoWidth = false;
            this.viewDistributionValues.OptionsView.ShowDetailButtons = false;
            this.viewDistributionValues.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(5, 541);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(88, 541);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // txtDistributionPercent
            // 
            this.txtDistributionPercent.DataSourceInformation = null;
            this.txtDistributionPercent.DataType = Obberel.UI.BoDataType.dt_PERCENT;
            this.txtDistributionPercent.Location = new System.Drawing.Point(105, 9);
            this.txtDistributionPercent.Name = "txtDistributionPercent";
            this.txtDistributionPercent.Properties.AllowMouseWheel = false;
            this.txtDistributionPercent.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDistributionPercent.Properties.Appearance.Options.UseFont = true;
            this.txtDistributionPercent.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDistributionPercent.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDistributionPercent.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtDistributionPercent.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDistributionPercent.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDistributionPercent.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtDistributionPercent.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDistributionPercent.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDistributionPercent.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtDistributionPercent.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDistributionPercent.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDistributionPercent.Properties.AutoHeight = false;
            this.txtDistributionPercent.Properties.DisplayFormat.FormatString = "n2";
            this.txtDistributionPercent.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDistributionPercent.Properties.EditFormat.FormatString = "n2";
            this.txtDistributionPercent.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDistributionPercent.Properties.Mask.EditMask = "n2";
            this.txtDistributionPercent.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDistributionPercent.Size = new System.Drawing.Size(146, 17);
            this.txtDistributionPercent.TabIndex = 16;
            // 
            // lblContractNumber
            // 
            this.lblContractNumber.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblContractNumber.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblContractNumber.LinkedTo = this.txtDistributionPercent;
            this.lblContractNumber.Location = new System.Drawing.Point(5, 9);
            this.lblContractNumber.Name = "lblContractNumber";
            this.lblContractNumber.Size = new System.Drawing.Size(100, 17);
            this.lblContractNumber.TabIndex = 17;
            this.lblContractNumber.Text = "% Distribuição";
            // 
            // cmdReplicate
            // 
            this.cmdReplicate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdReplicate.Location = new System.Drawing.Point(676, 541);
            this.cmdReplicate.Name = "cmdReplicate";
            this.cmdReplicate.Size = new System.Drawing.Size(156, 23);
            this.cmdReplicate.TabIndex = 2;
            this.cmdReplicate.Text = "Replicar para Outros contratos";
            // 
            // tblContract
            // 
            this.tblContract.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblContract.AppearancePage.Header.Options.UseTextOptions = true;
            this.tblContract.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tblContract.Location = new System.Drawing.Point(5, 210);
            this.tblContract.Name = "tblContract";
            this.tblContract.SelectedTabPage = this.tblValores;
            this.tblContract.Size = new System.Drawing.Size(827, 315);
            this.tblContract.TabIndex = 19;
            this.tblContract.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tblValores,
            this.tblContabilizacao});
            this.tblContract.TabPageWidth = 100;
            // 
            // tblValores
            // 
            this.tblValores.Controls.Add(this.grdDistributionValues);
            this.tblValores.Name = "tblValores";
            this.tblValores.Size = new System.Drawing.Size(820, 288);
            this.tblValores.Text = "Valores";
            // 
            // tblContabilizacao
            // 
            this.tblContabilizacao.Appearance.PageClient.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tblContabilizacao.Appearance.PageClient.Options.UseBackColor = true;
            this.tblContabilizacao.Controls.Add(this.gbCenarios);
            this.tblContabilizacao.Name = "tblContabilizacao";
            this.tblContabilizacao.Padding = new System.Windows.Forms.Padding(3);
            this.tblContabilizacao.Size = new System.Drawing.Size(820, 288);
            this.tblContabilizacao.TabPageWidth = 70;
            this.tblContabilizacao.Text = "Contabilização";
            // 
            // gbCenarios
            // 
            this.gbCenarios.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbCenarios.Controls.Add(this.grdAccounting);
            this.gbCenarios.Location = new System.Drawing.Point(6, 15);
            this.gbCenarios.Name = "gbCenarios";
            this.gbCenarios.Size = new System.Drawing.Size(803, 265);
            this.gbCenarios.TabIndex = 2;
            this.gbCenarios.TabStop = false;
            this.gbCenarios.Text = "Cenários para Contabilização";
            // 
            // grdAccounting
            // 
            this.grdAccounting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdAccounting.DontSavePosition = false;
            this.grdAccounting.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdAccounting.Location = new System.Drawing.Point(7, 20);
            this.grdAccounting.MainView = this.viewAccounting;
            this.grdAccounting.Name = "grdAccounting";
            this.grdAccounting.Size = new System.Drawing.Size(789, 225);
            this.grdAccounting.TabIndex = 2;
            this.grdAccounting.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAccounting});
            // 
            // viewAccounting
            // 
            this.viewAccounting.GridControl = this.grdAccounting;
            this.viewAccounting.Name = "viewAccounting";
            this.viewAccounting.OptionsView.ColumnAutoWidth = false;
            this.viewAccounting.OptionsView.ShowDetailButtons = false;
            this.viewAccounting.OptionsView.ShowGroupPanel = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cmdReplicateOn);
            this.groupBox1.Controls.Add(this.grdUndertakings);
            this.groupBox1.Location = new System.Drawing.Point(8, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(824, 163);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Empreendimentos";
            // 
            // cmdReplicateOn
            // 
            this.cmdReplicateOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdReplicateOn.Location = new System.Drawing.Point(730, 20);
            this.cmdReplicateOn.Name = "cmdReplicateOn";
            this.cmdReplicateOn.Size = new System.Drawing.Size(75, 23);
            this.cmdReplicateOn.TabIndex = 3;
            this.cmdReplicateOn.Text = "Replicar";
            this.cmdReplicateOn.ToolTip = "Replicar para todos os empreendimentos do contrato";
            // 
            // grdUndertakings
            // 
            this.grdUndertakings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdUndertakings.DontSavePosition = false;
            this.grdUndertakings.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdUndertakings.Location = new System.Drawing.Point(7, 20);
            this.grdUndertakings.MainView = this.viewUndertakings;
            this.grdUndertakings.Name = "grdUndertakings";
            this.grdUndertakings.Size = new System.Drawing.Size(715, 137);
            this.grdUndertakings.TabIndex = 2;
            this.grdUndertakings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewUndertakings});
            // 
            // viewUndertakings
            // 
            this.viewUndertakings.GridControl = this.grdUndertakings;
            this.viewUndertakings.Name = "viewUndertakings";
            this.viewUndertakings.OptionsView.ColumnAutoWidth = false;
            this.viewUndertakings.OptionsView.ShowDetailButtons = false;
            this.viewUndertakings.OptionsView.ShowGroupPanel = false;
            // 
            // chkHasParticipation
            // 
            this.chkHasParticipation.DataSourceInformation = null;
            this.chkHasParticipation.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHasParticipation.Location = new System.Drawing.Point(267, 9);
            this.chkHasParticipation.Name = "chkHasParticipation";
            this.chkHasParticipation.Size = new System.Drawing.Size(230, 17);
            this.chkHasParticipation.TabIndex = 21;
            this.chkHasParticipation.Text = "Possui Participação";
            this.chkHasParticipation.UseVisualStyleBackColor = true;
            // 
            // ContractLineDistributionValuesForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(844, 570);
            this.Controls.Add(this.chkHasParticipation);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtDistributionPercent);
            this.Controls.Add(this.tblContract);
            this.Controls.Add(this.lblContractNumber);
            this.Controls.Add(this.cmdReplicate);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.IconOptions.ShowIcon = false;
            this.Name = "ContractLineDistributionValuesForm";
            this.Text = "Valores para Distribuição";
            ((System.ComponentModel.ISupportInitialize)(this.grdDistributionValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDistributionValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDistributionPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblContract)).EndInit();
            this.tblContract.ResumeLayout(false);
            this.tblValores.ResumeLayout(false);
            this.tblContabilizacao.ResumeLayout(false);
            this.gbCenarios.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAccounting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAccounting)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdUndertakings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUndertakings)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.Button cmdReplicateOn;
        private Obberel.UI.CheckBox chkHasParticipation;
        private System.Windows.Forms.GroupBox groupBox1;
        private Obberel.UI.DataGrid grdUndertakings;
        private DevExpress.XtraGrid.Views.Grid.GridView viewUndertakings;
        private Obberel.UI.DataGrid grdDistributionValues;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDistributionValues;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.StaticText lblContractNumber;
        private Obberel.UI.EditText txtDistributionPercent;
        private Obberel.UI.Button cmdReplicate;
        private Obberel.UI.TabControl tblContract;
        private DevExpress.XtraTab.XtraTabPage tblContabilizacao;
        private DevExpress.XtraTab.XtraTabPage tblValores;
        private System.Windows.Forms.GroupBox gbCenarios;
        private Obberel.UI.DataGrid grdAccounting;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAccounting;
    }
}
