namespace ContractOne.UI.Settings.EmailManagers
{
    partial class EmailManagerForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tabControl1 = new Obberel.UI.TabControl();
            pageEmailManager = new DevExpress.XtraTab.XtraTabPage();
            groupBox3 = new Obberel.UI.GroupBox();
            chkSendEmailToContactPerson = new Obberel.UI.CheckBox();
            chkSendEmailToBusinessPartner = new Obberel.UI.CheckBox();
            chkSendEmailToCreatorUser = new Obberel.UI.CheckBox();
            chkSendEmailToApprovalUser = new Obberel.UI.CheckBox();
            groupBox2 = new Obberel.UI.GroupBox();
            txtCustomSubject = new Obberel.UI.EditText();
            lbCustomMessageQtd = new Obberel.UI.StaticText();
            lbCustomSubjectQtd = new Obberel.UI.StaticText();
            memoCustomMessage = new Obberel.UI.EditMemo();
            lbCustomMessage = new Obberel.UI.StaticText();
            lbCustomSubject = new Obberel.UI.StaticText();
            groupBox1 = new Obberel.UI.GroupBox();
            chkRecurrent = new Obberel.UI.CheckBox();
            cbAlertDateBaseType = new Obberel.UI.ComboBox();
            lbAlertDateBaseType = new Obberel.UI.StaticText();
            chkInactive = new Obberel.UI.CheckBox();
            dtDateCreate = new Obberel.UI.EditDateTime();
            lbDateCreate = new Obberel.UI.StaticText();
            txtId = new Obberel.UI.EditText();
            lbId = new Obberel.UI.StaticText();
            txtDesc = new Obberel.UI.EditText();
            lbDesc = new Obberel.UI.StaticText();
            txtNumberOfDays = new Obberel.UI.EditText();
            lbNumberOfDays = new Obberel.UI.StaticText();
            pageCompanies = new DevExpress.XtraTab.XtraTabPage();
            gridCompany = new Obberel.UI.DataGrid();
            viewgridCompany = new DevExpress.XtraGrid.Views.Grid.GridView();
            btnViewMessage = new Obberel.UI.Button();
            btnCustomQuery = new Obberel.UI.Button();
            cmdOk = new Obberel.UI.Button();
            cmdCancel = new Obberel.UI.Button();
            pictureInfo = new Obberel.UI.PictureBox();
            defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(components);
            ((System.ComponentModel.ISupportInitialize)tabControl1).BeginInit();
            tabControl1.SuspendLayout();
            pageEmailManager.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtCustomSubject.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)memoCustomMessage.Properties).BeginInit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cbAlertDateBaseType.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtDateCreate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtDateCreate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtDesc.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtNumberOfDays.Properties).BeginInit();
            pageCompanies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridCompany).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewgridCompany).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureInfo.Properties).BeginInit();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            tabControl1.Location = new System.Drawing.Point(7, 5);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedTabPage = pageEmailManager;
            tabControl1.Size = new System.Drawing.Size(757, 451);
            tabControl1.TabIndex = 0;
            tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { pageEmailManager, pageCompanies });
            // 
            // pageEmailManager
            // 
            pageEmailManager.Controls.Add(groupBox3);
            pageEmailManager.Controls.Add(groupBox2);
            pageEmailManager.Controls.Add(groupBox1);
            pageEmailManager.Name = "pageEmailManager";
            pageEmailManager.Size = new System.Drawing.Size(729, 444);
            pageEmailManager.Text = "Adm. E-mail";
            // 
            // groupBox3
            // 
            groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox3.Controls.Add(chkSendEmailToContactPerson);
            groupBox3.Controls.Add(chkSendEmailToBusinessPartner);
            groupBox3.Controls.Add(chkSendEmailToCreatorUser);
            groupBox3.Controls.Add(chkSendEmailToApprovalUser);
            groupBox3.Location = new System.Drawing.Point(3, 106);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(721, 71);
            groupBox3.TabIndex = 15;
            groupBox3.TabStop = false;
            groupBox3.Text = "Destinatários do e-mail";
            // 
            // chkSendEmailToContactPerson
            // 
            chkSendEmailToContactPerson.AutoSize = true;
            chkSendEmailToContactPerson.DataSourceInformation = null;
            chkSendEmailToContactPerson.Location = new System.Drawing.Point(324, 40);
            chkSendEmailToContactPerson.Name = "chkSendEmailToContactPerson";
            chkSendEmailToContactPerson.Size = new System.Drawing.Size(328, 17);
            chkSendEmailToContactPerson.TabIndex = 24;
            chkSendEmailToContactPerson.Text = "Enviar e-mail para contatos do parceiro de negócio do contrato";
            chkSendEmailToContactPerson.UseVisualStyleBackColor = true;
            // 
            // chkSendEmailToBusinessPartner
            // 
            chkSendEmailToBusinessPartner.AutoSize = true;
            chkSendEmailToBusinessPartner.DataSourceInformation = null;
            chkSendEmailToBusinessPartner.Location = new System.Drawing.Point(324, 22);
            chkSendEmailToBusinessPartner.Name = "chkSendEmailToBusinessPartner";
            chkSendEmailToBusinessPartner.Size = new System.Drawing.Size(268, 17);
            chkSendEmailToBusinessPartner.TabIndex = 23;
            chkSendEmailToBusinessPartner.Text = "Enviar e-mail para parceiro de negócio do contrato";
            chkSendEmailToBusinessPartner.UseVisualStyleBackColor = true;
            // 
            // chkSendEmailToCreatorUser
            // 
            chkSendEmailToCreatorUser.AutoSize = true;
            chkSendEmailToCreatorUser.DataSourceInformation = null;
            chkSendEmailToCreatorUser.Location = new System.Drawing.Point(7, 22);
            chkSendEmailToCreatorUser.Name = "chkSendEmailToCreatorUser";
            chkSendEmailToCreatorUser.Size = new System.Drawing.Size(245, 17);
            chkSendEmailToCreatorUser.TabIndex = 21;
            chkSendEmailToCreatorUser.Text = "Enviar e-mail para usuário criador do contrato";
            chkSendEmailToCreatorUser.UseVisualStyleBackColor = true;
            // 
            // chkSendEmailToApprovalUser
            // 
            chkSendEmailToApprovalUser.AutoSize = true;
            chkSendEmailToApprovalUser.DataSourceInformation = null;
            chkSendEmailToApprovalUser.Location = new System.Drawing.Point(7, 40);
            chkSendEmailToApprovalUser.Name = "chkSendEmailToApprovalUser";
            chkSendEmailToApprovalUser.Size = new System.Drawing.Size(294, 17);
            chkSendEmailToApprovalUser.TabIndex = 22;
            chkSendEmailToApprovalUser.Text = "Enviar e-mail para usuário(s) aprovador(es) do contrato";
            chkSendEmailToApprovalUser.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox2.Controls.Add(txtCustomSubject);
            groupBox2.Controls.Add(lbCustomMessageQtd);
            groupBox2.Controls.Add(lbCustomSubjectQtd);
            groupBox2.Controls.Add(memoCustomMessage);
            groupBox2.Controls.Add(lbCustomMessage);
            groupBox2.Controls.Add(lbCustomSubject);
            groupBox2.Location = new System.Drawing.Point(3, 183);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(721, 258);
            groupBox2.TabIndex = 14;
            groupBox2.TabStop = false;
            groupBox2.Text = "Personalização do e-mail";
            // 
            // txtCustomSubject
            // 
            txtCustomSubject.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtCustomSubject.DataSourceInformation = null;
            txtCustomSubject.Location = new System.Drawing.Point(7, 35);
            txtCustomSubject.Name = "txtCustomSubject";
            txtCustomSubject.Properties.AllowMouseWheel = false;
            txtCustomSubject.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtCustomSubject.Properties.Appearance.Options.UseFont = true;
            txtCustomSubject.Properties.Appearance.Options.UseTextOptions = true;
            txtCustomSubject.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtCustomSubject.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCustomSubject.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtCustomSubject.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtCustomSubject.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtCustomSubject.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtCustomSubject.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtCustomSubject.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCustomSubject.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtCustomSubject.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtCustomSubject.Properties.AutoHeight = false;
            txtCustomSubject.Properties.DisplayFormat.FormatString = "f0";
            txtCustomSubject.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtCustomSubject.Properties.EditFormat.FormatString = "f0";
            txtCustomSubject.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtCustomSubject.Size = new System.Drawing.Size(707, 17);
            txtCustomSubject.TabIndex = 8;
            // 
            // lbCustomMessageQtd
            // 
            lbCustomMessageQtd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            defaultToolTipController1.SetAllowHtmlText(lbCustomMessageQtd, DevExpress.Utils.DefaultBoolean.Default);
            lbCustomMessageQtd.LinkedTo = null;
            lbCustomMessageQtd.Location = new System.Drawing.Point(554, 59);
            lbCustomMessageQtd.Name = "lbCustomMessageQtd";
            lbCustomMessageQtd.Size = new System.Drawing.Size(161, 13);
            lbCustomMessageQtd.TabIndex = 5;
            lbCustomMessageQtd.Text = "00/4000";
            lbCustomMessageQtd.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbCustomSubjectQtd
            // 
            lbCustomSubjectQtd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            defaultToolTipController1.SetAllowHtmlText(lbCustomSubjectQtd, DevExpress.Utils.DefaultBoolean.Default);
            lbCustomSubjectQtd.LinkedTo = null;
            lbCustomSubjectQtd.Location = new System.Drawing.Point(554, 19);
            lbCustomSubjectQtd.Name = "lbCustomSubjectQtd";
            lbCustomSubjectQtd.Size = new System.Drawing.Size(161, 13);
            lbCustomSubjectQtd.TabIndex = 4;
            lbCustomSubjectQtd.Text = "00/50";
            lbCustomSubjectQtd.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // memoCustomMessage
            // 
            memoCustomMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            memoCustomMessage.DataSourceInformation = null;
            memoCustomMessage.Location = new System.Drawing.Point(7, 75);
            memoCustomMessage.Name = "memoCustomMessage";
            memoCustomMessage.Size = new System.Drawing.Size(707, 177);
            memoCustomMessage.TabIndex = 6;
            // 
            // lbCustomMessage
            // 
            defaultToolTipController1.SetAllowHtmlText(lbCustomMessage, DevExpress.Utils.DefaultBoolean.Default);
            lbCustomMessage.LinkedTo = null;
            lbCustomMessage.Location = new System.Drawing.Point(8, 59);
            lbCustomMessage.Name = "lbCustomMessage";
            lbCustomMessage.Size = new System.Drawing.Size(197, 13);
            lbCustomMessage.TabIndex = 2;
            lbCustomMessage.Text = "Mensagem";
            // 
            // lbCustomSubject
            // 
            defaultToolTipController1.SetAllowHtmlText(lbCustomSubject, DevExpress.Utils.DefaultBoolean.Default);
            lbCustomSubject.LinkedTo = null;
            lbCustomSubject.Location = new System.Drawing.Point(8, 19);
            lbCustomSubject.Name = "lbCustomSubject";
            lbCustomSubject.Size = new System.Drawing.Size(161, 13);
            lbCustomSubject.TabIndex = 0;
            lbCustomSubject.Text = "Assunto";
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox1.Controls.Add(chkRecurrent);
            groupBox1.Controls.Add(cbAlertDateBaseType);
            groupBox1.Controls.Add(lbAlertDateBaseType);
            groupBox1.Controls.Add(chkInactive);
            groupBox1.Controls.Add(dtDateCreate);
            groupBox1.Controls.Add(lbDateCreate);
            groupBox1.Controls.Add(txtId);
            groupBox1.Controls.Add(lbId);
            groupBox1.Controls.Add(txtDesc);
            groupBox1.Controls.Add(lbDesc);
            groupBox1.Controls.Add(txtNumberOfDays);
            groupBox1.Controls.Add(lbNumberOfDays);
            groupBox1.Location = new System.Drawing.Point(3, -1);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(721, 101);
            groupBox1.TabIndex = 13;
            groupBox1.TabStop = false;
            // 
            // chkRecurrent
            // 
            chkRecurrent.AutoSize = true;
            chkRecurrent.DataSourceInformation = null;
            chkRecurrent.Location = new System.Drawing.Point(7, 73);
            chkRecurrent.Name = "chkRecurrent";
            chkRecurrent.Size = new System.Drawing.Size(310, 17);
            chkRecurrent.TabIndex = 21;
            chkRecurrent.Text = "Enviar e-mail até que o contrato ou registro seja atualizado";
            chkRecurrent.UseVisualStyleBackColor = true;
            // 
            // cbAlertDateBaseType
            // 
            cbAlertDateBaseType.DataSourceInformation = null;
            cbAlertDateBaseType.Location = new System.Drawing.Point(79, 34);
            cbAlertDateBaseType.Name = "cbAlertDateBaseType";
            cbAlertDateBaseType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            cbAlertDateBaseType.Properties.Appearance.Options.UseFont = true;
            cbAlertDateBaseType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cbAlertDateBaseType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            cbAlertDateBaseType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cbAlertDateBaseType.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            cbAlertDateBaseType.Properties.AppearanceFocused.Options.UseBackColor = true;
            cbAlertDateBaseType.Properties.AppearanceFocused.Options.UseForeColor = true;
            cbAlertDateBaseType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cbAlertDateBaseType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            cbAlertDateBaseType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            cbAlertDateBaseType.Properties.AutoHeight = false;
            cbAlertDateBaseType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cbAlertDateBaseType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            cbAlertDateBaseType.ShowTextCombo = Obberel.UI.eShowTextCombo.Desc;
            cbAlertDateBaseType.Size = new System.Drawing.Size(358, 17);
            cbAlertDateBaseType.TabIndex = 2;
            cbAlertDateBaseType.ToolTip = "Data base para envio do e-mail";
            cbAlertDateBaseType.ValueAlign = Obberel.UI.eValueAlign.Vl;
            // 
            // lbAlertDateBaseType
            // 
            defaultToolTipController1.SetAllowHtmlText(lbAlertDateBaseType, DevExpress.Utils.DefaultBoolean.Default);
            lbAlertDateBaseType.LinkedTo = cbAlertDateBaseType;
            lbAlertDateBaseType.Location = new System.Drawing.Point(8, 34);
            lbAlertDateBaseType.Name = "lbAlertDateBaseType";
            lbAlertDateBaseType.Size = new System.Drawing.Size(71, 17);
            lbAlertDateBaseType.TabIndex = 20;
            lbAlertDateBaseType.Text = "Data base";
            // 
            // chkInactive
            // 
            chkInactive.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            chkInactive.AutoSize = true;
            chkInactive.DataSourceInformation = null;
            chkInactive.Location = new System.Drawing.Point(654, 57);
            chkInactive.Name = "chkInactive";
            chkInactive.Size = new System.Drawing.Size(60, 17);
            chkInactive.TabIndex = 4;
            chkInactive.Text = "Inativo";
            chkInactive.UseVisualStyleBackColor = true;
            // 
            // dtDateCreate
            // 
            dtDateCreate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            dtDateCreate.DataSourceInformation = null;
            dtDateCreate.EditValue = null;
            dtDateCreate.Enabled = false;
            dtDateCreate.Location = new System.Drawing.Point(614, 34);
            dtDateCreate.Name = "dtDateCreate";
            dtDateCreate.Properties.Appearance.Options.UseTextOptions = true;
            dtDateCreate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtDateCreate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            dtDateCreate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtDateCreate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            dtDateCreate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtDateCreate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            dtDateCreate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtDateCreate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtDateCreate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtDateCreate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            dtDateCreate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            dtDateCreate.Properties.Mask.ShowPlaceHolders = false;
            dtDateCreate.Properties.Mask.UseMaskAsDisplayFormat = true;
            dtDateCreate.Size = new System.Drawing.Size(100, 20);
            dtDateCreate.TabIndex = 18;
            // 
            // lbDateCreate
            // 
            lbDateCreate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            defaultToolTipController1.SetAllowHtmlText(lbDateCreate, DevExpress.Utils.DefaultBoolean.Default);
            lbDateCreate.LinkedTo = dtDateCreate;
            lbDateCreate.Location = new System.Drawing.Point(500, 34);
            lbDateCreate.Name = "lbDateCreate";
            lbDateCreate.Size = new System.Drawing.Size(114, 20);
            lbDateCreate.TabIndex = 17;
            lbDateCreate.Text = "Data de Cadastro";
            // 
            // txtId
            // 
            txtId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtId.DataSourceInformation = null;
            txtId.Enabled = false;
            txtId.Location = new System.Drawing.Point(614, 16);
            txtId.Name = "txtId";
            txtId.Properties.AllowMouseWheel = false;
            txtId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtId.Properties.Appearance.Options.UseFont = true;
            txtId.Properties.Appearance.Options.UseTextOptions = true;
            txtId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtId.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtId.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtId.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtId.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtId.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtId.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtId.Properties.AutoHeight = false;
            txtId.Properties.DisplayFormat.FormatString = "f0";
            txtId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtId.Properties.EditFormat.FormatString = "f0";
            txtId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtId.Size = new System.Drawing.Size(100, 17);
            txtId.TabIndex = 16;
            // 
            // lbId
            // 
            lbId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            defaultToolTipController1.SetAllowHtmlText(lbId, DevExpress.Utils.DefaultBoolean.Default);
            lbId.LinkedTo = txtId;
            lbId.Location = new System.Drawing.Point(500, 16);
            lbId.Name = "lbId";
            lbId.Size = new System.Drawing.Size(114, 17);
            lbId.TabIndex = 15;
            lbId.Text = "Código";
            // 
            // txtDesc
            // 
            txtDesc.DataSourceInformation = null;
            txtDesc.Location = new System.Drawing.Point(79, 16);
            txtDesc.Name = "txtDesc";
            txtDesc.Properties.AllowMouseWheel = false;
            txtDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtDesc.Properties.Appearance.Options.UseFont = true;
            txtDesc.Properties.Appearance.Options.UseTextOptions = true;
            txtDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtDesc.Properties.AutoHeight = false;
            txtDesc.Properties.DisplayFormat.FormatString = "f0";
            txtDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtDesc.Properties.EditFormat.FormatString = "f0";
            txtDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtDesc.Size = new System.Drawing.Size(358, 17);
            txtDesc.TabIndex = 1;
            txtDesc.ToolTip = "Descrição do Template";
            // 
            // lbDesc
            // 
            defaultToolTipController1.SetAllowHtmlText(lbDesc, DevExpress.Utils.DefaultBoolean.Default);
            lbDesc.LinkedTo = txtDesc;
            lbDesc.Location = new System.Drawing.Point(8, 16);
            lbDesc.Name = "lbDesc";
            lbDesc.Size = new System.Drawing.Size(71, 17);
            lbDesc.TabIndex = 13;
            lbDesc.Text = "Descrição";
            // 
            // txtNumberOfDays
            // 
            txtNumberOfDays.DataSourceInformation = null;
            txtNumberOfDays.DataType = Obberel.UI.BoDataType.dt_INTEGER;
            txtNumberOfDays.DecimalPlaces = 0;
            txtNumberOfDays.Location = new System.Drawing.Point(337, 52);
            txtNumberOfDays.Name = "txtNumberOfDays";
            txtNumberOfDays.Properties.AllowMouseWheel = false;
            txtNumberOfDays.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtNumberOfDays.Properties.Appearance.Options.UseFont = true;
            txtNumberOfDays.Properties.Appearance.Options.UseTextOptions = true;
            txtNumberOfDays.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtNumberOfDays.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtNumberOfDays.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtNumberOfDays.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtNumberOfDays.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtNumberOfDays.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtNumberOfDays.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtNumberOfDays.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtNumberOfDays.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtNumberOfDays.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtNumberOfDays.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtNumberOfDays.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtNumberOfDays.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtNumberOfDays.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtNumberOfDays.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtNumberOfDays.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtNumberOfDays.Properties.AutoHeight = false;
            txtNumberOfDays.Properties.DisplayFormat.FormatString = "n0";
            txtNumberOfDays.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtNumberOfDays.Properties.EditFormat.FormatString = "n0";
            txtNumberOfDays.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtNumberOfDays.Properties.Mask.EditMask = "n0";
            txtNumberOfDays.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtNumberOfDays.Size = new System.Drawing.Size(100, 17);
            txtNumberOfDays.TabIndex = 3;
            txtNumberOfDays.ToolTip = "Dias para envio do e-mail";
            // 
            // lbNumberOfDays
            // 
            defaultToolTipController1.SetAllowHtmlText(lbNumberOfDays, DevExpress.Utils.DefaultBoolean.Default);
            lbNumberOfDays.LinkedTo = txtNumberOfDays;
            lbNumberOfDays.Location = new System.Drawing.Point(7, 52);
            lbNumberOfDays.Name = "lbNumberOfDays";
            lbNumberOfDays.Size = new System.Drawing.Size(330, 17);
            lbNumberOfDays.TabIndex = 8;
            lbNumberOfDays.Text = "Dias Para Alerta";
            // 
            // pageCompanies
            // 
            pageCompanies.Controls.Add(gridCompany);
            pageCompanies.Name = "pageCompanies";
            pageCompanies.Size = new System.Drawing.Size(729, 444);
            pageCompanies.Text = "Empresas";
            // 
            // gridCompany
            // 
            gridCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            gridCompany.DontSavePosition = false;
            gridCompany.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridCompany.Location = new System.Drawing.Point(0, 0);
            gridCompany.MainView = viewgridCompany;
            gridCompany.Name = "gridCompany";
            gridCompany.Size = new System.Drawing.Size(729, 444);
            gridCompany.TabIndex = 0;
            gridCompany.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewgridCompany });
            // 
            // viewgridCompany
            // 
            viewgridCompany.GridControl = gridCompany;
            viewgridCompany.Name = "viewgridCompany";
            viewgridCompany.OptionsView.ShowColumnHeaders = false;
            viewgridCompany.OptionsView.ShowDetailButtons = false;
            viewgridCompany.OptionsView.ShowGroupPanel = false;
            // 
            // btnViewMessage
            // 
            btnViewMessage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnViewMessage.Location = new System.Drawing.Point(566, 466);
            btnViewMessage.Name = "btnViewMessage";
            btnViewMessage.Size = new System.Drawing.Size(133, 23);
            btnViewMessage.TabIndex = 7;
            btnViewMessage.Text = "Visualizar Mensagem";
            btnViewMessage.Visible = false;
            btnViewMessage.Click += btnViewMessage_Click;
            // 
            // btnCustomQuery
            // 
            btnCustomQuery.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCustomQuery.Location = new System.Drawing.Point(559, 466);
            btnCustomQuery.Name = "btnCustomQuery";
            btnCustomQuery.Size = new System.Drawing.Size(140, 23);
            btnCustomQuery.TabIndex = 9;
            btnCustomQuery.Text = "Script Personalizado";
            btnCustomQuery.Visible = false;
            btnCustomQuery.Click += btnCustomQuery_Click;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(7, 466);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 1;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdCancel.Location = new System.Drawing.Point(88, 466);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 2;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // pictureInfo
            // 
            pictureInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            pictureInfo.Cursor = System.Windows.Forms.Cursors.Default;
            pictureInfo.EditValue = global::ContractOne.UI.Properties.Resources.Info_24x24;
            pictureInfo.Location = new System.Drawing.Point(705, 460);
            pictureInfo.Name = "pictureInfo";
            pictureInfo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            pictureInfo.Properties.Appearance.Options.UseBackColor = true;
            pictureInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictureInfo.Size = new System.Drawing.Size(33, 30);
            pictureInfo.TabIndex = 8;
            pictureInfo.ToolTipController = defaultToolTipController1.DefaultController;
            // 
            // EmailManagerForm
            // 
            defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(769, 496);
            Controls.Add(pictureInfo);
            Controls.Add(cmdCancel);
            Controls.Add(btnViewMessage);
            Controls.Add(btnCustomQuery);
            Controls.Add(cmdOk);
            Controls.Add(tabControl1);
            Name = "EmailManagerForm";
            Text = "Template de e-mail";
            ((System.ComponentModel.ISupportInitialize)tabControl1).EndInit();
            tabControl1.ResumeLayout(false);
            pageEmailManager.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtCustomSubject.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)memoCustomMessage.Properties).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cbAlertDateBaseType.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtDateCreate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtDateCreate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDesc.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtNumberOfDays.Properties).EndInit();
            pageCompanies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridCompany).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewgridCompany).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureInfo.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Obberel.UI.Helpers.GridViewEditable<ContractOne.DI.Settings.EmailManagers.EmailManagerCompany> _gridViewEditCompany;
        private Obberel.UI.TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage pageCompanies;
        private DevExpress.XtraTab.XtraTabPage pageEmailManager;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.GroupBox groupBox2;
        private Obberel.UI.StaticText lbCustomSubject;
        private Obberel.UI.EditMemo memoCustomMessage;
        private Obberel.UI.StaticText lbCustomMessage;
        private Obberel.UI.StaticText lbCustomMessageQtd;
        private Obberel.UI.StaticText lbCustomSubjectQtd;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.CheckBox chkInactive;
        private Obberel.UI.EditDateTime dtDateCreate;
        private Obberel.UI.StaticText lbDateCreate;
        private Obberel.UI.EditText txtId;
        private Obberel.UI.StaticText lbId;
        private Obberel.UI.EditText txtDesc;
        private Obberel.UI.StaticText lbDesc;
        private Obberel.UI.EditText txtNumberOfDays;
        private Obberel.UI.StaticText lbNumberOfDays;
        private Obberel.UI.DataGrid gridCompany;
        private DevExpress.XtraGrid.Views.Grid.GridView viewgridCompany;
        private Obberel.UI.ComboBox cbAlertDateBaseType;
        private Obberel.UI.StaticText lbAlertDateBaseType;
        private Obberel.UI.Button btnViewMessage;
        private Obberel.UI.Button btnCustomQuery;
        private Obberel.UI.EditText txtCustomSubject;
        private Obberel.UI.CheckBox chkSendEmailToApprovalUser;
        private Obberel.UI.CheckBox chkSendEmailToCreatorUser;
        private Obberel.UI.CheckBox chkSendEmailToContactPerson;
        private Obberel.UI.CheckBox chkSendEmailToBusinessPartner;
        private Obberel.UI.GroupBox groupBox3;
        private Obberel.UI.CheckBox chkRecurrent;
        private Obberel.UI.PictureBox pictureInfo;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
    }
}
