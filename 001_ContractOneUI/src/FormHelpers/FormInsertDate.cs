/*
 * Dialog that asks the user for one date. The constructor builds the controls, localizes the texts
 * and the date mask for the current culture, and can replace the group caption. It then puts
 * DateTime.MinValue into the editor to mean "not filled". OK checks the input, stores it in
 * newDate and closes with DialogResult.OK. Cancel closes with DialogResult.Cancel, and newDate
 * keeps its default value. Callers should read newDate only after an OK result.
 */
using ContractOne.Common.Localizations;
using ContractOne.UI.ExtentionsUI;
using Obberel.Framework;
using Obberel.UI;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace ContractOne.UI.FormHelpers
{
    public class FormInsertDate : Obberel.UI.Form, IFormLanguage
    {
        private Obberel.UI.EditDateTime editDateTimeNewDate;
        private Obberel.UI.Button buttonOK;
        private Obberel.UI.Button buttonCancel;
        private Obberel.UI.GroupBox groupBoxMain;

        public FormInsertDate(string MainLabel = "")
        {
            InitializeComponent();
            SetAllText();

            // This runs after SetAllText, so the caption given by the caller is not overwritten by
            // the localized text.
            if (!string.IsNullOrEmpty(MainLabel))
                this.groupBoxMain.Text = MainLabel;
            // MinValue is the "empty" marker that buttonOK_Click rejects.
            this.editDateTimeNewDate.EditValue = DateTime.MinValue;
        }
        /// <summary>
        /// Holds default(DateTime) unless OK passed validation.
        /// </summary>
        public DateTime newDate { get; private set; }
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Two checks reject missing input: blank text, and a value still equal to the
                // MinValue seeded by the constructor. Both raise the same localized message, which
                // the catch then shows.
                if (string.IsNullOrEmpty(editDateTimeNewDate.Text))
                    throw new Exception("O preenchimento da nova data é obrigatório".i18n());
                if (DateTime.MinValue == editDateTimeNewDate.EditValue.To<DateTime>())
                    throw new Exception("O preenchimento da nova data é obrigatório".i18n());

                this.newDate = editDateTimeNewDate.EditValue.To<DateTime>();
                // DialogResult is set before Close so that the code that opened the dialog
                // receives OK.
                DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        public void SetAllText()
        {
            this.SetText();
            groupBoxMain.SetText();
            buttonCancel.SetText();
            buttonOK.SetText();

            // Replaces the designer's edit mask with a date format looked up by the current
            // culture's name.
            var name = CultureInfo.CurrentCulture.Name;
            editDateTimeNewDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(name);
        }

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
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.editDateTimeNewDate = new Obberel.UI.EditDateTime();
            this.buttonOK = new Obberel.UI.Button();
            this.buttonCancel = new Obberel.UI.Button();
            this.groupBoxMain = new Obberel.UI.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeNewDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeNewDate.Properties)).BeginInit();
            this.groupBoxMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // editDateTimeNewDate
            // 
            this.editDateTimeNewDate.DataSourceInformation = null;
            this.editDateTimeNewDate.EditValue = null;
            this.editDateTimeNewDate.Location = new System.Drawing.Point(6, 26);
            this.editDateTimeNewDate.Name = "editDateTimeNewDate";
            this.editDateTimeNewDate.Properties.Appearance.Options.UseTextOptions = true;
            this.editDateTimeNewDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeNewDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editDateTimeNewDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeNewDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editDateTimeNewDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeNewDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editDateTimeNewDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeNewDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editDateTimeNewDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editDateTimeNewDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.editDateTimeNewDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.editDateTimeNewDate.Properties.MaskSettings.Set("allowBlankInput", true);
            this.editDateTimeNewDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.editDateTimeNewDate.Properties.MaskSettings.Set("showPlaceholders", false);
            this.editDateTimeNewDate.Size = new System.Drawing.Size(226, 20);
            this.editDateTimeNewDate.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(4, 85);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(85, 85);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancelar";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupBoxMain
            // 
            this.groupBoxMain.Controls.Add(this.editDateTimeNewDate);
            this.groupBoxMain.Location = new System.Drawing.Point(4, 2);
            this.groupBoxMain.Name = "groupBoxMain";
            this.groupBoxMain.Size = new System.Drawing.Size(238, 62);
            this.groupBoxMain.TabIndex = 3;
            this.groupBoxMain.TabStop = false;
            this.groupBoxMain.Text = "Informe a nova data";
            // 
            // FormInsertDate
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(248, 112);
            this.Controls.Add(this.groupBoxMain);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(250, 145);
            this.MinimumSize = new System.Drawing.Size(209, 139);
            this.Name = "FormInsertDate";
            this.Text = "Data";
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeNewDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeNewDate.Properties)).EndInit();
            this.groupBoxMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
