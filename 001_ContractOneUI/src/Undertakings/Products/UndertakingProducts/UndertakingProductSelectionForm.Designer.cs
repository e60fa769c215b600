using ContractOne.Common.Localizations;

namespace ContractOne.UI.Undertakings.Products.UndertakingProducts;

partial class UndertakingProductSelectionForm
{
    /// <summary>
    /// Limpar os recursos que estão sendo usados.
    /// </summary>
    /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components is not null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }


    /// <summary>
    /// Método necessário para suporte ao Designer - não modifique 
    /// o conteúdo deste método com o editor de código.
    /// </summary>
    private void InitializeComponent()
    {
            this.cmdOk = new Obberel.UI.Button();
            this.cmdCancel = new Obberel.UI.Button();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.gridProductUnit = new Obberel.UI.DataGrid();
            this.viewProductUnit = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox2 = new Obberel.UI.GroupBox();
            this.gridProdUnitPropertyQuantity = new Obberel.UI.DataGrid();
            this.viewProdUnitPropertyQuantity = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProductUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewProductUnit)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProdUnitPropertyQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewProdUnitPropertyQuantity)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(8, 415);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(89, 415);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.spliContainer1);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.DimGray;
            this.groupBox1.Location = new System.Drawing.Point(8, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(782, 392);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Selecione os produtos que deseja vincular ao contrato";
            // 
            // spliContainer1
            // 
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(3, 16);
            this.spliContainer1.Name = "spliContainer1";
            // 
            // spliContainer1.Panel1
            // 
            this.spliContainer1.Panel1.Controls.Add(this.gridProductUnit);
            this.spliContainer1.Panel1.Text = "Panel1";
            // 
            // spliContainer1.Panel2
            // 
            this.spliContainer1.Panel2.Controls.Add(this.groupBox2);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(776, 373);
            this.spliContainer1.SplitterPosition = 248;
            this.spliContainer1.TabIndex = 1;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // gridProductUnit
            // 
            this.gridProductUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridProductUnit.DontSavePosition = false;
            this.gridProductUnit.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridProductUnit.Location = new System.Drawing.Point(0, 0);
            this.gridProductUnit.MainView = this.viewProductUnit;
            this.gridProductUnit.Name = "gridProductUnit";
            this.gridProductUnit.Size = new System.Drawing.Size(776, 248);
            this.gridProductUnit.TabIndex = 0;
            this.gridProductUnit.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewProductUnit});
            // 
            // viewProductUnit
            // 
            this.viewProductUnit.GridControl = this.gridProductUnit;
            this.viewProductUnit.Name = "viewProductUnit";
            this.viewProductUnit.OptionsSelection.MultiSelect = true;
            this.viewProductUnit.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewProductUnit.OptionsSelection.UseIndicatorForSelection = false;
            this.viewProductUnit.OptionsView.ColumnAutoWidth = false;
            this.viewProductUnit.OptionsView.ShowDetailButtons = false;
            this.viewProductUnit.OptionsView.ShowGroupPanel = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.gridProdUnitPropertyQuantity);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.groupBox2.ForeColor = System.Drawing.Color.DimGray;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(776, 119);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Propriedades";
            // 
            // gridProdUnitPropertyQuantity
            // 
            this.gridProdUnitPropertyQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridProdUnitPropertyQuantity.DontSavePosition = false;
            this.gridProdUnitPropertyQuantity.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridProdUnitPropertyQuantity.Location = new System.Drawing.Point(3, 16);
            this.gridProdUnitPropertyQuantity.MainView = this.viewProdUnitPropertyQuantity;
            this.gridProdUnitPropertyQuantity.Name = "gridProdUnitPropertyQuantity";
            this.gridProdUnitPropertyQuantity.Size = new System.Drawing.Size(770, 100);
            this.gridProdUnitPropertyQuantity.TabIndex = 0;
            this.gridProdUnitPropertyQuantity.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewProdUnitPropertyQuantity});
            // 
            // viewProdUnitPropertyQuantity
            // 
            this.viewProdUnitPropertyQuantity.GridControl = this.gridProdUnitPropertyQuantity;
            this.viewProdUnitPropertyQuantity.Name = "viewProdUnitPropertyQuantity";
            this.viewProdUnitPropertyQuantity.OptionsView.ShowDetailButtons = false;
            this.viewProdUnitPropertyQuantity.OptionsView.ShowGroupPanel = false;
            // 
            // ProductUnitSelectionForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Name = "ProductUnitSelectionForm";
            this.Text = "Produtos";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridProductUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewProductUnit)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridProdUnitPropertyQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewProdUnitPropertyQuantity)).EndInit();
            this.ResumeLayout(false);
    }

    private System.ComponentModel.IContainer components = null;
}
