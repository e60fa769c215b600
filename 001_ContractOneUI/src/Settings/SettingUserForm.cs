using System;
using System.Drawing;
using System.Windows.Forms;
using Obberel.UI;

namespace ContractOne.UI.Settings
{
    /// <summary>The ERP user and password a company source connects with.</summary>
    public class SettingUserForm : Obberel.UI.Form
    {
        private readonly StaticText lbUserName;
        private readonly EditText txtUserName;
        private readonly StaticText lbPassword;
        private readonly EditText txtPassword;
        private readonly Obberel.UI.Button cmdOk;
        private readonly Obberel.UI.Button cmdCancel;

        public SettingUserForm(string userName, string password)
        {
            lbUserName = new StaticText { Text = "Usuário", Location = new Point(12, 15), Size = new Size(80, 17), Name = "lbUserName" };
            txtUserName = new EditText { Location = new Point(95, 15), Size = new Size(200, 17), Name = "txtUserName", Text = userName };
            lbPassword = new StaticText { Text = "Senha", Location = new Point(12, 38), Size = new Size(80, 17), Name = "lbPassword" };
            txtPassword = new EditText { Location = new Point(95, 38), Size = new Size(200, 17), Name = "txtPassword", Text = password };
            txtPassword.Properties.PasswordChar = '*';
            cmdOk = new Obberel.UI.Button { Text = "OK", Location = new Point(12, 72), Size = new Size(75, 23), Name = "cmdOk" };
            cmdCancel = new Obberel.UI.Button { Text = "Cancelar", Location = new Point(93, 72), Size = new Size(75, 23), Name = "cmdCancel" };
            cmdOk.Click += cmdOk_Click;
            cmdCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(310, 105);
            Controls.AddRange(new Control[] { lbUserName, txtUserName, lbPassword, txtPassword, cmdOk, cmdCancel });
            Name = "SettingUserForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Usuário";
            ResumeLayout(false);
        }

        public string UserName { get; private set; }

        public string Password { get; private set; }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(txtUserName.Text)) throw new Exception("Informe o usuário.");
                UserName = txtUserName.Text;
                Password = txtPassword.Text;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
    }
}
