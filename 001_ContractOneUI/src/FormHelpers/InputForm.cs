/*
 * Modal prompt that asks for one value and returns it typed as T. The constructor sets the window
 * title and label from its arguments and then translates captions. OK converts the editor's
 * EditValue with the To<T> extension, stores it in Result and closes with DialogResult.OK. Cancel
 * closes with DialogResult.Cancel and leaves Result at default(T). If the conversion throws, the
 * message goes to the status bar and the form stays open for another try.
 */
using ContractOne.UI.ExtentionsUI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Controls;
using Obberel.UI.FormBuilder.FormControl;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors.Repository;

namespace ContractOne.UI.FormHelpers
{
    /// <summary>
    /// Form de entrada
    /// </summary>
    public class InputForm<T> : Obberel.UI.Form, IFormLanguage
    {
        private EditText editTextResult;
        private StaticText staticTextEmail;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private IContainer components = null;

        public InputForm(string title, string labelText, Format format = Format.Text)
        {
            InitializeComponent();

            Text = title;
            staticTextEmail.Text = labelText;

            SetAllText();
        }

        public T Result { get; private set; }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Result is assigned only when the conversion succeeds, so a failed OK keeps the
                // previous value.
                Result = editTextResult.EditValue.To<T>();

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Warning);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        public void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(cmdOk);
            LanguageExtensionUI.SetText(cmdCancel);
            LanguageExtensionUI.SetText(staticTextEmail);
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
            this.editTextResult = new EditText();
            this.staticTextEmail = new StaticText();
            this.cmdCancel = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            ((ISupportInitialize)(this.editTextResult.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // editTextResult
            // 
            this.editTextResult.DataSourceInformation = null;
            this.editTextResult.Location = new Point(109, 20);
            this.editTextResult.Name = "editTextResult";
            this.editTextResult.Properties.AllowMouseWheel = false;
            this.editTextResult.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            this.editTextResult.Properties.Appearance.Options.UseFont = true;
            this.editTextResult.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextResult.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextResult.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.editTextResult.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextResult.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextResult.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.editTextResult.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextResult.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextResult.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.editTextResult.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextResult.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextResult.Properties.AutoHeight = false;
            this.editTextResult.Properties.DisplayFormat.FormatString = "f0";
            this.editTextResult.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextResult.Properties.EditFormat.FormatString = "f0";
            this.editTextResult.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextResult.Size = new Size(359, 17);
            this.editTextResult.TabIndex = 5;
            // 
            // staticTextEmail
            // 
            this.staticTextEmail.LinkedTo = this.editTextResult;
            this.staticTextEmail.Location = new Point(12, 20);
            this.staticTextEmail.Name = "staticTextEmail";
            this.staticTextEmail.Size = new Size(97, 17);
            this.staticTextEmail.TabIndex = 6;
            this.staticTextEmail.Text = "Value";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdCancel.Location = new Point(93, 70);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(75, 23);
            this.cmdCancel.TabIndex = 7;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdOk.Location = new Point(12, 70);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new Size(75, 23);
            this.cmdOk.TabIndex = 8;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
            // 
            // InputForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(495, 105);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.editTextResult);
            this.Controls.Add(this.staticTextEmail);
            this.Name = "InputForm";
            this.Text = "Entrada";
            ((ISupportInitialize)(this.editTextResult.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
