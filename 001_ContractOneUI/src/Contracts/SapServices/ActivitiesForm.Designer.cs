using System.ComponentModel;
using Obberel.UI;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

namespace ContractOne.UI.Contracts.SapServices
{
    partial class ActivitiesForm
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
            this.viewActivities = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridActivities = new DataGrid();
            this.onlyOpen = new Obberel.UI.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.viewActivities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridActivities)).BeginInit();
            SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom)));
            this.cmdOk.Location = new System.Drawing.Point(8, 371);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 10;
            this.cmdOk.Text = "Ok";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // viewActivities
            // 
            this.viewActivities.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewActivities.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewActivities.Appearance.FocusedCell.Options.UseBackColor = true;
            this.viewActivities.Appearance.FocusedCell.Options.UseForeColor = true;
            this.viewActivities.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewActivities.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewActivities.Appearance.FocusedRow.Options.UseBackColor = true;
            this.viewActivities.Appearance.FocusedRow.Options.UseForeColor = true;
            this.viewActivities.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewActivities.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewActivities.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.viewActivities.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.viewActivities.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewActivities.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewActivities.Appearance.SelectedRow.Options.UseBackColor = true;
            this.viewActivities.Appearance.SelectedRow.Options.UseForeColor = true;
            this.viewActivities.GridControl = this.gridActivities;
            this.viewActivities.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewActivities.Name = "viewActivities";
            this.viewActivities.OptionsCustomization.AllowFilter = false;
            this.viewActivities.OptionsCustomization.AllowGroup = false;
            this.viewActivities.OptionsCustomization.AllowSort = false;
            this.viewActivities.OptionsView.ColumnAutoWidth = false;
            this.viewActivities.OptionsView.ShowGroupPanel = false;
            // 
            // gridActivities
            // 
            this.gridActivities.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridActivities.DontSavePosition = false;
            this.gridActivities.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridActivities.Location = new System.Drawing.Point(8, 27);
            this.gridActivities.MainView = this.viewActivities;
            this.gridActivities.Name = "gridActivities";
            this.gridActivities.Size = new System.Drawing.Size(700, 330);
            this.gridActivities.TabIndex = 11;
            this.gridActivities.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewActivities});
            // 
            // onlyOpen
            // 
            this.onlyOpen.AutoSize = true;
            this.onlyOpen.DataSourceInformation = null;
            this.onlyOpen.Location = new System.Drawing.Point(8, 4);
            this.onlyOpen.Name = "onlyOpen";
            this.onlyOpen.Size = new System.Drawing.Size(208, 17);
            this.onlyOpen.TabIndex = 42;
            this.onlyOpen.Text = "Exibir apenas as atividades em aberto";
            this.onlyOpen.UseVisualStyleBackColor = true;
            this.onlyOpen.CheckedChanged += new System.EventHandler(this.onlyOpen_CheckedChanged);
            // 
            // ActivitiesForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 403);
            this.Controls.Add(this.onlyOpen);
            this.Controls.Add(this.gridActivities);
            this.Controls.Add(this.cmdOk);
            this.Name = "ActivitiesForm";
            this.Text = "Atividades";
            ((System.ComponentModel.ISupportInitialize)(this.viewActivities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridActivities)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        private Button cmdOk;
        private DevExpress.XtraGrid.Views.Grid.GridView viewActivities;
        private DataGrid gridActivities;
        private CheckBox onlyOpen;
    }
}
