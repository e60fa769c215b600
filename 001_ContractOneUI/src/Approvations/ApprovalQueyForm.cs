/*
 * Edits the query text of an ApprovalPatternRange in a syntax-highlighted rich-edit box and checks
 * it through the resolved IApprovalPatternRangeService. The constructor hooks up the editor and
 * its TextChanged handler before FillControls loads the query, so the character counter handler is
 * in place for the loaded text. In add or update mode, OK writes the text into the range, marks it
 * as query-based and modified, validates it and returns OK; if validation throws, the error is
 * shown and the form stays open. The info icon opens a window with information chosen by the
 * approval place.
 */
using ContractOne.UI.ExtentionsUI;
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.DI.Approvals;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.FormHelpers.SyntaxHighlight;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Services;
using Obberel.UI;
using System.Drawing;
using System.Windows.Forms;

namespace ContractOne.UI.Approvations
{
    public partial class ApprovalQueyForm : Obberel.UI.Form
    {
        /// <summary>
        /// Resolved from the kernel with this form as the argument.
        /// </summary>
        private readonly IApprovalPatternRangeService _approvalPatternRangeService;
        /// <summary>
        /// Only picks the information text shown by the info icon.
        /// </summary>
        private ApprovalPlaceEnum _place;
        /// <summary>
        /// The caller's own object; FillClass writes into this same instance, so the caller sees
        /// the edits.
        /// </summary>
        private ApprovalPatternRange _approvalRange;

        public ApprovalQueyForm(BoFormMode formMode, ApprovalPatternRange approvalRange, ApprovalPlaceEnum place)
        {
            InitializeComponent();
            _approvalPatternRangeService = AppContractOneKernel.Resolve<IApprovalPatternRangeService>(this);
            _approvalRange = approvalRange;
            _place = place;
            SetFormMode(formMode);
            FormatRicheEdit();
            FillControls();
            SetReadOnly();
            SetEvents();
            SetAllText();
        }

        private void SetEvents()
        {
            pictureInfo.MouseEnter += PictureInfo_MouseEnter;
            pictureInfo.MouseLeave += PictureInfo_MouseLeave;
            pictureInfo.Click += PictureInfo_Click;
        }

        private void PictureInfo_MouseEnter(object sender, System.EventArgs e)
        {
            try
            {
                // Stretches the icon while the mouse is over it; MouseLeave sets it back to Clip.
                pictureInfo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            }
            catch (System.Exception oEx)
            {
                ShowMessageError(oEx);
            }
        }

        private void PictureInfo_MouseLeave(object sender, System.EventArgs e)
        {
            try
            {
                pictureInfo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip;
            }
            catch (System.Exception oEx)
            {
                ShowMessageError(oEx);
            }
        }

        private void PictureInfo_Click(object sender, System.EventArgs e)
        {
            try
            {
                string str = ApprovalPatternRangeQueryColumn.GetInformation(_place);

                InformationForm information = new InformationForm(str);
                // Shown with Show, not modally, so the query can still be edited while it is open.
                information.Show();
            }
            catch (System.Exception oEx)
            {
                ShowMessageError(oEx);
            }
        }

        private void RichEditQuery_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                FormatLabelCaracters();
            }
            catch (System.Exception oEx)
            {
                ShowMessageError(oEx);
            }
        }

        private void SetReadOnly()
        {
            // Read-only only stops editing; OK then just closes, since IsFormAddOrUpdate is false.
            if (!FormHelper.IsFormReadOnly(this))
                return;

            richEditQuery.ReadOnly = true;
        }

        private void FormatRicheEdit()
        {
            richEditQuery.ActiveViewType = RichEditViewType.Draft;
            // The editor's highlighting is done by SyntaxHighlightService working on this
            // document.
            richEditQuery.ReplaceService<ISyntaxHighlightService>(new SyntaxHighlightService(richEditQuery.Document));
            richEditQuery.TextChanged += RichEditQuery_TextChanged;
        }

        private void FormatLabelCaracters()
        {
            // e.g. 4001 characters show "4001/4000" in red, while exactly 4000 stays black.
            var textLenght = richEditQuery.Text.Length;
            lbCaracters.Text = LanguageExtension.i18n("{0}/4000", textLenght);
            lbCaracters.ForeColor = textLenght > 4000 ? Color.Red : Color.Black;
        }

        private void SetFormMode(BoFormMode formMode)
        {
            // UpdateFormMode runs only when the requested mode differs from the current FormMode.
            if (!FormMode.Equals(formMode)) UpdateFormMode(cmdOk, formMode);
        }

        private void FillClass()
        {
            _approvalRange.Query = richEditQuery.Text;
            _approvalRange.AnyValue = false;
            // Saving always switches the range to query-based approval with AnyValue off;
            // SetModifyState then marks it changed.
            _approvalRange.ApprovalByQuery = true;
            _approvalRange.SetModifyState();
        }

        private void FillControls()
        {
            richEditQuery.Text = _approvalRange.Query;
        }

        private void Save()
        {
            // FillClass comes first so ValidateQuery sees the edited text; DialogResult becomes OK
            // only if validation does not throw, and cmdOk_Click's catch then skips Close.
            FillClass();
            _approvalPatternRangeService.ValidateQuery(_approvalRange);
            DialogResult = DialogResult.OK;
        }

        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // In other modes OK only closes, leaving DialogResult unchanged.
                if (FormHelper.IsFormAddOrUpdate(this)) Save();

                Close();
            }
            catch (System.Exception oEx)
            {
                ShowMessageError(oEx);
            }
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (System.Exception oEx)
            {
                ShowMessageError(oEx);
            }
        }

        private void btnExecute_Click(object sender, System.EventArgs e)
        {
            try
            {

                // In add or update mode, validating also writes the edited query into _approvalRange,
                // and it stays there even if the dialog is then cancelled.
                if (FormHelper.IsFormAddOrUpdate(this)) FillClass();
                // Outside add or update mode, the query already stored in the range is validated
                // as it is.
                _approvalPatternRangeService.ValidateQuery(_approvalRange);
                // Success goes to the status bar, not a message box, and the form stays open.
                SetTextOnStatusBar(LanguageExtension.i18n("Operação realizada com sucesso!"), Obberel.UI.BoMessageTime.Slow, Obberel.UI.BoStatusBarMessageType.Default);
            }
            catch (System.Exception oEx)
            {
                ShowMessageError(oEx);
            }
        }

        public void SetAllText()
        {
            cmdOk.SetText();
            cmdCancel.SetText();
            btnExecute.SetText();
            this.SetText();
        }
    }
}
