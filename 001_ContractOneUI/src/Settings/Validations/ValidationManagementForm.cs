/*
 * Designer half of the form. InitializeComponent creates and places the name field, the query
 * editor, the character counter, the info icon and the OK, Cancel and test buttons, and it wires
 * the three button clicks to handlers in the other partial file. Layout is suspended while the
 * controls are set up and resumed at the end. The components container owns the tooltip controller
 * and is disposed with the form.
 */
namespace ContractOne.UI.Settings.Validations
{
    partial class ValidationManagementForm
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
            // The container is released only on an explicit Dispose, not when called with
            // disposing false.
            if (disposing && components != null)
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
            this.components = new System.ComponentModel.Container();
            this.cmdOk = new Obberel.UI.Button();
            this.btnCancel = new Obberel.UI.Button();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.txtUserValidationName = new Obberel.UI.EditText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.btnTestQuery = new Obberel.UI.Button();
            this.pictureInfo = new Obberel.UI.PictureBox();
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.lbCaracters = new Obberel.UI.StaticText();
            this.richEditQuery = new DevExpress.XtraRichEdit.RichEditControl();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserValidationName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureInfo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdOk.Location = new System.Drawing.Point(9, 341);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 2;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnCancel.Location = new System.Drawing.Point(90, 341);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.groupBox1, DevExpress.Utils.DefaultBoolean.Default);
            this.groupBox1.Controls.Add(this.txtUserValidationName);
            this.groupBox1.Controls.Add(this.staticText2);
            this.groupBox1.Location = new System.Drawing.Point(9, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(740, 53);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // txtUserValidationName
            // 
            this.txtUserValidationName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.txtUserValidationName.DataSourceInformation = null;
            this.txtUserValidationName.Location = new System.Drawing.Point(69, 21);
            this.txtUserValidationName.Name = "txtUserValidationName";
            this.txtUserValidationName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtUserValidationName.Properties.Appearance.Options.UseFont = true;
            this.txtUserValidationName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtUserValidationName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtUserValidationName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtUserValidationName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtUserValidationName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtUserValidationName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtUserValidationName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtUserValidationName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtUserValidationName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtUserValidationName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtUserValidationName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtUserValidationName.Properties.AutoHeight = false;
            this.txtUserValidationName.Properties.DisplayFormat.FormatString = "f0";
            this.txtUserValidationName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUserValidationName.Properties.EditFormat.FormatString = "f0";
            this.txtUserValidationName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUserValidationName.Size = new System.Drawing.Size(665, 17);
            this.txtUserValidationName.TabIndex = 15;
            // 
            // staticText2
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticText2, DevExpress.Utils.DefaultBoolean.Default);
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText2.LinkedTo = this.txtUserValidationName;
            this.staticText2.Location = new System.Drawing.Point(7, 21);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(62, 17);
            this.staticText2.TabIndex = 8;
            this.staticText2.Text = "Nome";
            // 
            // btnTestQuery
            // 
            this.btnTestQuery.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnTestQuery.Location = new System.Drawing.Point(645, 341);
            this.btnTestQuery.Name = "btnTestQuery";
            this.btnTestQuery.Size = new System.Drawing.Size(104, 23);
            this.btnTestQuery.TabIndex = 5;
            this.btnTestQuery.Text = "Validar Consulta";
            this.btnTestQuery.Click += new System.EventHandler(this.btnTestQuery_Click);
            // 
            // pictureInfo
            // 
            this.pictureInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.pictureInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureInfo.EditValue = global::ContractOne.UI.Properties.Resources.Info_24x24;
            this.pictureInfo.Location = new System.Drawing.Point(606, 337);
            this.pictureInfo.Name = "pictureInfo";
            this.pictureInfo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureInfo.Properties.Appearance.Options.UseBackColor = true;
            this.pictureInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureInfo.Size = new System.Drawing.Size(33, 30);
            this.pictureInfo.TabIndex = 7;
            this.pictureInfo.ToolTipController = this.defaultToolTipController1.DefaultController;
            // 
            // lbCaracters
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lbCaracters, DevExpress.Utils.DefaultBoolean.Default);
            this.lbCaracters.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lbCaracters.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCaracters.LinkedTo = null;
            this.lbCaracters.Location = new System.Drawing.Point(690, 319);
            this.lbCaracters.Name = "lbCaracters";
            this.lbCaracters.Size = new System.Drawing.Size(59, 13);
            this.lbCaracters.TabIndex = 9;
            this.lbCaracters.Text = "0000/4000";
            this.lbCaracters.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // richEditQuery
            // 
            this.richEditQuery.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Draft;
            this.richEditQuery.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.richEditQuery.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
            this.richEditQuery.Location = new System.Drawing.Point(9, 58);
            this.richEditQuery.Margin = new System.Windows.Forms.Padding(2);
            this.richEditQuery.Name = "richEditQuery";
            this.richEditQuery.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.richEditQuery.Size = new System.Drawing.Size(740, 259);
            this.richEditQuery.TabIndex = 8;
            // 
            // ValidationManagementForm
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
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
            this.Name = "ValidationManagementForm";
            this.Text = "Administração de validação";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtUserValidationName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureInfo.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button btnCancel;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.EditText txtUserValidationName;
        private Obberel.UI.Button btnTestQuery;
        private Obberel.UI.PictureBox pictureInfo;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
        private DevExpress.XtraRichEdit.RichEditControl richEditQuery;
        private Obberel.UI.StaticText lbCaracters;
    }
}
