using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Obberel.UI;
using System.ComponentModel;
using System.Drawing;
using AnchorStyles = System.Windows.Forms.AnchorStyles;
using AutoScaleMode = System.Windows.Forms.AutoScaleMode;
using DockStyle = System.Windows.Forms.DockStyle;

namespace ContractOne.UI.Measurements.PurchaseInvoices
{
    public partial class PurchaseInvoiceForm : Obberel.UI.Form, ExtentionsUI.IFormLanguage
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            spliHeader = new SpliContainer();
            txtBusinessTaxId = new EditText();
            txtBusinessPlace = new EditText();
            lbBusnissPlace = new StaticText();
            txtCardName = new EditTextButton();
            linkedButton1 = new LinkedButton();
            txtCardCode = new EditText();
            txtTaxDate = new EditDateTime();
            txtDocDueDate = new EditDateTime();
            txtDocDate = new EditDateTime();
            cboStatus = new ComboBox();
            lblField9 = new StaticText();
            txtDocNum = new EditText();
            lblField8 = new StaticText();
            staticText7 = new StaticText();
            lblField6 = new StaticText();
            lblField5 = new StaticText();
            txtNumAtClient = new EditText();
            cboContact = new ComboBox();
            lblField4 = new StaticText();
            lblContato = new StaticText();
            lblField1 = new StaticText();
            splitClient = new SpliContainer();
            tabPurchase = new TabControl();
            TabGeneral = new XtraTabPage();
            grdItem = new DataGrid();
            ViewItem = new GridView();
            TabAccounting = new XtraTabPage();
            staticText4 = new StaticText();
            txtKeyNFe = new EditMemo();
            editTextButtonProjectName = new EditTextButton();
            editTextProjectId = new EditText();
            staticTextProjectPN = new StaticText();
            comboBoxIncoterms = new ComboBox();
            staticText3 = new StaticText();
            lnlInstallments = new LinkedButton();
            lblModel = new StaticText();
            cboModel = new ComboBox();
            serieStrLabel = new StaticText();
            serieStrEdit = new EditText();
            lblSeqCode = new StaticText();
            cboSeqCode = new ComboBox();
            txtSerial = new EditText();
            txtInstallments = new EditText();
            lblInstallments = new StaticText();
            cboPeyMethod = new ComboBox();
            lblPeyMethod = new StaticText();
            cboGroupNum = new ComboBox();
            lblGroupNum = new StaticText();
            lkAdditionalExpenses = new LinkedButton();
            lbAdditionalExpenses = new StaticText();
            txtAdditionalExpenses = new EditText();
            staticText6 = new StaticText();
            txtDiscPrcnt = new EditText();
            staticText5 = new StaticText();
            txtDiscTotal = new EditText();
            txtTotalPay = new EditText();
            staticText2 = new StaticText();
            txtDownPmt = new EditText();
            staticText1 = new StaticText();
            lnlTax = new LinkedButton();
            txtDocTotal = new EditText();
            txtBeforeDiscount = new EditText();
            txtTax = new EditText();
            txtComments = new EditMemo();
            lblBeforeDiscount = new StaticText();
            lblField19 = new StaticText();
            lblField18 = new StaticText();
            lblField12 = new StaticText();
            cmdCancel = new Button();
            cmdOk = new Button();
            ((ISupportInitialize)spliHeader).BeginInit();
            ((ISupportInitialize)spliHeader.Panel1).BeginInit();
            spliHeader.Panel1.SuspendLayout();
            ((ISupportInitialize)spliHeader.Panel2).BeginInit();
            spliHeader.Panel2.SuspendLayout();
            spliHeader.SuspendLayout();
            ((ISupportInitialize)txtBusinessTaxId.Properties).BeginInit();
            ((ISupportInitialize)txtBusinessPlace.Properties).BeginInit();
            ((ISupportInitialize)txtCardName.Properties).BeginInit();
            ((ISupportInitialize)txtCardCode.Properties).BeginInit();
            ((ISupportInitialize)txtTaxDate.Properties).BeginInit();
            ((ISupportInitialize)txtTaxDate.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)txtDocDueDate.Properties).BeginInit();
            ((ISupportInitialize)txtDocDueDate.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)txtDocDate.Properties).BeginInit();
            ((ISupportInitialize)txtDocDate.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)cboStatus.Properties).BeginInit();
            ((ISupportInitialize)txtDocNum.Properties).BeginInit();
            ((ISupportInitialize)txtNumAtClient.Properties).BeginInit();
            ((ISupportInitialize)cboContact.Properties).BeginInit();
            ((ISupportInitialize)splitClient).BeginInit();
            ((ISupportInitialize)splitClient.Panel1).BeginInit();
            splitClient.Panel1.SuspendLayout();
            ((ISupportInitialize)splitClient.Panel2).BeginInit();
            splitClient.Panel2.SuspendLayout();
            splitClient.SuspendLayout();
            ((ISupportInitialize)tabPurchase).BeginInit();
            tabPurchase.SuspendLayout();
            TabGeneral.SuspendLayout();
            ((ISupportInitialize)grdItem).BeginInit();
            ((ISupportInitialize)ViewItem).BeginInit();
            TabAccounting.SuspendLayout();
            ((ISupportInitialize)txtKeyNFe.Properties).BeginInit();
            ((ISupportInitialize)editTextButtonProjectName.Properties).BeginInit();
            ((ISupportInitialize)editTextProjectId.Properties).BeginInit();
            ((ISupportInitialize)comboBoxIncoterms.Properties).BeginInit();
            ((ISupportInitialize)cboModel.Properties).BeginInit();
            ((ISupportInitialize)serieStrEdit.Properties).BeginInit();
            ((ISupportInitialize)cboSeqCode.Properties).BeginInit();
            ((ISupportInitialize)txtSerial.Properties).BeginInit();
            ((ISupportInitialize)txtInstallments.Properties).BeginInit();
            ((ISupportInitialize)cboPeyMethod.Properties).BeginInit();
            ((ISupportInitialize)cboGroupNum.Properties).BeginInit();
            ((ISupportInitialize)txtAdditionalExpenses.Properties).BeginInit();
            ((ISupportInitialize)txtDiscPrcnt.Properties).BeginInit();
            ((ISupportInitialize)txtDiscTotal.Properties).BeginInit();
            ((ISupportInitialize)txtTotalPay.Properties).BeginInit();
            ((ISupportInitialize)txtDownPmt.Properties).BeginInit();
            ((ISupportInitialize)txtDocTotal.Properties).BeginInit();
            ((ISupportInitialize)txtBeforeDiscount.Properties).BeginInit();
            ((ISupportInitialize)txtTax.Properties).BeginInit();
            ((ISupportInitialize)txtComments.Properties).BeginInit();
            SuspendLayout();
            // 
            // spliHeader
            // 
            spliHeader.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            spliHeader.CollapsePanel = SplitCollapsePanel.Panel1;
            spliHeader.Horizontal = false;
            spliHeader.Location = new Point(6, 6);
            spliHeader.Name = "spliHeader";
            // 
            // spliHeader.Panel1
            // 
            spliHeader.Panel1.Controls.Add(txtBusinessTaxId);
            spliHeader.Panel1.Controls.Add(txtBusinessPlace);
            spliHeader.Panel1.Controls.Add(lbBusnissPlace);
            spliHeader.Panel1.Controls.Add(txtCardName);
            spliHeader.Panel1.Controls.Add(linkedButton1);
            spliHeader.Panel1.Controls.Add(txtTaxDate);
            spliHeader.Panel1.Controls.Add(txtDocDueDate);
            spliHeader.Panel1.Controls.Add(txtDocDate);
            spliHeader.Panel1.Controls.Add(cboStatus);
            spliHeader.Panel1.Controls.Add(lblField9);
            spliHeader.Panel1.Controls.Add(txtDocNum);
            spliHeader.Panel1.Controls.Add(lblField8);
            spliHeader.Panel1.Controls.Add(staticText7);
            spliHeader.Panel1.Controls.Add(lblField6);
            spliHeader.Panel1.Controls.Add(lblField5);
            spliHeader.Panel1.Controls.Add(txtNumAtClient);
            spliHeader.Panel1.Controls.Add(cboContact);
            spliHeader.Panel1.Controls.Add(lblField4);
            spliHeader.Panel1.Controls.Add(lblContato);
            spliHeader.Panel1.Controls.Add(txtCardCode);
            spliHeader.Panel1.Controls.Add(lblField1);
            spliHeader.Panel1.ShowCaption = true;
            spliHeader.Panel1.Text = "Panel1";
            // 
            // spliHeader.Panel2
            // 
            spliHeader.Panel2.Controls.Add(splitClient);
            spliHeader.Panel2.Text = "Panel2";
            spliHeader.Size = new Size(881, 520);
            spliHeader.SplitterPosition = 104;
            spliHeader.TabIndex = 20;
            spliHeader.Text = "spliContainer1";
            // 
            // txtBusinessTaxId
            // 
            txtBusinessTaxId.DataSourceInformation = null;
            txtBusinessTaxId.Enabled = false;
            txtBusinessTaxId.Location = new Point(105, 0);
            txtBusinessTaxId.Name = "txtBusinessTaxId";
            txtBusinessTaxId.Properties.AllowMouseWheel = false;
            txtBusinessTaxId.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtBusinessTaxId.Properties.Appearance.Options.UseFont = true;
            txtBusinessTaxId.Properties.Appearance.Options.UseTextOptions = true;
            txtBusinessTaxId.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtBusinessTaxId.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtBusinessTaxId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtBusinessTaxId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtBusinessTaxId.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtBusinessTaxId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtBusinessTaxId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtBusinessTaxId.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtBusinessTaxId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtBusinessTaxId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtBusinessTaxId.Properties.AutoHeight = false;
            txtBusinessTaxId.Properties.DisplayFormat.FormatString = "f0";
            txtBusinessTaxId.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtBusinessTaxId.Properties.EditFormat.FormatString = "f0";
            txtBusinessTaxId.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtBusinessTaxId.Size = new Size(97, 17);
            txtBusinessTaxId.TabIndex = 40;
            // 
            // txtBusinessPlace
            // 
            txtBusinessPlace.DataSourceInformation = null;
            txtBusinessPlace.Enabled = false;
            txtBusinessPlace.Location = new Point(203, 0);
            txtBusinessPlace.Name = "txtBusinessPlace";
            txtBusinessPlace.Properties.AllowMouseWheel = false;
            txtBusinessPlace.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtBusinessPlace.Properties.Appearance.Options.UseFont = true;
            txtBusinessPlace.Properties.Appearance.Options.UseTextOptions = true;
            txtBusinessPlace.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtBusinessPlace.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtBusinessPlace.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtBusinessPlace.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtBusinessPlace.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtBusinessPlace.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtBusinessPlace.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtBusinessPlace.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtBusinessPlace.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtBusinessPlace.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtBusinessPlace.Properties.AutoHeight = false;
            txtBusinessPlace.Properties.DisplayFormat.FormatString = "f0";
            txtBusinessPlace.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtBusinessPlace.Properties.EditFormat.FormatString = "f0";
            txtBusinessPlace.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtBusinessPlace.Size = new Size(284, 17);
            txtBusinessPlace.TabIndex = 39;
            // 
            // lbBusnissPlace
            // 
            lbBusnissPlace.Font = new Font("Tahoma", 8.25F);
            lbBusnissPlace.LinkedTo = txtBusinessTaxId;
            lbBusnissPlace.Location = new Point(7, 0);
            lbBusnissPlace.Name = "lbBusnissPlace";
            lbBusnissPlace.Size = new Size(98, 17);
            lbBusnissPlace.TabIndex = 38;
            lbBusnissPlace.Text = "CNPJ/Filial";
            // 
            // txtCardName
            // 
            txtCardName.DataSourceInformation = null;
            txtCardName.Enabled = false;
            txtCardName.Location = new Point(203, 18);
            txtCardName.Name = "txtCardName";
            txtCardName.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtCardName.Properties.Appearance.Options.UseFont = true;
            txtCardName.Properties.Appearance.Options.UseTextOptions = true;
            txtCardName.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtCardName.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            txtCardName.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtCardName.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            txtCardName.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtCardName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtCardName.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
            txtCardName.Properties.AutoHeight = false;
            txtCardName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtCardName.Properties.DisplayFormat.FormatString = "f0";
            txtCardName.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtCardName.Properties.EditFormat.FormatString = "f0";
            txtCardName.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtCardName.Size = new Size(284, 17);
            txtCardName.TabIndex = 37;
            // 
            // linkedButton1
            // 
            linkedButton1.LinkedObjectType = BoLinkedObject.loBusinessPartner;
            linkedButton1.LinkedTo = txtCardCode;
            linkedButton1.Location = new Point(83, 18);
            linkedButton1.Name = "linkedButton1";
            linkedButton1.Size = new Size(20, 14);
            linkedButton1.TabIndex = 36;
            linkedButton1.Text = "linkedButton1";
            // 
            // txtCardCode
            // 
            txtCardCode.DataSourceInformation = null;
            txtCardCode.Enabled = false;
            txtCardCode.Location = new Point(105, 18);
            txtCardCode.Name = "txtCardCode";
            txtCardCode.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtCardCode.Properties.Appearance.Options.UseFont = true;
            txtCardCode.Properties.Appearance.Options.UseTextOptions = true;
            txtCardCode.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtCardCode.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtCardCode.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtCardCode.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtCardCode.Properties.AutoHeight = false;
            txtCardCode.Properties.DisplayFormat.FormatString = "n0";
            txtCardCode.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtCardCode.Properties.EditFormat.FormatString = "n0";
            txtCardCode.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtCardCode.Size = new Size(97, 17);
            txtCardCode.TabIndex = 16;
            txtCardCode.EditValueChanged += txtCardCode_EditValueChanged;
            // 
            // txtTaxDate
            // 
            txtTaxDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtTaxDate.DataSourceInformation = null;
            txtTaxDate.EditValue = null;
            txtTaxDate.Location = new Point(703, 77);
            txtTaxDate.Name = "txtTaxDate";
            txtTaxDate.Properties.Appearance.Options.UseTextOptions = true;
            txtTaxDate.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtTaxDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtTaxDate.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            txtTaxDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtTaxDate.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            txtTaxDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtTaxDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
            txtTaxDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtTaxDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtTaxDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtTaxDate.Properties.Mask.MaskType = MaskType.RegEx;
            txtTaxDate.Properties.Mask.ShowPlaceHolders = false;
            txtTaxDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTaxDate.Size = new Size(171, 20);
            txtTaxDate.TabIndex = 29;
            // 
            // txtDocDueDate
            // 
            txtDocDueDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtDocDueDate.DataSourceInformation = null;
            txtDocDueDate.EditValue = null;
            txtDocDueDate.Location = new Point(703, 56);
            txtDocDueDate.Name = "txtDocDueDate";
            txtDocDueDate.Properties.Appearance.Options.UseTextOptions = true;
            txtDocDueDate.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtDocDueDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtDocDueDate.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            txtDocDueDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtDocDueDate.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            txtDocDueDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtDocDueDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
            txtDocDueDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtDocDueDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtDocDueDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtDocDueDate.Properties.Mask.MaskType = MaskType.RegEx;
            txtDocDueDate.Properties.Mask.ShowPlaceHolders = false;
            txtDocDueDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtDocDueDate.Size = new Size(171, 20);
            txtDocDueDate.TabIndex = 28;
            // 
            // txtDocDate
            // 
            txtDocDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtDocDate.DataSourceInformation = null;
            txtDocDate.EditValue = null;
            txtDocDate.Location = new Point(703, 35);
            txtDocDate.Name = "txtDocDate";
            txtDocDate.Properties.Appearance.Options.UseTextOptions = true;
            txtDocDate.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtDocDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtDocDate.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            txtDocDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtDocDate.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            txtDocDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtDocDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
            txtDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtDocDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtDocDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtDocDate.Properties.Mask.MaskType = MaskType.RegEx;
            txtDocDate.Properties.Mask.ShowPlaceHolders = false;
            txtDocDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtDocDate.Size = new Size(171, 20);
            txtDocDate.TabIndex = 27;
            // 
            // cboStatus
            // 
            cboStatus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cboStatus.DataSourceInformation = null;
            cboStatus.Enabled = false;
            cboStatus.Location = new Point(703, 18);
            cboStatus.Name = "cboStatus";
            cboStatus.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            cboStatus.Properties.Appearance.Options.UseFont = true;
            cboStatus.Properties.AutoHeight = false;
            cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cboStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboStatus.ShowTextCombo = eShowTextCombo.oShowUIName;
            cboStatus.Size = new Size(171, 16);
            cboStatus.TabIndex = 25;
            cboStatus.ValueAlign = eValueAlign.Left;
            // 
            // lblField9
            // 
            lblField9.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblField9.Font = new Font("Tahoma", 8.25F);
            lblField9.ForeColor = Color.FromArgb(40, 40, 40);
            lblField9.LinkedTo = txtTaxDate;
            lblField9.Location = new Point(590, 77);
            lblField9.Name = "lblField9";
            lblField9.Size = new Size(113, 20);
            lblField9.TabIndex = 34;
            lblField9.Text = "Data do Documento";
            // 
            // txtDocNum
            // 
            txtDocNum.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtDocNum.DataSourceInformation = null;
            txtDocNum.DataType = BoDataType.ftLong;
            txtDocNum.Enabled = false;
            txtDocNum.Location = new Point(703, 0);
            txtDocNum.Name = "txtDocNum";
            txtDocNum.Properties.AllowMouseWheel = false;
            txtDocNum.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtDocNum.Properties.Appearance.Options.UseFont = true;
            txtDocNum.Properties.Appearance.Options.UseTextOptions = true;
            txtDocNum.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtDocNum.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtDocNum.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtDocNum.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtDocNum.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtDocNum.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtDocNum.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtDocNum.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtDocNum.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtDocNum.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtDocNum.Properties.AutoHeight = false;
            txtDocNum.Properties.DisplayFormat.FormatString = "n0";
            txtDocNum.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtDocNum.Properties.EditFormat.FormatString = "n0";
            txtDocNum.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtDocNum.Properties.Mask.EditMask = "n0";
            txtDocNum.Properties.Mask.MaskType = MaskType.Numeric;
            txtDocNum.Size = new Size(171, 17);
            txtDocNum.TabIndex = 23;
            // 
            // lblField8
            // 
            lblField8.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblField8.Font = new Font("Tahoma", 8.25F);
            lblField8.ForeColor = Color.FromArgb(40, 40, 40);
            lblField8.LinkedTo = txtDocDueDate;
            lblField8.Location = new Point(590, 56);
            lblField8.Name = "lblField8";
            lblField8.Size = new Size(113, 20);
            lblField8.TabIndex = 33;
            lblField8.Text = "Data de Vencimento";
            // 
            // staticText7
            // 
            staticText7.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            staticText7.Font = new Font("Tahoma", 8.25F);
            staticText7.ForeColor = Color.FromArgb(40, 40, 40);
            staticText7.LinkedTo = txtDocDate;
            staticText7.Location = new Point(590, 35);
            staticText7.Name = "staticText7";
            staticText7.Size = new Size(113, 20);
            staticText7.TabIndex = 32;
            staticText7.Text = "Data de Lançamento";
            // 
            // lblField6
            // 
            lblField6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblField6.Font = new Font("Tahoma", 8.25F);
            lblField6.ForeColor = Color.FromArgb(40, 40, 40);
            lblField6.LinkedTo = cboStatus;
            lblField6.Location = new Point(590, 18);
            lblField6.Name = "lblField6";
            lblField6.Size = new Size(113, 16);
            lblField6.TabIndex = 31;
            lblField6.Text = "Status";
            // 
            // lblField5
            // 
            lblField5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblField5.Font = new Font("Tahoma", 8.25F);
            lblField5.ForeColor = Color.FromArgb(40, 40, 40);
            lblField5.LinkedTo = txtDocNum;
            lblField5.Location = new Point(590, 0);
            lblField5.Name = "lblField5";
            lblField5.Size = new Size(113, 17);
            lblField5.TabIndex = 30;
            lblField5.Text = "Nº";
            // 
            // txtNumAtClient
            // 
            txtNumAtClient.DataSourceInformation = null;
            txtNumAtClient.Location = new Point(307, 36);
            txtNumAtClient.Name = "txtNumAtClient";
            txtNumAtClient.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtNumAtClient.Properties.Appearance.Options.UseFont = true;
            txtNumAtClient.Properties.Appearance.Options.UseTextOptions = true;
            txtNumAtClient.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtNumAtClient.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtNumAtClient.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtNumAtClient.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtNumAtClient.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtNumAtClient.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtNumAtClient.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtNumAtClient.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtNumAtClient.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtNumAtClient.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtNumAtClient.Properties.AutoHeight = false;
            txtNumAtClient.Properties.DisplayFormat.FormatString = "n0";
            txtNumAtClient.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtNumAtClient.Properties.EditFormat.FormatString = "n0";
            txtNumAtClient.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtNumAtClient.Size = new Size(180, 17);
            txtNumAtClient.TabIndex = 22;
            // 
            // cboContact
            // 
            cboContact.DataSourceInformation = null;
            cboContact.Location = new Point(105, 36);
            cboContact.Name = "cboContact";
            cboContact.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            cboContact.Properties.Appearance.Options.UseFont = true;
            cboContact.Properties.AutoHeight = false;
            cboContact.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cboContact.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboContact.ShowTextCombo = eShowTextCombo.oShowUIName;
            cboContact.Size = new Size(97, 17);
            cboContact.TabIndex = 19;
            cboContact.ValueAlign = eValueAlign.Left;
            // 
            // lblField4
            // 
            lblField4.Font = new Font("Tahoma", 8.25F);
            lblField4.ForeColor = Color.FromArgb(40, 40, 40);
            lblField4.LinkedTo = txtNumAtClient;
            lblField4.Location = new Point(209, 36);
            lblField4.Name = "lblField4";
            lblField4.Size = new Size(98, 17);
            lblField4.TabIndex = 26;
            lblField4.Text = "Nº ref do Parceiro";
            // 
            // lblContato
            // 
            lblContato.Font = new Font("Tahoma", 8.25F);
            lblContato.ForeColor = Color.FromArgb(40, 40, 40);
            lblContato.LinkedTo = cboContact;
            lblContato.Location = new Point(7, 36);
            lblContato.Name = "lblContato";
            lblContato.Size = new Size(98, 17);
            lblContato.TabIndex = 24;
            lblContato.Text = "Pessoa de contato";
            // 
            // lblField1
            // 
            lblField1.Font = new Font("Tahoma", 8.25F);
            lblField1.ForeColor = Color.FromArgb(40, 40, 40);
            lblField1.LinkedTo = txtCardCode;
            lblField1.Location = new Point(7, 18);
            lblField1.Name = "lblField1";
            lblField1.Size = new Size(98, 17);
            lblField1.TabIndex = 17;
            lblField1.Text = "Parceiro";
            // 
            // splitClient
            // 
            splitClient.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitClient.CollapsePanel = SplitCollapsePanel.Panel2;
            splitClient.FixedPanel = SplitFixedPanel.Panel2;
            splitClient.Horizontal = false;
            splitClient.Location = new Point(0, 0);
            splitClient.Name = "splitClient";
            // 
            // splitClient.Panel1
            // 
            splitClient.Panel1.Controls.Add(tabPurchase);
            splitClient.Panel1.Text = "Panel1";
            // 
            // splitClient.Panel2
            // 
            splitClient.Panel2.Controls.Add(lkAdditionalExpenses);
            splitClient.Panel2.Controls.Add(lbAdditionalExpenses);
            splitClient.Panel2.Controls.Add(txtAdditionalExpenses);
            splitClient.Panel2.Controls.Add(staticText6);
            splitClient.Panel2.Controls.Add(txtDiscPrcnt);
            splitClient.Panel2.Controls.Add(staticText5);
            splitClient.Panel2.Controls.Add(txtDiscTotal);
            splitClient.Panel2.Controls.Add(txtTotalPay);
            splitClient.Panel2.Controls.Add(staticText2);
            splitClient.Panel2.Controls.Add(txtDownPmt);
            splitClient.Panel2.Controls.Add(staticText1);
            splitClient.Panel2.Controls.Add(lnlTax);
            splitClient.Panel2.Controls.Add(txtDocTotal);
            splitClient.Panel2.Controls.Add(txtBeforeDiscount);
            splitClient.Panel2.Controls.Add(txtTax);
            splitClient.Panel2.Controls.Add(txtComments);
            splitClient.Panel2.Controls.Add(lblBeforeDiscount);
            splitClient.Panel2.Controls.Add(lblField19);
            splitClient.Panel2.Controls.Add(lblField18);
            splitClient.Panel2.Controls.Add(lblField12);
            splitClient.Panel2.Text = "Panel2";
            splitClient.Size = new Size(881, 410);
            splitClient.SplitterPosition = 140;
            splitClient.TabIndex = 0;
            splitClient.Text = "spliContainer1";
            // 
            // tabPurchase
            // 
            tabPurchase.AppearancePage.Header.Options.UseTextOptions = true;
            tabPurchase.AppearancePage.Header.TextOptions.HAlignment = HorzAlignment.Center;
            tabPurchase.Dock = DockStyle.Fill;
            tabPurchase.Location = new Point(0, 0);
            tabPurchase.Name = "tabPurchase";
            tabPurchase.SelectedTabPage = TabGeneral;
            tabPurchase.Size = new Size(881, 264);
            tabPurchase.TabIndex = 12;
            tabPurchase.TabPages.AddRange(new XtraTabPage[] { TabGeneral, TabAccounting });
            tabPurchase.TabPageWidth = 120;
            // 
            // TabGeneral
            // 
            TabGeneral.Controls.Add(grdItem);
            TabGeneral.Name = "TabGeneral";
            TabGeneral.Size = new Size(874, 237);
            TabGeneral.Text = "Itens";
            // 
            // grdItem
            // 
            grdItem.Dock = DockStyle.Fill;
            grdItem.DontSavePosition = false;
            grdItem.Font = new Font("Tahoma", 7.25F);
            grdItem.Location = new Point(0, 0);
            grdItem.MainView = ViewItem;
            grdItem.Name = "grdItem";
            grdItem.Size = new Size(874, 237);
            grdItem.TabIndex = 4;
            grdItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { ViewItem });
            // 
            // ViewItem
            // 
            ViewItem.Appearance.FocusedCell.BackColor = Color.FromArgb(244, 231, 156);
            ViewItem.Appearance.FocusedCell.ForeColor = Color.Black;
            ViewItem.Appearance.FocusedRow.BackColor = Color.FromArgb(244, 231, 156);
            ViewItem.Appearance.FocusedRow.ForeColor = Color.Black;
            ViewItem.Appearance.HideSelectionRow.BackColor = Color.FromArgb(244, 231, 156);
            ViewItem.Appearance.HideSelectionRow.ForeColor = Color.Black;
            ViewItem.Appearance.SelectedRow.BackColor = Color.FromArgb(244, 231, 156);
            ViewItem.Appearance.SelectedRow.ForeColor = Color.Black;
            ViewItem.GridControl = grdItem;
            ViewItem.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            ViewItem.Name = "ViewItem";
            ViewItem.OptionsBehavior.AutoPopulateColumns = false;
            ViewItem.OptionsDetail.AllowZoomDetail = false;
            ViewItem.OptionsDetail.EnableMasterViewMode = false;
            ViewItem.OptionsDetail.ShowDetailTabs = false;
            ViewItem.OptionsDetail.SmartDetailExpand = false;
            ViewItem.OptionsView.ColumnAutoWidth = false;
            ViewItem.OptionsView.ShowDetailButtons = false;
            ViewItem.OptionsView.ShowGroupPanel = false;
            ViewItem.CellValueChanged += ViewItem_CellValueChanged;
            // 
            // TabAccounting
            // 
            TabAccounting.Controls.Add(staticText4);
            TabAccounting.Controls.Add(txtKeyNFe);
            TabAccounting.Controls.Add(editTextButtonProjectName);
            TabAccounting.Controls.Add(editTextProjectId);
            TabAccounting.Controls.Add(staticTextProjectPN);
            TabAccounting.Controls.Add(comboBoxIncoterms);
            TabAccounting.Controls.Add(staticText3);
            TabAccounting.Controls.Add(lnlInstallments);
            TabAccounting.Controls.Add(lblModel);
            TabAccounting.Controls.Add(serieStrLabel);
            TabAccounting.Controls.Add(lblSeqCode);
            TabAccounting.Controls.Add(cboModel);
            TabAccounting.Controls.Add(cboSeqCode);
            TabAccounting.Controls.Add(serieStrEdit);
            TabAccounting.Controls.Add(txtSerial);
            TabAccounting.Controls.Add(txtInstallments);
            TabAccounting.Controls.Add(lblInstallments);
            TabAccounting.Controls.Add(cboPeyMethod);
            TabAccounting.Controls.Add(lblPeyMethod);
            TabAccounting.Controls.Add(cboGroupNum);
            TabAccounting.Controls.Add(lblGroupNum);
            TabAccounting.Name = "TabAccounting";
            TabAccounting.Size = new Size(874, 237);
            TabAccounting.Text = "Contabilidade / Imposto";
            // 
            // staticText4
            // 
            staticText4.Font = new Font("Tahoma", 8.25F);
            staticText4.LinkedTo = txtKeyNFe;
            staticText4.Location = new Point(5, 95);
            staticText4.Name = "staticText4";
            staticText4.Size = new Size(143, 56);
            staticText4.TabIndex = 55;
            staticText4.Text = "Chave de Acesso";
            // 
            // txtKeyNFe
            // 
            txtKeyNFe.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtKeyNFe.DataSourceInformation = null;
            txtKeyNFe.Location = new Point(148, 95);
            txtKeyNFe.Name = "txtKeyNFe";
            txtKeyNFe.Size = new Size(183, 56);
            txtKeyNFe.TabIndex = 16;
            // 
            // editTextButtonProjectName
            // 
            editTextButtonProjectName.DataSourceInformation = null;
            editTextButtonProjectName.Location = new Point(602, 11);
            editTextButtonProjectName.Name = "editTextButtonProjectName";
            editTextButtonProjectName.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            editTextButtonProjectName.Properties.Appearance.Options.UseFont = true;
            editTextButtonProjectName.Properties.Appearance.Options.UseTextOptions = true;
            editTextButtonProjectName.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            editTextButtonProjectName.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            editTextButtonProjectName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextButtonProjectName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextButtonProjectName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            editTextButtonProjectName.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            editTextButtonProjectName.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            editTextButtonProjectName.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextButtonProjectName.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextButtonProjectName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            editTextButtonProjectName.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            editTextButtonProjectName.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            editTextButtonProjectName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextButtonProjectName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextButtonProjectName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            editTextButtonProjectName.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
            editTextButtonProjectName.Properties.AutoHeight = false;
            editTextButtonProjectName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            editTextButtonProjectName.Properties.DisplayFormat.FormatString = "f0";
            editTextButtonProjectName.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            editTextButtonProjectName.Properties.EditFormat.FormatString = "f0";
            editTextButtonProjectName.Properties.EditFormat.FormatType = FormatType.Numeric;
            editTextButtonProjectName.Properties.ReadOnly = true;
            editTextButtonProjectName.Size = new Size(267, 17);
            editTextButtonProjectName.TabIndex = 52;
            // 
            // editTextProjectId
            // 
            editTextProjectId.DataSourceInformation = null;
            editTextProjectId.Location = new Point(523, 11);
            editTextProjectId.Name = "editTextProjectId";
            editTextProjectId.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            editTextProjectId.Properties.Appearance.Options.UseFont = true;
            editTextProjectId.Properties.Appearance.Options.UseTextOptions = true;
            editTextProjectId.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            editTextProjectId.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            editTextProjectId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextProjectId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextProjectId.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            editTextProjectId.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextProjectId.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextProjectId.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            editTextProjectId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextProjectId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextProjectId.Properties.AutoHeight = false;
            editTextProjectId.Properties.DisplayFormat.FormatString = "f0";
            editTextProjectId.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            editTextProjectId.Properties.EditFormat.FormatString = "f0";
            editTextProjectId.Properties.EditFormat.FormatType = FormatType.Numeric;
            editTextProjectId.Size = new Size(78, 17);
            editTextProjectId.TabIndex = 12;
            // 
            // staticTextProjectPN
            // 
            staticTextProjectPN.Font = new Font("Tahoma", 8.25F);
            staticTextProjectPN.ForeColor = Color.FromArgb(40, 40, 40);
            staticTextProjectPN.LinkedTo = editTextProjectId;
            staticTextProjectPN.Location = new Point(384, 11);
            staticTextProjectPN.Name = "staticTextProjectPN";
            staticTextProjectPN.Size = new Size(139, 17);
            staticTextProjectPN.TabIndex = 53;
            staticTextProjectPN.Text = "Projeto";
            // 
            // comboBoxIncoterms
            // 
            comboBoxIncoterms.DataSourceInformation = null;
            comboBoxIncoterms.Location = new Point(148, 72);
            comboBoxIncoterms.Name = "comboBoxIncoterms";
            comboBoxIncoterms.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            comboBoxIncoterms.Properties.Appearance.Options.UseFont = true;
            comboBoxIncoterms.Properties.AutoHeight = false;
            comboBoxIncoterms.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxIncoterms.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxIncoterms.ShowTextCombo = eShowTextCombo.oShowUIName;
            comboBoxIncoterms.Size = new Size(183, 17);
            comboBoxIncoterms.TabIndex = 15;
            comboBoxIncoterms.ValueAlign = eValueAlign.Left;
            // 
            // staticText3
            // 
            staticText3.Font = new Font("Tahoma", 8.25F);
            staticText3.ForeColor = Color.FromArgb(40, 40, 40);
            staticText3.LinkedTo = comboBoxIncoterms;
            staticText3.Location = new Point(4, 72);
            staticText3.Name = "staticText3";
            staticText3.Size = new Size(144, 17);
            staticText3.TabIndex = 49;
            staticText3.Text = "Tipo de frete";
            // 
            // lnlInstallments
            // 
            lnlInstallments.LinkedTo = txtCardCode;
            lnlInstallments.Location = new Point(133, 55);
            lnlInstallments.Name = "lnlInstallments";
            lnlInstallments.Size = new Size(15, 11);
            lnlInstallments.TabIndex = 48;
            lnlInstallments.Text = "lnkTax";
            lnlInstallments.Click += lnlInstallments_Click;
            // 
            // lblModel
            // 
            lblModel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblModel.Font = new Font("Tahoma", 8.25F);
            lblModel.ForeColor = Color.FromArgb(40, 40, 40);
            lblModel.LinkedTo = cboModel;
            lblModel.Location = new Point(587, 154);
            lblModel.Name = "lblModel";
            lblModel.Size = new Size(102, 17);
            lblModel.TabIndex = 21;
            lblModel.Text = "Modelo";
            // 
            // cboModel
            // 
            cboModel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cboModel.DataSourceInformation = null;
            cboModel.Location = new Point(689, 154);
            cboModel.Name = "cboModel";
            cboModel.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            cboModel.Properties.Appearance.Options.UseFont = true;
            cboModel.Properties.AutoHeight = false;
            cboModel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cboModel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboModel.ShowTextCombo = eShowTextCombo.oShowName;
            cboModel.Size = new Size(180, 17);
            cboModel.TabIndex = 20;
            cboModel.ValueAlign = eValueAlign.Left;
            // 
            // serieStrLabel
            // 
            serieStrLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            serieStrLabel.Font = new Font("Tahoma", 8.25F);
            serieStrLabel.ForeColor = Color.FromArgb(40, 40, 40);
            serieStrLabel.LinkedTo = serieStrEdit;
            serieStrLabel.Location = new Point(384, 154);
            serieStrLabel.Name = "serieStrLabel";
            serieStrLabel.Size = new Size(72, 17);
            serieStrLabel.TabIndex = 22;
            serieStrLabel.Text = "Série";
            // 
            // serieStrEdit
            // 
            serieStrEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            serieStrEdit.DataSourceInformation = null;
            serieStrEdit.DecimalPlaces = 0;
            serieStrEdit.Location = new Point(456, 154);
            serieStrEdit.Name = "serieStrEdit";
            serieStrEdit.Properties.AllowMouseWheel = false;
            serieStrEdit.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            serieStrEdit.Properties.Appearance.Options.UseFont = true;
            serieStrEdit.Properties.Appearance.Options.UseTextOptions = true;
            serieStrEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            serieStrEdit.Properties.AppearanceDisabled.BackColor = Color.FromArgb(239, 235, 222);
            serieStrEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            serieStrEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            serieStrEdit.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            serieStrEdit.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            serieStrEdit.Properties.AppearanceFocused.Options.UseTextOptions = true;
            serieStrEdit.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            serieStrEdit.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            serieStrEdit.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
            serieStrEdit.Properties.AutoHeight = false;
            serieStrEdit.Properties.DisplayFormat.FormatString = "f0";
            serieStrEdit.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            serieStrEdit.Properties.EditFormat.FormatString = "f0";
            serieStrEdit.Properties.EditFormat.FormatType = FormatType.Numeric;
            serieStrEdit.Properties.MaxLength = 3;
            serieStrEdit.Size = new Size(100, 17);
            serieStrEdit.TabIndex = 19;
            // 
            // lblSeqCode
            // 
            lblSeqCode.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblSeqCode.Font = new Font("Tahoma", 8.25F);
            lblSeqCode.ForeColor = Color.FromArgb(40, 40, 40);
            lblSeqCode.LinkedTo = cboSeqCode;
            lblSeqCode.Location = new Point(7, 154);
            lblSeqCode.Name = "lblSeqCode";
            lblSeqCode.Size = new Size(141, 17);
            lblSeqCode.TabIndex = 23;
            lblSeqCode.Text = "Nº da Nota Fiscal";
            // 
            // cboSeqCode
            // 
            cboSeqCode.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cboSeqCode.DataSourceInformation = null;
            cboSeqCode.Enabled = false;
            cboSeqCode.Location = new Point(148, 154);
            cboSeqCode.Name = "cboSeqCode";
            cboSeqCode.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            cboSeqCode.Properties.Appearance.Options.UseFont = true;
            cboSeqCode.Properties.AutoHeight = false;
            cboSeqCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cboSeqCode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboSeqCode.ShowTextCombo = eShowTextCombo.oShowUIName;
            cboSeqCode.Size = new Size(121, 17);
            cboSeqCode.TabIndex = 17;
            cboSeqCode.ValueAlign = eValueAlign.Left;
            // 
            // txtSerial
            // 
            txtSerial.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtSerial.DataSourceInformation = null;
            txtSerial.DataType = BoDataType.ftNumeric;
            txtSerial.DecimalPlaces = 0;
            txtSerial.Location = new Point(275, 154);
            txtSerial.Name = "txtSerial";
            txtSerial.Properties.AllowMouseWheel = false;
            txtSerial.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtSerial.Properties.Appearance.Options.UseFont = true;
            txtSerial.Properties.Appearance.Options.UseTextOptions = true;
            txtSerial.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtSerial.Properties.AppearanceDisabled.BackColor = Color.FromArgb(239, 235, 222);
            txtSerial.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtSerial.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtSerial.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtSerial.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Far;
            txtSerial.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtSerial.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Far;
            txtSerial.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtSerial.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Far;
            txtSerial.Properties.AutoHeight = false;
            txtSerial.Properties.DisplayFormat.FormatString = "f0";
            txtSerial.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtSerial.Properties.EditFormat.FormatString = "f0";
            txtSerial.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtSerial.Properties.Mask.EditMask = "f0";
            txtSerial.Properties.Mask.MaskType = MaskType.Numeric;
            txtSerial.Properties.MaxLength = 11;
            txtSerial.Size = new Size(100, 17);
            txtSerial.TabIndex = 18;
            // 
            // txtInstallments
            // 
            txtInstallments.DataSourceInformation = null;
            txtInstallments.Enabled = false;
            txtInstallments.Location = new Point(148, 52);
            txtInstallments.Name = "txtInstallments";
            txtInstallments.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtInstallments.Properties.Appearance.Options.UseFont = true;
            txtInstallments.Properties.Appearance.Options.UseTextOptions = true;
            txtInstallments.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtInstallments.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtInstallments.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtInstallments.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtInstallments.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtInstallments.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtInstallments.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtInstallments.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtInstallments.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtInstallments.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtInstallments.Properties.AutoHeight = false;
            txtInstallments.Properties.DisplayFormat.FormatString = "n0";
            txtInstallments.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtInstallments.Properties.EditFormat.FormatString = "n0";
            txtInstallments.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtInstallments.Size = new Size(183, 17);
            txtInstallments.TabIndex = 14;
            // 
            // lblInstallments
            // 
            lblInstallments.Font = new Font("Tahoma", 8.25F);
            lblInstallments.ForeColor = Color.FromArgb(40, 40, 40);
            lblInstallments.LinkedTo = txtInstallments;
            lblInstallments.Location = new Point(3, 52);
            lblInstallments.Name = "lblInstallments";
            lblInstallments.Size = new Size(145, 17);
            lblInstallments.TabIndex = 14;
            lblInstallments.Text = "Parcelas";
            // 
            // cboPeyMethod
            // 
            cboPeyMethod.DataSourceInformation = null;
            cboPeyMethod.Location = new Point(148, 31);
            cboPeyMethod.Name = "cboPeyMethod";
            cboPeyMethod.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            cboPeyMethod.Properties.Appearance.Options.UseFont = true;
            cboPeyMethod.Properties.AutoHeight = false;
            cboPeyMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cboPeyMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboPeyMethod.ShowTextCombo = eShowTextCombo.oShowName;
            cboPeyMethod.Size = new Size(183, 17);
            cboPeyMethod.TabIndex = 13;
            cboPeyMethod.ValueAlign = eValueAlign.Left;
            // 
            // lblPeyMethod
            // 
            lblPeyMethod.Font = new Font("Tahoma", 8.25F);
            lblPeyMethod.ForeColor = Color.FromArgb(40, 40, 40);
            lblPeyMethod.LinkedTo = cboPeyMethod;
            lblPeyMethod.Location = new Point(3, 31);
            lblPeyMethod.Name = "lblPeyMethod";
            lblPeyMethod.Size = new Size(145, 17);
            lblPeyMethod.TabIndex = 12;
            lblPeyMethod.Text = "Forma de Pagamento";
            // 
            // cboGroupNum
            // 
            cboGroupNum.DataSourceInformation = null;
            cboGroupNum.Location = new Point(148, 11);
            cboGroupNum.Name = "cboGroupNum";
            cboGroupNum.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            cboGroupNum.Properties.Appearance.Options.UseFont = true;
            cboGroupNum.Properties.AutoHeight = false;
            cboGroupNum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cboGroupNum.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboGroupNum.ShowTextCombo = eShowTextCombo.oShowUIName;
            cboGroupNum.Size = new Size(183, 17);
            cboGroupNum.TabIndex = 11;
            cboGroupNum.ValueAlign = eValueAlign.Left;
            cboGroupNum.SelectedValueChanged += cboGroupNum_SelectedValueChanged;
            // 
            // lblGroupNum
            // 
            lblGroupNum.Font = new Font("Tahoma", 8.25F);
            lblGroupNum.ForeColor = Color.FromArgb(40, 40, 40);
            lblGroupNum.LinkedTo = cboGroupNum;
            lblGroupNum.Location = new Point(4, 11);
            lblGroupNum.Name = "lblGroupNum";
            lblGroupNum.Size = new Size(144, 17);
            lblGroupNum.TabIndex = 10;
            lblGroupNum.Text = "Condição de Pagamento";
            // 
            // lkAdditionalExpenses
            // 
            lkAdditionalExpenses.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lkAdditionalExpenses.LinkedTo = null;
            lkAdditionalExpenses.Location = new Point(690, 101);
            lkAdditionalExpenses.Name = "lkAdditionalExpenses";
            lkAdditionalExpenses.Size = new Size(13, 10);
            lkAdditionalExpenses.TabIndex = 88;
            lkAdditionalExpenses.Text = "linkedButton2";
            lkAdditionalExpenses.Click += LkAdditionalExpenses_Click;
            // 
            // lbAdditionalExpenses
            // 
            lbAdditionalExpenses.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lbAdditionalExpenses.Font = new Font("Tahoma", 8.25F);
            lbAdditionalExpenses.LinkedTo = txtAdditionalExpenses;
            lbAdditionalExpenses.Location = new Point(542, 98);
            lbAdditionalExpenses.Name = "lbAdditionalExpenses";
            lbAdditionalExpenses.Size = new Size(165, 17);
            lbAdditionalExpenses.TabIndex = 87;
            lbAdditionalExpenses.Text = "Despesas";
            // 
            // txtAdditionalExpenses
            // 
            txtAdditionalExpenses.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtAdditionalExpenses.DataSourceInformation = null;
            txtAdditionalExpenses.DataType = BoDataType.ftCurrency;
            txtAdditionalExpenses.Enabled = false;
            txtAdditionalExpenses.Location = new Point(707, 98);
            txtAdditionalExpenses.Name = "txtAdditionalExpenses";
            txtAdditionalExpenses.Properties.AllowMouseWheel = false;
            txtAdditionalExpenses.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtAdditionalExpenses.Properties.Appearance.Options.UseFont = true;
            txtAdditionalExpenses.Properties.Appearance.Options.UseTextOptions = true;
            txtAdditionalExpenses.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtAdditionalExpenses.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtAdditionalExpenses.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtAdditionalExpenses.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtAdditionalExpenses.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtAdditionalExpenses.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtAdditionalExpenses.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtAdditionalExpenses.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtAdditionalExpenses.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtAdditionalExpenses.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtAdditionalExpenses.Properties.AutoHeight = false;
            txtAdditionalExpenses.Properties.DisplayFormat.FormatString = "n2";
            txtAdditionalExpenses.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtAdditionalExpenses.Properties.EditFormat.FormatString = "n2";
            txtAdditionalExpenses.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtAdditionalExpenses.Properties.Mask.EditMask = "n2";
            txtAdditionalExpenses.Properties.Mask.MaskType = MaskType.Numeric;
            txtAdditionalExpenses.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtAdditionalExpenses.Properties.MaskSettings.Set("mask", "n2");
            txtAdditionalExpenses.Size = new Size(168, 17);
            txtAdditionalExpenses.TabIndex = 86;
            // 
            // staticText6
            // 
            staticText6.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            staticText6.Font = new Font("Tahoma", 8.25F);
            staticText6.LinkedTo = null;
            staticText6.Location = new Point(687, 29);
            staticText6.Name = "staticText6";
            staticText6.Size = new Size(18, 13);
            staticText6.TabIndex = 55;
            staticText6.Text = "%";
            // 
            // txtDiscPrcnt
            // 
            txtDiscPrcnt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtDiscPrcnt.DataSourceInformation = null;
            txtDiscPrcnt.DataType = BoDataType.ftPercent;
            txtDiscPrcnt.Enabled = false;
            txtDiscPrcnt.Location = new Point(637, 26);
            txtDiscPrcnt.Name = "txtDiscPrcnt";
            txtDiscPrcnt.Properties.AllowMouseWheel = false;
            txtDiscPrcnt.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtDiscPrcnt.Properties.Appearance.Options.UseFont = true;
            txtDiscPrcnt.Properties.Appearance.Options.UseTextOptions = true;
            txtDiscPrcnt.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtDiscPrcnt.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtDiscPrcnt.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtDiscPrcnt.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtDiscPrcnt.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtDiscPrcnt.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtDiscPrcnt.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtDiscPrcnt.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtDiscPrcnt.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtDiscPrcnt.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtDiscPrcnt.Properties.AutoHeight = false;
            txtDiscPrcnt.Properties.DisplayFormat.FormatString = "n2";
            txtDiscPrcnt.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtDiscPrcnt.Properties.EditFormat.FormatString = "n2";
            txtDiscPrcnt.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtDiscPrcnt.Properties.Mask.EditMask = "n2";
            txtDiscPrcnt.Properties.Mask.MaskType = MaskType.Numeric;
            txtDiscPrcnt.Size = new Size(46, 17);
            txtDiscPrcnt.TabIndex = 54;
            // 
            // staticText5
            // 
            staticText5.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            staticText5.Font = new Font("Tahoma", 8.25F);
            staticText5.LinkedTo = txtDiscTotal;
            staticText5.Location = new Point(542, 26);
            staticText5.Name = "staticText5";
            staticText5.Size = new Size(165, 17);
            staticText5.TabIndex = 53;
            staticText5.Text = "Desconto";
            // 
            // txtDiscTotal
            // 
            txtDiscTotal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtDiscTotal.DataSourceInformation = null;
            txtDiscTotal.DataType = BoDataType.ftPercent;
            txtDiscTotal.Enabled = false;
            txtDiscTotal.Location = new Point(707, 26);
            txtDiscTotal.Name = "txtDiscTotal";
            txtDiscTotal.Properties.AllowMouseWheel = false;
            txtDiscTotal.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtDiscTotal.Properties.Appearance.Options.UseFont = true;
            txtDiscTotal.Properties.Appearance.Options.UseTextOptions = true;
            txtDiscTotal.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtDiscTotal.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtDiscTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtDiscTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtDiscTotal.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtDiscTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtDiscTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtDiscTotal.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtDiscTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtDiscTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtDiscTotal.Properties.AutoHeight = false;
            txtDiscTotal.Properties.DisplayFormat.FormatString = "n2";
            txtDiscTotal.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtDiscTotal.Properties.EditFormat.FormatString = "n2";
            txtDiscTotal.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtDiscTotal.Properties.Mask.EditMask = "n2";
            txtDiscTotal.Properties.Mask.MaskType = MaskType.Numeric;
            txtDiscTotal.Size = new Size(168, 17);
            txtDiscTotal.TabIndex = 52;
            // 
            // txtTotalPay
            // 
            txtTotalPay.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtTotalPay.DataSourceInformation = null;
            txtTotalPay.DataType = BoDataType.ftPercent;
            txtTotalPay.Enabled = false;
            txtTotalPay.Location = new Point(707, 116);
            txtTotalPay.Name = "txtTotalPay";
            txtTotalPay.Properties.AllowMouseWheel = false;
            txtTotalPay.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtTotalPay.Properties.Appearance.Options.UseFont = true;
            txtTotalPay.Properties.Appearance.Options.UseTextOptions = true;
            txtTotalPay.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtTotalPay.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtTotalPay.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtTotalPay.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtTotalPay.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtTotalPay.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtTotalPay.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtTotalPay.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtTotalPay.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtTotalPay.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtTotalPay.Properties.AutoHeight = false;
            txtTotalPay.Properties.DisplayFormat.FormatString = "n2";
            txtTotalPay.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtTotalPay.Properties.EditFormat.FormatString = "n2";
            txtTotalPay.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtTotalPay.Properties.Mask.EditMask = "n2";
            txtTotalPay.Properties.Mask.MaskType = MaskType.Numeric;
            txtTotalPay.Size = new Size(168, 17);
            txtTotalPay.TabIndex = 51;
            // 
            // staticText2
            // 
            staticText2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            staticText2.Font = new Font("Tahoma", 8.25F);
            staticText2.ForeColor = Color.FromArgb(40, 40, 40);
            staticText2.LinkedTo = txtTotalPay;
            staticText2.Location = new Point(542, 116);
            staticText2.Name = "staticText2";
            staticText2.Size = new Size(165, 17);
            staticText2.TabIndex = 50;
            staticText2.Text = "Total a pagar";
            // 
            // txtDownPmt
            // 
            txtDownPmt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtDownPmt.DataSourceInformation = null;
            txtDownPmt.DataType = BoDataType.ftPercent;
            txtDownPmt.Enabled = false;
            txtDownPmt.Location = new Point(707, 80);
            txtDownPmt.Name = "txtDownPmt";
            txtDownPmt.Properties.AllowMouseWheel = false;
            txtDownPmt.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtDownPmt.Properties.Appearance.Options.UseFont = true;
            txtDownPmt.Properties.Appearance.Options.UseTextOptions = true;
            txtDownPmt.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtDownPmt.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtDownPmt.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtDownPmt.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtDownPmt.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtDownPmt.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtDownPmt.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtDownPmt.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtDownPmt.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtDownPmt.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtDownPmt.Properties.AutoHeight = false;
            txtDownPmt.Properties.DisplayFormat.FormatString = "n2";
            txtDownPmt.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtDownPmt.Properties.EditFormat.FormatString = "n2";
            txtDownPmt.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtDownPmt.Properties.Mask.EditMask = "n2";
            txtDownPmt.Properties.Mask.MaskType = MaskType.Numeric;
            txtDownPmt.Size = new Size(168, 17);
            txtDownPmt.TabIndex = 49;
            // 
            // staticText1
            // 
            staticText1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            staticText1.Font = new Font("Tahoma", 8.25F);
            staticText1.ForeColor = Color.FromArgb(40, 40, 40);
            staticText1.LinkedTo = txtDownPmt;
            staticText1.Location = new Point(542, 80);
            staticText1.Name = "staticText1";
            staticText1.Size = new Size(165, 17);
            staticText1.TabIndex = 48;
            staticText1.Text = "Adiantamentos";
            // 
            // lnlTax
            // 
            lnlTax.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lnlTax.LinkedTo = txtCardCode;
            lnlTax.Location = new Point(689, 46);
            lnlTax.Name = "lnlTax";
            lnlTax.Size = new Size(15, 11);
            lnlTax.TabIndex = 47;
            lnlTax.Text = "lnkTax";
            lnlTax.Click += lnlTax_Click;
            // 
            // txtDocTotal
            // 
            txtDocTotal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtDocTotal.DataSourceInformation = null;
            txtDocTotal.DataType = BoDataType.ftPercent;
            txtDocTotal.Enabled = false;
            txtDocTotal.Location = new Point(707, 62);
            txtDocTotal.Name = "txtDocTotal";
            txtDocTotal.Properties.AllowMouseWheel = false;
            txtDocTotal.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtDocTotal.Properties.Appearance.Options.UseFont = true;
            txtDocTotal.Properties.Appearance.Options.UseTextOptions = true;
            txtDocTotal.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtDocTotal.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtDocTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtDocTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtDocTotal.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtDocTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtDocTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtDocTotal.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtDocTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtDocTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtDocTotal.Properties.AutoHeight = false;
            txtDocTotal.Properties.DisplayFormat.FormatString = "n2";
            txtDocTotal.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtDocTotal.Properties.EditFormat.FormatString = "n2";
            txtDocTotal.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtDocTotal.Properties.Mask.EditMask = "n2";
            txtDocTotal.Properties.Mask.MaskType = MaskType.Numeric;
            txtDocTotal.Size = new Size(168, 17);
            txtDocTotal.TabIndex = 46;
            // 
            // txtBeforeDiscount
            // 
            txtBeforeDiscount.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtBeforeDiscount.DataSourceInformation = null;
            txtBeforeDiscount.DataType = BoDataType.ftPercent;
            txtBeforeDiscount.Enabled = false;
            txtBeforeDiscount.Location = new Point(707, 8);
            txtBeforeDiscount.Name = "txtBeforeDiscount";
            txtBeforeDiscount.Properties.AllowMouseWheel = false;
            txtBeforeDiscount.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtBeforeDiscount.Properties.Appearance.Options.UseFont = true;
            txtBeforeDiscount.Properties.Appearance.Options.UseTextOptions = true;
            txtBeforeDiscount.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtBeforeDiscount.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtBeforeDiscount.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtBeforeDiscount.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtBeforeDiscount.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtBeforeDiscount.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtBeforeDiscount.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtBeforeDiscount.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtBeforeDiscount.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtBeforeDiscount.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtBeforeDiscount.Properties.AutoHeight = false;
            txtBeforeDiscount.Properties.DisplayFormat.FormatString = "n2";
            txtBeforeDiscount.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtBeforeDiscount.Properties.EditFormat.FormatString = "n2";
            txtBeforeDiscount.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtBeforeDiscount.Properties.Mask.EditMask = "n2";
            txtBeforeDiscount.Properties.Mask.MaskType = MaskType.Numeric;
            txtBeforeDiscount.Size = new Size(168, 17);
            txtBeforeDiscount.TabIndex = 45;
            // 
            // txtTax
            // 
            txtTax.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txtTax.DataSourceInformation = null;
            txtTax.DataType = BoDataType.ftPercent;
            txtTax.Enabled = false;
            txtTax.Location = new Point(707, 44);
            txtTax.Name = "txtTax";
            txtTax.Properties.AllowMouseWheel = false;
            txtTax.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtTax.Properties.Appearance.Options.UseFont = true;
            txtTax.Properties.Appearance.Options.UseTextOptions = true;
            txtTax.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtTax.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtTax.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtTax.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtTax.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtTax.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtTax.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtTax.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtTax.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtTax.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtTax.Properties.AutoHeight = false;
            txtTax.Properties.DisplayFormat.FormatString = "n2";
            txtTax.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtTax.Properties.EditFormat.FormatString = "n2";
            txtTax.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtTax.Properties.Mask.EditMask = "n2";
            txtTax.Properties.Mask.MaskType = MaskType.Numeric;
            txtTax.Size = new Size(168, 17);
            txtTax.TabIndex = 45;
            // 
            // txtComments
            // 
            txtComments.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtComments.DataSourceInformation = null;
            txtComments.Location = new Point(123, 61);
            txtComments.Name = "txtComments";
            txtComments.Size = new Size(243, 73);
            txtComments.TabIndex = 39;
            // 
            // lblBeforeDiscount
            // 
            lblBeforeDiscount.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lblBeforeDiscount.Font = new Font("Tahoma", 8.25F);
            lblBeforeDiscount.ForeColor = Color.FromArgb(40, 40, 40);
            lblBeforeDiscount.LinkedTo = txtBeforeDiscount;
            lblBeforeDiscount.Location = new Point(542, 8);
            lblBeforeDiscount.Name = "lblBeforeDiscount";
            lblBeforeDiscount.Size = new Size(165, 17);
            lblBeforeDiscount.TabIndex = 32;
            lblBeforeDiscount.Text = "Total dos Itens";
            // 
            // lblField19
            // 
            lblField19.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lblField19.Font = new Font("Tahoma", 8.25F);
            lblField19.ForeColor = Color.FromArgb(40, 40, 40);
            lblField19.LinkedTo = txtDocTotal;
            lblField19.Location = new Point(542, 62);
            lblField19.Name = "lblField19";
            lblField19.Size = new Size(165, 17);
            lblField19.TabIndex = 33;
            lblField19.Text = "Total do Documento";
            // 
            // lblField18
            // 
            lblField18.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lblField18.Font = new Font("Tahoma", 8.25F);
            lblField18.ForeColor = Color.FromArgb(40, 40, 40);
            lblField18.LinkedTo = txtTax;
            lblField18.Location = new Point(542, 44);
            lblField18.Name = "lblField18";
            lblField18.Size = new Size(165, 17);
            lblField18.TabIndex = 32;
            lblField18.Text = "Imposto";
            // 
            // lblField12
            // 
            lblField12.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblField12.Font = new Font("Tahoma", 8.25F);
            lblField12.ForeColor = Color.FromArgb(40, 40, 40);
            lblField12.LinkedTo = txtComments;
            lblField12.Location = new Point(7, 61);
            lblField12.Name = "lblField12";
            lblField12.Size = new Size(116, 73);
            lblField12.TabIndex = 27;
            lblField12.Text = "Observações";
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdCancel.Location = new Point(84, 532);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(75, 23);
            cmdCancel.TabIndex = 22;
            cmdCancel.Text = "&Cancel";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new Point(3, 532);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(75, 23);
            cmdOk.TabIndex = 21;
            cmdOk.Text = "&OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // PurchaseInvoiceForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(901, 567);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(spliHeader);
            IconOptions.ShowIcon = false;
            Name = "PurchaseInvoiceForm";
            Text = "Nota Fiscal de Entrada";
            ((ISupportInitialize)spliHeader.Panel1).EndInit();
            spliHeader.Panel1.ResumeLayout(false);
            ((ISupportInitialize)spliHeader.Panel2).EndInit();
            spliHeader.Panel2.ResumeLayout(false);
            ((ISupportInitialize)spliHeader).EndInit();
            spliHeader.ResumeLayout(false);
            ((ISupportInitialize)txtBusinessTaxId.Properties).EndInit();
            ((ISupportInitialize)txtBusinessPlace.Properties).EndInit();
            ((ISupportInitialize)txtCardName.Properties).EndInit();
            ((ISupportInitialize)txtCardCode.Properties).EndInit();
            ((ISupportInitialize)txtTaxDate.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)txtTaxDate.Properties).EndInit();
            ((ISupportInitialize)txtDocDueDate.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)txtDocDueDate.Properties).EndInit();
            ((ISupportInitialize)txtDocDate.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)txtDocDate.Properties).EndInit();
            ((ISupportInitialize)cboStatus.Properties).EndInit();
            ((ISupportInitialize)txtDocNum.Properties).EndInit();
            ((ISupportInitialize)txtNumAtClient.Properties).EndInit();
            ((ISupportInitialize)cboContact.Properties).EndInit();
            ((ISupportInitialize)splitClient.Panel1).EndInit();
            splitClient.Panel1.ResumeLayout(false);
            ((ISupportInitialize)splitClient.Panel2).EndInit();
            splitClient.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitClient).EndInit();
            splitClient.ResumeLayout(false);
            ((ISupportInitialize)tabPurchase).EndInit();
            tabPurchase.ResumeLayout(false);
            TabGeneral.ResumeLayout(false);
            ((ISupportInitialize)grdItem).EndInit();
            ((ISupportInitialize)ViewItem).EndInit();
            TabAccounting.ResumeLayout(false);
            ((ISupportInitialize)txtKeyNFe.Properties).EndInit();
            ((ISupportInitialize)editTextButtonProjectName.Properties).EndInit();
            ((ISupportInitialize)editTextProjectId.Properties).EndInit();
            ((ISupportInitialize)comboBoxIncoterms.Properties).EndInit();
            ((ISupportInitialize)cboModel.Properties).EndInit();
            ((ISupportInitialize)serieStrEdit.Properties).EndInit();
            ((ISupportInitialize)cboSeqCode.Properties).EndInit();
            ((ISupportInitialize)txtSerial.Properties).EndInit();
            ((ISupportInitialize)txtInstallments.Properties).EndInit();
            ((ISupportInitialize)cboPeyMethod.Properties).EndInit();
            ((ISupportInitialize)cboGroupNum.Properties).EndInit();
            ((ISupportInitialize)txtAdditionalExpenses.Properties).EndInit();
            ((ISupportInitialize)txtDiscPrcnt.Properties).EndInit();
            ((ISupportInitialize)txtDiscTotal.Properties).EndInit();
            ((ISupportInitialize)txtTotalPay.Properties).EndInit();
            ((ISupportInitialize)txtDownPmt.Properties).EndInit();
            ((ISupportInitialize)txtDocTotal.Properties).EndInit();
            ((ISupportInitialize)txtBeforeDiscount.Properties).EndInit();
            ((ISupportInitialize)txtTax.Properties).EndInit();
            ((ISupportInitialize)txtComments.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
