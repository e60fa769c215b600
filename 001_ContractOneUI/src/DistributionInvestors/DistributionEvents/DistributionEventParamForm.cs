/*
 * Collects the parameters of a distribution event and asks the event service to create it. The
 * origin combo drives the form: its change handler enables and clears editors so that a
 * release-type event, an accounting-entry (transaction) event and a spreadsheet import each get
 * their own inputs. Two choose-from-list helpers fill the contract and the release type, and
 * choosing a contract reloads the undertaking combo. On OK, FillClass copies the editors into a
 * DistributionEventParameter and Save passes it to CreateDistributionEvent; any returned errors
 * are listed and the dialog is not accepted. The constructor must run InitializeComponent and
 * resolve the services before FormatControls, which uses both.
 */
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Contracts;
using ContractOne.DI.DistributionInvestors.DistributionEvents;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Factory;
using ContractOne.DependencyInjection;
using ContractOne.UI.DistributionInvestors.AccountingsEntry;
using ContractOne.UI.DistributionInvestors.ReleaseTypes;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using ContractOne.Common.Localizations;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.DistributionInvestors.DistributionEvents;

public partial class DistributionEventParamForm : Obberel.UI.Form
{
    #region |   Properties and Fields |
    #region DistributionEventParameter
    /// <summary>
    /// Built by FillClass on each Save in add mode. It stays null until then, so callers should
    /// read it only after the dialog returns OK.
    /// </summary>
    public IDistributionEventParameter? DistributionEventParameter { get; set; }
    #endregion
    #endregion

    #region Fields
    /// <summary>
    /// Connects the contract link button to contractEd in FormatControls.
    /// </summary>
    private readonly LinkedButtonHelper _lnkButtonHelper;
    /// <summary>
    /// Used only by SaveSheetInDirectory to export the model sheet. Save creates its own
    /// DistributionEventService instance for the actual creation.
    /// </summary>
    private readonly IDistributionEventService _distributionEventService;
    private readonly IContractLineDistributionValueService _contractLineDistributionValueService;
    /// <summary>
    /// Supplies the contract query behind the contract chooser, so it must be assigned before
    /// FormatChooseContract runs.
    /// </summary>
    private readonly IDistributionCalculationService _distributionCalculationService;
    #endregion

    #region Constructor
    public DistributionEventParamForm()
    {
        InitializeComponent();
        _lnkButtonHelper = new LinkedButtonHelper();
        _distributionCalculationService = AppContractOneKernel.Resolve<IDistributionCalculationService>(this);
        _distributionEventService = new DistributionEventService();
        _contractLineDistributionValueService = AppContractOneKernel.Resolve<IContractLineDistributionValueService>(this);
        // Comes after the service assignments because FormatChooseContract reads
        // _distributionCalculationService.
        FormatControls();
        // Starting in add mode makes the first OK go through FillClass and creation. Save switches
        // to OK mode only after a create that returned no errors.
        UpdateFormMode(cmdOk, BoFormMode.fm_ADD_MODE);
        SetAllText();
    }
    #endregion

    #region Methods

    #region FormatControls
    private void FormatControls()
    {
        FormatChooseContract();
        FormatReleaseTypeChoose();
        // The handler is attached before the default origin is selected further down.
        cboOrigin.SelectedValueChanged += CboOriginOnSelectedValueChanged;
        // Integration (events the system creates itself) is filtered out, so this dialog never offers that origin.
        var validValues = DBContractOne.GetAll<DistributionEventOrigin>()
            .Where(x=> x.ID != DistributionEventOriginEnum.Integration).ToList();
        // Items are keyed by the origin's int value, so the change handler and FillClass can cast
        // the selected value back to DistributionEventOriginEnum.
        validValues.ForEach(t=> cboOrigin.ValidValues.Add(t.ID.To<int>(), t.Description) );
        cboOrigin.Select((int)DistributionEventOriginEnum.ReleaseType, BoSearchKey.psk_ByValue);
        _lnkButtonHelper.SetContract(lnkContract, contractEd);
        lnkReleaseType.Click += lnkReleaseType_Click;
        lnkTransaction.Click += lnkTransaction_Click;
    }
    #endregion

