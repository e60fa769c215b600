namespace ContractOne.UI.Approvations
{
    partial class ApprovalQueyForm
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdCancel = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            this.btnExecute = new Obberel.UI.Button();
            this.lbCaracters = new Obberel.UI.StaticText();
            this.pictureInfo = new Obberel.UI.PictureBox();
            this.richEditQuery = new DevExpress.XtraRichEdit.RichEditControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureInfo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(89, 346);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 7;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(8, 346);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 6;
            this.cmdOk.Text = "Ok";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // btnExecute
            // 
            this.btnExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExecute.Location = new System.Drawing.Point(646, 346);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(102, 23);
            this.btnExecute.TabIndex = 8;
            this.btnExecute.Text = "Validar Consulta";
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // lbCaracters
            // 
            this.lbCaracters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbCaracters.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCaracters.LinkedTo = null;
            this.lbCaracters.Location = new System.Drawing.Point(689, 327);
            this.lbCaracters.Name = "lbCaracters";
            this.lbCaracters.Size = new System.Drawing.Size(59, 13);
            this.lbCaracters.TabIndex = 17;
            this.lbCaracters.Text = "0000/4000";
            this.lbCaracters.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureInfo
            // 
            this.pictureInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureInfo.EditValue = global::ContractOne.UI.Properties.Resources.Info_24x24;
            this.pictureInfo.Location = new System.Drawing.Point(611, 342);
            this.pictureInfo.Name = "pictureInfo";
            this.pictureInfo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureInfo.Properties.Appearance.Options.UseBackColor = true;
            this.pictureInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureInfo.Size = new System.Drawing.Size(33, 30);
            this.pictureInfo.TabIndex = 18;
            // 
            // richEditQuery
            // 
            this.richEditQuery.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Draft;
            this.richEditQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richEditQuery.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
            this.richEditQuery.Location = new System.Drawing.Point(8, 3);
            this.richEditQuery.Margin = new System.Windows.Forms.Padding(2);
            this.richEditQuery.Name = "richEditQuery";
            this.richEditQuery.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.richEditQuery.Size = new System.Drawing.Size(742, 319);
            this.richEditQuery.TabIndex = 19;
            // 
            // ApprovalQueyForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 375);
            this.Controls.Add(this.richEditQuery);
            this.Controls.Add(this.pictureInfo);
            this.Controls.Add(this.lbCaracters);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.IconOptions.ShowIcon = false;
            this.Name = "ApprovalQueyForm";
            this.Text = "Administração de Consulta de Aprovação";
            ((System.ComponentModel.ISupportInitialize)(this.pictureInfo.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button btnExecute;
        private Obberel.UI.StaticText lbCaracters;
        private Obberel.UI.PictureBox pictureInfo;
        private DevExpress.XtraRichEdit.RichEditControl richEditQuery;
    }
}
