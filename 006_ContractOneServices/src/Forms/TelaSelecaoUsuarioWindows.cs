/*
 * A dialog that asks for the user name and password the services run under, with the user name
 * prefilled from the configuration. OK sets DialogResult, and so closes the dialog, only when
 * AlterarUsuarioDosServicos returns without an error. A failure shows the error and keeps the
 * dialog open so the user can try again. Cancel closes it without any change.
 */
using System;
using System.Windows.Forms;
using ContractOne.Services.Configuration;
using ContractOne.Services.Servicos;

namespace ContractOne.Services.Forms
{
    /// <summary>
    /// Asks for the Windows account the services run under and applies it to every service
    /// (ProcessoDoServico.AlterarUsuarioDosServicos); closes with OK once it was applied.
    /// </summary>
    public class TelaSelecaoUsuarioWindows : Obberel.UI.Form
    {
        private readonly TextBox _usuarioEdit = new TextBox { Left = 90, Top = 12, Width = 200 };
        private readonly TextBox _senhaEdit = new TextBox { Left = 90, Top = 40, Width = 200, UseSystemPasswordChar = true };

        public TelaSelecaoUsuarioWindows()
        {
            Text = "Usuário Windows dos Serviços";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(305, 105);
            var okButton = new System.Windows.Forms.Button { Text = "OK", Left = 134, Top = 70, Width = 75 };
            var cancelarButton = new System.Windows.Forms.Button { Text = "Cancelar", Left = 215, Top = 70, Width = 75, DialogResult = DialogResult.Cancel };
            okButton.Click += OkButton_Click;
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Usuário", Left = 10, Top = 15, Width = 75 }, _usuarioEdit,
                new Label { Text = "Senha", Left = 10, Top = 43, Width = 75 }, _senhaEdit,
                okButton, cancelarButton
            });
            // Enter triggers OK's click handler and Escape the Cancel button.
            AcceptButton = okButton;
            CancelButton = cancelarButton;
            _usuarioEdit.Text = ServiceConfig.WindowsUser;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The OK button has no DialogResult of its own, so the dialog closes only after
                // this call succeeds.
                ProcessoDoServico.AlterarUsuarioDosServicos(_usuarioEdit.Text, _senhaEdit.Text);
                DialogResult = DialogResult.OK;
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }
    }
}
