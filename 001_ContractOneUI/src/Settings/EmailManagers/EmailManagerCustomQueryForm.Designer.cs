using DevExpress.Utils;
using Obberel.UI;
using System;
using System.Drawing;
using System.Windows.Forms;
using Font = System.Drawing.Font;

namespace ContractOne.UI.Settings.EmailManagers {
    partial class EmailManagerCustomQueryForm {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraRichEdit.RichEditControl richEditQuery;
        private Obberel.UI.PictureBox pictureInfo;
        private StaticText lbCaracters;
        private Obberel.UI.Button btnExecute;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private DefaultToolTipController defaultToolTipController1;

        protected override void Dispose(bool disposing) {
            if(disposing&&(components!=null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.richEditQuery = new DevExpress.XtraRichEdit.RichEditControl();
            this.pictureInfo = new Obberel.UI.PictureBox();
            this.lbCaracters = new Obberel.UI.StaticText();
            this.btnExecute = new Obberel.UI.Button();
            this.cmdCancel = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureInfo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // richEditQuery
            // 
            this.richEditQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.richEditQuery.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
            this.richEditQuery.Location = new System.Drawing.Point(8, 8);
            this.richEditQuery.Margin = new System.Windows.Forms.Padding(2);
            this.richEditQuery.Name = "richEditQuery";
            this.richEditQuery.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.richEditQuery.Size = new System.Drawing.Size(742, 310);
            this.richEditQuery.TabIndex = 0;
            this.richEditQuery.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Draft;
            // 
            // pictureInfo
            // 
            this.pictureInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureInfo.EditValue = global::ContractOne.UI.Properties.Resources.Info_24x24;
            this.pictureInfo.Location = new System.Drawing.Point(715, 338);
            this.pictureInfo.Name = "pictureInfo";
            this.pictureInfo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureInfo.Properties.Appearance.Options.UseBackColor = true;
            this.pictureInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureInfo.Size = new System.Drawing.Size(33, 30);
            this.pictureInfo.TabIndex = 4;
            this.pictureInfo.ToolTipController = this.defaultToolTipController1.DefaultController;
            // 
            // lbCaracters
            // 
            this.lbCaracters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbCaracters.Font = new System.Drawing.Font("Tahoma",7.85F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lbCaracters.LinkedTo = null;
            this.lbCaracters.Location = new System.Drawing.Point(690,322);
            this.lbCaracters.Name = "lbCaracters";
            this.lbCaracters.Size = new System.Drawing.Size(59,13);
            this.lbCaracters.TabIndex = 3;
            this.lbCaracters.Text = "0000/4000";
            this.lbCaracters.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnExecute
            // 
            this.btnExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExecute.Location = new System.Drawing.Point(611,342);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(102,23);
            this.btnExecute.TabIndex = 2;
            this.btnExecute.Text = "Testar Script";
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(89,342);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75,23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(8,342);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75,23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "Ok";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // defaultToolTipController1
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this,DevExpress.Utils.DefaultBoolean.Default);
            // 
            // EmailManagerCustomQueryForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757,376);
            this.Controls.Add(this.richEditQuery);
            this.Controls.Add(this.pictureInfo);
            this.Controls.Add(this.lbCaracters);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.IconOptions.ShowIcon = false;
            this.Name = "EmailManagerCustomQueryForm";
            this.Text = "Script Personalizado";
            ((System.ComponentModel.ISupportInitialize)(this.pictureInfo.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
