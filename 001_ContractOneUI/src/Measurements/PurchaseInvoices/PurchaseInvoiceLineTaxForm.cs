/*
 * Shows the withholding taxes of one purchase document line in an editable grid and writes changes
 * back to that line when OK is pressed. The constructor sets up the grid, the tax lookup and the
 * context menu, then disables editing if a setting forbids it, then loads the line's taxes from
 * the purchase tax service. Choosing a tax code, editing a cell and removing a row all set the
 * shared IsModifiedTax flag. On OK, only a raised flag makes SetTaxes check for duplicates and
 * push the grid's list to the line through the service.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Base;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;
using B1 = Obberel.DI.B1;

namespace ContractOne.UI.Measurements.PurchaseInvoices;

public class PurchaseInvoiceLineTaxForm : Form, IFormLanguage
{
    #region Fields

    private GridViewEditable<MeasurementLineTax> gridEditTax;
    private IPurchaseTaxService _purchaseTaxService;
    private DocumentsSBOLine _line;
    #endregion

    #region Constructors
    public PurchaseInvoiceLineTaxForm(DocumentsSBOLine docLine, CompanySource companySource, IPurchaseTaxService purchaseTaxServ)
    {
        InitializeComponent();
        _purchaseTaxService = purchaseTaxServ;
        CompanySource = companySource;
        _line = docLine;
        // The order matters: FormatTax creates gridEditTax and the context menu, EnableColumns
        // disables menu item 0, and FillLinesByWitholdingTax assigns gridEditTax.Lines, so moving
        // a call earlier would hit a null grid helper or menu.
        SetAllText();
        FormatTax();
        EnableColumns();
        FillLinesByWitholdingTax();
    }
    #endregion


    #region Properties
    /// <summary>
    /// Set by the lookup, cell edits and removal, and never reset here; SetTaxes skips saving while
    /// it is false, and callers can read it after the dialog closes.
    /// </summary>
    public bool IsModifiedTax { get; set; }

    private CompanySource CompanySource
    { get; }
    #endregion

    #region Methods
    private void FormatTax()
    {
        gridEditTax = new GridViewEditable<MeasurementLineTax>(viewTaxes,
            new List<MeasurementLineTax>());

        // Id, MeasurementLineId and Category stay hidden; the next call opens only the listed
        // columns to editing.
        viewTaxes.SetVisible(new List<string>(){MeasurementLineTax.FieldsName.Id,
                MeasurementLineTax.FieldsName.MeasurementLineId, 
                MeasurementLineTax.FieldsName.Category},false);

        viewTaxes.SetEditable(new List<string>() {
                MeasurementLineTax.FieldsName.WtCode,
                MeasurementLineTax.FieldsName.WtName,
                MeasurementLineTax.FieldsName.PrctBsAmnt,
                MeasurementLineTax.FieldsName.Rate,
                MeasurementLineTax.FieldsName.TaxSum, 
                MeasurementLineTax.FieldsName.TaxBase},true);

        this.viewTaxes.FormatNumericColumn("f", new[] {
                MeasurementLineTax.FieldsName.TaxSum,
                MeasurementLineTax.FieldsName.PrctBsAmnt,
                MeasurementLineTax.FieldsName.Rate});
        FormatChooseTax();

        //Menu de contexto
        this.viewTaxes.GridControl.ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
        // EnableColumns disables this entry by index 0, so it must stay the first menu item.
        this.viewTaxes.GridControl.ContextMenuStrip.Items.Add(LanguageExtension.i18n("Remover"), Properties.Resources.form_list_cancel, new System.EventHandler(gridEditTax_OnRemoveList));

        this.viewTaxes.SetColors();

        this.viewTaxes.CellValueChanged += viewTax_CellValueChanged;
        this.viewTaxes.ShowingEditor += viewTax_ShowingEditor;
    }

    private void EnableColumns()
    {
        // With the setting off, every column becomes read-only and removal is disabled.
        if (!Setting.GetSetting().ChangeWithholdingTaxesInProvision)
        {
            this.viewTaxes.SetAllEditable(false);
            this.viewTaxes.GridControl.ContextMenuStrip.Items[0].Enabled = false;
        }
    }

    private void FillLinesByWitholdingTax()
    {
        // The grid shows the service's list itself, so later adds and removals change that list.
        List<MeasurementLineTax> taxes = _purchaseTaxService.GetLineTaxes(_line);
        gridEditTax.Lines = taxes;
        gridEditTax.FillAll();
    }

    private void FormatChooseTax()
    {
        // The lookup lists only withholding taxes whose Inactive field equals No, and shows code,
        // name and rate.
        string companyDb = Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb;
        B1.WithholdingTaxes.WithholdingTax tax = new B1.WithholdingTaxes.WithholdingTax(companyDb);

        Obberel.DI.TableQuery query = new Obberel.DI.TableQuery(tax, false);
        query.Where.Add(new Obberel.DI.QueryParam(tax.Collumns[B1.WithholdingTaxes.WithholdingTax.FieldsName.Inactive],
                B1.YesNoClass.ToYesNoString(B1.eYesNo.No)));

        // Selecting a record fills the WtCode and WtName columns from WTCode and WTName.
        var clist = new ChooseFromListHelper(viewTaxes.Columns[MeasurementLineTax.FieldsName.WtCode],
            viewTaxes.Columns[MeasurementLineTax.FieldsName.WtName], query, B1.WithholdingTaxes.WithholdingTax.FieldsName.WTCode,
            B1.WithholdingTaxes.WithholdingTax.FieldsName.WTName, LanguageExtension.i18n("Procurando Impostos Retidos na Fonte"));

        clist.VisbleColumns.Add(B1.WithholdingTaxes.WithholdingTax.FieldsName.WTCode);
        clist.VisbleColumns.Add(B1.WithholdingTaxes.WithholdingTax.FieldsName.WTName);
        clist.VisbleColumns.Add(B1.WithholdingTaxes.WithholdingTax.FieldsName.Rate);

        clist.AfterTryGetRecord += ChooseTax_AfterTryGetRecord;
    }

    private void ChooseTax_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
    {
        try
        {
            // The chosen record applies to the focused row; with no row selected nothing happens.
            MeasurementLineTax measurementTax = viewTaxes.GetSelected<MeasurementLineTax>();
            if (measurementTax == null) return;

            string companyDb = Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb;
            B1.WithholdingTaxes.WithholdingTax whTax = new B1.WithholdingTaxes.WithholdingTax(companyDb);
            whTax.WTCode = e.Record[B1.WithholdingTaxes.WithholdingTax.FieldsName.WTCode].ToString();
            whTax.GetByKey();
            // Rows marked Deleted are ignored, so a code removed earlier in this dialog can be
            // picked again.
            if (ExistsTaxOnList(whTax.WTCode))
                throw new Exception(LanguageExtension.i18n("Já existe imposto com o código [{0}] - [{1}]", whTax.WTCode, whTax.WTName));

            measurementTax.MeasurementId = this._line.MeasurementLineId;
            // The base comes from the service for this line before SetWithholdingTax copies the
            // tax's data.
            measurementTax.TaxBase = _purchaseTaxService.GetTaxBase(this._line);
            measurementTax.SetWithholdingTax(whTax);
            IsModifiedTax = true;

            // The focused row may not be in the list yet, so it is added only if missing, which
            // avoids a duplicate entry.
            if (!gridEditTax.Lines.Contains(measurementTax))
                gridEditTax.Lines.Add(measurementTax);

            measurementTax.RefreshTaxSum();

            gridEditTax.FillAll();
            viewTaxes.BestFitColumns();
        }
        catch (Exception ex)
        {
            // Errors, including the duplicate-code exception, are shown and the row is left as it
            // was.
            ShowMessageError(ex, false);
        }
    }

    private bool ExistsTaxOnList(string wtCode) =>
            gridEditTax.Lines.ToList().Exists(c => c.WtCode == wtCode && c.StateRecord != Obberel.DI.eState.Deleted);
    /// <summary>
    /// Cancels every editor in the row, not just one column, when a SettingTaxPartner for this
    /// company source and the row's WtCode has NotEnabledTaxBase set to true.
    /// </summary>
    private void viewTax_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
    {
        MeasurementLineTax measurementTax = viewTaxes.GetSelected<MeasurementLineTax>();
        if (measurementTax == null) return;
        List<SettingTaxPartner> settingsTaxPartners = DBContractOne.GetAll<SettingTaxPartner>(
            new KeyValuePair<string, object>(SettingTaxPartner.FieldsName.CompanySourceId, CompanySource.Id),
            new KeyValuePair<string, object>(SettingTaxPartner.FieldsName.WtCode, measurementTax.WtCode),
            new KeyValuePair<string, object>(SettingTaxPartner.FieldsName.NotEnabledTaxBase, true)
        );

        e.Cancel = settingsTaxPartners.Any();
    }

    private void viewTax_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        // Any cell change counts as a modification, but only the three base fields below trigger
        // revalidation.
        IsModifiedTax = true;
        if (e.Column.FieldName == MeasurementLineTax.FieldsName.PrctBsAmnt ||
            e.Column.FieldName == MeasurementLineTax.FieldsName.TaxBase ||
            e.Column.FieldName == MeasurementLineTax.FieldsName.TaxCalcBase)
        {
            MeasurementLineTax measurementTax = viewTaxes.GetSelected<MeasurementLineTax>();
            if (measurementTax == null) return;

            // An edited TaxBase is copied into TaxCalcBase before validation; e.g. typing 1000 as
            // TaxBase makes TaxCalcBase 1000 as well.
            if(e.Column.FieldName == MeasurementLineTax.FieldsName.TaxBase)
                measurementTax.TaxCalcBase = measurementTax.TaxBase;

            measurementTax.ValidFields();
        }
    }

    private void gridEditTax_OnRemoveList(object sender, EventArgs e)
    {
        try
        {
            // The flag is raised before the selection check, so it stays set even when no row is
            // selected.
            IsModifiedTax = true;
            MeasurementLineTax measurmentTax = viewTaxes.GetSelected<MeasurementLineTax>();
            if (measurmentTax == null)
                throw new Exception(LanguageExtension.i18n("Por favor, selecione um imposto"));

            // A row still in Created state is dropped from the list; other rows stay with state
            // Deleted, which ExistsTaxOnList then skips.
            if (measurmentTax.StateRecord == Obberel.DI.eState.Created)
                gridEditTax.Lines.Remove(measurmentTax);
            else
                measurmentTax.StateRecord = Obberel.DI.eState.Deleted;
            gridEditTax.FillAll();
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    private void SetTaxes()
    {
        // Unchanged taxes are never written back.
        if (!IsModifiedTax)
            return;
        IList<MeasurementLineTax> taxes = gridEditTax.Lines;
        // The duplicate check runs first, so if it throws, the two following steps do not run for
        // this click.
        _purchaseTaxService.ValidIfExistDuplicateTax(taxes);
        _purchaseTaxService.FillLineTaxesByLine(taxes, this._line);
        _purchaseTaxService.CreateDocWithholdingTaxes(this._line, taxes);
    }

    #endregion

    #region Events
    private void cmdOK_Click(object sender, EventArgs e)
    {
        try
        {
            // If SetTaxes throws, DialogResult stays unset and the form stays open with the error
            // shown.
            SetTaxes();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    #endregion

    #region Interface implementation
    public void SetAllText()
    {
        this.SetText();
        cmdOK.SetText();
    }

    #endregion

    #region Designer
    private System.ComponentModel.IContainer components = null;
    private Obberel.UI.DataGrid gridTaxes;
    private DevExpress.XtraGrid.Views.Grid.GridView viewTaxes;
    private Obberel.UI.Button cmdOK;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the grid, its view and the OK button; the view's columns are set up later in
    /// FormatTax.
    /// </summary>
    private void InitializeComponent()
    {
        this.gridTaxes = new Obberel.UI.DataGrid();
        this.viewTaxes = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.cmdOK = new Obberel.UI.Button();
        ((System.ComponentModel.ISupportInitialize)(this.gridTaxes)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewTaxes)).BeginInit();
        this.SuspendLayout();
        // 
        // gridTaxes
        // 
        this.gridTaxes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gridTaxes.DontSavePosition = false;
        this.gridTaxes.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.gridTaxes.Location = new System.Drawing.Point(12, 6);
        this.gridTaxes.MainView = this.viewTaxes;
        this.gridTaxes.Name = "gridTaxes";
        this.gridTaxes.Size = new System.Drawing.Size(658, 233);
        this.gridTaxes.TabIndex = 0;
        this.gridTaxes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.viewTaxes});
        // 
        // viewTaxes
        // 
        this.viewTaxes.GridControl = this.gridTaxes;
        this.viewTaxes.Name = "viewTaxes";
        this.viewTaxes.OptionsView.ColumnAutoWidth = false;
        this.viewTaxes.OptionsView.ShowDetailButtons = false;
        this.viewTaxes.OptionsView.ShowGroupPanel = false;
        // 
        // cmdOK
        // 
        this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.cmdOK.Location = new System.Drawing.Point(12, 245);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(75, 23);
        this.cmdOK.TabIndex = 1;
        this.cmdOK.Text = "OK";
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        // 
        // PurchaseInvoiceLineTaxForm
        // 
        this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Appearance.Options.UseFont = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(680, 280);
        this.Controls.Add(this.cmdOK);
        this.Controls.Add(this.gridTaxes);
        this.Name = "PurchaseInvoiceLineTaxForm";
        this.Text = "Impostos";
        ((System.ComponentModel.ISupportInitialize)(this.gridTaxes)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewTaxes)).EndInit();
        this.ResumeLayout(false);
    }
    #endregion
}
