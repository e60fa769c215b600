/*
 * Supports the contract approval form's search filters, its tab-dependent listing, the layout of
 * its filter and contract-info panels, the contract summary figures, and the disapproval of a
 * guarantee payment. Navigation-bar clicks store a status per tab through ChangeLastStatusSearch
 * and then call a Fill method. Each Fill method reads the filter fields through GetFilters and the
 * stored status through GetLastStatusSearch, then binds its grid through FillDataSource.
 * ListByFilter picks the Fill method from the selected tab page. The pendingForUser flag and the
 * per-tab status are shared between calls. A change of focused row in the guarantee or
 * contract-modification grid reloads the detail grids and refreshes the summary panel.
 */
using ContractOne.UI.ExtentionsUI;
using Obberel.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Factory;
using ContractOne.UI.Helpers;
using ContractOne.UI.Approvations;
using Obberel.DI.B1.Helpers;
using ContractOne.DI.Settings;
using ContractOne.Common.Localizations;
using Obberel.DI.B1;
using Obberel.Framework;
using ContractOne.Common.Extentions;
using ContractOne.DI.Contracts;
using ContractOne.DI;
using ContractOne.Common.Verifications;
using ContractOne.DI.Helpers;
using DevExpress.XtraCharts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Approvals;
using System.Data;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.UserFieldsDoc.DocUsers;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI.B1.Administrations;
using ContractOne.DI.Sbo;
using DevExpress.XtraCharts.Native;
using ThreadState = System.Threading.ThreadState;
using ContractOne.DI.Contracts.ContractModifications;
using ContractOne.UI.Contracts;
using ContractOne.UI.Extensions;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using ContractOne.DI.Helpers.Filters;

