/*
 * Drives the contract and additive tabs of the contract manager form: it sets up their grids,
 * context menus and key handling, and fills them from query services. Focusing an additive row
 * refills the header amount fields, that additive's lines, its approval flows and the sequential
 * users of the focused flow, in that order. Changing the nav bar group switches to the matching
 * tab page and reloads that tab for the contract selected in the contract grid. Every event
 * handler catches exceptions and passes them to ShowMessageError, so a failing query leaves the
 * form open.
 */
using ContractOne.DI;
using ContractOne.UI.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.DI.UserFieldsDoc.DocUsers;
using ContractOne.UI.Contracts.Additivies;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Measurements;
using Obberel.DI.B1.Administrations;
using Obberel.UI.Extensions;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Newtonsoft.Json;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.Measurements;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using DevExpress.Printing.Preview;
using DevExpress.Utils.Extensions;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using Obberel.Framework;
using ContractOne.Common.Extentions;
using Obberel.Framework.Helpers;
using Obberel.Framework.Exceptions;
using Obberel.UI;
using Obberel.UI.Attributes;
using Obberel.UI.Controls.EditControl;
using Obberel.UI.Messages;
using Obberel.UI.ViewModels;
using Obberel.UI.WaitingFormModal;
using Obberel.UI.WaitingFormModal.Services;

using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using System.Windows.Forms;
using ContractOne.DI.Contracts.ContractModifications;

namespace ContractOne.UI.Contracts
{
    public partial class ContractManagerForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        /// <summary>
        /// Fills the read-only header fields for one contract from the contract itself, one
        /// BalanceQuery row, the guarantee service and the down payment sum; every amount except
        /// the guarantee total is rounded to 6 decimals.
        /// </summary>
        private void SetContractInf(Contract contract)
        {
            var queries = new BalanceQuery();
            // This row can be null, which is why every read from it below is either
            // null-conditional or sits inside the null check.
            var balanceData = queries.GetBalanceDataBy(contract.Id);
            var service = new TaxGuaranteeService();

            editTextContract.EditValue = contract.Id;
            editTextContractBalance.EditValue = Math.Round(contract.Balance, 6);
            editTextContractValue.EditValue = Math.Round(contract.CurrentValue, 6);
            editTextContractInitValue.EditValue = Math.Round(contract.DocTotal, 6);
            // The null-conditional with ?? 0 gives the measurement total the same zero fallback
            // the else branch gives the other balance fields.
            editTextContractMsrTotal.EditValue = Math.Round(balanceData?.Measurement ?? 0, 6);
            // This value is written without rounding, unlike the other amounts.
            editTextGuaranteeBalance.EditValue = service.GetGuaranteeAmountTotal(contract.Id);
            editTextDownPay.EditValue = GetDownPayValue(contract.Id);
            // With no balance row, the additive, initial measurement and disagreement fields
            // show 0.
            if (balanceData != null)
            {
                editTextContractAddiviteTotal.EditValue = Math.Round(balanceData.Additive, 6);
                editTextContractInitMsr.EditValue = Math.Round(balanceData.InitialMeasurement, 6);
                editTextContractDesagreement.EditValue = Math.Round(balanceData.Disagreement, 6);
            }
            else
            {
                editTextContractAddiviteTotal.EditValue = 0;
                editTextContractInitMsr.EditValue = 0;
                editTextContractDesagreement.EditValue = 0;
            }
        }

        /// <summary>
        /// Adds up DocTotal over every down payment of the contract; LINQ Sum over an empty
        /// sequence gives 0, so a contract without down payments shows zero. The sum is boxed to
        /// object because it only goes into an EditValue.
        /// </summary>
        private object GetDownPayValue(int contractId)
        {
            return ContractDownPaymentQueryService.GetAllByContract(contractId)
                .Sum(x=> x.DocTotal);
        }

