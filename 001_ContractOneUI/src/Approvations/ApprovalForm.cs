/*
 * Hosts the purchase approval screen: its designer controls are declared here, while request and
 * quotation behaviour lives in two page objects that each receive this form. The constructor fixes
 * the order: controls are built first, then both pages are created, then each page initializes
 * itself, and finally the texts are translated. The form keeps only shared duties: success
 * messages on the status bar, sizing the navigation panel, opening the options menu and closing
 * with OK.
 */
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ContractOne.UI.Approvations
{
    /// <summary>
    /// Purchase approvals: the requests and the quotations waiting for the user's approval, each on
    /// its own page (RequestApprovalPage, QuotationApprovalPage), chosen in the navigation bar.
    /// </summary>
    public partial class ApprovalForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        /// <summary>
        /// Disposed together with the form in Dispose, but only when it is not null.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// The controls are internal rather than private, so other types in this assembly can reach
        /// them, including the page objects that are handed this form.
        /// </summary>
        internal Obberel.UI.SpliContainer contractSplitContainer;
        internal DevExpress.XtraNavBar.NavBarControl approvalNaBar;
        internal Obberel.UI.TabControl tblContract;
        internal DevExpress.XtraTab.XtraTabPage requestPage;
        internal Obberel.UI.SpliContainer spliContainerRequest;
        internal Obberel.UI.LinkedButton linkedButton2;
        internal Obberel.UI.EditDateTime editDateTimeEndDateReq;
        internal Obberel.UI.StaticText staticText3;
        internal Obberel.UI.StaticText staticText9;
        internal Obberel.UI.EditDateTime editDateTimeStarDateReq;
        internal DevExpress.XtraBars.BarManager barManager1;
        internal DevExpress.XtraBars.BarDockControl barDockControlTop;
        internal DevExpress.XtraBars.BarDockControl barDockControlBottom;
        internal DevExpress.XtraBars.BarDockControl barDockControlLeft;
        internal DevExpress.XtraBars.BarDockControl barDockControlRight;
        internal DevExpress.XtraBars.BarButtonItem barButtonItemApprovalSelected;
        internal DevExpress.XtraBars.BarButtonItem barButtonItemReprovalSelected;
        internal Obberel.UI.StaticText companyStatic;
        internal Obberel.UI.EditText companyIdEdit;
        internal Obberel.UI.EditTextButton requesterNameEdit;
        internal Obberel.UI.StaticText staticTextActiveFilter;
        internal Obberel.UI.CheckBox urgentCheckBox;
        internal Obberel.UI.Button button1;
        internal Obberel.UI.Button cmdList;
        internal Obberel.UI.LinkedButton contractLinkedButton;
        internal Obberel.UI.EditTextButton companyNameEdit;
        internal Obberel.UI.EditTextButton contractCardNameEdit;
        internal Obberel.UI.StaticText prjStatic;
        internal Obberel.UI.EditText prjCodeEdit;
        internal Obberel.UI.EditText contractIdEdit;
        internal Obberel.UI.StaticText contractStatic;
        internal Obberel.UI.LinkedButton requestLinked;
        internal Obberel.UI.EditTextButton prjNameEdit;
        internal Obberel.UI.EditText requesterIdEdit;
        internal Obberel.UI.LinkedButton undertakingLinked;
        internal Obberel.UI.StaticText requesterStatic;
        internal Obberel.UI.SpliContainer spliContainerRequestLines;
        internal Obberel.UI.DataGrid requestGrid;
        internal DevExpress.XtraGrid.Views.Grid.GridView requestView;
        internal System.Windows.Forms.Panel panel1;
        internal Obberel.UI.Button correctionRequestButton;
        internal Obberel.UI.Button disapproveRequestButton;
        internal Obberel.UI.Button approveRequestButton;
        internal Obberel.UI.DataGrid dataGridReqFlowStatus;
        internal DevExpress.XtraGrid.Views.Grid.GridView gridViewReqFlowStatus;
        internal Obberel.UI.CheckBox selAllChecked;
        internal DevExpress.XtraTab.XtraTabPage quotationPage;
        internal Obberel.UI.SpliContainer spliContainerQuotation;
        internal Obberel.UI.LinkedButton linkedButton1;
        internal Obberel.UI.EditDateTime txtEndDate;
        internal Obberel.UI.StaticText lblEndDate;
        internal Obberel.UI.StaticText staticTextProcessDate;
        internal Obberel.UI.EditDateTime txtStartDate;
        internal Obberel.UI.EditText companyIdQuotEdit;
        internal Obberel.UI.StaticText quotationActiveStatus;
        internal Obberel.UI.EditTextButton requesterNameQuotEdit;
        internal Obberel.UI.Button clearQuotButton;
        internal Obberel.UI.StaticText staticText6;
        internal Obberel.UI.Button listQuotButton;
        internal Obberel.UI.LinkedButton contractQuotLinkedButton;
        internal Obberel.UI.EditTextButton companyNameQuotEdit;
        internal Obberel.UI.EditTextButton contractNameQuotEdit;
        internal Obberel.UI.StaticText prjStaticQuot;
        internal Obberel.UI.EditText prjCodeQuotEdit;
        internal Obberel.UI.EditText contractIdQuotEdit;
        internal Obberel.UI.StaticText contractQuotStatic;
        internal Obberel.UI.LinkedButton requesterQuotLinkedButton;
        internal Obberel.UI.EditTextButton prjNameQuotEdit;
        internal Obberel.UI.LinkedButton undertakingQuotLinkedButton;
        internal Obberel.UI.CheckBox urgentQuotEdit;
        internal Obberel.UI.StaticText requestetQuotStatic;
        internal Obberel.UI.EditText requesterIdQuotEdit;
        internal Obberel.UI.SpliContainer spliContainerQuotationLine;
        internal Obberel.UI.DataGrid quotGrid;
        internal DevExpress.XtraGrid.Views.Grid.GridView quotView;
        internal System.Windows.Forms.Panel panel2;
        internal DevExpress.XtraEditors.DropDownButton dropDownButton1;
        internal DevExpress.XtraBars.PopupMenu popupMenu1;
        internal Obberel.UI.StaticText lblTotal;
        internal Obberel.UI.EditText txtTotalApp;
        internal Obberel.UI.Button corrationRequestQuotButton;
        internal Obberel.UI.Button updateQuotButton;
        internal Obberel.UI.DataGrid dataGridQuotaFlowStatus;
        internal DevExpress.XtraGrid.Views.Grid.GridView gridViewQuotaFlowStatus;
        internal DevExpress.XtraTab.XtraTabPage contractPage;
        internal Obberel.UI.SpliContainer spliContainer5;
        internal Obberel.UI.EditText editTextContractSerchValue;
        internal Obberel.UI.StaticText staticText8;
        internal Obberel.UI.StaticText staticText7;
        internal Obberel.UI.EditText editTextCompanyIdContract;
        internal Obberel.UI.Button buttonClearContractFilters;
        internal Obberel.UI.StaticText staticText2;
        internal Obberel.UI.Button buttonListContracts;
        internal Obberel.UI.EditTextButton editTextButtonCompanyContract;
        internal Obberel.UI.LinkedButton linkedButton4;
        internal Obberel.UI.StaticText staticText5;
        internal Obberel.UI.EditText editTextPrjCodeContract;
        internal Obberel.UI.EditTextButton editTextButtonPrjNameContract;
        internal Obberel.UI.SpliContainer spliContainer2;
        internal Obberel.UI.DataGrid dataGridContract;
        internal DevExpress.XtraGrid.Views.Grid.GridView gridViewContract;
        internal System.Windows.Forms.Panel panel3;
        internal Obberel.UI.Button buttonContractCorrect;
        internal Obberel.UI.Button buttonContractReprove;
        internal Obberel.UI.Button buttonContractApprove;
        internal Obberel.UI.DataGrid dataGridContFlowStatus;
        internal DevExpress.XtraGrid.Views.Grid.GridView gridViewContFlowStatus;
        internal Obberel.UI.CheckBox checkBox1;
        internal Obberel.UI.Button cmdOk;

        /// <summary>
        /// Created once in the constructor and never replaced; each page is given this form as its
        /// owner.
        /// </summary>
        private readonly RequestApprovalPage _requestPage;
        private readonly QuotationApprovalPage _quotationPage;

        public ApprovalForm()
        {
            InitializeComponent();

            // The pages are created only after InitializeComponent, so every control already
            // exists when a page receives the form.
            _requestPage = new RequestApprovalPage(this);
            _quotationPage = new QuotationApprovalPage(this);
            // Both pages are initialized only after both have been constructed, so neither page is
            // initialized while the other is still missing.
            _requestPage.InitilizeForm();
            _quotationPage.InitilizeForm();

            // Translation is the last step of construction. SetAllText is public (part of
            // IFormLanguage), so it can be called again later to reapply the language.
            SetAllText();
        }

        /// <summary>A success message on the status bar.</summary>
        internal void SetTextBarSucess(string message)
        {
            // The message is shown briefly and styled as a success; errors and warnings go through
            // other status bar calls.
            SetTextOnStatusBar(message, Obberel.UI.BoMessageTime.bmt_Short, Obberel.UI.BoStatusBarMessageType.smt_Success);
        }

        public void SetAllText()
        {
            // The shared extension is given the whole form, so the per-control translation rules
            // live in one place for every form that uses it.
            ContractOne.UI.ExtentionsUI.LanguageExtensionUI.SetText(this);
        }

        /// <summary>The navigation bar's panel follows the bar: narrow when it is collapsed.</summary>
        private void navBarContract_NavPaneStateChanged(object sender, EventArgs e)
        {
            // When the bar is collapsed, the splitter follows the bar's current (narrow) width;
            // otherwise it uses the configured expanded width. For example, with an ExpandedWidth
            // of 200 the panel opens back to 200 pixels whatever width the bar had while
            // collapsed.
            contractSplitContainer.SplitterPosition = approvalNaBar.OptionsNavPane.NavPaneState == NavPaneState.Collapsed
                ? approvalNaBar.Width
                : approvalNaBar.OptionsNavPane.ExpandedWidth;
        }

        /// <summary>The options button opens its menu (approve or reprove the selected lines).</summary>
        private void dropDownButton1_Click(object sender, EventArgs e)
        {
            // The menu opens at the mouse pointer's screen position rather than at a position
            // anchored to the button.
            popupMenu1.ShowPopup(Control.MousePosition);
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so that a caller using ShowDialog receives OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose (disposing is true), not
            // during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form is always disposed, whether or not components existed.
            base.Dispose(disposing);
        }
    }
}
