using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Supply
{
    public class QuotationLineDetailsForm : Obberel.UI.Form
    {
        private Obberel.UI.DataGrid QuotationLineItensGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView QuotationLineItensView;
        private Obberel.UI.Button OKButton;
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public QuotationLineDetailsForm(List<ContractOne.DI.Supply.Quotations.QuotationLineItens> itens)
        {
            InitializeComponent();
            FormatControls();
            QuotationLineItensGrid.DataSource = itens;
            QuotationLineItensView.BestFitColumns();
            QuotationLineItensView.ExpandAllGroups();
        }

        private void FormatControls()
        {
            var LinkedButton = BoLinkedObject.lf_PurchaseRequest;

            var dbBase = new ContractOne.DI.Factory.DBContractOne();

            var formatEmpresa = GridViewExtension.CreateFormatGridParam<ContractOne.DI.Settings.CompanySource>
                (dbBase, ContractOne.DI.Supply.Quotations.QuotationLineItens.FieldsName.CompanyId,
                ContractOne.DI.Settings.CompanySource.FieldsName.Id,
                new string[] { ContractOne.DI.Settings.CompanySource.FieldsName.CompanyName });

            var formatoProjeto = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Projects.ProjectCode>
                    (Program.GetCompanyDb(), ContractOne.DI.Supply.Quotations.QuotationLineItens.FieldsName.PrjCode,
                    Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode,
                    new string[] { Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName });

            GridViewExtension.FormatGrid<ContractOne.DI.Supply.Quotations.QuotationLineItens>(
                    QuotationLineItensView, dbBase,
                    formatEmpresa, formatoProjeto);

            foreach (DevExpress.XtraGrid.Columns.GridColumn column in QuotationLineItensView.Columns)
               column.OptionsColumn.AllowEdit = false;

            QuotationLineItensView.Columns[ContractOne.DI.Supply.Quotations.QuotationLineItens.FieldsName.CompanyId].Group();
            QuotationLineItensView.Columns[ContractOne.DI.Supply.Quotations.QuotationLineItens.FieldsName.Id].Visible = false;
            QuotationLineItensView.Columns[ContractOne.DI.Supply.Quotations.QuotationLineItens.FieldsName.QuotationId].Visible = false;
            QuotationLineItensView.Columns[ContractOne.DI.Supply.Quotations.QuotationLineItens.FieldsName.QuotationLineId].Visible = false;
            QuotationLineItensView.Columns[ContractOne.DI.Supply.Quotations.QuotationLineItens.FieldsName.RequestPurchaseId].Visible = false;
            QuotationLineItensView.Columns[ContractOne.DI.Supply.Quotations.QuotationLineItens.FieldsName.RequestPurchaseLineId].Visible = false;
            QuotationLineItensView.Columns[ContractOne.DI.Supply.Quotations.QuotationLineItens.FieldsName.ObjType].Visible = false;
            QuotationLineItensView.OptionsView.ShowFooter = true;
            QuotationLineItensView.Columns[ContractOne.DI.Supply.Quotations.QuotationLineItens.FieldsName.Quantity].SummaryItem.DisplayFormat = "Qtd. Total: {0:n2}";
            QuotationLineItensView.Columns[ContractOne.DI.Supply.Quotations.QuotationLineItens.FieldsName.Quantity].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            GridViewExtension.SetColors(QuotationLineItensView);
            GridViewExtension.SetLinkedButton(QuotationLineItensView.Columns[ContractOne.DI.Supply.Quotations.QuotationLineItens.FieldsName.DocEntry], LinkedButton);
            QuotationLineItensView.Columns[ContractOne.DI.Supply.Quotations.QuotationLineItens.FieldsName.DocEntry].OptionsColumn.ReadOnly = true;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        ///  Clean up any resources being used.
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

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            QuotationLineItensGrid = new Obberel.UI.DataGrid();
            QuotationLineItensView = new DevExpress.XtraGrid.Views.Grid.GridView();
            OKButton = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)QuotationLineItensGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)QuotationLineItensView).BeginInit();
            SuspendLayout();
            // 
            // QuotationLineItensGrid
            // 
            QuotationLineItensGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            QuotationLineItensGrid.DontSavePosition = false;
            QuotationLineItensGrid.Font = new Font("Tahoma", 7.25F);
            QuotationLineItensGrid.Location = new Point(12, 12);
            QuotationLineItensGrid.MainView = QuotationLineItensView;
            QuotationLineItensGrid.Name = "QuotationLineItensGrid";
            QuotationLineItensGrid.Size = new Size(660, 259);
            QuotationLineItensGrid.TabIndex = 0;
            QuotationLineItensGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { QuotationLineItensView });
            // 
            // QuotationLineItensView
            // 
            QuotationLineItensView.GridControl = QuotationLineItensGrid;
            QuotationLineItensView.Name = "QuotationLineItensView";
            QuotationLineItensView.OptionsDetail.EnableMasterViewMode = false;
            QuotationLineItensView.OptionsView.ColumnAutoWidth = false;
            // 
            // OKButton
            // 
            OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            OKButton.Location = new Point(12, 277);
            OKButton.Name = "OKButton";
            OKButton.Size = new Size(75, 23);
            OKButton.TabIndex = 1;
            OKButton.Text = "OK";
            OKButton.Click += OKButton_Click;
            // 
            // QuotationLineDetailsForm
            // 
            Appearance.Font = new Font("Tahoma", 7.85F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(684, 312);
            Controls.Add(OKButton);
            Controls.Add(QuotationLineItensGrid);
            Name = "QuotationLineDetailsForm";
            Text = "Detalhes da linha";
            ((System.ComponentModel.ISupportInitialize)QuotationLineItensGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)QuotationLineItensView).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
