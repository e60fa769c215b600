/*
 * Shows a block of text in a memo that the user can read but not change, with one OK button that
 * closes the dialog with DialogResult.OK. The constructor builds the controls, loads the text,
 * hooks the changing handler that cancels every edit, and then applies translated labels through
 * LanguageExtensionUI.
 */
using ContractOne.UI.ExtentionsUI;
using Obberel.UI;
using Obberel.UI.Controls;
using Obberel.UI.FormBuilder.FormControl;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace ContractOne.UI.FormHelpers
{
    /// <summary>
    /// Form de informação do Sistema
    /// </summary>
    public class InformationScreenForm : Obberel.UI.Form
    {
        EditMemo informationMemo;
        Obberel.UI.Button cmdOk;
        private IContainer components = null;

        public InformationScreenForm(string information)
        {
            InitializeComponent();
            informationMemo.Text = information;
            // Subscribed only after Text is assigned, so loading the initial text is not cancelled
            // by the handler.
            informationMemo.EditValueChanging += InformationMemo_EditValueChanging;
            SetAllText();
        }

        /// <summary>
        /// Aplica regras de negócio antes de trocar o valor na memo
        /// </summary>
        private void InformationMemo_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            try
            {
                // Cancelling every change keeps the memo showing exactly the text passed to the
                // constructor.
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Warning);
            }
        }

        public void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting DialogResult before Close lets a caller using ShowDialog see OK.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.informationMemo = new EditMemo();
            this.cmdOk = new Obberel.UI.Button();
            ((ISupportInitialize)(this.informationMemo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // informationMemo
            // 
            this.informationMemo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.informationMemo.DataSourceInformation = null;
            this.informationMemo.Location = new Point(3, 2);
            this.informationMemo.Name = "informationMemo";
            this.informationMemo.Size = new Size(495, 169);
            this.informationMemo.TabIndex = 2;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdOk.Location = new Point(6, 179);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new Size(75, 23);
            this.cmdOk.TabIndex = 7;
            this.cmdOk.Text = "&OK";
            this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
            // 
            // InformationScreenForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(501, 208);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.informationMemo);
            this.IconOptions.ShowIcon = false;
            this.Name = "InformationScreenForm";
            this.Text = "Mensagem do Sistema";
            ((ISupportInitialize)(this.informationMemo.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
