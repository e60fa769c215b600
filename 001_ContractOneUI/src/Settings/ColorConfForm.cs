/*
 * Shows color settings records in a grid grouped by category, where only the color cell can be
 * edited, and saves all rows when OK is clicked. The constructor formats the grid, attaches the
 * color editor and its handlers, sets the texts and grouping, then loads every ColorConf record,
 * drops some category and description pairs, and binds the list. The color is stored as an integer
 * ARGB value that RowCellStyle paints as the cell color. CellValueChanged marks the selected
 * record as modified, and OK passes the whole bound list to SaveLines.
 */
using ContractOne.DI.Settings;
using ContractOne.UI.ExtentionsUI;
using ContractOne.Common.Localizations;
using DevExpress.XtraEditors.Repository;
using Obberel.Framework;
using UI = Obberel.UI;
using FrameworkDI = Obberel.DI;
using System;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using ContractOne.DI.Factory;
using System.Linq;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Settings;

public class ColorConfForm : Obberel.UI.Form, IFormLanguage
{
    #region Controls        

    private Obberel.UI.DataGrid dataGridColorConf;
    private GridView gridViewColorConf;
    private Obberel.UI.Button buttonOK;
    private Obberel.UI.Button buttonCancelar;
    private System.ComponentModel.IContainer components = null;

    #endregion 

    #region Init

    public ColorConfForm()
    {
        InitializeComponent();

        var dataBase = new DBContractOne();

        // Grid columns are set up before anything below looks them up by ColorConf field name.
        gridViewColorConf.FormatGrid<ColorConf>(dataBase);
        gridViewColorConf.SetEditable([ColorConf.FieldsName.Color], true);
        gridViewColorConf.SetVisible([ColorConf.FieldsName.Id, ColorConf.FieldsName.ScenarioId], false);

        FormatColor();

        SetAllText();

        gridViewColorConf.Columns[ColorConf.FieldsName.CategName].Group();

        // A List is bound because buttonOK_Click only saves when the DataSource matches
        // List<ColorConf>.
        var colorCond = new List<ColorConf>(DBContractOne.GetAll<ColorConf>());
        // Each filter removes only rows of the named category whose description is listed. Rows of
        // other categories always pass.
        colorCond = FilterColorConfList(colorCond, "Retenção Técnica", new List<string> { "Ativo", "Fechada", "Bloqueada", "Pendente correção" });
        colorCond = FilterColorConfList(colorCond, "Distrato", new List<string> { "Ativo", "Fechado", "Cancelado" });
        colorCond = FilterColorConfList(colorCond, "Aditivo", new List<string> { "Ativo", "Fechado", "Cancelado" });
        colorCond = FilterColorConfList(colorCond, "Adiantamento", new List<string> { "Ativo", "Fechado" });
        dataGridColorConf.DataSource = colorCond;

        // Fitting runs after binding so widths follow the data. The Color column is then fixed at
        // 100.
        gridViewColorConf.BestFitColumns();
        gridViewColorConf.ExpandAllGroups();
        gridViewColorConf.Columns[ColorConf.FieldsName.Color].Width = 100;
        gridViewColorConf.CustomColumnDisplayText += GridViewColorConf_CustomColumnDisplayText;

    }

    /// <summary>
    /// Keeps a row when its category differs or its description is not excluded. For example,
    /// ("Distrato", "Ativo") is removed, while ("Distrato", "Outro") and ("Aditivo", "Ativo") are
    /// not filtered out by this call. Both checks are case-sensitive, and an empty excluded list
    /// keeps everything.
    /// </summary>
    private List<ColorConf> FilterColorConfList(List<ColorConf> colorConfList, string categoryName, List<string> excludedDescriptions)
    {
        return colorConfList.Where(x => x.CategName != categoryName || !excludedDescriptions.Contains(x.Description)).ToList();
    }

    public void SetAllText()
    {
        this.SetText();
        buttonCancelar.SetText();
        buttonOK.SetText();
    }

    #endregion

    #region Events

    /// <summary>
    /// Only the displayed text of the description and category columns is translated. The bound
    /// values stay unchanged.
    /// </summary>
    private void GridViewColorConf_CustomColumnDisplayText(object? sender, CustomColumnDisplayTextEventArgs e)
    {
        if (e.Column.FieldName == ColorConf.FieldsName.Description || e.Column.FieldName == ColorConf.FieldsName.CategName)
        {
            string? originalText = e.Value.ToString();
            e.DisplayText = originalText.i18n();
        }
    }

    /// <summary>
    /// The text box is disabled so a value can only be set through the color picker. The integer
    /// storage matches the Color.FromArgb call in RowCellStyle.
    /// </summary>
    private void FormatColor()
    {
        var column = gridViewColorConf.Columns[ColorConf.FieldsName.Color];

        RepositoryItemColorEdit repColorEditor = new RepositoryItemColorEdit();
        repColorEditor.TextEditStyle = TextEditStyles.DisableTextEditor;
        repColorEditor.StoreColorAsInteger = true;
        // Picking a color moves focus off the Color cell to the Description column.
        repColorEditor.ColorChanged += new EventHandler(this.colorEdit_ColorChanged);
        column.ColumnEdit = repColorEditor;
        gridViewColorConf.CellValueChanged += gridViewColorConf_CellValueChanged;
        gridViewColorConf.RowCellStyle += gridViewColorConf_RowCellStyle;

        column.AppearanceCell.ForeColor = Color.White;

        repColorEditor.Appearance.ForeColor = Color.White;
        repColorEditor.AppearanceDisabled.ForeColor = Color.White;
        repColorEditor.AppearanceDisabled.BackColor = Color.White;
        repColorEditor.AppearanceFocused.ForeColor = Color.White;
        repColorEditor.AppearanceFocused.BackColor = Color.White;
        repColorEditor.AppearanceReadOnly.ForeColor = Color.White;
        repColorEditor.AppearanceReadOnly.BackColor = Color.White;
        repColorEditor.AppearanceReadOnly.BackColor = Color.White;

    }

