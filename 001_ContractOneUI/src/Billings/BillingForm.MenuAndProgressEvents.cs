/*
 * Handlers for the billing form's menus, buttons and grids: they check permissions, open
 * date-change, history, number-entry and participation dialogs, and run release, billing,
 * cancellation and reprocessing on the selected rows. Most long actions follow one pattern: check
 * the permission, show the wait cursor, await the service call, then in finally restore the
 * cursor, write the elapsed time to the status bar and reload the grids through FillByFilters.
 * Progress from the release service and from ServiceBilling events goes through OnStartProcessDoc,
 * OnProcessDoc and OnEndProcessDoc into one splash progress form, and CloseWaitForm hides it. Each
 * handler catches its own errors and shows them instead of letting them propagate.
 */
using DevExpress.Data.Linq.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ContractOne.DI.Contracts.Billings.Domain;
using DevExpress.Data.Filtering;
using ContractOne.DI.Factory;
using ContractOne.UI.ExtentionsUI;
using ContractOne.DI.Settings.Services;
using DataTable = System.Data.DataTable;
using ContractOne.DI.Contracts.Billings;
using System.Data.Common;
using System.Data.SqlClient;
using Obberel.DI.B1.UserPermissions;
using ContractOne.DI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Helpers;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using Measurement = ContractOne.DI.Measurements.Measurement;
using ContractOne.DI.Measurements;
using Billing = ContractOne.DI.Contracts.Billings.Domain.Billing;
using ContractOne.DI.Helpers.Events;
using ContractOne.UI.Approvations;
using Form = Obberel.UI.Form;
using DevExpress.XtraEditors.Controls;
using DevExpress.DataAccess.Native;
using Obberel.DI.B1;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using Obberel.Framework;
using DevExpress.XtraCharts.Native;
using ContractOne.DI.Settings.Repositories;
using DevExpress.Utils;
using Obberel.DI;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraSplashScreen;
using ContractOne.Domain.Exceptions;
using ContractOne.DI.Contracts;
using ContractOne.Domain.Billings;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Billings
{
    public partial class BillingForm : Form, IFormLanguage
    {
        /// <summary>
        /// Loads each selected item again as a Measurement by its Id and calls ChangeDueDate with
        /// the same date on each one. An empty selection leaves nothing to change.
        /// </summary>
        private void SetNewDateForSelectedMeasurement(DateTime newDate)
        {
            List<IAllowableToBilling> measurements = GetSelectedListAllowableToBilling();
            measurements.ForEach(c =>
            {
                Measurement measurement = DBContractOne.GetByKey<Measurement>(c.Id);
                measurement.ChangeDueDate(newDate);
            });
        }

        /// <summary>
        /// Due-date entry point for installments. The permission check runs first, so if it throws,
        /// the catch shows the error and the date dialog never opens. The finally resets the cursor
        /// in both cases.
        /// </summary>
        private void toolStripMenuItemChangeDueDateAllowInstalment_Click(object sender, EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.InstallmentUpdateDueDate, PermissionType.Create);
                ShowFormChangeDate(DateType.DueDate);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        /// <summary>
        /// Same flow as the installment variant, but it needs the measurement due-date right. Both
        /// open the dialog with DateType.DueDate, so only the required permission differs.
        /// </summary>
        private void toolStripMenuItemChangeDueDateAllowMsr_Click(object sender, EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.MeasurementUpdateDueDate, PermissionType.Create);
                ShowFormChangeDate(DateType.DueDate);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        /// <summary>
        /// Releases the selected measurements for billing. The setting is read from the setting
        /// service on each click and passed as AllowBill's only argument, so a changed setting
        /// applies from the next click on.
        /// </summary>
        private async void aprovarToolStripMenuItemAllowMsr_Click(object sender, EventArgs e)
        {
            try
            {

                SetWaitCursor();
                bool usePartnerFromMsrToCreatSalesDocMark =
                    _settingService.GetSetting().UsePartnerFromMsrToCreatSalesDocMark;
                await AllowBill(usePartnerFromMsrToCreatSalesDocMark);
            }
            catch (Exception ex)
            {
                // On failure the message goes to the status bar and any visible splash form is
                // closed before the error dialog, so the progress window does not stay open behind
                // it.
                SetTextOnStatusBar(ex.Message);
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                // Runs on success and on failure. The release time is written only if
                // DurationAllowBill has been set, and the grids reload so rows processed before an
                // error show their current state.
                SetDefaultCursor();
                SetTextDurationAllowBill();
                FillByFilters();
            }
        }
        /// <summary>
        /// Installment release calls AllowBill with no argument, unlike the measurement handler,
        /// which passes the partner setting.
        /// </summary>
        private async void aprovarToolStripMenuItemAllowInstallment_Click(object sender, EventArgs e)
        {
            try
            {

                SetWaitCursor();
                await AllowBill();
            }
            catch (Exception ex)
            {
                SetDefaultCursor();
                SetTextOnStatusBar(ex.Message);
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                SetDefaultCursor();
                SetTextDurationAllowBill();
                FillByFilters();
            }
        }
        /// <summary>
        /// Bills the selected items through Bill. The finally reports the billing time from
        /// DurationBill, not DurationAllowBill, and reloads the grids whatever the outcome.
        /// </summary>
        private async void faturarToolStripMenuItemBilling_Click(object sender, EventArgs e)
        {
            try
            {

                SetWaitCursor();
                await Bill();
            }
            catch (Exception ex)
            {
                CloseWaitForm();
                SetTextOnStatusBar(ex.Message);
                ShowMessageError(ex);
            }
            finally
            {
                SetDefaultCursor();
                SetTextDurationBill();
                FillByFilters();
            }
        }

        /// <summary>
        /// Opens the installment history for the focused row. Any failure, such as a missing Id
        /// column, is shown as an error dialog.
        /// </summary>
        private void showInstallmentLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowInstallmentHist();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        private void showMeasurementLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowMeasurementHist();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// The released-log item and the partial-release-log item both open the same apportionment
        /// history. It reads the focused row of whichever grid GetGridView returns.
        /// </summary>
        private void menuItemShowAllowedLog_Click(object sender, EventArgs e)
        {
            try
            {
                ShowMeasurementApportionmentHist();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void menuItemShowAllowPartialLog_Click(object sender, EventArgs e)
        {
            try
            {
                ShowMeasurementApportionmentHist();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// The reprocess log item opens the billing history of the row focused in the reprocess
        /// view.
        /// </summary>
        private void menuItemShowReprocessFatLog_Click(object sender, EventArgs e)
        {
            try
            {
                ShowBillingHist();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Reads the focused row of the active grid. If no row is focused, a status-bar note is
        /// shown and no form opens. The Id column is cast directly to int, so the active grid must
        /// have the installment Id field or the cast throws.
        /// </summary>
        private void ShowInstallmentHist()
        {
            var row = GetGridView().GetFocusedDataRow();
            if (row == null)
            {
                SetTextOnStatusBar(i18n("Nenhuma linha selecionada"));
                return;
            }
            int InstallmentId = (int)row[Installment.FieldsName.Id];
            var UserQueryForm = new InstallmentHistForm(InstallmentId);
            UserQueryForm.Show();
        }

        /// <summary>
        /// Unlike the row-based history methods, this always reads the allowed-measurements view as
        /// a typed Measurement, whichever grid is active.
        /// </summary>
        private void ShowMeasurementHist()
        {
            var Measurement = gridViewAllowMeasurements.GetSelected<Measurement>();
            if (Measurement == null)
            {
                SetTextOnStatusBar(i18n("Nenhuma linha selecionada"));
                return;
            }
            int measurementId = Measurement.Id;
            var UserQueryForm = new MeasurementHistForm(measurementId);
            UserQueryForm.Show();
        }
        private void ShowMeasurementApportionmentHist()
        {
            var row = GetGridView().GetFocusedDataRow();
            if (row == null)
            {
                SetTextOnStatusBar(i18n("Nenhuma linha selecionada"));
                return;
            }
            // The Id is read with the apportionment field name. For this to work, the grid
            // returned by GetGridView must expose that column.
            int measurementApportionmentId = (int)row[MeasurementApportionment.FieldsName.Id];
            var UserQueryForm = new MeasurementApportionmentHistForm(measurementApportionmentId);
            UserQueryForm.Show();
        }
        /// <summary>
        /// Always reads the reprocess view rather than the active grid, so the billing Id comes
        /// from that view's focused row.
        /// </summary>
        private void ShowBillingHist()
        {
            var row = viewReprocessFat.GetFocusedDataRow();
            if (row == null)
            {
                SetTextOnStatusBar(i18n("Nenhuma linha selecionada"));
                return;
            }
            int billingId = (int)row[Billing.FieldsName.Id];
            var UserQueryForm = new BillingHistForm(billingId);
            UserQueryForm.Show();
        }

        /// <summary>
        /// Cancels billing. FillByFilters sits inside try, so the grids reload only after a
        /// successful cancellation. On failure the wait form is closed in catch, and the cursor is
        /// restored in finally.
        /// </summary>
        private void toolStripMenuItemCancelBilling_Click(object sender, EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.BillingCancel, PermissionType.Update);
                SetWaitCursor();
                CancelBilling();
                FillByFilters();
            }
            catch (Exception ex)
            {
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        /// <summary>
        /// Starts the invoice-number change. The update itself happens later, when the number-entry
        /// form closes.
        /// </summary>
        private void toolStripMenuItemEditInvoiceNumberInBilledDoc_Click(object sender, EventArgs e)
        {
            try
            {
                ShowQuantityForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Needs both the general billing-edit right and the measurement due-date right. The first
        /// check that throws stops the handler before the dialog opens.
        /// </summary>
        private void buttonChanceDueDateAllowMsr_Click(object sender, EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.BillingEdit, PermissionType.Update);
                Permission.HasPermission(Security.MeasurementUpdateDueDate, PermissionType.Create);
                ShowFormChangeDate(DateType.DueDate);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        /// <summary>
        /// Same body as the billing-cancel menu item, so the button and the menu entry behave the
        /// same way.
        /// </summary>
        private void buttonCancelMsrToBill_Click(object sender, EventArgs e)
        {

            try
            {
                Permission.HasPermission(Security.BillingCancel, PermissionType.Update);
                SetWaitCursor();
                CancelBilling();
                FillByFilters();
            }
            catch (Exception ex)
            {
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        /// <summary>
        /// Simple release from the bar button. It needs the same release right as partial and group
        /// release, then calls AllowBill with no argument.
        /// </summary>
        private async void barButtonItemBillingSimple_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.BillingRelease, PermissionType.Update);
                SetWaitCursor();
                await AllowBill();
            }
            catch (Exception ex)
            {
                SetDefaultCursor();
                SetTextOnStatusBar(ex.Message);
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                SetDefaultCursor();
                SetTextDurationAllowBill();
                FillByFilters();
            }
        }

        /// <summary>
        /// Opens the release drop-down button's menu on a plain click.
        /// </summary>
        private void dropDownButton1_Click(object sender, EventArgs e)
        {
            ddbAllow.ShowDropDown();
        }

        /// <summary>
        /// Collects the selected rows as DataRowView. An empty selection throws, so the caller's
        /// catch shows the message. A declined confirmation returns quietly with nothing released.
        /// DurationAllowBill is stamped with the server clock only after confirmation, so time
        /// spent in the dialog is not counted in later duration reports.
        /// </summary>
        private async Task AllowBillPartial()
        {
            var view = GetSelectedView();
            List<DataRowView> linesToAllow = GetSelectedsHelper.GetSelectedList<DataRowView>(view);

            if (linesToAllow.Count == 0) throw new Exception(i18n("Selecione a parcela que deseja liberar"));

            if (!UserConfirm(i18n("Deseja liberar os itens selecionados para faturamento?"))) return;
            SetWaitCursor();
            DurationAllowBill = DataBaseAdapter.GetServerDate();
            await AllowInstallmentsPartial(linesToAllow);
        }
        /// <summary>
        /// Turns each selected row into a DocumentToAllowDto marked Partial. Id, ContractId,
        /// DueDate and CardCode are read with direct casts, so a DBNull in the Id, ContractId or
        /// DueDate column throws InvalidCastException before the service is called.
        /// </summary>
        private async Task AllowInstallmentsPartial(List<DataRowView> listToAllowBilling)
        {
            OnStartProcessDoc(new ProcessDocumentsArgs(0, i18n("Liberação de parcelas"), true));

            // Obtém a lista de parcelas selecionadas
            var documentsToAllow = new List<DocumentToAllowDto>();
            documentsToAllow.AddRange(listToAllowBilling.Select(c => new DocumentToAllowDto
            {
                DocumentToAllowId = (int)c[MeasurementApportionment.FieldsName.Id], ContractId = (int)c[MeasurementApportionment.FieldsName.ContractId],
                DueDate = (DateTime)c[MeasurementApportionment.FieldsName.DueDate],
                CardCode =
                    (string)c[MeasurementApportionment.FieldsName.CardCode],
                ReleaseInstallmentTypeEnum = ContractOne.Domain.Billings.ReleaseInstallmentTypeEnum.Partial
            }));

            // The callback receives a percent and forwards it to the splash form. The progress
            // form opens before this await and closes after it only if the await completes. If it
            // throws, the caller's catch closes the form.
            ContractOneResultResponse response = await _releaseInstallmentService.AllowBilling(percent =>
            {
                OnProcessDoc(new ProcessDocumentsArgs(percent));
            },
                documentsToAllow, false
            );

            OnEndProcessDoc();

            // Shows the service's result response to the user after the progress form has closed.
            ShowResultResponse(response);
        }

        /// <summary>
        /// Checks the permission itself, unlike most handlers, which check before calling. An empty
        /// selection throws. Declining the warning returns with nothing cancelled.
        /// CancelPartialReleases is called synchronously and reports progress through
        /// OnCancellationProgress while the splash form opened just before is showing.
        /// </summary>
        private void CancelPartialRelease()
        {
            Permission.HasPermission(Security.BillingCancel, PermissionType.Update);
            List<int> billingsIdToCancel = GetSelectedIdsToCancel();


            if (billingsIdToCancel.Count == 0) throw new Exception(i18n("Selecione o item que deseja cancelar."));

            string message = i18n(
                "Atenção! Ao cancelar algum item, todos os itens derivados da mesma parcela ou medição serão cancelados.{0}Deseja continuar?",
                Environment.NewLine);

            if (!UserConfirm(message)) return;
            SetWaitCursor();
            OnStartProcessDoc(new ProcessDocumentsArgs(0, i18n("Cancelamento de documento"), true));
            _billingCancellationService.CancelPartialReleases(billingsIdToCancel, OnCancellationProgress);
            OnEndProcessDoc();
            ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
        }
        
        /// <summary>
        /// Checks the release permission, then AllowBillPartial handles selection, confirmation and
        /// timing. The cursor reset appears in both try and catch because the finally only reloads
        /// the grids.
        /// </summary>
        private async void btnAllowPartial_Click(object sender, EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.BillingRelease, PermissionType.Update);
                await AllowBillPartial();
                SetDefaultCursor();
            }
            catch (Exception ex)
            {
                SetDefaultCursor();
                SetTextOnStatusBar(ex.Message);
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                FillByFilters();
            }
        }

        /// <summary>
        /// No permission check here, because CancelPartialRelease checks the cancel right itself.
        /// The grids reload in finally whether the cancellation ran, was declined or failed.
        /// </summary>
        private void btnCancelPartial_Click(object sender, EventArgs e)
        {
            try
            {
                CancelPartialRelease();
                SetDefaultCursor();
            }
            catch (Exception ex)
            {
                SetDefaultCursor();
                SetTextOnStatusBar(ex.Message);
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                FillByFilters();
            }
        }

        /// <summary>
        /// After ReprocessFat completes, the cursor is reset and the wait form is closed on the
        /// success path too. The grids then reload in finally.
        /// </summary>
        private async void btnReprocessFat_Click(object sender, EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.BillingRelease, PermissionType.Update);
                await ReprocessFat();
                SetDefaultCursor();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                SetDefaultCursor();
                SetTextOnStatusBar(ex.Message);
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                FillByFilters();
            }
        }

        /// <summary>
        /// Calls CancelReprocessFat with no permission check at this level. Errors go to both the
        /// status bar and an error dialog, and the grids reload afterwards.
        /// </summary>
        private void btnCancelReprocessFat_Click(object sender, EventArgs e)
        {
            try
            {
                CancelReprocessFat();
                SetDefaultCursor();
            }
            catch (Exception ex)
            {
                SetDefaultCursor();
                SetTextOnStatusBar(ex.Message);
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                FillByFilters();
            }
        }

        /// <summary>
        /// Group release through AllowBillGroup. As with the other release handlers, the cursor,
        /// release duration and grid reload are handled in finally.
        /// </summary>
        private async void barButtonItemBillingGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.BillingRelease, PermissionType.Update);
                SetWaitCursor();
                await AllowBillGroup();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                SetDefaultCursor();
                SetTextDurationAllowBill();
                FillByFilters();
            }
        }

        /// <summary>
        /// Shared by two bar buttons, where the clicked item's Name selects the mode. For
        /// barButtonItem1 the installment due-date right is required and the due date changes. Any
        /// other item requires the billing-date right and opens the dialog for
        /// DateType.BillingDate. The billing-edit right is needed in both cases.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.BillingEdit, PermissionType.Update);
                DateType dueDateType;
                if (e.Item.Name == barButtonItem1.Name)
                {
                    Permission.HasPermission(Security.InstallmentUpdateDueDate, PermissionType.Create);
                    dueDateType = DateType.DueDate;
                }
                else
                {
                    Permission.HasPermission(Security.InstallmentUpdateBillingDate, PermissionType.Create);
                    dueDateType = DateType.BillingDate;
                }

                ShowFormChangeDate(dueDateType);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        private void lnkProject_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Acts only on edits to the DocTotal column; any other column returns at once. A null or
        /// zero focused Id stops before loading, and a closed installment throws, which the catch
        /// shows. Installments billed by measured installment have their totals refreshed by the
        /// service from the new value; otherwise ChangeDocTotal applies it. The finally reloads the
        /// grids even when the user declines.
        /// </summary>
        private void GridViewAllowInstallments_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {

                if (e.Column.FieldName != Installment.FieldsName.DocTotal) return;
                if (!UserConfirm(i18n("Deseja alterar o valor da parcela selecionada?{0}As parcelas subsequente serão reajustadas.", Environment.NewLine))) return;
                var iditem = gridViewAllowInstallments.GetFocusedRowCellValue(Installment.FieldsName.Id);
                // A null cell value becomes 0. The next line treats 0 as having no installment to
                // change.
                int InstallmentId = iditem == null ? 0 : iditem.To<int>();
                if (InstallmentId == 0) return;
                Installment installment = DBContractOne.GetByKey<Installment>(InstallmentId);
                if (installment.IsClosed()) throw new Exception(i18n("A parcela está fechada."));

                if (installment.IsBillingByMeasuredInstallment()) _installmentService.RefreshDocTotalOfInstallments(installment, e.Value.To<decimal>());
                else _installmentService.ChangeDocTotal(e.Value.To<decimal>(), installment);
                FillByFilters();
                ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                FillByFilters();
            }
        }

        /// <summary>
        /// Opens the linked document for the focused bill row, using SalesOrderDocEntry in both
        /// branches. When CheckApproval is true the link type is a generic document; otherwise it
        /// is a sales order. Errors go only to the status bar. With no focused row, indexing the
        /// null row throws NullReferenceException, which is caught here.
        /// </summary>
        private void ShowSalesOrder(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var app = Obberel.UI.Application.GetInstance();

            try
            {
                var row = gridViewBill.GetFocusedDataRow();
                var apportionment = DBContractOne.GetByKey<MeasurementApportionment>((int)row[MeasurementApportionment.FieldsName.Id]);

                // A null result from GetByKey is turned into a localized "not found" message on
                // the status bar.
                if (apportionment == null)
                    throw new Exception(i18n("Documento não encontrado"));

                if (apportionment.CheckApproval())
                {
                    app.PeformLinkedButton(sender, new Obberel.UI.LinkedButtonEventArgs()
                    {
                        LinkedObjectType = Obberel.UI.BoLinkedObject.lf_Document,
                        Values = new List<object>() { apportionment.SalesOrderDocEntry }
                    });
                }
                else
                {
                    app.PeformLinkedButton(sender, new Obberel.UI.LinkedButtonEventArgs()
                    {
                        LinkedObjectType = Obberel.UI.BoLinkedObject.lf_SalesOrder,
                        Values = new List<object>() { apportionment.SalesOrderDocEntry }
                    });
                }
            }
            catch (Exception ex)
            {
                app.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Opens the contract selection form non-modally with the argument 2. Errors go to
        /// ShowMessageError with its second argument set to false.
        /// </summary>
        private void btnAddMeasurement_Click(object sender, EventArgs e)
        {
            try
            {
                var form = new ContractOne.UI.Contracts.ContractSelectionForm(2);
                form.Show();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Unlike the button handler, this passes the selection to the form without a null check
        /// and does not reload the participation controls when the form closes.
        /// </summary>
        private void menuItemParticipationData_Click(object sender, EventArgs e)
        {
            try
            {
                var contractLine = viewLine.GetSelected<ContractLine>();
                new ParticipationDataForm(contractLine).Show();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }

        }

        /// <summary>
        /// A missing selection becomes a status-bar message instead of an error dialog.
        /// </summary>
        private void btnParticipationData_Click(object sender, EventArgs e)
        {
            try
            {
                var contractLine = viewLine.GetSelected<ContractLine>();
                if (contractLine == null) throw new Exception(i18n("Nenhuma linha selecionada"));
                ShowContractParticipation(contractLine);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }
        /// <summary>
        /// Because the form is non-modal, the FormClosed handler is attached after Show. The
        /// participation controls reload only if the form closed with DialogResult.OK.
        /// </summary>
        private void ShowContractParticipation(ContractLine contractLine)
        {
            var form = new ParticipationDataForm(contractLine);
            form.Show();
            form.FormClosed += (object o, FormClosedEventArgs e) =>
           {
               if (form.DialogResult != DialogResult.OK) return;
               FillParticipationControlsByFilter();
           };
        }
        /// <summary>
        /// Routes a ServiceBilling instance's three progress events to the form's splash handlers.
        /// Each call adds the handlers again, so subscribing the same instance twice would run each
        /// handler twice per event.
        /// </summary>
        private void SignEventsFromServiceBilling(ServiceBilling serviceBilling)
        {
            serviceBilling.OnProcessDoc += ServiceBilling_OnProcessDoc;
            serviceBilling.OnStartProcessDoc += ServiceBilling_OnStartProcessDoc;
            serviceBilling.OnEndProcessDoc += ServiceBilling_OnEndProcessDoc;
        }
        private void ServiceBilling_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            OnProcessDoc(args);
        }

        private void ServiceBilling_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            OnStartProcessDoc(args);
        }
        private void ServiceBilling_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            OnEndProcessDoc();
        }

        /// <summary>
        /// Shows the percent as the splash description text. Elsewhere the code checks Default for
        /// null, but here it does not; any exception, including one from a null Default, is caught
        /// and shown instead of reaching the service that raised the progress.
        /// </summary>
        private void OnProcessDoc(ProcessDocumentsArgs args)
        {
            try
            {
                SplashScreenManager.Default.SetWaitFormDescription(args.Percent.To<string>());

            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Opens the progress form only if none is visible. A repeated or nested start keeps the
        /// first caption and progress-bar setting instead of replacing them.
        /// </summary>
        private void OnStartProcessDoc(ProcessDocumentsArgs args)
        {
            try
            {
                if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowForm(this, typeof(ProgressWaitForm), true, true, false);
                    SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    SplashScreenManager.Default.SendCommand(DevExpress.DataAccess.UI.Native.WaitFormCommand.ShowProgressBar, args.ShowPressBar);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void OnEndProcessDoc()
        {
            try
            {
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Closes the form only when a splash form is showing, so catch blocks can call it even if
        /// no form was ever opened.
        /// </summary>
        private void CloseWaitForm()
        {
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                SplashScreenManager.CloseForm();

        }

        /// <summary>
        /// Shows a modal question form with a comment box and a 250 limit. It returns true only for
        /// DialogResult.Yes. The comment is copied to justification before Dispose, so the out
        /// value is set even when the user declines.
        /// </summary>
        private bool ConfirmDocumentCancellation(string message, out string justification)
        {
            QuestionCommentForm questionCommentForm = new QuestionCommentForm(
                message, false, 250, ContractOne.DI.Settings.DefaultReasons.DefaultReasonPlaceEnum.MeasurementCancel);
            questionCommentForm.ShowDialog(this);

            justification = questionCommentForm.Comment;
            bool confirmed = questionCommentForm.DialogResult == DialogResult.Yes;
            questionCommentForm.Dispose();
            return confirmed;
        }

        
        /// <summary>
        /// DateTime.MinValue means no release was timed, so nothing is written. Both ends use the
        /// server clock. For example, a start at 10:00:00 and a server time of 10:02:30 shows
        /// 00:02:30. The hh format shows only hours 0 to 23, so a run of 1 day and 1 hour shows as
        /// 01:00:00.
        /// </summary>
        private void SetTextDurationAllowBill()
        {
            if (DurationAllowBill == DateTime.MinValue) return;
            TimeSpan duration = DataBaseAdapter.GetServerDate().Subtract(DurationAllowBill);
            SetTextOnStatusBar(
                i18n("Tempo de execução de liberação de parcelas:") +
                duration.ToString(@"hh\:mm\:ss"),
                Obberel.UI.BoMessageTime.bmt_Long,
                Obberel.UI.BoStatusBarMessageType.smt_Success
            );
        }

        /// <summary>
        /// Same calculation as SetTextDurationAllowBill, but based on DurationBill, the start time
        /// of a billing run. It writes nothing while that value is still DateTime.MinValue.
        /// </summary>
        private void SetTextDurationBill()
        {
            if (DurationBill == DateTime.MinValue) return;
            TimeSpan duration = DataBaseAdapter.GetServerDate().Subtract(DurationBill);
            SetTextOnStatusBar(
                i18n("Tempo de execução de faturamento de parcelas:") +
                duration.ToString(@"hh\:mm\:ss"),
                Obberel.UI.BoMessageTime.bmt_Long,
                Obberel.UI.BoStatusBarMessageType.smt_Success
            );
        }

        /// <summary>
        /// Opens the number-entry form non-modally. DocDocEntryForm_FormClosed applies the entered
        /// number after the user closes the form.
        /// </summary>
        private void ShowQuantityForm()
        {
            string TitleQty = i18n("Número do documento");
            string LabelQty = i18n("Informe o novo número de NF");
            var form = new InsertQuantityForm(TitleQty, LabelQty);
            form.Show();
            form.FormClosed += DocDocEntryForm_FormClosed;
        }


        /// <summary>
        /// Returns without changes if the sender is not an InsertQuantityForm, this billing form is
        /// already disposed, or the user did not confirm with OK. The billed grid's focused Id is
        /// read when the dialog closes, so the row focused at that moment is the one updated. After
        /// ChangeDocEntry, the cell is set directly instead of reloading the grid.
        /// </summary>
        private void DocDocEntryForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                SetWaitCursor();
                var form = sender as InsertQuantityForm;
                if (form is null || IsDisposed || form.DialogResult != DialogResult.OK) return;

                var iditem = gridViewBilled.GetFocusedRowCellValue(Billing.FieldsName.Id);
                int billingId = iditem == null ? 0 : iditem.To<int>();
                if (billingId == 0) return;

                ServiceBilling service = new ServiceBilling();

                var docEntry = form.QuotationNumber;
                service.ChangeDocEntry(billingId, docEntry);

                SetDefaultCursor();
                gridViewBilled.SetFocusedRowCellValue(Billing.FieldsName.DocEntry, docEntry);
                ShowSucessfullMessage("Operação realizada com sucesso.");
            }
            catch (Exception ex)
            {
                SetDefaultCursor();
                ShowMessageError(ex);
            }
            finally
            {
                SetDefaultCursor();
            }
        }
        /// <summary>
        /// Loads project descriptions once, then applies them through chained calls to a static
        /// text and to the PrjCode column of the contract-line view.
        /// </summary>
        private void SetProjectDesc()
        {
            new ProjectCodeHelper()
                .FillPrjDesc()
                .SetProjectDesc(staticText16)
                .SetProjectDesc(viewLine.Columns[ContractLineAbstract.FieldsName.PrjCode]);
        }

    }
}