    #region SaveSheetInDirectory
    private void SaveSheetInDirectory()
    {
        FolderBrowserDialog selectFolderDialog = new FolderBrowserDialog();
        selectFolderDialog.Description = "Selecione a pasta de destino".i18n();
        // Cancelling the folder dialog exports nothing and shows no status message.
        if (selectFolderDialog.ShowDialog() != DialogResult.OK)
            return;
        var directoryName = selectFolderDialog.SelectedPath;
        _distributionEventService.ExportEventModelSheet(directoryName);
        SetTextOnStatusBar("Operação realizada com sucesso".i18n(), BoMessageTime.bmt_Medium,BoStatusBarMessageType.smt_Success);
    }
    #endregion

    #region Events
    #region lnkTransaction_Click
    private void lnkTransaction_Click(object sender, System.EventArgs e)
    {
        try
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            // Returning early here still runs the finally block, so the wait cursor is always
            // reset.
            if (string.IsNullOrEmpty(transacaoIdEd.Text))
                return;

            // The journal posting is opened by its transaction id, taken from the editor text.
            LinkedButtonEventArgs linkedButtonEvent = new LinkedButtonEventArgs
            {
                LinkedObjectType = BoLinkedObject.lf_JournalPosting,
                Values = new List<object> { transacaoIdEd.Text.To<int>() }
            };
            Obberel.UI.Application.GetInstance().PeformLinkedButton(this, linkedButtonEvent);

        }
        catch (Exception exception)
        {
            ShowMessageError(exception);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }
    #endregion

    #region lnkReleaseType_Click
    private void lnkReleaseType_Click(object sender, System.EventArgs e)
    {
        try
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            if (string.IsNullOrEmpty(releaseTypeEd.Text))
                return;
            ShowReleasedType(releaseTypeEd.Text.To<int>());

        }
        catch (Exception exception)
        {
            ShowMessageError(exception);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }
    #endregion

    #region ShowReleasedType
    private void ShowReleasedType(int releasedTypeId)
    {
        var distributionReleaseType = DBContractOne.GetByKey<DistributionReleaseType>(releasedTypeId);
        // Shown modeless, so this dialog does not wait for the release type form to close.
        var form = new DistributionReleaseTypeForm(distributionReleaseType);
        form.Show();
    }
    #endregion

