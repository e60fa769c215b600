namespace LicenseControlLib
{
    partial class LogsLicencasDeUsuarios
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

        private void InitializeComponent()
        {
            this.gridSplitContainer1 = new DevExpress.XtraGrid.GridSplitContainer();
            this.logsLicencasDeUsuariosGrid = new Obberel.UI.DataGrid();
            this.logsLicencasDeUsuariosView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.fecharBtn = new Obberel.UI.Button();
            this.exibirDetalhesBtn = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridSplitContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSplitContainer1.Panel1)).BeginInit();
            this.gridSplitContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSplitContainer1.Panel2)).BeginInit();
            this.gridSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logsLicencasDeUsuariosGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logsLicencasDeUsuariosView)).BeginInit();
            this.SuspendLayout();
            // 
            // gridSplitContainer1
            // 
            this.gridSplitContainer1.Grid = this.logsLicencasDeUsuariosGrid;
            this.gridSplitContainer1.Location = new System.Drawing.Point(13, 13);
            this.gridSplitContainer1.Name = "gridSplitContainer1";
            // 
            // gridSplitContainer1.Panel1
            // 
            this.gridSplitContainer1.Panel1.Controls.Add(this.logsLicencasDeUsuariosGrid);
            this.gridSplitContainer1.Panel1.Text = "Panel1";
            // 
            // gridSplitContainer1.Panel2
            // 
            this.gridSplitContainer1.Panel2.Text = "Panel2";
            this.gridSplitContainer1.Size = new System.Drawing.Size(899, 246);
            this.gridSplitContainer1.TabIndex = 0;
            // 
            // logsLicencasDeUsuariosGrid
            // 
            this.logsLicencasDeUsuariosGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logsLicencasDeUsuariosGrid.DontSavePosition = false;
            this.logsLicencasDeUsuariosGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.logsLicencasDeUsuariosGrid.Location = new System.Drawing.Point(0, 0);
            this.logsLicencasDeUsuariosGrid.MainView = this.logsLicencasDeUsuariosView;
            this.logsLicencasDeUsuariosGrid.Name = "logsLicencasDeUsuariosGrid";
            this.logsLicencasDeUsuariosGrid.Size = new System.Drawing.Size(899, 246);
            this.logsLicencasDeUsuariosGrid.TabIndex = 0;
            this.logsLicencasDeUsuariosGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.logsLicencasDeUsuariosView});
            // 
            // logsLicencasDeUsuariosView
            // 
            this.logsLicencasDeUsuariosView.GridControl = this.logsLicencasDeUsuariosGrid;
            this.logsLicencasDeUsuariosView.Name = "logsLicencasDeUsuariosView";
            this.logsLicencasDeUsuariosView.OptionsView.ShowGroupPanel = false;
            // 
            // fecharBtn
            // 
            this.fecharBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.fecharBtn.Location = new System.Drawing.Point(12, 265);
            this.fecharBtn.Name = "fecharBtn";
            this.fecharBtn.Size = new System.Drawing.Size(70, 21);
            this.fecharBtn.TabIndex = 15;
            this.fecharBtn.Text = "Fechar";
            this.fecharBtn.Click += new System.EventHandler(this.fecharBtn_Click);
            // 
            // exibirDetalhesBtn
            // 
            this.exibirDetalhesBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exibirDetalhesBtn.Location = new System.Drawing.Point(790, 265);
            this.exibirDetalhesBtn.Name = "exibirDetalhesBtn";
            this.exibirDetalhesBtn.Size = new System.Drawing.Size(122, 21);
            this.exibirDetalhesBtn.TabIndex = 17;
            this.exibirDetalhesBtn.Text = "Exibir detalhes";
            this.exibirDetalhesBtn.Click += new System.EventHandler(this.exibirDetalhesBtn_Click);
            // 
            // LogsLicencasDeUsuarios
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(924, 294);
            this.Controls.Add(this.exibirDetalhesBtn);
            this.Controls.Add(this.fecharBtn);
            this.Controls.Add(this.gridSplitContainer1);
            this.IconOptions.ShowIcon = false;
            this.Name = "LogsLicencasDeUsuarios";
            this.Text = "Logs licenças de usuários";
            ((System.ComponentModel.ISupportInitialize)(this.gridSplitContainer1.Panel1)).EndInit();
            this.gridSplitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSplitContainer1.Panel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSplitContainer1)).EndInit();
            this.gridSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logsLicencasDeUsuariosGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logsLicencasDeUsuariosView)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridSplitContainer gridSplitContainer1;
        private DevExpress.XtraGrid.Views.Grid.GridView logsLicencasDeUsuariosView;
        private Obberel.UI.Button fecharBtn;
        private Obberel.UI.Button exibirDetalhesBtn;
        private Obberel.UI.DataGrid logsLicencasDeUsuariosGrid;
    }
}
