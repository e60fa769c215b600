/*
 * Shows a grid of condominium extra-charge statements for one development (undertaking), lets the
 * user add, edit and remove rows, and saves them through a CondominiumStatementService. Both
 * constructors build the grid wrapper and the development picker before wiring the wrapper's list
 * events; in the second constructor this happens after the existing rows are loaded. Each edit
 * event asks for UpdateMode, but SetFormMode keeps a new form in AddMode until a save moves it to
 * OkMode. That mode decides whether Save calls Add or Update on the service.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.CondominiumStatements;
using ContractOne.DI.CondominiumStatements.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.Infra;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.CondominiumStatements;
public partial class CondominiumStatementForm : Obberel.UI.Form
{
    /// <summary>
    /// Created inside Save just before use, so it stays null until the first save.
    /// </summary>
    private ICondominiumStatementService _condominiumStatementService;
    /// <summary>
    /// Wraps viewCondominiumStatement and holds the row list; its Lines are what Save sends to the
    /// service, with each row's StateRecord telling new, changed and removed rows apart.
    /// </summary>
    private GridViewEditable<CondominiumStatement> _gridEditLine;

    public CondominiumStatementForm() : base()
    {
        // This call is required by the Windows Form Designer.
        InitializeComponent();

        Initialize();
        SetAllText();

        SetFormMode(BoFormMode.AddMode);
        SetEvents();
    }

    /// <summary>
    /// Opens existing statements in the given mode; the development field is filled from the first
    /// row and then locked.
    /// </summary>
    public CondominiumStatementForm(List<CondominiumStatement> extraCosts, Obberel.UI.BoFormMode formMode)
    {
        // This call is required by the Windows Form Designer.
        InitializeComponent();

        SetFormMode(formMode);
        Initialize();
        SetAllText();
        FillControls(extraCosts);

        // Locking the development matters because Save stamps the field's value onto every new or
        // changed row.
        SetReadOnly();
        // Subscribed after FillControls, so whatever FillAll raises while loading rows does not
        // reach the handlers and change the mode.
        SetEvents();
    }

    private void Initialize()
    {
        // This context is used only by FormatGrid to read the status lookup.
        var db = new DBContractOne();
        FormatGrid(db);
        FormatControls();
    }

    private void SetEvents()
    {
        _gridEditLine.OnChangeList += _gridEditLine_OnChangeList;
        _gridEditLine.OnAddList += _gridEditLine_OnAddList;
        _gridEditLine.OnRemoveList += _gridEditLine_OnRemoveList;
    }

    private void _gridEditLine_OnChangeList(object sender, EventArgs e)
    {
        try
        {
            SetFormMode(BoFormMode.UpdateMode);
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    private void _gridEditLine_OnAddList(object sender, GridViewEditableEventArgs e)
    {
        try
        {
            // A development must be chosen before rows are added, because Save copies its id onto
            // each new row; e.Cancel stops the add.
            if (string.IsNullOrEmpty(txtUndertaking.Text))
            {
                e.Cancel = true;
                SetTextOnStatusBar(LanguageExtension.i18n("Informe o Empreendimento"), BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
                return;
            }

            SetFormMode(BoFormMode.UpdateMode);
        }
        catch (Exception ex)
        {
            e.Cancel = true;
            ShowMessageError(ex);
        }
    }

    private void _gridEditLine_OnRemoveList(object sender, GridViewEditableEventArgs e)
    {
        try
        {
            // Rows still in Add state were never saved, so they are dropped from the list; stored
            // rows stay and are marked Removed so the Update call receives them.
            var currentLine = viewCondominiumStatement.GetSelected<CondominiumStatement>();
            if (Verify.IsEqualStateRecord(currentLine, eState.Add))
                _gridEditLine.Lines.Remove(currentLine);
            else
                currentLine.StateRecord = eState.Removed;

            SetFormMode(BoFormMode.UpdateMode);
        }
        catch (Exception ex)
        {
            e.Cancel = true;
            SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
        }
    }

    private void SetFormMode(BoFormMode formMode)
    {
        // While the form is in AddMode only a switch to OkMode gets through; for example, the
        // first edit on a new form asks for UpdateMode, is ignored, and Save still calls Add.
        if (BoFormMode.AddMode.Equals(FormMode) && !BoFormMode.OkMode.Equals(formMode))
            return;

        // UpdateFormMode runs only on a real change, but the button caption is refreshed on every
        // call.
        if (FormMode != formMode)
            UpdateFormMode(cmdOk, formMode);

        SetTextButtonTranslation(cmdOk, formMode);
    }

    private void SetReadOnly()
    {
        txtUndertaking.Enabled = txtUndertakingName.Enabled = false;
    }

    private void FillControls(List<CondominiumStatement> condominiumStatement)
    {
        // With an empty list the development field stays blank and the grid starts with no rows.
        if (condominiumStatement.Any())
        {
            var statement = condominiumStatement.FirstOrDefault();
            txtUndertaking.EditValue = statement.UndertakingId;
        }

        // The given rows become the grid's Lines, which Save later sends to the service.
        _gridEditLine.Lines = condominiumStatement;
        _gridEditLine.FillAll();
        viewCondominiumStatement.BestFitColumns();
    }

    private void FormatGrid(DBContractOne db)
    {
        // The Status column is shown through a lookup keyed by the domain ID and displaying its
        // Description.
        var status = GridViewExtensionAdapter.CreateFormatGridParam<CondominiumStatementStatus>(db, CondominiumStatement.FieldsName.Status, Obberel.DI.TableAdapterDomain<CondominiumStatementEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<CondominiumStatementEnum>.FieldsName.Description);
        _gridEditLine = new GridViewEditable<CondominiumStatement>(viewCondominiumStatement, new List<CondominiumStatement>(), status);

        var visibleColumn = new List<string>() {
            CondominiumStatement.FieldsName.IdentificationCode,
            CondominiumStatement.FieldsName.Description,
            CondominiumStatement.FieldsName.RecordType,
            CondominiumStatement.FieldsName.ReferenceDateInitial,
            CondominiumStatement.FieldsName.ReferenceDateFinal,
            CondominiumStatement.FieldsName.DocValue,
            CondominiumStatement.FieldsName.Status
        };

        // Same seven fields as visibleColumn, so every shown column is editable.
        var editableColumn = new List<string>() {
            CondominiumStatement.FieldsName.IdentificationCode,
            CondominiumStatement.FieldsName.Description,
            CondominiumStatement.FieldsName.RecordType,
            CondominiumStatement.FieldsName.ReferenceDateInitial,
            CondominiumStatement.FieldsName.ReferenceDateFinal,
            CondominiumStatement.FieldsName.DocValue,
            CondominiumStatement.FieldsName.Status
        };

        viewCondominiumStatement.SetEditableOnly(editableColumn);
        viewCondominiumStatement.SetVisbleOnly(visibleColumn);

        viewCondominiumStatement.CreateMenuExportLocalized();
        viewCondominiumStatement.BestFitColumns();

    }

    private void FormatControls()
    {
        FormatUndertaking();
    }

    private void FormatUndertaking()
    {
        var undertaking = DBContractOne.CreateObject<Undertaking>();
        var query = new TableQuery(undertaking);
        // Only available developments are offered in the choose-from list.
        query.Where.Add(new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Status], UndertakingStatusEnum.Available));
        // Pairs the code box (holding the Id) with the name box (showing the Name); the picker's
        // title is localized.
        var helper = new ChooseFromListHelper(txtUndertaking, txtUndertakingName, query, Undertaking.FieldsName.Id, Undertaking.FieldsName.Name, "Empreendimentos".i18n());

        // Columns shown in the picker's list.
        helper.VisbleColumns.Add(Undertaking.FieldsName.Id);
        helper.VisbleColumns.Add(Undertaking.FieldsName.Code);
        helper.VisbleColumns.Add(Undertaking.FieldsName.Name);
        helper.VisbleColumns.Add(Undertaking.FieldsName.Status);
        helper.VisbleColumns.Add(Undertaking.FieldsName.Country);
        helper.VisbleColumns.Add(Undertaking.FieldsName.State);
        helper.VisbleColumns.Add(Undertaking.FieldsName.County);
    }

    private void Save()
    {
        // A read-only form skips confirmation and saving but still shows the success message and
        // closes with OK.
        if (!this.IsFormReadOnly())
        {
            if (!this.UserConfirm("Deseja salvar os registros?".i18n()))
                return;

            _condominiumStatementService = new CondominiumStatementService();
            // Stamps the current development id on new and changed rows only; Removed rows keep
            // the id they already had.
            _gridEditLine.Lines.ToList().Where(c => eState.Add.Equals(c.StateRecord) || eState.Update.Equals(c.StateRecord))
                .ToList().ForEach(c => { c.UndertakingId = txtUndertaking.EditValue.To<int>(); });

            // AddMode means nothing was saved yet, so the whole list goes to Add; otherwise the
            // whole list goes to Update together with each row's state.
            if (BoFormMode.AddMode.Equals(FormMode))
                _condominiumStatementService.Add(_gridEditLine.Lines.ToList());
            else
                _condominiumStatementService.Update(_gridEditLine.Lines.ToList());

            // Coming from AddMode this passes SetFormMode's guard because the target is OkMode.
            SetFormMode(BoFormMode.OkMode);
            SetTextButtonTranslation(cmdOk, BoFormMode.OkMode);
        }

        ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
        DialogResult = DialogResult.OK;
        Close();
    }


    private void cmdOk_Click(object sender, EventArgs e)
    {
        try
        {
            // Any exception from confirmation or the service shows an error and leaves the form
            // open with its rows unsaved.
            Save();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    private void cmdCancel_Click(object sender, EventArgs e)
    {
        try
        {
            // Closes without saving, so nothing edited in the grid is stored.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// Realiza a localizacao (versao) do formulario, fazendo os bindings do texto para cada componente
    /// existente no mesmo.
    /// </summary>
    public void SetAllText()
    {
        // Localizes the form title, then the labeled controls and the grid's popup menu.
        this.SetText();
        LanguageExtensionUI.SetText(cmdCancel);
        LanguageExtensionUI.SetText(lblContract);
        LanguageExtensionUI.SetText(cmdOk);
        viewCondominiumStatement.LocalizePopUpMenu();
    }

    private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
    {
        // Modes other than these three leave the caption unchanged.
        switch (pBoFormMode)
        {
            case BoFormMode.OkMode:
                pButton.Text = "&OK".i18n();
                break;
            case BoFormMode.AddMode:
                pButton.Text = "&Inserir".i18n();
                break;
            case BoFormMode.UpdateMode:
                pButton.Text = "&Atualizar".i18n();
                break;
        }
    }
}
