/*
 * Lays out the measurement form's lower tab pages: discount and tax grids, document and attachment
 * grids with buttons and menu, products, and bar docking.
 */
using System.Drawing;
using System.Windows.Forms;
using Obberel.UI;
using Obberel.DI;
using Obberel.UI.Utils;
using Microsoft.Extensions.DependencyInjection;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils.Menu;
using Obberel.UI.Utils.SAP;
using System.Collections.Generic;
using ContractOne.UI.Measurements;
using ContractOne.UI.ExtentionsUI;
using ContractOne.Infra;
using DevExpress.XtraVerticalGrid.Rows;

namespace ContractOne.UI.Measurements;

public partial class MeasurementForm : Obberel.UI.Form, IFormLanguage
{
    /// <summary>
    /// Each grid and its view are linked both ways, through MainView and GridControl, before
    /// handlers are attached.
    /// </summary>
    private void InitializeComponentPart3()
    {

        viewLine.OptionsCustomization.AllowSort = false;
        viewLine.OptionsView.ColumnAutoWidth = false;
        viewLine.OptionsView.ShowGroupPanel = false;

        // another item in page
        pageDiscount.Controls.Add(splitDisc);
    
        pageDiscount.Name = "pageDiscount";
        pageDiscount.Size = new Size(885, 161);
        pageDiscount.Text = "&Descontos/Impostos";
      
        // split discount
        splitDisc.Dock = DockStyle.Fill;
        splitDisc.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
        splitDisc.Location = new Point(0, 0);
        splitDisc.Name = "splitDisc";
        splitDisc.Panel1.Controls.Add(grdDiscount);
        splitDisc.Panel1.Controls.Add(lblDiscount);
        splitDisc.Panel1.Text = "Panel1";
        splitDisc.Panel2.Controls.Add(grdTax);
        splitDisc.Panel2.Controls.Add(lblTax);        
        splitDisc.Panel2.Text = "Panel2";
        splitDisc.Size = new Size(885, 161);
        splitDisc.SplitterPosition = 416;
        splitDisc.TabIndex = 0;
        splitDisc.Text = "spliContainer3";

        // grdDiscount
        grdDiscount.Dock = DockStyle.Fill;
        grdDiscount.DontSavePosition = false;
        grdDiscount.Font = new Font("Tahoma", 7.25F);
        grdDiscount.Location = new Point(0, 17);
        grdDiscount.MainView = viewDiscount;
        grdDiscount.Name = "grdDiscount";
        grdDiscount.Size = new Size(416, 144);
        grdDiscount.TabIndex = 1;
        grdDiscount.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewDiscount });

        // viewDiscount
        viewDiscount.Appearance.FocusedCell.BackColor = Color.FromArgb(244, 231, 156);
        viewDiscount.Appearance.FocusedCell.ForeColor = Color.Black;
        viewDiscount.Appearance.FocusedRow.BackColor = Color.FromArgb(244, 231, 156);
        viewDiscount.Appearance.FocusedRow.ForeColor = Color.Black;
        viewDiscount.Appearance.HideSelectionRow.BackColor = Color.FromArgb(244, 231, 156);
        viewDiscount.Appearance.HideSelectionRow.ForeColor = Color.Black;
        viewDiscount.Appearance.SelectedRow.BackColor = Color.FromArgb(244, 231, 156);
        viewDiscount.Appearance.SelectedRow.ForeColor = Color.Black;

        viewDiscount.GridControl = grdDiscount;
        viewDiscount.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
        viewDiscount.Name = "viewDiscount";
        viewDiscount.OptionsCustomization.AllowGroup = false;
        viewDiscount.OptionsCustomization.AllowRowSizing = true;
        viewDiscount.OptionsDetail.ShowDetailTabs = false;
        viewDiscount.OptionsView.ColumnAutoWidth = false;
        viewDiscount.OptionsView.ShowGroupPanel = false;

        // lblDiscount
        lblDiscount.Dock = DockStyle.Top;
        lblDiscount.Font = new Font("Tahoma", 8.25F);
        lblDiscount.ForeColor = Color.FromArgb(40, 40, 40);
        lblDiscount.LinkedTo = null;
        lblDiscount.Location = new Point(0, 0);
        lblDiscount.Name = "lblDiscount";
        lblDiscount.Size = new Size(416, 17);
        lblDiscount.TabIndex = 0;
        lblDiscount.Text = "Descontos";

        // grdTax
        grdTax.Dock = DockStyle.Fill;
        grdTax.DontSavePosition = false;
        grdTax.Font = new Font("Tahoma", 7.25F);
        grdTax.Location = new Point(0, 17);
        grdTax.MainView = viewTax;
        grdTax.Name = "grdTax";
        grdTax.Size = new Size(463, 144);
        grdTax.TabIndex = 3;
        grdTax.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewTax });

        // viewTax
        viewTax.Appearance.FocusedCell.BackColor = Color.FromArgb(244, 231, 156);
        viewTax.Appearance.FocusedCell.ForeColor = Color.Black;
        viewTax.Appearance.FocusedRow.BackColor = Color.FromArgb(244, 231, 156);
        viewTax.Appearance.FocusedRow.ForeColor = Color.Black;
        viewTax.Appearance.HideSelectionRow.BackColor = Color.FromArgb(244, 231, 156);
        viewTax.Appearance.HideSelectionRow.ForeColor = Color.Black;
        viewTax.Appearance.SelectedRow.BackColor = Color.FromArgb(244, 231, 156);
        viewTax.Appearance.SelectedRow.ForeColor = Color.Black;
        viewTax.GridControl = grdTax;
        viewTax.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
        viewTax.Name = "viewTax";
        viewTax.OptionsCustomization.AllowGroup = false;
        viewTax.OptionsCustomization.AllowRowSizing = true;
        viewTax.OptionsDetail.AllowZoomDetail = false;
        viewTax.OptionsDetail.EnableMasterViewMode = false;
        viewTax.OptionsDetail.ShowDetailTabs = false;
        viewTax.OptionsDetail.SmartDetailExpand = false;
        viewTax.OptionsView.ColumnAutoWidth = false;
        viewTax.OptionsView.ShowDetailButtons = false;
        viewTax.OptionsView.ShowGroupPanel = false;

        // lblTax
        lblTax.Dock = DockStyle.Top;
        lblTax.Font = new Font("Tahoma", 8.25F);
        lblTax.ForeColor = Color.FromArgb(40, 40, 40);
        lblTax.LinkedTo = null;
        lblTax.Location = new Point(0, 0);
        lblTax.Name = "lblTax";
        lblTax.Size = new Size(463, 17);
        lblTax.TabIndex = 2;
        lblTax.Text = "Impostos";

        // PageDocument
        pageDoc.Controls.Add(splitDocs);
   
        pageDoc.Name = "pageDoc";
        pageDoc.Size = new Size(885, 161);
        pageDoc.Text = "Documentos";

        // split Docs
        splitDocs.Dock = DockStyle.Fill;
        splitDocs.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
        splitDocs.Location = new Point(0, 0);
        splitDocs.Name = "splitDocs";
        splitDocs.Panel1.Controls.Add(grdDoc);
        splitDocs.Panel1.Controls.Add(pnDoc);
        splitDocs.Panel1.Controls.Add(lblDocs);
        splitDocs.Panel1.Text = "Panel1";
        splitDocs.Panel2.Controls.Add(spliContainer1);         
        splitDocs.Panel2.Text = "Panel2";
        splitDocs.Size = new Size(885, 161);
        splitDocs.SplitterPosition = 0;
        splitDocs.TabIndex = 4;
        splitDocs.Text = "spliContainer4";

        // grdDoc
        grdDoc.Dock = DockStyle.Fill;
        grdDoc.DontSavePosition = false;
        grdDoc.Font = new Font("Tahoma", 7.25F);
        grdDoc.Location = new Point(0, 17);
        grdDoc.MainView = viewDoc;
        grdDoc.Name = "grdDoc";
        grdDoc.Size = new Size(0, 0);
        grdDoc.TabIndex = 3;
        grdDoc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewDoc });

        // viewDoc
        viewDoc.Appearance.FocusedCell.BackColor = Color.FromArgb(244, 231, 156);
        viewDoc.Appearance.FocusedCell.ForeColor = Color.Black;
        viewDoc.Appearance.FocusedRow.BackColor = Color.FromArgb(244, 231, 156);
        viewDoc.Appearance.FocusedRow.ForeColor = Color.Black;
        viewDoc.Appearance.HideSelectionRow.BackColor = Color.FromArgb(244, 231, 156);
        viewDoc.Appearance.HideSelectionRow.ForeColor = Color.Black;
        viewDoc.Appearance.SelectedRow.BackColor = Color.FromArgb(244, 231, 156);
        viewDoc.Appearance.SelectedRow.ForeColor = Color.Black;
        viewDoc.GridControl = grdDoc;
        viewDoc.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
        viewDoc.Name = "viewDoc";
        viewDoc.OptionsCustomization.AllowColumnMoving = false;
        viewDoc.OptionsCustomization.AllowFilter = false;
        viewDoc.OptionsCustomization.AllowGroup = false;
        viewDoc.OptionsCustomization.AllowSort = false;
        viewDoc.OptionsView.ColumnAutoWidth = false;
        viewDoc.OptionsView.ShowGroupPanel = false;
        viewDoc.FocusedRowChanged += viewDoc_FocusedRowChanged;

        // pnDoc
        pnDoc.Controls.Add(lblDocFileName);
        pnDoc.Controls.Add(cmdDocSave);
        pnDoc.Controls.Add(cmdDocOpen);
        pnDoc.Dock = DockStyle.Bottom;
        pnDoc.Location = new Point(0, -27);
        pnDoc.Name = "pnDoc";
        pnDoc.Size = new Size(0, 27);
        pnDoc.TabIndex = 5;

        // lblDocFileName
        lblDocFileName.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        lblDocFileName.Font = new Font("Tahoma", 8.25F);
        lblDocFileName.ForeColor = Color.FromArgb(40, 40, 40);
        lblDocFileName.LinkedTo = null;
        lblDocFileName.Location = new Point(164, 6);
        lblDocFileName.Name = "lblDocFileName";
        lblDocFileName.Size = new Size(0, 13);
        lblDocFileName.TabIndex = 2;
        lblDocFileName.Text = "#";

        cmdDocSave.Location = new Point(84, 1);
        cmdDocSave.Name = "cmdDocSave";
        cmdDocSave.Size = new Size(75, 23);
        cmdDocSave.TabIndex = 1;
        cmdDocSave.Text = "Salvar Como";
   
        cmdDocOpen.Location = new Point(3, 1);
        cmdDocOpen.Name = "cmdDocOpen";
        cmdDocOpen.Size = new Size(75, 23);
        cmdDocOpen.TabIndex = 0;
        cmdDocOpen.Text = "Abrir";
        cmdDocOpen.Click += cmdDocOpen_Click;

        // lblDocs
        lblDocs.Dock = DockStyle.Top;
        lblDocs.Font = new Font("Tahoma", 8.25F);
        lblDocs.ForeColor = Color.FromArgb(40, 40, 40);
        lblDocs.LinkedTo = null;
        lblDocs.Location = new Point(0, 0);
        lblDocs.Name = "lblDocs";
        lblDocs.Size = new Size(0, 17);
        lblDocs.TabIndex = 4;
        lblDocs.Text = "Documentos que devem ser entregues na medição";
  
        // spliContainer1
        spliContainer1.Dock = DockStyle.Fill;
        spliContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
        spliContainer1.Location = new Point(0, 0);
        spliContainer1.Name = "spliContainer1";
        spliContainer1.Panel1.Controls.Add(gridDoc);
        spliContainer1.Panel1.Controls.Add(buttonRemoveDoc);
        spliContainer1.Panel1.Controls.Add(buttonNewDoc);
        spliContainer1.Panel1.Controls.Add(staticText11);
        spliContainer1.Panel1.Text = "Panel1";
        spliContainer1.Panel2.Controls.Add(buttonRemoveAttachFile);
        spliContainer1.Panel2.Controls.Add(buttonNewAttachFile);
        spliContainer1.Panel2.Controls.Add(gridAttach);
        spliContainer1.Panel2.Controls.Add(lblAttach);
        spliContainer1.Panel2.Text = "Panel2";
        spliContainer1.Size = new Size(879, 161);
        spliContainer1.SplitterPosition = 445;
        spliContainer1.TabIndex = 5;
        spliContainer1.Text = "spliContainer4";

        // gridDoc
        gridDoc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        gridDoc.DontSavePosition = false;
        gridDoc.Font = new Font("Tahoma", 7.25F);
        gridDoc.Location = new Point(3, 20);
        gridDoc.MainView = gridViewDoc;
        gridDoc.Name = "gridDoc";
        gridDoc.Size = new Size(422, 109);
        gridDoc.TabIndex = 7;
        gridDoc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewDoc });

        gridViewDoc.Appearance.FocusedCell.BackColor = Color.FromArgb(244, 231, 156);
        gridViewDoc.Appearance.FocusedCell.ForeColor = Color.Black;
        gridViewDoc.Appearance.FocusedRow.BackColor = Color.FromArgb(244, 231, 156);
        gridViewDoc.Appearance.FocusedRow.ForeColor = Color.Black;
        gridViewDoc.Appearance.HideSelectionRow.BackColor = Color.FromArgb(244, 231, 156);
        gridViewDoc.Appearance.HideSelectionRow.ForeColor = Color.Black;
        gridViewDoc.Appearance.SelectedRow.BackColor = Color.FromArgb(244, 231, 156);
        gridViewDoc.Appearance.SelectedRow.ForeColor = Color.Black;
        gridViewDoc.GridControl = gridDoc;
        gridViewDoc.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
        gridViewDoc.Name = "gridViewDoc";
        gridViewDoc.OptionsCustomization.AllowGroup = false;
        gridViewDoc.OptionsCustomization.AllowRowSizing = true;
        gridViewDoc.OptionsDetail.EnableMasterViewMode = false;
        gridViewDoc.OptionsDetail.ShowDetailTabs = false;
        gridViewDoc.OptionsView.ColumnAutoWidth = false;
        gridViewDoc.OptionsView.ShowGroupPanel = false;

        // buttonRemoveDoc
        buttonRemoveDoc.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonRemoveDoc.DialogResult = DialogResult.Cancel;
        buttonRemoveDoc.Location = new Point(350, 135);
        buttonRemoveDoc.Name = "buttonRemoveDoc";
        buttonRemoveDoc.Size = new Size(75, 23);
        buttonRemoveDoc.TabIndex = 6;
        buttonRemoveDoc.Text = "Remover";
        buttonRemoveDoc.Click += buttonRemoveDoc_Click;

        // buttonNewDoc
        buttonNewDoc.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonNewDoc.DialogResult = DialogResult.Cancel;
        buttonNewDoc.Location = new Point(269, 135);
        buttonNewDoc.Name = "buttonNewDoc";
        buttonNewDoc.Size = new Size(75, 23);
        buttonNewDoc.TabIndex = 5;
        buttonNewDoc.Text = "Novo";
        buttonNewDoc.Click += buttonNewDoc_Click;

        // staticText11
        staticText11.Dock = DockStyle.Top;
        staticText11.Font = new Font("Tahoma", 8.25F);
        staticText11.ForeColor = Color.FromArgb(40, 40, 40);
        staticText11.LinkedTo = null;
        staticText11.Location = new Point(0, 0);
        staticText11.Name = "staticText11";
        staticText11.Size = new Size(445, 17);
        staticText11.TabIndex = 4;
        staticText11.Text = "Documentos da Medição";

        // buttonRemoveAttachFile
        buttonRemoveAttachFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonRemoveAttachFile.DialogResult = DialogResult.Cancel;
        buttonRemoveAttachFile.Location = new Point(338, 135);
        buttonRemoveAttachFile.Name = "buttonRemoveAttachFile";
        buttonRemoveAttachFile.Size = new Size(75, 23);
        buttonRemoveAttachFile.TabIndex = 9;
        buttonRemoveAttachFile.Text = "Remover";
        buttonRemoveAttachFile.Click += buttonRemoveAttachFile_Click;

        // buttonNewAttachFile
        buttonNewAttachFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonNewAttachFile.DialogResult = DialogResult.Cancel;
        buttonNewAttachFile.Location = new Point(257, 135);
        buttonNewAttachFile.Name = "buttonNewAttachFile";
        buttonNewAttachFile.Size = new Size(75, 23);
        buttonNewAttachFile.TabIndex = 8;
        buttonNewAttachFile.Text = "Novo";
        buttonNewAttachFile.Click += buttonNewAttachFile_Click;

        // gridAttach
        gridAttach.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        gridAttach.ContextMenuStrip = contextMenuStripAttach;
        gridAttach.DontSavePosition = false;
        gridAttach.Font = new Font("Tahoma", 7.25F);
        gridAttach.Location = new Point(0, 20);
        gridAttach.MainView = gridViewAtach;
        gridAttach.Name = "gridAttach";
        gridAttach.Size = new Size(413, 109);
        gridAttach.TabIndex = 7;
        gridAttach.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewAtach });
        // 
        // contextMenuStripAttach
        // 
        contextMenuStripAttach.Items.AddRange(new ToolStripItem[] { abrirArquivoToolStripMenuItem, visualizarArquivoToolStripMenuItem, niveisDeAprovacaotoolStripMenuItem });
        contextMenuStripAttach.Name = "contextMenuStrip1";
        contextMenuStripAttach.Size = new Size(181, 70);
        // 
        // abrirArquivoToolStripMenuItem
        // 
        abrirArquivoToolStripMenuItem.Name = "abrirArquivoToolStripMenuItem";
        abrirArquivoToolStripMenuItem.Size = new Size(180, 22);
        abrirArquivoToolStripMenuItem.Text = "Salvar arquivo";
        abrirArquivoToolStripMenuItem.Click += abrirArquivoToolStripMenuItem_Click;
        // 
        // visualizarArquivoToolStripMenuItem
        // 
        visualizarArquivoToolStripMenuItem.Name = "visualizarArquivoToolStripMenuItem";
        visualizarArquivoToolStripMenuItem.Size = new Size(180, 22);
        visualizarArquivoToolStripMenuItem.Text = "Visualizar arquivo";
        visualizarArquivoToolStripMenuItem.Click += visualizarArquivoToolStripMenuItem_Click;
        // 
        // niveisDeAprovacaotoolStripMenuItem
        // 
        niveisDeAprovacaotoolStripMenuItem.Name = "niveisDeAprovacaotoolStripMenuItem";
        niveisDeAprovacaotoolStripMenuItem.Size = new Size(180, 22);
        niveisDeAprovacaotoolStripMenuItem.Text = "Níveis de aprovação";
        niveisDeAprovacaotoolStripMenuItem.Click += visualizarNiveisDeAprovacaoToolStripMenuItem_Click;
        // 
        // gridViewAtach
        // 
        gridViewAtach.Appearance.FocusedCell.BackColor = Color.FromArgb(244, 231, 156);
        gridViewAtach.Appearance.FocusedCell.ForeColor = Color.Black;
        gridViewAtach.Appearance.FocusedCell.Options.UseBackColor = true;
        gridViewAtach.Appearance.FocusedCell.Options.UseForeColor = true;
        gridViewAtach.Appearance.FocusedRow.BackColor = Color.FromArgb(244, 231, 156);
        gridViewAtach.Appearance.FocusedRow.ForeColor = Color.Black;
        gridViewAtach.Appearance.FocusedRow.Options.UseBackColor = true;
        gridViewAtach.Appearance.FocusedRow.Options.UseForeColor = true;
        gridViewAtach.Appearance.HideSelectionRow.BackColor = Color.FromArgb(244, 231, 156);
        gridViewAtach.Appearance.HideSelectionRow.ForeColor = Color.Black;
        gridViewAtach.Appearance.HideSelectionRow.Options.UseBackColor = true;
        gridViewAtach.Appearance.HideSelectionRow.Options.UseForeColor = true;
        gridViewAtach.Appearance.SelectedRow.BackColor = Color.FromArgb(244, 231, 156);
        gridViewAtach.Appearance.SelectedRow.ForeColor = Color.Black;
        gridViewAtach.Appearance.SelectedRow.Options.UseBackColor = true;
        gridViewAtach.Appearance.SelectedRow.Options.UseForeColor = true;
        gridViewAtach.GridControl = gridAttach;
        gridViewAtach.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
        gridViewAtach.Name = "gridViewAtach";
        gridViewAtach.OptionsCustomization.AllowGroup = false;
        gridViewAtach.OptionsCustomization.AllowRowSizing = true;
        gridViewAtach.OptionsDetail.EnableMasterViewMode = false;
        gridViewAtach.OptionsDetail.ShowDetailTabs = false;
        gridViewAtach.OptionsView.ColumnAutoWidth = false;
        gridViewAtach.OptionsView.ShowGroupPanel = false;

        // lblAttach
        lblAttach.Dock = DockStyle.Top;
        lblAttach.Font = new Font("Tahoma", 8.25F);
        lblAttach.ForeColor = Color.FromArgb(40, 40, 40);
        lblAttach.LinkedTo = null;
        lblAttach.Location = new Point(0, 0);
        lblAttach.Name = "lblAttach";
        lblAttach.Size = new Size(428, 17);
        lblAttach.TabIndex = 6;
        lblAttach.Text = "Anexos da Medição";

        pageProduct.Controls.Add(txtBtnUndName);
        pageProduct.Controls.Add(txtUndId);
        pageProduct.Controls.Add(staticText12);
        pageProduct.Controls.Add(btnProducts);
        pageProduct.Controls.Add(gridMsrProduct);
        pageProduct.Name = "pageProduct";
        pageProduct.Size = new Size(885, 161);
        pageProduct.Text = "Produtos";

        // txtBtnUndName
        txtBtnUndName.DataSourceInformation = null;
        txtBtnUndName.Enabled = false;
        txtBtnUndName.Location = new Point(195, 5);
        txtBtnUndName.MenuManager = barManager1;
        txtBtnUndName.Name = "txtBtnUndName";
        txtBtnUndName.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
        txtBtnUndName.Properties.Appearance.Options.UseFont = true;
        txtBtnUndName.Properties.Appearance.Options.UseTextOptions = true;
        txtBtnUndName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        txtBtnUndName.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
        txtBtnUndName.Properties.AppearanceDisabled.Options.UseBackColor = true;
        txtBtnUndName.Properties.AppearanceDisabled.Options.UseForeColor = true;
        txtBtnUndName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        txtBtnUndName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        txtBtnUndName.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
        txtBtnUndName.Properties.AppearanceFocused.Options.UseBackColor = true;
        txtBtnUndName.Properties.AppearanceFocused.Options.UseForeColor = true;
        txtBtnUndName.Properties.AppearanceFocused.Options.UseTextOptions = true;
        txtBtnUndName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        txtBtnUndName.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
        txtBtnUndName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        txtBtnUndName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        txtBtnUndName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        txtBtnUndName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        txtBtnUndName.Properties.AutoHeight = false;
        txtBtnUndName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
        txtBtnUndName.Properties.DisplayFormat.FormatString = "f0";
        txtBtnUndName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        txtBtnUndName.Properties.EditFormat.FormatString = "f0";
        txtBtnUndName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        txtBtnUndName.Size = new Size(295, 17);
        txtBtnUndName.TabIndex = 9;

        // barManager
        barManager1.DockControls.Add(barDockControlTop);
        barManager1.DockControls.Add(barDockControlBottom);
        barManager1.DockControls.Add(barDockControlLeft);
        barManager1.DockControls.Add(barDockControlRight);
        barManager1.Form = this;
        barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barButtonSalesQuotation, barButtonPurchaseQuotation, barButtonPurchaseOrder });
        barManager1.MaxItemId = 3;
        // 
        // barDockControlTop
        // 
        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = DockStyle.Top;
        barDockControlTop.Location = new Point(0, 0);
        barDockControlTop.Manager = barManager1;
        barDockControlTop.Size = new Size(910, 0);
        // 
        // barDockControlBottom
        // 
        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = DockStyle.Bottom;
        barDockControlBottom.Location = new Point(0, 567);
        barDockControlBottom.Manager = barManager1;
        barDockControlBottom.Size = new Size(910, 0);
        // 
        // barDockControlLeft
        // 
        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = DockStyle.Left;
        barDockControlLeft.Location = new Point(0, 0);
        barDockControlLeft.Manager = barManager1;
        barDockControlLeft.Size = new Size(0, 567);
        // 
        // barDockControlRight
        // 
        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = DockStyle.Right;
        barDockControlRight.Location = new Point(910, 0);
        barDockControlRight.Manager = barManager1;
        barDockControlRight.Size = new Size(0, 567);
        // 
        // barButtonSalesQuotation
        // 
        barButtonSalesQuotation.Caption = "Cotação de venda";
        barButtonSalesQuotation.Id = 0;
        barButtonSalesQuotation.Name = "barButtonSalesQuotation";
        // 
        // barButtonPurchaseQuotation
        // 
        barButtonPurchaseQuotation.Caption = " Oferta de compra";
        barButtonPurchaseQuotation.Id = 1;
        barButtonPurchaseQuotation.Name = "barButtonPurchaseQuotation";
        // 
        // barButtonPurchaseOrder
        // 
        barButtonPurchaseOrder.Caption = " Pedido de compra";
        barButtonPurchaseOrder.Id = 2;
        barButtonPurchaseOrder.Name = "barButtonPurchaseOrder";

        // txtUndId
        txtUndId.DataSourceInformation = null;
        txtUndId.Enabled = false;
        txtUndId.Location = new Point(98, 5);
        txtUndId.MenuManager = barManager1;
        txtUndId.Name = "txtUndId";
        txtUndId.Properties.AllowMouseWheel = false;
        txtUndId.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
        txtUndId.Properties.Appearance.Options.UseFont = true;
        txtUndId.Properties.Appearance.Options.UseTextOptions = true;
        txtUndId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        txtUndId.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
        txtUndId.Properties.AppearanceDisabled.Options.UseBackColor = true;
        txtUndId.Properties.AppearanceDisabled.Options.UseForeColor = true;
        txtUndId.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
        txtUndId.Properties.AppearanceFocused.Options.UseBackColor = true;
        txtUndId.Properties.AppearanceFocused.Options.UseForeColor = true;
        txtUndId.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
        txtUndId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        txtUndId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        txtUndId.Properties.AutoHeight = false;
        txtUndId.Properties.DisplayFormat.FormatString = "f0";
        txtUndId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        txtUndId.Properties.EditFormat.FormatString = "f0";
        txtUndId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        txtUndId.Size = new Size(96, 17);
        txtUndId.TabIndex = 8;

        // staticText12
        staticText12.Font = new Font("Tahoma", 8.25F);
        staticText12.LinkedTo = txtUndId;
        staticText12.Location = new Point(5, 5);
        staticText12.Name = "staticText12";
        staticText12.Size = new Size(93, 17);
        staticText12.TabIndex = 7;
        staticText12.Text = "Empreendimento";

        // btnProducts
        btnProducts.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnProducts.Location = new Point(760, 2);
        btnProducts.Name = "btnProducts";
        btnProducts.Size = new Size(122, 23);
        btnProducts.TabIndex = 6;
        btnProducts.Text = "Selecionar Produtos";
        btnProducts.Click += btnProducts_Click;

        // gridMsrProduct
        gridMsrProduct.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        gridMsrProduct.DontSavePosition = false;
        gridMsrProduct.Font = new Font("Tahoma", 7.25F);
        gridMsrProduct.Location = new Point(2, 29);
        gridMsrProduct.MainView = viewMsrProduct;
        gridMsrProduct.MenuManager = barManager1;
        gridMsrProduct.Name = "gridMsrProduct";
        gridMsrProduct.Size = new Size(880, 129);
        gridMsrProduct.TabIndex = 5;
        gridMsrProduct.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewMsrProduct });

        // viewMsrProduct
        viewMsrProduct.GridControl = gridMsrProduct;
        viewMsrProduct.Name = "viewMsrProduct";
        viewMsrProduct.OptionsCustomization.AllowRowSizing = true;
        viewMsrProduct.OptionsDetail.ShowDetailTabs = false;
        viewMsrProduct.OptionsView.ShowDetailButtons = false;
        viewMsrProduct.OptionsView.ShowGroupPanel = false;

        this.lbTX_CodCei.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.lbTX_CodCei.Font = new Font("Tahoma", 8.25F);
        this.lbTX_CodCei.LinkedTo = this.txtTX_CodCei;
        this.lbTX_CodCei.Location = new Point(6, 51);
        this.lbTX_CodCei.Name = "lbTX_CodCei";
        this.lbTX_CodCei.Size = new Size(133, 17);
        this.lbTX_CodCei.TabIndex = 81;
        this.lbTX_CodCei.Text = "Código CNO:";
        // 
        // txtTX_CodCei
        // 
        this.txtTX_CodCei.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.txtTX_CodCei.DataSourceInformation = null;
        this.txtTX_CodCei.Location = new Point(139, 51);
        this.txtTX_CodCei.MenuManager = barManager1;
        this.txtTX_CodCei.Name = "txtTX_CodCei";
        this.txtTX_CodCei.Properties.AllowMouseWheel = false;
        this.txtTX_CodCei.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
        this.txtTX_CodCei.Properties.Appearance.Options.UseFont = true;
        this.txtTX_CodCei.Properties.Appearance.Options.UseTextOptions = true;
        this.txtTX_CodCei.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtTX_CodCei.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
        this.txtTX_CodCei.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.txtTX_CodCei.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.txtTX_CodCei.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
        this.txtTX_CodCei.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.txtTX_CodCei.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.txtTX_CodCei.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
        this.txtTX_CodCei.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.txtTX_CodCei.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.txtTX_CodCei.Properties.AutoHeight = false;
        this.txtTX_CodCei.Properties.DisplayFormat.FormatString = "f0";
        this.txtTX_CodCei.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtTX_CodCei.Properties.EditFormat.FormatString = "f0";
        this.txtTX_CodCei.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtTX_CodCei.Size = new Size(328, 17);
        this.txtTX_CodCei.TabIndex = 80;


        // btnCntCompSource
        btnCntCompSource.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnCntCompSource.DialogResult = DialogResult.Cancel;
        btnCntCompSource.Location = new Point(578, 5);
        btnCntCompSource.Name = "btnCntCompSource";
        btnCntCompSource.Size = new Size(147, 23);
        btnCntCompSource.TabIndex = 79;
        btnCntCompSource.Text = "Empresa Para Medição";
        btnCntCompSource.ToolTipTitle = "Abrir pedido de venda no SAP.";
        btnCntCompSource.Click += btnCntCompSource_Click;
        // 
        // btnCtrLines
        // 
        btnCtrLines.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnCtrLines.Location = new Point(731, 5);
        btnCtrLines.Name = "btnCtrLines";
        btnCtrLines.Size = new Size(156, 23);
        btnCtrLines.TabIndex = 62;
        btnCtrLines.Text = "Adicionar Linhas do Contrato";
        btnCtrLines.Click += btnCtrLines_Click;

        // staticText8
        staticText8.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        staticText8.Font = new Font("Tahoma", 8.25F);
        staticText8.ForeColor = Color.FromArgb(40, 40, 40);
        staticText8.LinkedTo = null;
        staticText8.Location = new Point(691, 122);
        staticText8.Name = "staticText8";
        staticText8.Size = new Size(42, 13);
        staticText8.TabIndex = 61;
        staticText8.Text = "R$";

        // lnkDownPayByMeasur
        lnkDownPayByMeasur.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        lnkDownPayByMeasur.LinkedTo = null;
        lnkDownPayByMeasur.Location = new Point(671, 125);
        lnkDownPayByMeasur.Name = "lnkDownPayByMeasur";
        lnkDownPayByMeasur.Size = new Size(13, 10);
        lnkDownPayByMeasur.TabIndex = 60;
        lnkDownPayByMeasur.Text = "linkedButton2";
        lnkDownPayByMeasur.Click += lnkDownPayByMeasur_Click;

        // lblDownPays
        lblDownPays.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        lblDownPays.Font = new Font("Tahoma", 8.25F);
        lblDownPays.LinkedTo = txtDownPays;
        lblDownPays.Location = new Point(580, 122);
        lblDownPays.Name = "lblDownPays";
        lblDownPays.Size = new Size(159, 17);
        lblDownPays.TabIndex = 59;
        lblDownPays.Text = "Adiantamentos";

        // txtDownPays
        txtDownPays.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        txtDownPays.DataSourceInformation = null;
        txtDownPays.DataType = Obberel.UI.BoDataType.FLOAT;
        txtDownPays.Enabled = false;
        txtDownPays.Location = new Point(739, 122);
        txtDownPays.Name = "txtDownPays";
        txtDownPays.Properties.AllowMouseWheel = false;
        txtDownPays.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
        txtDownPays.Properties.Appearance.Options.UseFont = true;
        txtDownPays.Properties.Appearance.Options.UseTextOptions = true;
        txtDownPays.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        txtDownPays.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
        txtDownPays.Properties.AppearanceDisabled.Options.UseBackColor = true;
        txtDownPays.Properties.AppearanceDisabled.Options.UseForeColor = true;
        txtDownPays.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
        txtDownPays.Properties.AppearanceFocused.Options.UseBackColor = true;
        txtDownPays.Properties.AppearanceFocused.Options.UseForeColor = true;
        txtDownPays.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
        txtDownPays.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        txtDownPays.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        txtDownPays.Properties.AutoHeight = false;
        txtDownPays.Properties.DisplayFormat.FormatString = "n2";
        txtDownPays.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        txtDownPays.Properties.EditFormat.FormatString = "n2";
        txtDownPays.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        txtDownPays.Properties.Mask.EditMask = "n2";
        txtDownPays.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        txtDownPays.Size = new Size(148, 17);
        txtDownPays.TabIndex = 58;

        // staticText6
        staticText6.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        staticText6.Font = new Font("Tahoma", 8.25F);
        staticText6.ForeColor = Color.FromArgb(40, 40, 40);
        staticText6.LinkedTo = null;
        staticText6.Location = new Point(691, 105);
    }
}
