using System.Windows.Forms;

namespace ContractOne.UI.ProgressBars
{
    partial class FormProgressBar
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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

        // <summary>
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        // </summary>
        private void InitializeComponent()
        {
            cancelarButton = new Obberel.UI.Button();
            progressBar1 = new Obberel.UI.ProgressBar();
            progressStaticText = new Obberel.UI.StaticText();
            totalStatic = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)progressBar1.Properties).BeginInit();
            SuspendLayout();
            // 
            // cancelarButton
            // 
            cancelarButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelarButton.Location = new System.Drawing.Point(391, 130);
            cancelarButton.Name = "cancelarButton";
            cancelarButton.Size = new System.Drawing.Size(141, 25);
            cancelarButton.TabIndex = 3;
            cancelarButton.Text = "Cancelar";
            cancelarButton.Click += CancelarButtonClick;
            // 
            // progressBar1
            // 
            progressBar1.Location = new System.Drawing.Point(15, 78);
            progressBar1.Name = "progressBar1";
            progressBar1.Properties.ShowTitle = true;
            progressBar1.Properties.Step = 1;
            progressBar1.Size = new System.Drawing.Size(520, 32);
            progressBar1.TabIndex = 4;
            // 
            // progressStaticText
            // 
            progressStaticText.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            progressStaticText.LinkedTo = null;
            progressStaticText.Location = new System.Drawing.Point(12, 20);
            progressStaticText.Name = "progressStaticText";
            progressStaticText.Size = new System.Drawing.Size(520, 53);
            progressStaticText.TabIndex = 5;
            progressStaticText.Text = "Iniciando procedimento... aguarde....";
            // 
            // totalStatic
            // 
            totalStatic.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            totalStatic.LinkedTo = null;
            totalStatic.Location = new System.Drawing.Point(12, 128);
            totalStatic.Name = "totalStatic";
            totalStatic.Size = new System.Drawing.Size(188, 27);
            totalStatic.TabIndex = 6;
            // 
            // FormProgressBar
            // 
            Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(544, 167);
            Controls.Add(totalStatic);
            Controls.Add(progressStaticText);
            Controls.Add(progressBar1);
            Controls.Add(cancelarButton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormProgressBar";
            Text = "Progresso ....";
            ((System.ComponentModel.ISupportInitialize)progressBar1.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private Obberel.UI.Button cancelarButton;
        private Obberel.UI.ProgressBar progressBar1;
        private Obberel.UI.StaticText progressStaticText;
        private Obberel.UI.StaticText totalStatic;
    }
}
