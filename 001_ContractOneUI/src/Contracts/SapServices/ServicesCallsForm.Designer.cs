using System.ComponentModel;
using Obberel.UI;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

namespace ContractOne.UI.Contracts.SapServices
{
    partial class ServicesCallsForm
    {

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cmdOk = new Button();
            this.gridServices = new DataGrid();
            this.viewServices = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridServices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewServices)).BeginInit();
            SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom)));
            this.cmdOk.Location = new System.Drawing.Point(8, 368);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 8;
            this.cmdOk.Text = "Ok";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // gridServices
            // 
            this.gridServices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridServices.DontSavePosition = false;
            this.gridServices.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridServices.Location = new System.Drawing.Point(8, 12);
            this.gridServices.MainView = this.viewServices;
            this.gridServices.Name = "gridServices";
            this.gridServices.Size = new System.Drawing.Size(700, 350);
            this.gridServices.TabIndex = 9;
            this.gridServices.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewServices});
            // 
            // viewServices
            // 
            this.viewServices.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewServices.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewServices.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewServices.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewServices.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewServices.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewServices.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewServices.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewServices.GridControl = this.gridServices;
            this.viewServices.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewServices.Name = "viewServices";
            this.viewServices.OptionsCustomization.AllowFilter = false;
            this.viewServices.OptionsCustomization.AllowGroup = false;
            this.viewServices.OptionsCustomization.AllowSort = false;
            this.viewServices.OptionsView.ColumnAutoWidth = false;
            this.viewServices.OptionsView.ShowGroupPanel = false;
            // 
            // ServicesCallsForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 403);
            this.Controls.Add(this.gridServices);
            this.Controls.Add(this.cmdOk);
            this.Name = "ServicesCallsForm";
            this.Text = "Chamados de Serviços";
            ((System.ComponentModel.ISupportInitialize)(this.gridServices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewServices)).EndInit();
            ResumeLayout(false);

        }

        private Button cmdOk;
        private DataGrid gridServices;
        private DevExpress.XtraGrid.Views.Grid.GridView viewServices;
    }
}
