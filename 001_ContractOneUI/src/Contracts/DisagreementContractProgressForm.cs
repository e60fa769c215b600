/*
 * A small progress window with a message label, a percent label and a progress bar that calling
 * code drives through three properties. Each change of the bar's position lets pending window
 * messages run, so the updates are painted while the caller keeps working.
 */
using ContractOne.UI.ExtentionsUI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts
{
    public class DisagreementContractProgressForm : Obberel.UI.Form, IFormLanguage
    {
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.LabelControl lbMessage;
        private DevExpress.XtraEditors.LabelControl lbPercent;
        private System.Windows.Forms.Panel panel1;
        private IContainer components = null;

        public DisagreementContractProgressForm()
        {
            InitializeComponent();
            SetAllText();
            // Attached after InitializeComponent, which creates the bar.
            progressBarControl1.Properties.PositionChanged += Properties_PositionChanged;
            StartPosition = FormStartPosition.CenterScreen;
        }

        void Properties_PositionChanged(object? sender, EventArgs e)
        {
            // Lets pending messages, including paints and user input, run each time the bar moves.
            Application.DoEvents();
        }

        public string Message
        {
            get => lbMessage.Text;
            set => lbMessage.Text = value;
        }

        /// <summary>
        /// Shown as given, so callers format the percent text themselves.
        /// </summary>
        public string Percent
        {
            get => lbPercent.Text;
            set => lbPercent.Text = value;
        }

        /// <summary>
        /// Typed as object because it forwards the bar's EditValue unchanged.
        /// </summary>
        public object? ProgressBar
        {
            get => progressBarControl1.EditValue;
            set => progressBarControl1.EditValue = value;
        }

        public void SetAllText()
        {
            this.SetText();
        }

        /// <summary>
        ///  Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, o false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        ///  Método necessário para suporte ao Designer - não modifique 
        ///  o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.lbMessage = new DevExpress.XtraEditors.LabelControl();
            this.lbPercent = new DevExpress.XtraEditors.LabelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)this.progressBarControl1.Properties).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.progressBarControl1.Location = new System.Drawing.Point(12, 37);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(680, 33);
            this.progressBarControl1.TabIndex = 0;
            // 
            // lbMessage
            // 
            this.lbMessage.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            this.lbMessage.Location = new System.Drawing.Point(3, 14);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(6, 13);
            this.lbMessage.TabIndex = 1;
            this.lbMessage.Text = "x";
            // 
            // lbPercent
            // 
            this.lbPercent.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this.lbPercent.Appearance.Font = new Font("Tahoma", 14.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lbPercent.Appearance.ForeColor = Color.Black;
            this.lbPercent.Location = new System.Drawing.Point(643, 12);
            this.lbPercent.Name = "lbPercent";
            this.lbPercent.Size = new System.Drawing.Size(49, 23);
            this.lbPercent.TabIndex = 2;
            this.lbPercent.Text = "000%";
            // 
            // panel1
            // 
            this.panel1.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            this.panel1.Controls.Add(this.lbMessage);
            this.panel1.Location = new System.Drawing.Point(12, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(606, 29);
            this.panel1.TabIndex = 3;
            // 
            // DisagreementContractProgressForm
            // 
            this.Appearance.Font = new Font("Tahoma", 7.85F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 81);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbPercent);
            this.Controls.Add(this.progressBarControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisagreementContractProgressForm";
            this.Text = "Leitura de itens";
            ((System.ComponentModel.ISupportInitialize)this.progressBarControl1.Properties).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
