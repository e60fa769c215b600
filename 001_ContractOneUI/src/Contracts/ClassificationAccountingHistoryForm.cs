/*
 * A dialog for editing a template string. Its parameter list is filled from a field-description
 * dictionary, and double-clicking an entry inserts that entry's key, wrapped in braces, at the
 * caret of the rich-text editor. Test copies the editor text into Template and renders a sample
 * using example values. OK captures the editor text and then closes with DialogResult.OK, while
 * Cancel closes without reading the editor.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Obberel.UI;
using ContractOne.DI.Templates;
using DevExpress.XtraEditors;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.DI.Contracts;
using ContractOne.Common.Localizations;
using DevExpress.XtraRichEdit.API.Native;

namespace ContractOne.UI.Contracts
{
    public partial class ClassificationAccountingHistoryForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Starts as the constructor argument and is overwritten with the editor text by FillClass;
        /// callers read it after the dialog returns OK.
        /// </summary>
        public string Template { get; private set; }

        /// <summary>
        /// Only localizes the texts: the double-click handler is not attached and the parameter
        /// list stays empty.
        /// </summary>
        public ClassificationAccountingHistoryForm()
        {
            InitializeComponent();
            SetAllText();
        }

        public ClassificationAccountingHistoryForm(string campoTemplate)
        {
            InitializeComponent();
            Template = campoTemplate;
            // Must run once per form, since each call attaches another handler and a double-click
            // would then insert the field that many times.
            FormatControls();
            FillControls();
            SetAllText();
        }

        private void FormatControls()
        {
            lbParamDisp.DoubleClick += new EventHandler(LbParamDisp_DoubleClick);
        }

        private void LbParamDisp_DoubleClick(object sender, EventArgs e)
        {
            ListBox listaParams = (ListBox)sender;
            if (listaParams == null) return;
            if (listaParams.SelectedIndex < 0) return;
            Object obj = listaParams.Items[listaParams.SelectedIndex];
            // The list shows the description, but the key attached in SetLbParamDisp is what gets
            // inserted, so key K becomes "{K}"; an item without a key inserts "{}".
            string novoCampo = "{" + obj.GetAttachedProperty("Key")?.ToString() + "}";

            templateEdit.Document.InsertText(templateEdit.Document.CaretPosition, novoCampo);
        }

        private void FillControls()
        {
            SetLbParamDisp();
            // FillClass then reads the editor back, so Template holds exactly what the editor
            // shows before the sample is rendered.
            templateEdit.Text = Template;
            FillClass();
            FillSamples();
        }

        private void SetLbParamDisp()
        {
            Dictionary<string, object> todosParamDisp = ClassificationAccountTemplateFields.FieldsAndDescriptionTemplate;
            lbParamDisp.Items.Clear();
            foreach (KeyValuePair<string, object> param in todosParamDisp)
            {
                // Add returns the new item's index, which is used to attach the dictionary key to
                // that same item.
                int idx = lbParamDisp.Items.Add(param.Value);
                lbParamDisp.Items[idx].SetAttachedProperty("Key", param.Key);
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void testButton_Click(object sender, EventArgs e)
        {
            try
            {
                FillClass();
                FillSamples();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void FillSamples()
        {
            // With no template, the previous sample text is left as it is.
            if (String.IsNullOrEmpty(Template)) return;
            // Samples use the example values, not the descriptions shown in the list.
            Dictionary<string, object> todosParams = ClassificationAccountTemplateFields.FieldsAndValuesTemplate;
            AllTemplateDeString templ = new AllTemplateDeString();
            sampleEdit.Text = templ.GetTemplateOfString(todosParams, Template);
        }

        private void FillClass()
        {
            Template = templateEdit.Text;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                FillClass();
                // If rendering throws here, the catch shows the error before DialogResult is set,
                // so the dialog stays open.
                if (!String.IsNullOrEmpty(Template))
                {
                    Dictionary<string, object> todosParams = ClassificationAccountTemplateFields.FieldsAndValuesTemplate;
                    AllTemplateDeString templ = new AllTemplateDeString();
                    sampleEdit.Text = templ.GetTemplateOfString(todosParams, Template);
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        public void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(gbParamDisp);
            LanguageExtensionUI.SetText(testButton);
            LanguageExtensionUI.SetText(cancelButton);
            LanguageExtensionUI.SetText(okButton);
            LanguageExtensionUI.SetText(sampleLabel);
            LanguageExtensionUI.SetText(templateLabel);
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassificationAccountingHistoryForm));
            // The help text comes from the form's resources and is translated here rather than
            // through SetText.
            helpStatic.Text = LanguageExtension.i18n(resources.GetString("helpStatic.Text"));
        }
    }
}