namespace ContractOne.UI.Contracts
{
    public partial class ContractApprovalForm : Obberel.UI.Form, IFormLanguage
    {
        private void buttonGuaranteeDisaproval_Click(object sender, EventArgs e)
        {
            try
            {
                var row = gridViewGuarantee.GetFocusedDataRow();
                // Without a focused row this throws. The catch below shows the message, so nothing
                // is disapproved.
                if (row == null) throw new Exception("Por favor, selecione uma retenção para esta operação".i18n());

                // The reason setting for forced guarantee disapproval is passed to the question
                // form. Any answer other than Yes ends here, and the finally block still resets
                // the cursor.
                var formComment = new QuestionCommentForm("Deseja reprovar a sequência da retenção selecionada?".i18n(), Setting.GetSetting().GuaranteeForceDisapprovalReason, 0, ContractOne.DI.Settings.DefaultReasons.DefaultReasonPlaceEnum.None);
                var result = formComment.ShowDialog(this);
                if (result != System.Windows.Forms.DialogResult.Yes) return;

                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                // The guarantee is reloaded from the database using the Id in the focused row.
                // Disapprove then works on the stored record and not on the grid's copy.
                var guarantee =
                    DBContractOne.GetByKey<ContractGuaranteePayment>(
                        row[ContractGuaranteePayment.FieldsName.Id].To<int>());

                // In the returned pair, Key is the approval sequence passed to Disapprove. Value
                // is the email used to look up the company-database user who will be recorded as
                // the disapprover.
                var userRegister = GetInfoToGuaranteePaymentApproval(guarantee.Id);
                var approvalSequence = userRegister.Key;
                var email = userRegister.Value;

                var user = B1Helper.GetUser(email, Program.GetCompanyDb());

                guarantee.Disapprove(user, formComment.Comment, approvalSequence);
                // The guarantee grid is reloaded before the success message, so the row shows its
                // new state when the message appears.
                FillGuarantees();
                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Formats both the guarantee grid and its approval-flow grid and gives each one an export
        /// menu. It then ties the guarantee grid's focus changes to the detail refresh.
        /// </summary>
        private void FormatGuarantee(DBContractOne db)
        {
            //formatação de colunas
            GridViewFormatHelper.FormatGuarantee(gridViewGuarantee, db, _centerConstHelper);
            gridViewGuarantee.CreateMenuExportLocalized();
            GridViewFormatHelper.FormatGuaranteeApprovalFlow(gridViewGuaranteeSeq, db);
            gridViewGuaranteeSeq.CreateMenuExportLocalized();

            // Runs after GridViewFormatHelper.FormatGuarantee, so this visibility setting is
            // applied to columns the formatter has already set up.
            _centerConstHelper.ChangeVisibilityDimensionsCode(gridViewGuarantee);
            // On every focus change the guarantee lines are reloaded. The summary panel is then
            // refreshed, and it is only filled when it is visible.
            gridViewGuarantee.FocusedRowChanged += (sender, e) =>
            {
                FillGuaranteeLines();
                SetContractInf(panelContractInfo.Visible);
            };
        }

        /// <summary>
        /// Formats the three contract-modification grids: header, lines and approval-flow status.
        /// It then hooks the header grid's focus change so the other two follow the selected
        /// modification.
        /// </summary>
        private void FormatContractModification(DBContractOne db, GridViewExtensionsHelper extensions, LinkedButtonHelper linkedButtonHelper)
        {
            GridViewFormatHelper.FormatContractModificationFlowViewModel(viewContractModification, db, extensions, linkedButtonHelper);
            GridViewFormatHelper.FormatContractModificationLineViewModel(viewContractModificationLine, db, extensions, linkedButtonHelper);
            GridViewFormatHelper.FormatApprovalFlowStatus(viewContractModificationSeq, db);
            viewContractModification.FocusedRowChanged += ViewContractModification_FocusedRowChanged;
        }

        /// <summary>
        /// Refreshes in a fixed order: first the approval flow, then the summary panel, then the
        /// modification lines.
        /// </summary>
        private void ViewContractModification_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            FillContractModificationApprovalFlow();
            SetContractInf(panelContractInfo.Visible);
            FillContractModificationLines();
        }

        private void navBarItemContractApproved_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                // Clearing the flag keeps a later pending search from being labelled or filtered
                // as "my pendings" unless the flag is set again.
                pendingForUser = false;
                ChangeLastStatusSearch(TabApprovals.Contract, (int)ContractStatusEnum.Approved);
                FillContracsByFilter();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemPendingAdditive_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                // The flag pendingForUser is not changed here. Whatever value it last had decides
                // whether FillAdditivesByFilter narrows the list to this user's pending steps.
                ChangeLastStatusSearch(TabApprovals.Additives, (int)ContractStatusEnum.PendingApproval);
                FillAdditivesByFilter();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void buttonList_Click(object sender, EventArgs e)
        {
            try
            {
                // Lists the selected tab with the not-found message turned on, so an empty result
                // is reported on the status bar.
                ListByFilter(true);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        ///     Preencher as informações do grid com os dados dos contratos
        /// </summary>
        private void FillContracsByFilter(bool showMsgForRegistryNotFound = false)
        {
            // The filter fields and the status stored for the Contract tab are read on every call.
            // The grid always reflects the current state of the form.
            var filters = GetFilters();

            var contractStatus = (ContractStatusEnum)GetLastStatusSearch(TabApprovals.Contract);
            var approvalFlowStatusEnum = ApprovalFlowStatusEnum.None;
            // Pending approval (010's PendingApproval) together with pendingForUser is the "my pendings" view, which gets its own
            // label instead of the status name.
            if (contractStatus == ContractStatusEnum.PendingApproval && pendingForUser)
                staticTextActiveStatus.Text = "Meus Pendentes".i18n();
            else
                ChangeActiveStatus(contractStatus);

            // A contract number in the filter takes precedence. The list is then a lookup by key,
            // and company, project, search text and status are ignored.
            if (filters.ContractId > 0)
            {
                var contract = DBContractOne.CreateObject<Contract>();
                var table = contract.GetByKey(filters.ContractId);

                // The found contract is bound. When no row is found, the grid is emptied and the
                // not-found message follows the flag.
                FillDataSource(gridViewContract, table, showMsgForRegistryNotFound);
            }
            else
            {
                // Narrows the pending list to approval steps still pending for the current user.
                if (contractStatus == ContractStatusEnum.PendingApproval && pendingForUser) approvalFlowStatusEnum = ApprovalFlowStatusEnum.Pending;
                // Status, company, project, the logged-in user name, the company database and the
                // search text are all passed on. The approval-flow status stays None unless the
                // "my pendings" case applied above.
                var table = Contract.GetAllBy(
                    contractStatus,
                    filters.CompanyId,
                    filters.PrjCode,
                    Program.GetUserName(),
                    Program.GetCompanyDb(),
                    filters.SerchValue,
                    approvalFlowStatusEnum);

                FillDataSource(gridViewContract, table, showMsgForRegistryNotFound);
            }
        }

        /// <summary>
        /// Clears the grid first, so an old result is never left bound. Example: with 0 rows and
        /// the flag true, the grid stays empty and "Nenhum registro encontrado." is shown. With 0
        /// rows and the flag false, the empty table is bound silently. With rows, the table is
        /// bound whatever the flag.
        /// </summary>
        private void FillDataSource(GridView gridToFill, DataTable source, bool showMsgForRegistryNotFound = false)
        {
            gridToFill.GridControl.DataSource = null;
            // The non-short-circuit & gives the same result as && here, because both operands are
            // plain bools.
            if (source.Rows.Count == 0 & showMsgForRegistryNotFound)
            {
                SetTextOnStatusBar("Nenhum registro encontrado.".i18n(), BoMessageTime.bmt_Long);
                return;
            }
            gridToFill.GridControl.DataSource = source;
        }

        /// <summary>
        /// Same rule as the DataTable overload, applied to typed lists such as the additive query
        /// results.
        /// </summary>
        private void FillDataSource<T>(GridView gridToFill, List<T> source, bool showMsgForRegistryNotFound = false)
        {
            gridToFill.GridControl.DataSource = null;
            if (!source.Any() & showMsgForRegistryNotFound)
            {
                SetTextOnStatusBar("Nenhum registro encontrado.".i18n(), BoMessageTime.bmt_Long);
                return;
            }
            gridToFill.GridControl.DataSource = source;
        }

        private int GetLastStatusSearch(TabApprovals tab)
        {
            // Returns the status value last stored for the tab by the navigation-bar handlers.
            return lastStatusSearch[tab];
        }

        private FiltersContractApproval GetFilters()
        {
            // Classification access restrictions for the current user are fetched first. They are
            // applied to the filter object only after the text fields have been copied into it.
            var classificationRestrictAccess = _classificationService.GetClassificationUserRestrictAccess();
            // Text fields are converted with To<int> and To<string>, and the search text is
            // trimmed. A ContractId or CompanyId of 0 means the field was not used by the callers.
            var filters = new FiltersContractApproval
            {
                SerchValue = editTextSerchValue.Text.Trim(),
                CompanyId = editTextCompanyId.Text.To<int>(),
                PrjCode = editTextProjectCode.Text.To<string>(),
                ContractId = editTextContractId.Text.To<int>(),
                ClassificationService = _classificationService
            };
            filters.FillRestrictClassificationParams(classificationRestrictAccess);
            return filters;
        }

        /// <summary>
        /// Both the code fields and their display-name companions are cleared, so no stale name
        /// stays next to an empty code.
        /// </summary>
        private void CleanFilters()
        {
            editTextButtonCompanyContract.EditValue = string.Empty;
            editTextButtonProjectName.EditValue = string.Empty;
            editTextCompanyId.EditValue = string.Empty;
            editTextSerchValue.EditValue = string.Empty;
            editTextProjectCode.EditValue = string.Empty;
            editTextContractId.EditValue = string.Empty;
            editTextButtonContractCardName.EditValue = string.Empty;
        }

        private void buttonCleanFilters_Click(object sender, EventArgs e)
        {
            try
            {
                CleanFilters();
                // Lists again without the not-found message, so clearing the filters never
                // produces a "no records" notice.
                ListByFilter();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void FormatProject()
        {
            // Links the project code field to the project name button through the project chooser.
            var choose =
                _projectCodeHelper.CreateChooseForProjectCode(
                    editTextProjectCode,
                    editTextButtonProjectName);

            // Before the project lookup runs, the check throws when no company is chosen. This
            // forces the company to be picked first.
            choose.BeforeTryGetRecord += (s, e) => CheckIfCompanySelected();
        }

        private void CheckIfCompanySelected()
        {
            // An empty company field converts to 0 and counts as not selected.
            if (editTextCompanyId.EditValue.To<int>() == 0)
                throw new Exception("Empresa não selecionada".i18n());
        }

        private void editTextContractId_Leave(object sender, EventArgs e)
        {
            var filters = GetFilters();
            // Leaving the field empty or with 0 does nothing, and the current list stays as it is.
            if (filters.ContractId == 0) return;

            // The contract is loaded by key to show its CardName. The current tab is then listed
            // with the not-found message on.
            var contract = DBContractOne.GetByKey<Contract>(filters.ContractId);
            editTextButtonContractCardName.EditValue = contract.CardName;

            ListByFilter(true);
        }

        private void ListByFilter(bool showMsgForRegistryNotFound = false)
        {
            // Each tab page index maps to one listing. An index outside 0 to 7 leaves every grid
            // unchanged. The down-payment, disagreement and guarantee listings receive an empty
            // string as their second argument.
            switch (tabControlContract.SelectedTabPageIndex)
            {
                case 0:
                    FillContracsByFilter(showMsgForRegistryNotFound);
                    break;
                case 1:
                    FillAdditivesByFilter(showMsgForRegistryNotFound);
                    break;
                case 2:
                    FillDowPays(showMsgForRegistryNotFound, "");
                    break;
                case 3:
                    FillMsr(showMsgForRegistryNotFound);
                    break;
                case 4:
                    FillDisagreement(showMsgForRegistryNotFound, "");
                    break;
                case 5:
                    FillGuarantees(showMsgForRegistryNotFound, "");
                    break;
                case 6:
                    FillMeasurementDocumentAttach(ApprovalFlowStatusEnum.None, showMsgForRegistryNotFound);
                    break;
                case 7:
                    FillContractModifications(showMsgForRegistryNotFound);
                    break;
            }
        }

        /// <summary>
        ///     Preencher as informações do grid com os dados dos aditivos
        /// </summary>
        private void FillAdditivesByFilter(bool showMsgForRegistryNotFound = false)
        {
            // The status stored for the Additives tab goes into the filter object itself.
            // ContractAdditiveQueryService receives it through the filters and not as a separate
            // argument.
            var filters = GetFilters();
            filters.StatusId = GetLastStatusSearch(TabApprovals.Additives);
            ChangeActiveStatus((ContractStatusEnum)filters.StatusId);
            ApprovalFlowStatusEnum approvalFlowStatusEnum = ApprovalFlowStatusEnum.None;
            // Same rule as for contracts: pending approval plus pendingForUser means only this user's
            // pending approvals.
            if (filters.StatusId == (int)ContractStatusEnum.PendingApproval && pendingForUser)
                approvalFlowStatusEnum = ApprovalFlowStatusEnum.Pending;

            var additivies = ContractAdditiveQueryService
                .GetByFilter(filters, Program.GetUserName(), approvalFlowStatusEnum);

            FillDataSource(gridViewAdditive, additivies, showMsgForRegistryNotFound);
        }

        private void editTextSerchValue_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter lists with the not-found message on. Down moves focus to the contract
                // grid, whichever tab is selected.
                if (e.KeyCode == Keys.Enter) ListByFilter(true);

                if (e.KeyCode == Keys.Down) dataGridContract.Select();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemDisagrReproved_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ChangeLastStatusSearch(TabApprovals.Disagreement, (int)ContractStatusEnum.Disapproved);
                FillDisagreement();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void navBarItemReprovedGuarante_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ChangeLastStatusSearch(TabApprovals.Guarantees, (int)ContractStatusEnum.Disapproved);
                FillGuarantees();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void FillContractLines()
        {
            // The grid is cleared before the selection check, so with no selected contract the
            // lines grid stays empty.
            dataGridContractLines.DataSource = null;
            var contractId = GetSelectedContractId();
            if (contractId.IsNullOrZero()) return;

            dataGridContractLines.DataSource = null;
            var lines = DBContractOne.GetAll<ContractLine>(
                new KeyValuePair<string, object>(ContractLine.FieldsName.ContractId, contractId));

            var userFieldHelper = new UserFieldHelper();
            // User-field values are added to the lines, and the currency captions are adjusted,
            // before the lines are bound. The grid then shows the final columns.
            userFieldHelper.AddAndFillUserFields(new DocUserContractLine(), lines, ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line);
            FormatCurrenciesIngrid(ApprovalPlaceEnum.Contract, contractId);

            dataGridContractLines.DataSource = lines;
        }

        /// <summary>
        /// Rewrites currency captions on the line grid chosen by document type so that they show
        /// the contract's currency. Example: with "USD" in the currency list and a contract
        /// currency of "EUR", the caption "Valor (USD)" becomes "Valor (EUR)". Unknown document
        /// types return before any currencies are loaded.
        /// </summary>
        private void FormatCurrenciesIngrid(ApprovalPlaceEnum docType, int contractId)
        {
            GridView gridView;
            var docCurrency = GetContractById(contractId).Currency;
            switch (docType)
            {
                case ApprovalPlaceEnum.Contract:
                    gridView = gridViewContractLines;
                    break;
                case ApprovalPlaceEnum.Measurement:
                    gridView = gridViewMsrLine;
                    break;
                case ApprovalPlaceEnum.ContractAdditive:
                    gridView = gridViewAdditiveLine;
                    break;
                case ApprovalPlaceEnum.ContractModification:
                    gridView = viewContractModificationLine;
                    break;
                default:
                    return;
            }

            // A contract without a currency is shown as R$.
            if (string.IsNullOrEmpty(docCurrency)) docCurrency = "R$";
            List<Currency> currencies = new CurrenciesService().GetCurrencies();

            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridView.Columns)
            {
                // This is a substring test on the whole caption, so any column whose caption
                // contains a currency code anywhere is rewritten.
                if (!currencies.Any(c => col.Caption.Contains(c.CurrCode))) continue;
                // The caption is split on spaces, and its last word is swapped for the
                // parenthesised document currency.
                List<string> captions = col.Caption.Split(' ').ToList();
                string lastCaption = captions.LastOrDefault();
                captions.Remove(lastCaption);
                captions.Add("({0})".Fmt(docCurrency));
                col.Caption = string.Join(" ", captions.ToArray());
            }
        }

        private void FillContractTax()
        {
            // Follows the same pattern as FillContractLines: the grid is cleared, then empty when
            // no contract is selected, and otherwise bound to the contract's tax rows.
            dataGridContractTax.DataSource = null;
            var contractId = GetSelectedContractId();
            if (contractId.IsNullOrZero()) return;

            dataGridContractTax.DataSource = null;
            dataGridContractTax.DataSource = DBContractOne.GetAll<ContractTax>(
                new KeyValuePair<string, object>(ContractTax.FieldsName.ContractId, contractId));
        }

        private void navBarItemHideAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            HideAll();
        }

        /// <summary>
        /// Collapses whichever panel is open. The general splitter goes to 0, and the six tab
        /// splitters are given back the panel's height: 105 for the filter panel, 50 for the info
        /// panel. This undoes the offset applied when the panel was shown.
        /// </summary>
        private void HideAll()
        {
            if (panelFilter.Visible)
            {
                panelFilter.Visible = false;
                spliContainerGeral.SplitterPosition = 0;
                ChangeSplitterPosition(105, HideOrShow.Hide);
            }

            if (panelContractInfo.Visible)
            {
                panelContractInfo.Visible = false;
                spliContainerGeral.SplitterPosition = 0;
                ChangeSplitterPosition(50, HideOrShow.Hide);
            }
        }

        private void navBarItemShowFilter_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            ShowFilter();
        }

        /// <summary>
        /// Returns early when the filter panel is already open, so the 105 offset is never
        /// subtracted twice. HideAll runs first, so the info panel's offset is undone and only one
        /// panel is open at a time.
        /// </summary>
        private void ShowFilter()
        {
            if (panelFilter.Visible) return;

            HideAll();
            panelFilter.Visible = true;
            spliContainerGeral.SplitterPosition = 105;
            ChangeSplitterPosition(105, HideOrShow.Show);
        }

        /// <summary>
        /// Show subtracts and Hide adds the same amount on the same six containers, so each Show
        /// paired with a Hide restores the positions. Example: the contract splitter at 400 goes to
        /// 295 when the filter is shown and back to 400 when it is hidden.
        /// </summary>
        private void ChangeSplitterPosition(int splitterPosition, HideOrShow viewType)
        {
            if (viewType == HideOrShow.Show)
            {
                spliContainerContract.SplitterPosition -= splitterPosition;
                spliContainerAdditive.SplitterPosition -= splitterPosition;
                spliContainerDisagreement.SplitterPosition -= splitterPosition;
                spliContainerDownPay.SplitterPosition -= splitterPosition;
                spliContainerGuarantee.SplitterPosition -= splitterPosition;
                spliContainerMsr.SplitterPosition -= splitterPosition;
            }
            else
            {
                spliContainerContract.SplitterPosition += splitterPosition;
                spliContainerAdditive.SplitterPosition += splitterPosition;
                spliContainerDisagreement.SplitterPosition += splitterPosition;
                spliContainerDownPay.SplitterPosition += splitterPosition;
                spliContainerGuarantee.SplitterPosition += splitterPosition;
                spliContainerMsr.SplitterPosition += splitterPosition;
            }
        }

        private void navBarItemShowContractInfo_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            ShowContractInfo();
            // After the panel is made visible, the summary is filled for the contract currently
            // selected in the grids.
            SetContractInf(panelContractInfo.Visible);
        }

        private void ShowContractInfo()
        {
            if (panelContractInfo.Visible) return;

            HideAll();
            panelContractInfo.Visible = true;
            spliContainerGeral.SplitterPosition = 50;
            ChangeSplitterPosition(50, HideOrShow.Show);
        }

        private void SetContractInf(bool panelContractInfoIsVisible)
        {
            // The fields are always cleared first. A hidden panel, or no contract selected in the
            // grids, leaves every summary field empty.
            CleanContractInfo();
            if (!panelContractInfoIsVisible) return;
            var contract = GetContractFromGrids();
            if (contract.IsNull()) return;

            // Measurement, additive, initial measurement and disagreement totals for the contract
            // come from one balance query.
            var contractBalanceData = new BalanceQuery().GetBalanceDataBy(contract.Id);

            var guaranteeService = new TaxGuaranteeService();

            editTextContract.EditValue = contract.Id;
            editTextContractBalance.EditValue = contract.Balance;
            editTextContractValue.EditValue = Math.Round(contract.CurrentValue, 2);
            editTextContractInitValue.EditValue = contract.DocTotal;
            editTextContractValue.EditValue = contract.CurrentValue;
            editTextContractMsrTotal.EditValue = contractBalanceData.Measurement;
            // The discount total is always shown as 0.
            editTextContractDiscountTotal.EditValue = 0;
            // The guarantee balance is the total guarantee amount reported by TaxGuaranteeService
            // for the contract.
            editTextGuaranteeBalance.EditValue = guaranteeService.GetGuaranteeAmountTotal(contract.Id);
            editTextDownPay.EditValue = GetDownPayValue(contract.Id);

            // The additive, initial-measurement and disagreement fields are filled only when
            // balance data came back, so otherwise they stay cleared.
            if (contractBalanceData != null)
            {
                editTextContractAddiviteTotal.EditValue = contractBalanceData.Additive;
                editTextContractInitMsr.EditValue = contractBalanceData.InitialMeasurement;
                editTextContractDesagreement.EditValue = contractBalanceData.Disagreement;
            }
        }

        /// <summary>
        /// Sums DocTotal over every down payment of the contract. With no down payments, LINQ Sum
        /// gives 0.
        /// </summary>
        private object GetDownPayValue(int contractId)
        {
            return ContractDownPaymentQueryService.GetAllByContract(contractId).Sum(x => x.DocTotal);
        }

        private void CleanContractInfo()
        {
            // The chained assignment sets every summary field to an empty string, so the panel
            // shows blanks rather than zeros while nothing is loaded.
            editTextContract.EditValue = editTextContractBalance.EditValue = editTextContractValue.EditValue =
                editTextContractInitValue.EditValue = editTextContractValue.EditValue =
                editTextContractMsrTotal.EditValue = editTextContractDiscountTotal.EditValue =
                editTextContractAddiviteTotal.EditValue = editTextContractDesagreement.EditValue =
                editTextContractInitMsr.EditValue = editTextGuaranteeBalance.EditValue =
                editTextDownPay.EditValue = string.Empty;
        }
    }
}
