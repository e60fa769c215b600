using System.Windows.Forms;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace ContractOne.UI.Contracts
{
    partial class ContractForm
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractForm));
            this.txtCompanyName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Size = new System.Drawing.Size(244, 17);
            this.txtCompanyName.TabIndex = 2;
            this.txtCardName.DataSourceInformation = null;
            this.txtCardName.Location = new System.Drawing.Point(151, 59);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AutoHeight = false;
            this.txtCardName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCardName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Properties.EditFormat.FormatString = "f0";
            this.txtCardName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Size = new System.Drawing.Size(323, 17);
            this.txtCardName.TabIndex = 5;
            this.lblCardName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCardName.LinkedTo = this.txtCardName;
            this.lblCardName.Location = new System.Drawing.Point(4, 59);
            this.lblCardName.Name = "lblCardName";
            this.lblCardName.Size = new System.Drawing.Size(147, 17);
            this.lblCardName.TabIndex = 8;
            this.lblCardName.Text = "Nome";

            #region txtCompanyId
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Location = new System.Drawing.Point(151, 23);
            this.txtCompanyId.Name = "txtCompanyId";
            this.txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AutoHeight = false;
            this.txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Size = new System.Drawing.Size(78, 17);
            this.txtCompanyId.TabIndex = 1;

            this.lblCompany.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCompany.LinkedTo = this.txtCompanyId;
            this.lblCompany.Location = new System.Drawing.Point(4, 23);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(147, 17);
            this.lblCompany.TabIndex = 2;
            this.lblCompany.Text = "Empresa";
            this.lblCardCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCardCode.LinkedTo = this.txtCardCode;
            this.lblCardCode.Location = new System.Drawing.Point(4, 41);
            this.lblCardCode.Name = "lblCardCode";
            this.lblCardCode.Size = new System.Drawing.Size(147, 17);
            this.lblCardCode.TabIndex = 5;
            this.lblCardCode.Text = "Parceiro de Negócio";
            #endregion

            #region splitContent
            this.splitContent.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.splitContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContent.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContent.Horizontal = false;
            this.splitContent.Location = new System.Drawing.Point(5, 5);
            this.splitContent.Name = "splitContent";

            this.splitContent.Panel1.Controls.Add(this.tblContract);
            this.splitContent.Panel1.Text = "Panel1";
            this.splitContent.Panel2.Controls.Add(this.cboProductSaleReportType);
            this.splitContent.Panel2.Controls.Add(this.lbProductSaleReportType);
            this.splitContent.Panel2.Controls.Add(this.editTextActual);
            this.splitContent.Panel2.Controls.Add(this.currContractedVal);
            this.splitContent.Panel2.Controls.Add(this.staticText11);
            this.splitContent.Panel2.Controls.Add(this.currDisagr);
            this.splitContent.Panel2.Controls.Add(this.editTextDisagreement);
            this.splitContent.Panel2.Controls.Add(this.labelDisagr);
            this.splitContent.Panel2.Controls.Add(this.currIniMsr);
            this.splitContent.Panel2.Controls.Add(this.editTextInitialMsr);
            this.splitContent.Panel2.Controls.Add(this.staticText7);
            this.splitContent.Panel2.Controls.Add(this.contractAdditiveLinkedButton);
            this.splitContent.Panel2.Controls.Add(this.txtAdditiveTotal);
            this.splitContent.Panel2.Controls.Add(this.contractBalanceLinkedButton);
            this.splitContent.Panel2.Controls.Add(this.currBalance);
            this.splitContent.Panel2.Controls.Add(this.currMsr);
            this.splitContent.Panel2.Controls.Add(this.currAdittives);
            this.splitContent.Panel2.Controls.Add(this.currIniVal);
            this.splitContent.Panel2.Controls.Add(this.txtBalanceTotal);
            this.splitContent.Panel2.Controls.Add(this.txtMeasurementTotal);
            this.splitContent.Panel2.Controls.Add(this.txtDocTotal);
            this.splitContent.Panel2.Controls.Add(this.lblMeasurementTotal);
            this.splitContent.Panel2.Controls.Add(this.lblBalanceTotal);
            this.splitContent.Panel2.Controls.Add(this.lblTaxTotal);
            this.splitContent.Panel2.Controls.Add(this.lblDocTotal);
            this.splitContent.Panel2.Controls.Add(this.txtComments);
            this.splitContent.Panel2.Controls.Add(this.lblComments);
            this.splitContent.Panel2.Text = "Panel2";
            this.splitContent.Size = new System.Drawing.Size(920, 322);
            this.splitContent.SplitterPosition = 131;
            this.splitContent.TabIndex = 0;
            this.splitContent.Text = "spliContainer2";
            #endregion

            #region tblContract
            this.tblContract.AppearancePage.Header.Options.UseTextOptions = true;
            this.tblContract.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tblContract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblContract.Location = new System.Drawing.Point(0, 0);
            this.tblContract.Name = "tblContract";
            this.tblContract.SelectedTabPage = this.pageContent;
            this.tblContract.Size = new System.Drawing.Size(920, 203);
            this.tblContract.TabIndex = 0;
            this.tblContract.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageContent,
            this.pageEquipment,
            this.pagePurpose,
            this.pageDiscount,
            this.pageDoc,
            this.pageParticipationDiscount,
            this.pageUndertaking,
            this.pageCentroDeCusto,
            this.pageRepresentantes,
            this.pageContractDetails,
            this.pageFinancial,
            this.pageProducts,
            this.pageAddress,
            this.pageAddressProvider,
            this.pageOthers});
            this.tblContract.TabPageWidth = 100;

            this.pageContent.Controls.Add(this.grdLine);
            this.pageContent.Name = "pageContent";
            this.pageContent.Size = new System.Drawing.Size(913, 176);
            this.pageContent.Text = "Conteúdo";

            this.pageEquipment.Controls.Add(this.ImportEquipament);
            this.pageEquipment.Controls.Add(this.UpdateEquipment);
            this.pageEquipment.Controls.Add(this.gridEquipment);
            this.pageEquipment.Name = "pageEquipment";
            this.pageEquipment.PageVisible = false;
            this.pageEquipment.Size = new System.Drawing.Size(913, 176);
            this.pageEquipment.Text = "Equipamentos";
            #endregion

            #region ImportEquipament
            this.ImportEquipament.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.ImportEquipament.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ImportEquipament.Location = new System.Drawing.Point(801, 142);
            this.ImportEquipament.Name = "ImportEquipament";
            this.ImportEquipament.Size = new System.Drawing.Size(109, 23);
            this.ImportEquipament.TabIndex = 89;
            this.ImportEquipament.Text = "Importar Planilha";
            this.ImportEquipament.ToolTipTitle = "Abrir pedido de venda no SAP.";
            this.ImportEquipament.Click += new System.EventHandler(this.BtnImportEquipament);
            #endregion

            #region UpdateEquipment
            this.UpdateEquipment.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.UpdateEquipment.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.UpdateEquipment.Location = new System.Drawing.Point(648, 142);
            this.UpdateEquipment.Name = "UpdateEquipment";
            this.UpdateEquipment.Size = new System.Drawing.Size(147, 23);
            this.UpdateEquipment.TabIndex = 88;
            this.UpdateEquipment.Text = "Atualizar Conteúdo";
            this.UpdateEquipment.ToolTipTitle = "Abrir pedido de venda no SAP.";
            this.UpdateEquipment.Click += new System.EventHandler(this.BtnUpdateEquipment);
            #endregion

            #region gridEquipment
            this.gridEquipment.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.gridEquipment.ContextMenuStrip = this.contextMenuStripAttach;
            this.gridEquipment.DontSavePosition = false;
            this.gridEquipment.Location = new System.Drawing.Point(-2, 3);
            this.gridEquipment.MainView = this.gridViewEquipment;
            this.gridEquipment.Name = "gridEquipment";
            this.gridEquipment.Size = new System.Drawing.Size(917, 130);
            this.gridEquipment.TabIndex = 9;
            this.gridEquipment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewEquipment});

            #region Right-Click Menu
            this.contextMenuStripAttach.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripAttach.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abrirArquivoToolStripMenuItem,
            this.visualizarArquivoToolStripMenuItem,
            this.logAnexosContratoToolStripMenuItem});
            this.contextMenuStripAttach.Name = "contextMenuStrip1";
            this.contextMenuStripAttach.Size = new System.Drawing.Size(203, 82);

            this.abrirArquivoToolStripMenuItem.Name = "abrirArquivoToolStripMenuItem";
            this.abrirArquivoToolStripMenuItem.Size = new System.Drawing.Size(202, 26);
            this.abrirArquivoToolStripMenuItem.Text = "Salvar arquivo";
            this.abrirArquivoToolStripMenuItem.Click += new System.EventHandler(this.abrirArquivoToolStripMenuItem_Click);

            this.visualizarArquivoToolStripMenuItem.Name = "visualizarArquivoToolStripMenuItem";
            this.visualizarArquivoToolStripMenuItem.Size = new System.Drawing.Size(202, 26);
            this.visualizarArquivoToolStripMenuItem.Text = "Visualizar arquivo";
            this.visualizarArquivoToolStripMenuItem.Click += new System.EventHandler(this.visualizarArquivoToolStripMenuItem_Click);

            this.logAnexosContratoToolStripMenuItem.Image = global::ContractOne.UI.Properties.Resources.BO_FileAttachment;
            this.logAnexosContratoToolStripMenuItem.Name = "logAnexosContratoToolStripMenuItem";
            this.logAnexosContratoToolStripMenuItem.Size = new System.Drawing.Size(202, 26);
            this.logAnexosContratoToolStripMenuItem.Text = "Log anexos do contrato";
            this.logAnexosContratoToolStripMenuItem.Click += new System.EventHandler(this.logAnexosContratoToolStripMenuItem_Click);
            #endregion

            this.gridViewEquipment.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewEquipment.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewEquipment.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewEquipment.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewEquipment.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewEquipment.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewEquipment.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewEquipment.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewEquipment.GridControl = this.gridEquipment;
            this.gridViewEquipment.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridViewEquipment.Name = "gridViewEquipment";
            this.gridViewEquipment.OptionsCustomization.AllowFilter = false;
            this.gridViewEquipment.OptionsCustomization.AllowGroup = false;
            this.gridViewEquipment.OptionsCustomization.AllowRowSizing = true;
            this.gridViewEquipment.OptionsCustomization.AllowSort = false;
            this.gridViewEquipment.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewEquipment.OptionsDetail.ShowDetailTabs = false;
            this.gridViewEquipment.OptionsView.ColumnAutoWidth = false;
            this.gridViewEquipment.OptionsView.ShowGroupPanel = false;
            #endregion

            #region pagePurpose
            this.pagePurpose.Controls.Add(this.spliContainerItensSeries);
            this.pagePurpose.Controls.Add(this.txtPurposeContract);
            this.pagePurpose.Name = "pagePurpose";
            this.pagePurpose.Size = new System.Drawing.Size(913, 176);
            this.pagePurpose.Text = "Entrega";
            #endregion

            #region spliContainerItensSeries
            this.spliContainerItensSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainerItensSeries.Location = new System.Drawing.Point(0, 0);
            this.spliContainerItensSeries.Name = "spliContainerItensSeries";

            this.spliContainerItensSeries.Panel1.Controls.Add(this.spliContainerOrderItens);
            this.spliContainerItensSeries.Panel1.Text = "Panel1";
            this.spliContainerItensSeries.Panel2.Text = "Panel2";
            this.spliContainerItensSeries.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            this.spliContainerItensSeries.Size = new System.Drawing.Size(913, 176);
            this.spliContainerItensSeries.SplitterPosition = 702;
            this.spliContainerItensSeries.TabIndex = 1;
            this.spliContainerItensSeries.Text = "spliContainer1";
            #endregion

            #region spliContainerOrderItens
            this.spliContainerOrderItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainerOrderItens.Location = new System.Drawing.Point(0, 0);
            this.spliContainerOrderItens.Name = "spliContainerOrderItens";

            this.spliContainerOrderItens.Panel1.Controls.Add(this.GridDelivery);
            this.spliContainerOrderItens.Panel1.Text = "Panel1";
            this.spliContainerOrderItens.Panel2.Controls.Add(this.dataGridDeliveryItens);
            this.spliContainerOrderItens.Panel2.Text = "Panel2";
            this.spliContainerOrderItens.Size = new System.Drawing.Size(913, 176);
            this.spliContainerOrderItens.SplitterPosition = 365;
            this.spliContainerOrderItens.TabIndex = 0;
            this.spliContainerOrderItens.Text = "spliContainer1";
            #endregion

            #region gridDelivery
            this.GridDelivery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridDelivery.DontSavePosition = false;
            this.GridDelivery.Location = new System.Drawing.Point(0, 0);
            this.GridDelivery.MainView = this.gridViewDelivery;
            this.GridDelivery.Name = "GridDelivery";
            this.GridDelivery.Size = new System.Drawing.Size(365, 176);
            this.GridDelivery.TabIndex = 2;
            this.GridDelivery.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDelivery,
            this.gridView3});

            #region gridViewDelivery
            this.gridViewDelivery.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewDelivery.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewDelivery.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewDelivery.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewDelivery.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewDelivery.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewDelivery.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewDelivery.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewDelivery.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("gridViewDelivery.Appearance.HeaderPanel.Image")));
            this.gridViewDelivery.Appearance.HeaderPanel.Options.UseImage = true;
            this.gridViewDelivery.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewDelivery.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewDelivery.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewDelivery.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewDelivery.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewDelivery.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewDelivery.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewDelivery.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewDelivery.GridControl = this.GridDelivery;
            this.gridViewDelivery.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridViewDelivery.Name = "gridViewDelivery";
            this.gridViewDelivery.OptionsCustomization.AllowGroup = false;
            this.gridViewDelivery.OptionsCustomization.AllowRowSizing = true;
            this.gridViewDelivery.OptionsCustomization.AllowSort = false;
            this.gridViewDelivery.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewDelivery.OptionsDetail.ShowDetailTabs = false;
            this.gridViewDelivery.OptionsView.ColumnAutoWidth = false;
            this.gridViewDelivery.OptionsView.ShowGroupPanel = false;
            #endregion

            #region gridView3
            this.gridView3.GridControl = this.GridDelivery;
            this.gridView3.Name = "gridView3";
            #endregion
            #endregion

            #region dataGridDeliveryItens
            this.dataGridDeliveryItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridDeliveryItens.DontSavePosition = false;
            this.dataGridDeliveryItens.Location = new System.Drawing.Point(0, 0);
            this.dataGridDeliveryItens.MainView = this.gridViewDeliveryItens;
            this.dataGridDeliveryItens.Name = "dataGridDeliveryItens";
            this.dataGridDeliveryItens.Size = new System.Drawing.Size(542, 176);
            this.dataGridDeliveryItens.TabIndex = 1;
            this.dataGridDeliveryItens.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDeliveryItens,
            this.gridView1});

            #region gridViewDeliveryItens
            this.gridViewDeliveryItens.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewDeliveryItens.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewDeliveryItens.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewDeliveryItens.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewDeliveryItens.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewDeliveryItens.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewDeliveryItens.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewDeliveryItens.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewDeliveryItens.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("gridViewDeliveryItens.Appearance.HeaderPanel.Image")));
            this.gridViewDeliveryItens.Appearance.HeaderPanel.Options.UseImage = true;
            this.gridViewDeliveryItens.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewDeliveryItens.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewDeliveryItens.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewDeliveryItens.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewDeliveryItens.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewDeliveryItens.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewDeliveryItens.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewDeliveryItens.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewDeliveryItens.GridControl = this.dataGridDeliveryItens;
            this.gridViewDeliveryItens.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridViewDeliveryItens.Name = "gridViewDeliveryItens";
            this.gridViewDeliveryItens.OptionsCustomization.AllowGroup = false;
            this.gridViewDeliveryItens.OptionsCustomization.AllowRowSizing = true;
            this.gridViewDeliveryItens.OptionsCustomization.AllowSort = false;
            this.gridViewDeliveryItens.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewDeliveryItens.OptionsDetail.ShowDetailTabs = false;
            this.gridViewDeliveryItens.OptionsView.ColumnAutoWidth = false;
            this.gridViewDeliveryItens.OptionsView.ShowGroupPanel = false;
            #endregion

            #region gridView1
            this.gridView1.GridControl = this.dataGridDeliveryItens;
            this.gridView1.Name = "gridView1";
            #endregion
            #endregion

            #region txtPurposeContract
            this.txtPurposeContract.DataSourceInformation = null;
            this.txtPurposeContract.Dock = DockStyle.Fill;
            this.txtPurposeContract.Location = new System.Drawing.Point(0, 0);
            this.txtPurposeContract.Name = "txtPurposeContract";
            this.txtPurposeContract.Size = new System.Drawing.Size(913, 176);
            this.txtPurposeContract.TabIndex = 0;
            #endregion

            #region pageDiscount
            this.pageDiscount.Controls.Add(this.splitDisc);
            this.pageDiscount.Name = "pageDiscount";
            this.pageDiscount.Size = new System.Drawing.Size(913, 176);
            this.pageDiscount.Text = "&Descontos/Impostos";
            #endregion

            #region splitDisc
            this.splitDisc.Collapsed = true;
            this.splitDisc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitDisc.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitDisc.Location = new System.Drawing.Point(0, 0);
            this.splitDisc.Name = "splitDisc";

            this.splitDisc.Panel1.Controls.Add(this.btnAddInstallments);
            this.splitDisc.Panel1.Controls.Add(this.grdDiscount);
            this.splitDisc.Panel1.Controls.Add(this.lblDiscount);
            this.splitDisc.Panel1.Text = "Panel1";

            this.splitDisc.Panel2.Controls.Add(this.grdTax);
            this.splitDisc.Panel2.Controls.Add(this.lblTax);
            this.splitDisc.Panel2.Text = "Panel2";

            this.splitDisc.Size = new System.Drawing.Size(913, 176);
            this.splitDisc.SplitterPosition = 478;
            this.splitDisc.TabIndex = 0;
            this.splitDisc.Text = "spliContainer3";
            #endregion

            #region btnAddInstallments
            this.btnAddInstallments.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.btnAddInstallments.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAddInstallments.Location = new System.Drawing.Point(376, 3);
            this.btnAddInstallments.Name = "btnAddInstallments";
            this.btnAddInstallments.Size = new System.Drawing.Size(99, 23);
            this.btnAddInstallments.TabIndex = 56;
            this.btnAddInstallments.Text = "Adicionar Parcelas";
            this.btnAddInstallments.Click += new System.EventHandler(this.btnAddInstallments_Click);
            #endregion

            #region grdDiscount
            this.grdDiscount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDiscount.DontSavePosition = false;
            this.grdDiscount.Location = new System.Drawing.Point(0, 30);
            this.grdDiscount.MainView = this.viewDiscount;
            this.grdDiscount.Name = "grdDiscount";
            this.grdDiscount.Size = new System.Drawing.Size(478, 146);
            this.grdDiscount.TabIndex = 1;
            this.grdDiscount.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDiscount});

            this.viewDiscount.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewDiscount.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewDiscount.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewDiscount.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewDiscount.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewDiscount.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewDiscount.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewDiscount.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewDiscount.GridControl = this.grdDiscount;
            this.viewDiscount.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewDiscount.Name = "viewDiscount";
            this.viewDiscount.OptionsCustomization.AllowGroup = false;
            this.viewDiscount.OptionsCustomization.AllowRowSizing = true;
            this.viewDiscount.OptionsCustomization.AllowSort = false;
            this.viewDiscount.OptionsDetail.ShowDetailTabs = false;
            this.viewDiscount.OptionsView.ColumnAutoWidth = false;
            this.viewDiscount.OptionsView.ShowGroupPanel = false;
            #endregion

            #region lblDiscount
            this.lblDiscount.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDiscount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblDiscount.LinkedTo = null;
            this.lblDiscount.Location = new System.Drawing.Point(0, 0);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(478, 30);
            this.lblDiscount.TabIndex = 0;
            this.lblDiscount.Text = "Descontos";
            #endregion

            #region grdTax
            this.grdTax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdTax.DontSavePosition = false;
            this.grdTax.Location = new System.Drawing.Point(0, 17);
            this.grdTax.MainView = this.viewTax;
            this.grdTax.Name = "grdTax";
            this.grdTax.Size = new System.Drawing.Size(429, 159);
            this.grdTax.TabIndex = 3;
            this.grdTax.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewTax});

            this.viewTax.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewTax.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewTax.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewTax.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewTax.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewTax.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewTax.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewTax.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewTax.GridControl = this.grdTax;
            this.viewTax.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewTax.Name = "viewTax";
            this.viewTax.OptionsCustomization.AllowGroup = false;
            this.viewTax.OptionsCustomization.AllowRowSizing = true;
            this.viewTax.OptionsDetail.ShowDetailTabs = false;
            this.viewTax.OptionsView.ColumnAutoWidth = false;
            this.viewTax.OptionsView.ShowGroupPanel = false;
            #endregion

            #region lblTax
            this.lblTax.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTax.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblTax.LinkedTo = null;
            this.lblTax.Location = new System.Drawing.Point(0, 0);
            this.lblTax.Name = "lblTax";
            this.lblTax.Size = new System.Drawing.Size(429, 17);
            this.lblTax.TabIndex = 2;
            this.lblTax.Text = "Impostos";
            #endregion

            #region pageDoc
            this.pageDoc.Controls.Add(this.splitDocs);
            this.pageDoc.Name = "pageDoc";
            this.pageDoc.Size = new System.Drawing.Size(913, 176);
            this.pageDoc.Text = "Documentos";
            #endregion

            #region splitDocs
            this.splitDocs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitDocs.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitDocs.Location = new System.Drawing.Point(0, 0);
            this.splitDocs.Name = "splitDocs";

            this.splitDocs.Panel1.Controls.Add(this.buttonRemoveDoc);
            this.splitDocs.Panel1.Controls.Add(this.buttonNewDoc);
            this.splitDocs.Panel1.Controls.Add(this.grdDoc);
            this.splitDocs.Panel1.Controls.Add(this.lblDocs);
            this.splitDocs.Panel1.Text = "Panel1";

            this.splitDocs.Panel2.Controls.Add(this.btnSendToSignature);
            this.splitDocs.Panel2.Controls.Add(this.buttonRemoveAttachFile);
            this.splitDocs.Panel2.Controls.Add(this.buttonNewAttachFile);
            this.splitDocs.Panel2.Controls.Add(this.grdAtach);
            this.splitDocs.Panel2.Controls.Add(this.lblAttach);
            this.splitDocs.Panel2.Text = "Panel2";

            this.splitDocs.Size = new System.Drawing.Size(913, 176);
            this.splitDocs.SplitterPosition = 459;
            this.splitDocs.TabIndex = 4;
            this.splitDocs.Text = "spliContainer4";
            #endregion

            #region buttonRemoveDoc
            this.buttonRemoveDoc.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.buttonRemoveDoc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonRemoveDoc.Location = new System.Drawing.Point(372, 150);
            this.buttonRemoveDoc.Name = "buttonRemoveDoc";
            this.buttonRemoveDoc.Size = new System.Drawing.Size(75, 23);
            this.buttonRemoveDoc.TabIndex = 6;
            this.buttonRemoveDoc.Text = "Remover";
            this.buttonRemoveDoc.Click += new System.EventHandler(this.buttonRemoveDoc_Click);
            #endregion

            #region buttonNewDoc
            this.buttonNewDoc.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.buttonNewDoc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNewDoc.Location = new System.Drawing.Point(290, 150);
            this.buttonNewDoc.Name = "buttonNewDoc";
            this.buttonNewDoc.Size = new System.Drawing.Size(75, 23);
            this.buttonNewDoc.TabIndex = 5;
            this.buttonNewDoc.Text = "Novo";
            this.buttonNewDoc.Click += new System.EventHandler(this.buttonNewDoc_Click);
            #endregion

            #region grdDoc
            this.grdDoc.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            this.grdDoc.ContextMenuStrip = this.contextMenuStripDoc;
            this.grdDoc.DontSavePosition = false;
            this.grdDoc.Location = new System.Drawing.Point(0, 17);
            this.grdDoc.MainView = this.viewDoc;
            this.grdDoc.Name = "grdDoc";
            this.grdDoc.Size = new System.Drawing.Size(446, 129);
            this.grdDoc.TabIndex = 3;
            this.grdDoc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDoc});

            #region logDocContratoToolStripMenuItem
            this.contextMenuStripDoc.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logDocContratoToolStripMenuItem});
            this.contextMenuStripDoc.Name = "contextMenuStripDoc";
            this.contextMenuStripDoc.Size = new System.Drawing.Size(229, 30);

            this.logDocContratoToolStripMenuItem.Image = global::ContractOne.UI.Properties.Resources.Action_Document_Object_Inplace;
            this.logDocContratoToolStripMenuItem.Name = "logDocContratoToolStripMenuItem";
            this.logDocContratoToolStripMenuItem.Size = new System.Drawing.Size(228, 26);
            this.logDocContratoToolStripMenuItem.Text = "Log documentos vinculados";
            this.logDocContratoToolStripMenuItem.Click += new System.EventHandler(this.logDocContratoToolStripMenuItem_Click);
            #endregion
            #endregion            

            #region viewDoc
            this.viewDoc.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewDoc.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewDoc.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewDoc.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewDoc.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewDoc.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewDoc.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewDoc.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewDoc.GridControl = this.grdDoc;
            this.viewDoc.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewDoc.Name = "viewDoc";
            this.viewDoc.OptionsCustomization.AllowGroup = false;
            this.viewDoc.OptionsCustomization.AllowRowSizing = true;
            this.viewDoc.OptionsDetail.EnableMasterViewMode = false;
            this.viewDoc.OptionsDetail.ShowDetailTabs = false;
            this.viewDoc.OptionsView.ColumnAutoWidth = false;
            this.viewDoc.OptionsView.ShowGroupPanel = false;
            #endregion            

            #region lblDocs
            this.lblDocs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDocs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblDocs.LinkedTo = null;
            this.lblDocs.Location = new System.Drawing.Point(0, 0);
            this.lblDocs.Name = "lblDocs";
            this.lblDocs.Size = new System.Drawing.Size(459, 17);
            this.lblDocs.TabIndex = 4;
            this.lblDocs.Text = "Documentos vinculados";
            #endregion

            #region btnSendToSignature
            this.btnSendToSignature.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.btnSendToSignature.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSendToSignature.Location = new System.Drawing.Point(106, 150);
            this.btnSendToSignature.Name = "btnSendToSignature";
            this.btnSendToSignature.Size = new System.Drawing.Size(136, 23);
            this.btnSendToSignature.TabIndex = 10;
            this.btnSendToSignature.Text = "Enviar p/ Assinatura";
            this.btnSendToSignature.Click += new System.EventHandler(this.btnSendToSignature_Click);
            #endregion

            #region buttonRemoveAttachFile
            this.buttonRemoveAttachFile.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.buttonRemoveAttachFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonRemoveAttachFile.Location = new System.Drawing.Point(327, 150);
            this.buttonRemoveAttachFile.Name = "buttonRemoveAttachFile";
            this.buttonRemoveAttachFile.Size = new System.Drawing.Size(75, 23);
            this.buttonRemoveAttachFile.TabIndex = 9;
            this.buttonRemoveAttachFile.Text = "Remover";
            this.buttonRemoveAttachFile.Click += new System.EventHandler(this.buttonRemoveAttachFile_Click);
            #endregion

            #region buttonNewAttachFile
            this.buttonNewAttachFile.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.buttonNewAttachFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNewAttachFile.Location = new System.Drawing.Point(247, 150);
            this.buttonNewAttachFile.Name = "buttonNewAttachFile";
            this.buttonNewAttachFile.Size = new System.Drawing.Size(75, 23);
            this.buttonNewAttachFile.TabIndex = 8;
            this.buttonNewAttachFile.Text = "Novo";
            this.buttonNewAttachFile.Click += new System.EventHandler(this.buttonNewAttachFile_Click);
            #endregion

            #region grdAtach
            this.grdAtach.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            this.grdAtach.ContextMenuStrip = this.contextMenuStripAttach;
            this.grdAtach.DontSavePosition = false;
            this.grdAtach.Location = new System.Drawing.Point(0, 17);
            this.grdAtach.MainView = this.viewAtach;
            this.grdAtach.Name = "grdAtach";
            this.grdAtach.Size = new System.Drawing.Size(405, 129);
            this.grdAtach.TabIndex = 7;
            this.grdAtach.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAtach});

            this.viewAtach.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewAtach.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewAtach.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewAtach.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewAtach.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewAtach.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewAtach.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewAtach.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewAtach.GridControl = this.grdAtach;
            this.viewAtach.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewAtach.Name = "viewAtach";
            this.viewAtach.OptionsCustomization.AllowGroup = false;
            this.viewAtach.OptionsCustomization.AllowRowSizing = true;
            this.viewAtach.OptionsDetail.EnableMasterViewMode = false;
            this.viewAtach.OptionsDetail.ShowDetailTabs = false;
            this.viewAtach.OptionsView.ColumnAutoWidth = false;
            this.viewAtach.OptionsView.ShowGroupPanel = false;
            #endregion

            #region lblAttach
            this.lblAttach.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAttach.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblAttach.LinkedTo = null;
            this.lblAttach.Location = new System.Drawing.Point(0, 0);
            this.lblAttach.Name = "lblAttach";
            this.lblAttach.Size = new System.Drawing.Size(448, 17);
            this.lblAttach.TabIndex = 6;
            this.lblAttach.Text = "Anexos do Contrato";
            #endregion

            this.pageParticipationDiscount.AutoScroll = true;
        }
    }
}
