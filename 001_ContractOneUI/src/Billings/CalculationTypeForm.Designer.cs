namespace ContractOne.UI.Billings
{
    partial class CalculationTypeForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lbCaracters = new Obberel.UI.StaticText();
            this.btnTestQuery = new Obberel.UI.Button();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.txtCalcTypeDescription = new Obberel.UI.EditText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.btnCancel = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            this.richEditQuery = new DevExpress.XtraRichEdit.RichEditControl();
            this.pictureInfo = new Obberel.UI.PictureBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCalcTypeDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureInfo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lbCaracters
            // 
            this.lbCaracters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbCaracters.LinkedTo = null;
            this.lbCaracters.Location = new System.Drawing.Point(690, 319);
            this.lbCaracters.Name = "lbCaracters";
            this.lbCaracters.Size = new System.Drawing.Size(59, 13);
            this.lbCaracters.TabIndex = 16;
            this.lbCaracters.Text = "0000/4000";
            this.lbCaracters.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnTestQuery
            // 
            this.btnTestQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTestQuery.Location = new System.Drawing.Point(645, 341);
            this.btnTestQuery.Name = "btnTestQuery";
            this.btnTestQuery.Size = new System.Drawing.Size(104, 23);
            this.btnTestQuery.TabIndex = 13;
            this.btnTestQuery.Text = "Validar Consulta";
            this.btnTestQuery.Click += new System.EventHandler(this.btnTestQuery_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtCalcTypeDescription);
            this.groupBox1.Controls.Add(this.staticText2);
            this.groupBox1.Location = new System.Drawing.Point(9, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(740, 53);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // txtCalcTypeDescription
            // 
            this.txtCalcTypeDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCalcTypeDescription.DataSourceInformation = null;
            this.txtCalcTypeDescription.Location = new System.Drawing.Point(69, 21);
            this.txtCalcTypeDescription.Name = "txtCalcTypeDescription";
            this.txtCalcTypeDescription.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCalcTypeDescription.Properties.Appearance.Options.UseFont = true;
            this.txtCalcTypeDescription.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCalcTypeDescription.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCalcTypeDescription.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCalcTypeDescription.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCalcTypeDescription.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCalcTypeDescription.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCalcTypeDescription.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCalcTypeDescription.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCalcTypeDescription.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCalcTypeDescription.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCalcTypeDescription.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCalcTypeDescription.Properties.AutoHeight = false;
            this.txtCalcTypeDescription.Properties.DisplayFormat.FormatString = "f0";
            this.txtCalcTypeDescription.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCalcTypeDescription.Properties.EditFormat.FormatString = "f0";
            this.txtCalcTypeDescription.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCalcTypeDescription.Size = new System.Drawing.Size(665, 17);
            this.txtCalcTypeDescription.TabIndex = 1;
            // 
            // staticText2
            // 
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText2.LinkedTo = this.txtCalcTypeDescription;
            this.staticText2.Location = new System.Drawing.Point(7, 21);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(62, 17);
            this.staticText2.TabIndex = 8;
            this.staticText2.Text = "Nome";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(90, 341);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(9, 341);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 10;
            this.cmdOk.Text = "Ok";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // richEditQuery
            // 
            this.richEditQuery.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Draft;
            this.richEditQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.richEditQuery.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
            this.richEditQuery.Location = new System.Drawing.Point(9, 58);
            this.richEditQuery.Margin = new System.Windows.Forms.Padding(2);
            this.richEditQuery.Name = "richEditQuery";
            this.richEditQuery.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.richEditQuery.Size = new System.Drawing.Size(740, 259);
            this.richEditQuery.TabIndex = 15;
            // 
            // pictureInfo
            // 
            this.pictureInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureInfo.EditValue = global::ContractOne.UI.Properties.Resources.Info_24x24;
            this.pictureInfo.Location = new System.Drawing.Point(606, 337);
            this.pictureInfo.Name = "pictureInfo";
            this.pictureInfo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureInfo.Properties.Appearance.Options.UseBackColor = true;
            this.pictureInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureInfo.Size = new System.Drawing.Size(33, 30);
            this.pictureInfo.TabIndex = 14;
            // 
            // CalculationTypeForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 376);
            this.Controls.Add(this.lbCaracters);
            this.Controls.Add(this.richEditQuery);
            this.Controls.Add(this.pictureInfo);
            this.Controls.Add(this.btnTestQuery);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cmdOk);
            this.IconOptions.ShowIcon = false;
            this.Name = "CalculationTypeForm";
            this.Text = "Tipo de Cálculo";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCalcTypeDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureInfo.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private Obberel.UI.StaticText lbCaracters;
        private DevExpress.XtraRichEdit.RichEditControl richEditQuery;
        private Obberel.UI.PictureBox pictureInfo;
        private Obberel.UI.Button btnTestQuery;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.EditText txtCalcTypeDescription;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.Button btnCancel;
        private Obberel.UI.Button cmdOk;
    }
}
