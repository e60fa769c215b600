/*
 * Backs the e-mail page of the settings form, plus a few other settings actions: a
 * billing-calculation menu toggle, a branch item group dialog and a folder picker for the Service
 * Layer payload path. The user picks password (SMTP) or OAuth 2.0 authentication and a provider,
 * and the page shows or enables the matching controls. It also fills the provider's default host
 * and port, and runs a browser consent whose refresh token, account and authorization date are
 * kept in _settingEmail. Test sends and saves write the form into _settingEmail through
 * FillClassEmail first, and they check whether the sender matches the connected account.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Emails;
using ContractOne.DI.Settings.Emails.OAuth;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.UI.Settings.Emails;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using System;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Settings
{
    public partial class SettingForm : global::Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Does nothing when NotUseBillingCalculation is set. Otherwise it adds the billing
        /// calculation form under the "Contract Plus" item when the checkbox is checked, or removes
        /// it by its description when unchecked; only the add path tells the user to restart the
        /// add-on.
        /// </summary>
        private void AddOrRemoveMenuItem()
        {
            if (NotUseBillingCalculation)
                return;
            ContractMenuService contractMenuService = new ContractMenuService();
            if (chkUseBillingCalculation.Checked)
            {
                var itemContractPlus = contractMenuService.GetMenuItemBy("Contract Plus", true);
                contractMenuService.AddMenu<Billings.BillingCalculationForm>(itemContractPlus, BoMenuType.mt_STRING,
                    ContractMenuService.MnuBillCalcDesc);
                MessageBox(LanguageExtension.i18n("Necessário reiniciar o add-on para aplicar alteração de menu."),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            else
                contractMenuService.RemoveMenu(ContractMenuService.MnuBillCalcDesc);
        }

        private void buttonBranchItemGroup_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is modal, and any error opening it is shown to the user instead of
                // being raised.
                BranchItemGroups.BranchItemGroupForm branchItemGroupForm = new BranchItemGroups.BranchItemGroupForm();
                branchItemGroupForm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }


        private System.Windows.Forms.FolderBrowserDialog CreateFolderDialog()
            => new System.Windows.Forms.FolderBrowserDialog()
            {
                Description = "Selecione a pasta de destino".i18n()
            };

        /// <summary>
        /// If the folder dialog is cancelled or closed without OK, the path text box keeps its
        /// previous value.
        /// </summary>
        private void SetServiceLayerPayloadPath()
        {
            var folderDlg = CreateFolderDialog();

            if (System.Windows.Forms.DialogResult.OK.Equals(folderDlg.ShowDialog()) == false)
            {
                return;
            }

            this.txtServiceLayerPayloadPath.Text = folderDlg.SelectedPath;
        }

        private void buttonMailTest_Click(object sender, EventArgs e)
        {
            try
            {
                var form = new InputForm<string>("Teste de e-mail", "E-mail de destino", Format.Text);
                // Runs before the address prompt so that SendMailTesting gets _settingEmail built
                // from what is currently on screen, even when it has not been saved.
                FillClassEmail();
                if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    var emailService = new EmailService();
                    if (emailService.IsEmail(form.Result) == false)
                        throw new Exception("E-mail de teste inválido: {0}".i18n(form.Result));
                    // Declining the sender-mismatch confirmation returns before the wait cursor is
                    // set, so there is no cursor to restore.
                    if (!ConfirmSendWhenSenderDiffers())
                        return;
                    CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.WaitCursor);
                    emailService.SendMailTesting(_settingEmail, form.Result);
                    CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
                    this.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                }
            }
            catch (Exception ex)
            {
                // Restores the cursor here too, because a failure inside SendMailTesting skips the
                // reset after it.
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
                this.ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// GetSelectedValue yields 0 when nothing is selected, so this is true only when the
        /// selected value equals the OAuth2 member as an int.
        /// </summary>
        private bool UseEmailOAuth2 => ((int)EmailAuthType.OAuth2).Equals(GetSelectedValue(comboEmailAuthType));

        /// <summary>
        /// With no selection this casts 0 to the enum.
        /// </summary>
        private EmailOAuthProvider SelectedEmailProvider => (EmailOAuthProvider)GetSelectedValue(comboEmailOAuthProvider);

        private static int GetSelectedValue(ComboBox comboBox)
            => comboBox.Selected == null ? 0 : comboBox.Selected.Value.To<int>();

        private void FillEmailAuthCombos()
        {
            // Each combo is filled with its enum value and label, and the value already stored in
            // _settingEmail is preselected.
            comboEmailAuthType.FillValuesBy(new System.Collections.Generic.Dictionary<object, string>
            {
                { (int)EmailAuthType.Smtp, "SMTP (usuário e senha)" },
                { (int)EmailAuthType.OAuth2, "OAuth 2.0" }
            }, _settingEmail.AuthType);
            comboEmailOAuthProvider.FillValuesBy(new System.Collections.Generic.Dictionary<object, string>
            {
                { (int)EmailOAuthProvider.Google, "Google" },
                { (int)EmailOAuthProvider.Microsoft, "Microsoft 365" }
            }, _settingEmail.OAuthProvider);
        }

        /// <summary>
        /// Under OAuth 2.0 the OAuth group box is enabled and the password field is disabled, and
        /// under SMTP the reverse. Microsoft shows the tenant ID and hides the client secret, and
        /// every other provider does the opposite. The status line is refreshed last.
        /// </summary>
        private void RefreshOAuthControls()
        {
            bool oauth2 = UseEmailOAuth2;
            groupBoxOAuthEmail.Enabled = oauth2;
            editTextPassword.Enabled = !oauth2;
            staticTextSenha.Enabled = !oauth2;
            bool microsoft = EmailOAuthProvider.Microsoft.Equals(SelectedEmailProvider);
            staticTextOAuthTenantId.Visible = microsoft;
            editTextOAuthTenantId.Visible = microsoft;
            staticTextOAuthClientSecret.Visible = !microsoft;
            editTextOAuthClientSecret.Visible = !microsoft;
            RefreshOAuthStatus();
        }

        private void RefreshOAuthStatus()
        {
            // A connection is judged only by whether a refresh token is stored; the account and
            // date are read just for the message.
            bool connected = !string.IsNullOrEmpty(_settingEmail.OAuthRefreshToken);
            btnDisconnectOAuthAccount.Enabled = connected;
            staticTextOAuthStatus.Text = connected
                ? "Conectado como {0} desde {1}.".i18n(_settingEmail.OAuthAccount, _settingEmail.OAuthAuthorizedAt.ToShortDateString())
                : "Nenhuma conta conectada.".i18n();
        }

        private void EmailAuthType_SelectedValueChanged(object sender, EventArgs e)
        {
            RefreshOAuthControls();
        }

        private void EmailOAuthProvider_SelectedValueChanged(object sender, EventArgs e)
        {
            // Host defaults are filled before the controls are refreshed for the new provider.
            FillDefaultServerByProvider();
            RefreshOAuthControls();
        }

        private void FillDefaultServerByProvider()
        {
            // Nothing is filled for password authentication or while no provider is chosen, which
            // has no defaults.
            if (!UseEmailOAuth2 || EmailOAuthProvider.None.Equals(SelectedEmailProvider))
                return;
            var provider = OAuthProviderFactory.Create(SelectedEmailProvider);
            string currentHost = editTextSmtp.Text;
            // Keeps a host the user typed. The defaults overwrite the field only when it is empty
            // or holds a default host of one of the known providers. For example, switching from
            // Google to Microsoft with Google's default host in the box replaces host, port and
            // SSL. A custom relay host leaves all three unchanged.
            if (!string.IsNullOrEmpty(currentHost) && !IsKnownHost(currentHost))
                return;
            editTextSmtp.Text = provider.DefaultHost;
            editTextPort.Text = provider.DefaultPort.ToString();
            checkBoxSSL.Checked = true;
        }

        private static bool IsKnownHost(string host)
            => new GoogleOAuthProvider().DefaultHost.Equals(host, StringComparison.OrdinalIgnoreCase)
            || new MicrosoftOAuthProvider().DefaultHost.Equals(host, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// This is an async void handler, so every failure must be caught here. The button is
        /// disabled while the browser consent runs, for up to 5 minutes. On success the tokens are
        /// applied and saved at once, without the Save button. The finally block re-enables the
        /// button and resets the status text even after a failure or timeout.
        /// </summary>
        private async void btnConnectOAuthAccount_Click(object sender, EventArgs e)
        {
            try
            {
                ValidateBeforeConsent();
                btnConnectOAuthAccount.Enabled = false;
                staticTextOAuthStatus.Text = "Aguardando autorização no navegador...".i18n();
                var consentService = new OAuthConsentService();
                var result = await consentService.AuthorizeAsync(GetAccountToConsent(), TimeSpan.FromMinutes(5));
                ApplyConsent(result);
                SaveSettingEmail();
                this.ShowSucessfullMessage("Conta conectada: {0}".i18n(result.Account));
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
            finally
            {
                btnConnectOAuthAccount.Enabled = true;
                RefreshOAuthStatus();
            }
        }

        private void ValidateBeforeConsent()
        {
            // No provider has no OAuth endpoints to consent against, so a concrete provider is
            // required.
            if (EmailOAuthProvider.None.Equals(SelectedEmailProvider))
                throw new Exception("Selecione o provedor antes de conectar a conta.".i18n());
            if (string.IsNullOrEmpty(editTextOAuthClientId.Text))
                throw new Exception("Informe o Client ID antes de conectar a conta.".i18n());
            // The client secret is required only when the chosen provider reports that it uses
            // one.
            if (OAuthProviderFactory.Create(SelectedEmailProvider).UsesClientSecret
                && string.IsNullOrEmpty(editTextOAuthClientSecret.Text))
                throw new Exception("Informe o Client Secret antes de conectar a conta.".i18n());
        }

        /// <summary>
        /// Built from the OAuth text boxes on screen rather than from _settingEmail, so consent
        /// uses values that may not have been saved yet.
        /// </summary>
        private EmailAccount GetAccountToConsent()
            => new EmailAccount
            {
                AuthType = EmailAuthType.OAuth2,
                Provider = SelectedEmailProvider,
                ClientId = editTextOAuthClientId.Text,
                ClientSecret = editTextOAuthClientSecret.Text,
                TenantId = editTextOAuthTenantId.Text
            };

        private void ApplyConsent(OAuthConsentResult result)
        {
            _settingEmail.OAuthRefreshToken = result.RefreshToken;
            _settingEmail.OAuthAccount = result.Account;
            _settingEmail.OAuthAuthorizedAt = result.AuthorizedAt;
            // Uses the connected account as the sender only when the sender field is empty, so an
            // existing sender address is never overwritten.
            if (string.IsNullOrEmpty(editTextEmail.Text) && !string.IsNullOrEmpty(result.Account))
                editTextEmail.Text = result.Account;
            SetUpdateFormMode();
        }

        private void btnDisconnectOAuthAccount_Click(object sender, EventArgs e)
        {
            try
            {
                // Declining leaves the stored token and account untouched.
                if (!FormHelper.UserConfirm(this, "Deseja desconectar a conta {0}?".i18n(_settingEmail.OAuthAccount)))
                    return;
                // Token, account and date are cleared together. The cleared token is what
                // RefreshOAuthStatus reads as disconnected, and the change is saved immediately.
                _settingEmail.OAuthRefreshToken = string.Empty;
                _settingEmail.OAuthAccount = string.Empty;
                _settingEmail.OAuthAuthorizedAt = DateTime.MinValue;
                SaveSettingEmail();
                SetUpdateFormMode();
                RefreshOAuthStatus();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Only informs the user and does not stop the save that follows it.
        /// </summary>
        private void WarnIfSenderDiffersFromConnectedAccount()
        {
            if (!SenderDiffersFromConnectedAccount())
                return;
            MessageBox(
                "O E-mail de Origem é diferente da conta conectada. O envio só funcionará se ele for um alias verificado de {0}.".i18n(_settingEmail.OAuthAccount),
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        private bool SenderDiffersFromConnectedAccount()
        {
            // A mismatch matters only under OAuth 2.0 with a connected account. Without a stored
            // account nothing is reported as different.
            if (!UseEmailOAuth2 || string.IsNullOrEmpty(_settingEmail.OAuthAccount))
                return false;
            return !_settingEmail.OAuthAccount.Equals(editTextEmail.Text, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns true when there is no mismatch. Otherwise the user decides whether to send
        /// anyway.
        /// </summary>
        private bool ConfirmSendWhenSenderDiffers()
        {
            if (!SenderDiffersFromConnectedAccount())
                return true;
            return FormHelper.UserConfirm(this,
                "O E-mail de Origem é diferente da conta conectada. O envio só funcionará se ele for um alias verificado de {0}. Deseja enviar mesmo assim?".i18n(_settingEmail.OAuthAccount));
        }

        private void bntSaveEmailConfs_Click(object sender, EventArgs e)
        {
            try
            {
                // Saving is refused while the main settings record is still NOT_SAVED.
                if (Setting.StateRecord == eState.NOT_SAVED)
                    throw new Exception("Necessário atualizar configurações".i18n());
                // Declining the confirmation returns before the form values are copied into
                // _settingEmail.
                if (FormHelper.UserConfirm(this, "Deseja salvar as configurações de e-mail?".i18n()) == false)
                    return;
                FillClassEmail();
                WarnIfSenderDiffersFromConnectedAccount();
                SaveSettingEmail();
                this.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }
    }
}
