namespace ContractOne.UI.Billings;

partial class InstallmentHistForm
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        cmdOk = new Obberel.UI.Button();
        gridInstallmentHist = new Obberel.UI.DataGrid();
        viewInstallmentHist = new DevExpress.XtraGrid.Views.Grid.GridView();
        ((System.ComponentModel.ISupportInitialize)gridInstallmentHist).BeginInit();
        ((System.ComponentModel.ISupportInitialize)viewInstallmentHist).BeginInit();
        SuspendLayout();
        // 
        // cmdOk
        // 
        cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        cmdOk.Location = new System.Drawing.Point(7, 416);
        cmdOk.Name = "cmdOk";
        cmdOk.Size = new System.Drawing.Size(75, 23);
        cmdOk.TabIndex = 1;
        cmdOk.Text = "OK";
        cmdOk.Click += new System.EventHandler(cmdOk_Click);
        // 
        // gridInstallmentHist
        // 
        gridInstallmentHist.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        gridInstallmentHist.DontSavePosition = false;
        gridInstallmentHist.Font = new System.Drawing.Font("Tahoma", 7.25F);
        gridInstallmentHist.Location = new System.Drawing.Point(3, 3);
        gridInstallmentHist.MainView = viewInstallmentHist;
        gridInstallmentHist.Name = "gridInstallmentHist";
        gridInstallmentHist.Size = new System.Drawing.Size(793, 395);
        gridInstallmentHist.TabIndex = 2;
        gridInstallmentHist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewInstallmentHist });
        // 
        // viewInstallmentHist
        // 
        viewInstallmentHist.GridControl = gridInstallmentHist;
        viewInstallmentHist.Name = "viewInstallmentHist";
        viewInstallmentHist.OptionsView.ShowDetailButtons = false;
        viewInstallmentHist.OptionsView.ShowGroupPanel = false;
        // 
        // InstallmentHistForm
        // 
        Appearance.Options.UseFont = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(800, 451);
        Controls.Add(gridInstallmentHist);
        Controls.Add(cmdOk);
        IconOptions.ShowIcon = false;
        Name = "InstallmentHistForm";
        Text = "Log de parcela";
        ((System.ComponentModel.ISupportInitialize)gridInstallmentHist).EndInit();
        ((System.ComponentModel.ISupportInitialize)viewInstallmentHist).EndInit();
        ResumeLayout(false);
    }

    private Obberel.UI.Button cmdOk;
    private Obberel.UI.DataGrid gridInstallmentHist;
    private DevExpress.XtraGrid.Views.Grid.GridView viewInstallmentHist;
}