    private void colorEdit_ColorChanged(object? sender, EventArgs e)
    {
        gridViewColorConf.FocusedColumn = gridViewColorConf.Columns[ColorConf.FieldsName.Description];
    }

    /// <summary>
    /// Applies to any cell whose editor is a color editor. It sets both back and fore color to the
    /// stored ARGB, so the cell shows only a swatch. For example, -65536 (0xFFFF0000) paints opaque
    /// red, while 0 keeps the default look.
    /// </summary>
    private void gridViewColorConf_RowCellStyle(object? sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
    {
        if (e.Column.RealColumnEdit.GetType() == typeof(RepositoryItemColorEdit))
        {
            var value = e.CellValue;
            if ((decimal)value.To<int>() == 0) return;
            var color = Color.FromArgb(value.To<int>());
            e.Appearance.BackColor = color;
            e.Appearance.ForeColor = color;

        }
    }

    /// <summary>
    /// Only a record in Read state is switched to Modif. Records in any other state keep it.
    /// </summary>
    private void gridViewColorConf_CellValueChanged(object? sender, CellValueChangedEventArgs e)
    {
        try
        {
            var linha = gridViewColorConf.GetSelected<ColorConf>();

            if (linha is null) return;

            if (linha.StateRecord == FrameworkDI.eState.Read)
                linha.StateRecord = FrameworkDI.eState.Modif;
        }
        catch (Exception ex) { ShowMessageError(ex); }
    }

    /// <summary>
    /// Saves every bound row, not only changed ones. If the DataSource is not a
    /// List&lt;ColorConf&gt;, nothing is saved and the form stays open.
    /// </summary>
    private void buttonOK_Click(object sender, EventArgs e)
    {
        try
        {
            if (dataGridColorConf.DataSource is not List<ColorConf> dataSources) return;
            DBContractOne.SaveLines(dataSources);
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            this.Close();
        }
        catch (Exception ex) { ShowMessageError(ex); }
    }

    /// <summary>
    /// Closes without saving and leaves DialogResult unset.
    /// </summary>
    private void buttonCancelar_Click(object sender, EventArgs e)
    {
        try
        {
            this.Close();
        }
        catch (Exception ex) { ShowMessageError(ex); }
    }

    #endregion

    #region Dispose and Designer generated code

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

    /// <summary>
    /// Lays out the grid anchored on all sides with the group panel hidden, and places both buttons
    /// at the bottom left.
    /// </summary>
    private void InitializeComponent()
    {
        dataGridColorConf = new Obberel.UI.DataGrid();
        gridViewColorConf = new DevExpress.XtraGrid.Views.Grid.GridView();
        buttonOK = new Obberel.UI.Button();
        buttonCancelar = new Obberel.UI.Button();
        ((System.ComponentModel.ISupportInitialize)dataGridColorConf).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridViewColorConf).BeginInit();
        SuspendLayout();
        // 
        // dataGridColorConf
        // 
        dataGridColorConf.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        dataGridColorConf.DontSavePosition = false;
        dataGridColorConf.Font = new Font("Tahoma", 7.25F);
        dataGridColorConf.Location = new System.Drawing.Point(12, 12);
        dataGridColorConf.MainView = gridViewColorConf;
        dataGridColorConf.Name = "dataGridColorConf";
        dataGridColorConf.Size = new System.Drawing.Size(433, 245);
        dataGridColorConf.TabIndex = 0;
        dataGridColorConf.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewColorConf });
        // 
        // gridViewColorConf
        // 
        gridViewColorConf.GridControl = dataGridColorConf;
        gridViewColorConf.Name = "gridViewColorConf";
        gridViewColorConf.OptionsDetail.EnableMasterViewMode = false;
        gridViewColorConf.OptionsDetail.ShowDetailTabs = false;
        gridViewColorConf.OptionsView.ColumnAutoWidth = false;
        gridViewColorConf.OptionsView.ShowGroupPanel = false;
        // 
        // buttonOK
        // 
        buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        buttonOK.Location = new System.Drawing.Point(12, 263);
        buttonOK.Name = "buttonOK";
        buttonOK.Size = new System.Drawing.Size(75, 23);
        buttonOK.TabIndex = 1;
        buttonOK.Text = "OK";
        buttonOK.Click += buttonOK_Click;
        // 
        // buttonCancelar
        // 
        buttonCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        buttonCancelar.Location = new System.Drawing.Point(93, 263);
        buttonCancelar.Name = "buttonCancelar";
        buttonCancelar.Size = new System.Drawing.Size(75, 23);
        buttonCancelar.TabIndex = 2;
        buttonCancelar.Text = "Cancelar";
        buttonCancelar.Click += buttonCancelar_Click;
        // 
        // ColorConfForm
        // 
        Appearance.Font = new Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 0);
        Appearance.Options.UseFont = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new Size(457, 298);
        Controls.Add(buttonCancelar);
        Controls.Add(buttonOK);
        Controls.Add(dataGridColorConf);
        Name = "ColorConfForm";
        Text = "Conf. Cores";
        ((System.ComponentModel.ISupportInitialize)dataGridColorConf).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridViewColorConf).EndInit();
        ResumeLayout(false);
    }
    #endregion
}
