using Obberel.UI;
using System.ComponentModel;
using System.Drawing;

namespace ContractOne.Services
{
    partial class LeituraDeLogUserControl
    {
        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LeituraDeLogUserControl));
            this.reiniciarButton = new Button();
            this.pararButton = new Button();
            this.iniciarButton = new Button();
            this.logDosArquivos = new System.Windows.Forms.RichTextBox();
            this.statusDoServicoStatic = new StaticText();
            this.linhasStatic = new StaticText();
            this.linhasDoLogEdit = new EditText();
            this.pararLogCheckBox = new CheckBox();
            this.leituraDoArquivoTimer = new System.Windows.Forms.Timer(this.components);
            this.nomeDoArquivoDeLogStatis = new StaticText();
            this.tempoParaExecucaoStatic = new StaticText();
            this.tempoExecucaoEdit = new EditText();
            ((System.ComponentModel.ISupportInitialize)(this.linhasDoLogEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempoExecucaoEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // reiniciarButton
            // 
            this.reiniciarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.reiniciarButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.reiniciarButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("reiniciarButton.ImageOptions.Image")));
            this.reiniciarButton.Location = new System.Drawing.Point(753, 25);
            this.reiniciarButton.Name = "reiniciarButton";
            this.reiniciarButton.Size = new System.Drawing.Size(84, 23);
            this.reiniciarButton.TabIndex = 10037;
            this.reiniciarButton.Text = "Reiniciar";
            this.reiniciarButton.Click += new System.EventHandler(this.reiniciarButton_Click);
            // 
            // pararButton
            // 
            this.pararButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pararButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pararButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("pararButton.ImageOptions.Image")));
            this.pararButton.Location = new System.Drawing.Point(663, 25);
            this.pararButton.Name = "pararButton";
            this.pararButton.Size = new System.Drawing.Size(84, 23);
            this.pararButton.TabIndex = 10036;
            this.pararButton.Text = "Parar";
            this.pararButton.Click += new System.EventHandler(this.pararButton_Click);
            // 
            // iniciarButton
            // 
            this.iniciarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.iniciarButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.iniciarButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("iniciarButton.ImageOptions.Image")));
            this.iniciarButton.Location = new System.Drawing.Point(573, 25);
            this.iniciarButton.Name = "iniciarButton";
            this.iniciarButton.Size = new System.Drawing.Size(84, 23);
            this.iniciarButton.TabIndex = 10035;
            this.iniciarButton.Text = "Iniciar";
            this.iniciarButton.Click += new System.EventHandler(this.iniciarButton_Click);
            // 
            // logDosArquivos
            // 
            this.logDosArquivos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.Bottom)));
            this.logDosArquivos.BackColor = System.Drawing.Color.Black;
            this.logDosArquivos.ForeColor = System.Drawing.Color.White;
            this.logDosArquivos.Location = new System.Drawing.Point(0, 69);
            this.logDosArquivos.Name = "logDosArquivos";
            this.logDosArquivos.ReadOnly = true;
            this.logDosArquivos.Size = new System.Drawing.Size(837, 364);
            this.logDosArquivos.TabIndex = 5;
            this.logDosArquivos.Text = "";
            // 
            // statusDoServicoStatic
            // 
            this.statusDoServicoStatic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.statusDoServicoStatic.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusDoServicoStatic.ForeColor = System.Drawing.Color.Green;
            this.statusDoServicoStatic.LinkedTo = null;
            this.statusDoServicoStatic.Location = new System.Drawing.Point(423, 3);
            this.statusDoServicoStatic.Name = "statusDoServicoStatic";
            this.statusDoServicoStatic.Size = new System.Drawing.Size(414, 20);
            this.statusDoServicoStatic.TabIndex = 10039;
            this.statusDoServicoStatic.Text = "#Monitor";
            this.statusDoServicoStatic.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // linhasStatic
            // 
            this.linhasStatic.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.linhasStatic.LinkedTo = this.linhasDoLogEdit;
            this.linhasStatic.Location = new System.Drawing.Point(7, 28);
            this.linhasStatic.Name = "linhasStatic";
            this.linhasStatic.Size = new System.Drawing.Size(157, 17);
            this.linhasStatic.TabIndex = 10041;
            this.linhasStatic.Text = "Linhas do Log";
            // 
            // linhasDoLogEdit
            // 
            this.linhasDoLogEdit.DataSourceInformation = null;
            this.linhasDoLogEdit.Location = new System.Drawing.Point(164, 28);
            this.linhasDoLogEdit.Name = "linhasDoLogEdit";
            this.linhasDoLogEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.linhasDoLogEdit.Properties.Appearance.Options.UseFont = true;
            this.linhasDoLogEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.linhasDoLogEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.linhasDoLogEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.linhasDoLogEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.linhasDoLogEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.linhasDoLogEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.linhasDoLogEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.linhasDoLogEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.linhasDoLogEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.linhasDoLogEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.linhasDoLogEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.linhasDoLogEdit.Properties.AutoHeight = false;
            this.linhasDoLogEdit.Size = new System.Drawing.Size(72, 17);
            this.linhasDoLogEdit.TabIndex = 0;
            this.linhasDoLogEdit.EditValueChanged += new System.EventHandler(this.linhasDoLogEdit_EditValueChanged);
            // 
            // pararLogCheckBox
            // 
            this.pararLogCheckBox.AutoSize = true;
            this.pararLogCheckBox.DataSourceInformation = null;
            this.pararLogCheckBox.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.pararLogCheckBox.Location = new System.Drawing.Point(249, 29);
            this.pararLogCheckBox.Name = "pararLogCheckBox";
            this.pararLogCheckBox.Size = new System.Drawing.Size(116, 17);
            this.pararLogCheckBox.TabIndex = 0;
            this.pararLogCheckBox.Text = "Parar de ler os logs";
            this.pararLogCheckBox.UseVisualStyleBackColor = true;
            // 
            // leituraDoArquivoTimer
            // 
            this.leituraDoArquivoTimer.Interval = 800;
            this.leituraDoArquivoTimer.Tick += new System.EventHandler(this.leituraDoArquivoTimer_Tick);
            // 
            // nomeDoArquivoDeLogStatis
            // 
            this.nomeDoArquivoDeLogStatis.AutoEllipsis = true;
            this.nomeDoArquivoDeLogStatis.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nomeDoArquivoDeLogStatis.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nomeDoArquivoDeLogStatis.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.nomeDoArquivoDeLogStatis.LinkedTo = null;
            this.nomeDoArquivoDeLogStatis.Location = new System.Drawing.Point(7, 3);
            this.nomeDoArquivoDeLogStatis.Name = "nomeDoArquivoDeLogStatis";
            this.nomeDoArquivoDeLogStatis.Size = new System.Drawing.Size(386, 20);
            this.nomeDoArquivoDeLogStatis.TabIndex = 10042;
            this.nomeDoArquivoDeLogStatis.Text = "#FileName";
            this.nomeDoArquivoDeLogStatis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.nomeDoArquivoDeLogStatis.Click += new System.EventHandler(this.nomeDoArquivoDeLogStatis_Click);
            this.nomeDoArquivoDeLogStatis.MouseEnter += new System.EventHandler(this.nomeDoArquivoDeLogStatis_MouseEnter);
            this.nomeDoArquivoDeLogStatis.MouseLeave += new System.EventHandler(this.nomeDoArquivoDeLogStatis_MouseLeave);
            // 
            // tempoParaExecucaoStatic
            // 
            this.tempoParaExecucaoStatic.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.tempoParaExecucaoStatic.LinkedTo = this.tempoExecucaoEdit;
            this.tempoParaExecucaoStatic.Location = new System.Drawing.Point(7, 47);
            this.tempoParaExecucaoStatic.Name = "tempoParaExecucaoStatic";
            this.tempoParaExecucaoStatic.Size = new System.Drawing.Size(157, 17);
            this.tempoParaExecucaoStatic.TabIndex = 10044;
            this.tempoParaExecucaoStatic.Text = "Tempo para Exec. em Minutos";
            // 
            // tempoExecucaoEdit
            // 
            this.tempoExecucaoEdit.DataSourceInformation = null;
            this.tempoExecucaoEdit.Location = new System.Drawing.Point(164, 47);
            this.tempoExecucaoEdit.Name = "tempoExecucaoEdit";
            this.tempoExecucaoEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.tempoExecucaoEdit.Properties.Appearance.Options.UseFont = true;
            this.tempoExecucaoEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.tempoExecucaoEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.tempoExecucaoEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.tempoExecucaoEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.tempoExecucaoEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tempoExecucaoEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.tempoExecucaoEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.tempoExecucaoEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.tempoExecucaoEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.tempoExecucaoEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tempoExecucaoEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.tempoExecucaoEdit.Properties.AutoHeight = false;
            this.tempoExecucaoEdit.Size = new System.Drawing.Size(72, 17);
            this.tempoExecucaoEdit.TabIndex = 10043;
            // 
            // LeituraDeLogUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tempoParaExecucaoStatic);
            this.Controls.Add(this.tempoExecucaoEdit);
            this.Controls.Add(this.nomeDoArquivoDeLogStatis);
            this.Controls.Add(this.pararLogCheckBox);
            this.Controls.Add(this.linhasStatic);
            this.Controls.Add(this.linhasDoLogEdit);
            this.Controls.Add(this.statusDoServicoStatic);
            this.Controls.Add(this.logDosArquivos);
            this.Controls.Add(this.reiniciarButton);
            this.Controls.Add(this.pararButton);
            this.Controls.Add(this.iniciarButton);
            this.Name = "LeituraDeLogUserControl";
            this.Size = new System.Drawing.Size(846, 454);
            this.Resize += new System.EventHandler(this.LaituraDeLogUserControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.linhasDoLogEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempoExecucaoEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.RichTextBox logDosArquivos;
        private StaticText statusDoServicoStatic;
        private Button reiniciarButton;
        private Button pararButton;
        private Button iniciarButton;
        private StaticText linhasStatic;
        private EditText linhasDoLogEdit;
        private CheckBox pararLogCheckBox;
        private System.Windows.Forms.Timer leituraDoArquivoTimer;
        private StaticText nomeDoArquivoDeLogStatis;
        private StaticText tempoParaExecucaoStatic;
        private EditText tempoExecucaoEdit;
    }
}
