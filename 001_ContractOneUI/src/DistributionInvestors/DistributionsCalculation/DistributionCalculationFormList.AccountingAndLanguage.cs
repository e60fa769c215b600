/*
 * Runs the accounting and undo-accounting actions from the context menu of the distribution
 * calculation list, and also sets up the form's translated text and handles disposal. Each action
 * checks permission and takes the selected calculations. It asks for confirmation, then runs a
 * service call on a BackgroundWorker while a modal progress dialog is shown. The worker stores its
 * exception and returned message in locals that are read only after the dialog closes, so one
 * catch block reports every failure. On success the grid is refilled using the current filters,
 * with the status forced to what the records should now have.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using ContractOne.UI.ProgressBars;
using DevExpress.XtraPrinting;
using Obberel.Framework;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using ContractOne.Common;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.DistributionInvestors.DistributionsCalculation
{
    public partial class DistributionCalculationFormList : Obberel.UI.Form
    {
        private void ContextMenuAccountingMnuClick(object sender, EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.DistributionInvestorCalculationAccounting, Obberel.DI.B1.UserPermissions.PermissionType.Execute, true);

                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                var distributionCalculates = GetDistributionCalculationsSelected();

                // An empty selection throws into the catch below, which shows the message, and the
                // finally block restores the cursor.
                if (!distributionCalculates.Any())
                {
                    throw new Exception(i18n("Nenhum registro selecionado para Contabilização"));
                }


                // Returning here when the user declines still runs the finally block, so the wait
                // cursor is reset.
                if (!this.ConfirmQuertion(i18n("Deseja realizar a contabilização das apurações selecionadas?")))
                    return;

                // This reads form controls, so it runs here on the UI thread before the worker
                // starts; a missing provision date throws and no accounting begins.
                IDistributionCalculationParam calculationParam = GetDistributionParameters();

                var worker = new System.ComponentModel.BackgroundWorker();
                var barraDeProgresso = new FormProgressBar(worker, decimal.One.To<int>());
                worker.WorkerReportsProgress = true;
                worker.WorkerSupportsCancellation = true;
                // These locals are captured by the DoWork lambda: the worker thread writes them
                // and this method reads them only after ShowDialog returns.
                Exception excessao = null;
                string message = string.Empty;
                worker.DoWork += (workSender, workEvent) =>
                {
                    try
                    {
                        // A non-empty returned message is not treated as success; it is raised as
                        // an error later, after the grid has been refreshed.
                        message = _distributionCalculationService.PerforAccountingOfDistributionCalculations(
                            distributionCalculates, calculationParam,
                        (total, progresso, mensagem) =>
                            {
                                // The service callback passes total first, but StepProgress takes
                                // progress first, so the arguments are swapped here.
                                worker.StepProgress(progresso, total, mensagem);
                            });
                    }
                    catch (Exception erro)
                    {
                        // The exception is stored instead of thrown, because an exception thrown
                        // inside DoWork would not reach this method's catch block.
                        excessao = erro;
                    }
                };

                worker.RunWorkerAsync();
                // ShowDialog blocks this method until the progress form closes, so everything
                // below runs after the dialog is dismissed.
                barraDeProgresso.ShowDialog(this);

                // A stored failure skips the grid refresh and goes to the catch block for display.
                if (excessao != null) throw excessao;

                var filtros = GetFilters();
                // The grid keeps the user's other filters but shows only Accounted records, so the
                // calculations just processed appear in the list.
                filtros.Status = DistributionCalculationStatusEnum.Accounted.To<int>();
                FillGrid(filtros);

                // The grid has already been refilled at this point, so whatever the service
                // completed is visible while its message is shown as an error.
                if (!string.IsNullOrEmpty(message))
                {
                    throw new Exception(message);
                }
                ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
            }
            catch (Exception exception)
            {
                this.ShowMessageError(exception, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }

        }

        /// <summary>
        /// Returns the resolved parameter object unchanged when the provision-date checkbox is off.
        /// Otherwise both date fields must be filled, and each empty one throws its own message.
        /// The dates are then copied from EditValue, and NotCreateOrder is set to true.
        /// </summary>
        private IDistributionCalculationParam GetDistributionParameters()
        {
            var calculationParam =
                AppContractOneKernel.Resolve<IDistributionCalculationParam>(this);

            if (!chkUseDateForProvision.Checked)
                return calculationParam;

            if (string.IsNullOrEmpty(dtCalculationTaxDate.Text))
            {
                throw new Exception(i18n("Informar a Data de Lançamento para o documento de provisão"));
            }

            if (string.IsNullOrEmpty(dtCalculationDocDate.Text))
            {
                throw new Exception(i18n("Informar a Data do documento para o documento de provisão"));
            }
            calculationParam.DocDateProvision = dtCalculationDocDate.EditValue.To<DateTime>();
            calculationParam.TaxDateProvision = dtCalculationTaxDate.EditValue.To<DateTime>();
            calculationParam.UseDateForProvision = chkUseDateForProvision.Checked;
            calculationParam.NotCreateOrder = true;


            return calculationParam;
        }

        /// <summary>
        /// Follows the same flow as the accounting action but builds no parameter object; the undo
        /// call receives only the selection and the progress callback.
        /// </summary>
        private void ContextMenuAccountingUndoMnuClick(object sender, EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.DistributionInvestorCalculationAccountingUndo, Obberel.DI.B1.UserPermissions.PermissionType.Execute, true);

                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                var distributionCalculates = GetDistributionCalculationsSelected();

                if (!distributionCalculates.Any())
                {
                    throw new Exception(i18n("Nenhum registro selecionado para desfazer a contabilização."));
                }

                if (!this.ConfirmQuertion(i18n("Deseja desfazer a contabilização das apurações selecionadas")))
                    return;

                // The worker and progress dialog are set up the same way as in the accounting
                // action; the captured exception and message are read only after the dialog
                // closes.
                var worker = new System.ComponentModel.BackgroundWorker();
                var barraDeProgresso = new FormProgressBar(worker, decimal.One.To<int>());
                worker.WorkerReportsProgress = true;
                worker.WorkerSupportsCancellation = true;
                Exception excessao = null;
                string message = string.Empty;
                worker.DoWork += (workSender, workEvent) =>
                {
                    try
                    {
                        message = _distributionCalculationService.UndoPerformAccountingOfDistributionCalculations(
                            distributionCalculates,
                            (total, progresso, mensagem) =>
                            {
                                // The callback's total and progress arguments are swapped here in
                                // the same way, to match the StepProgress argument order.
                                worker.StepProgress(progresso, total, mensagem);
                            });
                    }
                    catch (Exception erro)
                    {
                        excessao = erro;
                    }
                };

                worker.RunWorkerAsync();
                barraDeProgresso.ShowDialog(this);

                // A failure from the undo call is rethrown before the grid is refilled, so the
                // list stays as it was.
                if (excessao != null) throw excessao;

                var filtros = GetFilters();
                // The grid is refilled filtered to Released, the status the records show once
                // their accounting has been undone.
                filtros.Status = DistributionCalculationStatusEnum.Released.To<int>();
                FillGrid(filtros);

                // As in the accounting action, a service message is raised as an error only after
                // the grid has been refreshed.
                if (!string.IsNullOrEmpty(message))
                {
                    throw new Exception(message);
                }

                ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
            }
            catch (Exception exception)
            {
                this.ShowMessageError(exception, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }

        }

        /// <summary>
        /// Applies translated text to the form and its labelled parts. Controls use SetText, while
        /// nav bar groups and items use SetCaption, grouped below by screen area.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            //Manutenção Apurações
            groupBox1.SetText();

            // Tab Apurações Distribuição
            groupBox5.SetText();
            chkUseDateForProvision.SetText();
            chkNotCreateOrder.SetText();
            lbCalculationTaxDate.SetText();
            lbCalculationDocDate.SetText();
            staticText4.SetText();
            staticText5.SetText();
            staticText3.SetText();
            lblEndDate.SetText();
            staticText1.SetText();
            staticText15.SetText();

            //Controle Apurações Distribuição
            navBarControlDistCalc.SetText();
            tabPageDist.SetText();
            xtraTabPage1.SetText();
            xtraTabPage2.SetText();
            gbBeneficiary.SetText();
            staticText2.SetText();

            //Ações de Manutenção
            navBarGroupDistManut.SetCaption();
            navBarItemDistManutSearch.SetCaption();
            navBarItemDistManutCleanFilter.SetCaption();
            navBarItemDistManutFilter.SetCaption();
            navBarItemDistManutOpen.SetCaption();
            navBarItemDistManutNew.SetCaption();
            navBarItemDistManutEdit.SetCaption();
            navBarItemDistManutCancel.SetCaption();
            navBarItemDistManutRemove.SetCaption();

            //Processos
            navBarGroupDistProcess.SetCaption();
            navBarItemDistProcessSearch.SetCaption();
            navBarItemDistProcessCleanFilter.SetCaption();
            navBarItemDistProcessFilter.SetCaption();
            navBarItemDistProcessOpen.SetCaption();
            navBarItemDistProcessCalculated.SetCaption();
            navBarItemDistProcessReleased.SetCaption();
            navBarItemDistProcessDistributed.SetCaption();
            navBarItemDistProcessCalculate.SetCaption();
            navBarItemDistProcessRelease.SetCaption();
            navBarItemDistProcessDistribution.SetCaption();
            navBarItemDistProcessAccounting.SetCaption();

            //Navegação
            navBarGroupMsrApp.SetCaption();
            navBarGroupBilling.SetCaption();
            cmdOk.SetText();
        }


        /// <summary>
        /// Disposes the components container only on an explicit dispose with a container present,
        /// then always calls the base implementation.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