        /// <summary>
        /// Applies column formatting to the four additive views and subscribes their event
        /// handlers. Every call adds the handlers again with +=, so a second call would make each
        /// handler run twice per event.
        /// </summary>
        private void FormatContractAdditive(DBContractOne db)
        {
            GridViewFormatHelper.FormatContractAdditive(gridViewAdditive, db, _centerConstHelper);
            GridViewFormatHelper.FormatContractAdditiveLine(gridViewAdditiveLine, db, _centerConstHelper, true);
            GridViewFormatHelper.FormatApprovalFlowStatus(viewAdditiveApprovalFlow, db);
            GridViewFormatHelper.FormatPatternSeqUser(viewAdditiveSeqUser, db);
            GridViewFormatHelper.AddStateColumn(gridViewAdditive);

            // Filters are cleared after the format helpers have added and set up the columns.
            gridViewAdditive.ClearColumnsFilter();
            gridViewAdditiveLine.ClearColumnsFilter();
            viewAdditiveApprovalFlow.PopupMenuShowing += View_PopupMenuShowing;
            viewAdditiveSeqUser.PopupMenuShowing += View_PopupMenuShowing;
            gridViewAdditive.FocusedRowChanged += gridViewAdditive_FocusedRowChanged;
            dataGridAdditive.KeyDown += dataGridAdditive_KeyDown;
            // When the focused approval flow changes, the sequential user grid is rebuilt for the
            // flow that is now focused.
            viewAdditiveApprovalFlow.FocusedRowChanged += delegate { FillPatternSeqUser(viewAdditiveSeqUser, viewAdditiveApprovalFlow); };

            editTextSearchAdditive.Properties.NullValuePrompt = LanguageExtension.i18n("Pesquise pressionando Enter: código ou nº alternativo do contrato, nº do lançamento do aditivo, código, nome ou nome fantasia do PN ou observações do contrato");
            // With both flags set, the prompt appears whether the box holds null or an empty
            // string, so it returns after the user deletes the text.
            editTextSearchAdditive.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
        }

