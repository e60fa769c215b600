/*
 * Edits a custom email-manager query in a syntax-highlighted rich editor and accepts it only once
 * the exact current text has passed the service's validation. The constructor sets up highlighting
 * and the length counter before loading the text, then disables editing when the form is
 * read-only. The test button records the text that passed in _customQueryTested. Ok calls Save,
 * which compares that record with the editor text and publishes it through CustomQuery for the
 * caller to read after an OK result.
 */
using ContractOne.DI.Settings.EmailManagers;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Services;
using Obberel.UI;
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.API.Native;
using Font = System.Drawing.Font;
using ContractOne.UI.Properties;
using static ContractOne.Common.Localizations.LanguageExtension;
using DevExpress.Utils;

namespace ContractOne.UI.Settings.EmailManagers {
    public partial class EmailManagerCustomQueryForm : Obberel.UI.Form, IFormLanguage {
        /// <summary>
        /// In this class the limit only colours the counter red; nothing here cuts the text short.
        /// </summary>
        private const int MAX_CARACTERS = 4000;
        /// <summary>
        /// Starts as the constructor's value and is replaced only by a successful Save, so after
        /// Cancel or in read-only mode it still holds the original query.
        /// </summary>
        public string CustomQuery { get; private set; }
        private readonly IEmailManagerService _emailManagerService;
        /// <summary>
        /// Holds the text that last passed ValidateCustomQuery. Loading the form or failing a test
        /// resets it to empty, so editing after a successful test makes Save refuse until the test
        /// runs again.
        /// </summary>
        private string _customQueryTested;

        public EmailManagerCustomQueryForm(BoFormMode formMode, string customQuery, IEmailManagerService emailManagerService) {
            InitializeComponent();
            _emailManagerService = emailManagerService;
            _customQueryTested = string.Empty;
            CustomQuery = customQuery;
            UpdateFormMode(cmdOk, formMode);
            // The TextChanged handler is attached before FillControls assigns the text, so the
            // counter reflects the loaded query.
            FormatRicheEdit();
            FillControls(customQuery);
            SetReadOnly();
            SetEvents();
            SetAllText();
        }

        private void SetEvents() {
            pictureInfo.MouseEnter += PictureInfo_MouseEnter;
            pictureInfo.MouseLeave += PictureInfo_MouseLeave;
            pictureInfo.Click += PictureInfo_Click;
        }

        private void PictureInfo_MouseEnter(object sender,EventArgs e) {
            try {
                pictureInfo.Properties.SizeMode = PictureSizeMode.Stretch;
                pictureInfo.ToolTip = GetInformation();
            } catch(Exception ex) {
                ShowMessageError(ex, false);
            }
        }

        private void PictureInfo_MouseLeave(object sender,EventArgs e) {
            try {
                pictureInfo.Properties.SizeMode = PictureSizeMode.Clip;
            } catch(Exception ex) {
                ShowMessageError(ex, false);
            }
        }

        private void PictureInfo_Click(object sender,EventArgs e) {
            try {
                InformationForm form = new InformationForm(GetInformation());
                form.Show();
            } catch(Exception ex) {
                ShowMessageError(ex, false);
            }
        }

        private void RichEditQuery_TextChanged(object sender,EventArgs e) {
            try {
                FormatLabelCaracters();
            } catch(Exception ex) {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// A failed test clears the recorded text, so a query tested earlier no longer counts as
        /// tested. The outer finally restores the cursor whichever branch ran.
        /// </summary>
        private void btnExecute_Click(object sender,EventArgs e) {
            try {
                try {
                    Cursor = Cursors.WaitCursor;
                    _emailManagerService.ValidateCustomQuery(richEditQuery.Text);
                    _customQueryTested = richEditQuery.Text;
                    ShowSucessfullMessage(i18n("Script executado com sucesso."));
                } catch(Exception ex) {
                    _customQueryTested = string.Empty;
                    ShowMessageError(ex, false);
                }
            } finally {
                Cursor = Cursors.Default;
            }
        }

        private void cmdOk_Click(object sender,EventArgs e) {
            try {
                // Save throws for invalid or untested text; the catch then shows the error, and
                // the form stays open with no DialogResult set.
                Save();
                DialogResult = DialogResult.OK;
                Close();
            } catch(Exception ex) {
                ShowMessageError(ex, false);
            }
        }

        private void cmdCancel_Click(object sender,EventArgs e) {
            try {
                DialogResult = DialogResult.Cancel;
                Close();
            } catch(Exception ex) {
                ShowMessageError(ex, false);
            }
        }

        private void Save() {
            // A read-only form returns without validating, so CustomQuery keeps its original
            // value.
            if(FormHelper.IsFormReadOnly(this))
                return;
            CustomQueryValidator.Validate(richEditQuery.Text);
            if(!IsCustomQueryTested())
                throw new Exception(i18n("Necessário testar o script personalizado antes de salvar."));
            CustomQuery = richEditQuery.Text;
        }

        private bool IsCustomQueryTested() {
            // Whitespace-only text never counts as tested, and the comparison is exact and
            // case-sensitive. For example, after testing "SELECT 1", the editor text "SELECT 1 "
            // gives false.
            return !string.IsNullOrWhiteSpace(_customQueryTested)
                && _customQueryTested.Equals(richEditQuery.Text);
        }

        private void FormatRicheEdit() {
            richEditQuery.ActiveViewType = RichEditViewType.Draft;
            richEditQuery.ReplaceService<ISyntaxHighlightService>(new FormHelpers.SyntaxHighlight.SyntaxHighlightService(richEditQuery.Document));
            richEditQuery.TextChanged += RichEditQuery_TextChanged;
        }

        private void FormatLabelCaracters() {
            int length = richEditQuery.Text.Length;
            // For example, 4123 characters show "4123/4000" in red, while exactly 4000 stays black
            // because the check is strictly greater.
            lbCaracters.Text = i18n("{0}/4000",length);
            lbCaracters.ForeColor = length>MAX_CARACTERS ? Color.Red : Color.Black;
        }

        private void FillControls(string customQuery) {
            richEditQuery.Text = customQuery;
            _customQueryTested = string.Empty;
            FormatLabelCaracters();
        }

        private void SetReadOnly() {
            if(!FormHelper.IsFormReadOnly(this))
                return;
            richEditQuery.Enabled = false;
            btnExecute.Enabled = false;
        }

        private string GetInformation() {
            return ContractOne.DI.Settings.EmailManagers.EmailManagerQueryForm.GetInformation();
        }

        public void SetAllText() {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(btnExecute);
            LanguageExtensionUI.SetText(cmdOk);
            LanguageExtensionUI.SetText(cmdCancel);
        }
    }
}
