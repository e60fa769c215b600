using System.Drawing;

namespace ContractOne.UI.Contracts
{
    partial class ContractSelectionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            btnSelect = new Obberel.UI.Button();
            btnCancel = new Obberel.UI.Button();
            grdContract = new Obberel.UI.DataGrid();
            viewContract = new DevExpress.XtraGrid.Views.Grid.GridView();
            staticText1 = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)grdContract).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewContract).BeginInit();
            SuspendLayout();
            // 
            // btnSelect
            // 
            btnSelect.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnSelect.Location = new Point(12, 357);
            btnSelect.Name = "btnSelect";
            btnSelect.Size = new Size(75, 23);
            btnSelect.TabIndex = 1;
            btnSelect.Text = "Selecionar";
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnCancel.Location = new Point(93, 357);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancelar";
            // 
            // grdContract
            // 
            grdContract.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grdContract.DontSavePosition = false;
            grdContract.Font = new Font("Tahoma", 7.25F);
            grdContract.Location = new Point(12, 25);
            grdContract.MainView = viewContract;
            grdContract.Name = "grdContract";
            grdContract.Size = new Size(667, 326);
            grdContract.TabIndex = 172;
            grdContract.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewContract });
            // 
            // viewContract
            // 
            viewContract.GridControl = grdContract;
            viewContract.Name = "viewContract";
            viewContract.OptionsFind.AlwaysVisible = true;
            viewContract.OptionsView.ShowGroupPanel = false;
            // 
            // staticText1
            // 
            staticText1.AutoSize = true;
            staticText1.LinkedTo = null;
            staticText1.Location = new Point(12, 9);
            staticText1.Name = "staticText1";
            staticText1.Size = new Size(55, 13);
            staticText1.TabIndex = 173;
            staticText1.Text = "Contratos";
            // 
            // ContractSelectionForm
            // 
            Appearance.Font = new Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new Size(691, 392);
            Controls.Add(staticText1);
            Controls.Add(grdContract);
            Controls.Add(btnCancel);
            Controls.Add(btnSelect);
            Name = "ContractSelectionForm";
            Text = "Seleção de contrato";
            ((System.ComponentModel.ISupportInitialize)grdContract).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewContract).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private Obberel.UI.Button btnSelect;
        private Obberel.UI.Button btnCancel;
        private Obberel.UI.DataGrid grdContract;
        private DevExpress.XtraGrid.Views.Grid.GridView viewContract;
        private Obberel.UI.StaticText staticText1;
    }
}
