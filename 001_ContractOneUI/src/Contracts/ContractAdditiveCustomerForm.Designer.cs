using ContractOne.Common.Localizations;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ContractOne.UI.ExtentionsUI;

namespace ContractOne.UI.Contracts
{
    public partial class ContractAdditiveCustomerForm : Obberel.UI.Form, ExtentionsUI.IFormLanguage
    {
        public void SetAllText()
        {
            LanguageExtensionUI.SetText((Obberel.UI.Form)this);
            LanguageExtensionUI.SetText(visualizarArquivoToolStripMenuItem);
            LanguageExtensionUI.SetText(abrirArquivoToolStripMenuItem);
            LanguageExtensionUI.SetText(buttonCopyFrom);
            LanguageExtensionUI.SetText(lblComments);
            LanguageExtensionUI.SetText(staticText1);
            LanguageExtensionUI.SetText(lblAttach);
            LanguageExtensionUI.SetGroupPanelText(viewAtach);
            
            LanguageExtensionUI.SetText(buttonNewAttachFile);
            LanguageExtensionUI.SetText(buttonRemoveAttachFile);
            LanguageExtensionUI.SetText(lblDocs);
            LanguageExtensionUI.SetGroupPanelText(viewDoc);
            LanguageExtensionUI.SetText(buttonNewDoc);
            LanguageExtensionUI.SetText(buttonRemoveDoc);
            LanguageExtensionUI.SetText(pageDocument);
            LanguageExtensionUI.SetGroupPanelText(gridViewLines);
            LanguageExtensionUI.SetText(xtraTabPage1);
            LanguageExtensionUI.SetText(staticText3);
            LanguageExtensionUI.SetText(lblId);
            LanguageExtensionUI.SetText(sequenceNumberStatic);
            LanguageExtensionUI.SetText(lblStatus);
            LanguageExtensionUI.SetText(lblDocDate);
            LanguageExtensionUI.SetText(lblCardCode);
            LanguageExtensionUI.SetText(lblCompany);
            LanguageExtensionUI.SetText(lblAlternateNumber);
            LanguageExtensionUI.SetText(lblContractId);
            LanguageExtensionUI.SetText(typeStatic);
            LanguageExtensionUI.SetText(staticText7);
            LanguageExtensionUI.SetText(staticText6);
            LanguageExtensionUI.SetText(staticText5);
            LanguageExtensionUI.SetText(staticText4);
            LanguageExtensionUI.SetText(staticText17);
            LanguageExtensionUI.SetText(staticTextDocEntry);
            LanguageExtensionUI.SetText(barButtonItemOrder);
            LanguageExtensionUI.SetText(barButtonItemQuotation);
            LanguageExtensionUI.SetText(cmdCancel);
            var culture = CultureInfo.CurrentCulture.Name;
            var mask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(culture);
            txtDocDate.Properties.Mask.EditMask = mask;
            Extensions.GridViewExtensionLanguage.LocalizePopUpMenu(gridViewLines);
        }
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, Obberel.UI.BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case Obberel.UI.BoFormMode.fm_OK:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;

                case Obberel.UI.BoFormMode.fm_ADD_MODE:
                    pButton.Text = LanguageExtension.i18n("&Inserir");
                    break;

                case Obberel.UI.BoFormMode.fm_UPDATE_MODE:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;

