/*
 * Adds contract forecasts to the cash flow form (form type 960) and removes them again. When the
 * form loads, its grid and date fields are captured, the remove button gets an extra handler, and
 * a "Contratos" button is placed beside it. Clicking that button reads the settings and resolves
 * the company sources. With multiple branches these come from the branch selection form's OK
 * press; otherwise the first company source is used. The code then fetches forecasts per source
 * for the date range, deletes earlier "CT:" lines and writes new rows, suppliers before customers.
 * A progress bar, its stop event and form freezing wrap each run, and the form is redrawn every
 * 1000 rows.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using SAPbouiCOM;
using Obberel.DI;
using Framework = Obberel.Framework;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.StoreProcedures;
using ContractOne.DI.Settings;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.Services;
using ContractOne.Common.Verifications;
using ContractOne.Common.Helpers;
using ContractOne.UI.Helpers;
using System.Runtime.InteropServices;

namespace ContractOne.UI.SboForms
{
    public partial class CashFlowForm
    {
        /// <summary>
        /// RefreshFormIfNecessary unfreezes and redraws the form when the row index it receives is
        /// a multiple of this, for example at 1000 and 2000.
        /// </summary>
        private const int LIMIT_OF_LINES = 1000;
        private const int ZERO = 0;
        /// <summary>
        /// Marks the rows this add-on writes: RemoveContractLines deletes exactly the rows whose
        /// description starts with these three characters.
        /// </summary>
        private const string SUFIXO_CASHFLOW = "CT:";
        /// <summary>
        /// Passed to the type combo's Select with psk_Index, so these are positions in the combo's
        /// list rather than its values.
        /// </summary>
        private const string CUSTOMER_PREVISION = "7";
        private const string PROVIDER_PREVISION = "8";
        private const string COLUMN_DATE = "1";
        private const string COLUMN_DESC = "2";
        private const string COLUMN_VALUE_IN = "3";
        private const string COLUMN_VALUE_OUT = "4";
        private const string COLUMN_TYPE_PREVISION = "5";
        private const string COLUMN_PROJECT = "231000011";
        /// <summary>
        /// Ids of the client's branch selection form, its OK button, its matrix and the matrix's
        /// tax id and tick columns; the matrix item and the tick column share one id.
        /// </summary>
        private const int FORM_BRANCHES = 1320000704;
        private const string FORM_BRANCHES_BTN_OK = "1320000001";
        private const string FORM_BRANCHES_GRID_ITEM_ID = "1320000003";
        private const string FORM_BRANCHES_COLUMN_TAX_ID_NUM = "1320000013";
        private const string FORM_BRANCHES_COLUMN_SELECTED = "1320000003";

        /// <summary>
        /// Set from the cash flow form's events and used by every other method; nothing works until
        /// a form load has filled them.
        /// </summary>
        private Form? _cashFlowForm;
        private SAPbouiCOM.Application? _application;
        private SAPbouiCOM.Item? _gridItem;
        private SAPbouiCOM.Matrix? _gridControl;
        private SAPbouiCOM.Button? _buttonLoadContract;
        private SAPbouiCOM.EditText? _editTextDateStart;
        private SAPbouiCOM.EditText? _editTextDateEnd;
        /// <summary>
        /// Null whenever no bar is running; ReleaseBar relies on that to return early.
        /// </summary>
        private SAPbouiCOM.ProgressBar? oProgBar;
        private readonly string _companyDb;
        private readonly IPercentageCalculator _percCalculator;
        private readonly ICompanySourceService _companySourceService;
        private readonly ISettingService _settingService;
        /// <summary>
        /// Filled when the branch form's OK is pressed, or by ValidCompanySourceId, and read on
        /// each load; each id appears at most once.
        /// </summary>
        private List<CashFlowCompanySourceId> CompanySourceIds { get; set; } = null!;

        private void SAPApp_ItemEvent(string FormUID, ref ItemEvent pVal, out bool BubbleEvent)
        {
            // Events are never cancelled here; both handlers only observe and add behaviour.
            BubbleEvent = true;

            CashFlowFormManagement(ref pVal);
            BrancheFormManagement(ref pVal);
        }
        private void CashFlowFormManagement(ref ItemEvent pVal)
        {
            const string gridItemId = "11";
            const string textItemDateStartId = "4";
            const string textItemDateEndId = "6";

            // Handles only before-action events of form type 960 that are not unloads; each one
            // repoints _cashFlowForm to the form that raised it.
            if (pVal.FormType == 960 && !pVal.EventType.Equals(SAPbouiCOM.BoEventTypes.et_FORM_UNLOAD) && pVal.Before_Action)
            {
                _cashFlowForm = (Form)_application!.Forms.GetFormByTypeAndCount(pVal.FormType, pVal.FormTypeCount);

                if (pVal.EventType == BoEventTypes.et_FORM_LOAD && pVal.Before_Action)
                {
                    if (pVal.EventType == BoEventTypes.et_FORM_LOAD && pVal.BeforeAction)
                    {
                        // Only on form load are the grid and date fields captured and the button
                        // added, so these steps happen once per opened form.
                        _cashFlowForm = (Form)_application!.Forms.GetFormByTypeAndCount(pVal.FormType, pVal.FormTypeCount);
                        _gridItem = _cashFlowForm.Items.Item(gridItemId);
                        _gridControl = (Matrix)_gridItem.Specific;
                        _editTextDateStart = (EditText)_cashFlowForm.Items.Item(textItemDateStartId).Specific;
                        _editTextDateEnd = (EditText)_cashFlowForm.Items.Item(textItemDateEndId).Specific;

                        SetRemoveLineEvents();
                        AddButtonOptions();
                    }
                }
            }
        }
        private void BrancheFormManagement(ref ItemEvent pVal)
        {
            //Ignorar se não for Multifilial
            if (!Verify.IsMultiBranch())
                return;

            // Reacts only to the branch form's OK press, before the client acts on it, while the
            // ticked rows can still be read.
            if (pVal.IsFormType(FORM_BRANCHES) && !pVal.IsFormUnLoad())
            {
                if (pVal.IsItemPressed() && pVal.IsBeforeAction() && pVal.IsItemUID(FORM_BRANCHES_BTN_OK))
                {
                    var form = (Form)_application!.Forms.GetFormByTypeAndCount(pVal.FormType, pVal.FormTypeCount);
                    var gridItem = form.Items.Item(FORM_BRANCHES_GRID_ITEM_ID);
                    var gridControl = (Matrix)gridItem.Specific;
                    int rowCount = gridControl.RowCount;

                    // Cleared first so that branches unticked since an earlier confirmation drop
                    // out of the list.
                    CompanySourceIds.Clear();

                    form.Freeze(true);
                    // Walks the matrix from its last row to row 1, so the list holds the ticked
                    // branches in reverse grid order.
                    for (int i = rowCount; i > 0; i--)
                        AddCompanySourceId(gridControl, i);
                    form.Freeze(false);
                }
            }

        }
        /// <summary>The form's remove button also takes away the lines this add-on wrote.</summary>
        private void SetRemoveLineEvents()
        {
            // Attached to ClickAfter, so it runs after the client's own remove action has
            // finished.
            GetButtonRemove().ClickAfter += RemoveAllLinesButton_ClickAfter;
        }

        /// <summary>
        /// Adds the button that loads the contracts' previsions into the cash flow, beside the
        /// form's remove button and of its size.
        /// </summary>
        private void AddButtonOptions()
        {
            const string loadContractButtonId = "btnLdCnt";
            const int gap = 5;
            var removeItem = GetButtonRemove().Item;
            var item = _cashFlowForm!.Items.Add(loadContractButtonId, BoFormItemTypes.it_BUTTON);
            // Placed 5 units right of the remove button, on the same top; a remove button at Left
            // 100 and Width 65 puts this one at Left 170.
            item.Left = removeItem.Left + removeItem.Width + gap;
            item.Top = removeItem.Top;
            item.Width = removeItem.Width;
            item.Height = removeItem.Height;

            _buttonLoadContract = (Button)item.Specific;
            _buttonLoadContract.Caption = "Contratos".i18n();
            _buttonLoadContract.ClickAfter += _buttonLoadContract_ClickAfter;
        }

        /// <summary>
        /// A branch ticked in the client's branch selection becomes a company source of the run,
        /// found by the branch's tax id.
        /// </summary>
        private void AddCompanySourceId(Matrix gridControl, int row)
        {
            var selected = (CheckBox)gridControl.Columns.Item(FORM_BRANCHES_COLUMN_SELECTED).Cells.Item(row).Specific;
            if (!selected.Checked)
                return;

            var taxIdNum = ((EditText)gridControl.Columns.Item(FORM_BRANCHES_COLUMN_TAX_ID_NUM).Cells.Item(row).Specific).String;
            // Two ticked branches that resolve to the same company source add it only once.
            var companySourceId = _companySourceService.GetCompanySourceByTaxIdNum(_companyDb, taxIdNum);
            if (!CompanySourceIds.Any(c => c.CompanySourceId == companySourceId))
                CompanySourceIds.Add(new CashFlowCompanySourceId { CompanySourceId = companySourceId });
        }

        /// <summary>The client's progress bar events reach this form only while a load runs.</summary>
        private void SignProgressBarEvent()
        {
            // Subscribed at the start of each load and removed in its finally block, so a stop
            // press outside a load is not seen.
            _application!.ProgressBarEvent += SBO_Application_ProgressBarEvent;
        }

        private void DisassociateProgressBarEvent()
        {
            _application!.ProgressBarEvent -= SBO_Application_ProgressBarEvent;
        }

        private Button GetButtonRemove()
        {
            const string removeButtonId = "27";
            var item = _cashFlowForm!.Items.Item(removeButtonId);
            var button = (Button)item.Specific;
            return button;
        }
        private void RemoveAllLinesButton_ClickAfter(object sboObject, SBOItemEventArg pVal)
        {
            const string removeAllLinesMenuId = "4115";

            // The cash flow form is closed first, and then the client menu whose id is held above
            // is activated.
            _cashFlowForm!.Close();
            _application!.ActivateMenuItem(removeAllLinesMenuId);
        }
        private void _buttonLoadContract_ClickAfter(object sboObject, SBOItemEventArg pVal)
        {
            // Any error from a load stops the progress bar and shows the message in red on the
            // status bar; it is not rethrown.
            try
            {
                LoadContractLines();
            }
            catch (Exception ex)
            {
                ReleaseBar();
                _application!.SetStatusBarMessage("Erro ao processar Contratos - " + ex.Message, BoMessageTime.bmt_Short, true);
            }
        }
        private void LoadContractLines()
        {
            // Both validations run before a progress bar exists, so a failed check only reaches
            // the caller's catch.
            Setting setting = _settingService.Get();
            DateTime dateStart = DataBaseAdapter.GetServerDate();

            SetTextOnStartProcess(dateStart);
            ValidSetting(setting);
            ValidCompanySourceId();

            // When the grid has exactly one row, the first written line fills that row instead of
            // appending; this is decided before old contract lines are removed.
            bool firstLine = _gridControl!.RowCount == 1;
            try
            {

                SignProgressBarEvent();
                CreateProgressBar();
                SetProgressBarText("Obtendo contratos...");

                List<ContractPrevision> contractPrevisions = GetContractPrevisions(setting, CompanySourceIds);
                // The total counts every fetched forecast, including types the settings leave out,
                // because skipped groups still advance the index.
                int progressQtdTotal = contractPrevisions.Count;
                int progressRowIndex = ZERO;
                SetProgressBarText("Aguarde...".i18n());

                RemoveContractLines();
                LoadContractLines(setting, contractPrevisions, ref firstLine, progressQtdTotal, ref progressRowIndex);

            }
            finally
            {
                // Runs on success and on failure alike; the caller's later ReleaseBar then finds
                // no bar and returns.
                ReleaseBar();
                DisassociateProgressBarEvent();
                _cashFlowForm!.Freeze(false);
                _gridControl!.Item.Refresh();

                SetTextOnEndProcess(dateStart);
            }
        }

        private void LoadContractLines(Setting setting, List<ContractPrevision> contractProvisions, ref bool firstLine
            , int progressQtdTotal, ref int progressRowIndex)
        {
            // Each list holds one contract type, which keeps the single-type check in
            // AddGroupLines satisfied.
            var customerContractPrevisions = contractProvisions.Where(c => c.ContractTypeEnum == ContractTypeEnum.Customer).ToList();
            var supplierContractPrevisions = contractProvisions.Where(c => c.ContractTypeEnum == ContractTypeEnum.Supplier).ToList();

            _cashFlowForm!.Freeze(true);

            if (setting.CashFlowIncludeSupplierContract)
            {
                if (setting.CashFlowIncludeSupplierContractDetail)
                    AddDetailLines(supplierContractPrevisions, ref firstLine, progressQtdTotal, ref progressRowIndex);
                else
                    AddGroupLines(supplierContractPrevisions, ref firstLine, progressQtdTotal, ref progressRowIndex);
            }
            else
                progressRowIndex += supplierContractPrevisions.Count;

            if (setting.CashFlowIncludeCustomerContract)
            {
                if (setting.CashFlowIncludeCustomerContractDetail)
                    AddDetailLines(customerContractPrevisions, ref firstLine, progressQtdTotal, ref progressRowIndex);
                else
                    AddGroupLines(customerContractPrevisions, ref firstLine, progressQtdTotal, ref progressRowIndex);
            }
            else
                progressRowIndex += customerContractPrevisions.Count;

            _cashFlowForm!.Freeze(false);
            _gridControl!.Item.Refresh();
        }
        private void ValidSetting(Setting setting)
        {
            // Throws when neither contract type is included, since there would be nothing to
            // fetch.
            if (!setting.CashFlowIncludeCustomerContract
                && !setting.CashFlowIncludeSupplierContract)
            {
                throw new Exception("Configurações de busca de lançamentos contratuais não habilitadas");
            }
        }

        private void ValidCompanySourceId()
        {
            // Without multiple branches, the list is cleared and the first company source is added
            // on each run.
            if (!Verify.IsMultiBranch())
            {
                var companyInfo = _companySourceService.GetFirstCompanySourceInfo();
                CompanySourceIds.Clear();
                CompanySourceIds.Add(new CashFlowCompanySourceId { CompanySourceId = companyInfo.Id });
                return;
            }

            // With multiple branches, the branch form must already have been confirmed with at
            // least one ticked row.
            if (!CompanySourceIds.Any())
                throw new Exception("Por favor, clique no botão referente as filiais, selecione um ou mais registros e confirme antes de executar o processo");
        }

        private void AddGroupLines(IEnumerable<ContractPrevision> contracts, ref bool firstLine
            , int progressQtdTotal, ref int progressRowIndex)
        {
            // Rejects a list that mixes contract types, because one row per date cannot carry both
            // an in and an out amount.
            if (contracts.GroupBy(c => c.ContractTypeEnum).Count() > 1)
                throw new Exception("Há mais de um tipo de contrato na listagem e a configuração estabelece agrupamento distindo para fornecedor e cliente");

            int rowIndex = ZERO;
            var toModel = contracts.FirstOrDefault();
            if (toModel == null)
                return;
            // Every grouped row takes its description from the contract type of the list's first
            // forecast.
            var toContractType = DBContractOne.GetByKey<ContractType>(toModel.ContractTypeId!)!;
            // One row per due date, time ignored; three forecasts on the 5th and two on the 10th
            // give two rows with summed InstTotal.
            var itens = contracts.GroupBy(c => c.DueDate.Date);
            var totalCount = itens.Count();

            // The first group reuses the existing single row, whose index equals RowCount; later
            // groups append a row each.
            if (firstLine)
                rowIndex = _gridControl!.RowCount;

            foreach (var item in itens)
            {
                RefreshFormIfNecessary(progressRowIndex);

                if (!firstLine)
                {
                    _gridControl!.AddRow(1, -1);
                    rowIndex = _gridControl!.RowCount - 1;

                }

                // Progress moves by the number of forecasts in the group, not by one per row, so
                // it stays on the same total as the fetch.
                progressRowIndex += item.Count();

                var totalDate = item.Key;
                var totalValue = new ContractPrevision()
                {
                    DueDate = totalDate,
                    ContractTypeEnum = toModel.ContractTypeEnum,
                    InstTotal = item.Sum(c => c.InstTotal)
                };

                // Written with a space after the marker; its first three characters still match
                // SUFIXO_CASHFLOW, so RemoveContractLines finds these rows.
                var desc = "CT: " + toContractType.Description;
                var itemProgressPot = _percCalculator.CalcPercentageProcess(progressRowIndex, progressQtdTotal);
                var progressDesc = $"{itemProgressPot}% - {desc}";

                SetRowMatrixData(rowIndex, totalValue, desc);
                SetProgressBarValueAndText(itemProgressPot, progressDesc);
                firstLine = false;
            }
        }

        private void AddDetailLines(List<ContractPrevision> contractProvisions,
            ref bool firstLine, int progressQtdTotal, ref int progressRowIndex)
        {

            // One row per forecast; contract 15 gives a description starting "CT:15-" followed by
            // the card name.
            int rowIndex = ZERO;

            foreach (var item in contractProvisions)
            {
                RefreshFormIfNecessary(progressRowIndex);

                if (!firstLine)
                {
                    _gridControl!.AddRow(1, -1);
                    rowIndex = _gridControl!.RowCount - 1;
                }
                else
                    rowIndex = _gridControl!.RowCount;

                progressRowIndex += 1;

                var desc = $"{SUFIXO_CASHFLOW}{item.ContractId}-{item.CardName}";
                var progressPerc = _percCalculator.CalcPercentageProcess(progressRowIndex, progressQtdTotal);
                var progressDesc = $"{progressPerc}% - {desc}";

                SetRowMatrixData(rowIndex, item, desc);
                SetProgressBarValueAndText(progressPerc, progressDesc);
                firstLine = false;
            }
        }
        private void RemoveContractLines()
        {
            const int commentLenght = 3;
            var rowCount = _gridControl!.RowCount;

            _cashFlowForm!.Freeze(true);
            // Runs from the last row to the first, so deleting a row leaves the indexes of rows
            // not yet checked unchanged.
            for (int rowIndex = rowCount; rowIndex > 0; rowIndex--)
            {
                //Verifica a cada x linhas
                RefreshFormIfNecessary(rowIndex);
                try
                {
                    // A description shorter than three characters throws here; the catch below
                    // keeps such rows and carries on.
                    var desc = (((EditText)_gridControl.Columns.Item("2").Cells.Item(rowIndex).Specific).String)[..commentLenght];

                    if (desc == SUFIXO_CASHFLOW)
                        _gridControl.DeleteRow(rowIndex);
                }
                catch (Exception)
                {
                }
            }
            _cashFlowForm!.Freeze(false);
            _gridControl!.Item.Refresh();
        }
        /// <summary>
        /// The date is written as yyyyMMdd and descriptions longer than 50 characters keep only
        /// their first 49.
        /// </summary>
        private void SetRowMatrixData(int rowIndex, ContractPrevision contractPrevisino, string description)
        {
            ((EditText)_gridControl!.Columns.Item(COLUMN_DATE).Cells.Item(rowIndex).Specific).Value = contractPrevisino.DueDate.ToString("yyyyMMdd");
            ((EditText)_gridControl!.Columns.Item(COLUMN_DESC).Cells.Item(rowIndex).Specific).Value = description.Length > 50 ? description[..49] : description;

            string tipoPrevisao;

            // Customer amounts go to the incoming column and all others to the outgoing column,
            // formatted as currency.
            if (contractPrevisino.ContractTypeEnum == ContractTypeEnum.Customer)
            {
                ((EditText)_gridControl!.Columns.Item(COLUMN_VALUE_IN).Cells.Item(rowIndex).Specific).String = contractPrevisino.InstTotal.ToString("c");
                tipoPrevisao = CUSTOMER_PREVISION;
            }
            else
            {
                ((EditText)_gridControl!.Columns.Item(COLUMN_VALUE_OUT).Cells.Item(rowIndex).Specific).String = contractPrevisino.InstTotal.ToString("c");
                tipoPrevisao = PROVIDER_PREVISION;
            }

            // The project cell is written only when the forecast has a project.
            if (!string.IsNullOrEmpty(contractPrevisino.ProjectId))
                ((EditText)_gridControl!.Columns.Item(COLUMN_PROJECT).Cells.Item(rowIndex).Specific).Value = contractPrevisino.ProjectId;

            ((ComboBox)_gridControl!.Columns.Item(COLUMN_TYPE_PREVISION).Cells.Item(rowIndex).Specific).Select(tipoPrevisao, BoSearchKey.psk_Index);
        }
        /// <summary>
        /// Fetches one company source's forecasts from the stored procedure, from the first hour of
        /// the start date to the last hour of the end date.
        /// </summary>
        private List<ContractPrevision> GetCashFlowPrevision(int companyId, Setting setting)
        {
            var store = DBContractOne.CreateObject<sp0002GetContractFinancial>();
            const int bothContractTypes = ZERO;

            store.CompanyId = companyId;
            store.DateBegin = Framework.DateTimeExtentions.FirstHour(Framework.ConvertExtentions.To<DateTime>(_editTextDateStart!.String));
            store.DateEnd = Framework.DateTimeExtentions.LastHour(Framework.ConvertExtentions.To<DateTime>(_editTextDateEnd!.String));

            // 0 asks for both types; otherwise the included type's enum value is sent.
            if (setting.CashFlowIncludeCustomerContract && setting.CashFlowIncludeSupplierContract)
                store.ContractType = bothContractTypes;
            else
                store.ContractType = setting.CashFlowIncludeCustomerContract
                                            ? (int)ContractTypeEnum.Customer
                                            : (int)ContractTypeEnum.Supplier;

            return store.GetList();
        }

        private void SetTextOnStartProcess(DateTime dateStart)
        {
            // No timing message is shown when the server date fails the date check, neither at the
            // start nor at the end.
            if (!Verify.IsValidDate(dateStart))
                return;

            var message = "Início de inclusão de linhas: " + dateStart.ToString(@"HH\:mm\:ss");
            _application!.StatusBar.SetText(message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Success);
        }
        private void SetTextOnEndProcess(DateTime dateStart)
        {
            if (!Verify.IsValidDate(dateStart))
                return;

            var dateEnd = DataBaseAdapter.GetServerDate();
            // Elapsed time is measured against a second server date, not the local clock.
            var timeSpan = dateEnd.Subtract(dateStart);
            var message = "Tempo de execução de fluxo de caixa: " + timeSpan.ToString(@"hh\:mm\:ss");
            _application!.StatusBar.SetText(message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Success);
        }
        private void RefreshFormIfNecessary(int rowIndex)
        {
            // Index 0 never triggers; at each multiple of 1000 the form is drawn and frozen again,
            // so callers must already have frozen it.
            if (rowIndex != ZERO && rowIndex % LIMIT_OF_LINES == ZERO)
            {
                _cashFlowForm!.Freeze(false);
                _gridControl!.Item.Refresh();
                _cashFlowForm!.Freeze(true);
            }
        }
        /// <summary>
        /// Concatenates each company source's forecasts in list order, fetched while the form is
        /// frozen.
        /// </summary>
        private List<ContractPrevision> GetContractPrevisions(Setting setting, List<CashFlowCompanySourceId> companySourceIds)
        {
            _cashFlowForm!.Freeze(true);

            List<ContractPrevision> toContractPrevisions = new List<ContractPrevision>();
            foreach (var companySourceId in companySourceIds)
                toContractPrevisions.AddRange(GetCashFlowPrevision(companySourceId.CompanySourceId, setting));

            _cashFlowForm!.Freeze(false);
            return toContractPrevisions;
        }
        private void CleanProgressBar()
        {
            // Releases any bar left from an earlier run before a new one is created.
            ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(oProgBar);
        }

        private void SBO_Application_ProgressBarEvent(ref ProgressBarEvent pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            //Cancela carregamento
            if (pVal.EventType == BoProgressBarEventTypes.et_PROGRESS_BAR_STOP && pVal.BeforeAction)
                ReleaseBar();
        }

        private void ReleaseBar()
        {
            if (oProgBar == null)
                return;
            var bar = oProgBar;
            // The field is cleared before Stop, so any call arriving during Stop finds null and
            // returns.
            oProgBar = null;
            bar.Stop();
            ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(bar);
        }

        private void CreateProgressBar()
        {
            CleanProgressBar();

            // Maximum 100 matches the percentages from the calculator; the bar can be stopped by
            // the user.
            oProgBar = _application!.StatusBar.CreateProgressBar("Fluxo de caixa", 100, true);
        }

        private void SetProgressBarValueAndText(int value, string message)
        {
            // Only the text is set; the percentage reaches the user through the message text.
            SetProgressBarText(message);
        }
        private void SetProgressBarValue(int value)
        {
            oProgBar!.Value = value;
        }
        private void SetProgressBarText(string message)
        {
            // Messages longer than 49 characters are cut to their first 49.
            oProgBar!.Text = message.Length > 49 ? message[..49] : message;
        }
    }
}
