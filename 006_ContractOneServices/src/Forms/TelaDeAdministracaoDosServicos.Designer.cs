using ContractOne.Services.Properties;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

namespace ContractOne.Services.Forms
{
    partial class TelaDeAdministracaoDosServicos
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelaDeAdministracaoDosServicos));
            this.paginasDeAdminTabControl = new Obberel.UI.TabControl();
            this.paginaDoMonitorDeServicos = new DevExpress.XtraTab.XtraTabPage();
            this.bancoDoSapButton = new Obberel.UI.Button();
            this.isCccBox = new Obberel.UI.CheckBox();
            this.usuarioWinButton = new Obberel.UI.Button();
            this.entityImagePic = new Obberel.UI.PictureBox();
            this.reiniciarButton = new Obberel.UI.Button();
            this.pararButton = new Obberel.UI.Button();
            this.iniciarButton = new Obberel.UI.Button();
            this.labelDoStatusDoServicos = new Obberel.UI.StaticText();
            this.testarButton = new Obberel.UI.Button();
            this.testarESalvarButton = new Obberel.UI.Button();
            this.senhaStatic = new Obberel.UI.StaticText();
            this.senhaEdit = new Obberel.UI.EditText();
            this.usuarioLabel = new Obberel.UI.StaticText();
            this.usuarioEdit = new Obberel.UI.EditText();
            this.instanciaStatic = new Obberel.UI.StaticText();
            this.instanciaEdit = new Obberel.UI.EditText();
            this.bancoDeDadosCombo = new Obberel.UI.ComboBox();
            this.bancoDeDadosStatic = new Obberel.UI.StaticText();
            this.servidorStatic = new Obberel.UI.StaticText();
            this.servidorEdit = new Obberel.UI.EditText();
            this.lblCompanyDb = new Obberel.UI.StaticText();
            this.statusDoServicoStatic = new Obberel.UI.StaticText();
            this.btnOK = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.paginasDeAdminTabControl)).BeginInit();
            this.paginasDeAdminTabControl.SuspendLayout();
            this.paginaDoMonitorDeServicos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.entityImagePic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.senhaEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usuarioEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instanciaEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bancoDeDadosCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.servidorEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // paginasDeAdminTabControl
            // 
            this.paginasDeAdminTabControl.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            this.paginasDeAdminTabControl.AppearancePage.Header.Options.UseTextOptions = true;
            this.paginasDeAdminTabControl.AppearancePage.Header.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.paginasDeAdminTabControl.Location = new System.Drawing.Point(12, 12);
            this.paginasDeAdminTabControl.Name = "paginasDeAdminTabControl";
            this.paginasDeAdminTabControl.SelectedTabPage = this.paginaDoMonitorDeServicos;
            this.paginasDeAdminTabControl.Size = new System.Drawing.Size(846, 453);
            this.paginasDeAdminTabControl.TabIndex = 4;
            this.paginasDeAdminTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.paginaDoMonitorDeServicos});
            this.paginasDeAdminTabControl.TabPageWidth = 100;
            // 
            // paginaDoMonitorDeServicos
            // 
            this.paginaDoMonitorDeServicos.Controls.Add(this.bancoDoSapButton);
            this.paginaDoMonitorDeServicos.Controls.Add(this.isCccBox);
            this.paginaDoMonitorDeServicos.Controls.Add(this.usuarioWinButton);
            this.paginaDoMonitorDeServicos.Controls.Add(this.entityImagePic);
            this.paginaDoMonitorDeServicos.Controls.Add(this.reiniciarButton);
            this.paginaDoMonitorDeServicos.Controls.Add(this.pararButton);
            this.paginaDoMonitorDeServicos.Controls.Add(this.iniciarButton);
            this.paginaDoMonitorDeServicos.Controls.Add(this.labelDoStatusDoServicos);
            this.paginaDoMonitorDeServicos.Controls.Add(this.testarButton);
            this.paginaDoMonitorDeServicos.Controls.Add(this.testarESalvarButton);
            this.paginaDoMonitorDeServicos.Controls.Add(this.senhaStatic);
            this.paginaDoMonitorDeServicos.Controls.Add(this.senhaEdit);
            this.paginaDoMonitorDeServicos.Controls.Add(this.usuarioLabel);
            this.paginaDoMonitorDeServicos.Controls.Add(this.usuarioEdit);
            this.paginaDoMonitorDeServicos.Controls.Add(this.instanciaStatic);
            this.paginaDoMonitorDeServicos.Controls.Add(this.instanciaEdit);
            this.paginaDoMonitorDeServicos.Controls.Add(this.bancoDeDadosCombo);
            this.paginaDoMonitorDeServicos.Controls.Add(this.bancoDeDadosStatic);
            this.paginaDoMonitorDeServicos.Controls.Add(this.servidorStatic);
            this.paginaDoMonitorDeServicos.Controls.Add(this.servidorEdit);
            this.paginaDoMonitorDeServicos.Controls.Add(this.lblCompanyDb);
            this.paginaDoMonitorDeServicos.Name = "paginaDoMonitorDeServicos";
            this.paginaDoMonitorDeServicos.Size = new System.Drawing.Size(839, 426);
            this.paginaDoMonitorDeServicos.TabPageWidth = 100;
            this.paginaDoMonitorDeServicos.Text = "Configurações";
            // 
            // bancoDoSapButton
            // 
            this.bancoDoSapButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bancoDoSapButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bancoDoSapButton.ImageOptions.Image")));
            this.bancoDoSapButton.Location = new System.Drawing.Point(280, 99);
            this.bancoDoSapButton.Name = "bancoDoSapButton";
            this.bancoDoSapButton.Size = new System.Drawing.Size(136, 22);
            this.bancoDoSapButton.TabIndex = 10039;
            this.bancoDoSapButton.Text = "Banco do SAP";
            this.bancoDoSapButton.Visible = false;
            this.bancoDoSapButton.Click += new System.EventHandler(this.bancoDoSapButton_Click_1);
            // 
            // isCccBox
            // 
            this.isCccBox.AutoSize = true;
            this.isCccBox.DataSourceInformation = null;
            this.isCccBox.Enabled = false;
            this.isCccBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.isCccBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.isCccBox.Location = new System.Drawing.Point(280, 76);
            this.isCccBox.Name = "isCccBox";
            this.isCccBox.Size = new System.Drawing.Size(136, 17);
            this.isCccBox.TabIndex = 10037;
            this.isCccBox.Text = "SAP Business One CCC";
            this.isCccBox.UseVisualStyleBackColor = true;
            this.isCccBox.CheckedChanged += new System.EventHandler(this.isCccBox_CheckedChanged);
            // 
            // usuarioWinButton
            // 
            this.usuarioWinButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.usuarioWinButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.usuarioWinButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("usuarioWinButton.ImageOptions.Image")));
            this.usuarioWinButton.Location = new System.Drawing.Point(434, 125);
            this.usuarioWinButton.Name = "usuarioWinButton";
            this.usuarioWinButton.Size = new System.Drawing.Size(120, 23);
            this.usuarioWinButton.TabIndex = 10036;
            this.usuarioWinButton.Text = "Usuário Windows";
            this.usuarioWinButton.Click += new System.EventHandler(this.UsuarioWinButton_Click);
            // 
            // entityImagePic
            // 
            this.entityImagePic.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.entityImagePic.Cursor = System.Windows.Forms.Cursors.Default;
            this.entityImagePic.EditValue = global::ContractOne.Services.Properties.Resources.contract_preto;
            this.entityImagePic.Location = new System.Drawing.Point(593, 10);
            this.entityImagePic.Name = "entityImagePic";
            this.entityImagePic.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.entityImagePic.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.entityImagePic.Properties.Appearance.Options.UseBackColor = true;
            this.entityImagePic.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.entityImagePic.Properties.ShowMenu = false;
            this.entityImagePic.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.entityImagePic.Size = new System.Drawing.Size(231, 100);
            this.entityImagePic.TabIndex = 10035;
            // 
            // reiniciarButton
            // 
            this.reiniciarButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.reiniciarButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.reiniciarButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("reiniciarButton.ImageOptions.Image")));
            this.reiniciarButton.Location = new System.Drawing.Point(740, 125);
            this.reiniciarButton.Name = "reiniciarButton";
            this.reiniciarButton.Size = new System.Drawing.Size(84, 23);
            this.reiniciarButton.TabIndex = 10034;
            this.reiniciarButton.Text = "Reiniciar";
            this.reiniciarButton.Click += new System.EventHandler(this.reiniciarButton_Click);
            // 
            // pararButton
            // 
            this.pararButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pararButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pararButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("pararButton.ImageOptions.Image")));
            this.pararButton.Location = new System.Drawing.Point(650, 125);
            this.pararButton.Name = "pararButton";
            this.pararButton.Size = new System.Drawing.Size(84, 23);
            this.pararButton.TabIndex = 10033;
            this.pararButton.Text = "Parar";
            this.pararButton.Click += new System.EventHandler(this.pararButton_Click);
            // 
            // iniciarButton
            // 
            this.iniciarButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.iniciarButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.iniciarButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("iniciarButton.ImageOptions.Image")));
            this.iniciarButton.Location = new System.Drawing.Point(560, 125);
            this.iniciarButton.Name = "iniciarButton";
            this.iniciarButton.Size = new System.Drawing.Size(84, 23);
            this.iniciarButton.TabIndex = 10031;
            this.iniciarButton.Text = "Iniciar";
            this.iniciarButton.Click += new System.EventHandler(this.iniciarButton_Click);
            // 
            // labelDoStatusDoServicos
            // 
            this.labelDoStatusDoServicos.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelDoStatusDoServicos.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDoStatusDoServicos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.labelDoStatusDoServicos.LinkedTo = null;
            this.labelDoStatusDoServicos.Location = new System.Drawing.Point(12, 156);
            this.labelDoStatusDoServicos.Name = "labelDoStatusDoServicos";
            this.labelDoStatusDoServicos.Size = new System.Drawing.Size(385, 20);
            this.labelDoStatusDoServicos.TabIndex = 10030;
            this.labelDoStatusDoServicos.Text = "Nome do Serviço ( Status do Serviço ) [ Consumo de Memória ]";
            // 
            // testarButton
            // 
            this.testarButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.testarButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("testarButton.ImageOptions.Image")));
            this.testarButton.Location = new System.Drawing.Point(280, 125);
            this.testarButton.Name = "testarButton";
            this.testarButton.Size = new System.Drawing.Size(136, 23);
            this.testarButton.TabIndex = 10029;
            this.testarButton.Text = "Testar Conexão";
            this.testarButton.Click += new System.EventHandler(this.testarButton_Click);
            // 
            // testarESalvarButton
            // 
            this.testarESalvarButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.testarESalvarButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("testarESalvarButton.ImageOptions.Image")));
            this.testarESalvarButton.Location = new System.Drawing.Point(12, 125);
            this.testarESalvarButton.Name = "testarESalvarButton";
            this.testarESalvarButton.Size = new System.Drawing.Size(261, 23);
            this.testarESalvarButton.TabIndex = 26;
            this.testarESalvarButton.Text = "Testar Conexão e Salvar Alterações";
            this.testarESalvarButton.Click += new System.EventHandler(this.testarESalvarButton_Click);
            // 
            // senhaStatic
            // 
            this.senhaStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.senhaStatic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.senhaStatic.LinkedTo = this.senhaEdit;
            this.senhaStatic.Location = new System.Drawing.Point(10, 94);
            this.senhaStatic.Name = "senhaStatic";
            this.senhaStatic.Size = new System.Drawing.Size(93, 17);
            this.senhaStatic.TabIndex = 10027;
            this.senhaStatic.Text = "Senha";
            // 
            // senhaEdit
            // 
            this.senhaEdit.DataSourceInformation = null;
            this.senhaEdit.Location = new System.Drawing.Point(103, 94);
            this.senhaEdit.Name = "senhaEdit";
            this.senhaEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.senhaEdit.Properties.Appearance.Options.UseFont = true;
            this.senhaEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.senhaEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.senhaEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.senhaEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.senhaEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.senhaEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.senhaEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.senhaEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.senhaEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.senhaEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.senhaEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.senhaEdit.Properties.AutoHeight = false;
            this.senhaEdit.Properties.UseSystemPasswordChar = true;
            this.senhaEdit.Size = new System.Drawing.Size(170, 17);
            this.senhaEdit.TabIndex = 4;
            // 
            // usuarioLabel
            // 
            this.usuarioLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.usuarioLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.usuarioLabel.LinkedTo = this.usuarioEdit;
            this.usuarioLabel.Location = new System.Drawing.Point(10, 76);
            this.usuarioLabel.Name = "usuarioLabel";
            this.usuarioLabel.Size = new System.Drawing.Size(93, 17);
            this.usuarioLabel.TabIndex = 10025;
            this.usuarioLabel.Text = "Usuário";
            // 
            // usuarioEdit
            // 
            this.usuarioEdit.DataSourceInformation = null;
            this.usuarioEdit.Location = new System.Drawing.Point(103, 76);
            this.usuarioEdit.Name = "usuarioEdit";
            this.usuarioEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.usuarioEdit.Properties.Appearance.Options.UseFont = true;
            this.usuarioEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.usuarioEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.usuarioEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.usuarioEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.usuarioEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.usuarioEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.usuarioEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.usuarioEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.usuarioEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.usuarioEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.usuarioEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.usuarioEdit.Properties.AutoHeight = false;
            this.usuarioEdit.Size = new System.Drawing.Size(170, 17);
            this.usuarioEdit.TabIndex = 3;
            // 
            // instanciaStatic
            // 
            this.instanciaStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.instanciaStatic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.instanciaStatic.LinkedTo = this.instanciaEdit;
            this.instanciaStatic.Location = new System.Drawing.Point(280, 58);
            this.instanciaStatic.Name = "instanciaStatic";
            this.instanciaStatic.Size = new System.Drawing.Size(58, 17);
            this.instanciaStatic.TabIndex = 10023;
            this.instanciaStatic.Text = "Instância";
            // 
            // instanciaEdit
            // 
            this.instanciaEdit.DataSourceInformation = null;
            this.instanciaEdit.Location = new System.Drawing.Point(338, 58);
            this.instanciaEdit.Name = "instanciaEdit";
            this.instanciaEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.instanciaEdit.Properties.Appearance.Options.UseFont = true;
            this.instanciaEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.instanciaEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.instanciaEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.instanciaEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.instanciaEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.instanciaEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.instanciaEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.instanciaEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.instanciaEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.instanciaEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.instanciaEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.instanciaEdit.Properties.AutoHeight = false;
            this.instanciaEdit.Size = new System.Drawing.Size(78, 17);
            this.instanciaEdit.TabIndex = 2;
            // 
            // bancoDeDadosCombo
            // 
            this.bancoDeDadosCombo.DataSourceInformation = null;
            this.bancoDeDadosCombo.Location = new System.Drawing.Point(103, 40);
            this.bancoDeDadosCombo.Name = "bancoDeDadosCombo";
            this.bancoDeDadosCombo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.bancoDeDadosCombo.Properties.Appearance.Options.UseFont = true;
            this.bancoDeDadosCombo.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.bancoDeDadosCombo.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.bancoDeDadosCombo.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.bancoDeDadosCombo.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.bancoDeDadosCombo.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.bancoDeDadosCombo.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.bancoDeDadosCombo.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.bancoDeDadosCombo.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.bancoDeDadosCombo.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.bancoDeDadosCombo.Properties.AutoHeight = false;
            this.bancoDeDadosCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.bancoDeDadosCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.bancoDeDadosCombo.ShowTextCombo = Obberel.UI.eShowTextCombo.Value;
            this.bancoDeDadosCombo.Size = new System.Drawing.Size(170, 17);
            this.bancoDeDadosCombo.TabIndex = 0;
            this.bancoDeDadosCombo.ValueAlign = Obberel.UI.eValueAlign.Left;
            this.bancoDeDadosCombo.SelectedValueChanged += new System.EventHandler(this.bancoDeDadosCombo_SelectedValueChanged);
            // 
            // bancoDeDadosStatic
            // 
            this.bancoDeDadosStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.bancoDeDadosStatic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.bancoDeDadosStatic.LinkedTo = this.bancoDeDadosCombo;
            this.bancoDeDadosStatic.Location = new System.Drawing.Point(10, 40);
            this.bancoDeDadosStatic.Name = "bancoDeDadosStatic";
            this.bancoDeDadosStatic.Size = new System.Drawing.Size(93, 17);
            this.bancoDeDadosStatic.TabIndex = 10021;
            this.bancoDeDadosStatic.Text = "Banco de Dados";
            // 
            // servidorStatic
            // 
            this.servidorStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.servidorStatic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.servidorStatic.LinkedTo = this.servidorEdit;
            this.servidorStatic.Location = new System.Drawing.Point(10, 58);
            this.servidorStatic.Name = "servidorStatic";
            this.servidorStatic.Size = new System.Drawing.Size(93, 17);
            this.servidorStatic.TabIndex = 10019;
            this.servidorStatic.Text = "Servidor";
            // 
            // servidorEdit
            // 
            this.servidorEdit.DataSourceInformation = null;
            this.servidorEdit.Location = new System.Drawing.Point(103, 58);
            this.servidorEdit.Name = "servidorEdit";
            this.servidorEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.servidorEdit.Properties.Appearance.Options.UseFont = true;
            this.servidorEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.servidorEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.servidorEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.servidorEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.servidorEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.servidorEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.servidorEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.servidorEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.servidorEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.servidorEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.servidorEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.servidorEdit.Properties.AutoHeight = false;
            this.servidorEdit.Size = new System.Drawing.Size(170, 17);
            this.servidorEdit.TabIndex = 1;
            // 
            // lblCompanyDb
            // 
            this.lblCompanyDb.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanyDb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCompanyDb.LinkedTo = null;
            this.lblCompanyDb.Location = new System.Drawing.Point(6, 15);
            this.lblCompanyDb.Name = "lblCompanyDb";
            this.lblCompanyDb.Size = new System.Drawing.Size(272, 20);
            this.lblCompanyDb.TabIndex = 16;
            this.lblCompanyDb.Text = "Dados de Conexão do Banco de Dados / SAP";
            // 
            // statusDoServicoStatic
            // 
            this.statusDoServicoStatic.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.statusDoServicoStatic.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusDoServicoStatic.ForeColor = System.Drawing.Color.Green;
            this.statusDoServicoStatic.LinkedTo = null;
            this.statusDoServicoStatic.Location = new System.Drawing.Point(601, 473);
            this.statusDoServicoStatic.Name = "statusDoServicoStatic";
            this.statusDoServicoStatic.Size = new System.Drawing.Size(252, 20);
            this.statusDoServicoStatic.TabIndex = 10032;
            this.statusDoServicoStatic.Text = "#Monitor";
            this.statusDoServicoStatic.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(12, 471);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 25;
            this.btnOK.Text = "Fechar";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // TelaDeAdministracaoDosServicos
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(870, 503);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.paginasDeAdminTabControl);
            this.Controls.Add(this.statusDoServicoStatic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.Icon = global::ContractOne.Services.Properties.Resources.IxreNiaIcon;
            this.IconOptions.ShowIcon = false;
            this.Name = "TelaDeAdministracaoDosServicos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "[ContractPlus] Adminstração dos Serviços";
            this.Load += new System.EventHandler(this.TelaDeAdministracaoDosServicos_Load);
            ((System.ComponentModel.ISupportInitialize)(this.paginasDeAdminTabControl)).EndInit();
            this.paginasDeAdminTabControl.ResumeLayout(false);
            this.paginaDoMonitorDeServicos.ResumeLayout(false);
            this.paginaDoMonitorDeServicos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.entityImagePic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.senhaEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usuarioEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instanciaEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bancoDeDadosCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.servidorEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #region Forms

        private Obberel.UI.TabControl paginasDeAdminTabControl;
        private DevExpress.XtraTab.XtraTabPage paginaDoMonitorDeServicos;
        #endregion
        #region Buttons

        private Obberel.UI.Button btnOK;
        #endregion
        #region StaticText

        private Obberel.UI.StaticText lblCompanyDb;
        #endregion
        #region Statics

        private Obberel.UI.StaticText servidorStatic;
        #endregion
        #region EditText

        private Obberel.UI.EditText servidorEdit;
        #endregion
        #region Combos

        private Obberel.UI.ComboBox bancoDeDadosCombo;
        #endregion
        #region Statics

        private Obberel.UI.StaticText bancoDeDadosStatic;
        private Obberel.UI.StaticText instanciaStatic;
        #endregion
        #region EditText

        private Obberel.UI.EditText instanciaEdit;
        #endregion
        #region Buttons

        private Obberel.UI.Button testarButton;
        private Obberel.UI.Button testarESalvarButton;
        #endregion
        #region Statics and EditText

        private Obberel.UI.StaticText senhaStatic;
        private Obberel.UI.EditText senhaEdit;
        private Obberel.UI.StaticText usuarioLabel;
        private Obberel.UI.EditText usuarioEdit;
        private Obberel.UI.StaticText labelDoStatusDoServicos;
        #endregion
        #region Buttons

        private Obberel.UI.Button iniciarButton;
        #endregion
        #region Statics

        private Obberel.UI.StaticText statusDoServicoStatic;
        #endregion
        #region Buttons

        private Obberel.UI.Button reiniciarButton;
        private Obberel.UI.Button pararButton;
        private Obberel.UI.Button usuarioWinButton;

        #endregion

        #region CheckBoxs
        private Obberel.UI.CheckBox isCccBox;
        #endregion
        #region Buttons

        private Obberel.UI.Button bancoDoSapButton;
        #endregion
        #region PictureBoxes

        private global::Obberel.UI.PictureBox entityImagePic;
        #endregion
    }
}
