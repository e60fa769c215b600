namespace ContractOne.UI.Contracts
{
    partial class ClassificationAccountingHistoryForm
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
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassificationAccountingHistoryForm));
            templateLabel = new Obberel.UI.StaticText();
            sampleLabel = new Obberel.UI.StaticText();
            okButton = new Obberel.UI.Button();
            cancelButton = new Obberel.UI.Button();
            testButton = new Obberel.UI.Button();
            helpStatic = new Obberel.UI.StaticText();
            gbParamDisp = new System.Windows.Forms.GroupBox();
            lbParamDisp = new System.Windows.Forms.ListBox();
            templateEdit = new DevExpress.XtraRichEdit.RichEditControl();
            sampleEdit = new DevExpress.XtraEditors.MemoEdit();
            gbParamDisp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)sampleEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // templateLabel
            // 
            templateLabel.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            templateLabel.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            templateLabel.LinkedTo = null;
            templateLabel.Location = new System.Drawing.Point(6, 62);
            templateLabel.Name = "templateLabel";
            templateLabel.Size = new System.Drawing.Size(117, 17);
            templateLabel.TabIndex = 0;
            templateLabel.Text = "Template do Histórico";
            // 
            // sampleLabel
            // 
            sampleLabel.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            sampleLabel.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            sampleLabel.LinkedTo = null;
            sampleLabel.Location = new System.Drawing.Point(9, 144);
            sampleLabel.Name = "sampleLabel";
            sampleLabel.Size = new System.Drawing.Size(109, 17);
            sampleLabel.TabIndex = 0;
            sampleLabel.Text = "Exemplo";
            // 
            // okButton
            // 
            okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            okButton.Location = new System.Drawing.Point(8, 217);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 2;
            okButton.Text = "OK";
            okButton.Click += new System.EventHandler(okButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cancelButton.Location = new System.Drawing.Point(89, 217);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 2;
            cancelButton.Text = "Cancelar";
            cancelButton.Click += new System.EventHandler(cancelButton_Click);
            // 
            // testButton
            // 
            testButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            testButton.Location = new System.Drawing.Point(507, 214);
            testButton.Name = "testButton";
            testButton.Size = new System.Drawing.Size(75, 23);
            testButton.TabIndex = 2;
            testButton.Text = "Testar";
            testButton.Click += new System.EventHandler(testButton_Click);
            // 
            // helpStatic
            // 
            helpStatic.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            helpStatic.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            helpStatic.LinkedTo = null;
            helpStatic.Location = new System.Drawing.Point(9, 7);
            helpStatic.Name = "helpStatic";
            helpStatic.Size = new System.Drawing.Size(570, 47);
            helpStatic.TabIndex = 3;
            helpStatic.Text = resources.GetString("helpStatic.Text");
            // 
            // gbParamDisp
            // 
            gbParamDisp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            gbParamDisp.Controls.Add(lbParamDisp);
            gbParamDisp.Location = new System.Drawing.Point(588, 7);
            gbParamDisp.Name = "gbParamDisp";
            gbParamDisp.Size = new System.Drawing.Size(217, 230);
            gbParamDisp.TabIndex = 15;
            gbParamDisp.TabStop = false;
            gbParamDisp.Text = "Parametros possiveis";
            // 
            // lbParamDisp
            // 
            lbParamDisp.Dock = System.Windows.Forms.DockStyle.Fill;
            lbParamDisp.FormattingEnabled = true;
            lbParamDisp.ItemHeight = 12;
            lbParamDisp.Location = new System.Drawing.Point(3, 16);
            lbParamDisp.Name = "lbParamDisp";
            lbParamDisp.Size = new System.Drawing.Size(211, 211);
            lbParamDisp.TabIndex = 0;
            // 
            // templateEdit
            // 
            templateEdit.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            templateEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            templateEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            templateEdit.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
            templateEdit.Location = new System.Drawing.Point(121, 57);
            templateEdit.Margin = new System.Windows.Forms.Padding(0);
            templateEdit.Name = "templateEdit";
            templateEdit.Size = new System.Drawing.Size(458, 83);
            templateEdit.TabIndex = 18;
            // 
            // sampleEdit
            // 
            sampleEdit.Location = new System.Drawing.Point(119, 144);
            sampleEdit.Name = "sampleEdit";
            sampleEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            sampleEdit.Properties.Appearance.Options.UseFont = true;
            sampleEdit.Properties.Appearance.Options.UseTextOptions = true;
            sampleEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            sampleEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            sampleEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            sampleEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            sampleEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            sampleEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            sampleEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            sampleEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            sampleEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            sampleEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            sampleEdit.Properties.DisplayFormat.FormatString = "f0";
            sampleEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            sampleEdit.Properties.EditFormat.FormatString = "f0";
            sampleEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            sampleEdit.Properties.ReadOnly = true;
            sampleEdit.Size = new System.Drawing.Size(545, 67);
            sampleEdit.TabIndex = 1;
            // 
            // ClassificationAccountingHistoryForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(812, 249);
            Controls.Add(templateEdit);
            Controls.Add(gbParamDisp);
            Controls.Add(helpStatic);
            Controls.Add(testButton);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Controls.Add(sampleLabel);
            Controls.Add(templateLabel);
            Controls.Add(sampleEdit);
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ClassificationAccountingHistoryForm";
            Text = "Histórico da Contabilização";
            gbParamDisp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)sampleEdit.Properties).EndInit();
            ResumeLayout(false);
        }

        private Obberel.UI.StaticText templateLabel;
        private Obberel.UI.StaticText sampleLabel;
        private Obberel.UI.Button testButton;
        private Obberel.UI.Button cancelButton;
        private Obberel.UI.Button okButton;
        private Obberel.UI.StaticText helpStatic;
        private System.Windows.Forms.GroupBox gbParamDisp;
        private System.Windows.Forms.ListBox lbParamDisp;
        private DevExpress.XtraRichEdit.RichEditControl templateEdit;
        private DevExpress.XtraEditors.MemoEdit sampleEdit;
    }
}
