using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Obberel.UI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Button = Obberel.UI.Button;
using ComboBox = Obberel.UI.ComboBox;

namespace ContractOne.UI.Contracts
{
    partial class ContracDiscountInstallmentsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private EditText txtQuantity;
        private StaticText lblContractNumber;
        private EditText txtDueDate;
        private StaticText staticText2;
        private EditText txtInstallmentValue;
        private StaticText staticText1;
        private Button btnOk;
        private Button btnCancel;
        private EditText txtDescription;
        private StaticText labelDescription;
        private ComboBox cboGroup;
        private StaticText staticText3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            txtQuantity = new EditText();
            lblContractNumber = new StaticText();
            txtInstallmentValue = new EditText();
            staticText1 = new StaticText();
            txtDueDate = new EditText();
            staticText2 = new StaticText();
            btnCancel = new Button();
            btnOk = new Button();
            txtDescription = new EditText();
            labelDescription = new StaticText();
            staticText3 = new StaticText();
            cboGroup = new ComboBox();
            ((ISupportInitialize)txtQuantity.Properties).BeginInit();
            ((ISupportInitialize)txtInstallmentValue.Properties).BeginInit();
            ((ISupportInitialize)txtDueDate.Properties).BeginInit();
            ((ISupportInitialize)txtDescription.Properties).BeginInit();
            ((ISupportInitialize)cboGroup.Properties).BeginInit();
            SuspendLayout();
            //
            // txtQuantity
            //
            txtQuantity.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            txtQuantity.DataType = BoDataType.dt_SHORT_NUMBER;
            txtQuantity.Enabled = false;
            txtQuantity.Location = new Point(111, 13);
            txtQuantity.Name = "txtQuantity";
            txtQuantity.Properties.Appearance.Font = new Font("Tahoma", 7.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtQuantity.Properties.Appearance.Options.UseFont = true;
            txtQuantity.Properties.Appearance.Options.UseTextOptions = true;
            txtQuantity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtQuantity.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtQuantity.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtQuantity.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtQuantity.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtQuantity.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtQuantity.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtQuantity.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtQuantity.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtQuantity.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtQuantity.Properties.AutoHeight = false;
            txtQuantity.Properties.DisplayFormat.FormatString = "f0";
            txtQuantity.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtQuantity.Properties.EditFormat.FormatString = "f0";
            txtQuantity.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtQuantity.Properties.Mask.EditMask = "f0";
            txtQuantity.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtQuantity.Size = new Size(74, 17);
            txtQuantity.TabIndex = 11;
            //
            // lblContractNumber
            //
            lblContractNumber.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            lblContractNumber.ForeColor = Color.FromArgb(40, 40, 40);
            lblContractNumber.LinkedTo = txtQuantity;
            lblContractNumber.Location = new Point(7, 13);
            lblContractNumber.Name = "lblContractNumber";
            lblContractNumber.Size = new Size(104, 17);
            lblContractNumber.TabIndex = 12;
            lblContractNumber.Text = "Número de Parcelas";
            //
            // txtInstallmentValue
            //
            txtInstallmentValue.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            txtInstallmentValue.DataType = BoDataType.dt_PRICE;
            txtInstallmentValue.Enabled = false;
            txtInstallmentValue.Location = new Point(111, 49);
            txtInstallmentValue.Name = "txtInstallmentValue";
            txtInstallmentValue.Properties.Appearance.Font = new Font("Tahoma", 7.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtInstallmentValue.Properties.Appearance.Options.UseFont = true;
            txtInstallmentValue.Properties.Appearance.Options.UseTextOptions = true;
            txtInstallmentValue.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtInstallmentValue.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtInstallmentValue.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtInstallmentValue.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtInstallmentValue.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtInstallmentValue.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtInstallmentValue.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtInstallmentValue.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtInstallmentValue.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtInstallmentValue.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtInstallmentValue.Properties.AutoHeight = false;
            txtInstallmentValue.Properties.DisplayFormat.FormatString = "n2";
            txtInstallmentValue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtInstallmentValue.Properties.EditFormat.FormatString = "n2";
            txtInstallmentValue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtInstallmentValue.Properties.Mask.EditMask = "n2";
            txtInstallmentValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtInstallmentValue.Size = new Size(74, 17);
            txtInstallmentValue.TabIndex = 14;
            //
            // staticText1
            //
            staticText1.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            staticText1.ForeColor = Color.FromArgb(40, 40, 40);
            staticText1.LinkedTo = txtInstallmentValue;
            staticText1.Location = new Point(7, 49);
            staticText1.Name = "staticText1";
            staticText1.Size = new Size(104, 17);
            staticText1.TabIndex = 14;
            staticText1.Text = "Valor das Parcelas";
            //
            // txtDueDate
            //
            txtDueDate.DataType = BoDataType.dt_LONG_DATE;
            txtDueDate.Enabled = false;
            txtDueDate.Location = new Point(309, 13);
            txtDueDate.Name = "txtDueDate";
            txtDueDate.Properties.Appearance.Font = new Font("Tahoma", 7.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtDueDate.Properties.Appearance.Options.UseFont = true;
            txtDueDate.Properties.Appearance.Options.UseTextOptions = true;
            txtDueDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtDueDate.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtDueDate.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtDueDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtDueDate.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtDueDate.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtDueDate.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtDueDate.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtDueDate.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtDueDate.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtDueDate.Properties.AutoHeight = false;
            txtDueDate.Properties.DisplayFormat.FormatString = "d";
            txtDueDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            txtDueDate.Properties.EditFormat.FormatString = "d";
            txtDueDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            txtDueDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtDueDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtDueDate.Properties.Mask.ShowPlaceHolders = false;
            txtDueDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtDueDate.Size = new Size(93, 17);
            txtDueDate.TabIndex = 12;
            //
            // staticText2
            //
            staticText2.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            staticText2.ForeColor = Color.FromArgb(40, 40, 40);
            staticText2.LinkedTo = txtDueDate;
            staticText2.Location = new Point(204, 13);
            staticText2.Name = "staticText2";
            staticText2.Size = new Size(105, 17);
            staticText2.TabIndex = 16;
            staticText2.Text = "Data de Inicio";
            //
            // btnCancel
            //
            btnCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(86, 94);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(74, 23);
            btnCancel.TabIndex = 16;
            btnCancel.Text = "Cancelar";
            btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnOk
            //
            btnOk.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            btnOk.DialogResult = DialogResult.Cancel;
            btnOk.Location = new Point(6, 94);
            btnOk.LookAndFeel.SkinName = "SAP_Classic";
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(74, 23);
            btnOk.TabIndex = 15;
            btnOk.Text = "OK";
            //
            // txtDescription
            //
            txtDescription.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            txtDescription.DataType = BoDataType.dt_LONG_TEXT;
            txtDescription.Enabled = false;
            txtDescription.Location = new Point(111, 31);
            txtDescription.Name = "txtDescription";
            txtDescription.Properties.Appearance.Font = new Font("Tahoma", 7.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtDescription.Properties.Appearance.Options.UseFont = true;
            txtDescription.Properties.Appearance.Options.UseTextOptions = true;
            txtDescription.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtDescription.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtDescription.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtDescription.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtDescription.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtDescription.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtDescription.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtDescription.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtDescription.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtDescription.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtDescription.Properties.AutoHeight = false;
            txtDescription.Properties.DisplayFormat.FormatString = "f0";
            txtDescription.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtDescription.Properties.EditFormat.FormatString = "f0";
            txtDescription.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtDescription.Size = new Size(291, 17);
            txtDescription.TabIndex = 13;
            //
            // labelDescription
            //
            labelDescription.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            labelDescription.ForeColor = Color.FromArgb(40, 40, 40);
            labelDescription.LinkedTo = txtDescription;
            labelDescription.Location = new Point(6, 31);
            labelDescription.Name = "labelDescription";
            labelDescription.Size = new Size(105, 17);
            labelDescription.TabIndex = 60;
            labelDescription.Text = "Descrição";
            //
            // staticText3
            //
            staticText3.ForeColor = Color.FromArgb(40, 40, 40);
            staticText3.LinkedTo = cboGroup;
            staticText3.Location = new Point(204, 49);
            staticText3.Name = "staticText3";
            staticText3.Size = new Size(105, 17);
            staticText3.TabIndex = 61;
            staticText3.Text = "Grupo";
            //
            // cboGroup
            //
            cboGroup.Location = new Point(309, 49);
            cboGroup.Name = "cboGroup";
            cboGroup.Properties.Appearance.Font = new Font("Tahoma", 7.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cboGroup.Properties.Appearance.Options.UseFont = true;
            cboGroup.Properties.AutoHeight = false;
            cboGroup.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cboGroup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboGroup.ShowTextCombo = eShowTextCombo.Description;
            cboGroup.Size = new Size(93, 17);
            cboGroup.TabIndex = 62;
            cboGroup.ValueAlign = eValueAlign.Left;
            //
            // ContracDiscountInstallmentsForm
            //
            Appearance.Font = new Font("Tahoma", 7.85F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(418, 129);
            Controls.Add(cboGroup);
            Controls.Add(staticText3);
            Controls.Add(txtDescription);
            Controls.Add(labelDescription);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Controls.Add(txtDueDate);
            Controls.Add(staticText2);
            Controls.Add(txtInstallmentValue);
            Controls.Add(staticText1);
            Controls.Add(txtQuantity);
            Controls.Add(lblContractNumber);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ContracDiscountInstallmentsForm";
            Text = "Parcelas";
            ((ISupportInitialize)txtQuantity.Properties).EndInit();
            ((ISupportInitialize)txtInstallmentValue.Properties).EndInit();
            ((ISupportInitialize)txtDueDate.Properties).EndInit();
            ((ISupportInitialize)txtDescription.Properties).EndInit();
            ((ISupportInitialize)cboGroup.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
