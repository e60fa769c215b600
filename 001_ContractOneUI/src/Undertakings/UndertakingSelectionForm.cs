/*
 * Shows a dialog where the user ticks undertakings in a checkbox grid and hands back the ticked
 * ones. The constructor builds and localizes the controls, sorts the source list by Id, formats
 * the lookup columns through one DBContractOne instance, binds the list and pre-checks rows whose
 * Id is among the given ids. On OK the checked rows are copied into Selecteds and the dialog
 * closes with DialogResult.OK. Cancel closes with DialogResult.Cancel without filling Selecteds,
 * so callers read Selecteds only after an OK result.
 */
namespace ContractOne.UI.Undertakings;

using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using Obberel.UI;
using Obberel.DI;
using Obberel.UI.Helpers.Extentions;
using System.Drawing;
using AnchorStyles = System.Windows.Forms.AnchorStyles;
using AutoScaleMode = System.Windows.Forms.AutoScaleMode;
using DialogResult = System.Windows.Forms.DialogResult;
using DockStyle = System.Windows.Forms.DockStyle;

public class UndertakingSelectionForm : Form, IFormLanguage
{
    /// <summary>
    /// Sorted copy of the source; SelectRows treats its indexes as grid row handles, so the grid
    /// must show rows in this list's order.
    /// </summary>
    private List<Undertaking> _undertakings;
    private IEnumerable<int> _idsSelecteds;

    public UndertakingSelectionForm(List<Undertaking> undertakingsSource, IEnumerable<int> idsSelecteds)
    {
        // InitializeComponent must run first, since SetAllText and the formatting steps use the
        // controls it creates.
        this.InitializeComponent();
        this.SetAllText();
        DBContractOne db = new DBContractOne();
        // OrderBy builds a new list and leaves the caller's list as it was; for example, ids 7, 3,
        // 5 become 3, 5, 7.
        this._undertakings = undertakingsSource.OrderBy(c => c.Id).ToList();
        this._idsSelecteds = idsSelecteds;
        // Starts empty and stays empty unless OK is pressed.
        this.Selecteds = new List<Undertaking>();
        this.FormatControls(db);
        this.FillGrids();
        this.SelectRows();
    }

    public List<Undertaking> Selecteds { get; }

    private void FormatControls(DBContractOne db)
    {
        this.FormatGridUndertaking(db);
    }

    private void FillGrids()
    {
        this.FillGridUndertaking();
    }

    private void FormatGridUndertaking(DBContractOne db)
    {
        // Each parameter pairs an Undertaking column with a lookup type, its key field and the
        // field shown in its place, for status, country, state and county.
        var formatStatus = 
            Extensions.GridViewExtensionAdapter.CreateFormatGridParam<UndertakingStatus>(db, Undertaking.FieldsName.Status, 
            TableAdapterDomain<UndertakingStatusEnum>.FieldsName.ID, TableAdapterDomain<UndertakingStatusEnum>.FieldsName.Description);

        var formatCountry = 
            GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Countries.Country>(db, Undertaking.FieldsName.Country, Obberel.DI.B1.Countries.Country.FieldsName.Code, Obberel.DI.B1.Countries.Country.FieldsName.Name);
        var formatState = 
            GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.States.State>(db, Undertaking.FieldsName.State, Obberel.DI.B1.States.State.FieldsName.Code, Obberel.DI.B1.States.State.FieldsName.Name);
        var formatCounte = 
            GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Counties.County>(db, Undertaking.FieldsName.County,  Obberel.DI.B1.Counties.County.FieldsName.AbsId, Obberel.DI.B1.Counties.County.FieldsName.Name);

        this.viewUndertaking.FormatGrid<Undertaking>(db, formatStatus, formatCountry, formatState, formatCounte);
        // Only the listed columns stay visible; any other Undertaking field remains bound but
        // hidden.
        this.viewUndertaking.SetVisbleOnly(this.GetVisibleUndertakingColumns());
    }

    private List<string> GetVisibleUndertakingColumns()
    {
        var visibleColunms = new List<string>()
        {
            Undertaking.FieldsName.Code,
            Undertaking.FieldsName.Name,
            Undertaking.FieldsName.CreateDate,
            Undertaking.FieldsName.Status,
            
            Undertaking.FieldsName.Country,
            Undertaking.FieldsName.State,
            Undertaking.FieldsName.County,
            Undertaking.FieldsName.Block,
            Undertaking.FieldsName.Address,
            Undertaking.FieldsName.Completion,
            Undertaking.FieldsName.Number
        };

        return visibleColunms;
    }

    private void FillGridUndertaking()
    {
        // Clearing first makes the grid drop its old binding before the list is bound again.
        this.gridUndertaking.DataSource = null;
        this.gridUndertaking.DataSource = this._undertakings;

        this.viewUndertaking.BestFitColumns();
    }

    private void SelectRows()
    {
        // Checks each row against every selected id. With rows 3, 5, 7 and ids {7}, only row index
        // 2 is selected. A duplicate id selects the same row again, and an id with no row is
        // ignored.
        for (int i = 0; i < this._undertakings.Count; i++)
        {
            var und = this._undertakings[i];

            foreach (var idSel in _idsSelecteds)
                if (idSel.Equals(und.Id))
                    this.viewUndertaking.SelectRow(i);
        }
    }

