/*
 * Small dialog that asks for a whole number under a caller-supplied title and label, and exposes
 * it through QuotationNumber once the user presses OK. InitializeComponent sets a numeric n0 mask,
 * and the constructor then replaces it with a digits-only regular expression, so the final mask
 * accepts only runs of digits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Obberel.UI;
using Obberel.UI.Controls;
using System.Drawing;
using Obberel.Framework;
using ContractOne.Domain;
using Obberel.UI.FormBuilder.FormControl;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraEditors.Mask;

namespace ContractOne.UI.FormHelpers
{
    /// <summary>
    /// Form onde será inserido a quantidade
    /// </summary>
    public class InsertQuantityForm : Obberel.UI.Form
    {
        private Obberel.UI.Button btnOk;
        private Obberel.UI.GroupBox groupBox1;
        private EditText txtQuantity;
        private StaticText lbDescription;

        public int QuotationNumber { get; set; }

        private IContainer components = null;

        public InsertQuantityForm(string formTitle, string labelText)
        {
            InitializeComponent();

            Text = formTitle;
            lbDescription.Text = labelText;

            // Runs after InitializeComponent, so this regex mask replaces the designer's numeric
            // mask; for example "120" can be typed but "12a" cannot.
            txtQuantity.Properties.Mask.EditMask = @"\d+";
            txtQuantity.Properties.Mask.MaskType = MaskType.RegEx;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads Text rather than EditValue; if To<int>() throws, the error is shown and
                // the form stays open with QuotationNumber unchanged.
                QuotationNumber = txtQuantity.Text.To<int>();

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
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
            this.btnOk = new Obberel.UI.Button();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.txtQuantity = new EditText();
            this.lbDescription = new StaticText();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.txtQuantity.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnOk.Location = new Point(5, 84);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.txtQuantity);
            this.groupBox1.Controls.Add(this.lbDescription);
            this.groupBox1.Location = new Point(5, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(246, 76);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // txtQuantity
            // 
            this.txtQuantity.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtQuantity.DataSourceInformation = null;
            this.txtQuantity.DataType = BoDataType.dt_LONG_NUMBER;
            this.txtQuantity.DecimalPlaces = 0;
            this.txtQuantity.Location = new Point(6, 38);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Properties.AllowMouseWheel = false;
            this.txtQuantity.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            this.txtQuantity.Properties.Appearance.Options.UseFont = true;
            this.txtQuantity.Properties.Appearance.Options.UseTextOptions = true;
            this.txtQuantity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtQuantity.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.txtQuantity.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtQuantity.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtQuantity.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.txtQuantity.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtQuantity.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtQuantity.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.txtQuantity.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtQuantity.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtQuantity.Properties.AutoHeight = false;
            this.txtQuantity.Properties.DisplayFormat.FormatString = "n0";
            this.txtQuantity.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtQuantity.Properties.EditFormat.FormatString = "n0";
            this.txtQuantity.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtQuantity.Properties.Mask.EditMask = "n0";
            this.txtQuantity.Properties.Mask.MaskType = MaskType.Numeric;
            this.txtQuantity.Size = new Size(234, 17);
            this.txtQuantity.TabIndex = 1;
            // 
            // lbDescription
            // 
            this.lbDescription.Font = new Font("Tahoma", 7.85F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbDescription.LinkedTo = null;
            this.lbDescription.Location = new Point(5, 18);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new Size(132, 17);
            this.lbDescription.TabIndex = 0;
            this.lbDescription.Text = "Informe a quantidade";
            // 
            // InsertQuantityForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(255, 113);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox1);
            this.IconOptions.ShowIcon = false;
            this.Name = "InsertQuantityForm";
            this.Text = "Quantidade";
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.txtQuantity.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