    #region CboOriginOnSelectedValueChanged
    private void CboOriginOnSelectedValueChanged(object? sender, EventArgs e)
    {
        try
        {
            if (sender is not Obberel.UI.ComboBox combo)
                return;
            // Every origin starts from a baseline where the transaction, value, date, spreadsheet
            // and contract editors are disabled and the sheet link is hidden. Each case then turns
            // on only the editors it needs.
            transacaoIdEd.Enabled = false;
            lineIdEd.Enabled = false;
            shortNameEd.Enabled = false;
            longNameEd.Enabled = false;
            installmentsEd.Enabled = false;
            eventValueEd.Enabled = false;
            referenceDateEd.Enabled = false;
            fileSpreadSheetEd.Enabled = false;
            contractEd.Enabled = false;
            contractNameEd.Enabled = false;
            linkLabelSheet.Visible = false;

            // A missing selection is read as 0 before the cast to the enum.
            var origin = (DistributionEventOriginEnum)(combo.Selected.Value ?? 0).To<int>();
            switch (origin)
            {
                // Release type: the user types the description and the value. The transaction
                // fields and the file path are cleared because this origin does not use them.
                case DistributionEventOriginEnum.ReleaseType:
                    releaseTypeEd.Enabled = releaseTypeNameEd.Enabled = nameEd.Enabled =installmentsEd.Enabled = eventValueEd.Enabled =
                        referenceDateEd.Enabled = contractEd.Enabled = contractNameEd.Enabled =cbUndertaking.Enabled = true;
                    fileSpreadSheetEd.Text = transacaoIdEd.Text = lineIdEd.Text = shortNameEd.Text =  string.Empty;
                    break;
                // Transaction: eventValueEd and lineIdEd stay disabled because
                // transacaoNameEd_ButtonClick fills them from the chosen accounting entry.
                case DistributionEventOriginEnum.Transaction:
                    releaseTypeEd.Enabled = releaseTypeNameEd.Enabled = transacaoIdEd.Enabled = shortNameEd.Enabled = installmentsEd.Enabled =
                        referenceDateEd.Enabled = contractEd.Enabled = contractNameEd.Enabled = true;
                    cbUndertaking.Enabled = nameEd.Enabled = true;
                    eventValueEd.Text = fileSpreadSheetEd.Text = string.Empty;
                    break;
                // Sheet: only the file picker and the model-sheet link are active. The undertaking
                // list and the contract, transaction and value fields are emptied so values from
                // another origin are not carried into FillClass.
                case DistributionEventOriginEnum.Sheet:
                    releaseTypeEd.Enabled = releaseTypeNameEd.Enabled = nameEd.Enabled = cbUndertaking.Enabled = false;
                    cbUndertaking.ValidValues.Clear();
                    linkLabelSheet.Visible = fileSpreadSheetEd.Enabled = true;
                    transacaoIdEd.Text = lineIdEd.Text = contractEd.Text = contractNameEd.Text = shortNameEd.Text = eventValueEd.Text = string.Empty;
                    break;
                // Any other origin locks every editor and blanks its text.
                default:
                    releaseTypeEd.Enabled = releaseTypeNameEd.Enabled = transacaoIdEd.Enabled = lineIdEd.Enabled = shortNameEd.Enabled = installmentsEd.Enabled =
                        eventValueEd.Enabled = referenceDateEd.Enabled = fileSpreadSheetEd.Enabled  = contractEd.Enabled = contractNameEd.Enabled = cbUndertaking.Enabled = false;
                    cbUndertaking.ValidValues.Clear();
                    contractEd.Text = contractNameEd.Text = transacaoIdEd.Text = lineIdEd.Text = shortNameEd.Text = installmentsEd.Text
                        = eventValueEd.Text = referenceDateEd.Text = fileSpreadSheetEd.Text = string.Empty;
                    break;
            }


        }
        catch (Exception exception)
        {
            ShowMessageError(exception);
        }
    }
    #endregion
    #endregion

    #region FormatChooseContract
    private void FormatChooseContract()
    {
        var tableQuery = _distributionCalculationService.GetContractQueryByDistributionCalculation(null, 0, 0, true);
        var chooseContractHelper = new ChooseFromListHelper(contractEd, contractNameEd, tableQuery,
            Contract.FieldsName.Id, Contract.FieldsName.CardName, "Contratos".i18n());
        
        // Once the chooser resolves a contract, Choose_AfterTryGetRecord reloads the undertakings
        // for it.
        chooseContractHelper.AfterTryGetRecord += Choose_AfterTryGetRecord;
        // These are the columns shown in the contract chooser grid.
        chooseContractHelper.VisbleColumns.Add(Contract.FieldsName.Id);
        chooseContractHelper.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
        chooseContractHelper.VisbleColumns.Add(Contract.FieldsName.CardCode);
        chooseContractHelper.VisbleColumns.Add(Contract.FieldsName.CardName);
        chooseContractHelper.VisbleColumns.Add(Contract.FieldsName.DateStart);
        chooseContractHelper.VisbleColumns.Add(Contract.FieldsName.DateEnd);
        chooseContractHelper.VisbleColumns.Add(Contract.FieldsName.DateConclusion);
    }

    #endregion
    #endregion

    #region Events
    #region Choose_AfterTryGetRecord
    private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
    {
        try
        {
            var contractId = e.Record.Field<int>(Contract.FieldsName.Id);
            var undertakings = _contractLineDistributionValueService.GetUndertakingBy(contractId);
            // Cleared first so undertakings of a previously chosen contract do not remain in the
            // list.
            cbUndertaking.ValidValues.Clear();
            undertakings.ForEach(undertaking =>
            {
                cbUndertaking.ValidValues.Add(undertaking.Id, undertaking.Code + " - " + undertaking.Name);
            });
            // With exactly one undertaking it is selected at index 0, so a contract with a single
            // undertaking needs no pick. With zero or several, the combo is left with no
            // selection.
            if (undertakings.Count == decimal.One)
            {
                cbUndertaking.Select(0, BoSearchKey.psk_Index);
            }
        }
        catch (Exception exception)
        {
            ShowMessageError(exception);
        }
    }
    #endregion

