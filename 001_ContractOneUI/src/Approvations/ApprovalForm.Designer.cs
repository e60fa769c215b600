using Obberel.UI;

namespace ContractOne.UI.Approvations;

public partial class ApprovalForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
{
    private void InitializeComponent()
    {
            components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            contractSplitContainer = new Obberel.UI.SpliContainer();
            approvalNaBar = new DevExpress.XtraNavBar.NavBarControl();
            tblContract = new Obberel.UI.TabControl();
            requestPage = new DevExpress.XtraTab.XtraTabPage();
            spliContainerRequest = new Obberel.UI.SpliContainer();
            linkedButton2 = new Obberel.UI.LinkedButton();
            editDateTimeEndDateReq = new Obberel.UI.EditDateTime();
            staticText3 = new Obberel.UI.StaticText();
            staticText9 = new Obberel.UI.StaticText();
            editDateTimeStarDateReq = new Obberel.UI.EditDateTime();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            barButtonItemApprovalSelected = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemReprovalSelected = new DevExpress.XtraBars.BarButtonItem();
            companyStatic = new Obberel.UI.StaticText();
            companyIdEdit = new Obberel.UI.EditText();
            requesterNameEdit = new Obberel.UI.EditTextButton();
            staticTextActiveFilter = new Obberel.UI.StaticText();
            urgentCheckBox = new Obberel.UI.CheckBox();
            button1 = new Obberel.UI.Button();
            cmdList = new Obberel.UI.Button();
            contractLinkedButton = new Obberel.UI.LinkedButton();
            companyNameEdit = new Obberel.UI.EditTextButton();
            contractCardNameEdit = new Obberel.UI.EditTextButton();
            prjStatic = new Obberel.UI.StaticText();
            prjCodeEdit = new Obberel.UI.EditText();
            contractIdEdit = new Obberel.UI.EditText();
            contractStatic = new Obberel.UI.StaticText();
            requestLinked = new Obberel.UI.LinkedButton();
            prjNameEdit = new Obberel.UI.EditTextButton();
            requesterIdEdit = new Obberel.UI.EditText();
            undertakingLinked = new Obberel.UI.LinkedButton();
            requesterStatic = new Obberel.UI.StaticText();
            spliContainerRequestLines = new Obberel.UI.SpliContainer();
            requestGrid = new Obberel.UI.DataGrid();
            requestView = new DevExpress.XtraGrid.Views.Grid.GridView();
            panel1 = new System.Windows.Forms.Panel();
            correctionRequestButton = new Obberel.UI.Button();
            disapproveRequestButton = new Obberel.UI.Button();
            approveRequestButton = new Obberel.UI.Button();
            dataGridReqFlowStatus = new Obberel.UI.DataGrid();
            gridViewReqFlowStatus = new DevExpress.XtraGrid.Views.Grid.GridView();
            selAllChecked = new Obberel.UI.CheckBox();
            quotationPage = new DevExpress.XtraTab.XtraTabPage();
            spliContainerQuotation = new Obberel.UI.SpliContainer();
            linkedButton1 = new Obberel.UI.LinkedButton();
            txtEndDate = new Obberel.UI.EditDateTime();
            lblEndDate = new Obberel.UI.StaticText();
            staticTextProcessDate = new Obberel.UI.StaticText();
            txtStartDate = new Obberel.UI.EditDateTime();
            companyIdQuotEdit = new Obberel.UI.EditText();
            quotationActiveStatus = new Obberel.UI.StaticText();
            requesterNameQuotEdit = new Obberel.UI.EditTextButton();
            clearQuotButton = new Obberel.UI.Button();
            staticText6 = new Obberel.UI.StaticText();
            listQuotButton = new Obberel.UI.Button();
            contractQuotLinkedButton = new Obberel.UI.LinkedButton();
            companyNameQuotEdit = new Obberel.UI.EditTextButton();
            contractNameQuotEdit = new Obberel.UI.EditTextButton();
            prjStaticQuot = new Obberel.UI.StaticText();
            prjCodeQuotEdit = new Obberel.UI.EditText();
            contractIdQuotEdit = new Obberel.UI.EditText();
            contractQuotStatic = new Obberel.UI.StaticText();
            requesterQuotLinkedButton = new Obberel.UI.LinkedButton();
            prjNameQuotEdit = new Obberel.UI.EditTextButton();
            undertakingQuotLinkedButton = new Obberel.UI.LinkedButton();
            urgentQuotEdit = new Obberel.UI.CheckBox();
            requestetQuotStatic = new Obberel.UI.StaticText();
            requesterIdQuotEdit = new Obberel.UI.EditText();
            spliContainerQuotationLine = new Obberel.UI.SpliContainer();
            quotGrid = new Obberel.UI.DataGrid();
            quotView = new DevExpress.XtraGrid.Views.Grid.GridView();
            panel2 = new System.Windows.Forms.Panel();
            dropDownButton1 = new DevExpress.XtraEditors.DropDownButton();
            popupMenu1 = new DevExpress.XtraBars.PopupMenu(components);
            lblTotal = new Obberel.UI.StaticText();
            txtTotalApp = new Obberel.UI.EditText();
            corrationRequestQuotButton = new Obberel.UI.Button();
            updateQuotButton = new Obberel.UI.Button();
            dataGridQuotaFlowStatus = new Obberel.UI.DataGrid();
            gridViewQuotaFlowStatus = new DevExpress.XtraGrid.Views.Grid.GridView();
            contractPage = new DevExpress.XtraTab.XtraTabPage();
            spliContainer5 = new Obberel.UI.SpliContainer();
            editTextContractSerchValue = new Obberel.UI.EditText();
            staticText8 = new Obberel.UI.StaticText();
            staticText7 = new Obberel.UI.StaticText();
            editTextCompanyIdContract = new Obberel.UI.EditText();
            buttonClearContractFilters = new Obberel.UI.Button();
            staticText2 = new Obberel.UI.StaticText();
            buttonListContracts = new Obberel.UI.Button();
            editTextButtonCompanyContract = new Obberel.UI.EditTextButton();
            linkedButton4 = new Obberel.UI.LinkedButton();
            staticText5 = new Obberel.UI.StaticText();
            editTextPrjCodeContract = new Obberel.UI.EditText();
            editTextButtonPrjNameContract = new Obberel.UI.EditTextButton();
            spliContainer2 = new Obberel.UI.SpliContainer();
            dataGridContract = new Obberel.UI.DataGrid();
            gridViewContract = new DevExpress.XtraGrid.Views.Grid.GridView();
            panel3 = new System.Windows.Forms.Panel();
            buttonContractCorrect = new Obberel.UI.Button();
            buttonContractReprove = new Obberel.UI.Button();
            buttonContractApprove = new Obberel.UI.Button();
            dataGridContFlowStatus = new Obberel.UI.DataGrid();
            gridViewContFlowStatus = new DevExpress.XtraGrid.Views.Grid.GridView();
            checkBox1 = new Obberel.UI.CheckBox();
            cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)contractSplitContainer).BeginInit();
            ((System.ComponentModel.ISupportInitialize)contractSplitContainer.Panel1).BeginInit();
            contractSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)contractSplitContainer.Panel2).BeginInit();
            contractSplitContainer.Panel2.SuspendLayout();
            contractSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)approvalNaBar).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tblContract).BeginInit();
            tblContract.SuspendLayout();
            requestPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainerRequest).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainerRequest.Panel1).BeginInit();
            spliContainerRequest.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainerRequest.Panel2).BeginInit();
            spliContainerRequest.Panel2.SuspendLayout();
            spliContainerRequest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)editDateTimeEndDateReq.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editDateTimeEndDateReq.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editDateTimeStarDateReq.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editDateTimeStarDateReq.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)companyIdEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)requesterNameEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)companyNameEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)contractCardNameEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)prjCodeEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)contractIdEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)prjNameEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)requesterIdEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainerRequestLines).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainerRequestLines.Panel1).BeginInit();
            spliContainerRequestLines.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainerRequestLines.Panel2).BeginInit();
            spliContainerRequestLines.Panel2.SuspendLayout();
            spliContainerRequestLines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)requestGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)requestView).BeginInit();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridReqFlowStatus).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewReqFlowStatus).BeginInit();
            quotationPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainerQuotation).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainerQuotation.Panel1).BeginInit();
            spliContainerQuotation.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainerQuotation.Panel2).BeginInit();
            spliContainerQuotation.Panel2.SuspendLayout();
            spliContainerQuotation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)companyIdQuotEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)requesterNameQuotEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)companyNameQuotEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)contractNameQuotEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)prjCodeQuotEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)contractIdQuotEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)prjNameQuotEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)requesterIdQuotEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainerQuotationLine).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainerQuotationLine.Panel1).BeginInit();
            spliContainerQuotationLine.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainerQuotationLine.Panel2).BeginInit();
            spliContainerQuotationLine.Panel2.SuspendLayout();
            spliContainerQuotationLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)quotGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)quotView).BeginInit();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)popupMenu1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtTotalApp.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridQuotaFlowStatus).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewQuotaFlowStatus).BeginInit();
            contractPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer5.Panel1).BeginInit();
            spliContainer5.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer5.Panel2).BeginInit();
            spliContainer5.Panel2.SuspendLayout();
            spliContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)editTextContractSerchValue.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editTextCompanyIdContract.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editTextButtonCompanyContract.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editTextPrjCodeContract.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editTextButtonPrjNameContract.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel1).BeginInit();
            spliContainer2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel2).BeginInit();
            spliContainer2.Panel2.SuspendLayout();
            spliContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridContract).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewContract).BeginInit();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridContFlowStatus).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewContFlowStatus).BeginInit();
            SuspendLayout();
            // 
            // contractSplitContainer
            // 
            contractSplitContainer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            contractSplitContainer.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            contractSplitContainer.Location = new System.Drawing.Point(8, 6);
            contractSplitContainer.Name = "contractSplitContainer";
            // 
            // contractSplitContainer.Panel1
            // 
            contractSplitContainer.Panel1.Controls.Add(approvalNaBar);
            contractSplitContainer.Panel1.Text = "Panel1";
            // 
            // contractSplitContainer.Panel2
            // 
            contractSplitContainer.Panel2.Controls.Add(tblContract);
            contractSplitContainer.Panel2.Text = "Panel2";
            contractSplitContainer.Size = new System.Drawing.Size(994, 521);
            contractSplitContainer.SplitterPosition = 171;
            contractSplitContainer.TabIndex = 0;
            contractSplitContainer.Text = "spliContainer1";
            // 
            // approvalNaBar
            // 
            approvalNaBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            approvalNaBar.ContentButtonHint = null;
            approvalNaBar.Dock = System.Windows.Forms.DockStyle.Fill;
            approvalNaBar.Location = new System.Drawing.Point(0, 0);
            approvalNaBar.Name = "approvalNaBar";
            approvalNaBar.OptionsNavPane.ExpandedWidth = 171;
            approvalNaBar.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            approvalNaBar.Size = new System.Drawing.Size(171, 521);
            approvalNaBar.StoreDefaultPaintStyleName = true;
            approvalNaBar.TabIndex = 0;
            approvalNaBar.Text = "Contrato";
            approvalNaBar.NavPaneStateChanged += navBarContract_NavPaneStateChanged;
            // 
            // tblContract
            // 
            tblContract.AppearancePage.Header.Options.UseTextOptions = true;
            tblContract.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            tblContract.AppearancePage.Header.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            tblContract.Dock = System.Windows.Forms.DockStyle.Fill;
            tblContract.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            tblContract.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            tblContract.Location = new System.Drawing.Point(0, 0);
            tblContract.Name = "tblContract";
            tblContract.SelectedTabPage = requestPage;
            tblContract.Size = new System.Drawing.Size(813, 521);
            tblContract.TabIndex = 0;
            tblContract.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { requestPage, quotationPage, contractPage });
            tblContract.TabPageWidth = 75;
            // 
            // requestPage
            // 
            requestPage.Controls.Add(spliContainerRequest);
            requestPage.Controls.Add(selAllChecked);
            requestPage.Name = "requestPage";
            requestPage.Size = new System.Drawing.Size(787, 519);
            requestPage.TabPageWidth = 60;
            requestPage.Text = "Requisições";
            // 
            // spliContainerRequest
            // 
            spliContainerRequest.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            spliContainerRequest.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainerRequest.Horizontal = false;
            spliContainerRequest.Location = new System.Drawing.Point(0, 0);
            spliContainerRequest.Name = "spliContainerRequest";
            // 
            // spliContainerRequest.Panel1
            // 
            spliContainerRequest.Panel1.Controls.Add(linkedButton2);
            spliContainerRequest.Panel1.Controls.Add(editDateTimeEndDateReq);
            spliContainerRequest.Panel1.Controls.Add(staticText3);
            spliContainerRequest.Panel1.Controls.Add(staticText9);
            spliContainerRequest.Panel1.Controls.Add(editDateTimeStarDateReq);
            spliContainerRequest.Panel1.Controls.Add(companyStatic);
            spliContainerRequest.Panel1.Controls.Add(requesterNameEdit);
            spliContainerRequest.Panel1.Controls.Add(staticTextActiveFilter);
            spliContainerRequest.Panel1.Controls.Add(urgentCheckBox);
            spliContainerRequest.Panel1.Controls.Add(button1);
            spliContainerRequest.Panel1.Controls.Add(companyIdEdit);
            spliContainerRequest.Panel1.Controls.Add(cmdList);
            spliContainerRequest.Panel1.Controls.Add(contractLinkedButton);
            spliContainerRequest.Panel1.Controls.Add(companyNameEdit);
            spliContainerRequest.Panel1.Controls.Add(contractCardNameEdit);
            spliContainerRequest.Panel1.Controls.Add(prjStatic);
            spliContainerRequest.Panel1.Controls.Add(contractIdEdit);
            spliContainerRequest.Panel1.Controls.Add(prjCodeEdit);
            spliContainerRequest.Panel1.Controls.Add(contractStatic);
            spliContainerRequest.Panel1.Controls.Add(requestLinked);
            spliContainerRequest.Panel1.Controls.Add(prjNameEdit);
            spliContainerRequest.Panel1.Controls.Add(requesterIdEdit);
            spliContainerRequest.Panel1.Controls.Add(undertakingLinked);
            spliContainerRequest.Panel1.Controls.Add(requesterStatic);
            spliContainerRequest.Panel1.Text = "Panel1";
            // 
            // spliContainerRequest.Panel2
            // 
            spliContainerRequest.Panel2.Controls.Add(spliContainerRequestLines);
            spliContainerRequest.Panel2.Text = "Panel2";
            spliContainerRequest.Size = new System.Drawing.Size(787, 519);
            spliContainerRequest.SplitterPosition = 103;
            spliContainerRequest.TabIndex = 80;
            spliContainerRequest.Text = "spliContainer3";
            // 
            // linkedButton2
            // 
            linkedButton2.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_StockTransfer;
            linkedButton2.LinkedTo = null;
            linkedButton2.Location = new System.Drawing.Point(82, 20);
            linkedButton2.Name = "linkedButton2";
            linkedButton2.Size = new System.Drawing.Size(21, 15);
            linkedButton2.TabIndex = 144;
            linkedButton2.Text = "linkedButton3";
            // 
            // editDateTimeEndDateReq
            // 
            editDateTimeEndDateReq.DataSourceInformation = null;
            editDateTimeEndDateReq.EditValue = null;
            editDateTimeEndDateReq.Location = new System.Drawing.Point(212, 78);
            editDateTimeEndDateReq.Name = "editDateTimeEndDateReq";
            editDateTimeEndDateReq.Properties.Appearance.Options.UseTextOptions = true;
            editDateTimeEndDateReq.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editDateTimeEndDateReq.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            editDateTimeEndDateReq.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editDateTimeEndDateReq.Properties.AppearanceFocused.Options.UseTextOptions = true;
            editDateTimeEndDateReq.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editDateTimeEndDateReq.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            editDateTimeEndDateReq.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editDateTimeEndDateReq.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            editDateTimeEndDateReq.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            editDateTimeEndDateReq.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            editDateTimeEndDateReq.Properties.Mask.ShowPlaceHolders = false;
            editDateTimeEndDateReq.Properties.Mask.UseMaskAsDisplayFormat = true;
            editDateTimeEndDateReq.Size = new System.Drawing.Size(78, 20);
            editDateTimeEndDateReq.TabIndex = 142;
            // 
            // staticText3
            // 
            staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            staticText3.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            staticText3.LinkedTo = editDateTimeEndDateReq;
            staticText3.Location = new System.Drawing.Point(187, 78);
            staticText3.Name = "staticText3";
            staticText3.Size = new System.Drawing.Size(25, 20);
            staticText3.TabIndex = 143;
            staticText3.Text = "até";
            // 
            // staticText9
            // 
            staticText9.Font = new System.Drawing.Font("Tahoma", 8.25F);
            staticText9.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            staticText9.LinkedTo = editDateTimeStarDateReq;
            staticText9.Location = new System.Drawing.Point(3, 78);
            staticText9.Name = "staticText9";
            staticText9.Size = new System.Drawing.Size(100, 20);
            staticText9.TabIndex = 141;
            staticText9.Text = "Data do Processo";
            // 
            // editDateTimeStarDateReq
            // 
            editDateTimeStarDateReq.DataSourceInformation = null;
            editDateTimeStarDateReq.EditValue = null;
            editDateTimeStarDateReq.Location = new System.Drawing.Point(103, 78);
            editDateTimeStarDateReq.MenuManager = barManager1;
            editDateTimeStarDateReq.Name = "editDateTimeStarDateReq";
            editDateTimeStarDateReq.Properties.Appearance.Options.UseTextOptions = true;
            editDateTimeStarDateReq.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editDateTimeStarDateReq.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            editDateTimeStarDateReq.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editDateTimeStarDateReq.Properties.AppearanceFocused.Options.UseTextOptions = true;
            editDateTimeStarDateReq.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editDateTimeStarDateReq.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            editDateTimeStarDateReq.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editDateTimeStarDateReq.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            editDateTimeStarDateReq.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            editDateTimeStarDateReq.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            editDateTimeStarDateReq.Properties.Mask.ShowPlaceHolders = false;
            editDateTimeStarDateReq.Properties.Mask.UseMaskAsDisplayFormat = true;
            editDateTimeStarDateReq.Size = new System.Drawing.Size(78, 20);
            editDateTimeStarDateReq.TabIndex = 140;
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barButtonItemApprovalSelected, barButtonItemReprovalSelected });
            barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new System.Drawing.Size(1018, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 568);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new System.Drawing.Size(1018, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new System.Drawing.Size(0, 568);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(1018, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new System.Drawing.Size(0, 568);
            // 
            // barButtonItemApprovalSelected
            // 
            barButtonItemApprovalSelected.Caption = "Marcar como Aprovado";
            barButtonItemApprovalSelected.Id = 0;
            barButtonItemApprovalSelected.Name = "barButtonItemApprovalSelected";
            // 
            // barButtonItemReprovalSelected
            // 
            barButtonItemReprovalSelected.Caption = "Marcar como Reprovado";
            barButtonItemReprovalSelected.Id = 1;
            barButtonItemReprovalSelected.Name = "barButtonItemReprovalSelected";
            toolTipItem1.Text = "Marcar todos os selecionados como reprovados";
            superToolTip1.Items.Add(toolTipItem1);
            barButtonItemReprovalSelected.SuperTip = superToolTip1;
            // 
            // companyStatic
            // 
            companyStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            companyStatic.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            companyStatic.LinkedTo = companyIdEdit;
            companyStatic.Location = new System.Drawing.Point(3, 1);
            companyStatic.Name = "companyStatic";
            companyStatic.Size = new System.Drawing.Size(100, 17);
            companyStatic.TabIndex = 59;
            companyStatic.Text = "Empresa";
            // 
            // companyIdEdit
            // 
            companyIdEdit.DataSourceInformation = null;
            companyIdEdit.Location = new System.Drawing.Point(103, 1);
            companyIdEdit.Name = "companyIdEdit";
            companyIdEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            companyIdEdit.Properties.Appearance.Options.UseFont = true;
            companyIdEdit.Properties.Appearance.Options.UseTextOptions = true;
            companyIdEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            companyIdEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            companyIdEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            companyIdEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            companyIdEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            companyIdEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            companyIdEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            companyIdEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            companyIdEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            companyIdEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            companyIdEdit.Properties.AutoHeight = false;
            companyIdEdit.Properties.DisplayFormat.FormatString = "f0";
            companyIdEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            companyIdEdit.Properties.EditFormat.FormatString = "f0";
            companyIdEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            companyIdEdit.Size = new System.Drawing.Size(78, 17);
            companyIdEdit.TabIndex = 60;
            // 
            // requesterNameEdit
            // 
            requesterNameEdit.DataSourceInformation = null;
            requesterNameEdit.Location = new System.Drawing.Point(184, 39);
            requesterNameEdit.Name = "requesterNameEdit";
            requesterNameEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            requesterNameEdit.Properties.Appearance.Options.UseFont = true;
            requesterNameEdit.Properties.Appearance.Options.UseTextOptions = true;
            requesterNameEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            requesterNameEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            requesterNameEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            requesterNameEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            requesterNameEdit.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            requesterNameEdit.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            requesterNameEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            requesterNameEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            requesterNameEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            requesterNameEdit.Properties.AppearanceFocused.Options.UseTextOptions = true;
            requesterNameEdit.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            requesterNameEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            requesterNameEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            requesterNameEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            requesterNameEdit.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            requesterNameEdit.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            requesterNameEdit.Properties.AutoHeight = false;
            requesterNameEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            requesterNameEdit.Properties.DisplayFormat.FormatString = "f0";
            requesterNameEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            requesterNameEdit.Properties.EditFormat.FormatString = "f0";
            requesterNameEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            requesterNameEdit.Size = new System.Drawing.Size(273, 17);
            requesterNameEdit.TabIndex = 79;
            // 
            // staticTextActiveFilter
            // 
            staticTextActiveFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            staticTextActiveFilter.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            staticTextActiveFilter.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            staticTextActiveFilter.LinkedTo = null;
            staticTextActiveFilter.Location = new System.Drawing.Point(546, 7);
            staticTextActiveFilter.Name = "staticTextActiveFilter";
            staticTextActiveFilter.Size = new System.Drawing.Size(238, 18);
            staticTextActiveFilter.TabIndex = 58;
            staticTextActiveFilter.Text = "Requisições";
            staticTextActiveFilter.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // urgentCheckBox
            // 
            urgentCheckBox.AutoSize = true;
            urgentCheckBox.DataSourceInformation = null;
            urgentCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            urgentCheckBox.Location = new System.Drawing.Point(463, 61);
            urgentCheckBox.Name = "urgentCheckBox";
            urgentCheckBox.Size = new System.Drawing.Size(65, 17);
            urgentCheckBox.TabIndex = 73;
            urgentCheckBox.Text = "Urgente";
            urgentCheckBox.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            button1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            button1.Location = new System.Drawing.Point(709, 72);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(75, 23);
            button1.TabIndex = 43;
            button1.Text = "Limpar";
            // 
            // cmdList
            // 
            cmdList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            cmdList.Location = new System.Drawing.Point(709, 43);
            cmdList.Name = "cmdList";
            cmdList.Size = new System.Drawing.Size(75, 23);
            cmdList.TabIndex = 44;
            cmdList.Text = "Listar";
            // 
            // contractLinkedButton
            // 
            contractLinkedButton.LinkedTo = null;
            contractLinkedButton.Location = new System.Drawing.Point(82, 58);
            contractLinkedButton.Name = "contractLinkedButton";
            contractLinkedButton.Size = new System.Drawing.Size(21, 15);
            contractLinkedButton.TabIndex = 78;
            // 
            // companyNameEdit
            // 
            companyNameEdit.DataSourceInformation = null;
            companyNameEdit.Location = new System.Drawing.Point(184, 1);
            companyNameEdit.Name = "companyNameEdit";
            companyNameEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            companyNameEdit.Properties.Appearance.Options.UseFont = true;
            companyNameEdit.Properties.Appearance.Options.UseTextOptions = true;
            companyNameEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            companyNameEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            companyNameEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            companyNameEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            companyNameEdit.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            companyNameEdit.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            companyNameEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            companyNameEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            companyNameEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            companyNameEdit.Properties.AppearanceFocused.Options.UseTextOptions = true;
            companyNameEdit.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            companyNameEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            companyNameEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            companyNameEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            companyNameEdit.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            companyNameEdit.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            companyNameEdit.Properties.AutoHeight = false;
            companyNameEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            companyNameEdit.Properties.DisplayFormat.FormatString = "f0";
            companyNameEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            companyNameEdit.Properties.EditFormat.FormatString = "f0";
            companyNameEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            companyNameEdit.Size = new System.Drawing.Size(273, 17);
            companyNameEdit.TabIndex = 61;
            // 
            // contractCardNameEdit
            // 
            contractCardNameEdit.DataSourceInformation = null;
            contractCardNameEdit.Location = new System.Drawing.Point(184, 58);
            contractCardNameEdit.Name = "contractCardNameEdit";
            contractCardNameEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            contractCardNameEdit.Properties.Appearance.Options.UseFont = true;
            contractCardNameEdit.Properties.Appearance.Options.UseTextOptions = true;
            contractCardNameEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            contractCardNameEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            contractCardNameEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            contractCardNameEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            contractCardNameEdit.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
    }
}