    private void SetSelecteds(DevExpress.XtraGrid.Views.Grid.GridView view)
    {
        // Reads the rows whose checkboxes are ticked in the given view.
        List<Undertaking> selecteds = GetSelectedsHelper.GetSelectedList<Undertaking>(view);
        // Clear then AddRange keeps the same list instance, since the property has no setter, and
        // replaces any earlier content instead of appending.
        Selecteds.Clear();
        Selecteds.AddRange(selecteds);
    }

    private void Ok()
    {
        SetSelecteds(this.viewUndertaking);
        this.DialogResult = DialogResult.OK;
        this.Close();
        // The success message goes to the status bar after the dialog has been closed.
        this.SetTextOnStatusBar(LanguageExtension.i18n("Operação realizada com sucesso."), BoMessageTime.dms_MessageTime_Medium, BoStatusBarMessageType.smt_Success);
    }

    private void cmdOk_Click(object sender, EventArgs e)
    {
        try
        {
            this.Ok();
        }
        catch (Exception ex)
        {
            // If Ok throws before Close, the error is shown and the dialog stays open.
            this.ShowMessageError(ex, false);
        }
    }

    private void cmdCancel_Click(object sender, EventArgs e)
    {
        try
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    /// <summary>
    /// Applies the localized texts to the form, both buttons and the group box.
    /// </summary>
    public void SetAllText()
    {
        this.SetText();
        this.cmdOk.SetText();
        this.cmdCancel.SetText();
        this.groupBox1.SetText();
    }

    #region Código gerado pelo Windows Form Designer

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        // Only the designer container is disposed here; the base class then releases the form
        // itself.
        if( disposing && components != null )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.groupBox1 = new GroupBox();
        this.gridUndertaking = new Obberel.UI.DataGrid();
        this.viewUndertaking = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.cmdCancel = new Button();
        this.cmdOk = new Button();
        this.groupBox1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridUndertaking)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewUndertaking)).BeginInit();
        this.SuspendLayout();
        // 
        // groupBox1
        // 
        this.groupBox1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
        this.groupBox1.Controls.Add(this.gridUndertaking);
        this.groupBox1.Font = new Font("Tahoma", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.groupBox1.ForeColor = Color.DimGray;
        this.groupBox1.Location = new Point(8, 3);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new Size(782, 396);
        this.groupBox1.TabIndex = 5;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Selecione os empreendimentos que deseja vincular ao contrato.";
        // 
        // gridUndertaking
        // 
        this.gridUndertaking.Dock = DockStyle.Fill;
        this.gridUndertaking.DontSavePosition = false;
        this.gridUndertaking.Font = new Font("Tahoma", 7.25F);
        this.gridUndertaking.Location = new Point(3, 16);
        this.gridUndertaking.MainView = this.viewUndertaking;
        this.gridUndertaking.Name = "gridUndertaking";
        this.gridUndertaking.Size = new Size(776, 377);
        this.gridUndertaking.TabIndex = 1;
        this.gridUndertaking.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.viewUndertaking });
        // 
        // viewUndertaking
        // 
        this.viewUndertaking.GridControl = this.gridUndertaking;
        this.viewUndertaking.Name = "viewUndertaking";
        this.viewUndertaking.OptionsSelection.MultiSelect = true;
        this.viewUndertaking.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
        this.viewUndertaking.OptionsSelection.UseIndicatorForSelection = false;
        this.viewUndertaking.OptionsView.ColumnAutoWidth = false;
        this.viewUndertaking.OptionsView.ShowDetailButtons = false;
        this.viewUndertaking.OptionsView.ShowGroupPanel = false;
        // 
        // cmdCancel
        // 
        this.cmdCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.cmdCancel.Location = new Point(89, 415);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new Size(75, 23);
        this.cmdCancel.TabIndex = 4;
        this.cmdCancel.Text = "Cancelar";
        this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
        // 
        // cmdOk
        // 
        this.cmdOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.cmdOk.Location = new Point(8, 415);
        this.cmdOk.Name = "cmdOk";
        this.cmdOk.Size = new Size(75, 23);
        this.cmdOk.TabIndex = 3;
        this.cmdOk.Text = "OK";
        this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
        // 
        // UndertakingSelectionForm
        // 
        this.Appearance.Options.UseFont = true;
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(800, 450);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdOk);
        this.Name = "UndertakingSelectionForm";
        this.Text = "Empreendimentos";
        this.groupBox1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridUndertaking)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewUndertaking)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion

    private GroupBox groupBox1;
    private Button cmdCancel;
    private Button cmdOk;
    private Obberel.UI.DataGrid gridUndertaking;
    /// <summary>
    /// The new modifier hides a components member of the same name in the base Form.
    /// </summary>
    private new System.ComponentModel.IContainer components = null;
    private DevExpress.XtraGrid.Views.Grid.GridView viewUndertaking;
}