    #region FormatReleaseTypeChoose
    private void FormatReleaseTypeChoose()
    {
        var distributionReleaseType = DBContractOne.CreateObject<DistributionReleaseType>();
        var queryParameter = new TableQuery(distributionReleaseType, false);
        // Only release types whose Inactive field is false are offered.
        queryParameter.Where.Add(new QueryParam(distributionReleaseType.Collumns[DistributionReleaseType.FieldsName.Inactive],
            eCondition.con_Equal, false));
        var chooseContractHelper = new ChooseFromListHelper(releaseTypeEd, releaseTypeNameEd,
            queryParameter, DistributionReleaseType.FieldsName.Id, DistributionReleaseType.FieldsName.Name, "Tipos de Lançamento".i18n());
        chooseContractHelper.VisbleColumns.Add(DistributionReleaseType.FieldsName.Id);
        chooseContractHelper.VisbleColumns.Add(DistributionReleaseType.FieldsName.Name);
    }
    #endregion

    #region FillClass
    private void FillClass()
    {
        // Each null EditValue falls back to 0 for ids, counts and value, and to DateTime.MinValue
        // for the date. UndertakingId reads Selected with ?. because the undertaking list can be
        // cleared and left with no selection.
        var distributionEventParam = new DistributionEventParameter()
        {
            Description = nameEd.Text ?? string.Empty,
            Origin = (DistributionEventOriginEnum)(cboOrigin.Selected.Value ?? 0).To<int>(),
            ReleaseTypeId = (releaseTypeEd.EditValue ?? 0).To<int>(),
            TransId = (transacaoIdEd.EditValue ?? 0).To<int>(),
            ContractId = (contractEd.EditValue ?? 0).To<int>(),
            LineId = (lineIdEd.EditValue ?? 0).To<int>(),
            EventValue = (eventValueEd.EditValue ?? 0).To<decimal>(),
            UndertakingId = (cbUndertaking.Selected?.Value ?? 0).To<int>(),
            Installments = (installmentsEd.EditValue ?? 0).To<int>(),
            ReferenceDate = (referenceDateEd.EditValue ?? DateTime.MinValue).To<DateTime>(),
            SpreadsheetFilePath = fileSpreadSheetEd.Text ?? string.Empty,
            UserName = Program.GetUserName(),
            ShortName = shortNameEd.Text ?? string.Empty,
            LongName = longNameEd.Text ?? string.Empty

        };
        DistributionEventParameter = distributionEventParam;
    }
    #endregion

    #region  Save
    private void Save()
    {
        // After a successful create the form is in OK mode, so a later OK only accepts the dialog
        // and creates nothing again.
        if (FormMode == BoFormMode.fm_OK_MODE)
            DialogResult = DialogResult.OK;
        else
        {
            FillClass();
            var distributionEventService = new DistributionEventService();
            // The result is a collection of errors; an empty one means the event was created.
            var result = distributionEventService.CreateDistributionEvent(DistributionEventParameter);
            if (result.Any())
            {
                // On errors, DialogResult is not set to OK. When cmdOk_Click then closes the form,
                // the caller does not see success.
                MessageBox("Houve erros na importação da planilha!{0}Nenhuma linha foi importada.".i18n(Environment.NewLine),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                var eventImportationErrorFormList = new DistributionEventImportationErrorFormList(result);
                eventImportationErrorFormList.ShowDialog(this);
            }
            else
            {
                DialogResult = DialogResult.OK;
                // OK mode keeps a later OK press from running the create path a second time.
                UpdateFormMode(cmdOk, BoFormMode.fm_OK_MODE);
            }
        }
    }
    #endregion

    #region  cmdOk_Click
    private void cmdOk_Click(object sender, System.EventArgs e)
    {
        try
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            Save();
            // Close runs after every Save that returns, including one that reported errors. If
            // Save throws, Close is skipped and the form stays open with the message.
            Close();
        }
        catch (Exception exception)
        {
            ShowMessageError(exception);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }
    #endregion

    #region  btnCancel_Click
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
        try
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        catch (Exception exception)
        {
            ShowMessageError(exception);
        }
    }
    #endregion

