namespace ContractOne.UI.Migration
{
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraLayout;
    using Obberel.UI;

    partial class WizardMigrationForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Button migrateAllDownButton;
        private StaticText quantityInfoStatic;
        private ProgressBar migrationProgressBar;
        private StaticText questionMark;
        private StaticText executionInfo;
        private EditMemo progressMemo;
        private Button cancelButton;
        private Button executeButton;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.migrateAllDownButton = new Obberel.UI.Button();
            this.quantityInfoStatic = new Obberel.UI.StaticText();
            this.migrationProgressBar = new Obberel.UI.ProgressBar();
            this.questionMark = new Obberel.UI.StaticText();
            this.executionInfo = new Obberel.UI.StaticText();
            this.progressMemo = new Obberel.UI.EditMemo();
            this.cancelButton = new Obberel.UI.Button();
            this.executeButton = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(migrationProgressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(progressMemo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // migrateAllDownButton
            // 
            this.migrateAllDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.migrateAllDownButton.Location = new System.Drawing.Point(425, 250);
            this.migrateAllDownButton.Name = "migrateAllDownButton";
            this.migrateAllDownButton.Size = new System.Drawing.Size(121, 21);
            this.migrateAllDownButton.TabIndex = 15;
            this.migrateAllDownButton.Text = "Migrate All Down";
            this.migrateAllDownButton.Visible = false;
            this.migrateAllDownButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // quantityInfoStatic
            // 
            this.quantityInfoStatic.LinkedTo = null;
            this.quantityInfoStatic.Location = new System.Drawing.Point(13, 192);
            this.quantityInfoStatic.Name = "quantityInfoStatic";
            this.quantityInfoStatic.Size = new System.Drawing.Size(55, 12);
            this.quantityInfoStatic.TabIndex = 14;
            this.quantityInfoStatic.Text = "######";
            this.quantityInfoStatic.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // migrationProgressBar
            // 
            this.migrationProgressBar.Location = new System.Drawing.Point(15, 207);
            this.migrationProgressBar.Name = "migrationProgressBar";
            this.migrationProgressBar.ShowProgressInTaskBar = true;
            this.migrationProgressBar.Size = new System.Drawing.Size(533, 27);
            this.migrationProgressBar.TabIndex = 13;
            // 
            // questionMark
            // 
            this.questionMark.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.questionMark.ForeColor = System.Drawing.Color.Black;
            this.questionMark.LinkedTo = null;
            this.questionMark.Location = new System.Drawing.Point(12, 8);
            this.questionMark.Name = "questionMark";
            this.questionMark.Size = new System.Drawing.Size(534, 35);
            this.questionMark.TabIndex = 12;
            this.questionMark.Text = "O banco de dados da empresa atual está desatualizado e \r\nprecisamos executar algun" +
    "s passos para realizar a atualização. \r\n";
            // 
            // executionInfo
            // 
            this.executionInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.executionInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.executionInfo.LinkedTo = null;
            this.executionInfo.Location = new System.Drawing.Point(13, 57);
            this.executionInfo.Name = "executionInfo";
            this.executionInfo.Size = new System.Drawing.Size(533, 26);
            this.executionInfo.TabIndex = 11;
            this.executionInfo.Text = "EXECUTANDO ATUALIZAÇÃO DO BANCO DE DADOS, AGUARDE...";
            this.executionInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressMemo
            // 
            this.progressMemo.DataSourceInformation = null;
            this.progressMemo.Location = new System.Drawing.Point(15, 102);
            this.progressMemo.Name = "progressMemo";
            this.progressMemo.Size = new System.Drawing.Size(533, 77);
            this.progressMemo.TabIndex = 10;
            this.progressMemo.UseOptimizedRendering = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cancelButton.Location = new System.Drawing.Point(121, 250);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(119, 21);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Não Executar";
            this.cancelButton.Visible = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // executeButton
            // 
            this.executeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.executeButton.Location = new System.Drawing.Point(10, 250);
            this.executeButton.Name = "executeButton";
            this.executeButton.Size = new System.Drawing.Size(105, 21);
            this.executeButton.TabIndex = 8;
            this.executeButton.Text = "Executar";
            this.executeButton.Visible = false;
            this.executeButton.Click += new System.EventHandler(this.executeButton_Click);
            // 
            // WizardMigrationForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 282);
            this.Controls.Add(this.migrateAllDownButton);
            this.Controls.Add(this.quantityInfoStatic);
            this.Controls.Add(this.migrationProgressBar);
            this.Controls.Add(this.questionMark);
            this.Controls.Add(this.executionInfo);
            this.Controls.Add(this.progressMemo);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.executeButton);
            this.Name = "WizardMigrationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Asssitente de Criação e Atualização de Banco de Dados";
            ((System.ComponentModel.ISupportInitialize)(migrationProgressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(progressMemo.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