        /// <summary>
        /// Opens the focused additive in its own form; any error is shown as a message and the
        /// manager form stays open.
        /// </summary>
        private void linkedButtonAdditive_Click(object sender, EventArgs e)
        {
            try
            {
                ShowContractAdditive();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
 
        /// <summary>
        /// Picks the form from the additive's own checks: the distribution value readjustment form
        /// comes first, then provider versus customer. All forms open modeless with Show, so this
        /// returns at once; with no additive selected nothing opens.
        /// </summary>
        private void ShowContractAdditive()
        {
            var additiveSelected = GetContractAdditiveSelected();
            if (additiveSelected == null)
                return;
            if (additiveSelected.IsProcessDistributionValueReadjustment())
                new ContractAdditiveDistributionValueReadjustmentForm(additiveSelected).Show();
            else
            {
                // Only the provider form gets an explicit BoFormMode (Ok); the customer form is
                // built from the additive alone.
                if (additiveSelected.ShouldOpenAdditiveProvider())
                    new ContractAdditiveForm(additiveSelected, BoFormMode.Ok).Show();
                else
                    new ContractAdditiveCustomerForm(additiveSelected).Show();
            }
        }

        /// <summary>
        /// Loads the user fields defined for the Contract document type and splits them into header
        /// and line fields. Header fields go to the contract grid; line fields go to both the
        /// additive line grid and the contract line grid, so additive lines show the contract's
        /// line fields.
        /// </summary>
        private void AddUserFieldsInViewsContract()
        {
            UserFieldD dUser = DBContractOne.CreateObject<UserFieldD>();
            var userFields = dUser.GetUserFieldsByDocumentType(ApprovalPlaceEnum.Contract);
            var userFieldsHeader = userFields.Where(c => c.IsUserFieldHeader()).ToList();
            var userFieldsLine = userFields.Where(c => c.IsUserFieldLine()).ToList();
            UserFieldsHelper.AddUserFieldsInGrid(gridViewContract, userFieldsHeader, false);
            UserFieldsHelper.AddUserFieldsInGrid(gridViewAdditiveLine, userFieldsLine);
            UserFieldsHelper.AddUserFieldsInGrid(gridViewContractLines, userFieldsLine, false);
        }

        /// <summary>
        /// Same split as for contracts, using the Measurement document type: header fields go to
        /// the measurement grid and line fields to the measurement line grid.
        /// </summary>
        private void AddUserFieldsInViewsMsr()
        {
            UserFieldD dUser = DBContractOne.CreateObject<UserFieldD>();
            var userFields = dUser.GetUserFieldsByDocumentType(ApprovalPlaceEnum.Measurement);
            var userFieldsHeader = userFields.Where(c => c.IsUserFieldHeader()).ToList();
            var userFieldsLine = userFields.Where(c => c.IsUserFieldLine()).ToList();
            UserFieldsHelper.AddUserFieldsInGrid(gridViewMsr, userFieldsHeader, false);
            UserFieldsHelper.AddUserFieldsInGrid(gridViewMsrLine, userFieldsLine);
        }

        /// <summary>
        /// Builds the right-click menu of the additive grid from the links of the additive nav bar
        /// group, so the menu and the nav bar run the same click handlers.
        /// </summary>
        private void CreateMenuAdditive()
        {
            ContextMenuStrip cms = new ContextMenuStrip();
            foreach (NavBarItemLink item in navBarGroupAdditive.ItemLinks)
            {
                if (item.Item is NavBarSeparatorItem)
                    cms.Items.Add("-");
                else
                    cms.Items.Add(item.Caption, item.GetImage(), (sender, e) =>
                    {
                        item.PerformClick();
                    });
            }

            dataGridAdditive.ContextMenuStrip = cms;
            // Export entries and column widths are set after the menu is attached, once the grid
            // has its columns.
            gridViewAdditive.CreateMenuExportLocalized();
            gridViewAdditive.BestFitColumns();
            gridViewAdditiveLine.BestFitColumns();
        }

        /// <summary>
        /// Refreshes everything that depends on the focused additive. The IsValidRowHandle check
        /// skips group rows and the invalid handle a grid reports when it has no rows.
        /// </summary>
        private void gridViewAdditive_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                if (gridViewAdditive.IsValidRowHandle(e.FocusedRowHandle))
                {
                    DataRow row = gridViewAdditive.GetFocusedDataRow();
                    var datakey = row[ContractAdditive.FieldsName.Id].To<int>();
                    var contractId = row[ContractAdditive.FieldsName.ContractId].To<int>();

                    SetContractInf(contractId);

                    // FillApprovalFlows must run before FillPatternSeqUser, because the sequential
                    // users are read from the flow focused in viewAdditiveApprovalFlow.
                    FillAdditiveLines(row);
                    FillApprovalFlows(gridAdditiveApprovalFlow, datakey, ContractOne.DI.Approvals.ApprovalPlaceEnum.ContractAdditive);
                    FillPatternSeqUser(viewAdditiveSeqUser, viewAdditiveApprovalFlow);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Loads the contract by id and reuses the overload that takes a Contract object.
        /// </summary>
        private void FormatCurrenciesIngrid(ContractOne.DI.Approvals.ApprovalPlaceEnum docType, int contractId)
        {
            var contract = _contractQry.GetContractById(contractId);
            FormatCurrenciesIngrid(docType, contract);
        }

        /// <summary>
        /// Rewrites the currency suffix in the column captions of the line grid for the given
        /// document type; any other document type leaves every grid as it is.
        /// </summary>
        private void FormatCurrenciesIngrid(ContractOne.DI.Approvals.ApprovalPlaceEnum docType,Contract contract)
        {
            GridView gridview;
            var currency = contract.Currency;

            switch (docType)
            {
                case ApprovalPlaceEnum.Contract:
                    gridview = gridViewContractLines;
                    break;
                case ApprovalPlaceEnum.Measurement:
                    gridview = gridViewMsrLine;
                    break;
                case ApprovalPlaceEnum.ContractAdditive:
                    gridview = gridViewAdditiveLine;
                    break;
                case ApprovalPlaceEnum.ContractModification:
                    gridview = viewContractModificationLine;
                    break;
                default:
                    return;
            }

            // A contract with no currency is shown as "R$".
            if (string.IsNullOrEmpty(currency))
                currency = "R$";

            var currencies = new CurrenciesService().GetCurrencies();
            foreach (GridColumn col in gridview.Columns)
            {
                // A column qualifies when its caption contains any currency code from the service
                // as a substring; other captions are left as they are.
                if (currencies.Any(c => col.Caption.Contains(c.CurrCode)))
                {
                    // The caption's last word is replaced by "(currency)". Example: caption "Valor
                    // Total (USD)" with contract currency EUR splits into ["Valor", "Total",
                    // "(USD)"], drops "(USD)", adds "(EUR)" and becomes "Valor Total (EUR)".
                    var caption = col.Caption.Split(' ').ToList();
                    var lastTerm = caption.LastOrDefault();

                    caption.Remove(lastTerm);
                    caption.Add("({0})".Fmt(currency));
                    col.Caption = string.Join(" ", caption.ToArray());
                }
            }
        }

        /// <summary>
        /// Shows the lines of the given additive row. The grid is emptied first, so a null row or a
        /// query that throws leaves it blank instead of showing the previous additive's lines.
        /// </summary>
        private void FillAdditiveLines(DataRow row)
        {
            dataGridAdditiveLine.DataSource = null;

            if (row == null)
                return;

            var datakey = row[ContractAdditive.FieldsName.Id].To<int>();
            var contractId = row[ContractAdditive.FieldsName.ContractId].To<int>();
            // Captions are adjusted to the contract currency before the new data is bound.
            FormatCurrenciesIngrid(ApprovalPlaceEnum.ContractAdditive, contractId);
            var queries = new ContractAdditiveQuerys();
            var additives = queries.GetAdditiveLinesByAdditiveId(datakey, _dimensionService);

            // User field values are attached with the Contract document type and Line type,
            // matching the contract line fields AddUserFieldsInViewsContract placed on this grid.
            _userFieldHelper.AddAndFillUserFields(new DocUserAdditiveLine(),additives, ApprovalPlaceEnum.Contract,UserFieldDocumentLineTypeEnum.Line);
            dataGridAdditiveLine.DataSource = additives;
        }


        /// <summary>
        /// Enter runs a text search over additives of every status and clears the header fields and
        /// additive lines, which still belong to the earlier focus. Down arrow moves into the grid;
        /// dataGridAdditive_KeyDown sends Escape back to this box.
        /// </summary>
        private void editTextSearchAdditive_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                if (e.KeyCode == Keys.Enter)
                {
                    ClearFieldsContractInfo();

                    ClearGridContractAddtvLines();
                    FillContractAdditives(ContractStatusEnum.None, searchValue: editTextSearchAdditive.Text);
                }

                if (e.KeyCode == Keys.Down)
                    dataGridAdditive.Select();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void dataGridAdditive_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                if (e.KeyCode == Keys.Escape)
                    editTextSearchAdditive.Select();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Reloads the additive grid and tries to keep the same focused row position. Example: with
        /// row 5 focused and 8 rows returned, row 5 is focused again; with 3 rows returned the
        /// check fails and the grid keeps its default focus.
        /// </summary>
        internal void FillContractAdditives(ContractStatusEnum pStatus, int contractId = 0, string searchValue = null)
        {
            var queryService = new ContractAdditiveQueryService();
            var query = queryService.GetAll(contractId, pStatus, Program.GetUserName(), _classificationService, searchValue);

            // The handle is read before rebinding, because resetting DataSource resets focus.
            var focusedHandle = gridViewAdditive.FocusedRowHandle;
            gridViewAdditive.GridControl.DataSource = null;
            gridViewAdditive.GridControl.DataSource = query;
          

            if (gridViewAdditive.RowCount > focusedHandle)
                gridViewAdditive.FocusedRowHandle = focusedHandle;
        }

        /// <summary>
        /// Formats the contract views and subscribes their handlers; like FormatContractAdditive,
        /// each call adds the handlers again.
        /// </summary>
        private void FormatContract(DBContractOne dbFactory)
        {
            GridViewFormatHelper.FormatContract(gridViewContract, dbFactory, _centerConstHelper, true);
            GridViewFormatHelper.FormatContractLines(gridViewContractLines, dbFactory, _centerConstHelper, true);
            GridViewFormatHelper.FormatApprovalFlowStatus(gridViewApprovalFlow, dbFactory);
            GridViewFormatHelper.FormatPatternSeqUser(viewContractSeqUser, dbFactory);
            GridViewFormatHelper.AddStateColumn(gridViewContract);
            GridViewFormatHelper.AddContractFinancialColumns(gridViewContract);

            gridViewContract.ClearColumnsFilter();
            gridViewContractLines.ClearColumnsFilter();
            gridViewContractLines.CustomColumnDisplayText += GridViewContractLines_CustomColumnDisplayText;
            // The apportionment column becomes a linked button that opens the apportionment of the
            // selected contract.
            gridViewContractLines.Columns[ContractLineAbstract.FieldsName.ApportionmentEffectiveId].SetLinkedButton(ApportionmentButtonClick, false);
           
            gridViewApprovalFlow.FocusedRowChanged += delegate { FillPatternSeqUser(viewContractSeqUser, gridViewApprovalFlow); };
            dataGridContract.KeyDown += dataGridContract_KeyDown;
        }

        /// <summary>
        /// Values of the "Reajustado" column are turned to strings and translated through i18n for
        /// display only; the stored value stays the same.
        /// </summary>
        private void GridViewContractLines_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "Reajustado")
            {
                e.DisplayText = LanguageExtension.i18n(e.Value.To<string>());
            }
        }

        /// <summary>
        /// Reloads the full contract by the id of the selected grid row and opens its apportionment
        /// read-only, with the contract's card code and company. With no contract selected nothing
        /// opens.
        /// </summary>
        private void ApportionmentButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                var contractSlected = GetContractSelected(true);
                if (contractSlected == null) return;

                var contract = DBContractOne.GetByKey<Contract>(contractSlected.Id, LanguageExtension.i18n("Contrato"));
                
                ApportionmentForm.ShowApportionmentForm(contract, BoFormMode.View, contract.CardCode, contract.CompanyId);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Builds the contract grid menu from the contracts nav bar group as the additive menu
        /// does, except that the measurement log link is replaced by the entries
        /// AddItemsToShowContractRepresentativeLog adds.
        /// </summary>
        private void CreateMenuContract()
        {
            ContextMenuStrip cms = new ContextMenuStrip();
            foreach (NavBarItemLink item in navBarGroupContracts.ItemLinks)
            {
                if (item.Item is NavBarSeparatorItem)
                    cms.Items.Add("-");
                else
                {
                    if (item.Item.Equals(navBarItemMsrLog))
                        AddItemsToShowContractRepresentativeLog(cms);
                    else
                    {
                        cms.Items.Add(item.Caption, item.GetImage(), (sender, e) =>
                        {
                            item.PerformClick();
                        });
                    }

                    
                }

            }

            dataGridContract.ContextMenuStrip = cms;
            gridViewContract.CreateMenuExportLocalized();
        }

        /// <summary>
        /// Escape in the contract grid returns focus to the contract search box.
        /// </summary>
        private void dataGridContract_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                    editTextSearch.Select();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Opens the balance of the focused contract line. Field&lt;int&gt; throws if either id
        /// column holds DBNull; the catch below shows that as a message.
        /// </summary>
        private void BalanceLinkedButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs buttonPressedEventArgs)
        {
            try
            {
                var row = gridViewContractLines.GetFocusedDataRow();
                if (row == null)
                    return;

                var contractId = row.Field<int>(ContractOne.DI.Contracts.ContractLineAbstract.FieldsName.ContractId);
                var lineId = row.Field<int>(ContractOne.DI.Contracts.ContractLineAbstract.FieldsName.Id);

                ContractLineBalanceForm.ShowBalanceForm(contractId, lineId);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Reloads the contract grid for a status, user and optional search text and restores the
        /// focused row position when it is still inside the new row count.
        /// </summary>
        private void FillContract(ContractStatusEnum status, string userName, string searchValue = null)
        {

            var focusedHandle = gridViewContract.FocusedRowHandle;
            var result = Contract.GetAllBy(status, userName, Program.GetCompanyDb(), _dimensionService, searchValue);

            dataGridContract.DataSource = result;
            if (focusedHandle < gridViewContract.RowCount)
                gridViewContract.FocusedRowHandle = focusedHandle;

            // Summaries are set again after every rebind of the data source.
            SetSummaries();
        }

        /// <summary>
        /// Fills the header fields, the contract lines and the approval flows for the selected
        /// contract, then the sequential users; the users come last because they are read from the
        /// focused approval flow.
        /// </summary>
        private void FillContractSubGrids(bool showContractException = true)
        {
            var contractSelected = GetContractSelected(showContractException);
            if (contractSelected == null)
                return;

            SetContractInf(contractSelected);
            FillContractLines(contractSelected);
            FillApprovalFlows(dataGridApprovalFlow, contractSelected.Id, ApprovalPlaceEnum.Contract);
            FillPatternSeqUser(viewContractSeqUser, gridViewApprovalFlow);
        }

        /// <summary>
        /// Money columns of the contract grid get sums with two decimals ("{0:n2}" shows 1234.5 as
        /// 1,234.50 in an en-US culture); the line grids get row counts with no decimals, and the
        /// disagreement lines also sum their balance values and quantities.
        /// </summary>
        private void SetSummaries()
        {
            GridViewFormatHelper.SetSummary(gridViewContract, "DocTotal", DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            GridViewFormatHelper.SetSummary(gridViewContract, "MeasurementTotal", DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            GridViewFormatHelper.SetSummary(gridViewContract, "Balance", DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            GridViewFormatHelper.SetSummary(gridViewContract, "TaxTotal", DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            GridViewFormatHelper.SetSummary(gridViewContract, "AdditiveTotal", DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            GridViewFormatHelper.SetSummary(gridViewContract, "CurrentValue", DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            GridViewFormatHelper.SetSummary(gridViewContract, Contract.FieldsName.FinancialOpen, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            GridViewFormatHelper.SetSummary(gridViewContract, Contract.FieldsName.FinancialPaid, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");

            GridViewFormatHelper.SetSummary(gridViewContractLines, ContractLineAbstract.FieldsName.Id, DevExpress.Data.SummaryItemType.Count, "{0:n0}");
            GridViewFormatHelper.SetSummary(gridViewAdditiveLine, ContractAdditiveLine.FieldsName.Id, DevExpress.Data.SummaryItemType.Count, "{0:n0}");
            GridViewFormatHelper.SetSummary(gridViewMsrLine, MeasurementLine.FieldsName.Id, DevExpress.Data.SummaryItemType.Count, "{0:n0}");
            GridViewFormatHelper.SetSummary(gridViewDisagrLine, DisagreementContractLine.FieldsName.BalanceDisCont, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            GridViewFormatHelper.SetSummary(gridViewDisagrLine, DisagreementContractLine.FieldsName.BalanceDisContQuantity, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            GridViewFormatHelper.SetSummary(gridViewDisagrLine, ContractLineAbstract.FieldsName.Id, DevExpress.Data.SummaryItemType.Count, "{0:n0}");
        }

        /// <summary>
        /// Keeps the tab control in step with the nav bar: the tab index is the index of the active
        /// group, so groups and tab pages must stay in the same order.
        /// </summary>
        private void navBarControlContract_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
        {
            try
            {
                tabControlContract.SelectedTabPageIndex = navBarControlContract.Groups.IndexOf(e.Group);

                var xtraPageSelected = tabControlContract.SelectedTabPage;
                var additiveSelected = xtraPageSelected == xtraTabPageAdditive;
                var guaranteeSelected = xtraPageSelected == xtraTabPageGuarantee;

                if (guaranteeSelected)
                    editTextGuaranteeSearch.Text = string.Empty;

                // With no contract selected, nothing is reloaded; on the additive tab the search
                // box gets focus so the user can search instead.
                var contractSelected = GetContractSelected(false);
                if (contractSelected == null)
                {
                    if (additiveSelected)
                        editTextSearchAdditive.Select();
                    return;
                }

                // Each tab except the first clears its search box where it has one and reloads its
                // grid for the selected contract. The guarantee tab is filled without a contract
                // id, after a warning check on the contract type.
                switch (tabControlContract.SelectedTabPageIndex)
                {
                    case 0:
                        break;
                    case 1:
                        FillContractAdditives(ContractStatusEnum.None, contractSelected.Id, null);
                        break;
                    case 2:
                        editTextSearchDownPayment.Text = string.Empty;
                        FillDowPays(ContractStatusEnum.None, contractSelected.Id, null);
                        break;
                    case 3:
                        editTextMsrSearch.Text = string.Empty;
                        FillMsr(MeasurementStatusEnum.None, contractSelected.Id, null);
                        break;
                    case 4:
                        editTextDisagrSearch.Text = string.Empty;
                        FillDisagreementContracts(ContractStatusEnum.None, contractSelected.Id, null);
                        break;
                    case 5:
                        ValidContractType(contractSelected);
                        FillGuarantees(ContractStatusEnum.None, null);
                        break;
                    case 6:
                        editTextSearchContractModification.Text = string.Empty;
                        FillContractModifications(EContractModificationStatus.None, contractSelected.Id, null);
                        break;
                }
                // The header fields are refreshed after the tab is filled, only for a contract
                // with a nonzero id.
                if (contractSelected.Id != 0)
                    SetContractInf(contractSelected);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Shows a status bar warning for a consumer contract but does not stop the caller, so the
        /// guarantee tab still loads.
        /// </summary>
        private void ValidContractType(Contract contract)
        {
            if (contract.IsConstumerContract())
            {
                SetTextOnStatusBar(LanguageExtension.i18n("Retenção técnica é aplicável somente a contratos de Fornecedor."), Obberel.UI.BoMessageTime.Medium, Obberel.UI.BoStatusBarMessageType.Warning);
            }
        }
    }
}