                case Obberel.UI.BoFormMode.fm_VIEW_MODE:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>The screen's controls: the additive header over its lines and documents, OK and Cancel below.</summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            cmdCancel = new Obberel.UI.Button();
            cmdOK = new Obberel.UI.Button();
            splitClient = new Obberel.UI.SpliContainer();
            staticText3 = new Obberel.UI.StaticText();
            splitContent = new Obberel.UI.SpliContainer();
            lblDocDate = new Obberel.UI.StaticText();
            cboStatus = new Obberel.UI.ComboBox();
            lblStatus = new Obberel.UI.StaticText();
            sequenceNumberEdit = new Obberel.UI.EditText();
            sequenceNumberStatic = new Obberel.UI.StaticText();
            txtId = new Obberel.UI.EditText();
            lblId = new Obberel.UI.StaticText();
            gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            typeComboBox = new Obberel.UI.ComboBox();
            typeStatic = new Obberel.UI.StaticText();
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
            txtDocDate = new Obberel.UI.EditDateTime();
            staticText4 = new Obberel.UI.StaticText();
            cboAdditiveStatus = new Obberel.UI.ComboBox();
            staticText5 = new Obberel.UI.StaticText();
            txtSequenceNumber = new Obberel.UI.EditText();
            staticText6 = new Obberel.UI.StaticText();
            txtAdditiveId = new Obberel.UI.EditText();
            staticText7 = new Obberel.UI.StaticText();
            tabControl1 = new Obberel.UI.TabControl();
            xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            dataGridLines = new Obberel.UI.DataGrid();
            gridViewLines = new DevExpress.XtraGrid.Views.Grid.GridView();
            editTextDocTotal = new Obberel.UI.EditText();
            staticText1 = new Obberel.UI.StaticText();
            txtComments = new Obberel.UI.EditMemo();
            lblComments = new Obberel.UI.StaticText();
            cboCurrency = new Obberel.UI.ComboBox();
            staticText17 = new Obberel.UI.StaticText();
            buttonCopyFrom = new DevExpress.XtraEditors.DropDownButton();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            popupMenu1 = new DevExpress.XtraBars.PopupMenu(components);
            barButtonItemQuotation = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemOrder = new DevExpress.XtraBars.BarButtonItem();
            lbDocEntry = new Obberel.UI.LinkedButton();
            txtDocEntry = new Obberel.UI.EditText();
            staticTextDocEntry = new Obberel.UI.StaticText();
            pageDocument = new DevExpress.XtraTab.XtraTabPage();
            splitDocs = new Obberel.UI.SpliContainer();
            buttonRemoveDoc = new Obberel.UI.Button();
            buttonNewDoc = new Obberel.UI.Button();
            grdDoc = new Obberel.UI.DataGrid();
            viewDoc = new DevExpress.XtraGrid.Views.Grid.GridView();
            lblDocs = new Obberel.UI.StaticText();
            buttonRemoveAttachFile = new Obberel.UI.Button();
            buttonNewAttachFile = new Obberel.UI.Button();
            grdAtach = new Obberel.UI.DataGrid();
            viewAtach = new DevExpress.XtraGrid.Views.Grid.GridView();
            lblAttach = new Obberel.UI.StaticText();
            contextMenuStripAttach = new System.Windows.Forms.ContextMenuStrip(components);
            abrirArquivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            visualizarArquivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            SuspendLayout();
            // Header
            splitClient.Dock = System.Windows.Forms.DockStyle.Top;
            splitClient.Name = "splitClient";
            splitClient.Size = new System.Drawing.Size(1000, 200);
            splitClient.Horizontal = false;
            staticText7.Text = "Nº Aditivo";
            staticText7.Name = "staticText7";
            staticText7.Location = new System.Drawing.Point(10, 8);
            staticText7.Size = new System.Drawing.Size(110, 17);
            txtAdditiveId.Name = "txtAdditiveId";
            txtAdditiveId.Location = new System.Drawing.Point(125, 8);
            txtAdditiveId.Size = new System.Drawing.Size(80, 17);
            splitClient.Panel1.Controls.Add(staticText7);
            splitClient.Panel1.Controls.Add(txtAdditiveId);
            staticText6.Text = "Sequência";
            staticText6.Name = "staticText6";
            staticText6.Location = new System.Drawing.Point(10, 30);
            staticText6.Size = new System.Drawing.Size(110, 17);
            txtSequenceNumber.Name = "txtSequenceNumber";
            txtSequenceNumber.Location = new System.Drawing.Point(125, 30);
            txtSequenceNumber.Size = new System.Drawing.Size(80, 17);
            splitClient.Panel1.Controls.Add(staticText6);
            splitClient.Panel1.Controls.Add(txtSequenceNumber);
            staticText5.Text = "Status";
            staticText5.Name = "staticText5";
            staticText5.Location = new System.Drawing.Point(10, 52);
            staticText5.Size = new System.Drawing.Size(110, 17);
            cboAdditiveStatus.Name = "cboAdditiveStatus";
            cboAdditiveStatus.Location = new System.Drawing.Point(125, 52);
            cboAdditiveStatus.Size = new System.Drawing.Size(140, 17);
            splitClient.Panel1.Controls.Add(staticText5);
            splitClient.Panel1.Controls.Add(cboAdditiveStatus);
            typeStatic.Text = "Tipo";
            typeStatic.Name = "typeStatic";
            typeStatic.Location = new System.Drawing.Point(10, 74);
            typeStatic.Size = new System.Drawing.Size(110, 17);
            typeComboBox.Name = "typeComboBox";
            typeComboBox.Location = new System.Drawing.Point(125, 74);
            typeComboBox.Size = new System.Drawing.Size(140, 17);
            splitClient.Panel1.Controls.Add(typeStatic);
            splitClient.Panel1.Controls.Add(typeComboBox);
            lblDocDate.Text = "Data";
            lblDocDate.Name = "lblDocDate";
            lblDocDate.Location = new System.Drawing.Point(10, 96);
            lblDocDate.Size = new System.Drawing.Size(110, 17);
            txtDocDate.Name = "txtDocDate";
            txtDocDate.Location = new System.Drawing.Point(125, 96);
            txtDocDate.Size = new System.Drawing.Size(100, 17);
            splitClient.Panel1.Controls.Add(lblDocDate);
            splitClient.Panel1.Controls.Add(txtDocDate);
            lblContractId.Text = "Contrato";
            lblContractId.Name = "lblContractId";
            lblContractId.Location = new System.Drawing.Point(330, 8);
            lblContractId.Size = new System.Drawing.Size(110, 17);
            txtContractId.Name = "txtContractId";
            txtContractId.Location = new System.Drawing.Point(445, 8);
            txtContractId.Size = new System.Drawing.Size(80, 17);
            splitClient.Panel1.Controls.Add(lblContractId);
            splitClient.Panel1.Controls.Add(txtContractId);
            lblAlternateNumber.Text = "Nº Alternativo";
            lblAlternateNumber.Name = "lblAlternateNumber";
            lblAlternateNumber.Location = new System.Drawing.Point(330, 30);
            lblAlternateNumber.Size = new System.Drawing.Size(110, 17);
            txtAlternateNumber.Name = "txtAlternateNumber";
            txtAlternateNumber.Location = new System.Drawing.Point(445, 30);
            txtAlternateNumber.Size = new System.Drawing.Size(160, 17);
            splitClient.Panel1.Controls.Add(lblAlternateNumber);
            splitClient.Panel1.Controls.Add(txtAlternateNumber);
            lblCardCode.Text = "Parceiro";
            lblCardCode.Name = "lblCardCode";
            lblCardCode.Location = new System.Drawing.Point(330, 52);
            lblCardCode.Size = new System.Drawing.Size(110, 17);
            txtCardCode.Name = "txtCardCode";
            txtCardCode.Location = new System.Drawing.Point(445, 52);
            txtCardCode.Size = new System.Drawing.Size(100, 17);
            splitClient.Panel1.Controls.Add(lblCardCode);
            splitClient.Panel1.Controls.Add(txtCardCode);
            lblCompany.Text = "Empresa";
            lblCompany.Name = "lblCompany";
            lblCompany.Location = new System.Drawing.Point(330, 74);
            lblCompany.Size = new System.Drawing.Size(110, 17);
            txtCompanyId.Name = "txtCompanyId";
            txtCompanyId.Location = new System.Drawing.Point(445, 74);
            txtCompanyId.Size = new System.Drawing.Size(60, 17);
            splitClient.Panel1.Controls.Add(lblCompany);
            splitClient.Panel1.Controls.Add(txtCompanyId);
            staticTextDocEntry.Text = "Documento de Origem";
            staticTextDocEntry.Name = "staticTextDocEntry";
            staticTextDocEntry.Location = new System.Drawing.Point(330, 96);
            staticTextDocEntry.Size = new System.Drawing.Size(110, 17);
            txtDocEntry.Name = "txtDocEntry";
            txtDocEntry.Location = new System.Drawing.Point(445, 96);
            txtDocEntry.Size = new System.Drawing.Size(80, 17);
            splitClient.Panel1.Controls.Add(staticTextDocEntry);
            splitClient.Panel1.Controls.Add(txtDocEntry);
            staticText17.Text = "Moeda";
            staticText17.Name = "staticText17";
            staticText17.Location = new System.Drawing.Point(700, 8);
            staticText17.Size = new System.Drawing.Size(110, 17);
            cboCurrency.Name = "cboCurrency";
            cboCurrency.Location = new System.Drawing.Point(815, 8);
            cboCurrency.Size = new System.Drawing.Size(80, 17);
            splitClient.Panel1.Controls.Add(staticText17);
            splitClient.Panel1.Controls.Add(cboCurrency);
            staticText1.Text = "Total";
            staticText1.Name = "staticText1";
            staticText1.Location = new System.Drawing.Point(700, 30);
            staticText1.Size = new System.Drawing.Size(110, 17);
            editTextDocTotal.Name = "editTextDocTotal";
            editTextDocTotal.Location = new System.Drawing.Point(815, 30);
            editTextDocTotal.Size = new System.Drawing.Size(120, 17);
            splitClient.Panel1.Controls.Add(staticText1);
            splitClient.Panel1.Controls.Add(editTextDocTotal);
            lblId.Text = "Nº";
            lblId.Name = "lblId";
            lblId.Location = new System.Drawing.Point(700, 52);
            lblId.Size = new System.Drawing.Size(110, 17);
            txtId.Name = "txtId";
            txtId.Location = new System.Drawing.Point(815, 52);
            txtId.Size = new System.Drawing.Size(80, 17);
            splitClient.Panel1.Controls.Add(lblId);
            splitClient.Panel1.Controls.Add(txtId);
            sequenceNumberStatic.Text = "Nº Sequência";
            sequenceNumberStatic.Name = "sequenceNumberStatic";
            sequenceNumberStatic.Location = new System.Drawing.Point(700, 74);
            sequenceNumberStatic.Size = new System.Drawing.Size(110, 17);
            sequenceNumberEdit.Name = "sequenceNumberEdit";
            sequenceNumberEdit.Location = new System.Drawing.Point(815, 74);
            sequenceNumberEdit.Size = new System.Drawing.Size(80, 17);
            splitClient.Panel1.Controls.Add(sequenceNumberStatic);
            splitClient.Panel1.Controls.Add(sequenceNumberEdit);
            lblStatus.Text = "Status do Contrato";
            lblStatus.Name = "lblStatus";
            lblStatus.Location = new System.Drawing.Point(700, 96);
            lblStatus.Size = new System.Drawing.Size(110, 17);
            cboStatus.Name = "cboStatus";
            cboStatus.Location = new System.Drawing.Point(815, 96);
            cboStatus.Size = new System.Drawing.Size(140, 17);
            splitClient.Panel1.Controls.Add(lblStatus);
            splitClient.Panel1.Controls.Add(cboStatus);
            lnkContract.Name = "lnkContract";
            lnkContract.LinkedTo = txtContractId;
            lnkContract.Location = new System.Drawing.Point(425, 8);
            lnkContract.Size = new System.Drawing.Size(20, 14);
            splitClient.Panel1.Controls.Add(lnkContract);
            lnkCardCode.Name = "lnkCardCode";
            lnkCardCode.LinkedTo = txtCardCode;
            lnkCardCode.Location = new System.Drawing.Point(425, 52);
            lnkCardCode.Size = new System.Drawing.Size(20, 14);
            splitClient.Panel1.Controls.Add(lnkCardCode);
            lbDocEntry.Name = "lbDocEntry";
            lbDocEntry.LinkedTo = txtDocEntry;
            lbDocEntry.Location = new System.Drawing.Point(425, 96);
            lbDocEntry.Size = new System.Drawing.Size(20, 14);
            splitClient.Panel1.Controls.Add(lbDocEntry);
            lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_BusinessPartner;
            txtCardName.Name = "txtCardName";
            txtCardName.Location = new System.Drawing.Point(535, 52);
            txtCardName.Size = new System.Drawing.Size(150, 17);
            splitClient.Panel1.Controls.Add(txtCardName);
            txtCompanyName.Name = "txtCompanyName";
            txtCompanyName.Location = new System.Drawing.Point(510, 74);
            txtCompanyName.Size = new System.Drawing.Size(175, 17);
            splitClient.Panel1.Controls.Add(txtCompanyName);
            staticText3.Name = "staticText3";
            staticText4.Name = "staticText4";
            lblComments.Text = "Observações";
            lblComments.Name = "lblComments";
            lblComments.Dock = System.Windows.Forms.DockStyle.Top;
            txtComments.Name = "txtComments";
            txtComments.Dock = System.Windows.Forms.DockStyle.Fill;
            splitClient.Panel2.Controls.Add(txtComments);
            splitClient.Panel2.Controls.Add(lblComments);
            splitClient.SplitterPosition = 120;
            // Lines and documents
            splitContent.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContent.Name = "splitContent";
            splitContent.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            splitContent.Panel1.Controls.Add(tabControl1);
            tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl1.Name = "tabControl1";
            tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage1, pageDocument });
            xtraTabPage1.Name = "xtraTabPage1";
            xtraTabPage1.Text = "Itens";
            xtraTabPage1.Controls.Add(dataGridLines);
            dataGridLines.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridLines.Name = "dataGridLines";
            dataGridLines.MainView = gridViewLines;
            dataGridLines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewLines, gridView2 });
            gridViewLines.GridControl = dataGridLines;
            gridViewLines.Name = "gridViewLines";
            gridView2.GridControl = dataGridLines;
            gridView2.Name = "gridView2";
            pageDocument.Name = "pageDocument";
            pageDocument.Text = "Documentos";
            pageDocument.Controls.Add(splitDocs);
            splitDocs.Dock = System.Windows.Forms.DockStyle.Fill;
            splitDocs.Name = "splitDocs";
            lblDocs.Name = "lblDocs";
            lblDocs.Text = "Documentos";
            lblDocs.Location = new System.Drawing.Point(0, 0);
            lblDocs.Size = new System.Drawing.Size(200, 17);
            grdDoc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grdDoc.Location = new System.Drawing.Point(0, 17);
            grdDoc.Size = new System.Drawing.Size(480, 200);
            grdDoc.Name = "grdDoc";
            grdDoc.MainView = viewDoc;
            grdDoc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewDoc });
            viewDoc.GridControl = grdDoc;
            viewDoc.Name = "viewDoc";
            buttonNewDoc.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            buttonNewDoc.Location = new System.Drawing.Point(0, 222);
            buttonNewDoc.Size = new System.Drawing.Size(75, 23);
            buttonNewDoc.Name = "buttonNewDoc";
            buttonNewDoc.Text = "Novo";
            buttonNewDoc.Click += buttonNewDoc_Click;
            buttonRemoveDoc.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            buttonRemoveDoc.Location = new System.Drawing.Point(80, 222);
            buttonRemoveDoc.Size = new System.Drawing.Size(75, 23);
            buttonRemoveDoc.Name = "buttonRemoveDoc";
            buttonRemoveDoc.Text = "Remover";
            buttonRemoveDoc.Click += buttonRemoveDoc_Click;
            splitDocs.Panel1.Controls.Add(lblDocs);
            splitDocs.Panel1.Controls.Add(grdDoc);
            splitDocs.Panel1.Controls.Add(buttonNewDoc);
            splitDocs.Panel1.Controls.Add(buttonRemoveDoc);
            lblAttach.Name = "lblAttach";
            lblAttach.Text = "Anexos";
            lblAttach.Location = new System.Drawing.Point(0, 0);
            lblAttach.Size = new System.Drawing.Size(200, 17);
            grdAtach.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grdAtach.Location = new System.Drawing.Point(0, 17);
            grdAtach.Size = new System.Drawing.Size(480, 200);
            grdAtach.Name = "grdAtach";
            grdAtach.MainView = viewAtach;
            grdAtach.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewAtach });
            viewAtach.GridControl = grdAtach;
            viewAtach.Name = "viewAtach";
            buttonNewAttachFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            buttonNewAttachFile.Location = new System.Drawing.Point(0, 222);
            buttonNewAttachFile.Size = new System.Drawing.Size(75, 23);
            buttonNewAttachFile.Name = "buttonNewAttachFile";
            buttonNewAttachFile.Text = "Novo";
            buttonNewAttachFile.Click += buttonNewAttachFile_Click;
            buttonRemoveAttachFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            buttonRemoveAttachFile.Location = new System.Drawing.Point(80, 222);
            buttonRemoveAttachFile.Size = new System.Drawing.Size(75, 23);
            buttonRemoveAttachFile.Name = "buttonRemoveAttachFile";
            buttonRemoveAttachFile.Text = "Remover";
            buttonRemoveAttachFile.Click += buttonRemoveAttachFile_Click;
            splitDocs.Panel2.Controls.Add(lblAttach);
            splitDocs.Panel2.Controls.Add(grdAtach);
            splitDocs.Panel2.Controls.Add(buttonNewAttachFile);
            splitDocs.Panel2.Controls.Add(buttonRemoveAttachFile);
            grdAtach.ContextMenuStrip = contextMenuStripAttach;
            contextMenuStripAttach.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { abrirArquivoToolStripMenuItem, visualizarArquivoToolStripMenuItem });
            contextMenuStripAttach.Name = "contextMenuStripAttach";
            abrirArquivoToolStripMenuItem.Name = "abrirArquivoToolStripMenuItem";
            abrirArquivoToolStripMenuItem.Text = "Abrir arquivo";
            abrirArquivoToolStripMenuItem.Click += abrirArquivoToolStripMenuItem_Click;
            visualizarArquivoToolStripMenuItem.Name = "visualizarArquivoToolStripMenuItem";
            visualizarArquivoToolStripMenuItem.Text = "Visualizar arquivo";
            visualizarArquivoToolStripMenuItem.Click += visualizarArquivoToolStripMenuItem_Click;
            // Bottom buttons
            panelBottom = new System.Windows.Forms.Panel();
            panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelBottom.Size = new System.Drawing.Size(1000, 32);
            cmdOK.Location = new System.Drawing.Point(6, 5);
            cmdOK.Size = new System.Drawing.Size(75, 23);
            cmdOK.Name = "cmdOK";
            cmdOK.Text = "OK";
            cmdOK.Click += cmdOK_Click;
            panelBottom.Controls.Add(cmdOK);
            cmdCancel.Location = new System.Drawing.Point(87, 5);
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            panelBottom.Controls.Add(cmdCancel);
            buttonCopyFrom.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonCopyFrom.DropDownControl = popupMenu1;
            buttonCopyFrom.Location = new System.Drawing.Point(880, 5);
            buttonCopyFrom.Size = new System.Drawing.Size(108, 23);
            buttonCopyFrom.Name = "buttonCopyFrom";
            buttonCopyFrom.Text = "Copiar de:";
            panelBottom.Controls.Add(buttonCopyFrom);
            barButtonItemQuotation.Caption = "Cotação de Vendas";
            barButtonItemQuotation.Name = "barButtonItemQuotation";
            barButtonItemOrder.Caption = "Pedido de Vendas";
            barButtonItemOrder.Name = "barButtonItemOrder";
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barButtonItemQuotation, barButtonItemOrder });
            popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barButtonItemQuotation), new DevExpress.XtraBars.LinkPersistInfo(barButtonItemOrder) });
            popupMenu1.Manager = barManager1;
            popupMenu1.Name = "popupMenu1";
            // Form
            ClientSize = new System.Drawing.Size(1000, 560);
            Controls.Add(splitContent);
            Controls.Add(splitClient);
            Controls.Add(panelBottom);
            Name = "ContractAdditiveCustomerForm";
            Text = "Aditivo de Cliente";
            ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelBottom;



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

        #endregion
    }
}
