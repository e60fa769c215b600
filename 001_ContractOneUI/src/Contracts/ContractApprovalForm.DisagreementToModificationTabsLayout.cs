using ContractOne.Domain;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using DevExpress.Utils.Text;
using DevExpress.XtraGrid.Blending;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using Microsoft.Extensions.DependencyInjection;
using DevExpress.XtraEditors.Controls;
using DevExpress.Data.ExpressionEditor;
using DevExpress.Data.Utils;

namespace ContractOne.UI.Contracts
{
	public partial class ContractApprovalForm : Obberel.UI.Form, IFormLanguage
	{
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support-do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponentPart5()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractApprovalForm));
			// 
			// spliContainerDisagreement
			// 
			this.spliContainerDisagreement.Location = new System.Drawing.Point(0, 0);
			this.spliContainerDisagreement.Name = "spliContainerDisagreement";
			// 
			// spliContainerDisagreement.Panel1
			// 
			this.spliContainerDisagreement.Panel1.Controls.Add(dataGridDisagr);
			this.spliContainerDisagreement.Panel1.Text = "Panel1";
			// 
			// spliContainerDisagreement.Panel2
			// 
			this.spliContainerDisagreement.Panel2.Controls.Add(tabControlApprovalFlowDisagrement);
			this.spliContainerDisagreement.Panel2.Text = "Panel2";
			this.spliContainerDisagreement.Size = new System.Drawing.Size(1011, 475);
			this.spliContainerDisagreement.SplitterPosition = 250;
			this.spliContainerDisagreement.TabIndex = 2;
			this.spliContainerDisagreement.Text = "spliContainer2";
			// 
			// dataGridDisagr
			// 
			this.dataGridDisagr.Dock = DockStyle.Fill;
			this.dataGridDisagr.DontSavePosition = false;
			this.dataGridDisagr.Font = new Font("Tahoma", 7.25F);
			this.dataGridDisagr.Location = new Point(0, 0);
			this.dataGridDisagr.MainView = this.gridViewDisagreement;
			this.dataGridDisagr.Name = "dataGridDisagr";
			// 
			// dataGridDisagr.EmbeddedNavigator
			// 
			this.dataGridDisagr.Size = new Size(1011, 250);
			this.dataGridDisagr.TabIndex = 0;
			this.dataGridDisagr.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewDisagreement});

			// 
			// gridViewDisagreement
			// 
			this.gridViewDisagreement.GridControl = this.dataGridDisagr;
			this.gridViewDisagreement.Name = "gridViewDisagreement";
			this.gridViewDisagreement.OptionsBehavior.ReadOnly = true;
			this.gridViewDisagreement.OptionsDetail.EnableMasterViewMode = false;
			this.gridViewDisagreement.OptionsView.ColumnAutoWidth = false;
			this.gridViewDisagreement.OptionsView.ShowGroupPanel = false;
			this.gridViewDisagreement.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(gridViewDisagreement_ColumnWidthChanged);
			this.gridViewDisagreement.ColumnPositionChanged += new EventHandler(gridViewDisagreement_ColumnPositionChanged);
			this.gridViewDisagreement.ColumnFilterChanged += new EventHandler(gridViewDisagr_ColumnFilterChanged);
			
			// 
			// tabControlApprovalFlowDisagrement
			// 
			this.tabControlApprovalFlowDisagrement.Dock = DockStyle.Fill;
			this.tabControlApprovalFlowDisagrement.Location = new System.Drawing.Point(0, 0);
			this.tabControlApprovalFlowDisagrement.Name = "tabControlApprovalFlowDisagrement";
			this.tabControlApprovalFlowDisagrement.SelectedTabPage = this.xtraTabPage6;
			this.tabControlApprovalFlowDisagrement.Size = new System.Drawing.Size(1011, 219);
			this.tabControlApprovalFlowDisagrement.TabIndex = 0;
			this.tabControlApprovalFlowDisagrement.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.xtraTabPage6,
			this.xtraTabPage5});

			// 
			// xtraTabPage6
			// 
			this.xtraTabPage6.Controls.Add(groupBox5);
			this.xtraTabPage6.Controls.Add(dataGridDisagrSeq);
			this.xtraTabPage6.Name = "xtraTabPage6";
			this.xtraTabPage6.Size = new System.Drawing.Size(1004, 192);
			this.xtraTabPage6.Text = "Níveis de Aprovação";

			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.buttonDisagrCorrection);
			this.groupBox5.Controls.Add(this.buttonDisagrDisaproval);
			this.groupBox5.Controls.Add(this.buttonDisagrApproval);
			this.groupBox5.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox5.Location = new System.Drawing.Point(0, 143);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(1004, 49);
			this.groupBox5.TabIndex = 4;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Opções de aprovação";
			// 
			// buttonDisagrCorrection
			// 
			this.buttonDisagrCorrection.Location = new System.Drawing.Point(168, 19);
			this.buttonDisagrCorrection.Name = "buttonDisagrCorrection";
			this.buttonDisagrCorrection.Size = new System.Drawing.Size(75, 23);
			this.buttonDisagrCorrection.TabIndex = 2;
			this.buttonDisagrCorrection.Text = "Correção";
			this.buttonDisagrCorrection.ToolTip = "Solicitar correção";
			this.buttonDisagrCorrection.Click += new System.EventHandler(this.buttonDisagrCorrection_Click);
			// 
			// buttonDisagrDisaproval
			// 
			this.buttonDisagrDisaproval.Location = new System.Drawing.Point(87, 19);
			this.buttonDisagrDisaproval.Name = "buttonDisagrDisaproval";
			this.buttonDisagrDisaproval.Size = new System.Drawing.Size(75, 23);
			this.buttonDisagrDisaproval.TabIndex = 1;
			this.buttonDisagrDisaproval.Text = "Reprovar";
			this.buttonDisagrDisaproval.ToolTip = "Reprovar sequência";
			this.buttonDisagrDisaproval.Click += new System.EventHandler(this.buttonDisagrDisaproval_Click);
			// 
			// buttonDisagrApproval
			// 
			this.buttonDisagrApproval.Location = new System.Drawing.Point(6, 19);
			this.buttonDisagrApproval.Name = "buttonDisagrApproval";
			this.buttonDisagrApproval.Size = new System.Drawing.Size(75, 23);
			this.buttonDisagrApproval.TabIndex = 0;
			this.buttonDisagrApproval.Text = "Aprovar";
			this.buttonDisagrApproval.ToolTip = "Aprovar sequência";
			this.buttonDisagrApproval.Click += new System.EventHandler(this.buttonDisagrApproval_Click);
			
			// 
			// dataGridDisagrSeq
			// 
			this.dataGridDisagrSeq.Dock = DockStyle.Fill;
			this.dataGridDisagrSeq.DontSavePosition = false;
			this.dataGridDisagrSeq.Font = new Font("Tahoma", 7.25F);
			this.dataGridDisagrSeq.Location = new Point(0, 0);
			this.dataGridDisagrSeq.MainView = this.gridViewDisagrSeq;
			this.dataGridDisagrSeq.Name = "dataGridDisagrSeq";
			// 
			// dataGridDisagrSeq.EmbeddedNavigator
			// 
			this.dataGridDisagrSeq.Size = new Size(1004, 192);
			this.dataGridDisagrSeq.TabIndex = 3;
			this.dataGridDisagrSeq.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewDisagrSeq});

			// 
			// gridViewDisagrSeq
			// 
			this.gridViewDisagrSeq.GridControl = this.dataGridDisagrSeq;
			this.gridViewDisagrSeq.Name = "gridViewDisagrSeq";
			this.gridViewDisagrSeq.OptionsDetail.EnableMasterViewMode = false;
			this.gridViewDisagrSeq.OptionsView.ColumnAutoWidth = false;
			this.gridViewDisagrSeq.OptionsView.ShowGroupPanel = false;
			this.gridViewDisagrSeq.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(gridViewDisagrSeq_ColumnWidthChanged);
			this.gridViewDisagrSeq.ColumnPositionChanged += new EventHandler(gridViewDisagrSeq_ColumnPositionChanged);


			// 
			// xtraTabPage5
			// 
			this.xtraTabPage5.Controls.Add(dataGridDisagrLine);
			this.xtraTabPage5.Name = "xtraTabPage5";
			this.xtraTabPage5.Size = new System.Drawing.Size(1004, 192);
			this.xtraTabPage5.Text = "Itens do distrato";

			// 
			// dataGridDisagrLine
			// 
			this.dataGridDisagrLine.Dock = DockStyle.Fill;
			this.dataGridDisagrLine.DontSavePosition = false;
			this.dataGridDisagrLine.Font = new Font("Tahoma", 7.25F);
			this.dataGridDisagrLine.Location = new Point(0, 0);
			this.dataGridDisagrLine.MainView = this.gridViewDisagrLine;
			this.dataGridDisagrLine.Name = "dataGridDisagrLine";
			// 
			// dataGridDisagrLine.EmbeddedNavigator
			// 
			this.dataGridDisagrLine.Size = new Size(1004, 192);
			this.dataGridDisagrLine.TabIndex = 4;
			this.dataGridDisagrLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewDisagrLine});

			// 
			// gridViewDisagrLine
			// 
			this.gridViewDisagrLine.GridControl = this.dataGridDisagrLine;
			this.gridViewDisagrLine.Name = "gridViewDisagrLine";
			this.gridViewDisagrLine.OptionsDetail.EnableMasterViewMode = false;
			this.gridViewDisagrLine.OptionsView.ColumnAutoWidth = false;
			this.gridViewDisagrLine.OptionsView.ShowGroupPanel = false;
			this.gridViewDisagrLine.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(gridViewDisagrLine_ColumnWidthChanged);
			this.gridViewDisagrLine.ColumnPositionChanged += new EventHandler(gridViewDisagrLine_ColumnPositionChanged);



			// 
			// xtraTabPageGuarantee
			// 
			this.xtraTabPageGuarantee.Controls.Add(spliContainerGuarantee);
			this.xtraTabPageGuarantee.Name = "xtraTabPageGuarantee";
			this.xtraTabPageGuarantee.Size = new System.Drawing.Size(1011, 475);
			this.xtraTabPageGuarantee.TabPageWidth = 55;
			this.xtraTabPageGuarantee.Text = "Retenção";




			// 
			// spliContainerGuarantee
			// 
			this.spliContainerGuarantee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spliContainerGuarantee.Horizontal = false;
			this.spliContainerGuarantee.Location = new System.Drawing.Point(0, 0);
			this.spliContainerGuarantee.Name = "spliContainerGuarantee";
			// 
			// spliContainerGuarantee.Panel1
			// 
			this.spliContainerGuarantee.Panel1.Controls.Add(dataGridGuarantee);
			this.spliContainerGuarantee.Panel1.Text = "Panel1";
			// 
			// spliContainerGuarantee.Panel2
			// 
			this.spliContainerGuarantee.Panel2.Controls.Add(tabControlApprovalFlowGuarante);
			this.spliContainerGuarantee.Panel2.Text = "Panel2";
			this.spliContainerGuarantee.Size = new System.Drawing.Size(1011, 475);
			this.spliContainerGuarantee.SplitterPosition = 221;
			this.spliContainerGuarantee.TabIndex = 5;
			this.spliContainerGuarantee.Text = "spliContainer6";
			// 
			// dataGridGuarantee
			// 
			this.dataGridGuarantee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridGuarantee.DontSavePosition = false;
			this.dataGridGuarantee.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.dataGridGuarantee.Location = new System.Drawing.Point(0, 0);
			this.dataGridGuarantee.MainView = this.gridViewGuarantee;
			this.dataGridGuarantee.Name = "dataGridGuarantee";
			// 
			// dataGridGuarantee.EmbeddedNavigator
			// 
			this.dataGridGuarantee.Size = new System.Drawing.Size(1011, 221);
			this.dataGridGuarantee.TabIndex = 0;
			this.dataGridGuarantee.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewGuarantee});

			// 
			// gridViewGuarantee
			// 
			this.gridViewGuarantee.GridControl = this.dataGridGuarantee;
			this.gridViewGuarantee.Name = "gridViewGuarantee";
			this.gridViewGuarantee.OptionsBehavior.ReadOnly = true;
			this.gridViewGuarantee.OptionsDetail.EnableMasterViewMode = false;
			this.gridViewGuarantee.OptionsView.ColumnAutoWidth = false;
			this.gridViewGuarantee.OptionsView.ShowGroupPanel = false;
			this.gridViewGuarantee.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(gridViewGuarantee_ColumnWidthChanged);
			this.gridViewGuarantee.ColumnPositionChanged += new EventHandler(gridViewGuarantee_ColumnPositionChanged);
            this.gridViewGuarantee.ColumnFilterChanged += new EventHandler(gridViewGuarantee_ColumnFilterChanged);

            // 
            // tabControlApprovalFlowGuarante
            // 
            this.tabControlApprovalFlowGuarante.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlApprovalFlowGuarante.Location = new System.Drawing.Point(0, 0);
			this.tabControlApprovalFlowGuarante.Name = "tabControlApprovalFlowGuarante";
			this.tabControlApprovalFlowGuarante.SelectedTabPage = this.xtraTabPage7;
			this.tabControlApprovalFlowGuarante.Size = new System.Drawing.Size(1011, 248);
			this.tabControlApprovalFlowGuarante.TabIndex = 0;
			this.tabControlApprovalFlowGuarante.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.xtraTabPage7});

			// 
			// xtraTabPage7
			// 
			this.xtraTabPage7.Controls.Add(groupBox6);
			this.xtraTabPage7.Controls.Add(dataGridGuaranteeSeq);
			this.xtraTabPage7.Name = "xtraTabPage7";
			this.xtraTabPage7.Size = new System.Drawing.Size(1004, 221);
			this.xtraTabPage7.Text = "Níveis de Aprovação";

			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.buttonGuaranteeDisaproval);
			this.groupBox6.Controls.Add(this.buttonGuaranteeApproval);
			this.groupBox6.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox6.Location = new System.Drawing.Point(0, 172);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(1004, 49);
			this.groupBox6.TabIndex = 4;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Opções de aprovação";
			// 
			// buttonGuaranteeDisaproval
			// 
			this.buttonGuaranteeDisaproval.Location = new System.Drawing.Point(87, 19);
			this.buttonGuaranteeDisaproval.Name = "buttonGuaranteeDisaproval";
			this.buttonGuaranteeDisaproval.Size = new System.Drawing.Size(75, 23);
			this.buttonGuaranteeDisaproval.TabIndex = 1;
			this.buttonGuaranteeDisaproval.Text = "Reprovar";
			this.buttonGuaranteeDisaproval.ToolTip = "Reprovar sequência";
			this.buttonGuaranteeDisaproval.Click += new System.EventHandler(this.buttonGuaranteeDisaproval_Click);
			// 
			// buttonGuaranteeApproval
			// 
			this.buttonGuaranteeApproval.Location = new System.Drawing.Point(6, 19);
			this.buttonGuaranteeApproval.Name = "buttonGuaranteeApproval";
			this.buttonGuaranteeApproval.Size = new System.Drawing.Size(75, 23);
			this.buttonGuaranteeApproval.TabIndex = 0;
			this.buttonGuaranteeApproval.Text = "Aprovar";
			this.buttonGuaranteeApproval.ToolTip = "Aprovar sequência";
			this.buttonGuaranteeApproval.Click += new System.EventHandler(this.buttonGuaranteeApproval_Click);
			
			// 
			// dataGridGuaranteeSeq
			// 
			this.dataGridGuaranteeSeq.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridGuaranteeSeq.DontSavePosition = false;
			this.dataGridGuaranteeSeq.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.dataGridGuaranteeSeq.Location = new System.Drawing.Point(0, 0);
			this.dataGridGuaranteeSeq.MainView = this.gridViewGuaranteeSeq;
			this.dataGridGuaranteeSeq.Name = "dataGridGuaranteeSeq";
			// 
			// dataGridGuaranteeSeq.EmbeddedNavigator
			// 
			this.dataGridGuaranteeSeq.Size = new System.Drawing.Size(1004, 221);
			this.dataGridGuaranteeSeq.TabIndex = 3;
			this.dataGridGuaranteeSeq.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewGuaranteeSeq});

			// 
			// gridViewGuaranteeSeq
			// 
			this.gridViewGuaranteeSeq.GridControl = this.dataGridGuaranteeSeq;
			this.gridViewGuaranteeSeq.Name = "gridViewGuaranteeSeq";
			this.gridViewGuaranteeSeq.OptionsDetail.EnableMasterViewMode = false;
			this.gridViewGuaranteeSeq.OptionsView.ColumnAutoWidth = false;
			this.gridViewGuaranteeSeq.OptionsView.ShowGroupPanel = false;
			this.gridViewGuaranteeSeq.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(gridViewGuaranteeSeq_ColumnWidthChanged);
			this.gridViewGuaranteeSeq.ColumnPositionChanged += new EventHandler(gridViewGuaranteeSeq_ColumnPositionChanged);



			// 
			// xtraTabPageMeasurementDocAttach
			// 
			this.xtraTabPageMeasurementDocAttach.Controls.Add(spliContainer2);
			this.xtraTabPageMeasurementDocAttach.Name = "xtraTabPageMeasurementDocAttach";
			this.xtraTabPageMeasurementDocAttach.Size = new System.Drawing.Size(1011, 475);
			this.xtraTabPageMeasurementDocAttach.Text = "Documentos da Medição";

			// 
			// spliContainer2
			// 
			this.spliContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spliContainer2.Horizontal = false;
			this.spliContainer2.Location = new System.Drawing.Point(0, 0);
			this.spliContainer2.Name = "spliContainer2";
			// 
			// spliContainer2.Panel1
			// 
			this.spliContainer2.Panel1.Controls.Add(dataGridMsrDoc);
			this.spliContainer2.Panel1.Text = "Panel1";
			// 
			// spliContainer2.Panel2
			// 
			this.spliContainer2.Panel2.Controls.Add(tabControl1);
			this.spliContainer2.Panel2.Text = "Panel2";
			this.spliContainer2.Size = new System.Drawing.Size(1011, 475);
			this.spliContainer2.SplitterPosition = 250;
			this.spliContainer2.TabIndex = 5;
			this.spliContainer2.Text = "spliContainer3";
			// 
			// dataGridMsrDoc
			// 
			this.dataGridMsrDoc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridMsrDoc.DontSavePosition = false;
			this.dataGridMsrDoc.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.dataGridMsrDoc.Location = new System.Drawing.Point(0, 0);
			this.dataGridMsrDoc.MainView = this.gridViewMsrDoc;
			this.dataGridMsrDoc.Name = "dataGridMsrDoc";
			// 
			// dataGridMsrDoc.EmbeddedNavigator
			// 
			this.dataGridMsrDoc.Size = new System.Drawing.Size(1011, 250);
			this.dataGridMsrDoc.TabIndex = 0;
			this.dataGridMsrDoc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewMsrDoc});

			// 
			// gridViewMsrDoc
			// 
			this.gridViewMsrDoc.GridControl = this.dataGridMsrDoc;
			this.gridViewMsrDoc.Name = "gridViewMsrDoc";
			this.gridViewMsrDoc.OptionsBehavior.ReadOnly = true;
			this.gridViewMsrDoc.OptionsDetail.EnableMasterViewMode = false;
			this.gridViewMsrDoc.OptionsView.ColumnAutoWidth = false;
			this.gridViewMsrDoc.OptionsView.ShowGroupPanel = false;

			// 
			// tabControl1
			// 
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedTabPage = this.xtraTabPage9;
			this.tabControl1.Size = new System.Drawing.Size(1011, 219);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.xtraTabPage9});
			// 
			// xtraTabPage9
			// 
			this.xtraTabPage9.Controls.Add(groupBox7);
			this.xtraTabPage9.Controls.Add(dataGridMsrDocSeq);
			this.xtraTabPage9.Name = "xtraTabPage9";
			this.xtraTabPage9.Size = new System.Drawing.Size(1004, 192);
			this.xtraTabPage9.Text = "Níveis de Aprovação";

			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.buttonDoc);
			this.groupBox7.Controls.Add(this.buttonMsrDocDisaproval);
			this.groupBox7.Controls.Add(this.buttonMsrDocApproval);
			this.groupBox7.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox7.Location = new System.Drawing.Point(0, 143);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(1004, 49);
			this.groupBox7.TabIndex = 4;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Opções de aprovação";
			// 
			// buttonDoc
			// 
			this.buttonDoc.Location = new System.Drawing.Point(168, 19);
			this.buttonDoc.Name = "buttonDoc";
			this.buttonDoc.Size = new System.Drawing.Size(75, 23);
			this.buttonDoc.TabIndex = 1;
			this.buttonDoc.Text = "Documento";
			this.buttonDoc.ToolTip = "Visualizar / Salvar Documento";
			
			// 
			// buttonMsrDocDisaproval
			// 
			this.buttonMsrDocDisaproval.Location = new System.Drawing.Point(87, 19);
			this.buttonMsrDocDisaproval.Name = "buttonMsrDocDisaproval";
			this.buttonMsrDocDisaproval.Size = new System.Drawing.Size(75, 23);
			this.buttonMsrDocDisaproval.TabIndex = 1;
			this.buttonMsrDocDisaproval.Text = "Reprovar";
			this.buttonMsrDocDisaproval.ToolTip = "Reprovar sequência";

			// 
			// buttonMsrDocApproval
			// 
			this.buttonMsrDocApproval.Location = new System.Drawing.Point(6, 19);
			this.buttonMsrDocApproval.Name = "buttonMsrDocApproval";
			this.buttonMsrDocApproval.Size = new System.Drawing.Size(75, 23);
			this.buttonMsrDocApproval.TabIndex = 0;
			this.buttonMsrDocApproval.Text = "Aprovar";
			this.buttonMsrDocApproval.ToolTip = "Aprovar sequência";
			
			// 
			// dataGridMsrDocSeq
			// 
			this.dataGridMsrDocSeq.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridMsrDocSeq.DontSavePosition = false;
			this.dataGridMsrDocSeq.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.dataGridMsrDocSeq.Location = new System.Drawing.Point(0, 0);
			this.dataGridMsrDocSeq.MainView = this.gridViewMsrDocSeq;
			this.dataGridMsrDocSeq.Name = "dataGridMsrDocSeq";
			// 
			// dataGridMsrDocSeq.EmbeddedNavigator
			// 
			this.dataGridMsrDocSeq.Size = new System.Drawing.Size(1004, 192);
			this.dataGridMsrDocSeq.TabIndex = 3;
			this.dataGridMsrDocSeq.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewMsrDocSeq});

			// 
			// gridViewMsrDocSeq
			// 
			this.gridViewMsrDocSeq.GridControl = this.dataGridMsrDocSeq;
			this.gridViewMsrDocSeq.Name = "gridViewMsrDocSeq";
			this.gridViewMsrDocSeq.OptionsDetail.EnableMasterViewMode = false;
			this.gridViewMsrDocSeq.OptionsView.ColumnAutoWidth = false;
			this.gridViewMsrDocSeq.OptionsView.ShowGroupPanel = false;

			// 
			// xtraTabPageContractModification
			// 
			this.xtraTabPageContractModification.Controls.Add(spliContainer13);
			this.xtraTabPageContractModification.Name = "xtraTabPageContractModification";
			this.xtraTabPageContractModification.Size = new System.Drawing.Size(1011, 475);
			this.xtraTabPageContractModification.Text = "Alteração Contratual";

			// 
			// spliContainer13
			// 
			this.spliContainer13.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spliContainer13.Horizontal = false;
			this.spliContainer13.Location = new System.Drawing.Point(0, 0);
			this.spliContainer13.Name = "spliContainer13";
			// 
			// spliContainer13.Panel1
			// 
			this.spliContainer13.Panel1.Controls.Add(gridContractModification);
			this.spliContainer13.Panel1.Text = "Panel1";
			// 
			// spliContainer13.Panel2
			// 
			this.spliContainer13.Panel2.Controls.Add(tabControl2);
			this.spliContainer13.Panel2.Text = "Panel2";
			this.spliContainer13.Size = new System.Drawing.Size(1011, 475);
			this.spliContainer13.SplitterPosition = 249;
			this.spliContainer13.TabIndex = 5;
			this.spliContainer13.Text = "spliContainer13";
			// 
			// gridContractModification
			// 
			this.gridContractModification.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridContractModification.DontSavePosition = false;
			this.gridContractModification.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.gridContractModification.Location = new System.Drawing.Point(0, 0);
			this.gridContractModification.MainView = this.viewContractModification;
			this.gridContractModification.Name = "gridContractModification";

			// 
			// gridContractModification.EmbeddedNavigator
			// 
			this.gridContractModification.Size = new System.Drawing.Size(1011, 249);
			this.gridContractModification.TabIndex = 0;
			this.gridContractModification.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewContractModification,
            this.gridView3, 
			this.gridView6});
			
			// 
			// viewContractModification
			// 
			this.viewContractModification.DetailHeight = 379;
			this.viewContractModification.GridControl = this.gridContractModification;
			this.viewContractModification.Name = "viewContractModification";
			this.viewContractModification.OptionsBehavior.ReadOnly = true;
			this.viewContractModification.OptionsDetail.EnableMasterViewMode = false;
			this.viewContractModification.OptionsSelection.MultiSelect = true;
			this.viewContractModification.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
			this.viewContractModification.OptionsView.ColumnAutoWidth = false;
			this.viewContractModification.OptionsView.ShowGroupPanel = false;

			// 
			// gridView3
			// 
			this.gridView3.DetailHeight = 379;
			this.gridView3.GridControl = this.gridContractModification;
			this.gridView3.Name = "gridView3";

			// 
			// gridView6
			// 
			this.gridView6.DetailHeight = 379;
			this.gridView6.GridControl = this.gridContractModification;
			this.gridView6.Name = "gridView6";

			// 
			// tabControl2
			// 
			this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl2.Location = new System.Drawing.Point(0, 0);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedTabPage = this.xtraTabPageContractModificationApproval;
			this.tabControl2.Size = new System.Drawing.Size(1011, 220);
			this.tabControl2.TabIndex = 1;
			this.tabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageContractModificationApproval,
            this.xtraTabPageContractModificationLine});

			// 
			// xtraTabPageContractModificationApproval
			// 
			this.xtraTabPageContractModificationApproval.Controls.Add(groupBox8);
			this.xtraTabPageContractModificationApproval.Controls.Add(gridContractModificationSeq);
			this.xtraTabPageContractModificationApproval.Name = "xtraTabPageContractModificationApproval";
			this.xtraTabPageContractModificationApproval.Size = new System.Drawing.Size(1004, 193);
			this.xtraTabPageContractModificationApproval.Text = "Níveis de Aprovação";

			this.groupBox8.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.groupBox8.Controls.Add(this.buttonContractModificationCorrection);
			this.groupBox8.Controls.Add(this.buttonMContractModificationDisaproval);
			this.groupBox8.Controls.Add(this.buttonContractModificationApproval);
			this.groupBox8.Location = new System.Drawing.Point(2, 143);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(1001, 49);
			this.groupBox8.TabIndex = 8;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Opções de aprovação";
			// 
			// buttonContractModificationCorrection
			// 
			this.buttonContractModificationCorrection.Location = new System.Drawing.Point(168, 19);
			this.buttonContractModificationCorrection.Name = "buttonContractModificationCorrection";
			this.buttonContractModificationCorrection.Size = new System.Drawing.Size(75, 23);
			this.buttonContractModificationCorrection.TabIndex = 2;
			this.buttonContractModificationCorrection.Text = "Correção";
			this.buttonContractModificationCorrection.ToolTip = "Solicitar correção";
			this.buttonContractModificationCorrection.Click += new System.EventHandler(this.buttonContractModificationCorrection_Click);
			// 
			// buttonMContractModificationDisaproval
			// 
			this.buttonMContractModificationDisaproval.Location = new System.Drawing.Point(87, 19);
			this.buttonMContractModificationDisaproval.Name = "buttonMContractModificationDisaproval";
			this.buttonMContractModificationDisaproval.Size = new System.Drawing.Size(75, 23);
			this.buttonMContractModificationDisaproval.TabIndex = 1;
			this.buttonMContractModificationDisaproval.Text = "Reprovar";
			this.buttonMContractModificationDisaproval.ToolTip = "Reprovar sequência";
			this.buttonMContractModificationDisaproval.Click += new System.EventHandler(this.buttonMContractModificationDisaproval_Click);
			// 
			// buttonContractModificationApproval
			// 
			this.buttonContractModificationApproval.Location = new System.Drawing.Point(6, 19);
			this.buttonContractModificationApproval.Name = "buttonContractModificationApproval";
			this.buttonContractModificationApproval.Size = new System.Drawing.Size(75, 23);
			this.buttonContractModificationApproval.TabIndex = 0;
			this.buttonContractModificationApproval.Text = "Aprovar";
			this.buttonContractModificationApproval.ToolTip = "Aprovar sequência";
			this.buttonContractModificationApproval.Click += new System.EventHandler(this.buttonContractModificationApproval_Click);
			// 
			// gridContractModificationSeq
			// 
			this.gridContractModificationSeq.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.gridContractModificationSeq.DontSavePosition = false;
			this.gridContractModificationSeq.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.gridContractModificationSeq.Location = new System.Drawing.Point(1, 1);
			this.gridContractModificationSeq.MainView = this.viewContractModificationSeq;
			this.gridContractModificationSeq.Name = "gridContractModificationSeq";
			// 
			// gridContractModificationSeq.EmbeddedNavigator
			// 
			this.gridContractModificationSeq.Size = new System.Drawing.Size(1001, 140);
			this.gridContractModificationSeq.TabIndex = 7;
			this.gridContractModificationSeq.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewContractModificationSeq});
			// 
			// viewContractModificationSeq
			// 
			this.viewContractModificationSeq.GridControl = this.gridContractModificationSeq;
			this.viewContractModificationSeq.Name = "viewContractModificationSeq";
			this.viewContractModificationSeq.OptionsDetail.EnableMasterViewMode = false;
			this.viewContractModificationSeq.OptionsView.ColumnAutoWidth = false;
			this.viewContractModificationSeq.OptionsView.ShowGroupPanel = false;

			// 
			// xtraTabPageContractModificationLine
			// 
			this.xtraTabPageContractModificationLine.Controls.Add(gridContractModificationLine);
			this.xtraTabPageContractModificationLine.Name = "xtraTabPageContractModificationLine";
			this.xtraTabPageContractModificationLine.Size = new System.Drawing.Size(1004, 193);
			this.xtraTabPageContractModificationLine.Text = "Itens";
						
			// 
			// gridContractModificationLine
			// 
			this.gridContractModificationLine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridContractModificationLine.DontSavePosition = false;
			this.gridContractModificationLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.gridContractModificationLine.Location = new System.Drawing.Point(0, 0);
			this.gridContractModificationLine.MainView = this.viewContractModificationLine;
			this.gridContractModificationLine.Name = "gridContractModificationLine";

			// 
			// gridContractModificationLine.EmbeddedNavigator
			// 
			this.gridContractModificationLine.Size = new System.Drawing.Size(1004, 193);
			this.gridContractModificationLine.TabIndex = 3;
			this.gridContractModificationLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.viewContractModificationLine});

			// 
			// viewContractModificationLine
			// 
			this.viewContractModificationLine.DetailHeight = 379;
			this.viewContractModificationLine.GridControl = this.gridContractModificationLine;
			this.viewContractModificationLine.Name = "viewContractModificationLine";
			this.viewContractModificationLine.OptionsDetail.EnableMasterViewMode = false;
			this.viewContractModificationLine.OptionsView.ColumnAutoWidth = false;
			this.viewContractModificationLine.OptionsView.ShowFooter = true;
			this.viewContractModificationLine.OptionsView.ShowGroupPanel = false;


			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.buttonOK.Location = new System.Drawing.Point(6, 560);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 21);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);

			// 
			// navBarItem1
			// 
			this.navBarItem1.Caption = "Meus Pendentes";
			this.navBarItem1.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItem1.ImageOptions.SmallImage")));
			this.navBarItem1.Name = "navBarItem1";
			// 
			// navBarItem2
			//
			this.navBarItem2.Caption = "Meus Pendentes";
			this.navBarItem2.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItem2.ImageOptions.SmallImage")));
			this.navBarItem2.Name = "navBarItem2";



			// 
			// ContractApprovalForm
			// 
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1194, 586);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.spliContainer1);
			this.IconOptions.ShowIcon = false;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MinimumSize = new System.Drawing.Size(500, 353);
			this.Name = "ContractApprovalForm";
			this.Text = "Aprovações - Adm de contratos";
			this.Shown += new System.EventHandler(this.ContractApprovalForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
			this.spliContainer1.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
			this.spliContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
			this.spliContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.navBarControlContract)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spliContainerGeral.Panel1)).EndInit();
			this.spliContainerGeral.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spliContainerGeral.Panel2)).EndInit();
			this.spliContainerGeral.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spliContainerGeral)).EndInit();
			this.spliContainerGeral.ResumeLayout(false);
			this.panelFilterAndContractInfo.ResumeLayout(false);
			this.panelContractInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.editTextDownPay.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editTextGuaranteeBalance.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editTextContractValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editTextContractDiscountTotal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editTextContractDesagreement.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editTextContractMsrTotal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editTextContractAddiviteTotal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editTextContractInitValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editTextContractBalance.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editTextContractInitMsr.Properties)).EndInit();
		}
		#endregion
	}
}
