/*
 * A list window for default reasons. The constructor formats the grid with a place extension on
 * PlaceId, resolves the service from the DI kernel and binds service.All(). Add and Edit open
 * DefaultReasonForm without blocking and reload the grid when it closes with OK. View opens it
 * read-only with no reload, and Remove asks for confirmation, deletes and reloads. Add, View and
 * OK report errors in a message box, while Edit and Remove write them to the status bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings.DefaultReasons;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Settings.DefaultReasons;

public class DefaultReasonsForm : Obberel.UI.Form
{
    private readonly IDefaultReasonService _defaultReasonService;

    public DefaultReasonsForm()
    {
        // InitializeComponent must come first, since SetAllText and the grid setup use the
        // controls it creates.
        InitializeComponent();
        SetAllText();

        var pDb = new DI.Factory.DBContractOne();
        var companyDb = Program.GetCompanyDb();
        
        var extensionHelper = new GridViewExtensionsHelper(companyDb);
        
        _defaultReasonService = DependencyInjection.AppContractOneKernel.Resolve<IDefaultReasonService>(this);
        
        // The grid is formatted before FillGrid does the first data bind.
        FormatGrid(pDb, extensionHelper);
        FillGrid();
    }

    private void FormatGrid(
        DI.Factory.DBContractOne db,
        GridViewExtensionsHelper extensionHelper)
    {
        // The extension obtained for the PlaceId column is passed to FormatGrid, which applies it
        // to that column.
        var cFields = extensionHelper.GetDefaultReasonPlacesExtension(DefaultReason.FieldsName.PlaceId);
        viewDefaultReason.FormatGrid<DefaultReason>(db, cFields);
    }

    private void FillGrid()
    {
        // The focused handle is a row position, not a record. If row 3 was focused before
        // rebinding, row 3 is focused again, which after a removal may be a different reason.
        var selectedHandle = viewDefaultReason.FocusedRowHandle;
        gridDefaultReason.DataSource = _defaultReasonService.All();
        viewDefaultReason.BestFitColumns();
            
        GridViewFormatHelper.SetFocusedRowHandle(viewDefaultReason, selectedHandle);
    }
    
    private void AddDefaultReason()
    {
        var form = new DefaultReasonForm();
        // Show does not block, so the FormClosed subscription is what triggers the reload.
        form.Show();
        form.FormClosed += Form_FormClosed;
    }
    
    private void UpdateDefaultReason()
    {
        var defaultReason = viewDefaultReason.GetSelected<DefaultReason>();
        
        if (defaultReason == null) 
            return;
            
        // Runs before the editor opens. If it throws, no form is shown and btnEdit_Click puts the
        // message on the status bar.
        _defaultReasonService.ValidIfCanUpdateOrCancel(defaultReason);

        var form = new DefaultReasonForm(Obberel.UI.BoFormMode.fm_UPDATE_MODE, defaultReason.Id);
        form.Show();
        form.FormClosed += Form_FormClosed;
    }

    private void ViewDefaultReason()
    {
        var defaultReason = viewDefaultReason.GetSelected<DefaultReason>();
        
        if (defaultReason == null) 
            return;
        
        // A read-only view changes nothing, so no FormClosed handler is attached.
        var form = new DefaultReasonForm(Obberel.UI.BoFormMode.fm_VIEW_MODE, defaultReason.Id);
        form.Show();
    }
    
    private void RemoveDefaultReason()
    {
        var defaultReason = viewDefaultReason.GetSelected<DefaultReason>();
        
        if (defaultReason == null) 
            return;
        
        // The record is removed and the grid reloaded only after the user confirms.
        if (FormHelper.UserConfirm(this, LanguageExtension.i18n("Deseja remover o registro selecionado?")))
        {
            _defaultReasonService.Remove(defaultReason.Id);
            FillGrid();
        }
    }

    private void Form_FormClosed(object sender, FormClosedEventArgs e)
    {
        try
        {
            var form = sender as DefaultReasonForm;
            // The list may have been closed while an editor stayed open, so IsDisposed is checked
            // first. Only editors closed with OK cause a reload.
            if (!IsDisposed && form != null && DialogResult.OK.Equals(form.DialogResult))
            {
                FillGrid();
            }
        }
        catch (Exception exception)
        {
            ShowMessageError(exception);
        }
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {
        try
        {
            AddDefaultReason();
        }
        catch (Exception exception)
        {
            ShowMessageError(exception);
        }
    }

    private void btnEdit_Click(object sender, EventArgs e)
    {
        try
        {
            UpdateDefaultReason();
        }
        catch (Exception exception)
        {
            SetTextOnStatusBar(exception.Message);
        }
    }

    private void btnView_Click(object sender, EventArgs e)
    {
        try
        {
            ViewDefaultReason();
        }
        catch (Exception exception)
        {
            ShowMessageError(exception);
        }
    }

    private void btnRemove_Click(object sender, EventArgs e)
    {
        try
        {
            RemoveDefaultReason();
        }
        catch (Exception exception)
        {
            SetTextOnStatusBar(exception.Message);
        }
    }

    private void cmdOk_Click(object sender, EventArgs e)
    {
        try
        {
            Close();
        }
        catch (Exception exception)
        {
            ShowMessageError(exception);
        }
    }

    public void SetAllText()
    {
        this.SetText();
        cmdOk.SetText();
        btnView.SetText();
        btnRemove.SetText();
        btnEdit.SetText();
        btnAdd.SetText();
    }
    
    /// <summary>
    /// Maps the OK, ADD and UPDATE modes to localized captions; any other mode leaves the button
    /// text unchanged.
    /// </summary>
    private void SetTextButtonTranslation(Obberel.UI.Button pButton,
        Obberel.UI.BoFormMode pBoFormMode)
    {
        switch (pBoFormMode)
        {
            case Obberel.UI.BoFormMode.fm_OK_MODE:
                pButton.Text = LanguageExtension.i18n("&OK");
                break;
            case Obberel.UI.BoFormMode.fm_ADD_MODE:
                pButton.Text = LanguageExtension.i18n("&Inserir");
                break;
            case Obberel.UI.BoFormMode.fm_UPDATE_MODE:
                pButton.Text = LanguageExtension.i18n("&Atualizar");
                break;
        }
    }

    #region Initialize<Component>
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
        gridDefaultReason = new Obberel.UI.DataGrid();
        viewDefaultReason = new GridView();
        cmdOk = new Obberel.UI.Button();
        btnAdd = new Obberel.UI.Button();
        btnEdit = new Obberel.UI.Button();
        btnRemove = new Obberel.UI.Button();
        btnView = new Obberel.UI.Button();
        ((ISupportInitialize)gridDefaultReason).BeginInit();
        ((ISupportInitialize)viewDefaultReason).BeginInit();
        SuspendLayout();
        // 
        // gridDefaultReason
        // 
        gridDefaultReason.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        gridDefaultReason.DontSavePosition = false;
        gridDefaultReason.Font = new Font("Tahoma", 7.25F);
        gridDefaultReason.Location = new Point(2, 1);
        gridDefaultReason.MainView = viewDefaultReason;
        gridDefaultReason.Name = "gridDefaultReason";
        gridDefaultReason.Size = new Size(560, 218);
        gridDefaultReason.TabIndex = 1;
        gridDefaultReason.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewDefaultReason });
        // 
        // viewDefaultReason
        // 
        viewDefaultReason.GridControl = gridDefaultReason;
        viewDefaultReason.Name = "viewDefaultReason";
        viewDefaultReason.OptionsView.ShowDetailButtons = false;
        viewDefaultReason.OptionsView.ShowGroupPanel = false;
        // 
        // cmdOk
        // 
        cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        cmdOk.Location = new Point(8, 245);
        cmdOk.Name = "cmdOk";
        cmdOk.Size = new Size(75, 23);
        cmdOk.TabIndex = 4;
        cmdOk.Text = "OK";
        cmdOk.Click += new EventHandler(cmdOk_Click);
        // 
        // btnAdd
        // 
        btnAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnAdd.Location = new Point(237, 245);
        btnAdd.Name = "btnAdd";
        btnAdd.Size = new Size(75, 23);
        btnAdd.TabIndex = 1;
        btnAdd.Text = "Adicionar";
        btnAdd.Click += new EventHandler(btnAdd_Click);
        // 
        // btnEdit
        // 
        btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnEdit.Location = new Point(318, 245);
        btnEdit.Name = "btnEdit";
        btnEdit.Size = new Size(75, 23);
        btnEdit.TabIndex = 2;
        btnEdit.Text = "Editar";
        btnEdit.Click += new EventHandler(btnEdit_Click);
        // 
        // btnRemove
        // 
        btnRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnRemove.Location = new Point(480, 245);
        btnRemove.Name = "btnRemove";
        btnRemove.Size = new Size(75, 23);
        btnRemove.TabIndex = 3;
        btnRemove.Text = "Remover";
        btnRemove.Click += new EventHandler(btnRemove_Click);
        // 
        // btnView
        // 
        btnView.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnView.Location = new Point(399, 245);
        btnView.Name = "btnView";
        btnView.Size = new Size(75, 23);
        btnView.TabIndex = 5;
        btnView.Text = "Visualizar";
        btnView.Click += new EventHandler(btnView_Click);
        // 
        // DefaultReasonsForm
        // 
        Appearance.Options.UseFont = true;
        AutoScaleDimensions = new SizeF(6F, 12F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(564, 278);
        Controls.Add(btnView);
        Controls.Add(btnRemove);
        Controls.Add(btnEdit);
        Controls.Add(btnAdd);
        Controls.Add(cmdOk);
        Controls.Add(gridDefaultReason);
        IconOptions.ShowIcon = false;
        Name = "DefaultReasonsForm";
        Text = "Motivos Padrões";
        ((ISupportInitialize)gridDefaultReason).EndInit();
        ((ISupportInitialize)viewDefaultReason).EndInit();
        ResumeLayout(false);
    }
    #endregion

    private Obberel.UI.DataGrid gridDefaultReason;
    private GridView viewDefaultReason;
    private Obberel.UI.Button cmdOk;
    private Obberel.UI.Button btnAdd;
    private Obberel.UI.Button btnEdit;
    private Obberel.UI.Button btnRemove;
    private Obberel.UI.Button btnView;
    private IContainer components = null;
    #endregion
}
