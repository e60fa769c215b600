using CrystalDecisions.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using Obberel.UI;
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts.Additivies
{
    public partial class ContractAdditiveForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        /// <summary>The components the designer creates (bar manager, menus, tool tips), disposed with the screen.</summary>
        private System.ComponentModel.IContainer components = null;

        private Obberel.UI.SpliContainer splitClient;
        private Obberel.UI.LinkedButton lbDocEntry;
        private Obberel.UI.EditText txtDocEntry;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonSalesQuotation;
        private DevExpress.XtraBars.BarButtonItem barButtonPurchaseQuotation;
        private DevExpress.XtraBars.BarButtonItem barButtonPurchaseOrder;
        private DevExpress.XtraBars.BarButtonItem barButtonPurchaseRequest;
        private Obberel.UI.StaticText staticTextDocEntry;
        private Obberel.UI.ComboBox cboCurrency;
        private Obberel.UI.StaticText staticText17;
        private Obberel.UI.EditDateTime txtDocDate;
        private Obberel.UI.StaticText lblDocDate;
        private Obberel.UI.ComboBox typeComboBox;
        private Obberel.UI.ComboBox cboStatus;
        private Obberel.UI.StaticText typeStatic;
        private Obberel.UI.StaticText lblStatus;
        private Obberel.UI.EditText sequenceNumberEdit;
        private Obberel.UI.StaticText sequenceNumberStatic;
        private Obberel.UI.EditText txtId;
        private Obberel.UI.StaticText lblId;
        private Obberel.UI.EditTextButton txtCardName;
        private Obberel.UI.EditTextButton txtCompanyName;
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.EditTextButton txtAlternateNumber;
        private Obberel.UI.LinkedButton lnkContract;
        private Obberel.UI.EditText txtContractId;
        private Obberel.UI.StaticText lblContractId;
        private Obberel.UI.StaticText lblAlternateNumber;
        private Obberel.UI.LinkedButton lnkCardCode;
        private Obberel.UI.EditText txtCardCode;
        private Obberel.UI.StaticText lblCompany;
        private Obberel.UI.StaticText lblCardCode;
        private Obberel.UI.SpliContainer splitContent;
        private Obberel.UI.TabControl additivePageControl;
        private DevExpress.XtraTab.XtraTabPage servicePage;
        private Obberel.UI.DataGrid serviceGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView serviceView;
        private DevExpress.XtraTab.XtraTabPage dateConclusionPage;
        private Obberel.UI.EditDateTime newDateTimeDateEnd;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.EditDateTime oldDateTimeDateEnd;
        private Obberel.UI.StaticText staticText5;
        private Obberel.UI.EditDateTime newDateEditDateTime;
        private Obberel.UI.StaticText newDateEditStatic;
        private Obberel.UI.EditDateTime oldDateEditDateTime;
        private Obberel.UI.StaticText oldDateStatic;
        private DevExpress.XtraTab.XtraTabPage readjustedPage;
        private DevExpress.XtraTab.XtraTabPage multipleAdjustmentsPage;
        private Obberel.UI.CheckBox chkAllowChangePartner;
        private Obberel.UI.CheckBox chkChangePartner;
        private Obberel.UI.EditTextButton editTextPaymentMethodDesc;
        private Obberel.UI.EditText editTextPaymentMethodCode;
        private Obberel.UI.StaticText staticText7;
        private Obberel.UI.CheckBox chkAccountsForParticipation;
        private Obberel.UI.CheckBox chkAsForParticipation;
        private Obberel.UI.CheckBox chkWhsCode;
        private Obberel.UI.EditTextButton txtNewWhsName;
        private Obberel.UI.EditText txtNewWhsCode;
        private Obberel.UI.StaticText lbWhsCode;
        private Obberel.UI.EditTextButton txtNewCompanyName;
        private Obberel.UI.EditText txtNewCompanyId;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.CheckBox chkPayMethod;
        private Obberel.UI.CheckBox chkPaymentTerms;
        private Obberel.UI.CheckBox chkCompanyId;
        private Obberel.UI.EditTextButton txtNewPaymentTermsName;
        private Obberel.UI.EditText txtNewPaymentTerms;
        private Obberel.UI.StaticText staticTextGroupNum;
        private Obberel.UI.EditText txtOldCompanyId;
        private Obberel.UI.EditText txtOldPaymentTerms;
        private DevExpress.XtraTab.XtraTabPage pageDoc;
        private System.Windows.Forms.Panel panel1;
        private Obberel.UI.SpliContainer splitDocs;
        private Obberel.UI.Button buttonRemoveDoc;
        private Obberel.UI.Button buttonNewDoc;
        private Obberel.UI.DataGrid grdDoc;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDoc;
        private Obberel.UI.StaticText lblDocs;
        private Obberel.UI.Button buttonRemoveAttachFile;
        private Obberel.UI.Button buttonNewAttachFile;
        private Obberel.UI.DataGrid grdAtach;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAttach;
        private System.Windows.Forms.ToolStripMenuItem viewArchiveToolStripMenuItem;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAtach;
        private Obberel.UI.StaticText lblAttach;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
        private Obberel.UI.CheckBox chkChangeApportionment;
        private Obberel.UI.StaticText staticText6;
        private Obberel.UI.EditText txtCountyAndState;
        private Obberel.UI.LinkedButton linkedButton1;
        private Obberel.UI.EditText txtNewBusPartnerCode;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.StaticText currTot;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.EditText editTextDocTotal;
        private Obberel.UI.StaticText lblComments;
        private Obberel.UI.EditMemo txtComments;
        private DevExpress.XtraTab.XtraTabPage pageBusPartnerChange;
        private Obberel.UI.EditTextButton txtNewBusPartnerDesc;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOK;
        private DevExpress.XtraEditors.DropDownButton buttonCopyFrom;
        private DevExpress.XtraBars.PopupMenu popupMenu1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponentPart2()
        {
            this.txtCompanyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AutoHeight = false;
            this.txtCompanyName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.txtCompanyName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)(this.txtCompanyName)).Size = new System.Drawing.Size(271, 17);
            ((System.Windows.Forms.Control)(this.txtCompanyName)).TabIndex = 26;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            ((System.Windows.Forms.Control)(this.txtCompanyId)).Location = new System.Drawing.Point(143, 24);
            ((System.Windows.Forms.Control)(this.txtCompanyId)).Name = "txtCompanyId";
            this.txtCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            this.txtCompanyId.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AutoHeight = false;
            this.txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)(this.txtCompanyId)).Size = new System.Drawing.Size(97, 17);
            ((System.Windows.Forms.Control)(this.txtCompanyId)).TabIndex = 25;
            // 
            // txtAlternateNumber
            // 
            this.txtAlternateNumber.DataSourceInformation = null;
            ((System.Windows.Forms.Control)(this.txtAlternateNumber)).Enabled = false;
            ((System.Windows.Forms.Control)(this.txtAlternateNumber)).Location = new System.Drawing.Point(392, 6);
            ((System.Windows.Forms.Control)(this.txtAlternateNumber)).Name = "txtAlternateNumber";
            this.txtAlternateNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            this.txtAlternateNumber.Properties.Appearance.Options.UseFont = true;
            this.txtAlternateNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AutoHeight = false;
            this.txtAlternateNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.txtAlternateNumber.Properties.DisplayFormat.FormatString = "f0";
            this.txtAlternateNumber.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAlternateNumber.Properties.EditFormat.FormatString = "f0";
            this.txtAlternateNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)(this.txtAlternateNumber)).Size = new System.Drawing.Size(121, 17);
            ((System.Windows.Forms.Control)(this.txtAlternateNumber)).TabIndex = 24;
            // 
            // lnkContract
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lnkContract, DevExpress.Utils.DefaultBoolean.Default);
            this.lnkContract.LinkedTo = this.txtContractId;
            ((System.Windows.Forms.Control)(this.lnkContract)).Location = new System.Drawing.Point(121, 6);
            ((System.Windows.Forms.Control)(this.lnkContract)).Name = "lnkContract";
            ((System.Windows.Forms.Control)(this.lnkContract)).Size = new System.Drawing.Size(16, 14);
            ((System.Windows.Forms.Control)(this.lnkContract)).TabIndex = 23;
            ((System.Windows.Forms.Control)(this.lnkContract)).Text = "lnkContract";
            // 
            // txtContractId
            // 
            this.txtContractId.DataSourceInformation = null;
            this.txtContractId.DataType = default(Obberel.UI.BoDataType);
            ((System.Windows.Forms.Control)(this.txtContractId)).Enabled = false;
            ((System.Windows.Forms.Control)(this.txtContractId)).Location = new System.Drawing.Point(143, 6);
            ((System.Windows.Forms.Control)(this.txtContractId)).Name = "txtContractId";
            this.txtContractId.Properties.AllowMouseWheel = false;
            this.txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            this.txtContractId.Properties.Appearance.Options.UseFont = true;
            this.txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtContractId.Properties.AutoHeight = false;
            this.txtContractId.Properties.DisplayFormat.FormatString = "f0";
            this.txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.EditFormat.FormatString = "f0";
            this.txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.Mask.EditMask = "f0";
            this.txtContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            ((System.Windows.Forms.Control)(this.txtContractId)).Size = new System.Drawing.Size(97, 17);
            ((System.Windows.Forms.Control)(this.txtContractId)).TabIndex = 20;
            // 
            // lblContractId
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblContractId, DevExpress.Utils.DefaultBoolean.Default);
            this.lblContractId.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblContractId.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblContractId.LinkedTo = this.txtContractId;
            ((System.Windows.Forms.Control)(this.lblContractId)).Location = new System.Drawing.Point(4, 6);
            ((System.Windows.Forms.Control)(this.lblContractId)).Name = "lblContractId";
            ((System.Windows.Forms.Control)(this.lblContractId)).Size = new System.Drawing.Size(139, 17);
            ((System.Windows.Forms.Control)(this.lblContractId)).TabIndex = 21;
            ((System.Windows.Forms.Control)(this.lblContractId)).Text = "Nº do Contrato";
            // 
            // lblAlternateNumber
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblAlternateNumber, DevExpress.Utils.DefaultBoolean.Default);
            this.lblAlternateNumber.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblAlternateNumber.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblAlternateNumber.LinkedTo = this.txtAlternateNumber;
            ((System.Windows.Forms.Control)(this.lblAlternateNumber)).Location = new System.Drawing.Point(242, 6);
            ((System.Windows.Forms.Control)(this.lblAlternateNumber)).Name = "lblAlternateNumber";
            ((System.Windows.Forms.Control)(this.lblAlternateNumber)).Size = new System.Drawing.Size(150, 17);
            ((System.Windows.Forms.Control)(this.lblAlternateNumber)).TabIndex = 12;
            ((System.Windows.Forms.Control)(this.lblAlternateNumber)).Text = "Nº Alternativo";
            // 
            // lnkCardCode
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lnkCardCode, DevExpress.Utils.DefaultBoolean.Default);
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_BusinessPartner;
            this.lnkCardCode.LinkedTo = this.txtCardCode;
            ((System.Windows.Forms.Control)(this.lnkCardCode)).Location = new System.Drawing.Point(121, 43);
            ((System.Windows.Forms.Control)(this.lnkCardCode)).Name = "lnkCardCode";
            ((System.Windows.Forms.Control)(this.lnkCardCode)).Size = new System.Drawing.Size(20, 14);
            ((System.Windows.Forms.Control)(this.lnkCardCode)).TabIndex = 4;
            ((System.Windows.Forms.Control)(this.lnkCardCode)).Text = "linkedButton1";
            // 
            // txtCardCode
            // 
            this.txtCardCode.DataSourceInformation = null;
            ((System.Windows.Forms.Control)(this.txtCardCode)).Enabled = false;
            ((System.Windows.Forms.Control)(this.txtCardCode)).Location = new System.Drawing.Point(143, 42);
            ((System.Windows.Forms.Control)(this.txtCardCode)).Name = "txtCardCode";
            this.txtCardCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            this.txtCardCode.Properties.Appearance.Options.UseFont = true;
            this.txtCardCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardCode.Properties.AutoHeight = false;
            this.txtCardCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Properties.EditFormat.FormatString = "f0";
            this.txtCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)(this.txtCardCode)).Size = new System.Drawing.Size(97, 17);
            ((System.Windows.Forms.Control)(this.txtCardCode)).TabIndex = 1;
            this.txtCardCode.EditValueChanged += new System.EventHandler(this.txtCardCode_EditValueChanged);
            // 
            // lblCompany
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblCompany, DevExpress.Utils.DefaultBoolean.Default);
            this.lblCompany.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCompany.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblCompany.LinkedTo = this.txtCompanyId;
            ((System.Windows.Forms.Control)(this.lblCompany)).Location = new System.Drawing.Point(4, 24);
            ((System.Windows.Forms.Control)(this.lblCompany)).Name = "lblCompany";
            ((System.Windows.Forms.Control)(this.lblCompany)).Size = new System.Drawing.Size(139, 17);
            ((System.Windows.Forms.Control)(this.lblCompany)).TabIndex = 0;
            ((System.Windows.Forms.Control)(this.lblCompany)).Text = "Empresa";
            // 
            // lblCardCode
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblCardCode, DevExpress.Utils.DefaultBoolean.Default);
            this.lblCardCode.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCardCode.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblCardCode.LinkedTo = this.txtCardCode;
            ((System.Windows.Forms.Control)(this.lblCardCode)).Location = new System.Drawing.Point(4, 42);
            ((System.Windows.Forms.Control)(this.lblCardCode)).Name = "lblCardCode";
            ((System.Windows.Forms.Control)(this.lblCardCode)).Size = new System.Drawing.Size(139, 17);
            ((System.Windows.Forms.Control)(this.lblCardCode)).TabIndex = 0;
            ((System.Windows.Forms.Control)(this.lblCardCode)).Text = "Parceiro de Negócio";
            // 
            // splitContent
            // 
            this.splitContent.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            ((System.Windows.Forms.Control)(this.splitContent)).Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContent.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContent.Horizontal = false;
            ((System.Windows.Forms.Control)(this.splitContent)).Location = new System.Drawing.Point(5, 5);
            ((System.Windows.Forms.Control)(this.splitContent)).Name = "splitContent";
            this.splitContent.Panel1.Controls.Add(this.additivePageControl);
            this.splitContent.Panel1.Text = "Panel1";
            this.splitContent.Panel2.Controls.Add(this.currTot);
            this.splitContent.Panel2.Controls.Add(this.editTextDocTotal);
            this.splitContent.Panel2.Controls.Add(this.staticText1);
            this.splitContent.Panel2.Controls.Add(this.txtComments);
            this.splitContent.Panel2.Controls.Add(this.lblComments);
            this.splitContent.Panel2.Text = "Panel2";
            ((System.Windows.Forms.Control)(this.splitContent)).Size = new System.Drawing.Size(881, 373);
            this.splitContent.SplitterPosition = 111;
            ((System.Windows.Forms.Control)(this.splitContent)).TabIndex = 0;
            ((System.Windows.Forms.Control)(this.splitContent)).Text = "spliContainer2";
            this.splitContent.ToolTipController = this.defaultToolTipController1.DefaultController;
            // 
            // additivePageControl
            // 
            this.additivePageControl.AppearancePage.Header.Options.UseTextOptions = true;
            this.additivePageControl.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            ((System.Windows.Forms.Control)(this.additivePageControl)).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)(this.additivePageControl)).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(this.additivePageControl)).Name = "additivePageControl";
            this.additivePageControl.SelectedTabPage = this.servicePage;
            ((System.Windows.Forms.Control)(this.additivePageControl)).Size = new System.Drawing.Size(881, 256);
            ((System.Windows.Forms.Control)(this.additivePageControl)).TabIndex = 0;
            this.additivePageControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.servicePage, this.dateConclusionPage, this.readjustedPage, this.multipleAdjustmentsPage, this.pageDoc, this.pageBusPartnerChange });
            this.additivePageControl.TabPageWidth = 100;
            // 
            // servicePage
            // 
            ((System.Windows.Forms.Control)(this.servicePage)).Controls.Add(this.serviceGrid);
            ((System.Windows.Forms.Control)(this.servicePage)).Name = "servicePage";
            this.servicePage.Size = new System.Drawing.Size(874, 229);
            ((System.Windows.Forms.Control)(this.servicePage)).Text = "&Serviço";
            // 
            // serviceGrid
            // 
            ((System.Windows.Forms.Control)(this.serviceGrid)).Dock = System.Windows.Forms.DockStyle.Fill;
            this.serviceGrid.DontSavePosition = false;
            ((System.Windows.Forms.Control)(this.serviceGrid)).Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((System.Windows.Forms.Control)(this.serviceGrid)).Location = new System.Drawing.Point(0, 0);
            this.serviceGrid.MainView = this.serviceView;
            ((System.Windows.Forms.Control)(this.serviceGrid)).Name = "serviceGrid";
            ((System.Windows.Forms.Control)(this.serviceGrid)).Size = new System.Drawing.Size(874, 229);
            ((System.Windows.Forms.Control)(this.serviceGrid)).TabIndex = 0;
            this.serviceGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.serviceView });
            // 
            // serviceView
            // 
            this.serviceView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.serviceView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.serviceView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.serviceView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.serviceView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.serviceView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.serviceView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.serviceView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.serviceView.GridControl = this.serviceGrid;
            this.serviceView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.serviceView.Name = "serviceView";
            this.serviceView.OptionsCustomization.AllowColumnMoving = false;
            this.serviceView.OptionsCustomization.AllowFilter = false;
            this.serviceView.OptionsCustomization.AllowGroup = false;
            this.serviceView.OptionsCustomization.AllowSort = false;
            this.serviceView.OptionsView.ColumnAutoWidth = false;
            this.serviceView.OptionsView.ShowGroupPanel = false;
            // 
            // dateConclusionPage
            // 
            ((System.Windows.Forms.Control)(this.dateConclusionPage)).Controls.Add(this.newDateTimeDateEnd);
            ((System.Windows.Forms.Control)(this.dateConclusionPage)).Controls.Add(this.staticText2);
            ((System.Windows.Forms.Control)(this.dateConclusionPage)).Controls.Add(this.oldDateTimeDateEnd);
            ((System.Windows.Forms.Control)(this.dateConclusionPage)).Controls.Add(this.staticText5);
            ((System.Windows.Forms.Control)(this.dateConclusionPage)).Controls.Add(this.newDateEditDateTime);
            ((System.Windows.Forms.Control)(this.dateConclusionPage)).Controls.Add(this.newDateEditStatic);
            ((System.Windows.Forms.Control)(this.dateConclusionPage)).Controls.Add(this.oldDateEditDateTime);
            ((System.Windows.Forms.Control)(this.dateConclusionPage)).Controls.Add(this.oldDateStatic);
            ((System.Windows.Forms.Control)(this.dateConclusionPage)).Name = "dateConclusionPage";
            this.dateConclusionPage.Size = new System.Drawing.Size(874, 229);
            ((System.Windows.Forms.Control)(this.dateConclusionPage)).Text = "Data de Conclusão";
            // 
            // newDateTimeDateEnd
            // 
            this.newDateTimeDateEnd.DataSourceInformation = null;
            this.newDateTimeDateEnd.EditValue = new System.DateTime(2021, 11, 24, 0, 0, 0, 0);
            ((System.Windows.Forms.Control)(this.newDateTimeDateEnd)).Location = new System.Drawing.Point(522, 35);
            ((System.Windows.Forms.Control)(this.newDateTimeDateEnd)).Name = "newDateTimeDateEnd";
            this.newDateTimeDateEnd.Properties.Appearance.Options.UseTextOptions = true;
            this.newDateTimeDateEnd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.newDateTimeDateEnd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.newDateTimeDateEnd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.newDateTimeDateEnd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.newDateTimeDateEnd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.newDateTimeDateEnd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.newDateTimeDateEnd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.newDateTimeDateEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.newDateTimeDateEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.newDateTimeDateEnd.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.newDateTimeDateEnd.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.newDateTimeDateEnd.Properties.Mask.ShowPlaceHolders = false;
            this.newDateTimeDateEnd.Properties.Mask.UseMaskAsDisplayFormat = true;
            ((System.Windows.Forms.Control)(this.newDateTimeDateEnd)).Size = new System.Drawing.Size(142, 20);
            ((System.Windows.Forms.Control)(this.newDateTimeDateEnd)).TabIndex = 38;
            this.newDateTimeDateEnd.EditValueChanged += new System.EventHandler(this.newDateTimeDateEnd_EditValueChanged);
            // 
            // staticText2
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticText2, DevExpress.Utils.DefaultBoolean.Default);
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText2.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText2.LinkedTo = this.newDateTimeDateEnd;
            ((System.Windows.Forms.Control)(this.staticText2)).Location = new System.Drawing.Point(357, 35);
            ((System.Windows.Forms.Control)(this.staticText2)).Name = "staticText2";
            ((System.Windows.Forms.Control)(this.staticText2)).Size = new System.Drawing.Size(165, 20);
            ((System.Windows.Forms.Control)(this.staticText2)).TabIndex = 40;
            ((System.Windows.Forms.Control)(this.staticText2)).Text = "Nova Data de Fim";
            // 
            // oldDateTimeDateEnd
            // 
            this.oldDateTimeDateEnd.DataSourceInformation = null;
            this.oldDateTimeDateEnd.EditValue = new System.DateTime(2021, 11, 24, 0, 0, 0, 0);
            ((System.Windows.Forms.Control)(this.oldDateTimeDateEnd)).Location = new System.Drawing.Point(522, 12);
            ((System.Windows.Forms.Control)(this.oldDateTimeDateEnd)).Name = "oldDateTimeDateEnd";
            this.oldDateTimeDateEnd.Properties.Appearance.Options.UseTextOptions = true;
            this.oldDateTimeDateEnd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.oldDateTimeDateEnd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.oldDateTimeDateEnd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.oldDateTimeDateEnd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.oldDateTimeDateEnd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.oldDateTimeDateEnd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.oldDateTimeDateEnd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.oldDateTimeDateEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.oldDateTimeDateEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.oldDateTimeDateEnd.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.oldDateTimeDateEnd.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.oldDateTimeDateEnd.Properties.Mask.ShowPlaceHolders = false;
            this.oldDateTimeDateEnd.Properties.Mask.UseMaskAsDisplayFormat = true;
            ((System.Windows.Forms.Control)(this.oldDateTimeDateEnd)).Size = new System.Drawing.Size(142, 20);
            ((System.Windows.Forms.Control)(this.oldDateTimeDateEnd)).TabIndex = 39;
            // 
            // staticText5
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticText5, DevExpress.Utils.DefaultBoolean.Default);
            this.staticText5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText5.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText5.LinkedTo = this.oldDateTimeDateEnd;
            ((System.Windows.Forms.Control)(this.staticText5)).Location = new System.Drawing.Point(358, 12);
            ((System.Windows.Forms.Control)(this.staticText5)).Name = "staticText5";
            ((System.Windows.Forms.Control)(this.staticText5)).Size = new System.Drawing.Size(164, 20);
            ((System.Windows.Forms.Control)(this.staticText5)).TabIndex = 41;
            ((System.Windows.Forms.Control)(this.staticText5)).Text = "Data de Fim";
            // 
            // newDateEditDateTime
            // 
            this.newDateEditDateTime.DataSourceInformation = null;
            this.newDateEditDateTime.EditValue = new System.DateTime(2021, 11, 24, 0, 0, 0, 0);
            ((System.Windows.Forms.Control)(this.newDateEditDateTime)).Location = new System.Drawing.Point(167, 35);
            ((System.Windows.Forms.Control)(this.newDateEditDateTime)).Name = "newDateEditDateTime";
            this.newDateEditDateTime.Properties.Appearance.Options.UseTextOptions = true;
            this.newDateEditDateTime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.newDateEditDateTime.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.newDateEditDateTime.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.newDateEditDateTime.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.newDateEditDateTime.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.newDateEditDateTime.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.newDateEditDateTime.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.newDateEditDateTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.newDateEditDateTime.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.newDateEditDateTime.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.newDateEditDateTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.newDateEditDateTime.Properties.Mask.ShowPlaceHolders = false;
            this.newDateEditDateTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            ((System.Windows.Forms.Control)(this.newDateEditDateTime)).Size = new System.Drawing.Size(142, 20);
            ((System.Windows.Forms.Control)(this.newDateEditDateTime)).TabIndex = 36;
            this.newDateEditDateTime.EditValueChanged += new System.EventHandler(this.newDateEditDateTime_EditValueChanged);
            // 
            // newDateEditStatic
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.newDateEditStatic, DevExpress.Utils.DefaultBoolean.Default);
            this.newDateEditStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.newDateEditStatic.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.newDateEditStatic.LinkedTo = this.newDateEditDateTime;
            ((System.Windows.Forms.Control)(this.newDateEditStatic)).Location = new System.Drawing.Point(2, 35);
            ((System.Windows.Forms.Control)(this.newDateEditStatic)).Name = "newDateEditStatic";
            ((System.Windows.Forms.Control)(this.newDateEditStatic)).Size = new System.Drawing.Size(165, 20);
            ((System.Windows.Forms.Control)(this.newDateEditStatic)).TabIndex = 37;
            ((System.Windows.Forms.Control)(this.newDateEditStatic)).Text = "Nova Data Conclusão";
            // 
            // oldDateEditDateTime
            // 
            this.oldDateEditDateTime.DataSourceInformation = null;
            this.oldDateEditDateTime.EditValue = new System.DateTime(2021, 11, 24, 0, 0, 0, 0);
            ((System.Windows.Forms.Control)(this.oldDateEditDateTime)).Location = new System.Drawing.Point(167, 12);
            ((System.Windows.Forms.Control)(this.oldDateEditDateTime)).Name = "oldDateEditDateTime";
            this.oldDateEditDateTime.Properties.Appearance.Options.UseTextOptions = true;
            this.oldDateEditDateTime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.oldDateEditDateTime.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.oldDateEditDateTime.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.oldDateEditDateTime.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.oldDateEditDateTime.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.oldDateEditDateTime.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.oldDateEditDateTime.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.oldDateEditDateTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.oldDateEditDateTime.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.oldDateEditDateTime.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.oldDateEditDateTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.oldDateEditDateTime.Properties.Mask.ShowPlaceHolders = false;
            this.oldDateEditDateTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            ((System.Windows.Forms.Control)(this.oldDateEditDateTime)).Size = new System.Drawing.Size(142, 20);
            ((System.Windows.Forms.Control)(this.oldDateEditDateTime)).TabIndex = 36;
            // 
            // oldDateStatic
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.oldDateStatic, DevExpress.Utils.DefaultBoolean.Default);
            this.oldDateStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.oldDateStatic.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.oldDateStatic.LinkedTo = this.oldDateEditDateTime;
            ((System.Windows.Forms.Control)(this.oldDateStatic)).Location = new System.Drawing.Point(3, 12);
            ((System.Windows.Forms.Control)(this.oldDateStatic)).Name = "oldDateStatic";
            ((System.Windows.Forms.Control)(this.oldDateStatic)).Size = new System.Drawing.Size(164, 20);
            ((System.Windows.Forms.Control)(this.oldDateStatic)).TabIndex = 37;
            ((System.Windows.Forms.Control)(this.oldDateStatic)).Text = "Data Conclusão Atual";
            // 
            // readjustedPage
            // 
            ((System.Windows.Forms.Control)(this.readjustedPage)).Name = "readjustedPage";
            this.readjustedPage.PageVisible = false;
            this.readjustedPage.Size = new System.Drawing.Size(874, 229);
            ((System.Windows.Forms.Control)(this.readjustedPage)).Text = "Ajuste";
            // 
            // multipleAdjustmentsPage
            // 
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.chkAllowChangePartner);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.chkChangePartner);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.editTextPaymentMethodDesc);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.editTextPaymentMethodCode);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.staticText7);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.chkAccountsForParticipation);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.chkAsForParticipation);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.chkWhsCode);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.txtNewWhsName);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.txtNewWhsCode);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.lbWhsCode);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.txtNewCompanyName);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.txtNewCompanyId);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.staticText4);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.chkPayMethod);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.chkPaymentTerms);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.chkCompanyId);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.txtNewPaymentTermsName);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.txtNewPaymentTerms);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.staticTextGroupNum);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.txtOldCompanyId);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Controls.Add(this.txtOldPaymentTerms);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Name = "multipleAdjustmentsPage";
            this.multipleAdjustmentsPage.Size = new System.Drawing.Size(874, 229);
            ((System.Windows.Forms.Control)(this.multipleAdjustmentsPage)).Text = "Multiplos Ajustes";
            // 
            // chkAllowChangePartner
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.chkAllowChangePartner, DefaultBoolean.Default);
            ((System.Windows.Forms.Control)(this.chkAllowChangePartner)).AutoSize = true;
            this.chkAllowChangePartner.DataSourceInformation = null;
            ((System.Windows.Forms.Control)(this.chkAllowChangePartner)).Enabled = false;
            ((System.Windows.Forms.Control)(this.chkAllowChangePartner)).Font = new System.Drawing.Font("Tahoma", 8.25F);
            ((System.Windows.Forms.Control)(this.chkAllowChangePartner)).Location = new System.Drawing.Point(221, 120);
            ((System.Windows.Forms.Control)(this.chkAllowChangePartner)).Name = "chkAllowChangePartner";
            ((System.Windows.Forms.Control)(this.chkAllowChangePartner)).Size = new System.Drawing.Size(154, 17);
            ((System.Windows.Forms.Control)(this.chkAllowChangePartner)).TabIndex = 68;
            ((System.Windows.Forms.Control)(this.chkAllowChangePartner)).Text = "Permitir alterar na medição";
            this.chkAllowChangePartner.UseMnemonic = false;
            this.chkAllowChangePartner.UseVisualStyleBackColor = true;
            // 
            // chkChangePartner
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.chkChangePartner, DefaultBoolean.Default);
            ((System.Windows.Forms.Control)(this.chkChangePartner)).AutoSize = true;
            this.chkChangePartner.DataSourceInformation = null;
            ((System.Windows.Forms.Control)(this.chkChangePartner)).Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            ((System.Windows.Forms.Control)(this.chkChangePartner)).Location = new System.Drawing.Point(33, 120);
            ((System.Windows.Forms.Control)(this.chkChangePartner)).Name = "chkChangePartner";
            ((System.Windows.Forms.Control)(this.chkChangePartner)).Size = new System.Drawing.Size(182, 17);
            ((System.Windows.Forms.Control)(this.chkChangePartner)).TabIndex = 67;
            ((System.Windows.Forms.Control)(this.chkChangePartner)).Text = "Permitir alterar na medição";
            this.chkChangePartner.UseMnemonic = false;
            this.chkChangePartner.UseVisualStyleBackColor = true;
            //
            // editTextPaymentMethodDesc
            //
            this.editTextPaymentMethodDesc.DataSourceInformation = null;
            ((System.Windows.Forms.Control)(this.editTextPaymentMethodDesc)).Enabled = false;
            ((System.Windows.Forms.Control)(this.editTextPaymentMethodDesc)).Location = new System.Drawing.Point(448, 64);
            ((System.Windows.Forms.Control)(this.editTextPaymentMethodDesc)).Name = "editTextPaymentMethodDesc";
            this.editTextPaymentMethodDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            this.editTextPaymentMethodDesc.Properties.Appearance.Options.UseFont = true;
            this.editTextPaymentMethodDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextPaymentMethodDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextPaymentMethodDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextPaymentMethodDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextPaymentMethodDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextPaymentMethodDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextPaymentMethodDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextPaymentMethodDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.editTextPaymentMethodDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
        }
    }
}
