/*
 * Shows a given list of measurement taxes in a grid and only lets the user close it. FormatTax
 * builds the columns and hides the key and category fields before the list is bound. The OK button
 * closes the form; the Cancel button is hidden and has no handler.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace ContractOne.UI.Measurements.PurchaseInvoices;

using ContractOne.UI.Helpers;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;

public class PurchaseInvoiceTaxForm : Form, IFormLanguage
{
    #region Constructors
    public PurchaseInvoiceTaxForm(List<MeasurementTax> measurementTaxes)
    {
        InitializeComponent();

        FormatTax();
        SetAllText();
        // The list is bound after FormatTax so it fills the columns built there; the designer
        // turns off AutoPopulateColumns. The widths are fitted only after the data is present.
        taxGrid.DataSource = measurementTaxes;
        viewTax.BestFitColumns();
    }
    #endregion
    #region Methods
    private void FormatTax()
    {
        // The columns come from the MeasurementTax type, using a new DBContractOne instance.
        this.viewTax.FormatGrid<MeasurementTax>(new DBContractOne());

        viewTax.OptionsDetail.EnableMasterViewMode = false;

        this.viewTax.OptionsView.ColumnAutoWidth = false;

        viewTax.SetVisible(new List<string>(){MeasurementTax.FieldsName.Id,
                    MeasurementTax.FieldsName.MeasurementId,
                    MeasurementTax.FieldsName.ContractTaxId,
                    MeasurementTax.FieldsName.Category
            },
            false);
        this.viewTax.SetColors();
    }
    #endregion

    #region Events
    /// <summary>
    /// Closes without setting DialogResult.
    /// </summary>
    private void cmdOk_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    #endregion

    #region Interface implementation

    public void SetAllText()
    {
        this.SetText();
        cmdOk.SetText();
        cmdCancel.SetText();
        viewTax.SetGroupPanelText();
    }
    #endregion

    #region Designer
    private System.ComponentModel.IContainer components = null;
    private Obberel.UI.DataGrid taxGrid;
    private DevExpress.XtraGrid.Views.Grid.GridView viewTax;
    private Obberel.UI.Button cmdCancel;
    private Obberel.UI.Button cmdOk;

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
        this.taxGrid = new Obberel.UI.DataGrid();
        this.viewTax = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.cmdCancel = new Obberel.UI.Button();
        this.cmdOk = new Obberel.UI.Button();
        ((System.ComponentModel.ISupportInitialize)(this.taxGrid)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewTax)).BeginInit();
        this.SuspendLayout();
        // 
        // taxGrid
        // 
        this.taxGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.taxGrid.Location = new System.Drawing.Point(8, 6);
        this.taxGrid.MainView = this.viewTax;
        this.taxGrid.Name = "taxGrid";
        this.taxGrid.Size = new System.Drawing.Size(527, 254);
        this.taxGrid.TabIndex = 0;
        this.taxGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.viewTax});
        // 
        // viewTax
        // 
        this.viewTax.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
        this.viewTax.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
        this.viewTax.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
        this.viewTax.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
        this.viewTax.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
        this.viewTax.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
        this.viewTax.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
        this.viewTax.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
        this.viewTax.GridControl = this.taxGrid;
        this.viewTax.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
        this.viewTax.Name = "viewTax";
        this.viewTax.OptionsBehavior.AutoPopulateColumns = false;
        this.viewTax.OptionsCustomization.AllowFilter = false;
        this.viewTax.OptionsCustomization.AllowGroup = false;
        this.viewTax.OptionsCustomization.AllowQuickHideColumns = false;
        this.viewTax.OptionsCustomization.AllowSort = false;
        this.viewTax.OptionsDetail.AllowZoomDetail = false;
        this.viewTax.OptionsDetail.EnableMasterViewMode = false;
        this.viewTax.OptionsDetail.ShowDetailTabs = false;
        this.viewTax.OptionsDetail.SmartDetailExpand = false;
        this.viewTax.OptionsView.ShowGroupPanel = false;
        // 
        // cmdCancel
        // 
        this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.cmdCancel.Location = new System.Drawing.Point(89, 266);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(75, 23);
        this.cmdCancel.TabIndex = 24;
        this.cmdCancel.Text = "&Cancel";
        this.cmdCancel.Visible = false;
        // 
        // cmdOk
        // 
        this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.cmdOk.Location = new System.Drawing.Point(8, 266);
        this.cmdOk.Name = "cmdOk";
        this.cmdOk.Size = new System.Drawing.Size(75, 23);
        this.cmdOk.TabIndex = 23;
        this.cmdOk.Text = "&OK";
        this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
        // 
        // PurchaseInvoiceTaxForm
        // 
        this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Appearance.Options.UseFont = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(549, 301);
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdOk);
        this.Controls.Add(this.taxGrid);
        this.Name = "PurchaseInvoiceTaxForm";
        this.Text = "Imposto Retido";
        ((System.ComponentModel.ISupportInitialize)(this.taxGrid)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewTax)).EndInit();
        this.ResumeLayout(false);
    }
    #endregion
}
