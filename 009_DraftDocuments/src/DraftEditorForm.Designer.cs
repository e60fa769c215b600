using System.Collections.Generic;
using DevExpress.Snap.Core.API;
using DraftDocuments.Documents;
using DraftDocuments.Documents.Services;

namespace DraftDocuments
{
    partial class DraftEditorForm
    {
        private TableSnapService _service;
        private DocumentSnap _document;
        private bool _showAllFieldCodes;
        private bool _saveEditedDocWhenClosing;
        private bool textChanged;
        private List<DataFieldInfo> dataFields;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.snapControl1 = new DevExpress.Snap.SnapControl();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.fileRibbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.fileRibbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.viewRibbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.viewRibbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.mailMergeCurrentRecordRibbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.fileOpenItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.commandBarCheckItem32 = new DevExpress.XtraBars.BarCheckItem();
            this.commandBarCheckItem33 = new DevExpress.XtraBars.BarCheckItem();
            this.commandBarSubItem8 = new DevExpress.XtraBars.BarSubItem();
            this.reportExplorerDockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.printableComponentLink1 = new DevExpress.XtraPrinting.PrintableComponentLink(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // fileOpenItem1
            // 
            this.fileOpenItem1.Caption = "Abrir";
            this.fileOpenItem1.Id = 1;
            this.fileOpenItem1.Name = "fileOpenItem1";
            // 
            // btnSave
            // 
            this.btnSave.Caption = "Salvar";
            this.btnSave.Id = 2;
            this.btnSave.Name = "btnSave";
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Visualizar Impressão";
            this.barButtonItem1.Id = 3;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Imprimir";
            this.barButtonItem2.Id = 4;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // commandBarCheckItem32
            // 
            this.commandBarCheckItem32.Caption = "Mostrar Códigos dos Campos";
            this.commandBarCheckItem32.Id = 5;
            this.commandBarCheckItem32.Name = "commandBarCheckItem32";
            // 
            // commandBarCheckItem33
            // 
            this.commandBarCheckItem33.Caption = "Destacar Campos";
            this.commandBarCheckItem33.Id = 6;
            this.commandBarCheckItem33.Name = "commandBarCheckItem33";
            // 
            // commandBarSubItem8
            // 
            this.commandBarSubItem8.Caption = "Fonte de Dados";
            this.commandBarSubItem8.Id = 7;
            this.commandBarSubItem8.Name = "commandBarSubItem8";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.bar1 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.fileOpenItem1,
            this.btnSave,
            this.barButtonItem1,
            this.barButtonItem2,
            this.commandBarCheckItem32,
            this.commandBarCheckItem33,
            this.commandBarSubItem8});
            this.barManager1.MaxItemId = 8;
            // 
            // bar1
            // 
            this.bar1.BarName = "Ferramentas";
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.fileOpenItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.commandBarCheckItem32, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.commandBarCheckItem33),
            new DevExpress.XtraBars.LinkPersistInfo(this.commandBarSubItem8)});
            this.bar1.Text = "Ferramentas";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Name = "barDockControlTop";
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.fileOpenItem1,
            this.btnSave,
            this.barButtonItem1,
            this.barButtonItem2,
            this.commandBarCheckItem32,
            this.commandBarCheckItem33,
            this.commandBarSubItem8});
            this.ribbonControl1.MaxItemId = 8;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.Add(this.fileRibbonPage1);
            this.ribbonControl1.Pages.Add(this.viewRibbonPage1);
            this.ribbonControl1.SelectedPage = this.fileRibbonPage1;
            this.ribbonControl1.Height = 0;
            // 
            // fileRibbonPage1
            // 
            this.fileRibbonPage1.Groups.Add(this.fileRibbonPageGroup1);
            this.fileRibbonPage1.Name = "fileRibbonPage1";
            this.fileRibbonPage1.Text = "Arquivo";
            this.fileRibbonPageGroup1.Name = "fileRibbonPageGroup1";
            this.fileRibbonPageGroup1.Text = "Arquivo";
            // 
            // viewRibbonPage1
            // 
            this.viewRibbonPage1.Groups.Add(this.viewRibbonPageGroup1);
            this.viewRibbonPage1.Groups.Add(this.mailMergeCurrentRecordRibbonPageGroup1);
            this.viewRibbonPage1.Name = "viewRibbonPage1";
            this.viewRibbonPage1.Text = "Exibir";
            this.viewRibbonPageGroup1.Name = "viewRibbonPageGroup1";
            this.viewRibbonPageGroup1.Text = "Exibir";
            this.mailMergeCurrentRecordRibbonPageGroup1.Name = "mailMergeCurrentRecordRibbonPageGroup1";
            this.mailMergeCurrentRecordRibbonPageGroup1.Text = "Registro Atual";
            // 
            // reportExplorerDockPanel1
            // 
            this.reportExplorerDockPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.reportExplorerDockPanel1.Name = "reportExplorerDockPanel1";
            this.reportExplorerDockPanel1.Width = 200;
            // 
            // snapControl1
            // 
            this.snapControl1.AllowDrop = true;
            this.snapControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.snapControl1.Name = "snapControl1";
            // 
            // printableComponentLink1
            // 
            this.printableComponentLink1.Component = this.snapControl1;
            // 
            // DraftEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.snapControl1);
            this.Controls.Add(this.reportExplorerDockPanel1);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "DraftEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Editor de Minutas";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DraftEditorForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.Snap.SnapControl snapControl1;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage fileRibbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup fileRibbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPage viewRibbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup viewRibbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup mailMergeCurrentRecordRibbonPageGroup1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarButtonItem fileOpenItem1;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarCheckItem commandBarCheckItem32;
        private DevExpress.XtraBars.BarCheckItem commandBarCheckItem33;
        private DevExpress.XtraBars.BarSubItem commandBarSubItem8;
        private DevExpress.XtraBars.Docking.DockPanel reportExplorerDockPanel1;
        private DevExpress.XtraPrinting.PrintableComponentLink printableComponentLink1;
    }
}
