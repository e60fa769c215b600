namespace LicenseControlLib
{
    partial class DetalheDoLogDaLicenca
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fecharBtn = new Obberel.UI.Button();
            this.informacoesDoLog = new Obberel.UI.GroupBox();
            this.dataAlteracaoEdit = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.userNameEdit = new Obberel.UI.EditText();
            this.machineNameEdit = new Obberel.UI.EditText();
            this.staticText3 = new Obberel.UI.StaticText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.InformacoesDoUsuario = new System.Windows.Forms.GroupBox();
            this.usuariosNaoAtribuidoDaLicenca = new DevExpress.XtraGrid.GridSplitContainer();
            this.usuariosNaoAtribuidoLicencaGrid = new DevExpress.XtraGrid.GridControl();
            this.usuariosNaoAtribuidoLicencaView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.usuariosDaLicenca = new DevExpress.XtraGrid.GridSplitContainer();
            this.usuariosDaLicencaGrid = new DevExpress.XtraGrid.GridControl();
            this.usuariosDaLicencaView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.informacoesDoLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataAlteracaoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.machineNameEdit.Properties)).BeginInit();
            this.InformacoesDoUsuario.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.usuariosNaoAtribuidoDaLicenca)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usuariosNaoAtribuidoDaLicenca.Panel1)).BeginInit();
            this.usuariosNaoAtribuidoDaLicenca.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.usuariosNaoAtribuidoDaLicenca.Panel2)).BeginInit();
            this.usuariosNaoAtribuidoDaLicenca.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.usuariosNaoAtribuidoLicencaGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usuariosNaoAtribuidoLicencaView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usuariosDaLicenca)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usuariosDaLicenca.Panel1)).BeginInit();
            this.usuariosDaLicenca.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.usuariosDaLicenca.Panel2)).BeginInit();
            this.usuariosDaLicenca.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.usuariosDaLicencaGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usuariosDaLicencaView)).BeginInit();
            this.SuspendLayout();
            // 
            // fecharBtn
            // 
            this.fecharBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.fecharBtn.Location = new System.Drawing.Point(12, 416);
            this.fecharBtn.Name = "fecharBtn";
            this.fecharBtn.Size = new System.Drawing.Size(70, 21);
            this.fecharBtn.TabIndex = 16;
            this.fecharBtn.Text = "Fechar";
            this.fecharBtn.Click += new System.EventHandler(this.fecharBtn_Click);
            // 
            // informacoesDoLog
            // 
            this.informacoesDoLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.informacoesDoLog.Controls.Add(this.dataAlteracaoEdit);
            this.informacoesDoLog.Controls.Add(this.staticText1);
            this.informacoesDoLog.Controls.Add(this.userNameEdit);
            this.informacoesDoLog.Controls.Add(this.machineNameEdit);
            this.informacoesDoLog.Controls.Add(this.staticText3);
            this.informacoesDoLog.Controls.Add(this.staticText2);
            this.informacoesDoLog.Location = new System.Drawing.Point(12, 12);
            this.informacoesDoLog.Name = "informacoesDoLog";
            this.informacoesDoLog.Size = new System.Drawing.Size(843, 62);
            this.informacoesDoLog.TabIndex = 18;
            this.informacoesDoLog.TabStop = false;
            this.informacoesDoLog.Text = "Informações do log";
            // 
            // dataAlteracaoEdit
            // 
            this.dataAlteracaoEdit.DataSourceInformation = null;
            this.dataAlteracaoEdit.DataType = Obberel.UI.BoDataType.Date;
            this.dataAlteracaoEdit.Location = new System.Drawing.Point(98, 22);
            this.dataAlteracaoEdit.Name = "dataAlteracaoEdit";
            this.dataAlteracaoEdit.Properties.AllowMouseWheel = false;
            this.dataAlteracaoEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataAlteracaoEdit.Properties.Appearance.Options.UseFont = true;
            this.dataAlteracaoEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.dataAlteracaoEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dataAlteracaoEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.dataAlteracaoEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.dataAlteracaoEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.dataAlteracaoEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.dataAlteracaoEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.dataAlteracaoEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.dataAlteracaoEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.dataAlteracaoEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.dataAlteracaoEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.dataAlteracaoEdit.Properties.AutoHeight = false;
            this.dataAlteracaoEdit.Properties.DisplayFormat.FormatString = "d";
            this.dataAlteracaoEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dataAlteracaoEdit.Properties.EditFormat.FormatString = "d";
            this.dataAlteracaoEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dataAlteracaoEdit.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.dataAlteracaoEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.dataAlteracaoEdit.Properties.Mask.ShowPlaceHolders = false;
            this.dataAlteracaoEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dataAlteracaoEdit.Properties.ReadOnly = true;
            this.dataAlteracaoEdit.Size = new System.Drawing.Size(169, 17);
            this.dataAlteracaoEdit.TabIndex = 7;
            // 
            // staticText1
            // 
            this.staticText1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText1.LinkedTo = this.dataAlteracaoEdit;
            this.staticText1.Location = new System.Drawing.Point(6, 22);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(92, 17);
            this.staticText1.TabIndex = 6;
            this.staticText1.Text = "Data alteração";
            // 
            // userNameEdit
            // 
            this.userNameEdit.DataSourceInformation = null;
            this.userNameEdit.Location = new System.Drawing.Point(361, 22);
            this.userNameEdit.Name = "userNameEdit";
            this.userNameEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.userNameEdit.Properties.Appearance.Options.UseFont = true;
            this.userNameEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.userNameEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.userNameEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.userNameEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.userNameEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.userNameEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.userNameEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.userNameEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.userNameEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.userNameEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.userNameEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.userNameEdit.Properties.AutoHeight = false;
            this.userNameEdit.Properties.DisplayFormat.FormatString = "f0";
            this.userNameEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.userNameEdit.Properties.EditFormat.FormatString = "f0";
            this.userNameEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.userNameEdit.Properties.ReadOnly = true;
            this.userNameEdit.Size = new System.Drawing.Size(169, 17);
            this.userNameEdit.TabIndex = 3;
            // 
            // machineNameEdit
            // 
            this.machineNameEdit.DataSourceInformation = null;
            this.machineNameEdit.Location = new System.Drawing.Point(668, 22);
            this.machineNameEdit.Name = "machineNameEdit";
            this.machineNameEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.machineNameEdit.Properties.Appearance.Options.UseFont = true;
            this.machineNameEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.machineNameEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.machineNameEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.machineNameEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.machineNameEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.machineNameEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.machineNameEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.machineNameEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.machineNameEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.machineNameEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.machineNameEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.machineNameEdit.Properties.AutoHeight = false;
            this.machineNameEdit.Properties.DisplayFormat.FormatString = "f0";
            this.machineNameEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.machineNameEdit.Properties.EditFormat.FormatString = "f0";
            this.machineNameEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.machineNameEdit.Properties.ReadOnly = true;
            this.machineNameEdit.Size = new System.Drawing.Size(169, 17);
            this.machineNameEdit.TabIndex = 2;
            // 
            // staticText3
            // 
            this.staticText3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText3.LinkedTo = this.machineNameEdit;
            this.staticText3.Location = new System.Drawing.Point(542, 22);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(126, 17);
            this.staticText3.TabIndex = 1;
            this.staticText3.Text = "MachineName";
            // 
            // staticText2
            // 
            this.staticText2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText2.LinkedTo = this.userNameEdit;
            this.staticText2.Location = new System.Drawing.Point(270, 22);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(91, 17);
            this.staticText2.TabIndex = 0;
            this.staticText2.Text = "UserName";
            // 
            // InformacoesDoUsuario
            // 
            this.InformacoesDoUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.InformacoesDoUsuario.Controls.Add(this.usuariosNaoAtribuidoDaLicenca);
            this.InformacoesDoUsuario.Controls.Add(this.usuariosDaLicenca);
            this.InformacoesDoUsuario.Location = new System.Drawing.Point(12, 80);
            this.InformacoesDoUsuario.Name = "InformacoesDoUsuario";
            this.InformacoesDoUsuario.Size = new System.Drawing.Size(843, 327);
            this.InformacoesDoUsuario.TabIndex = 19;
            this.InformacoesDoUsuario.TabStop = false;
            this.InformacoesDoUsuario.Text = "Informações dos usuários";
            // 
            // usuariosNaoAtribuidoDaLicenca
            // 
            this.usuariosNaoAtribuidoDaLicenca.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.usuariosNaoAtribuidoDaLicenca.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.usuariosNaoAtribuidoDaLicenca.Grid = this.usuariosNaoAtribuidoLicencaGrid;
            this.usuariosNaoAtribuidoDaLicenca.Location = new System.Drawing.Point(424, 19);
            this.usuariosNaoAtribuidoDaLicenca.Name = "usuariosNaoAtribuidoDaLicenca";
            // 
            // usuariosNaoAtribuidoDaLicenca.Panel1
            // 
            this.usuariosNaoAtribuidoDaLicenca.Panel1.Controls.Add(this.usuariosNaoAtribuidoLicencaGrid);
            this.usuariosNaoAtribuidoDaLicenca.Panel1.Text = "Panel1";
            // 
            // usuariosNaoAtribuidoDaLicenca.Panel2
            // 
            this.usuariosNaoAtribuidoDaLicenca.Panel2.Text = "Panel2";
            this.usuariosNaoAtribuidoDaLicenca.Size = new System.Drawing.Size(413, 293);
            this.usuariosNaoAtribuidoDaLicenca.TabIndex = 1;
            // 
            // usuariosNaoAtribuidoLicencaGrid
            // 
            this.usuariosNaoAtribuidoLicencaGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usuariosNaoAtribuidoLicencaGrid.Location = new System.Drawing.Point(0, 0);
            this.usuariosNaoAtribuidoLicencaGrid.MainView = this.usuariosNaoAtribuidoLicencaView;
            this.usuariosNaoAtribuidoLicencaGrid.Name = "usuariosNaoAtribuidoLicencaGrid";
            this.usuariosNaoAtribuidoLicencaGrid.Size = new System.Drawing.Size(413, 293);
            this.usuariosNaoAtribuidoLicencaGrid.TabIndex = 0;
            this.usuariosNaoAtribuidoLicencaGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.usuariosNaoAtribuidoLicencaView});
            // 
            // usuariosNaoAtribuidoLicencaView
            // 
            this.usuariosNaoAtribuidoLicencaView.GridControl = this.usuariosNaoAtribuidoLicencaGrid;
            this.usuariosNaoAtribuidoLicencaView.Name = "usuariosNaoAtribuidoLicencaView";
            this.usuariosNaoAtribuidoLicencaView.OptionsView.ShowGroupPanel = false;
            // 
            // usuariosDaLicenca
            // 
            this.usuariosDaLicenca.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.usuariosDaLicenca.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.usuariosDaLicenca.Grid = this.usuariosDaLicencaGrid;
            this.usuariosDaLicenca.Location = new System.Drawing.Point(6, 19);
            this.usuariosDaLicenca.Name = "usuariosDaLicenca";
            // 
            // usuariosDaLicenca.Panel1
            // 
            this.usuariosDaLicenca.Panel1.Controls.Add(this.usuariosDaLicencaGrid);
            this.usuariosDaLicenca.Panel1.Text = "Panel1";
            // 
            // usuariosDaLicenca.Panel2
            // 
            this.usuariosDaLicenca.Panel2.Text = "Panel2";
            this.usuariosDaLicenca.Size = new System.Drawing.Size(412, 293);
            this.usuariosDaLicenca.TabIndex = 0;
            // 
            // usuariosDaLicencaGrid
            // 
            this.usuariosDaLicencaGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usuariosDaLicencaGrid.Location = new System.Drawing.Point(0, 0);
            this.usuariosDaLicencaGrid.MainView = this.usuariosDaLicencaView;
            this.usuariosDaLicencaGrid.Name = "usuariosDaLicencaGrid";
            this.usuariosDaLicencaGrid.Size = new System.Drawing.Size(412, 293);
            this.usuariosDaLicencaGrid.TabIndex = 0;
            this.usuariosDaLicencaGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.usuariosDaLicencaView});
            // 
            // usuariosDaLicencaView
            // 
            this.usuariosDaLicencaView.GridControl = this.usuariosDaLicencaGrid;
            this.usuariosDaLicencaView.Name = "usuariosDaLicencaView";
            this.usuariosDaLicencaView.OptionsView.ShowGroupPanel = false;
            // 
            // DetalheDoLogDaLicenca
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(867, 449);
            this.Controls.Add(this.InformacoesDoUsuario);
            this.Controls.Add(this.informacoesDoLog);
            this.Controls.Add(this.fecharBtn);
            this.IconOptions.ShowIcon = false;
            this.Name = "DetalheDoLogDaLicenca";
            this.Text = "Detalhe do log licença";
            this.informacoesDoLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataAlteracaoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.machineNameEdit.Properties)).EndInit();
            this.InformacoesDoUsuario.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.usuariosNaoAtribuidoDaLicenca.Panel1)).EndInit();
            this.usuariosNaoAtribuidoDaLicenca.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.usuariosNaoAtribuidoDaLicenca.Panel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usuariosNaoAtribuidoDaLicenca)).EndInit();
            this.usuariosNaoAtribuidoDaLicenca.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.usuariosNaoAtribuidoLicencaGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usuariosNaoAtribuidoLicencaView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usuariosDaLicenca.Panel1)).EndInit();
            this.usuariosDaLicenca.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.usuariosDaLicenca.Panel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usuariosDaLicenca)).EndInit();
            this.usuariosDaLicenca.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.usuariosDaLicencaGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usuariosDaLicencaView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Obberel.UI.Button fecharBtn;
        private Obberel.UI.GroupBox informacoesDoLog;
        private Obberel.UI.EditText dataAlteracaoEdit;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.EditText userNameEdit;
        private Obberel.UI.EditText machineNameEdit;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.StaticText staticText2;
        private System.Windows.Forms.GroupBox InformacoesDoUsuario;
        private DevExpress.XtraGrid.GridSplitContainer usuariosDaLicenca;
        private DevExpress.XtraGrid.GridControl usuariosDaLicencaGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView usuariosDaLicencaView;
        private DevExpress.XtraGrid.GridSplitContainer usuariosNaoAtribuidoDaLicenca;
        private DevExpress.XtraGrid.GridControl usuariosNaoAtribuidoLicencaGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView usuariosNaoAtribuidoLicencaView;
    }
}
