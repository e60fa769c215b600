/*
 * Wait screen for long processes: a progress panel showing caption and description, plus a
 * progress bar whose visibility ShowProgress mirrors. The caller turns the bar on or off by
 * sending any command with a bool argument. Each SetDescription call then updates the panel text
 * and, while the bar is visible, copies the same value into the bar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;
using ContractOne.UI.ExtentionsUI;

namespace ContractOne.UI.FormHelpers
{
    /// <summary>
    /// Tela de aguarde para processos demorados
    /// </summary>
    public class ProgressWaitForm : WaitForm, IFormLanguage
    {
        private ProgressPanel progressPanel1;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private IContainer components = null;

        public ProgressWaitForm()
        {
            InitializeComponent();
            SetAllText();
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            progressPanel1.Caption = caption;
        }

        public override void SetDescription(string descriptoin)
        {
            // The description is treated as a percentage: "40" shows as "40%" on the panel, while
            // the bar gets the bare "40".
            string desc = descriptoin + "%";
            base.SetDescription(desc);
            progressPanel1.Description = desc;
            if (this.ShowProgress)
                SetProgress(descriptoin);
        }

        public override void ProcessCommand(Enum cmd, object args)
        {
            // A bool argument on any command toggles the bar before the base class handles the
            // command.
            if (args is bool)
                this.ShowProgress = ((bool)args);
            base.ProcessCommand(cmd, args);
        }

        private void SetProgress(string percent)
        {
            progressBarControl1.Text = percent;
        }

        public void SetAllText()
        {
            LanguageExtensionUI.SetDescription(progressPanel1);
            LanguageExtensionUI.SetCaption(progressPanel1);
        }

        
        /// <summary>
        /// There is no backing field: the bar's Visible flag is the state, so SetDescription reads
        /// it fresh on each call.
        /// </summary>
        public bool ShowProgress
        {
            get { return progressBarControl1.Visible; }
            set { progressBarControl1.Visible = value; }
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
            this.progressPanel1 = new ProgressPanel();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            ((ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = new Font("Microsoft Sans Serif", 12F);
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.Caption = "Aguarde";
            this.progressPanel1.Description = "Processo em andamento...";
            this.progressPanel1.Location = new Point(12, 12);
            this.progressPanel1.LookAndFeel.SkinName = "Office 2013";
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new Size(276, 69);
            this.progressPanel1.TabIndex = 0;
            this.progressPanel1.Text = "progressPanel1";
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.EditValue = "0";
            this.progressBarControl1.Location = new Point(12, 87);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.progressBarControl1.Properties.LookAndFeel.SkinName = "Office 2010 Black";
            this.progressBarControl1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBarControl1.Properties.StartColor = SystemColors.HotTrack;
            this.progressBarControl1.Size = new Size(276, 18);
            this.progressBarControl1.TabIndex = 1;
            // 
            // ProgressWaitForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(300, 117);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.progressPanel1);
            this.Name = "ProgressWaitForm";
            this.Text = "ProgressWaitForm";
            this.TopMost = true;
            ((ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
