/*
 * Windows form that shows the stored licence as read-only text and refreshes it after a licence
 * file is installed. The constructor lays out the controls before filling the text, and each
 * button handler catches its own errors so no failure leaves the click.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace LicenseControlLib
{
    /// <summary>
    /// Licence administration: shows the product's stored licence, installs a licence file and opens
    /// the users' licence logs. LicenseService opens it modally and reads the licence back afterwards.
    /// </summary>
    public class LicenseForm : Obberel.UI.Form
    {
        private readonly LicenseService _licenseService = LicenseService.Instance;

        private System.Windows.Forms.TextBox licencaEdit;
        private System.Windows.Forms.Button instalarArquivoBtn;
        private System.Windows.Forms.Button logsBtn;
        private System.Windows.Forms.Button fecharBtn;

        public LicenseForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, otherwise licencaEdit is still null when its text
            // is set.
            PreencherLicenca();
        }

        private void InitializeComponent()
        {
            this.licencaEdit = new System.Windows.Forms.TextBox();
            this.instalarArquivoBtn = new System.Windows.Forms.Button();
            this.logsBtn = new System.Windows.Forms.Button();
            this.fecharBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // licencaEdit
            // 
            this.licencaEdit.Location = new System.Drawing.Point(12, 12);
            this.licencaEdit.Multiline = true;
            this.licencaEdit.ReadOnly = true;
            this.licencaEdit.ScrollBars = ScrollBars.Vertical;
            this.licencaEdit.Size = new System.Drawing.Size(460, 180);
            this.licencaEdit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // instalarArquivoBtn
            // 
            this.instalarArquivoBtn.Location = new System.Drawing.Point(12, 200);
            this.instalarArquivoBtn.Size = new System.Drawing.Size(150, 23);
            this.instalarArquivoBtn.Text = "Instalar arquivo...";
            this.instalarArquivoBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.instalarArquivoBtn.Click += new System.EventHandler(this.instalarArquivoBtn_Click);
            // 
            // logsBtn
            // 
            this.logsBtn.Location = new System.Drawing.Point(168, 200);
            this.logsBtn.Size = new System.Drawing.Size(150, 23);
            this.logsBtn.Text = "Logs de usuários";
            this.logsBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.logsBtn.Click += new System.EventHandler(this.logsBtn_Click);
            // 
            // fecharBtn
            // 
            this.fecharBtn.Location = new System.Drawing.Point(397, 200);
            this.fecharBtn.Size = new System.Drawing.Size(75, 23);
            this.fecharBtn.Text = "Fechar";
            this.fecharBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.fecharBtn.Click += new System.EventHandler(this.fecharBtn_Click);
            // 
            // LicenseForm
            // 
            this.ClientSize = new System.Drawing.Size(484, 235);
            this.Controls.Add(this.licencaEdit);
            this.Controls.Add(this.instalarArquivoBtn);
            this.Controls.Add(this.logsBtn);
            this.Controls.Add(this.fecharBtn);
            this.Text = "Administração de Licença";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void PreencherLicenca()
        {
            try
            {
                // Null when the product has no stored licence, which selects the short message
                // below instead of the details.
                var licenseInfo = _licenseService.GetLicenseInfoFromDbOrNull();
                // Blank entries are dropped from the Usuários line, so linked users "A", "" and
                // "B" show as "A, B".
                licencaEdit.Text = licenseInfo == null
                    ? "Não existe licença cadastrada."
                    : string.Join(Environment.NewLine, new[]
                    {
                        $"Produto: {licenseInfo.ProductName}",
                        $"Tipo: {licenseInfo.LicenceType}",
                        $"Data de Expiração: {licenseInfo.DateExpiration:D}",
                        $"Hardware Key: {licenseInfo.HardwareKey}",
                        $"System Number: {licenseInfo.SystemNumber}",
                        $"Install Number: {licenseInfo.InstallNumber}",
                        $"Usuários: {string.Join(", ", licenseInfo.LinkedUsers.Where(x => !string.IsNullOrWhiteSpace(x)))}"
                    });
            }
            catch (Exception ex)
            {
                // A failure while reading or decoding the licence is written into the text box
                // instead of being raised, so the form still opens.
                licencaEdit.Text = ex.Message;
            }
        }

        private void instalarArquivoBtn_Click(object sender, EventArgs e)
        {
            try
            {
                using (var dialog = new OpenFileDialog { Title = "Arquivo de licença" })
                {
                    // A cancelled dialog returns before PreencherLicenca, leaving the shown text
                    // as it was.
                    if (dialog.ShowDialog(this) != DialogResult.OK) return;
                    _licenseService.AddFile(dialog.FileName);
                }
                // Reached only when AddFile succeeded; an exception skips the refresh and goes to
                // ShowMessageError.
                PreencherLicenca();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void logsBtn_Click(object sender, EventArgs e)
        {
            try
            {
                var logs = new LogsLicencasDeUsuarios();
                logs.StartPosition = FormStartPosition.CenterScreen;
                // Modal, so this handler waits here until the logs window is closed.
                logs.ShowDialog();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void fecharBtn_Click(object sender, EventArgs e) => Close();
    }
}
