/*
 * Code-behind for the billing form's buttons and grids: releasing, billing, reprocessing and
 * cancelling selected rows, editing dates, filtering lists and recomputing totals. Almost every
 * action starts from tblBilling.SelectedTabPageIndex, which GetSelectedView maps to one grid, so
 * the tab the user is on decides which rows are read and which service is called. Selected rows
 * become either DTOs or a list of ids. These go to an injected service that reports progress
 * through a callback. Each long operation calls OnStartProcessDoc, then OnProcessDoc per progress
 * step, then OnEndProcessDoc, and the click handlers reload the lists through FillByFilters.
 */
using ContractOne.UI.Helpers;
using log4net;
using Microsoft.Extensions.DependencyInjection;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using ContractOne.DI;
using ContractOne.DI.Helpers.DataTableFunctions;
using ContractOne.DI.Helpers.Events;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.Exceptions;
using ContractOne.UI.FormHelpers;
using Obberel.UI.FormHelpers;
using ContractOne.Common.Localizations;
using Ln = ContractOne.Common.Localizations.LanguageExtension;
using Factory = ContractOne.DI.Factory;

namespace ContractOne.UI.Billings
{
    public partial class BillingForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        #region Services


        #endregion

        #region Methods

        /// <summary>
        /// Reads the focused value of whichever grid the current tab maps to and uses it as a
        /// contract key. No focused row throws a localized error before any database read.
        /// Otherwise the value is converted with To&lt;int&gt; and loaded through
        /// Factory.DBContractOne.
        /// </summary>
        private ContractOne.DI.Contracts.Contract GetSelectedContract()
        {
            var gridView = GetSelectedView();
            var idContract = gridView.GetFocusedValue();
            if (idContract == null)
                throw new Exception(Ln.i18n("Contrato não encontrado"));

            return Factory.DBContractOne.GetByKey<ContractOne.DI.Contracts.Contract>(idContract.To<int>());
        }

        /// <summary>
        /// Always reads the focused row of gridViewBill, whatever tab is selected. The Id column is
        /// cast directly, so it must hold a boxed int.
        /// </summary>
        private MeasurementApportionment GetSelectedApportionment()
        {
            var apportionmentRow = gridViewBill.GetFocusedDataRow();
            return Factory.DBContractOne.GetByKey<MeasurementApportionment>((int)apportionmentRow[MeasurementApportionment.FieldsName.Id]);
        }

        /// <summary>
        /// Tab index to grid: 0 installments to release, 1 measurements to release, 2 partial, 4 to
        /// bill, 5 reprocess, 6 billed. Any other index, for example 3, keeps the initial value and
        /// returns gridViewAllowInstallments.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView GetSelectedView()
        {
            var view = gridViewAllowInstallments;
            switch (tblBilling.SelectedTabPageIndex)
            {
                case 0:
                    view = gridViewAllowInstallments;
                    break;
                case 1:
                    view = gridViewAllowMeasurements;
                    break;
                case 4:
                    view = gridViewBill;
                    break;
                case 6:
                    view = gridViewBilled;
                    break;
                case 2:
                    view = viewAllowPartial;
                    break;
                case 5:
                    view = viewReprocessFat;
                    break;
            }

            return view;
        }


        #endregion

        #region Events