    #region transacaoNameEd_ButtonClick
    private void transacaoNameEd_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
        try
        {
            // A reference date goes to the chooser only when the date editor has text; otherwise
            // the chooser gets null.
            DateTime? referenceDate = null;
            if (!string.IsNullOrEmpty(referenceDateEd.Text))
            {
                referenceDate = referenceDateEd.EditValue.To<DateTime>();
            }
           
            AccountingEntryChooseFormList accountingEntryChooseFormList = new AccountingEntryChooseFormList(referenceDate);
            if(accountingEntryChooseFormList.ShowDialog(this) != DialogResult.OK) return;

            var accountingEntryMap = accountingEntryChooseFormList.AccountingEntryMap;
            // The chooser can return OK with no entry selected, which is reported here and changes
            // nothing.
            if (accountingEntryMap is null){

                MessageBox("Nenhum lançamento foi Selecionado.".i18n(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
           
            // The description, transaction id, line id and names are copied from the chosen entry.
            // The KeyPress handler blocks typing in these fields, so this is how they get their
            // values.
            nameEd.Text = accountingEntryMap.LineMemo;
            transacaoIdEd.Text = accountingEntryMap.TransId.ToString();
            lineIdEd.Text = accountingEntryMap.LineId.ToString();
            shortNameEd.Text = accountingEntryMap.ShortName;
            longNameEd.Text = accountingEntryMap.LongName;
            // The event value is the entry's debit plus its credit. For example, Debit 1500.00 and
            // Credit 0 give 1500.00.
            eventValueEd.EditValue = (accountingEntryMap.Debit + accountingEntryMap.Credit);

        }
        catch (Exception exception)
        {
            ShowMessageError(exception);
        }
    }
    #endregion

    #region transacaoIdEd_KeyPress
    private void transacaoIdEd_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        try
        {
            // Setting '\0' swallows each typed character. transacaoIdEd, shortNameEd and
            // longNameEd share this handler and can only be filled through the chooser.
            e.KeyChar = '\0';
        }
        catch (Exception exception)
        {
            ShowMessageError(exception);
        }
    }
    #endregion

    #region fileSpreadSheetEd_ButtonClick
    private void fileSpreadSheetEd_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
        try
        {
            var openFileDialog = new OpenFileDialog();
            // Offers xlsx, xls and csv files; the filter text also passes through i18n.
            openFileDialog.Filter = "Arquivos do Excel (*.xlsx)|*.xlsx|Arquivos do Excel (*.xls)|*.xls|Arquivos csv (*.csv)|*.csv".i18n();
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Only the path is kept here. FillClass passes it on as SpreadsheetFilePath, and
                // the file is handled by the service on save.
                fileSpreadSheetEd.Text = openFileDialog.FileName;
            }
        }
        catch (Exception exception)
        {
            ShowMessageError(exception);
        }
    }
    #endregion

    #region linkLabelSheet_LinkClicked
    private void linkLabelSheet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            // Export failures, such as a folder the service cannot write to, surface through the
            // catch below.
            SaveSheetInDirectory();
        }
        catch (Exception exception)
        {
            ShowMessageError(exception);
        }

    }
    #endregion

    #endregion

    #region SetAllText
    private void SetAllText()
    {
        // Localizes the form title and then each label, the sheet link and both buttons.
        this.SetText();
        staticText7.SetText();
        staticText2.SetText();
        staticText5.SetText();
        staticText6.SetText();
        staticText8.SetText();
        staticText11.SetText();
        staticText1.SetText();
        staticText3.SetText();
        staticText4.SetText();
        staticText12.SetText();
        linkLabelSheet.SetText();
        btnCancel.SetText();
        cmdOk.SetText();
    }
    #endregion
}
