/*
 * Lets a user edit, save and test the e-mail sending settings held in one Setting record, either
 * as plain SMTP with a password or as OAuth 2.0 against Google or Microsoft 365. The constructor
 * loads the record, decrypts its secrets in memory and copies the fields into controls through the
 * binds dictionary. OK and the connect and disconnect buttons copy the controls back, encrypt,
 * persist and decrypt again, so _setting holds plaintext between saves. Changing the auth type or
 * provider enables, shows or hides the OAuth fields, and choosing a provider may fill in its
 * default host, port and SSL. Connecting runs a browser consent flow and saves the returned
 * refresh token at once, without waiting for OK.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Security;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Emails;
using ContractOne.DI.Settings.Emails.OAuth;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Settings.Emails;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Form = Obberel.UI.Form;
using Button = Obberel.UI.Button;
using ComboBox = Obberel.UI.ComboBox;
using GroupBox = Obberel.UI.GroupBox;
using CheckBox = Obberel.UI.CheckBox;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Settings.EmailManagers {
    public class EmailManagerSettingEmailForm : Form, IFormLanguage {
        #region Atributos

        /// <summary>
        /// Upper bound on the SMTP password length, checked only in ValidateBeforeSave and only
        /// when OAuth 2.0 is not selected.
        /// </summary>
        private const int MaxPasswordLength = 30;

        /// <summary>
        /// Timeout, in minutes, passed to AuthorizeAsync for the browser consent flow.
        /// </summary>
        private const int ConsentTimeoutInMinutes = 5;

        /// <summary>
        /// The single record this form edits, loaded in the constructor and shared by every fill,
        /// save and test path. Its secret fields hold decrypted text except during the persist call
        /// inside Save.
        /// </summary>
        private Setting _setting { get; set; }

        /// <summary>
        /// Checks the addresses typed into the three e-mail fields and sends the test message.
        /// </summary>
        private IEmailService _emailService;

        /// <summary>
        /// Maps each Setting field name to the control that edits it. FillControls and FillClass
        /// copy values through it in both directions, and OnChangeValue listens on it to mark the
        /// form modified. Dictionary.Add throws on a repeated key, so each field can be bound only
        /// once. The refresh token, account and authorization date are not bound, so FillClass
        /// never overwrites them.
        /// </summary>
        private Dictionary<string, Control> binds = new Dictionary<string, Control>();

        #endregion

        #region Designer

        private GroupBox groupBoxEmailConf;
        private EditText editTextPort;
        private EditText editTextSmtp;
        private EditText editTextEmail;
        private StaticText staticTextSMTP;
        private EditText editTextPassword;
        private EditText editTextEmailCopy;
        private CheckBox checkBoxUserDefaultCredentials;
        private StaticText staticTextEmail;
        private StaticText staticTextEmailCopy;
        private StaticText staticTextSenha;
        private StaticText staticTextPort;
        private CheckBox checkBoxSSL;
        private Button cmdCancel;
        private Button cmdOk;
        private EditText txtEmailTest;
        private StaticText lbEmailTest;
        private Button btnSendEmailToTest;

        #region Autenticação OAuth 2.0

        private StaticText staticTextAuthType;
        private ComboBox comboAuthType;
        private GroupBox groupBoxOAuth;
        private StaticText staticTextOAuthProvider;
        private ComboBox comboOAuthProvider;
        private StaticText staticTextClientId;
        private EditText editTextClientId;
        private StaticText staticTextClientSecret;
        private EditText editTextClientSecret;
        private StaticText staticTextTenantId;
        private EditText editTextTenantId;
        private Button btnConnectAccount;
        private Button btnDisconnectAccount;
        private StaticText staticTextOAuthStatus;

        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container, if there is one, before the base form releases its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two group boxes. The upper one holds the server, sender, password, copy and test
        /// address fields plus the auth type combo. The lower one holds the OAuth provider, client
        /// and tenant fields with the connect and disconnect buttons. The default-credentials check
        /// box is created hidden but is still bound in SetBinds. Only the four button click
        /// handlers are wired here; SetEvents attaches the rest.
        /// </summary>
        private void InitializeComponent() {
            this.groupBoxEmailConf = new Obberel.UI.GroupBox();
            this.txtEmailTest = new Obberel.UI.EditText();
            this.lbEmailTest = new Obberel.UI.StaticText();
            this.editTextPort = new Obberel.UI.EditText();
            this.editTextSmtp = new Obberel.UI.EditText();
            this.editTextEmail = new Obberel.UI.EditText();
            this.staticTextSMTP = new Obberel.UI.StaticText();
            this.editTextPassword = new Obberel.UI.EditText();
            this.editTextEmailCopy = new Obberel.UI.EditText();
            this.checkBoxUserDefaultCredentials = new Obberel.UI.CheckBox();
            this.staticTextEmail = new Obberel.UI.StaticText();
            this.staticTextEmailCopy = new Obberel.UI.StaticText();
            this.staticTextSenha = new Obberel.UI.StaticText();
            this.staticTextPort = new Obberel.UI.StaticText();
            this.checkBoxSSL = new Obberel.UI.CheckBox();
            this.cmdCancel = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            this.btnSendEmailToTest = new Obberel.UI.Button();
            this.staticTextAuthType = new Obberel.UI.StaticText();
            this.comboAuthType = new Obberel.UI.ComboBox();
            this.groupBoxOAuth = new Obberel.UI.GroupBox();
            this.staticTextOAuthProvider = new Obberel.UI.StaticText();
            this.comboOAuthProvider = new Obberel.UI.ComboBox();
            this.staticTextClientId = new Obberel.UI.StaticText();
            this.editTextClientId = new Obberel.UI.EditText();
            this.staticTextClientSecret = new Obberel.UI.StaticText();
            this.editTextClientSecret = new Obberel.UI.EditText();
            this.staticTextTenantId = new Obberel.UI.StaticText();
            this.editTextTenantId = new Obberel.UI.EditText();
            this.btnConnectAccount = new Obberel.UI.Button();
            this.btnDisconnectAccount = new Obberel.UI.Button();
            this.staticTextOAuthStatus = new Obberel.UI.StaticText();
            this.groupBoxEmailConf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailTest.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextSmtp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextEmailCopy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAuthType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboOAuthProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextClientId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextClientSecret.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextTenantId.Properties)).BeginInit();
            this.groupBoxOAuth.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxEmailConf
            // 
            this.groupBoxEmailConf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxEmailConf.Controls.Add(this.txtEmailTest);
            this.groupBoxEmailConf.Controls.Add(this.lbEmailTest);
            this.groupBoxEmailConf.Controls.Add(this.editTextPort);
            this.groupBoxEmailConf.Controls.Add(this.editTextSmtp);
            this.groupBoxEmailConf.Controls.Add(this.editTextEmail);
            this.groupBoxEmailConf.Controls.Add(this.staticTextSMTP);
            this.groupBoxEmailConf.Controls.Add(this.editTextPassword);
            this.groupBoxEmailConf.Controls.Add(this.editTextEmailCopy);
            this.groupBoxEmailConf.Controls.Add(this.checkBoxUserDefaultCredentials);
            this.groupBoxEmailConf.Controls.Add(this.staticTextEmail);
            this.groupBoxEmailConf.Controls.Add(this.staticTextEmailCopy);
            this.groupBoxEmailConf.Controls.Add(this.staticTextSenha);
            this.groupBoxEmailConf.Controls.Add(this.staticTextPort);
            this.groupBoxEmailConf.Controls.Add(this.staticTextAuthType);
            this.groupBoxEmailConf.Controls.Add(this.comboAuthType);
            this.groupBoxEmailConf.Controls.Add(this.checkBoxSSL);
            this.groupBoxEmailConf.Location = new System.Drawing.Point(5, 4);
            this.groupBoxEmailConf.Name = "groupBoxEmailConf";
            this.groupBoxEmailConf.Size = new System.Drawing.Size(481, 159);
            this.groupBoxEmailConf.TabIndex = 16;
            this.groupBoxEmailConf.TabStop = false;
            this.groupBoxEmailConf.Text = "Configurações de e-mail";
            // 
            // txtEmailTest
            // 
            this.txtEmailTest.DataSourceInformation = null;
            this.txtEmailTest.Location = new System.Drawing.Point(107, 97);
            this.txtEmailTest.Name = "txtEmailTest";
            this.txtEmailTest.Properties.AllowMouseWheel = false;
            this.txtEmailTest.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtEmailTest.Properties.Appearance.Options.UseFont = true;
            this.txtEmailTest.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEmailTest.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtEmailTest.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtEmailTest.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtEmailTest.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtEmailTest.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtEmailTest.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtEmailTest.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtEmailTest.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtEmailTest.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtEmailTest.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtEmailTest.Properties.AutoHeight = false;
            this.txtEmailTest.Properties.DisplayFormat.FormatString = "f0";
            this.txtEmailTest.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEmailTest.Properties.EditFormat.FormatString = "f0";
            this.txtEmailTest.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEmailTest.Size = new System.Drawing.Size(359, 17);
            this.txtEmailTest.TabIndex = 6;
            // 
            // lbEmailTest
            // 
            this.lbEmailTest.LinkedTo = this.txtEmailTest;
            this.lbEmailTest.Location = new System.Drawing.Point(10, 97);
            this.lbEmailTest.Name = "lbEmailTest";
            this.lbEmailTest.Size = new System.Drawing.Size(97, 17);
            this.lbEmailTest.TabIndex = 9;
            this.lbEmailTest.Text = "E-mail de Teste:";
            // 
            // editTextPort
            // 
            this.editTextPort.DataSourceInformation = null;
            this.editTextPort.Location = new System.Drawing.Point(389, 25);
            this.editTextPort.Name = "editTextPort";
            this.editTextPort.Properties.AllowMouseWheel = false;
            this.editTextPort.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextPort.Properties.Appearance.Options.UseFont = true;
            this.editTextPort.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextPort.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.editTextPort.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextPort.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextPort.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextPort.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextPort.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextPort.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextPort.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextPort.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextPort.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextPort.Properties.AutoHeight = false;
            this.editTextPort.Properties.DisplayFormat.FormatString = "f0";
            this.editTextPort.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextPort.Properties.EditFormat.FormatString = "f0";
            this.editTextPort.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextPort.Size = new System.Drawing.Size(77, 17);
            this.editTextPort.TabIndex = 2;
            // 
            // editTextSmtp
            // 
            this.editTextSmtp.DataSourceInformation = null;
            this.editTextSmtp.Location = new System.Drawing.Point(107, 25);
            this.editTextSmtp.Name = "editTextSmtp";
            this.editTextSmtp.Properties.AllowMouseWheel = false;
            this.editTextSmtp.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextSmtp.Properties.Appearance.Options.UseFont = true;
            this.editTextSmtp.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextSmtp.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.editTextSmtp.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextSmtp.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextSmtp.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextSmtp.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextSmtp.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextSmtp.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextSmtp.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextSmtp.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextSmtp.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextSmtp.Properties.AutoHeight = false;
            this.editTextSmtp.Properties.DisplayFormat.FormatString = "f0";
            this.editTextSmtp.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextSmtp.Properties.EditFormat.FormatString = "f0";
            this.editTextSmtp.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextSmtp.Size = new System.Drawing.Size(233, 17);
            this.editTextSmtp.TabIndex = 1;
            // 
            // editTextEmail
            // 
            this.editTextEmail.DataSourceInformation = null;
            this.editTextEmail.Location = new System.Drawing.Point(107, 43);
            this.editTextEmail.Name = "editTextEmail";
            this.editTextEmail.Properties.AllowMouseWheel = false;
            this.editTextEmail.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextEmail.Properties.Appearance.Options.UseFont = true;
            this.editTextEmail.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextEmail.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.editTextEmail.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextEmail.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextEmail.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextEmail.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextEmail.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextEmail.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextEmail.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextEmail.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextEmail.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextEmail.Properties.AutoHeight = false;
            this.editTextEmail.Properties.DisplayFormat.FormatString = "f0";
            this.editTextEmail.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextEmail.Properties.EditFormat.FormatString = "f0";
            this.editTextEmail.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextEmail.Size = new System.Drawing.Size(359, 17);
            this.editTextEmail.TabIndex = 3;
            // 
            // staticTextSMTP
            // 
            this.staticTextSMTP.LinkedTo = this.editTextSmtp;
            this.staticTextSMTP.Location = new System.Drawing.Point(10, 25);
            this.staticTextSMTP.Name = "staticTextSMTP";
            this.staticTextSMTP.Size = new System.Drawing.Size(97, 17);
            this.staticTextSMTP.TabIndex = 2;
            this.staticTextSMTP.Text = "Smtp:";
            // 
            // editTextPassword
            // 
            this.editTextPassword.DataSourceInformation = null;
            this.editTextPassword.Location = new System.Drawing.Point(107, 61);
            this.editTextPassword.Name = "editTextPassword";
            this.editTextPassword.Properties.AllowMouseWheel = false;
            this.editTextPassword.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextPassword.Properties.Appearance.Options.UseFont = true;
            this.editTextPassword.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextPassword.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.editTextPassword.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextPassword.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextPassword.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextPassword.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextPassword.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextPassword.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextPassword.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextPassword.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextPassword.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextPassword.Properties.AutoHeight = false;
            this.editTextPassword.Properties.DisplayFormat.FormatString = "f0";
            this.editTextPassword.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextPassword.Properties.EditFormat.FormatString = "f0";
            this.editTextPassword.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextPassword.Properties.PasswordChar = '*';
            this.editTextPassword.Size = new System.Drawing.Size(359, 17);
            this.editTextPassword.TabIndex = 4;
            // 
            // editTextEmailCopy
            // 
            this.editTextEmailCopy.DataSourceInformation = null;
            this.editTextEmailCopy.Location = new System.Drawing.Point(107, 79);
            this.editTextEmailCopy.Name = "editTextEmailCopy";
            this.editTextEmailCopy.Properties.AllowMouseWheel = false;
            this.editTextEmailCopy.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextEmailCopy.Properties.Appearance.Options.UseFont = true;
            this.editTextEmailCopy.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextEmailCopy.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.editTextEmailCopy.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextEmailCopy.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextEmailCopy.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextEmailCopy.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextEmailCopy.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextEmailCopy.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextEmailCopy.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextEmailCopy.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextEmailCopy.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextEmailCopy.Properties.AutoHeight = false;
            this.editTextEmailCopy.Properties.DisplayFormat.FormatString = "f0";
            this.editTextEmailCopy.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextEmailCopy.Properties.EditFormat.FormatString = "f0";
            this.editTextEmailCopy.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextEmailCopy.Size = new System.Drawing.Size(359, 17);
            this.editTextEmailCopy.TabIndex = 5;
            // 
            // checkBoxUserDefaultCredentials
            // 
            this.checkBoxUserDefaultCredentials.AutoSize = true;
            this.checkBoxUserDefaultCredentials.DataSourceInformation = null;
            this.checkBoxUserDefaultCredentials.Location = new System.Drawing.Point(59, 121);
            this.checkBoxUserDefaultCredentials.Name = "checkBoxUserDefaultCredentials";
            this.checkBoxUserDefaultCredentials.Size = new System.Drawing.Size(118, 17);
            this.checkBoxUserDefaultCredentials.TabIndex = 8;
            this.checkBoxUserDefaultCredentials.Text = "Credenciais Padrão";
            this.checkBoxUserDefaultCredentials.UseVisualStyleBackColor = true;
            this.checkBoxUserDefaultCredentials.Visible = false;
            // 
            // staticTextEmail
            // 
            this.staticTextEmail.LinkedTo = this.editTextEmail;
            this.staticTextEmail.Location = new System.Drawing.Point(10, 43);
            this.staticTextEmail.Name = "staticTextEmail";
            this.staticTextEmail.Size = new System.Drawing.Size(97, 17);
            this.staticTextEmail.TabIndex = 4;
            this.staticTextEmail.Text = "E-mail:";
            // 
            // staticTextEmailCopy
            // 
            this.staticTextEmailCopy.LinkedTo = this.editTextEmailCopy;
            this.staticTextEmailCopy.Location = new System.Drawing.Point(10, 79);
            this.staticTextEmailCopy.Name = "staticTextEmailCopy";
            this.staticTextEmailCopy.Size = new System.Drawing.Size(97, 17);
            this.staticTextEmailCopy.TabIndex = 8;
            this.staticTextEmailCopy.Text = "E-mail Secundário:";
            // 
            // staticTextSenha
            // 
            this.staticTextSenha.LinkedTo = this.editTextPassword;
            this.staticTextSenha.Location = new System.Drawing.Point(10, 61);
            this.staticTextSenha.Name = "staticTextSenha";
            this.staticTextSenha.Size = new System.Drawing.Size(97, 17);
            this.staticTextSenha.TabIndex = 5;
            this.staticTextSenha.Text = "Senha:";
            // 
            // staticTextPort
            // 
            this.staticTextPort.LinkedTo = this.editTextPort;
            this.staticTextPort.Location = new System.Drawing.Point(346, 25);
            this.staticTextPort.Name = "staticTextPort";
            this.staticTextPort.Size = new System.Drawing.Size(43, 17);
            this.staticTextPort.TabIndex = 7;
            this.staticTextPort.Text = "Porta:";
            // 
            // checkBoxSSL
            // 
            this.checkBoxSSL.AutoSize = true;
            this.checkBoxSSL.DataSourceInformation = null;
            this.checkBoxSSL.Location = new System.Drawing.Point(389, 121);
            this.checkBoxSSL.Name = "checkBoxSSL";
            this.checkBoxSSL.Size = new System.Drawing.Size(43, 17);
            this.checkBoxSSL.TabIndex = 7;
            this.checkBoxSSL.Text = "SSL";
            this.checkBoxSSL.UseVisualStyleBackColor = true;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cmdCancel.Location = new System.Drawing.Point(86, 327);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 10;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cmdOk.Location = new System.Drawing.Point(5, 327);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 9;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // btnSendEmailToTest
            // 
            this.btnSendEmailToTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendEmailToTest.Location = new System.Drawing.Point(354, 327);
            this.btnSendEmailToTest.Name = "btnSendEmailToTest";
            this.btnSendEmailToTest.Size = new System.Drawing.Size(132, 23);
            this.btnSendEmailToTest.TabIndex = 11;
            this.btnSendEmailToTest.Text = "Enviar e-mail de teste";
            this.btnSendEmailToTest.Click += new System.EventHandler(this.btnSendEmailToTest_Click);
            // 
            // staticTextAuthType
            // 
            this.staticTextAuthType.LinkedTo = this.comboAuthType;
            this.staticTextAuthType.Location = new System.Drawing.Point(10, 121);
            this.staticTextAuthType.Name = "staticTextAuthType";
            this.staticTextAuthType.Size = new System.Drawing.Size(97, 17);
            this.staticTextAuthType.TabIndex = 12;
            this.staticTextAuthType.Text = "Autenticação:";
            // 
            // comboAuthType
            // 
            this.comboAuthType.DataSourceInformation = null;
            this.comboAuthType.Location = new System.Drawing.Point(107, 121);
            this.comboAuthType.Name = "comboAuthType";
            this.comboAuthType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.comboAuthType.Properties.Appearance.Options.UseFont = true;
            this.comboAuthType.Properties.AutoHeight = false;
            this.comboAuthType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboAuthType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboAuthType.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.comboAuthType.Size = new System.Drawing.Size(233, 17);
            this.comboAuthType.TabIndex = 13;
            this.comboAuthType.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // groupBoxOAuth
            // 
            this.groupBoxOAuth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxOAuth.Controls.Add(this.staticTextOAuthProvider);
            this.groupBoxOAuth.Controls.Add(this.comboOAuthProvider);
            this.groupBoxOAuth.Controls.Add(this.staticTextClientId);
            this.groupBoxOAuth.Controls.Add(this.editTextClientId);
            this.groupBoxOAuth.Controls.Add(this.staticTextClientSecret);
            this.groupBoxOAuth.Controls.Add(this.editTextClientSecret);
            this.groupBoxOAuth.Controls.Add(this.staticTextTenantId);
            this.groupBoxOAuth.Controls.Add(this.editTextTenantId);
            this.groupBoxOAuth.Controls.Add(this.btnConnectAccount);
            this.groupBoxOAuth.Controls.Add(this.btnDisconnectAccount);
            this.groupBoxOAuth.Controls.Add(this.staticTextOAuthStatus);
            this.groupBoxOAuth.Location = new System.Drawing.Point(5, 167);
            this.groupBoxOAuth.Name = "groupBoxOAuth";
            this.groupBoxOAuth.Size = new System.Drawing.Size(481, 152);
            this.groupBoxOAuth.TabIndex = 17;
            this.groupBoxOAuth.TabStop = false;
            this.groupBoxOAuth.Text = "Autenticação OAuth 2.0";
            // 
            // staticTextOAuthProvider
            // 
            this.staticTextOAuthProvider.LinkedTo = this.comboOAuthProvider;
            this.staticTextOAuthProvider.Location = new System.Drawing.Point(10, 22);
            this.staticTextOAuthProvider.Name = "staticTextOAuthProvider";
            this.staticTextOAuthProvider.Size = new System.Drawing.Size(97, 17);
            this.staticTextOAuthProvider.TabIndex = 0;
            this.staticTextOAuthProvider.Text = "Provedor:";
            // 
            // comboOAuthProvider
            // 
            this.comboOAuthProvider.DataSourceInformation = null;
            this.comboOAuthProvider.Location = new System.Drawing.Point(107, 22);
            this.comboOAuthProvider.Name = "comboOAuthProvider";
            this.comboOAuthProvider.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.comboOAuthProvider.Properties.Appearance.Options.UseFont = true;
            this.comboOAuthProvider.Properties.AutoHeight = false;
            this.comboOAuthProvider.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboOAuthProvider.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboOAuthProvider.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.comboOAuthProvider.Size = new System.Drawing.Size(233, 17);
            this.comboOAuthProvider.TabIndex = 1;
            this.comboOAuthProvider.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticTextClientId
            // 
            this.staticTextClientId.LinkedTo = this.editTextClientId;
            this.staticTextClientId.Location = new System.Drawing.Point(10, 40);
            this.staticTextClientId.Name = "staticTextClientId";
            this.staticTextClientId.Size = new System.Drawing.Size(97, 17);
            this.staticTextClientId.TabIndex = 2;
            this.staticTextClientId.Text = "Client ID:";
            // 
            // editTextClientId
            // 
            this.editTextClientId.DataSourceInformation = null;
            this.editTextClientId.Location = new System.Drawing.Point(107, 40);
            this.editTextClientId.Name = "editTextClientId";
            this.editTextClientId.Properties.AllowMouseWheel = false;
            this.editTextClientId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextClientId.Properties.Appearance.Options.UseFont = true;
            this.editTextClientId.Properties.AutoHeight = false;
            this.editTextClientId.Size = new System.Drawing.Size(359, 17);
            this.editTextClientId.TabIndex = 3;
            // 
            // staticTextClientSecret
            // 
            this.staticTextClientSecret.LinkedTo = this.editTextClientSecret;
            this.staticTextClientSecret.Location = new System.Drawing.Point(10, 58);
            this.staticTextClientSecret.Name = "staticTextClientSecret";
            this.staticTextClientSecret.Size = new System.Drawing.Size(97, 17);
            this.staticTextClientSecret.TabIndex = 4;
            this.staticTextClientSecret.Text = "Client Secret:";
            // 
            // editTextClientSecret
            // 
            this.editTextClientSecret.DataSourceInformation = null;
            this.editTextClientSecret.Location = new System.Drawing.Point(107, 58);
            this.editTextClientSecret.Name = "editTextClientSecret";
            this.editTextClientSecret.Properties.AllowMouseWheel = false;
            this.editTextClientSecret.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextClientSecret.Properties.Appearance.Options.UseFont = true;
            this.editTextClientSecret.Properties.AutoHeight = false;
            this.editTextClientSecret.Properties.PasswordChar = '*';
            this.editTextClientSecret.Size = new System.Drawing.Size(359, 17);
            this.editTextClientSecret.TabIndex = 5;
            // 
            // staticTextTenantId
            // 
            this.staticTextTenantId.LinkedTo = this.editTextTenantId;
            this.staticTextTenantId.Location = new System.Drawing.Point(10, 76);
            this.staticTextTenantId.Name = "staticTextTenantId";
            this.staticTextTenantId.Size = new System.Drawing.Size(97, 17);
            this.staticTextTenantId.TabIndex = 6;
            this.staticTextTenantId.Text = "Tenant ID:";
            // 
            // editTextTenantId
            // 
            this.editTextTenantId.DataSourceInformation = null;
            this.editTextTenantId.Location = new System.Drawing.Point(107, 76);
            this.editTextTenantId.Name = "editTextTenantId";
            this.editTextTenantId.Properties.AllowMouseWheel = false;
            this.editTextTenantId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextTenantId.Properties.Appearance.Options.UseFont = true;
            this.editTextTenantId.Properties.AutoHeight = false;
            this.editTextTenantId.Size = new System.Drawing.Size(359, 17);
            this.editTextTenantId.TabIndex = 7;
            // 
            // btnConnectAccount
            // 
            this.btnConnectAccount.Location = new System.Drawing.Point(107, 98);
            this.btnConnectAccount.Name = "btnConnectAccount";
            this.btnConnectAccount.Size = new System.Drawing.Size(110, 23);
            this.btnConnectAccount.TabIndex = 8;
            this.btnConnectAccount.Text = "Conectar conta";
            this.btnConnectAccount.Click += new System.EventHandler(this.btnConnectAccount_Click);
            // 
            // btnDisconnectAccount
            // 
            this.btnDisconnectAccount.Location = new System.Drawing.Point(223, 98);
            this.btnDisconnectAccount.Name = "btnDisconnectAccount";
            this.btnDisconnectAccount.Size = new System.Drawing.Size(110, 23);
            this.btnDisconnectAccount.TabIndex = 9;
            this.btnDisconnectAccount.Text = "Desconectar";
            this.btnDisconnectAccount.Click += new System.EventHandler(this.btnDisconnectAccount_Click);
            // 
            // staticTextOAuthStatus
            // 
            this.staticTextOAuthStatus.Location = new System.Drawing.Point(10, 127);
            this.staticTextOAuthStatus.Name = "staticTextOAuthStatus";
            this.staticTextOAuthStatus.Size = new System.Drawing.Size(456, 17);
            this.staticTextOAuthStatus.TabIndex = 10;
            this.staticTextOAuthStatus.Text = "";
            // 
            // EmailManagerSettingEmailForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 362);
            this.Controls.Add(this.groupBoxOAuth);
            this.Controls.Add(this.btnSendEmailToTest);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.groupBoxEmailConf);
            this.Name = "EmailManagerSettingEmailForm";
            this.Text = "E-mail";
            this.groupBoxEmailConf.ResumeLayout(false);
            this.groupBoxEmailConf.PerformLayout();
            this.groupBoxOAuth.ResumeLayout(false);
            this.groupBoxOAuth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailTest.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextSmtp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextEmailCopy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAuthType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboOAuthProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextClientId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextClientSecret.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextTenantId.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Construtor

        /// <summary>
        /// Order matters. The record is read before the controls exist, texts are localized, and
        /// binds are registered before FillControls needs them. SetEvents runs last, so the auth
        /// type and provider handlers are not attached while the initial values are set.
        /// </summary>
        public EmailManagerSettingEmailForm() {
            _emailService = new EmailService();
            _setting = Setting.GetSetting();
            _setting.GetByKey();
            InitializeComponent();
            SetAllText();
            SetBinds();
            FillControls();
            SetEvents();
        }

        private void SetEvents() {
            this.editTextEmail.Validating += EditTextEmail_Validating;
            this.editTextEmailCopy.Validating += EditTextEmail_Validating;
            this.txtEmailTest.Validating += EditTextEmail_Validating;

            this.comboAuthType.SelectedValueChanged += AuthType_SelectedValueChanged;
            this.comboOAuthProvider.SelectedValueChanged += OAuthProvider_SelectedValueChanged;
        }

        /// <summary>
        /// Shared by the sender, copy and test address fields, and an empty field passes. For a
        /// non-empty text that IsEmail rejects, an exception is thrown only to route its message to
        /// the status bar. e.Cancel stays false, so focus can still leave the field.
        /// </summary>
        private void EditTextEmail_Validating(object sender, CancelEventArgs e) {
            try {
                EditText editTextEmail = sender as EditText;

                if(!string.IsNullOrEmpty(editTextEmail.Text) &&
                   !_emailService.IsEmail(editTextEmail.Text))
                    throw new Exception("E-mail inválido.".i18n());
            } catch(Exception x) {
                e.Cancel = false;
                SetTextOnStatusBar(x.Message);
            }
        }

        #endregion

        #region Métodos

        private void SetBinds() {
            binds.Add(Setting.FieldsName.Email, this.editTextEmail);
            binds.Add(Setting.FieldsName.EmailCopy, this.editTextEmailCopy);
            binds.Add(Setting.FieldsName.EmailPassword, this.editTextPassword);
            binds.Add(Setting.FieldsName.EmailPort, this.editTextPort);
            binds.Add(Setting.FieldsName.EmailSmtp, this.editTextSmtp);
            binds.Add(Setting.FieldsName.EmailSsl, this.checkBoxSSL);
            binds.Add(Setting.FieldsName.EmailUseDefaultCredentials, this.checkBoxUserDefaultCredentials);
            binds.Add(Setting.FieldsName.AuthType, this.comboAuthType);
            binds.Add(Setting.FieldsName.OAuthProvider, this.comboOAuthProvider);
            binds.Add(Setting.FieldsName.OAuthClientId, this.editTextClientId);
            binds.Add(Setting.FieldsName.OAuthClientSecret, this.editTextClientSecret);
            binds.Add(Setting.FieldsName.OAuthTenantId, this.editTextTenantId);

            // Any edit in a bound control marks the record modified and switches the OK button to
            // update mode.
            binds.OnChangeValue((s, e) => SetUpdateFormMode());
        }

        /// <summary>
        /// Secrets are decrypted before binding, so the password and client secret boxes show
        /// plaintext. RefreshOAuthControls runs after FillCombos because it reads the combos'
        /// selected values.
        /// </summary>
        private void FillControls() {
            DecryptSecrets();

            binds.FillControls(_setting);
            FillCombos();
            RefreshOAuthControls();
        }

        /// <summary>
        /// The auth type combo uses the literal values 0 and 1. Value 0 is also what
        /// GetSelectedValue returns when nothing is selected. Each combo is preselected from the
        /// stored value.
        /// </summary>
        private void FillCombos() {
            comboAuthType.FillValuesBy(new Dictionary<object, string> {
                { 0, "SMTP (usuário e senha)" },
                { 1, "OAuth 2.0" }
            }, _setting.AuthType);

            comboOAuthProvider.FillValuesBy(new Dictionary<object, string> {
                { (int)EmailOAuthProvider.Google, "Google" },
                { (int)EmailOAuthProvider.Microsoft, "Microsoft 365" }
            }, _setting.OAuthProvider);
        }

        /// <summary>
        /// Replaces the stored password, client secret and refresh token with decrypted text in
        /// place. It is called on load and after every persist attempt in Save.
        /// </summary>
        private void DecryptSecrets() {
            _setting.EmailPassword = CryptoHelper.DecryptString(_setting.EmailPassword);

            _setting.OAuthClientSecret = SecretProtector.Decrypt(_setting.OAuthClientSecret);
            _setting.OAuthRefreshToken = SecretProtector.Decrypt(_setting.OAuthRefreshToken);
        }

        /// <summary>
        /// Replaces the three secret fields with encrypted text in place, just before persisting.
        /// Save calls DecryptSecrets afterwards, so the in-memory values return to plaintext.
        /// </summary>
        private void EncryptSecrets() {
            _setting.EmailPassword = CryptoHelper.EncryptString(_setting.EmailPassword);

            _setting.OAuthClientSecret = CryptoHelper.EncryptString(_setting.OAuthClientSecret);
            _setting.OAuthRefreshToken = CryptoHelper.EncryptString(_setting.OAuthRefreshToken);
        }

        private void FillClass() {
            binds.FillClass(_setting);
        }

        private bool UseOAuth2 {
            get { return GetSelectedValue(comboAuthType) == (int)EmailAuthType.OAuth2; }
        }

        private EmailOAuthProvider SelectedProvider {
            get { return (EmailOAuthProvider)GetSelectedValue(comboOAuthProvider); }
        }

        /// <summary>
        /// Returns the selected item's value converted to int, or 0 when the combo has no
        /// selection, so callers never deal with a null selection.
        /// </summary>
        private static int GetSelectedValue(ComboBox comboBox) {
            return comboBox.Selected != null
                ? comboBox.Selected.Value.To<int>()
                : 0;
        }

        /// <summary>
        /// Under OAuth 2.0 the OAuth box is enabled and the password field disabled; under SMTP it
        /// is the reverse. Microsoft shows Tenant ID and hides Client Secret. Any other provider,
        /// including none, shows Client Secret and hides Tenant ID. Hidden fields keep their values
        /// and are still bound and saved.
        /// </summary>
        private void RefreshOAuthControls() {
            bool oAuth2 = UseOAuth2;

            groupBoxOAuth.Enabled = oAuth2;
            editTextPassword.Enabled = !oAuth2;
            staticTextSenha.Enabled = !oAuth2;

            bool azure = EmailOAuthProvider.Microsoft.Equals(SelectedProvider);

            staticTextTenantId.Visible = azure;
            editTextTenantId.Visible = azure;
            staticTextClientSecret.Visible = !azure;
            editTextClientSecret.Visible = !azure;

            RefreshOAuthStatus();
        }

        /// <summary>
        /// A non-empty refresh token alone counts as a connected account. It enables Disconnect and
        /// shows the account with the short date of authorization.
        /// </summary>
        private void RefreshOAuthStatus() {
            bool hasRegisteredAccount = !string.IsNullOrEmpty(_setting.OAuthRefreshToken);

            btnDisconnectAccount.Enabled = hasRegisteredAccount;

            staticTextOAuthStatus.Text = hasRegisteredAccount
                ? "Conectado como {0} desde {1}.".i18n(_setting.OAuthAccount, _setting.OAuthAuthorizedAt.ToShortDateString())
                : "Nenhuma conta conectada.".i18n();
        }

        private void AuthType_SelectedValueChanged(object sender, EventArgs e) {
            RefreshOAuthControls();
        }

        private void OAuthProvider_SelectedValueChanged(object sender, EventArgs e) {
            FillDefaultServerByProvider();
            RefreshOAuthControls();
        }

        /// <summary>
        /// Does nothing under SMTP or when no provider is chosen. The host box is overwritten only
        /// when it is empty or holds one of the two providers' default hosts, so a custom server
        /// survives a provider switch. Example: the host holds Google's default host and the user
        /// picks Microsoft 365, so host and port become Microsoft's defaults and SSL is checked.
        /// </summary>
        private void FillDefaultServerByProvider() {
            if(!UseOAuth2 || EmailOAuthProvider.None.Equals(SelectedProvider))
                return;

            IOAuthProvider provider = OAuthProviderFactory.Create(SelectedProvider);

            string host = editTextSmtp.Text;

            if(!string.IsNullOrEmpty(host) && !IsKnownHost(host))
                return;

            editTextSmtp.Text = provider.DefaultHost;
            editTextPort.Text = provider.DefaultPort.ToString();
            checkBoxSSL.Checked = true;
        }

        /// <summary>
        /// Matches the host, ignoring case, against the default host of each known provider,
        /// creating fresh provider instances on every call.
        /// </summary>
        private static bool IsKnownHost(string host) {
            return new GoogleOAuthProvider().DefaultHost.Equals(host, StringComparison.OrdinalIgnoreCase)
                || new MicrosoftOAuthProvider().DefaultHost.Equals(host, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Marks the record modified and relabels OK for update mode. It is called on any bound
        /// change and after connecting or disconnecting.
        /// </summary>
        private void SetUpdateFormMode() {
            _setting.SetModifyState();

            UpdateFormMode(cmdOk, BoFormMode.fm_UPDATE_MODE);
            SetTextButtonTranslation(cmdOk, BoFormMode.fm_UPDATE_MODE);
        }

        /// <summary>
        /// FillClass runs first so that validation and persistence see the current control values.
        /// Validation can throw before encryption, which leaves _setting in plaintext on a rejected
        /// save. The finally block decrypts even when Add or Update throws, keeping _setting
        /// plaintext for the next save or test send. Add is used when the record's state is
        /// AddState, Update otherwise.
        /// </summary>
        private void Save() {
            FillClass();
            ValidateBeforeSave();
            EncryptSecrets();

            try {
                if(eState.AddState.Equals(_setting.StateRecord))
                    _setting.Add();
                else
                    _setting.Update();
            } finally {
                DecryptSecrets();
            }
        }

        /// <summary>
        /// Only SMTP passwords longer than MaxPasswordLength are rejected. Under OAuth 2.0 the
        /// password box is disabled and not checked.
        /// </summary>
        private void ValidateBeforeSave() {
            if(!UseOAuth2 && editTextPassword.Text.Length > MaxPasswordLength)
                throw new Exception("A senha não pode conter mais de 30 caracteres.".i18n());
        }

        /// <summary>
        /// Shows a warning only; saving continues once it is dismissed.
        /// </summary>
        private void WarnIfSenderDiffersFromConnectedAccount() {
            if(!SenderDiffersFromConnectedAccount())
                return;

            MessageBox("O E-mail de Origem é diferente da conta conectada. O envio só funcionará se ele for um alias verificado de {0}.".i18n(_setting.OAuthAccount), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Returns false under SMTP or when no account is connected. Otherwise it compares the
        /// connected account with the sender field, ignoring case.
        /// </summary>
        private bool SenderDiffersFromConnectedAccount() {
            if(!UseOAuth2 || string.IsNullOrEmpty(_setting.OAuthAccount))
                return false;

            return !_setting.OAuthAccount.Equals(editTextEmail.Text, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Uses the alias warning as the confirmation text when the sender differs from the
        /// connected account, so the user is asked once rather than warned and then asked
        /// separately.
        /// </summary>
        private string GetSendTestConfirmation() {
            return SenderDiffersFromConnectedAccount()
                ? "O E-mail de Origem é diferente da conta conectada. O envio só funcionará se ele for um alias verificado de {0}. Deseja enviar mesmo assim?".i18n(_setting.OAuthAccount)
                : "Deseja enviar e-mail de teste?".i18n();
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Asks for confirmation, warns about a mismatched sender, then saves, sets DialogResult to
        /// OK and closes. Any exception, including a validation failure, is shown and leaves the
        /// form open. The cursor is reset in every case.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e) {
            try {
                if(!FormHelper.UserConfirm(this, "Deseja salvar as alterações?".i18n()))
                    return;

                WarnIfSenderDiffersFromConnectedAccount();

                this.Cursor = Cursors.WaitCursor;
                Save();

                this.DialogResult = DialogResult.OK;

                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                this.Close();
            } catch(Exception x) {
                ShowMessageError(x, false);
            } finally {
                this.Cursor = Cursors.Default;
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e) {
            try {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            } catch(Exception x) {
                ShowMessageError(x, false);
            }
        }

        /// <summary>
        /// Validates the provider inputs, then awaits browser consent with the configured timeout
        /// while the button is disabled. On success, the token, account and date go into _setting
        /// and Save persists them immediately, together with any pending edits from the controls.
        /// The finally block re-enables the button and redraws the status whether consent succeeded
        /// or failed.
        /// </summary>
        private async void btnConnectAccount_Click(object sender, EventArgs e) {
            try {
                ValidateBeforeConsent();

                btnConnectAccount.Enabled = false;
                staticTextOAuthStatus.Text = "Aguardando autorização no navegador...".i18n();

                OAuthConsentResult result = await new OAuthConsentService().AuthorizeAsync(GetAccountToConsent(), TimeSpan.FromMinutes(ConsentTimeoutInMinutes));

                ApplyConsent(result);
                Save();

                ShowSucessfullMessage("Conta conectada: {0}".i18n(result.Account));
            } catch(Exception x) {
                ShowMessageError(x, false);
            } finally {
                btnConnectAccount.Enabled = true;
                RefreshOAuthStatus();
            }
        }

        /// <summary>
        /// Client Secret is required only when the chosen provider's UsesClientSecret is true.
        /// </summary>
        private void ValidateBeforeConsent() {
            if(EmailOAuthProvider.None.Equals(SelectedProvider))
                throw new Exception("Selecione o provedor antes de conectar a conta.".i18n());

            if(string.IsNullOrEmpty(editTextClientId.Text))
                throw new Exception("Informe o Client ID antes de conectar a conta.".i18n());

            if(OAuthProviderFactory.Create(SelectedProvider).UsesClientSecret && string.IsNullOrEmpty(editTextClientSecret.Text))
                throw new Exception("Informe o Client Secret antes de conectar a conta.".i18n());
        }

        /// <summary>
        /// Built from the current control texts rather than from _setting, so unsaved edits to the
        /// client ID, secret and tenant are used for consent.
        /// </summary>
        private EmailAccount GetAccountToConsent() {
            return new EmailAccount {
                AuthType = EmailAuthType.OAuth2,
                Provider = SelectedProvider,
                ClientId = editTextClientId.Text,
                ClientSecret = editTextClientSecret.Text,
                TenantId = editTextTenantId.Text
            };
        }

        /// <summary>
        /// Fills the sender field from the consented account only when it is empty. This runs
        /// before Save calls FillClass, so the new sender is persisted too.
        /// </summary>
        private void ApplyConsent(OAuthConsentResult result) {
            _setting.OAuthRefreshToken = result.RefreshToken;
            _setting.OAuthAccount = result.Account;
            _setting.OAuthAuthorizedAt = result.AuthorizedAt;

            if(string.IsNullOrEmpty(editTextEmail.Text) && !string.IsNullOrEmpty(result.Account))
                editTextEmail.Text = result.Account;

            SetUpdateFormMode();
        }

        /// <summary>
        /// Clears the refresh token and account and saves at once; the authorization date is left
        /// as it was. The status is redrawn after the save, so Disconnect becomes disabled.
        /// </summary>
        private void btnDisconnectAccount_Click(object sender, EventArgs e) {
            try {
                if(!FormHelper.UserConfirm(this, "Deseja desconectar a conta {0}?".i18n(_setting.OAuthAccount)))
                    return;

                _setting.OAuthRefreshToken = string.Empty;
                _setting.OAuthAccount = string.Empty;

                Save();

                SetUpdateFormMode();
                RefreshOAuthStatus();
            } catch(Exception x) {
                ShowMessageError(x, false);
            }
        }

        /// <summary>
        /// The test send uses settings built straight from the controls, with the plaintext
        /// password and the in-memory refresh token, and persists nothing. FillClass still copies
        /// the controls into _setting, and ValidateBeforeSave applies the same password rule as
        /// saving.
        /// </summary>
        private void btnSendEmailToTest_Click(object sender, EventArgs e) {
            try {
                if(String.IsNullOrEmpty(txtEmailTest.Text))
                    throw new Exception("E-mail de teste não informado.".i18n());

                if(!_emailService.IsEmail(txtEmailTest.Text))
                    throw new Exception("E-mail de teste inválido: {0}".i18n(txtEmailTest.Text));

                if(!FormHelper.UserConfirm(this, GetSendTestConfirmation()))
                    return;

                this.Cursor = Cursors.WaitCursor;
                FillClass();
                ValidateBeforeSave();

                _emailService.SendMailTesting(GetEmailSettingToTest(), txtEmailTest.Text);

                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            } catch(Exception x) {
                ShowMessageError(x, false);
            } finally {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Auth type and provider are passed as the raw combo integers, or 0 when nothing is
        /// selected.
        /// </summary>
        private EmailSetting GetEmailSettingToTest() {
            return new EmailSetting {
                EmailSmtp = editTextSmtp.Text,
                Email = editTextEmail.Text,
                EmailPassword = editTextPassword.Text,
                EmailSsl = checkBoxSSL.Checked,
                EmailPort = editTextPort.Text.To<int>(),
                EmailCopy = editTextEmailCopy.Text,
                AuthType = GetSelectedValue(comboAuthType),
                OAuthProvider = GetSelectedValue(comboOAuthProvider),
                OAuthClientId = editTextClientId.Text,
                OAuthClientSecret = editTextClientSecret.Text,
                OAuthTenantId = editTextTenantId.Text,
                OAuthRefreshToken = _setting.OAuthRefreshToken,
                OAuthAccount = _setting.OAuthAccount
            };
        }

        #endregion

        #region IFormLanguage

        /// <summary>
        /// The OAuth status label is left out because RefreshOAuthStatus sets its text at runtime.
        /// </summary>
        public void SetAllText() {
            this.SetText();

            cmdCancel.SetText();
            cmdOk.SetText();

            btnSendEmailToTest.SetText();

            groupBoxEmailConf.SetText();
            lbEmailTest.SetText();
            staticTextSMTP.SetText();
            checkBoxUserDefaultCredentials.SetText();
            staticTextEmail.SetText();
            staticTextEmailCopy.SetText();
            staticTextSenha.SetText();
            staticTextPort.SetText();
            checkBoxSSL.SetText();
            staticTextAuthType.SetText();

            groupBoxOAuth.SetText();
            staticTextOAuthProvider.SetText();
            staticTextClientId.SetText();
            staticTextClientSecret.SetText();
            staticTextTenantId.SetText();
            btnConnectAccount.SetText();
            btnDisconnectAccount.SetText();
        }

        private void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode) {
            pButton.Text = "&Atualizar".i18n();
        }

        #endregion
    }
}