        /// <summary>
        /// Closes the form under the wait cursor; the finally restores the default cursor whether
        /// or not Close throws.
        /// </summary>
        private void cmdOK_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                SetWaitCursor();
                this.Close();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        /// <summary>
        /// Async void, so any exception from the permission check, the null check or Bill is only
        /// observed by this handler's catch. It is not propagated to the caller.
        /// </summary>
        private async void buttonBill_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.BillingAdd, PermissionType.Full, true);

                var msrApportionment = GetSelectedsHelper.GetSelectedList<DataRowView>(gridViewBill);
                if (msrApportionment == null)
                    throw new Exception( Ln.i18n("Documento não encontrado"));
                await Bill();
            }
            catch (Exception exc)
            {
                // Error path: warn on the status bar, close any open wait form, then show the
                // error dialog.
                this.SetTextOnStatusBar(exc.Message, Obberel.UI.BoMessageTime.bmt_Medium, Obberel.UI.BoStatusBarMessageType.smt_Warning);
                CloseWaitForm();
                ShowMessageError(exc);
            }
            finally
            {
                // The finally also runs when Bill returns early because the user said No, so the
                // duration text, list reload and grid refresh happen on every click.
                SetDefaultCursor();
                SetTextDurationBill();
                this.FillByFilters();
                this.gridViewBill.RefreshData();
            }
        }

        /// <summary>
        /// Order: read selection, stop on an empty list, ask for confirmation, stamp DurationBill
        /// with the server date, open progress, build DTOs and await the service. The progress
        /// window is closed and the response shown only when the service call returns normally. An
        /// exception skips OnEndProcessDoc, and the caller's catch calls CloseWaitForm instead.
        /// </summary>
        private async Task Bill()
        {
            var linesToBill = GetSelectedList();
            if (linesToBill.Count == 0)
                throw new Exception(Ln.i18n("Selecione os itens que deseja faturar."));

            if (!UserConfirm(Ln.i18n("Deseja faturar os itens selecionados?")))
                return;

            // DurationBill is set before the service call, and the click handler's finally later
            // calls SetTextDurationBill. A declined confirmation returns before this line and
            // leaves the previous value.
            DurationBill = DataBaseAdapter.GetServerDate();
            
            SetWaitCursor();
            var serviceBill = new ServiceBilling();
            SignEventsFromServiceBilling(serviceBill);
            OnStartProcessDoc(new ProcessDocumentsArgs(0, Ln.i18n("Faturamento de parcelas"), true, ""));
            var dtos = CreateDocumentToBillDtos(linesToBill);

            // Each percent the service reports is forwarded to OnProcessDoc with empty text, so
            // the progress window only moves its bar.
            var billingResponse = await _billingInstallmentService.Bill(dtos, (percent) => OnProcessDoc(new ProcessDocumentsArgs(percent, "", true, "")));

            OnEndProcessDoc();
            ShowResultResponse(billingResponse);
        }

        /// <summary>
        /// Same confirm-and-progress flow as Bill, but only the Id column of each selected row is
        /// sent. The reprocess service takes the progress callback first and the id list second,
        /// and DurationBill is not touched.
        /// </summary>
        private async Task ReprocessFat()
        {
            var linesToBill = GetSelectedList();
            if (linesToBill.Count == 0)
                throw new Exception(Ln.i18n("Selecione os itens que deseja reprocessar."));

            if (!UserConfirm(Ln.i18n("Deseja reprocessar os itens selecionados?")))
                return;

            SetWaitCursor();
            OnStartProcessDoc(new ProcessDocumentsArgs(0, Ln.i18n("Faturamento de parcelas"), true, ""));

            var billingIds = linesToBill
                .Select(c => c.Row.Field<int>(MeasurementApportionment.FieldsName.Id))
                .ToList();

            var reprocessResponse = await _billingInstallmentReprocessService.Bill(
                (percent) => OnProcessDoc(new ProcessDocumentsArgs(percent, "", true, "")),
                billingIds);

            OnEndProcessDoc();
            ShowResultResponse(reprocessResponse);
        }

        /// <summary>
        /// Builds one DTO per selected row, in selection order. Every column is read through
        /// DataRowHelper.GetValue, so the selected grid's data source must expose all the
        /// MeasurementApportionment and view-model column names used here.
        /// </summary>
        private List<DocumentToBillDto> CreateDocumentToBillDtos(List<DataRowView> linesToBill)
        {
            var dtos = new List<DocumentToBillDto>();
            foreach (var lineToBill in linesToBill)
            {
                var row = new DataRowHelper(lineToBill.Row);
                var dto = new DocumentToBillDto
                {
                    Id = row.GetValue<int>(MeasurementApportionment.FieldsName.Id),
                    CardCode = row.GetValue<string>(MeasurementApportionment.FieldsName.CardCode),
                    DueDate = row.GetValue<DateTime>(MeasurementApportionment.FieldsName.DueDate),
                    UsageId = row.GetValue<int>(MeasurementApportionment.FieldsName.UsageId),
                    CompanyId = row.GetValue<int>(MeasurementApportionment.FieldsName.CompanyId),
                    ProjectId = row.GetValue<string>(MeasurementApportionmentToBillViewModel.ModelFieldsName.ProjectId),
                    GroupNum = row.GetValue<int>(MeasurementApportionmentToBillViewModel.ModelFieldsName.GroupNum),
                    PaymentMethod = row.GetValue<string>(MeasurementApportionment.FieldsName.PaymentMethod),
                    ContractId = row.GetValue<int>(MeasurementApportionment.FieldsName.ContractId),

                };

                // The grouping flag column is read as a byte on HANA and as a bool otherwise. On
                // HANA 0 gives false and any other value gives true, for example 1 → true and 2 →
                // true.
                if (Connection.Instance.IsHana)
                    dto.ContractGroupingParameter = row.GetValue<byte>(MeasurementApportionmentToBillViewModel.ModelFieldsName.ContractGroupingParameter) == 0 ? false : true;
                else { dto.ContractGroupingParameter = row.GetValue<bool>(MeasurementApportionmentToBillViewModel.ModelFieldsName.ContractGroupingParameter); }

                // The release-installment field is set only when the row holds a non-null value;
                // otherwise the DTO keeps its initializer default. If the helper still yields
                // null, GetValueOrDefault turns it into 0.
                if (lineToBill[InstallmentToAllowViewModel.ModelFieldsName.U_ReleaseInstallment] != DBNull.Value)
                {
                    dto.U_ReleaseInstallment = row.GetValue<int?>(MeasurementApportionmentToBillViewModel.ModelFieldsName.U_ReleaseInstallment).GetValueOrDefault();
                }
                dtos.Add(dto);
            }

            return dtos;
        }

        /// <summary>
        /// True only when no sales order is linked (SalesOrderDocEntry is default) and a contract
        /// line is set. Example: SalesOrderDocEntry 0 with ContractLineId 15 gives true;
        /// SalesOrderDocEntry 120 with ContractLineId 15 gives false.
        /// </summary>
        private bool AllowedGroupedOrSalesOrderLinked(MeasurementApportionmentToBillViewModel viewModel) => viewModel.SalesOrderDocEntry == default && viewModel.ContractLineId != default;

        /// <summary>
        /// Only the Yes button returns true; No returns false.
        /// </summary>
        private bool UserConfirm(string message) => MessageBox(message, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;

        /// <summary>
        /// Release handler: checks the BillingRelease permission, reads the user setting and passes
        /// its flag to AllowBill. The finally always updates the release duration text and reloads
        /// the lists, including after an error.
        /// </summary>
        private async void buttonApprovalMeasurement_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.BillingRelease, PermissionType.Full, true);
                var userSettings = _settingService.GetSetting();
                var usePartnerFromMsrToCreatSalesDocMark = userSettings.UsePartnerFromMsrToCreatSalesDocMark;
                SetWaitCursor();
                await AllowBill(usePartnerFromMsrToCreatSalesDocMark);
                
            }
            catch (Exception exc)
            {
                SetDefaultCursor();
                this.SetTextOnStatusBar(exc.Message, Obberel.UI.BoMessageTime.bmt_Medium, Obberel.UI.BoStatusBarMessageType.smt_Warning);
                CloseWaitForm();
                ShowMessageError(exc);
            }
            finally
            {
                SetDefaultCursor();
                SetTextDurationAllowBill();
                this.FillByFilters();
            }
        }

        /// <summary>
        /// Collects the filter editors into a BillingFilters value. The company and contract ids go
        /// through To&lt;int&gt;. The status is the combo's SelectedIndex, not its text, so the
        /// order of the combo items is part of the filter's meaning.
        /// </summary>
        private BillingFilters GetFilters()
        {
            var companyId = editTextCompanyId.EditValue.To<int>();
            var cardCode = editTextCardCode.Text;
            var dtStartDate = txtStartDate.EditValue;
            var dtEndDate = txtEndDate.EditValue;
            var docStatus = cboStatus.SelectedIndex;
            var documentId = editTextContractId.EditValue.To<int>();
            var projectId = editTextProjectId.Text;
            var representativeCode = txtRepresentativeCode.Text;
            var paymentMethod = txtPaymentMethodCode.Text;
            // A null classification text short-circuits the conversion and falls back to 0 through
            // the null-coalescing operator.
            var classificationId = txtClassificationId.Text?.To<int>() ?? 0;

            // Empty date editors give a null EditValue; DateTime.MinValue is substituted so the
            // later To<DateTime> conversion always receives a value.
            if (dtStartDate is null)
                dtStartDate = DateTime.MinValue;

            if (dtEndDate is null)
                dtEndDate = DateTime.MinValue;

            return new BillingFilters(
                companyId,
                cardCode,
                documentId,
                projectId,
                representativeCode,
                dtStartDate.To<DateTime>(),
                dtEndDate.To<DateTime>(),
                docStatus,
                paymentMethod,
                classificationId: classificationId);
        }

        /// <summary>
        /// Reloads the lists with the current filters under the wait cursor; errors are shown, not
        /// rethrown.
        /// </summary>
        private void buttonList_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                SetWaitCursor();
                FillByFilters();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                SetDefaultCursor();
            }

        }

        private void buttonCleanFilters_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                SetWaitCursor();
                CleanFilters();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        /// <summary>
        /// Each code editor is cleared together with its paired name editor, so no stale name
        /// remains beside an empty code. The dates are not emptied but reset to the first and last
        /// day of the current month, so a list after cleaning is still limited to this month.
        /// </summary>
        private void CleanFilters()
        {
            editTextCompanyId.EditValue = string.Empty;
            editTextButtonCompanyContract.EditValue = string.Empty;
            editTextCardCode.EditValue = string.Empty;
            editTextButtonCardName.EditValue = string.Empty;
            txtStartDate.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            txtEndDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
            txtRepresentativeCode.EditValue = string.Empty;
            txtRepresentativeName.EditValue = string.Empty;
            editTextContractId.EditValue = string.Empty;
            editTextButtonContractCardName.EditValue = string.Empty;
            editTextProjectId.EditValue = string.Empty;
            editTextButtonProjectName.EditValue = string.Empty;
            txtPaymentMethodCode.EditValue = string.Empty;
            editTextButtonPaymentMethod.EditValue = string.Empty;
            txtClassificationId.EditValue = string.Empty;
            txtClassificationDesc.EditValue = string.Empty;
        }

        /// <summary>
        /// Binds a business-partner picker to the card code and name editors, showing code, name
        /// and state. Before each lookup the handler requires a selected company and points the
        /// query at the current connection's CompanyDb. If no company is selected, the error is
        /// shown and e.Cancel stops the lookup.
        /// </summary>
        private void FormatPartner()
        {
            var queryPartner = BillingQueryService.GetPartenerQuery();
            var bp = new ChooseFromListHelper(editTextCardCode, editTextButtonCardName, queryPartner, BusinessPartner.FieldsName.CardCode, BusinessPartner.FieldsName.CardName, Ln.i18n("Procurar por Parceiros de Negócios"));
            bp.VisbleColumns.Add(BusinessPartner.FieldsName.CardCode);
            bp.VisbleColumns.Add(BusinessPartner.FieldsName.CardName);
            bp.VisbleColumns.Add(BusinessPartner.FieldsName.State1);
            bp.BeforeTryGetRecord += delegate(object sender, ChooseFromListEventArgs e)
            {
                try
                {
                    // The database name is read from the connection parameters, not from the
                    // company chosen in editTextCompanyId; that editor is only checked for a
                    // non-zero id.
                    var companyDB = Connection.Instance.ConnectionParameter.CompanyDb;
                    CheckIfCompanySelected();
                    SetDatabaseName(queryPartner, companyDB);
                }
                catch (Exception exc)
                {
                    ShowMessageError(exc);
                    e.Cancel = true;
                }
            };
        }

        /// <summary>
        /// Binds the representative picker to sales-type business partners, limited to those whose
        /// validFor column equals the Yes string. The database name is read once here, and no
        /// BeforeTryGetRecord handler is attached, so no company check runs before lookups. objBp
        /// is used only to resolve the validFor column for the where clause.
        /// </summary>
        private void FormatRepresentative()
        {
            var companyDB = Program.GetCompanyDb();
            var objBp = new BusinessPartner(companyDB);
            var queryRepresentative = new ContractOne.DI.Sbo.BusinessPartnerService().GetBusinessPartner(eCardType.cSales, companyDB);
            queryRepresentative.Where.Add(new QueryParam(objBp.Collumns[BusinessPartner.FieldsName.validFor], Obberel.DI.B1.YesNoClass.ToYesNoString(Obberel.DI.B1.eYesNo.BYes)));
            var sm = new ChooseFromListHelper(txtRepresentativeCode, txtRepresentativeName, queryRepresentative, BusinessPartner.FieldsName.CardCode, BusinessPartner.FieldsName.CardName, Ln.i18n("Representantes"));
            sm.VisbleColumns.Add(BusinessPartner.FieldsName.CardCode);
            sm.VisbleColumns.Add(BusinessPartner.FieldsName.CardName);
        }



        /// <summary>
        /// Throws when the company editor's value converts to 0, which is what FormatPartner's
        /// lookup handler relies on to cancel the picker.
        /// </summary>
        private void CheckIfCompanySelected()
        {
            if (editTextCompanyId.EditValue.To<int>() == 0)
                throw new Exception(Ln.i18n("Empresa não selecionada"));
        }

        private void SetDatabaseName(TableQuery pTableQuery, string pDBName)
        {
            pTableQuery.DbName = pDBName;
        }

        /// <summary>
        /// Company picker keyed by Id, displaying the company name and also showing its database
        /// column.
        /// </summary>
        private void FormatCompany()
        {
            var query = BillingQueryService.GetCompanyQuery();
            var cf = new ChooseFromListHelper(editTextCompanyId, editTextButtonCompanyContract, query, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName, Ln.i18n("Empresas"));
            cf.VisbleColumns.Add(CompanySource.FieldsName.Id);
            cf.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            cf.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);
        }

        /// <summary>
        /// Each selection-changed handler only recomputes the total of the selected rows.
        /// FillSelectedTotal is called the same way from every grid, so it must work out by itself
        /// which rows are selected.
        /// </summary>
        private void gridViewAllowInstallments_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            try
            {
                SetWaitCursor();
                FillSelectedTotal();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        private void gridViewAllowMeasurements_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            try
            {
                SetWaitCursor();
                FillSelectedTotal();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        private void gridViewBill_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            try
            {
                SetWaitCursor();
                FillSelectedTotal();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        private void gridViewBilled_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            try
            {
                SetWaitCursor();
                FillSelectedTotal();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        private void ViewAllowPartial_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            try
            {
                SetWaitCursor();
                FillSelectedTotal();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        /// <summary>
        /// Column-filter handlers recompute both the selected total and the overall total, because
        /// a filter changes which rows are visible as well as which are selected.
        /// </summary>
        private void gridViewAllowInstallments_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                SetWaitCursor();
                FillSelectedTotal();
                FillTotal();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        private void gridViewAllowMeasurements_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                SetWaitCursor();
                FillSelectedTotal();
                FillTotal();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        private void gridViewBill_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                SetWaitCursor();
                FillSelectedTotal();
                FillTotal();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        private void gridViewBilled_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                SetWaitCursor();
                FillSelectedTotal();
                FillTotal();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        private void ViewAllowPartial_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                SetWaitCursor();
                FillSelectedTotal();
                FillTotal();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        /// <summary>
        /// Reprocess grid follows the same pattern: selection change refreshes only the selected
        /// total.
        /// </summary>
        private void ViewReprocessFat_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            try
            {
                SetWaitCursor();
                FillSelectedTotal();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        /// <summary>
        /// Filter change on the reprocess grid refreshes both totals, as for the other grids.
        /// </summary>
        private void ViewReprocessFat_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                SetWaitCursor();
                FillSelectedTotal();
                FillTotal();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        /// <summary>
        /// Cancel handler: requires the BillingCancel permission. The lists are reloaded only when
        /// CancelBilling completes without throwing. On error the wait form is closed and the error
        /// shown, but no reload happens.
        /// </summary>
        private void buttonRevertBill_Click(object sender, EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.BillingCancel, PermissionType.Full, true);
                SetWaitCursor();
                CancelBilling();
                FillByFilters();
            }
            catch (Exception exc)
            {
                CloseWaitForm();
                ShowMessageError(exc);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        /// <summary>
        /// Ids come from the grid mapped to the current tab. Tab 6 asks for confirmation through
        /// ConfirmDocumentCancellation, which also supplies a justification. Any other tab asks a
        /// plain Yes/No, and the justification stays null. Example: on tab 4 the apportionments are
        /// cancelled with a null justification; on tab 6 the billings are cancelled with the text
        /// the user entered.
        /// </summary>
        private void CancelBilling()
        {
            var idsToCancel = GetSelectedIdsToCancel();
            if (idsToCancel.Count == 0)
                throw new Exception(Ln.i18n("Selecione o item que deseja cancelar."));

            string justification = null;
            // {0} is filled with Environment.NewLine so the question appears on its own line
            // beneath the warning.
            var message = Ln.i18n("Atenção! Ao cancelar algum item, todos os itens derivados da mesma parcela ou medição serão cancelados.{0}Deseja continuar?",Environment.NewLine);
            if (tblBilling.SelectedTabPageIndex == 6)
            {
                if (!ConfirmDocumentCancellation(message, out justification)) return;
            }
            else if (!UserConfirm(message))
            {
                return;
            }
                
            SetWaitCursor();
            CancelSelectedDocuments(idsToCancel, justification);
            ShowSucessfullMessage(Ln.i18n("Operação realizada com sucesso."));
        }

        /// <summary>
        /// Same flow as CancelBilling, except that tab 5 is the one that asks for a justification;
        /// every other tab gets the Yes/No prompt and a null justification.
        /// </summary>
        private void CancelReprocessFat()
        {
            var idsToCancel = GetSelectedIdsToCancel();

            if (idsToCancel.Count == 0)
                throw new Exception(Ln.i18n("Selecione o item que deseja cancelar."));

            string justification = null;
            var message = Ln.i18n("Atenção! Ao cancelar algum item, todos os itens derivados da mesma parcela ou medição serão cancelados.{0}Deseja continuar?", Environment.NewLine);
            if (tblBilling.SelectedTabPageIndex == 5)
            {
                if (!ConfirmDocumentCancellation(message, out justification)) return;
            }
            else if (!UserConfirm(message))
            {
                return;
            }

            SetWaitCursor();
            CancelSelectedDocuments(idsToCancel, justification);
            ShowSucessfullMessage(Ln.i18n("Operação realizada com sucesso."));
        }

        /// <summary>
        /// Reads the column literally named "Id" from each selected row and casts it directly, so
        /// that column must hold a boxed int in every grid used for cancelling.
        /// </summary>
        private List<int> GetSelectedIdsToCancel()
        {
            var view = GetSelectedView();
            var selectedList = GetSelectedsHelper.GetSelectedList<DataRowView>(view);
            var idsToCancel = selectedList.Select(row => (int)row["Id"]).ToList();
            return idsToCancel;
        }

        /// <summary>
        /// The progress window is opened before the tab is checked. For tab 4 apportionments are
        /// cancelled, for tabs 5 and 6 billings. Any other tab throws after OnStartProcessDoc, so
        /// OnEndProcessDoc is skipped and the click handler's CloseWaitForm is what closes the
        /// window.
        /// </summary>
        private void CancelSelectedDocuments(List<int> idsToCancel, string justification)
        {
            OnStartProcessDoc(new ProcessDocumentsArgs(0, Ln.i18n("Cancelamento de documento"), true, ""));
            switch (tblBilling.SelectedTabPageIndex)
            {
                case 4:
                    _billingCancellationService.CancelMeasurementApportionments(idsToCancel, justification, OnCancellationProgress);
                    break;
                case 5:
                case 6:
                    _billingCancellationService.CancelBillings(idsToCancel, justification, OnCancellationProgress);
                    break;
                default:
                    throw new InvalidOperationException(Ln.i18n("Aba de faturamento não reconhecida"));
            }
            OnEndProcessDoc();
        }

        /// <summary>
        /// Passed as a method group to the cancellation service; each reported percent goes to the
        /// progress window with empty text.
        /// </summary>
        private void OnCancellationProgress(int percent)
        {
            OnProcessDoc(new ProcessDocumentsArgs(percent, "", true, ""));
        }

        /// <summary>
        /// The dialog is disposed by the using block. Cancelling it returns without changing any
        /// date or showing the success message.
        /// </summary>
        private void ShowFormChangeDate(DateType type)
        {
            using (var formInsertDate = new FormInsertDate(Ln.i18n("Informe a nova data")))
            {
                if (formInsertDate.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;

                SetNewDateForSelectedItens(formInsertDate.newDate, type);
                ShowSucessfullMessage(Ln.i18n("Operação realizada com sucesso."));
            }
        }

        /// <summary>
        /// Tab 0 updates installments using the requested date type. Tab 1 updates measurements and
        /// ignores the type. Any other tab throws, so the date dialog is only meaningful on the two
        /// release tabs.
        /// </summary>
        private void SetNewDateForSelectedItens(DateTime newDate, DateType type)
        {
            switch (tblBilling.SelectedTabPageIndex)
            {
                case 0:
                    SetNewDateForSelectedInstallments(newDate, type);
                    break;
                case 1:
                    SetNewDateForSelectedMeasurement(newDate);
                    break;
                default:
                    throw new InvalidOperationException("Aba de faturamento não reconhecida");
            }
        }

        /// <summary>
        /// Each selected row's Installment is loaded by Id, one database read per row, and then
        /// changed in memory through its own method. A DateType other than DueDate or BillingDate
        /// loads nothing and changes nothing.
        /// </summary>
        private void SetNewDateForSelectedInstallments(DateTime newDate, DateType type)
        {
            var view = GetSelectedView();
            var selectedList = GetSelectedsHelper.GetSelectedList<DataRowView>(view);

            if (type == DateType.DueDate)
                selectedList.ForEach(c =>
                {
                    var inst = Factory.DBContractOne.GetByKey<Installment>((int)c[Installment.FieldsName.Id]);
                    inst.ChangeDueDate(newDate);
                });
            else if (type == DateType.BillingDate)
            {
                selectedList.ForEach(c =>
                {
                    var inst = Factory.DBContractOne.GetByKey<Installment>((int)c[Installment.FieldsName.Id]);
                    inst.ChangeDateBilling(newDate);
                });
            }
        }
        #endregion
    }
}
