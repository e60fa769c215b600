/*
 * Edits or shows one contract additive. The constructor builds the controls, resolves the additive
 * service and file helper, and loads the parent contract. It then runs the service checks and
 * decides once whether the form can be edited. Four dictionaries map record field names to
 * controls: FillControls copies the additive and its date, multiple-adjustment and partner parts
 * into them, and cmdOK_Click copies back only the part that matches the additive's type before
 * adding or updating inside a transaction. Service lines go through a GridViewEditable that keeps
 * DocTotal in step. Documents and attachments stay in in-memory lists, where removed saved rows
 * are flagged and hidden until the save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ContractOne.Common.Extentions;
using System.IO;
using System.Linq;
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Additivies.AdditiveBusinessPartners;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.FileHelpers;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Settings;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.DI;
using Obberel.DI.B1.PaymentMethods;
using Obberel.DI.B1.PaymentTerms;
using Obberel.DI.B1.Warehouses;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Contract = ContractOne.DI.Contracts.Contract;

namespace ContractOne.UI.Contracts.Additivies
{
    /// <summary>
    /// Classe que representa o formulário de aditivos de contrato.
    /// </summary>
    public partial class ContractAdditiveForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Creates every control, suspends layout and begins initialisation on each before its
        /// properties are set, then hands the rest of the setup to the three part methods called at
        /// its end. A control created here may therefore be configured in any of them. Handlers
        /// wired here, such as typeComboBox's SelectedValueChanged, can fire before the constructor
        /// has set the record fields.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            splitClient = new Obberel.UI.SpliContainer();
            lbDocEntry = new Obberel.UI.LinkedButton();
            txtDocEntry = new Obberel.UI.EditText();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            barButtonSalesQuotation = new DevExpress.XtraBars.BarButtonItem();
            barButtonPurchaseQuotation = new DevExpress.XtraBars.BarButtonItem();
            barButtonPurchaseOrder = new DevExpress.XtraBars.BarButtonItem();
            barButtonPurchaseRequest = new DevExpress.XtraBars.BarButtonItem();
            staticTextDocEntry = new Obberel.UI.StaticText();
            cboCurrency = new Obberel.UI.ComboBox();
            staticText17 = new Obberel.UI.StaticText();
            txtDocDate = new Obberel.UI.EditDateTime();
            lblDocDate = new Obberel.UI.StaticText();
            typeComboBox = new Obberel.UI.ComboBox();
            cboStatus = new Obberel.UI.ComboBox();
            typeStatic = new Obberel.UI.StaticText();
            lblStatus = new Obberel.UI.StaticText();
            sequenceNumberEdit = new Obberel.UI.EditText();
            sequenceNumberStatic = new Obberel.UI.StaticText();
            txtId = new Obberel.UI.EditText();
            lblId = new Obberel.UI.StaticText();
            txtCardName = new Obberel.UI.EditTextButton();
            txtCompanyName = new Obberel.UI.EditTextButton();
            txtCompanyId = new Obberel.UI.EditText();
            txtAlternateNumber = new Obberel.UI.EditTextButton();
            lnkContract = new Obberel.UI.LinkedButton();
            txtContractId = new Obberel.UI.EditText();
            lblContractId = new Obberel.UI.StaticText();
            lblAlternateNumber = new Obberel.UI.StaticText();
            lnkCardCode = new Obberel.UI.LinkedButton();
            txtCardCode = new Obberel.UI.EditText();
            lblCompany = new Obberel.UI.StaticText();
            lblCardCode = new Obberel.UI.StaticText();
            splitContent = new Obberel.UI.SpliContainer();
            additivePageControl = new Obberel.UI.TabControl();
            servicePage = new DevExpress.XtraTab.XtraTabPage();
            serviceGrid = new Obberel.UI.DataGrid();
            serviceView = new DevExpress.XtraGrid.Views.Grid.GridView();
            dateConclusionPage = new DevExpress.XtraTab.XtraTabPage();
            newDateTimeDateEnd = new Obberel.UI.EditDateTime();
            staticText2 = new Obberel.UI.StaticText();
            oldDateTimeDateEnd = new Obberel.UI.EditDateTime();
            staticText5 = new Obberel.UI.StaticText();
            newDateEditDateTime = new Obberel.UI.EditDateTime();
            newDateEditStatic = new Obberel.UI.StaticText();
            oldDateEditDateTime = new Obberel.UI.EditDateTime();
            oldDateStatic = new Obberel.UI.StaticText();
            readjustedPage = new DevExpress.XtraTab.XtraTabPage();
            multipleAdjustmentsPage = new DevExpress.XtraTab.XtraTabPage();
            chkAllowChangePartner = new Obberel.UI.CheckBox();
            chkChangePartner = new Obberel.UI.CheckBox();
            editTextPaymentMethodDesc = new Obberel.UI.EditTextButton();
            editTextPaymentMethodCode = new Obberel.UI.EditText();
            staticText7 = new Obberel.UI.StaticText();
            chkAccountsForParticipation = new Obberel.UI.CheckBox();
            chkAsForParticipation = new Obberel.UI.CheckBox();
            chkWhsCode = new Obberel.UI.CheckBox();
            txtNewWhsName = new Obberel.UI.EditTextButton();
            txtNewWhsCode = new Obberel.UI.EditText();
            lbWhsCode = new Obberel.UI.StaticText();
            txtNewCompanyName = new Obberel.UI.EditTextButton();
            txtNewCompanyId = new Obberel.UI.EditText();
            staticText4 = new Obberel.UI.StaticText();
            chkPayMethod = new Obberel.UI.CheckBox();
            chkPaymentTerms = new Obberel.UI.CheckBox();
            chkCompanyId = new Obberel.UI.CheckBox();
            txtNewPaymentTermsName = new Obberel.UI.EditTextButton();
            txtNewPaymentTerms = new Obberel.UI.EditText();
            staticTextGroupNum = new Obberel.UI.StaticText();
            txtOldCompanyId = new Obberel.UI.EditText();
            txtOldPaymentTerms = new Obberel.UI.EditText();
            pageDoc = new DevExpress.XtraTab.XtraTabPage();
            panel1 = new System.Windows.Forms.Panel();
            splitDocs = new Obberel.UI.SpliContainer();
            buttonRemoveDoc = new Obberel.UI.Button();
            buttonNewDoc = new Obberel.UI.Button();
            grdDoc = new Obberel.UI.DataGrid();
            viewDoc = new DevExpress.XtraGrid.Views.Grid.GridView();
            lblDocs = new Obberel.UI.StaticText();
            buttonRemoveAttachFile = new Obberel.UI.Button();
            buttonNewAttachFile = new Obberel.UI.Button();
            grdAtach = new Obberel.UI.DataGrid();
            contextMenuStripAttach = new System.Windows.Forms.ContextMenuStrip(components);
            viewArchiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            viewAtach = new DevExpress.XtraGrid.Views.Grid.GridView();
            lblAttach = new Obberel.UI.StaticText();
            defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(components);
            chkChangeApportionment = new Obberel.UI.CheckBox();
            staticText6 = new Obberel.UI.StaticText();
            txtCountyAndState = new Obberel.UI.EditText();
            linkedButton1 = new Obberel.UI.LinkedButton();
            txtNewBusPartnerCode = new Obberel.UI.EditText();
            staticText3 = new Obberel.UI.StaticText();
            currTot = new Obberel.UI.StaticText();
            staticText1 = new Obberel.UI.StaticText();
            editTextDocTotal = new Obberel.UI.EditText();
            lblComments = new Obberel.UI.StaticText();
            txtComments = new Obberel.UI.EditMemo();
            pageBusPartnerChange = new DevExpress.XtraTab.XtraTabPage();
            txtNewBusPartnerDesc = new Obberel.UI.EditTextButton();
            cmdCancel = new Obberel.UI.Button();
            cmdOK = new Obberel.UI.Button();
            buttonCopyFrom = new DevExpress.XtraEditors.DropDownButton();
            popupMenu1 = new DevExpress.XtraBars.PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)(splitClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.SplitContainerControl)splitClient).Panel1).BeginInit();
            ((System.Windows.Forms.Control)((DevExpress.XtraEditors.SplitContainerControl)splitClient).Panel1).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.SplitContainerControl)splitClient).Panel2).BeginInit();
            ((System.Windows.Forms.Control)((DevExpress.XtraEditors.SplitContainerControl)splitClient).Panel2).SuspendLayout();
            ((System.Windows.Forms.Control)(splitClient)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.ComboBoxEdit)cboCurrency).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.ComboBoxEdit)typeComboBox).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.ComboBoxEdit)cboStatus).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.TextEdit)txtId).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.ButtonEdit)txtCompanyName).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.TextEdit)txtCompanyId).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.ButtonEdit)txtAlternateNumber).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.TextEdit)txtContractId).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.TextEdit)txtCardCode).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.SplitContainerControl)splitContent).Panel1).BeginInit();
            ((System.Windows.Forms.Control)((DevExpress.XtraEditors.SplitContainerControl)splitContent).Panel1).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.SplitContainerControl)splitContent).Panel2).BeginInit();
            ((System.Windows.Forms.Control)((DevExpress.XtraEditors.SplitContainerControl)splitContent).Panel2).SuspendLayout();
            ((System.Windows.Forms.Control)(splitContent)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(additivePageControl)).BeginInit();
            ((System.Windows.Forms.Control)(additivePageControl)).SuspendLayout();
            ((System.Windows.Forms.Control)(servicePage)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(serviceGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(serviceView)).BeginInit();
            ((System.Windows.Forms.Control)(dateConclusionPage)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.DateEdit)newDateTimeDateEnd).Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.DateEdit)newDateTimeDateEnd).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.DateEdit)oldDateTimeDateEnd).Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.DateEdit)oldDateTimeDateEnd).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.DateEdit)newDateEditDateTime).Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.DateEdit)newDateEditDateTime).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.DateEdit)oldDateEditDateTime).Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.DateEdit)oldDateEditDateTime).Properties).BeginInit();
            ((System.Windows.Forms.Control)(multipleAdjustmentsPage)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.ButtonEdit)editTextPaymentMethodDesc).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.TextEdit)editTextPaymentMethodCode).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.ButtonEdit)txtNewWhsName).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.TextEdit)txtNewWhsCode).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.ButtonEdit)txtNewCompanyName).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.TextEdit)txtNewCompanyId).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.ButtonEdit)txtNewPaymentTermsName).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.TextEdit)txtNewPaymentTerms).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.TextEdit)txtOldCompanyId).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.TextEdit)txtOldPaymentTerms).Properties).BeginInit();
            ((System.Windows.Forms.Control)(pageDoc)).SuspendLayout();
            ((System.Windows.Forms.Control)(panel1)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitDocs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.SplitContainerControl)splitDocs).Panel1).BeginInit();
            ((System.Windows.Forms.Control)((DevExpress.XtraEditors.SplitContainerControl)splitDocs).Panel1).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.SplitContainerControl)splitDocs).Panel2).BeginInit();
            ((System.Windows.Forms.Control)((DevExpress.XtraEditors.SplitContainerControl)splitDocs).Panel2).SuspendLayout();
            ((System.Windows.Forms.Control)(splitDocs)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grdDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(viewDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdAtach)).BeginInit();
            ((System.Windows.Forms.Control)(contextMenuStripAttach)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(viewAtach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.TextEdit)txtCountyAndState).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.TextEdit)txtNewBusPartnerCode).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.TextEdit)editTextDocTotal).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.MemoEdit)txtComments).Properties).BeginInit();
            ((System.Windows.Forms.Control)(pageBusPartnerChange)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)((DevExpress.XtraEditors.ButtonEdit)txtNewBusPartnerDesc).Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenu1)).BeginInit();
            SuspendLayout();
            // 
            // splitClient
            // 
            splitClient.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            splitClient.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            splitClient.Horizontal = false;
            splitClient.Location = new System.Drawing.Point(0, 4);
            splitClient.Name = "splitClient";
            // 
            // splitClient.Panel1
            // 
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(lbDocEntry);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(staticTextDocEntry);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(txtDocEntry);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(cboCurrency);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(staticText17);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(txtDocDate);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(lblDocDate);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(typeComboBox);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(cboStatus);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(typeStatic);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(lblStatus);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(sequenceNumberEdit);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(sequenceNumberStatic);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(txtId);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(lblId);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(txtCardName);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(txtCompanyName);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(txtCompanyId);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(txtAlternateNumber);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(lnkContract);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(txtContractId);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(lblContractId);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(lblAlternateNumber);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(lnkCardCode);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(lblCompany);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(txtCardCode);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Controls.Add(lblCardCode);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel1)).Text = "Panel1";
            // 
            // splitClient.Panel2
            // 
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel2)).Controls.Add(splitContent);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel2)).Padding = new System.Windows.Forms.Padding(5);
            ((System.Windows.Forms.Control)(((DevExpress.XtraEditors.SplitContainerControl)(splitClient)).Panel2)).Text = "Panel2";
            ((System.Windows.Forms.Control)splitClient).Size = new System.Drawing.Size(891, 497);
            ((DevExpress.XtraEditors.SplitContainerControl)splitClient).SplitterPosition = 108;
            ((System.Windows.Forms.Control)splitClient).TabIndex = 60;
            ((System.Windows.Forms.Control)splitClient).Text = "spliContainer1";
            ((DevExpress.XtraEditors.SplitContainerControl)splitClient).ToolTipController = defaultToolTipController1.DefaultController;
            // 
            // lbDocEntry
            // 
            defaultToolTipController1.SetAllowHtmlText(((System.Windows.Forms.Control)lbDocEntry), DevExpress.Utils.DefaultBoolean.Default);
            ((System.Windows.Forms.Control)lbDocEntry).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lbDocEntry.LinkedTo = txtDocEntry;
            ((System.Windows.Forms.Control)lbDocEntry).Location = new System.Drawing.Point(718, 82);
            ((System.Windows.Forms.Control)lbDocEntry).Name = "lbDocEntry";
            ((System.Windows.Forms.Control)lbDocEntry).Size = new System.Drawing.Size(20, 14);
            ((System.Windows.Forms.Control)lbDocEntry).TabIndex = 102;
            ((System.Windows.Forms.Control)lbDocEntry).Text = "linkedButton1";
            // 
            // txtDocEntry
            // 
            ((System.Windows.Forms.Control)txtDocEntry).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            txtDocEntry.DataSourceInformation = null;
            ((System.Windows.Forms.Control)txtDocEntry).Enabled = false;
            ((System.Windows.Forms.Control)txtDocEntry).Location = new System.Drawing.Point(744, 82);
            ((DevExpress.XtraEditors.BaseEdit)txtDocEntry).MenuManager = barManager1;
            ((System.Windows.Forms.Control)txtDocEntry).Name = "txtDocEntry";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtDocEntry).Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)txtDocEntry).Size = new System.Drawing.Size(142, 17);
            ((System.Windows.Forms.Control)txtDocEntry).TabIndex = 100;
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barButtonSalesQuotation, barButtonPurchaseQuotation, barButtonPurchaseOrder, barButtonPurchaseRequest });
            barManager1.MaxItemId = 4;
            // 
            // barDockControlTop
            // 
            ((System.Windows.Forms.Control)barDockControlTop).CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            ((DevExpress.XtraBars.Controls.CustomControl)barDockControlTop).Manager = barManager1;
            barDockControlTop.Size = new System.Drawing.Size(899, 0);
            // 
            // barDockControlBottom
            // 
            ((System.Windows.Forms.Control)barDockControlBottom).CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 542);
            ((DevExpress.XtraBars.Controls.CustomControl)barDockControlBottom).Manager = barManager1;
            barDockControlBottom.Size = new System.Drawing.Size(899, 0);
            // 
            // barDockControlLeft
            // 
            ((System.Windows.Forms.Control)barDockControlLeft).CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            ((DevExpress.XtraBars.Controls.CustomControl)barDockControlLeft).Manager = barManager1;
            barDockControlLeft.Size = new System.Drawing.Size(0, 542);
            // 
            // barDockControlRight
            // 
            ((System.Windows.Forms.Control)barDockControlRight).CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(899, 0);
            ((DevExpress.XtraBars.Controls.CustomControl)barDockControlRight).Manager = barManager1;
            barDockControlRight.Size = new System.Drawing.Size(0, 542);
            // 
            // barButtonSalesQuotation
            // 
            ((DevExpress.XtraBars.BarItem)barButtonSalesQuotation).Caption = "Cotação de venda";
            ((DevExpress.XtraBars.BarItem)barButtonSalesQuotation).Id = 0;
            ((DevExpress.XtraBars.BarItem)barButtonSalesQuotation).Name = "barButtonSalesQuotation";
            // 
            // barButtonPurchaseQuotation
            // 
            ((DevExpress.XtraBars.BarItem)barButtonPurchaseQuotation).Caption = " Oferta de compra";
            ((DevExpress.XtraBars.BarItem)barButtonPurchaseQuotation).Id = 1;
            ((DevExpress.XtraBars.BarItem)barButtonPurchaseQuotation).Name = "barButtonPurchaseQuotation";
            // 
            // barButtonPurchaseOrder
            // 
            ((DevExpress.XtraBars.BarItem)barButtonPurchaseOrder).Caption = " Pedido de compra";
            ((DevExpress.XtraBars.BarItem)barButtonPurchaseOrder).Id = 2;
            ((DevExpress.XtraBars.BarItem)barButtonPurchaseOrder).Name = "barButtonPurchaseOrder";
            // 
            // barButtonPurchaseRequest
            // 
            ((DevExpress.XtraBars.BarItem)barButtonPurchaseRequest).Caption = " Solicitação de Compra";
            ((DevExpress.XtraBars.BarItem)barButtonPurchaseRequest).Id = 3;
            ((DevExpress.XtraBars.BarItem)barButtonPurchaseRequest).Name = "barButtonPurchaseRequest";
            // 
            // staticTextDocEntry
            // 
            defaultToolTipController1.SetAllowHtmlText(((System.Windows.Forms.Control)staticTextDocEntry), DevExpress.Utils.DefaultBoolean.Default);
            ((System.Windows.Forms.Control)staticTextDocEntry).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            ((System.Windows.Forms.Control)staticTextDocEntry).Font = new System.Drawing.Font("Tahoma", 8.25F);
            staticTextDocEntry.LinkedTo = txtDocEntry;
            ((System.Windows.Forms.Control)staticTextDocEntry).Location = new System.Drawing.Point(623, 82);
            ((System.Windows.Forms.Control)staticTextDocEntry).Name = "staticTextDocEntry";
            ((System.Windows.Forms.Control)staticTextDocEntry).Size = new System.Drawing.Size(121, 17);
            ((System.Windows.Forms.Control)staticTextDocEntry).TabIndex = 101;
            ((System.Windows.Forms.Control)staticTextDocEntry).Text = "Nº Documento";
            // 
            // cboCurrency
            // 
            cboCurrency.DataSourceInformation = null;
            ((System.Windows.Forms.Control)cboCurrency).Location = new System.Drawing.Point(143, 79);
            ((System.Windows.Forms.Control)cboCurrency).Name = "cboCurrency";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ComboBoxEdit)cboCurrency).Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ComboBoxEdit)cboCurrency).Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ComboBoxEdit)cboCurrency).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)((DevExpress.XtraEditors.ComboBoxEdit)cboCurrency).Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo) });
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)((DevExpress.XtraEditors.ComboBoxEdit)cboCurrency).Properties).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboCurrency.ShowTextCombo = Obberel.UI.eShowTextCombo.Text;
            ((System.Windows.Forms.Control)cboCurrency).Size = new System.Drawing.Size(97, 17);
            ((System.Windows.Forms.Control)cboCurrency).TabIndex = 99;
            cboCurrency.ValueAlign = Obberel.UI.eValueAlign.Right;
            // 
            // staticText17
            // 
            defaultToolTipController1.SetAllowHtmlText(((System.Windows.Forms.Control)staticText17), DevExpress.Utils.DefaultBoolean.Default);
            ((System.Windows.Forms.Control)staticText17).Font = new System.Drawing.Font("Tahoma", 8.25F);
            staticText17.LinkedTo = cboCurrency;
            ((System.Windows.Forms.Control)staticText17).Location = new System.Drawing.Point(4, 79);
            ((System.Windows.Forms.Control)staticText17).Name = "staticText17";
            ((System.Windows.Forms.Control)staticText17).Size = new System.Drawing.Size(139, 17);
            ((System.Windows.Forms.Control)staticText17).TabIndex = 98;
            ((System.Windows.Forms.Control)staticText17).Text = "Moeda";
            // 
            // txtDocDate
            // 
            ((System.Windows.Forms.Control)txtDocDate).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            txtDocDate.DataSourceInformation = null;
            ((DevExpress.XtraEditors.BaseEdit)txtDocDate).EditValue = new System.DateTime(2021, 11, 24, 0, 0, 0, 0);
            ((System.Windows.Forms.Control)txtDocDate).Location = new System.Drawing.Point(744, 61);
            ((System.Windows.Forms.Control)txtDocDate).Name = "txtDocDate";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties).AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo) });
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties.CalendarTimeProperties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties).Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties).Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties).Mask.ShowPlaceHolders = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)((DevExpress.XtraEditors.DateEdit)txtDocDate).Properties).Mask.UseMaskAsDisplayFormat = true;
            ((System.Windows.Forms.Control)txtDocDate).Size = new System.Drawing.Size(142, 20);
            ((System.Windows.Forms.Control)txtDocDate).TabIndex = 31;
            // 
            // lblDocDate
            // 
            defaultToolTipController1.SetAllowHtmlText(((System.Windows.Forms.Control)lblDocDate), DevExpress.Utils.DefaultBoolean.Default);
            ((System.Windows.Forms.Control)lblDocDate).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            ((System.Windows.Forms.Control)lblDocDate).Font = new System.Drawing.Font("Tahoma", 8.25F);
            ((System.Windows.Forms.Control)lblDocDate).ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblDocDate.LinkedTo = txtDocDate;
            ((System.Windows.Forms.Control)lblDocDate).Location = new System.Drawing.Point(623, 61);
            ((System.Windows.Forms.Control)lblDocDate).Name = "lblDocDate";
            ((System.Windows.Forms.Control)lblDocDate).Size = new System.Drawing.Size(121, 20);
            ((System.Windows.Forms.Control)lblDocDate).TabIndex = 35;
            ((System.Windows.Forms.Control)lblDocDate).Text = "Data Lançamento";
            // 
            // typeComboBox
            // 
            typeComboBox.DataSourceInformation = null;
            ((System.Windows.Forms.Control)typeComboBox).Enabled = false;
            ((System.Windows.Forms.Control)typeComboBox).Location = new System.Drawing.Point(143, 60);
            ((System.Windows.Forms.Control)typeComboBox).Name = "typeComboBox";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ComboBoxEdit)typeComboBox).Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ComboBoxEdit)typeComboBox).Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ComboBoxEdit)typeComboBox).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)((DevExpress.XtraEditors.ComboBoxEdit)typeComboBox).Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo) });
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)((DevExpress.XtraEditors.ComboBoxEdit)typeComboBox).Properties).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            typeComboBox.ShowTextCombo = Obberel.UI.eShowTextCombo.Text;
            ((System.Windows.Forms.Control)typeComboBox).Size = new System.Drawing.Size(370, 18);
            ((System.Windows.Forms.Control)typeComboBox).TabIndex = 30;
            typeComboBox.ValueAlign = Obberel.UI.eValueAlign.Right;
            ((DevExpress.XtraEditors.ComboBoxEdit)typeComboBox).SelectedValueChanged += new System.EventHandler(typeComboBox_SelectedValueChanged);
            // 
            // cboStatus
            // 
            ((System.Windows.Forms.Control)cboStatus).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            cboStatus.DataSourceInformation = null;
            ((System.Windows.Forms.Control)cboStatus).Enabled = false;
            ((System.Windows.Forms.Control)cboStatus).Location = new System.Drawing.Point(744, 42);
            ((System.Windows.Forms.Control)cboStatus).Name = "cboStatus";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ComboBoxEdit)cboStatus).Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ComboBoxEdit)cboStatus).Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ComboBoxEdit)cboStatus).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)((DevExpress.XtraEditors.ComboBoxEdit)cboStatus).Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo) });
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)((DevExpress.XtraEditors.ComboBoxEdit)cboStatus).Properties).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.Text;
            ((System.Windows.Forms.Control)cboStatus).Size = new System.Drawing.Size(142, 18);
            ((System.Windows.Forms.Control)cboStatus).TabIndex = 30;
            cboStatus.ValueAlign = Obberel.UI.eValueAlign.Right;
            // 
            // typeStatic
            // 
            defaultToolTipController1.SetAllowHtmlText(((System.Windows.Forms.Control)typeStatic), DevExpress.Utils.DefaultBoolean.Default);
            ((System.Windows.Forms.Control)typeStatic).Font = new System.Drawing.Font("Tahoma", 8.25F);
            ((System.Windows.Forms.Control)typeStatic).ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            typeStatic.LinkedTo = typeComboBox;
            ((System.Windows.Forms.Control)typeStatic).Location = new System.Drawing.Point(4, 60);
            ((System.Windows.Forms.Control)typeStatic).Name = "typeStatic";
            ((System.Windows.Forms.Control)typeStatic).Size = new System.Drawing.Size(139, 18);
            ((System.Windows.Forms.Control)typeStatic).TabIndex = 34;
            ((System.Windows.Forms.Control)typeStatic).Text = "Tipo de Aditivo";
            // 
            // lblStatus
            // 
            defaultToolTipController1.SetAllowHtmlText(((System.Windows.Forms.Control)lblStatus), DevExpress.Utils.DefaultBoolean.Default);
            ((System.Windows.Forms.Control)lblStatus).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            ((System.Windows.Forms.Control)lblStatus).Font = new System.Drawing.Font("Tahoma", 8.25F);
            ((System.Windows.Forms.Control)lblStatus).ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblStatus.LinkedTo = cboStatus;
            ((System.Windows.Forms.Control)lblStatus).Location = new System.Drawing.Point(623, 42);
            ((System.Windows.Forms.Control)lblStatus).Name = "lblStatus";
            ((System.Windows.Forms.Control)lblStatus).Size = new System.Drawing.Size(121, 18);
            ((System.Windows.Forms.Control)lblStatus).TabIndex = 34;
            ((System.Windows.Forms.Control)lblStatus).Text = "Status";
            // 
            // sequenceNumberEdit
            // 
            ((System.Windows.Forms.Control)sequenceNumberEdit).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            sequenceNumberEdit.DataSourceInformation = null;
            sequenceNumberEdit.DataType = Obberel.UI.BoDataType.dt_SHORT_NUMBER;
            ((System.Windows.Forms.Control)sequenceNumberEdit).Enabled = false;
            ((System.Windows.Forms.Control)sequenceNumberEdit).Location = new System.Drawing.Point(744, 6);
            ((System.Windows.Forms.Control)sequenceNumberEdit).Name = "sequenceNumberEdit";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).AllowMouseWheel = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties.MaskSettings).Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)((DevExpress.XtraEditors.TextEdit)sequenceNumberEdit).Properties.MaskSettings).Set("mask", "f0");
            ((System.Windows.Forms.Control)sequenceNumberEdit).Size = new System.Drawing.Size(142, 17);
            ((System.Windows.Forms.Control)sequenceNumberEdit).TabIndex = 28;
            // 
            // sequenceNumberStatic
            // 
            defaultToolTipController1.SetAllowHtmlText(((System.Windows.Forms.Control)sequenceNumberStatic), DevExpress.Utils.DefaultBoolean.Default);
            ((System.Windows.Forms.Control)sequenceNumberStatic).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            ((System.Windows.Forms.Control)sequenceNumberStatic).Font = new System.Drawing.Font("Tahoma", 8.25F);
            ((System.Windows.Forms.Control)sequenceNumberStatic).ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            sequenceNumberStatic.LinkedTo = sequenceNumberEdit;
            ((System.Windows.Forms.Control)sequenceNumberStatic).Location = new System.Drawing.Point(622, 6);
            ((System.Windows.Forms.Control)sequenceNumberStatic).Name = "sequenceNumberStatic";
            ((System.Windows.Forms.Control)sequenceNumberStatic).Size = new System.Drawing.Size(122, 17);
            ((System.Windows.Forms.Control)sequenceNumberStatic).TabIndex = 32;
            ((System.Windows.Forms.Control)sequenceNumberStatic).Text = "Nº do Aditivo";
            // 
            // txtId
            // 
            ((System.Windows.Forms.Control)txtId).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            txtId.DataSourceInformation = null;
            txtId.DataType = Obberel.UI.BoDataType.dt_SHORT_NUMBER;
            ((System.Windows.Forms.Control)txtId).Enabled = false;
            ((System.Windows.Forms.Control)txtId).Location = new System.Drawing.Point(744, 24);
            ((System.Windows.Forms.Control)txtId).Name = "txtId";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).AllowMouseWheel = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtId).Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)((DevExpress.XtraEditors.TextEdit)txtId).Properties.MaskSettings).Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)((DevExpress.XtraEditors.TextEdit)txtId).Properties.MaskSettings).Set("mask", "f0");
            ((System.Windows.Forms.Control)txtId).Size = new System.Drawing.Size(142, 17);
            ((System.Windows.Forms.Control)txtId).TabIndex = 29;
            // 
            // lblId
            // 
            defaultToolTipController1.SetAllowHtmlText(((System.Windows.Forms.Control)lblId), DevExpress.Utils.DefaultBoolean.Default);
            ((System.Windows.Forms.Control)lblId).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            ((System.Windows.Forms.Control)lblId).Font = new System.Drawing.Font("Tahoma", 8.25F);
            ((System.Windows.Forms.Control)lblId).ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblId.LinkedTo = txtId;
            ((System.Windows.Forms.Control)lblId).Location = new System.Drawing.Point(622, 24);
            ((System.Windows.Forms.Control)lblId).Name = "lblId";
            ((System.Windows.Forms.Control)lblId).Size = new System.Drawing.Size(122, 17);
            ((System.Windows.Forms.Control)lblId).TabIndex = 33;
            ((System.Windows.Forms.Control)lblId).Text = "Código Interno";
            // 
            // txtCardName
            // 
            txtCardName.DataSourceInformation = null;
            ((System.Windows.Forms.Control)txtCardName).Enabled = false;
            ((System.Windows.Forms.Control)txtCardName).Location = new System.Drawing.Point(242, 42);
            ((System.Windows.Forms.Control)txtCardName).Name = "txtCardName";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCardName).Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)txtCardName).Size = new System.Drawing.Size(271, 17);
            ((System.Windows.Forms.Control)txtCardName).TabIndex = 27;
            // 
            // txtCompanyName
            // 
            txtCompanyName.DataSourceInformation = null;
            ((System.Windows.Forms.Control)txtCompanyName).Location = new System.Drawing.Point(242, 24);
            ((System.Windows.Forms.Control)txtCompanyName).Name = "txtCompanyName";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCompanyName).Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCompanyName).Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCompanyName).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtCompanyName).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }

        /// <summary>
        /// Resolved in the constructor for this form. It runs the user and additive checks and
        /// performs the add or the update on OK.
        /// </summary>
        private readonly IContractAdditiveService _additiveService;
        /// <summary>
        /// Used only to check the byte length of a chosen attachment before it is kept.
        /// </summary>
        private readonly IFileHelper _fileHelper;
        /// <summary>
        /// The record edited in place. Controls are filled from it and written back into it, and
        /// the line grid works directly on its Lines list.
        /// </summary>
        private readonly ContractAdditive _additive;
        /// <summary>
        /// Read once by the additive's ContractId. It supplies the currency, the old company,
        /// payment terms and method, the old partner, the alternate number and, for a readjustment,
        /// the lines.
        /// </summary>
        private readonly Contract _contract;
        /// <summary>
        /// Header fields of the additive itself. The other three dictionaries bind the
        /// date-conclusion, multiple-adjustment and partner-change parts, each with its own record.
        /// </summary>
        private readonly Dictionary<string, Control> _bind = new Dictionary<string, Control>();
        private readonly Dictionary<string, Control> _bindDateConclusion = new Dictionary<string, Control>();
        private readonly Dictionary<string, Control> _bindMultipleAdjustments = new Dictionary<string, Control>();
        private readonly Dictionary<string, Control> _bindBusinessPartner = new Dictionary<string, Control>();
        /// <summary>
        /// Fixed in the constructor and read by SetEditable, the line grid's ReadOnly flag and
        /// DateConclusionChanged.
        /// </summary>
        private bool CanEditForm { get; }
        /// <summary>
        /// Set only while FillControls writes the date controls, so their change handlers do not
        /// treat those writes as user edits.
        /// </summary>
        private bool _fillingDates;
        /// <summary>
        /// Created in FillControls. cmdOK_Click takes its Lines back into the additive when adding.
        /// </summary>
        private GridViewEditable<ContractAdditiveLine> _lines;

        /// <summary>
        /// The order matters. The binds and grids must exist before FillControls fills them, pages
        /// are shown by type, and editability is applied after the values are in so it is not
        /// undone.
        /// </summary>
        public ContractAdditiveForm(ContractAdditive additive, BoFormMode formMode)
        {
            InitializeComponent();
            _additiveService = AppContractOneKernel.Resolve<IContractAdditiveService>(this);
            _fileHelper = AppContractOneKernel.Resolve<IFileHelper>(this);
            _additive = additive;
            _contract = new ContractQuery().GetContractById(additive.ContractId);

            // Runs before any control is filled. An exception here leaves the constructor, so the
            // form is never shown.
            _additiveService.ValidClassificationUser(_additive.ContractId);
            // A second multiple adjustment or partner change is refused before the new one opens.
            if (formMode == BoFormMode.fm_ADD_MODE && (_additive.IsMultipleAdjustments() || _additive.IsBusinessPartnerChange()))
                _additiveService.ValidAdditiveMultipleAdjustmentOrPartnerChange(_additive.ContractId);

            // A new additive is edited; a saved one only while it waits for approval or correction,
            // and never when a contract modification created it.
            CanEditForm = formMode == BoFormMode.fm_ADD_MODE ||
                          ((formMode == BoFormMode.fm_EDIT_MODE || formMode == BoFormMode.fm_UPDATE_MODE) &&
                           _additive.IsEditable() && !_additive.CreatedByContractModification);

            // InitializeControls fills the dictionaries and data sources that FillControls and
            // SetEditable rely on.
            InitializeControls();
            FillControls();
            ShowPageOfType();
            SetEditable();
            // The OK button mode comes from CanEditForm and the requested mode. For example, EDIT
            // on an editable additive becomes UPDATE, ADD stays ADD, and anything not editable
            // becomes VIEW, so OK only closes.
            UpdateFormMode(cmdOK, !CanEditForm ? BoFormMode.fm_VIEW_MODE
                : formMode == BoFormMode.fm_ADD_MODE ? BoFormMode.fm_ADD_MODE : BoFormMode.fm_UPDATE_MODE);
            SetAllText();
        }

        private void InitializeControls()
        {
            // One domain-table source shared by the combos and the grid formats below.
            var dbC1 = new DBContractOne();
            // Status and type combos are filled from their domain tables. Both are disabled later,
            // so they only display.
            cboStatus.FillValuesBy<ContractStatus, ContractStatusEnum>(dbC1);
            typeComboBox.FillValuesBy<ContractAdditiveType, ContractAdditiveTypeEnum>(dbC1);

            // The only currency offered is the contract's, or "R$" when it is null or empty. For
            // example, a contract with Currency "" shows R$. The combo is then locked on it.
            var currency = string.IsNullOrEmpty(_contract.Currency) ? "R$" : _contract.Currency;
            cboCurrency.ValidValues.Add(currency, currency);
            cboCurrency.Select(currency);
            cboCurrency.Enabled = false;

            // The dictionaries must be filled before a data source can be set on their controls.
            SetBinds();
            _bind.SetDataSourceInformation(_additive);
            _bindDateConclusion.SetDataSourceInformation(_additive.DateConclusion);
            _bindMultipleAdjustments.SetDataSourceInformation(_additive.MultipleAdjustments);
            // A new multiple adjustment changes the contract's current company, payment terms and method: they are its old ones
            // (as ContractAdditiveBatchForm.FillContractAdditiveMultipleAdjustmentByFormsAndAdd takes them).
            if (_additive.MultipleAdjustments.StateRecord == eState.New) { _additive.MultipleAdjustments.OldCompanyId = _contract.CompanyId; _additive.MultipleAdjustments.OldPaymentTerms = _contract.GroupNum.ToString(); _additive.MultipleAdjustments.OldPayMethod = _contract.PaymentMethod; }
            // The tick handlers and lookups of the multiple-adjustment page are set up before
            // FillControls writes its values.
            FormatMultipleAdjustments();
            // The contract's company, shown in the header, with its name.
            new ChooseFromListHelper(txtCompanyId, txtCompanyName, new TableQuery(DBContractOne.CreateObject<CompanySource>(), false), CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName, "Empresas".i18n()) { VisbleColumns = { CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName } };
            // The partner change is read (or made empty) only for the additives that show it; the page binds it whatever the type.
            if (_additive.AdditiveBusinessPartner == null) _additive.FillAdditiveBusinessPartner();
            // A new partner change replaces the contract's partner, kept as the old one; the new partner (of the contract's type) is looked up by its code or picked.
            if (_additive.AdditiveBusinessPartner.StateRecord == eState.New) { _additive.AdditiveBusinessPartner.OldCardCode = _contract.CardCode; _additive.AdditiveBusinessPartner.OldCardName = _contract.CardName; }
            // The partner list is limited to customers for a consumer contract and suppliers
            // otherwise, read from the current company database.
            new ChooseFromListHelper(txtNewBusPartnerCode, txtNewBusPartnerDesc, new ContractOne.DI.Sbo.BusinessPartnerService().GetBusinessPartner(_contract.IsConstumerContract() ? Obberel.DI.B1.BusinessPartners.eCardType.Customer : Obberel.DI.B1.BusinessPartners.eCardType.Supplier, Program.GetCompanyDb()), Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode, Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardName, "Parceiros de Negócios".i18n());
            // Bound after the partner part has been read or created and its old partner set.
            _bindBusinessPartner.SetDataSourceInformation(_additive.AdditiveBusinessPartner);

            // Columns come from the line's field definitions. The three id columns are hidden
            // because they only link the line to its additive and contract.
            serviceView.FormatGrid<ContractAdditiveLine>(dbC1);
            serviceView.SetVisible(new List<string>
            {
                ContractAdditiveLine.FieldsName.Id,
                ContractAdditiveLine.FieldsName.ContractAdditiveId,
                ContractAdditiveLine.FieldsName.ContractId,
            }, false);

            // Documents hide their ids, the received flag, archive link, comments and creation
            // date, leaving the other fields visible.
            viewDoc.FormatGrid<ContractAdditiveDocument>(dbC1);
            viewDoc.SetVisible(new List<string>
            {
                ContractAdditiveDocument.FieldsName.Id,
                ContractAdditiveDocument.FieldsName.ContractAdditiveId,
                ContractAdditiveDocument.FieldsName.Received,
                ContractAdditiveDocument.FieldsName.ArchiveId,
                ContractAdditiveDocument.FieldsName.Comments,
                ContractAdditiveDocument.FieldsName.DateAdd,
            }, false);
            // Moving to another document rebinds the attachment grid to that document's list.
            viewDoc.FocusedRowChanged += (s, e) => FillAttachments();
            // Any cell edit marks the focused document as modified so the save writes it.
            viewDoc.CellValueChanged += (s, e) => (viewDoc.GetFocusedRow() as ContractAdditiveDocument)?.SetModifyState();
            // Rows flagged for deletion are filtered out of view but stay in the list until the
            // save.
            viewDoc.CustomRowFilter += (s, e) => HideDeleted(grdDoc.DataSource as List<ContractAdditiveDocument>, e);

            // The attachment grid gets only file name and extension columns, both read-only,
            // because files are added and removed with the buttons.
            viewAtach.Columns.AddVisible(ContractAdditiveDocumentAttach.FieldsName.FileName, ContractAdditiveDocumentAttach.FieldsDescription.FileName);
            viewAtach.Columns.AddVisible(ContractAdditiveDocumentAttach.FieldsName.ExtensionFile, ContractAdditiveDocumentAttach.FieldsDescription.ExtensionFile);
            viewAtach.SetEditable(new List<string>
            {
                ContractAdditiveDocumentAttach.FieldsName.FileName,
                ContractAdditiveDocumentAttach.FieldsName.ExtensionFile
            }, false);
            viewAtach.CustomRowFilter += (s, e) => HideDeleted(grdAtach.DataSource as List<ContractAdditiveDocumentAttach>, e);
        }

        /// <summary>
        /// The multiple adjustments page as ContractAdditiveBatchForm's: a tick enables its code and name (Desconto de Participação
        /// and the partner change their sub-option; SetEvents, chk*_CheckChange), the new values are looked up (FormatChoses).
        /// </summary>
        private void FormatMultipleAdjustments()
        {
            // One handler on each of the six ticks recomputes every enabled state from all ticks.
            // A change to any tick leaves every code/name pair and sub-option consistent, whatever
            // order they are ticked in.
            foreach (var tick in new[] { chkCompanyId, chkPaymentTerms, chkPayMethod, chkWhsCode, chkAsForParticipation, chkChangePartner })
                tick.CheckedChanged += (s, e) =>
                {
                    txtNewCompanyId.Enabled = txtNewCompanyName.Enabled = chkCompanyId.Checked;
                    txtNewPaymentTerms.Enabled = txtNewPaymentTermsName.Enabled = chkPaymentTerms.Checked;
                    editTextPaymentMethodCode.Enabled = editTextPaymentMethodDesc.Enabled = chkPayMethod.Checked;
                    txtNewWhsCode.Enabled = txtNewWhsName.Enabled = chkWhsCode.Checked;
                    chkAccountsForParticipation.Enabled = chkAsForParticipation.Checked;
                    chkAllowChangePartner.Enabled = chkChangePartner.Checked;
                };

            // Payment terms, payment methods and warehouses are all read from the current company
            // database.
            var companyDb = Program.GetCompanyDb();
            var company = new ChooseFromListHelper(txtNewCompanyId, txtNewCompanyName, new TableQuery(DBContractOne.CreateObject<CompanySource>(), false), CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName, "Empresas".i18n());
            // The new-company list also shows each company's database column.
            company.VisbleColumns.AddRange(new[] { CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName, CompanySource.FieldsName.CompanyDb });
            new ChooseFromListHelper(txtNewPaymentTerms, txtNewPaymentTermsName, new TableQuery(new PaymentTerm(companyDb), false), PaymentTerm.FieldsName.GroupNum, PaymentTerm.FieldsName.PymntGroup, "Condições de pagamento".i18n());
            new ChooseFromListHelper(editTextPaymentMethodCode, editTextPaymentMethodDesc, new TableQuery(new PaymentMethod(companyDb), false), PaymentMethod.FieldsName.PayMethCod, PaymentMethod.FieldsName.Descript, "Formas de pagamento".i18n());
            var warehouses = AppContractOneKernel.Resolve<IWarehouseRepository>(this);
            // The starting query is replaced before every lookup by the handler below.
            var stock = new ChooseFromListHelper(txtNewWhsCode, txtNewWhsName, warehouses.GetQueryBy(0, companyDb), Warehouse.FieldsName.WhsCode, Warehouse.FieldsName.WhsName, "Depósitos".i18n());
            // The list holds the active warehouses of the business place of the new company (the contract's while the company is not changed).
            stock.BeforeTryGetRecord += (s, e) =>
            {
                try
                {
                    // With a company change ticked but no company typed, there is no place to list
                    // warehouses from, so the lookup is refused with a message.
                    if (chkCompanyId.Checked && string.IsNullOrEmpty(txtNewCompanyId.Text))
                        throw new Exception("Empresa não informada.".i18n());
                    // Without a company change, the warehouses follow the contract's own company.
                    var companyId = chkCompanyId.Checked ? txtNewCompanyId.Text.To<int>() : _contract.CompanyId;
                    // The company record gives its business place, whose active warehouses become
                    // the list.
                    stock.Query = warehouses.GetQueryActivesBy(DBContractOne.GetByKey<CompanySource>(companyId, "Empresa".i18n()).BusinessPlaceId, companyDb);
                }
                catch (Exception ex)
                {
                    // Cancelling stops the lookup, and the error is shown instead of an empty
                    // list.
                    e.Cancel = true;
                    ShowMessageError(ex, false);
                }
            };
        }

        /// <summary>Rows marked for deletion stay in their list until the save, out of sight.</summary>
        private static void HideDeleted<T>(List<T> rows, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e) where T : TableAdapter
        {
            // Guards against a list that is not yet set or a row index outside it, leaving the
            // grid's own filtering in place.
            if (rows == null || e.ListSourceRow < 0 || e.ListSourceRow >= rows.Count) return;
            if (rows[e.ListSourceRow].StateRecord != eState.Delete) return;
            // Handled tells the grid to use this Visible value rather than its own filter result.
            e.Visible = false;
            e.Handled = true;
        }

        /// <summary>Each key is a field of the record the dictionary binds (the additive or one of its parts).</summary>
        private void SetBinds()
        {
            // The header's keys are fields of ContractAdditive. The alternate number and company
            // name are not bound; they are filled separately.
            _bind.Add(ContractAdditive.FieldsName.Id, txtId);
            _bind.Add(ContractAdditive.FieldsName.ContractId, txtContractId);
            _bind.Add(ContractAdditive.FieldsName.SequenceNumber, sequenceNumberEdit);
            _bind.Add(ContractAdditive.FieldsName.StatusId, cboStatus);
            _bind.Add(ContractAdditive.FieldsName.DateAdd, txtDocDate);
            _bind.Add(ContractAdditive.FieldsName.Comments, txtComments);
            _bind.Add(ContractAdditive.FieldsName.CardCode, txtCardCode);
            _bind.Add(ContractAdditive.FieldsName.CardName, txtCardName);
            _bind.Add(ContractAdditive.FieldsName.CompanyId, txtCompanyId);
            _bind.Add(ContractAdditive.FieldsName.TypeId, typeComboBox);
            _bind.Add(ContractAdditive.FieldsName.DocTotal, editTextDocTotal);
            _bind.Add(ContractAdditive.FieldsName.DocEntrySbo, txtDocEntry);

            // Old and new start and end dates. The old ones are disabled in SetEditable, so only
            // the new ones are typed.
            _bindDateConclusion.Add(ContractAdditiveDateConclusion.FieldsName.OldDate, oldDateEditDateTime);
            _bindDateConclusion.Add(ContractAdditiveDateConclusion.FieldsName.NewDate, newDateEditDateTime);
            _bindDateConclusion.Add(ContractAdditiveDateConclusion.FieldsName.OldDateEnd, oldDateTimeDateEnd);
            _bindDateConclusion.Add(ContractAdditiveDateConclusion.FieldsName.NewDateEnd, newDateTimeDateEnd);

            // Each tick is bound with its old value, where one is kept, and its new value, so the
            // saved record shows which changes were chosen.
            _bindMultipleAdjustments.Add(ContractAdditiveMultipleAdjustment.FieldsName.ChkCompanyId, chkCompanyId);
            _bindMultipleAdjustments.Add(ContractAdditiveMultipleAdjustment.FieldsName.OldCompanyId, txtOldCompanyId);
            _bindMultipleAdjustments.Add(ContractAdditiveMultipleAdjustment.FieldsName.NewCompanyId, txtNewCompanyId);
            _bindMultipleAdjustments.Add(ContractAdditiveMultipleAdjustment.FieldsName.ChkPaymentTerms, chkPaymentTerms);
            _bindMultipleAdjustments.Add(ContractAdditiveMultipleAdjustment.FieldsName.OldPaymentTerms, txtOldPaymentTerms);
            _bindMultipleAdjustments.Add(ContractAdditiveMultipleAdjustment.FieldsName.NewPaymentTerms, txtNewPaymentTerms);
            _bindMultipleAdjustments.Add(ContractAdditiveMultipleAdjustment.FieldsName.ChkPayMethod, chkPayMethod);
            _bindMultipleAdjustments.Add(ContractAdditiveMultipleAdjustment.FieldsName.NewPayMethod, editTextPaymentMethodCode);
            _bindMultipleAdjustments.Add(ContractAdditiveMultipleAdjustment.FieldsName.ChkWhsCode, chkWhsCode);
            _bindMultipleAdjustments.Add(ContractAdditiveMultipleAdjustment.FieldsName.NewWhsCode, txtNewWhsCode);
            _bindMultipleAdjustments.Add(ContractAdditiveMultipleAdjustment.FieldsName.ChkAsForParticipation, chkAsForParticipation);
            _bindMultipleAdjustments.Add(ContractAdditiveMultipleAdjustment.FieldsName.ChkAccountsForParticipation, chkAccountsForParticipation);
            _bindMultipleAdjustments.Add(ContractAdditiveMultipleAdjustment.FieldsName.ChkChangePartner, chkChangePartner);
            _bindMultipleAdjustments.Add(ContractAdditiveMultipleAdjustment.FieldsName.ChkAllowChangePartner, chkAllowChangePartner);

            // Only the new partner and the apportionment option are typed. The old partner is set
            // from the contract in InitializeControls.
            _bindBusinessPartner.Add(AdditiveBusinessPartner.FieldsName.NewCardCode, txtNewBusPartnerCode);
            _bindBusinessPartner.Add(AdditiveBusinessPartner.FieldsName.NewCardName, txtNewBusPartnerDesc);
            _bindBusinessPartner.Add(AdditiveBusinessPartner.FieldsName.ChangeApportionment, chkChangeApportionment);
        }

        private void FillControls()
        {
            // The header is filled first, so the parts below can rely on it.
            _bind.FillControls(_additive);
            // The dates shown are the record's (the contract's current ones): no date typed by the user.
            _fillingDates = true;
            _bindDateConclusion.FillControls(_additive.DateConclusion);
            _fillingDates = false;
            // The multiple-adjustment and partner parts are filled whatever the additive's type.
            // Only the matching page is visible.
            _bindMultipleAdjustments.FillControls(_additive.MultipleAdjustments);
            _bindBusinessPartner.FillControls(_additive.AdditiveBusinessPartner);
            // The alternate number comes from the contract and is not written back on save.
            txtAlternateNumber.Text = _contract.AlternateNumber;

            // A new readjustment's lines are the contract's, each readjusted by the % Aditivo typed on the Ajuste page.
            if (_additive.IsAdditiveOfReadjust() && _additive.Lines.Count == 0)
                foreach (var contractLine in _contract.Lines)
                {
                    // Each contract line becomes a new additive line of the additive's type,
                    // marked as coming from the additive.
                    var line = DBContractOne.CreateObject<ContractAdditiveLine>();
                    line.TypeEnum = _additive.TypeEnum;
                    line.FillByContractLine(contractLine);
                    line.SourceEnum = LineSourceNum.Additive;
                    _additive.Lines.Add(line);
                }
            // Service lines are typed in the grid (the item chosen from its list): a new one is the additive's.
            // Its coded columns list their records, picked and shown by name, as the customer additive's lines do.
            var lists = new GridViewExtensionsHelper(Program.GetCompanyDb());
            var dbC1 = new DBContractOne();
            // All editable columns of the line grid get their lookup lists here. The grid is
            // read-only when the form cannot be edited.
            _lines = new GridViewEditable<ContractAdditiveLine>(serviceView, _additive.Lines, lists.MeasurementByExtension(), lists.UnitMeasureExtension(), lists.LineSourceExtension(), lists.UsageExtension(),
                lists.BillingTypeExtension(), lists.RecurrenceTypeExtension(), lists.WhsCodeExtension(), lists.FinancialIndexExtension(), lists.ProjectCodeExtension(), lists.SalesPersonExtension(),
                lists.ReadjustmentValueTypeExtension(), lists.CalculationTypeExprension(), lists.GetSaleRepValueSource(), lists.GuaranteedMinimumTypeExtension(),
                Extensions.GridViewExtensionAdapter.CreateFormatGridParam<MinimumValueType>(dbC1, ContractAdditiveLine.FieldsName.MinimumValueTypeId, TableAdapterDomain<MinimumValueTypeEnum>.FieldsName.ID, TableAdapterDomain<MinimumValueTypeEnum>.FieldsName.Description),
                Extensions.GridViewExtensionAdapter.CreateFormatGridParam<ProductPriceSource>(dbC1, ContractAdditiveLine.FieldsName.ProductPriceSource, TableAdapterDomain<ProductPriceSourceEnum>.FieldsName.ID, TableAdapterDomain<ProductPriceSourceEnum>.FieldsName.Description),
                new KeyValuePair<string, Dictionary<object, string>>(ContractAdditiveLine.FieldsName.Segment, ContractSboService.GetUserFieldValuesFromSegment())) { ReadOnly = !CanEditForm };
            // A row added in the grid gets the additive's source and type and a TaxRate of 100
            // before it is typed.
            _lines.OnAddList += (s, e) => { if (e.item is ContractAdditiveLine line) { line.SourceEnum = LineSourceNum.Additive; line.TypeEnum = _additive.TypeEnum; line.TaxRate = 100m; } };
            // The total follows the lines (less the removed ones) as they are typed, added and removed.
            _lines.OnChangeList += (s, e) =>
            {
                // For example, lines of 100, 50 (removed) and 30 give a DocTotal of 130.
                _additive.DocTotal = _lines.Lines.Where(c => c.StateRecord != eState.Remove).Sum(c => c.LineTotalBalance);
                // Only the DocTotal control is refreshed, so other header values being typed are
                // not overwritten.
                _bind.FillControl(_additive.Collumns[ContractAdditive.FieldsName.DocTotal]);
            };
            // Item code and name columns share one item lookup, like the header's code and name
            // pairs.
            new ChooseFromListHelper(serviceView.Columns[ContractAdditiveLine.FieldsName.ItemCode], serviceView.Columns[ContractAdditiveLine.FieldsName.ItemName], new TableQuery(new Obberel.DI.B1.Itens.Item(Program.GetCompanyDb()), false), Obberel.DI.B1.Itens.Item.FieldsName.ItemCode, Obberel.DI.B1.Itens.Item.FieldsName.ItemName, "Itens".i18n());
            // A line's item, instalments, apportionment, sale-report ranges and negotiation open their windows, as the customer additive's lines do.
            serviceView.Columns[ContractAdditiveLine.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);
            serviceView.Columns[ContractAdditiveLine.FieldsName.InstallmentsTotal].SetLinkedButton((s, e) => ShowLineWindow(line =>
            {
                // The count typed in the cell (1 for none) makes the line's instalments again before they are shown.
                var count = Math.Max(serviceView.EditingValue.To<int>(), 1);
                // The instalments are rebuilt only when the count changed or there are none. For
                // example, typing 0 gives a count of 1, and an existing single instalment is kept.
                if (line.InstallmentsTotal != count || line.Installments.IsEmpty())
                {
                    // Order matters: set the count, check the recurrence and single-instalment
                    // quantity, rebuild the instalments, then derive billing dates from them.
                    line.InstallmentsTotal = count;
                    line.AssertRecurrenceType();
                    line.AssertInstallmentsQuantityForSingleInstallment();
                    line.RefreshInstallments();
                    line.SetDateBillingFromInstallments(line.BillingMonth, line.BillingDay);
                }
                // The returned window is shown without blocking by ShowLineWindow.
                return new ContractAdditiveInstallmentsForm(line, _additive);
            }), false);
            serviceView.Columns[ContractAdditiveLine.FieldsName.ApportionmentEffectiveId].SetLinkedButton((s, e) => ShowLineWindow(line =>
            {
                // An apportionment that fails validation throws before the window opens, and the
                // message goes to the status bar.
                _additive.ValidateApportionment(line);
                using (var form = new ContractAdditiveContractAdditiveApportionmentForm(_additive, true))
                    form.ShowDialog(this);
                // The modal window has already closed here, so nothing more is shown.
                return null;
            }), false);
            // A line not billed by the required calculation type throws instead of opening the
            // ranges window.
            serviceView.Columns[ContractAdditiveLine.FieldsName.SaleReportValueSource].SetLinkedButton((s, e) => ShowLineWindow(line => line.CanUseSaleRepRange() ? new AdditiveLineSaleRepRanges.AdditiveLineSaleRepRangeForm(_additive, line)
                : throw new Exception("Processo disponível apenas para itens faturados por \"Cálculo\" e tipo de cálculo \"Informativo de Venda\" ou definido pelo usuário.".i18n())), false);
            serviceView.Columns[ContractAdditiveLine.FieldsName.CalculationTypeId].SetLinkedButton((s, e) => ShowLineWindow(line => new AdditiveLineNegotiationForm(_additive, line)), false);
            // The Ajuste page shows the same grid of the additive's lines, only % Aditivo typed.
            if (_additive.IsAdditiveOfReadjust())
            {
                // A control has one parent, so adding the grid here moves it off the services
                // page.
                readjustedPage.Controls.Add(serviceGrid);
                // Only the additive percent stays editable for a readjustment.
                serviceView.SetEditableOnly(new[] { ContractAdditiveLine.FieldsName.AdditivePercent });
                // No new-line row is offered for a readjustment.
                serviceView.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            }
            // The attachments of each document are read before the grid shows them.
            _additive.Docs.ForEach(c => c.FillAttachments());
            // The grid works on the additive's own list, so add and remove change it directly.
            grdDoc.DataSource = _additive.Docs;
            // Fills the attachment grid for whichever document is focused after binding.
            FillAttachments();
        }

        /// <summary>The window of the focused line, shown; what refuses it goes to the status bar.</summary>
        private void ShowLineWindow(Func<ContractAdditiveLine, System.Windows.Forms.Form> window)
        {
            try
            {
                // Nothing opens when no line is focused, or when the factory returns null.
                if (serviceView.GetFocusedRow() is ContractAdditiveLine line) window(line)?.Show();
            }
            catch (Exception ex)
            {
                // Errors from the factory or the window show in the status bar instead of a
                // dialog.
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>Only the page of the additive's type is shown, with the documents page.</summary>
        private void ShowPageOfType()
        {
            // Each page follows one type test. The documents page is not touched here and stays
            // visible.
            servicePage.PageVisible = _additive.IsServiceAdditiveOrReativationAdditive();
            readjustedPage.PageVisible = _additive.IsAdditiveOfReadjust();
            dateConclusionPage.PageVisible = _additive.IsDateConclusion();
            multipleAdjustmentsPage.PageVisible = _additive.IsMultipleAdjustments();
            pageBusPartnerChange.PageVisible = _additive.IsBusinessPartnerChange();
        }

        private void SetEditable()
        {
            // The header identifies the additive: it is never typed here.
            txtId.Enabled = txtContractId.Enabled = txtAlternateNumber.Enabled = sequenceNumberEdit.Enabled = false;
            txtCardCode.Enabled = txtCardName.Enabled = txtCompanyId.Enabled = txtCompanyName.Enabled = false;
            cboStatus.Enabled = typeComboBox.Enabled = editTextDocTotal.Enabled = txtDocEntry.Enabled = false;
            // Old values come from the contract or the saved record, so they are shown only.
            oldDateEditDateTime.Enabled = oldDateTimeDateEnd.Enabled = txtOldCompanyId.Enabled = txtOldPaymentTerms.Enabled = false;

            // Everything typed by the user follows CanEditForm: date, comments, new dates, both
            // change pages, document buttons and grid editing.
            txtDocDate.Enabled = txtComments.Enabled = CanEditForm;
            newDateEditDateTime.Enabled = newDateTimeDateEnd.Enabled = CanEditForm;
            multipleAdjustmentsPage.Enabled = pageBusPartnerChange.Enabled = CanEditForm;
            buttonCopyFrom.Enabled = buttonNewDoc.Enabled = buttonRemoveDoc.Enabled = CanEditForm;
            buttonNewAttachFile.Enabled = buttonRemoveAttachFile.Enabled = CanEditForm;
            serviceView.OptionsBehavior.Editable = viewDoc.OptionsBehavior.Editable = CanEditForm;
        }

        private void typeComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The designer wires this handler, so it can fire inside InitializeComponent
                // before the additive is set.
                if (_additive == null) return;
                ShowPageOfType();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void txtCardCode_EditValueChanged(object sender, EventArgs e)
        {
            // Raised while the designer builds the controls too, before the link exists.
            if (lnkCardCode == null) return;
            // The link is enabled only when there is a card code to open.
            lnkCardCode.Enabled = !string.IsNullOrEmpty(txtCardCode.Text);
        }

        private void newDateTimeDateEnd_EditValueChanged(object sender, EventArgs e)
        {
            DateConclusionChanged();
        }

        private void newDateEditDateTime_EditValueChanged(object sender, EventArgs e)
        {
            DateConclusionChanged();
        }

        /// <summary>A new date typed by the user marks the saved date record for update.</summary>
        private void DateConclusionChanged()
        {
            try
            {
                // Skipped when nothing can be edited and while FillControls writes the dates, so
                // loading alone never marks the record changed.
                if (_additive == null || !CanEditForm || _fillingDates) return;
                // All four date controls are copied back, including the old ones.
                _bindDateConclusion.FillClass(_additive.DateConclusion);
                _additive.ModifyStateDateConclusion();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // In view or OK mode the button only closes with an OK result, writing nothing.
                if (FormMode == BoFormMode.fm_VIEW_MODE || FormMode == BoFormMode.fm_OK_MODE)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                // The header is always copied back. Each part is copied only when it matches the
                // additive's type, so the hidden pages' values are not taken.
                _bind.FillClass(_additive);
                if (_additive.IsDateConclusion()) _bindDateConclusion.FillClass(_additive.DateConclusion);
                if (_additive.IsMultipleAdjustments()) _bindMultipleAdjustments.FillClass(_additive.MultipleAdjustments);
                if (_additive.IsBusinessPartnerChange()) _bindBusinessPartner.FillClass(_additive.AdditiveBusinessPartner);

                Cursor.Current = Cursors.WaitCursor;
                if (FormMode == BoFormMode.fm_ADD_MODE)
                {
                    // A readjustment refused for want of a % keeps none of its lines: they are the grid's again.
                    _additive.Lines = _lines.Lines;
                    // Product availability is checked before the transaction opens, in both the
                    // add and the update path.
                    _additive.ValidAvailableProduct();
                    // Complete is reached only when the add returns without throwing. The
                    // exception goes to the catch below.
                    using (var trans = TransManager.GetTrans())
                    {
                        _additiveService.AddAdditive(_additive);
                        trans.Complete();
                    }
                    // A success message is shown only after an add. An update closes silently.
                    ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                }
                else
                {
                    _additive.ValidAvailableProduct();
                    using (var trans = TransManager.GetTrans())
                    {
                        // Saves the additive with its lines on the update path.
                        _additiveService.UpdateAdditiveAndLines(_additive);
                        trans.Complete();
                    }
                }
                Cursor.Current = Cursors.Default;
                // Switches the button to view mode before the form closes with OK.
                UpdateFormMode(cmdOK, BoFormMode.fm_VIEW_MODE);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // The cursor is reset and the form stays open with the user's values, so OK can be
                // pressed again.
                Cursor.Current = Cursors.Default;
                ShowMessageError(ex);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonNewDoc_Click(object sender, EventArgs e)
        {
            try
            {
                // The new document is added to the additive's list, which is the grid's data
                // source, then the grid is refreshed.
                _additive.Docs.Add(DBContractOne.CreateObject<ContractAdditiveDocument>());
                viewDoc.RefreshData();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void buttonRemoveDoc_Click(object sender, EventArgs e)
        {
            try
            {
                // Fails with a message when no document row is focused.
                if (!(viewDoc.GetFocusedRow() is ContractAdditiveDocument doc))
                    throw new Exception("Selecione uma linha".i18n());

                // A document not saved yet leaves the list; a saved one is deleted on save.
                if (doc.StateRecord == eState.New)
                    _additive.Docs.Remove(doc);
                else
                    doc.StateRecord = eState.Delete;
                // The refresh runs the row filter, hiding a flagged document. The attachment grid
                // then follows the new focus.
                viewDoc.RefreshData();
                FillAttachments();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void buttonNewAttachFile_Click(object sender, EventArgs e)
        {
            try
            {
                if (!(viewDoc.GetFocusedRow() is ContractAdditiveDocument doc))
                    throw new Exception("Selecione uma linha".i18n());

                using (var openFileDialog = new OpenFileDialog())
                {
                    // A cancelled dialog ends the click without changes.
                    if (openFileDialog.ShowDialog(this) != DialogResult.OK) return;
                    // The whole file is read into memory and its length checked before an
                    // attachment is created.
                    var buffer = File.ReadAllBytes(openFileDialog.FileName);
                    _fileHelper.ValidFileLenght(buffer.Length, 100);

                    var atach = DBContractOne.CreateObject<ContractAdditiveDocumentAttach>();
                    // The attachment holds the bytes in memory; GetExtension keeps the leading
                    // dot, so a file "a.pdf" gives ".pdf".
                    atach.Archive = new MemoryStream(buffer);
                    atach.FileName = Path.GetFileName(openFileDialog.FileName);
                    atach.ExtensionFile = Path.GetExtension(openFileDialog.FileName);
                    doc.Attachments.Add(atach);
                    // The document is marked modified so the save includes its new attachment.
                    doc.SetModifyState();
                }
                FillAttachments();
                viewDoc.RefreshData();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void buttonRemoveAttachFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Both a document and one of its attachments must be focused.
                if (!(viewDoc.GetFocusedRow() is ContractAdditiveDocument doc))
                    throw new Exception("Selecione um documento".i18n());
                if (!(viewAtach.GetFocusedRow() is ContractAdditiveDocumentAttach atach))
                    throw new Exception("Selecione um anexo".i18n());

                // An unsaved attachment simply leaves the list. A saved one is flagged and hidden
                // until the save.
                if (atach.StateRecord == eState.New)
                    doc.Attachments.Remove(atach);
                else
                    atach.StateRecord = eState.Delete;
                // The owning document is marked modified so the removal is saved with it.
                doc.SetModifyState();
                viewDoc.RefreshData();
                FillAttachments();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>Opens a saved attachment with the program the system has for its type.</summary>
        private void viewArchiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!(viewAtach.GetFocusedRow() is ContractAdditiveDocumentAttach atach))
                    throw new Exception("Selecione um anexo".i18n());

                // The file bytes are read from the archive record the attachment links to, so only
                // a saved attachment can be opened.
                var file = DBContractOne.GetByKey<Archive>(atach.ArchiveId);
                if (file is null)
                    throw new Exception("Arquivo não encontrado".i18n());

                // GetTempFileName creates an empty temporary file. Its name is reused with the
                // attachment's extension, for example "tmp1A.tmp" becomes "tmp1A.pdf", and the
                // empty original is deleted.
                var tempFile = Path.GetTempFileName();
                var renamedFile = Path.ChangeExtension(tempFile, atach.ExtensionFile);
                File.Delete(tempFile);
                // The written copy is opened by the system's default program for that extension.
                File.WriteAllBytes(renamedFile, file.File.ToArray());
                DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(renamedFile);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>The attachments of the focused document.</summary>
        private void FillAttachments()
        {
            // With no focused document the grid gets a null source and shows no rows.
            var doc = viewDoc.GetFocusedRow() as ContractAdditiveDocument;
            grdAtach.DataSource = doc?.Attachments;
            // The refresh reapplies the row filter, so attachments flagged for deletion stay
            // hidden.
            viewAtach.RefreshData();
        }
    }
}
