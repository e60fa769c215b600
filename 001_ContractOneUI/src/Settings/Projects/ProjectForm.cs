/*
 * A dialog for viewing, creating and editing one project held in a ProjectAdapter. The constructor
 * localizes texts, maps adapter field names to controls in _binds, and copies adapter values into
 * the controls. It then picks Add mode for a new record and View mode otherwise. For an existing
 * record, any change in a bound control switches the OK button to Edit. OK copies the control
 * values back into the adapter, validates them, and adds or updates the record through the
 * repository before closing.
 */
using System.Windows.Forms;
using System.ComponentModel;
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings.Projects;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors.Repository;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Form = Obberel.UI.Form;
using Button = Obberel.UI.Button;
using CheckBox = Obberel.UI.CheckBox;
using GroupBox = Obberel.UI.GroupBox;

namespace ContractOne.UI.Settings.Projects;

public class ProjectForm : Form, IFormLanguage
{
    private readonly IProjectRepository _repository;
    /// <summary>
    /// Field-name-to-control map that drives both FillControls and FillClass, so a field not added
    /// here is neither shown nor saved.
    /// </summary>
    private Dictionary<string, Control> _binds = new();
    private ProjectAdapter _projectAdapter;
    private EditText txtProjectCode;
    private StaticText staticText1;
    private EditText txtProjectName;
    private EditDateTime dtValidFrom;
    private EditDateTime dtValidTo;
    private StaticText staticText2;
    private StaticText staticText3;
    private CheckBox chkActive;
    private StaticText staticText4;
    private GroupBox groupBox1;
    private Button cmdOk;
    private Button btnCancel;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    public ProjectForm(ProjectAdapter adapter)
    {
        // Must run first: every control field is null until InitializeComponent creates it.
        InitializeComponent();
        _repository = new ProjectRepository();
        _projectAdapter = adapter;
        SetAllText();
        SetBinds();
        // Needs the map built by SetBinds just before it, otherwise no control receives a value.
        _binds.FillControls(_projectAdapter);

        // A new record (Inclusao) opens as Add with the button labelled Inserir; any other state
        // opens as View with OK.
        BoFormMode mode = adapter.StateRecord == eState.Inclusao
            ? BoFormMode.Add
            : BoFormMode.View;

        UpdateFormMode(cmdOk, mode);
        SetTextButtonTranslation(cmdOk, mode);
        EnableControls();
        SetProjectDesc();
    }

    private void EnableControls()
    {
        // The project code stays editable only while creating; for an existing record it is
        // locked.
        if (!eState.Inclusao.Equals(_projectAdapter.StateRecord))
            txtProjectCode.Enabled = false;
    }

    private void SetBinds()
    {
        _binds.Add(ProjectAdapter.FieldsName.PrjCode, txtProjectCode);
        _binds.Add(ProjectAdapter.FieldsName.PrjName, txtProjectName);
        _binds.Add(ProjectAdapter.FieldsName.ValidFrom, dtValidFrom);
        _binds.Add(ProjectAdapter.FieldsName.ValidTo, dtValidTo);
        _binds.Add(ProjectAdapter.FieldsName.Active, chkActive);


        // New records stay in Add mode, so the change handler that turns the button into Atualizar
        // is wired only for existing ones.
        if (_projectAdapter.StateRecord == eState.Inclusao) return;
        _binds.OnChangeValue((_, _) =>
        {
            UpdateFormMode(cmdOk, BoFormMode.Edit);
            SetTextButtonTranslation(cmdOk, BoFormMode.Edit);
        });
    }

    private void FillClass()
    {
        _binds.FillClass(_projectAdapter);
    }

    private void Save()
    {
        // In View mode there is nothing to save, so the dialog just reports OK.
        if (FormMode == BoFormMode.View)
        {
            DialogResult = DialogResult.OK;
            return;
        }

        FillClass();
        // If Validate or the repository call throws, the exception skips the rest of Save and
        // reaches cmdOk_Click.
        _projectAdapter.Validate();

        if (_projectAdapter.StateRecord == eState.Inclusao)
            _repository.Add(_projectAdapter);
        else
            _repository.Update(_projectAdapter);

        DialogResult = DialogResult.OK;
        UpdateFormMode(cmdOk, BoFormMode.View);
        SetTextButtonTranslation(cmdOk, BoFormMode.View);

        ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
    }

