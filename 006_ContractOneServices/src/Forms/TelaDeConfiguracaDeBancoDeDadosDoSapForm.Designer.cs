namespace ContractOne.Services.Forms
{
    partial class TelaDeConfiguracaDeBancoDeDadosDoSapForm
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
            grdBancosDeDados = new Obberel.UI.DataGrid();
            ViewBancosDeDados = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdCancelar = new Obberel.UI.Button();
            cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)grdBancosDeDados).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ViewBancosDeDados).BeginInit();
            SuspendLayout();
            // 
            // grdBancosDeDados
            // 
            grdBancosDeDados.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grdBancosDeDados.DontSavePosition = false;
            grdBancosDeDados.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdBancosDeDados.Location = new System.Drawing.Point(12, 12);
            grdBancosDeDados.MainView = ViewBancosDeDados;
            grdBancosDeDados.Name = "grdBancosDeDados";
            grdBancosDeDados.Size = new System.Drawing.Size(629, 237);
            grdBancosDeDados.TabIndex = 6;
            grdBancosDeDados.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { ViewBancosDeDados });
            // 
            // ViewBancosDeDados
            // 
            ViewBancosDeDados.GridControl = grdBancosDeDados;
            ViewBancosDeDados.Name = "ViewBancosDeDados";
            ViewBancosDeDados.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            ViewBancosDeDados.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            ViewBancosDeDados.OptionsNavigation.EnterMoveNextColumn = true;
            ViewBancosDeDados.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            ViewBancosDeDados.OptionsView.ShowGroupPanel = false;
            // 
            // cmdCancelar
            // 
            cmdCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdCancelar.Location = new System.Drawing.Point(93, 255);
            cmdCancelar.Name = "cmdCancelar";
            cmdCancelar.Size = new System.Drawing.Size(75, 21);
            cmdCancelar.TabIndex = 8;
            cmdCancelar.Text = "Cancelar";
            cmdCancelar.Click += cmdCancelar_Click;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(12, 255);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 21);
            cmdOk.TabIndex = 7;
            cmdOk.Text = "Ok";
            cmdOk.Click += cmdOk_Click;
            // 
            // TelaDeConfiguracaDeBancoDeDadosDoSapForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(653, 288);
            Controls.Add(cmdCancelar);
            Controls.Add(cmdOk);
            Controls.Add(grdBancosDeDados);
            Name = "TelaDeConfiguracaDeBancoDeDadosDoSapForm";
            Text = "Bancos de Dados do SAP";
            ((System.ComponentModel.ISupportInitialize)grdBancosDeDados).EndInit();
            ((System.ComponentModel.ISupportInitialize)ViewBancosDeDados).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Obberel.UI.DataGrid grdBancosDeDados;
        private DevExpress.XtraGrid.Views.Grid.GridView ViewBancosDeDados;
        private Obberel.UI.Button cmdCancelar;
        private Obberel.UI.Button cmdOk;
    }
}