    private void cmdOk_Click(object sender, EventArgs e)
    {
        try
        {
            this.SetCursor(Cursors.WaitCursor);
            // Close runs only after Save succeeds; on an error the message is shown and the form
            // stays open for correction.
            Save();
            Close();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex, false);
        }
        finally
        {
            // Restores the cursor whether saving succeeded or failed.
            this.SetCursor(Cursors.Default);
        }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        try
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        catch (Exception exception)
        {
            ShowMessageError(exception, false);
        }
    }

    private void SetProjectDesc()
    {
        // The code and name labels embed the configured project description through the Código {0}
        // and Nome {0} formats.
        var setting = ContractOne.DI.Settings.Setting.GetSetting();
        string desc = setting.ProjectDesc;
        new ProjectCodeHelper().FillPrjDesc(LanguageExtension.i18n("Código {0}",desc)).SetProjectDesc(staticText1);
        new ProjectCodeHelper().FillPrjDesc(LanguageExtension.i18n("Nome {0}",desc)).SetProjectDesc(staticText4);
    }

    public void SetAllText()
    {
        LanguageExtensionUI.SetText(this);
        LanguageExtensionUI.SetText(btnCancel);
        LanguageExtensionUI.SetText(cmdOk);
        LanguageExtensionUI.SetText(groupBox1);
        LanguageExtensionUI.SetText(chkActive);
        LanguageExtensionUI.SetText(staticText2);
        LanguageExtensionUI.SetText(staticText3);
        // Both date editors take their edit mask from the current culture name, so dates are typed
        // in the user's local order.
        string culture = System.Globalization.CultureInfo.CurrentCulture.Name;
        dtValidFrom.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
        dtValidTo.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
    }

    private void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
    {
        // Any mode other than these three leaves the button text unchanged.
        switch (pBoFormMode)
        {
            case BoFormMode.View:
                pButton.Text = LanguageExtension.i18n("&OK");
                break;
            case BoFormMode.Add:
                pButton.Text = LanguageExtension.i18n("&Inserir");
                break;
            case BoFormMode.Edit:
                pButton.Text = LanguageExtension.i18n("&Atualizar");
                break;
        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Only managed components are released on an explicit dispose; finalizer calls skip them.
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
        txtProjectCode = new EditText();
        staticText1 = new StaticText();
        txtProjectName = new EditText();
        dtValidFrom = new EditDateTime();
        dtValidTo = new EditDateTime();
        staticText2 = new StaticText();
        staticText3 = new StaticText();
        chkActive = new CheckBox();
        staticText4 = new StaticText();
        groupBox1 = new GroupBox();
        cmdOk = new Button();
        btnCancel = new Button();
        ((ISupportInitialize)txtProjectCode.Properties).BeginInit();
        ((ISupportInitialize)txtProjectName.Properties).BeginInit();
        ((ISupportInitialize)dtValidFrom.Properties.CalendarTimeProperties).BeginInit();
        ((ISupportInitialize)dtValidFrom.Properties).BeginInit();
        ((ISupportInitialize)dtValidTo.Properties.CalendarTimeProperties).BeginInit();
        ((ISupportInitialize)dtValidTo.Properties).BeginInit();
        groupBox1.SuspendLayout();
        SuspendLayout();
        // 
        // txtProjectCode
        // 
        txtProjectCode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtProjectCode.DataSourceInformation = null;
        txtProjectCode.Location = new System.Drawing.Point(152, 27);
        txtProjectCode.Name = "txtProjectCode";
        txtProjectCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        txtProjectCode.Properties.Appearance.Options.UseFont = true;
        txtProjectCode.Properties.Appearance.Options.UseTextOptions = true;
        txtProjectCode.Properties.Appearance.TextOptions.HAlignment =
            DevExpress.Utils.HorzAlignment.Near;
        txtProjectCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
        txtProjectCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
        txtProjectCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
        txtProjectCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
        txtProjectCode.Properties.AppearanceFocused.Options.UseBackColor = true;
        txtProjectCode.Properties.AppearanceFocused.Options.UseForeColor = true;
        txtProjectCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
        txtProjectCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        txtProjectCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        txtProjectCode.Properties.AutoHeight = false;
        txtProjectCode.Properties.DisplayFormat.FormatString = "f0";
        txtProjectCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        txtProjectCode.Properties.EditFormat.FormatString = "f0";
        txtProjectCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        txtProjectCode.Size = new System.Drawing.Size(261, 17);
        txtProjectCode.TabIndex = 0;
        // 
        // staticText1
        // 
        staticText1.LinkedTo = txtProjectCode;
        staticText1.Location = new System.Drawing.Point(13, 27);
        staticText1.Name = "staticText1";
        staticText1.Size = new System.Drawing.Size(139, 17);
        staticText1.TabIndex = 1;
        staticText1.Text = "Código do projeto";
        // 
        // txtProjectName
        // 
        txtProjectName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtProjectName.DataSourceInformation = null;
        txtProjectName.Location = new System.Drawing.Point(152, 45);
        txtProjectName.Name = "txtProjectName";
        txtProjectName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        txtProjectName.Properties.Appearance.Options.UseFont = true;
        txtProjectName.Properties.Appearance.Options.UseTextOptions = true;
        txtProjectName.Properties.Appearance.TextOptions.HAlignment =
            DevExpress.Utils.HorzAlignment.Near;
        txtProjectName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
        txtProjectName.Properties.AppearanceDisabled.Options.UseBackColor = true;
        txtProjectName.Properties.AppearanceDisabled.Options.UseForeColor = true;
        txtProjectName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
        txtProjectName.Properties.AppearanceFocused.Options.UseBackColor = true;
        txtProjectName.Properties.AppearanceFocused.Options.UseForeColor = true;
        txtProjectName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
        txtProjectName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        txtProjectName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        txtProjectName.Properties.AutoHeight = false;
        txtProjectName.Properties.DisplayFormat.FormatString = "f0";
        txtProjectName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        txtProjectName.Properties.EditFormat.FormatString = "f0";
        txtProjectName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        txtProjectName.Size = new System.Drawing.Size(261, 17);
        txtProjectName.TabIndex = 2;
        // 
        // dtValidFrom
        // 
        dtValidFrom.DataSourceInformation = null;
        dtValidFrom.EditValue = null;
        dtValidFrom.Location = new System.Drawing.Point(152, 64);
        dtValidFrom.Name = "dtValidFrom";
        dtValidFrom.Properties.Appearance.Options.UseTextOptions = true;
        dtValidFrom.Properties.Appearance.TextOptions.HAlignment =
            DevExpress.Utils.HorzAlignment.Near;
        dtValidFrom.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        dtValidFrom.Properties.AppearanceDisabled.TextOptions.HAlignment =
            DevExpress.Utils.HorzAlignment.Near;
        dtValidFrom.Properties.AppearanceFocused.Options.UseTextOptions = true;
        dtValidFrom.Properties.AppearanceFocused.TextOptions.HAlignment =
            DevExpress.Utils.HorzAlignment.Near;
        dtValidFrom.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        dtValidFrom.Properties.AppearanceReadOnly.TextOptions.HAlignment =
            DevExpress.Utils.HorzAlignment.Near;
        dtValidFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
        });
        dtValidFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
        });
        dtValidFrom.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
        dtValidFrom.Properties.Mask.ShowPlaceHolders = false;
        dtValidFrom.Properties.Mask.UseMaskAsDisplayFormat = true;
        dtValidFrom.Size = new System.Drawing.Size(95, 20);
        dtValidFrom.TabIndex = 3;
        // 
        // dtValidTo
        // 
        dtValidTo.DataSourceInformation = null;
        dtValidTo.EditValue = null;
        dtValidTo.Location = new System.Drawing.Point(318, 64);
        dtValidTo.Name = "dtValidTo";
        dtValidTo.Properties.Appearance.Options.UseTextOptions = true;
        dtValidTo.Properties.Appearance.TextOptions.HAlignment =
            DevExpress.Utils.HorzAlignment.Near;
        dtValidTo.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        dtValidTo.Properties.AppearanceDisabled.TextOptions.HAlignment =
            DevExpress.Utils.HorzAlignment.Near;
        dtValidTo.Properties.AppearanceFocused.Options.UseTextOptions = true;
        dtValidTo.Properties.AppearanceFocused.TextOptions.HAlignment =
            DevExpress.Utils.HorzAlignment.Near;
        dtValidTo.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        dtValidTo.Properties.AppearanceReadOnly.TextOptions.HAlignment =
            DevExpress.Utils.HorzAlignment.Near;
        dtValidTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
        });
        dtValidTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
        });
        dtValidTo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
        dtValidTo.Properties.Mask.ShowPlaceHolders = false;
        dtValidTo.Properties.Mask.UseMaskAsDisplayFormat = true;
        dtValidTo.Size = new System.Drawing.Size(95, 20);
        dtValidTo.TabIndex = 4;
        // 
        // staticText2
        // 
        staticText2.LinkedTo = dtValidFrom;
        staticText2.Location = new System.Drawing.Point(13, 64);
        staticText2.Name = "staticText2";
        staticText2.Size = new System.Drawing.Size(139, 20);
        staticText2.TabIndex = 5;
        staticText2.Text = "Válido desde";
        // 
        // staticText3
        // 
        staticText3.LinkedTo = dtValidTo;
        staticText3.Location = new System.Drawing.Point(256, 64);
        staticText3.Name = "staticText3";
        staticText3.Size = new System.Drawing.Size(62, 20);
        staticText3.TabIndex = 6;
        staticText3.Text = "Válido até";
        // 
        // chkActive
        // 
        chkActive.AutoSize = true;
        chkActive.DataSourceInformation = null;
        chkActive.Location = new System.Drawing.Point(13, 90);
        chkActive.Name = "chkActive";
        chkActive.Size = new System.Drawing.Size(51, 17);
        chkActive.TabIndex = 7;
        chkActive.Text = "Ativo";
        chkActive.UseVisualStyleBackColor = true;
        // 
        // staticText4
        // 
        staticText4.LinkedTo = txtProjectName;
        staticText4.Location = new System.Drawing.Point(13, 45);
        staticText4.Name = "staticText4";
        staticText4.Size = new System.Drawing.Size(139, 17);
        staticText4.TabIndex = 8;
        staticText4.Text = "Nome do projeto";
        // 
        // groupBox1
        // 
        groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        groupBox1.Controls.Add(txtProjectCode);
        groupBox1.Controls.Add(staticText2);
        groupBox1.Controls.Add(chkActive);
        groupBox1.Controls.Add(staticText4);
        groupBox1.Controls.Add(staticText3);
        groupBox1.Controls.Add(staticText1);
        groupBox1.Controls.Add(dtValidTo);
        groupBox1.Controls.Add(txtProjectName);
        groupBox1.Controls.Add(dtValidFrom);
        groupBox1.Location = new System.Drawing.Point(12, 11);
        groupBox1.Name = "groupBox1";
        groupBox1.Size = new System.Drawing.Size(433, 136);
        groupBox1.TabIndex = 9;
        groupBox1.TabStop = false;
        groupBox1.Text = "Cadastro de Projetos";
        // 
        // cmdOk
        // 
        cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        cmdOk.Location = new System.Drawing.Point(12, 162);
        cmdOk.Name = "cmdOk";
        cmdOk.Size = new System.Drawing.Size(75, 23);
        cmdOk.TabIndex = 10;
        cmdOk.Text = "OK";
        cmdOk.Click += cmdOk_Click;
        // 
        // btnCancel
        // 
        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnCancel.Location = new System.Drawing.Point(93, 162);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(75, 23);
        btnCancel.TabIndex = 11;
        btnCancel.Text = "Cancelar";
        btnCancel.Click += btnCancel_Click;
        // 
        // ProjectForm
        // 
        Appearance.Options.UseFont = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(457, 198);
        Controls.Add(btnCancel);
        Controls.Add(cmdOk);
        Controls.Add(groupBox1);
        Name = "ProjectForm";
        Text = "Projeto";
        ((ISupportInitialize)txtProjectCode.Properties).EndInit();
        ((ISupportInitialize)txtProjectName.Properties).EndInit();
        ((ISupportInitialize)dtValidFrom.Properties.CalendarTimeProperties).EndInit();
        ((ISupportInitialize)dtValidFrom.Properties).EndInit();
        ((ISupportInitialize)dtValidTo.Properties.CalendarTimeProperties).EndInit();
        ((ISupportInitialize)dtValidTo.Properties).EndInit();
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        ResumeLayout(false);
    }

    #endregion
}
