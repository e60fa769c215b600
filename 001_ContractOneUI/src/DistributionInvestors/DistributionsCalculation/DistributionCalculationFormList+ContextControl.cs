/*
 * Builds the nav-bar context menus for the release, distribution and accounting steps of the
 * selected distribution calculations, and handles their menu items. Each menu builder hit-tests
 * the mouse location held in CurrentMouseEventArgs against navBarControlDistCalc. If the point is
 * on a link, it pops up a ContextMenuStrip beside that link, with each item wired to a click
 * handler. The handlers that change state share one flow: check permission, read the grid
 * selection, confirm, run the service call on a BackgroundWorker behind a modal FormProgressBar,
 * rethrow any captured exception, reload the grid, and treat a non-empty service message as an
 * error. The report handlers turn the selected ids into an XtraReport and open it in a
 * ReportModelManagerForm.
 */
using ContractOne.UI.XtraReports.Rents;
using ContractOne.Common.Localizations;
using ContractOne.DI.DistributionInvestors;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.Reports.Rents;
using ContractOne.DI.Reports.Rents.ExpectedRentRatio;
using ContractOne.DI.Reports.Rents.ProvisionedRentPaymentRatio;
using ContractOne.UI.DistributionInvestors.AccountingScenarios;
using ContractOne.UI.Helpers;
using ContractOne.UI.ProgressBars;
using ContractOne.UI.Properties;
using ContractOne.UI.Reports;
using DevExpress.XtraNavBar;
using DevExpress.XtraReports.UI;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.DistributionInvestors.DistributionsCalculation;

public partial class DistributionCalculationFormList
{
    /// <summary>
    /// Builds the release menu with three items: release, undo release and the expected rent
    /// payment report. Nothing is shown unless the stored mouse location falls on a nav-bar link.
    /// </summary>
    private void CreateContextMenuReleaseForLink()
    {
        var navBarControl = navBarControlDistCalc;
        // CalcHitInfo takes the point in the nav bar's own client coordinates and reports what
        // lies under it.
        var navBarHitInfo = navBarControl.CalcHitInfo(CurrentMouseEventArgs.Location);

        // A point on a group header or on empty space returns silently, so no menu appears and no
        // error is raised.
        if (!navBarHitInfo.InLink) return;
        var linkInfo = navBarControl.GetViewInfo().GetLinkInfo(navBarHitInfo.Link);
        // The menu is anchored at the top-right corner of the link. It is converted to screen
        // coordinates because ContextMenuStrip.Show(int, int) expects screen coordinates.
        var pt = new Point(linkInfo.Bounds.Right, linkInfo.Bounds.Y);
        pt = navBarControl.PointToScreen(pt);
        ContextMenuStrip menu = new();
        // Items appear in the order they are added. Each constructor binds its image and its click
        // handler, and the image is looked up in imgColl by file name.
        menu.Items.Add(new ToolStripMenuItem(ContractOne.Common.Localizations.LanguageExtension.i18n("Liberar"),
                                             imgColl.Images["release.png"],
                                             ContextMenuReleaseMnuClick));
        menu.Items.Add(new ToolStripMenuItem(ContractOne.Common.Localizations.LanguageExtension.i18n("Desfazer Liberação"),
                                             imgColl.Images["releaseUndo.png"],
                                             ContextMenuReleaseUndoMnuClick));
        menu.Items.Add(new ToolStripMenuItem(ContractOne.Common.Localizations.LanguageExtension.i18n("Pagto Previsto Aluguel"),
                                             imgColl.Images["previewAccounting.png"],
                                             ContextMenuReleaseReportClick));
        menu.Show(pt.X, pt.Y);
    }

    /// <summary>
    /// Requires only that at least one selected calculation is Released. The ids of every selected
    /// row still go to the service, so a selection of three rows with one Released passes and sends
    /// three ids.
    /// </summary>
    private XtraReport GetExpectedRentPaymentReport()
    {
        var distributions = GetDistributionCalculationsSelected();

        var contractDistributionStatusExists = distributions.Any(x => x.StatusEnum == DistributionCalculationStatusEnum.Released);

        if (!contractDistributionStatusExists)
        {
            // This exception goes to the catch in ContextMenuReleaseReportClick, which shows it
            // through ShowMessageError.
            throw new Exception(ContractOne.Common.Localizations.LanguageExtension.i18n("Nenhum registro com status de liberado selecionado para imprimir os pagamento previsto de aluguel."));
        }

        var distributionIds = distributions.Select(x => x.Id).ToList();

        var rentParameter = new RentParameter { DistributionIds = distributionIds };
        var service = new ExpectedRentRatioReportService();
        // The type argument of FillReports fixes the row type, and the report is constructed from
        // that result.
        var expectedRentRatios = service.FillReports<ExpectedRentRatioResult>(rentParameter);
        var report = new ExpectedRentPaymentXtraReport(expectedRentRatios);
        return report;
    }

    /// <summary>
    /// Checks permission, sets the wait cursor and builds the report on the UI thread. The report
    /// form is shown non-modally, so the finally block restores the cursor as soon as the form
    /// opens.
    /// </summary>
    private void ContextMenuReleaseReportClick(object sender, EventArgs e)
    {
        try
        {
            Permission.HasPermission(Security.DistributionInvestorCalculationReleaseReport, PermissionType.Select);
            this.SetCursor(Cursors.WaitCursor);
            var report = GetExpectedRentPaymentReport();
            new ReportModelManagerForm(report).Show();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
        finally
        {
            this.SetCursor(Cursors.Default);
        }
    }

    /// <summary>
    /// Releases the selected calculations. The service call runs on a worker thread while a modal
    /// progress dialog blocks this method.
    /// </summary>
    private void ContextMenuReleaseMnuClick(object sender, EventArgs e)
    {
        try
        {
            Permission.HasPermission(Security.DistributionInvestorCalculationRelease, PermissionType.Select);
            this.SetCursor(Cursors.WaitCursor);
            var distributionCalculates = GetDistributionCalculationsSelected();

            // An empty selection is rejected before the user is asked to confirm.
            if (!distributionCalculates.Any())
            {
                throw new Exception(ContractOne.Common.Localizations.LanguageExtension.i18n("Nenhum registro selecionado para liberação."));
            }

            // Declining returns early; the finally block still restores the default cursor.
            if (!this.ConfirmQuertion(ContractOne.Common.Localizations.LanguageExtension.i18n("Deseja liberar as apurações selecionadas?")))
                return;

            // The parameters are read on the UI thread before the worker starts, so the background
            // lambda only uses the captured value.
            var calculationParam = GetDistributionParameters();

            var worker = new BackgroundWorker();
            // The progress form receives the worker so it can follow its progress. The second
            // argument is the integer 1.
            var formBarraDeProgresso = new FormProgressBar(worker, decimal.One.To<int>());

            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;

            // These captured locals carry the result and any failure out of DoWork, which runs on
            // a thread-pool thread. An exception caught inside the lambda never reaches the
            // worker's own Error handling.
            Exception? excessao = null;
            string message = string.Empty;
            worker.DoWork += (workSender, workEvent) =>
            {
                try
                {
                    // The service reports progress as (total, progresso, mensagem). The lambda
                    // passes these on to worker.StepProgress, reordered as (progresso, total,
                    // mensagem).
                    message = _distributionCalculationService.ReleaseDistributionCalculations(distributionCalculates,
                        calculationParam,
                        (total, progresso, mensagem) => worker.StepProgress(progresso, total, mensagem));
                }
                catch (Exception ex)
                {
                    excessao = ex;
                }
            };

            // The worker is started before the dialog opens. ShowDialog then blocks here, so the
            // checks below run only after the progress dialog has closed.
            worker.RunWorkerAsync();
            formBarraDeProgresso.ShowDialog(this);

            // Rethrowing on the UI thread sends the worker's failure to this method's catch and
            // ShowMessageError. FillGrid and the success message are skipped.
            if (excessao != null)
                throw excessao;
            // The grid is reloaded before the message check, so rows the service already changed
            // are shown even when the message is then raised as an error.
            FillGrid();
            if (!string.IsNullOrEmpty(message))
            {
                // A non-empty message from the service counts as a failure: it is shown as an
                // error and the success message is skipped.
                throw new Exception(message);
            }

            ShowSucessfullMessage(ContractOne.Common.Localizations.LanguageExtension.i18n("Operação realizada com sucesso."));
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
        finally
        {
            this.SetCursor(Cursors.Default);
        }
    }

    /// <summary>
    /// Undoes release for the selected calculations, following the same worker and progress-dialog
    /// flow as release. No distribution parameters are read.
    /// </summary>
    private void ContextMenuReleaseUndoMnuClick(object sender, EventArgs e)
    {
        try
        {
            Permission.HasPermission(Security.DistributionInvestorCalculationReleaseUndo, PermissionType.Select);
            this.SetCursor(Cursors.WaitCursor);
            var distributionCalculates = GetDistributionCalculationsSelected();

            if (!distributionCalculates.Any())
            {
                throw new Exception(ContractOne.Common.Localizations.LanguageExtension.i18n("Nenhum registro selecionado para desfazer liberação."));
            }

            if (!this.ConfirmQuertion(ContractOne.Common.Localizations.LanguageExtension.i18n("Deseja desfazer a liberação das apurações selecionadas?")))
                return;

            var worker = new BackgroundWorker();
            var formBarraDeProgresso = new FormProgressBar(worker, decimal.One.To<int>());

            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;

            Exception? excessao = null;
            string message = string.Empty;
            worker.DoWork += (workSender, workEvent) =>
            {
                try
                {
                    // The third argument is fixed to false here; progress goes through the same
                    // reordered callback.
                    message = _distributionCalculationService.UndoReleaseDistributionCalculations(distributionCalculates,
                        (total, progresso, mensagem) => worker.StepProgress(progresso, total, mensagem), false);
                }
                catch (Exception ex)
                {
                    excessao = ex;
                }
            };

            worker.RunWorkerAsync();
            formBarraDeProgresso.ShowDialog(this);

            if (excessao != null)
                throw excessao;
            // The grid is reloaded with the filters it already had, with no status override.
            FillGrid();
            if (!string.IsNullOrEmpty(message))
            {
                throw new Exception(message);
            }

            ShowSucessfullMessage(ContractOne.Common.Localizations.LanguageExtension.i18n("Operação realizada com sucesso."));
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
        finally
        {
            this.SetCursor(Cursors.Default);
        }
    }

    // DISTRIBUTION

    private void navBarItemDistProcessDistribution_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            // Errors while building the menu are shown to the user instead of escaping the nav-bar
            // event.
            CreateContextMenuDistributionForLink();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// Builds the distribution menu with four items: distribute, distribution log, undo
    /// distribution and the provisioned rent payment report.
    /// </summary>
    private void CreateContextMenuDistributionForLink()
    {
        var navBarControl = navBarControlDistCalc;
        var navBarHitInfo = navBarControl.CalcHitInfo(CurrentMouseEventArgs.Location);

        if (!navBarHitInfo.InLink) return;
        var linkInfo = navBarControl.GetViewInfo().GetLinkInfo(navBarHitInfo.Link);
        var pt = new Point(linkInfo.Bounds.Right, linkInfo.Bounds.Y);
        pt = navBarControl.PointToScreen(pt);
        ContextMenuStrip menu = new();
        menu.Items.Add(new ToolStripMenuItem(ContractOne.Common.Localizations.LanguageExtension.i18n("Distribuir"),
                                             imgColl.Images["distribution.png"],
                                             ContextMenuDistributionMnuClick));


        // This item's text is not passed through i18n, and its icon comes from Resources.logicon
        // instead of imgColl.
        menu.Items.Add(new ToolStripMenuItem("Log Distribuição",
                                             Resources.logicon,
                                             ContextMenuDistributionLogClick));

        menu.Items.Add(new ToolStripMenuItem(ContractOne.Common.Localizations.LanguageExtension.i18n("Desfazer Distribuição"),
                                             imgColl.Images["distributionUndo.png"],
                                             ContextMenuDistributionUndoMnuClick));

        menu.Items.Add(new ToolStripMenuItem(ContractOne.Common.Localizations.LanguageExtension.i18n("Pagto Provisionado Aluguel"),
                                             imgColl.Images["previewAccounting.png"],
                                             ContextMenuDistributionReportClick));
        menu.Show(pt.X, pt.Y);
    }

    /// <summary>
    /// Checks the distribute-report permission, builds the provisioned rent report and opens it
    /// non-modally. Failures are shown via ShowMessageError.
    /// </summary>
    private void ContextMenuDistributionReportClick(object sender, EventArgs e)
    {
        try
        {
            Permission.HasPermission(Security.DistributionInvestorCalculationDistributeReport, PermissionType.Select);
            this.SetCursor(Cursors.WaitCursor);
            var report = GetProvisionedRentPaymentReport();
            new ReportModelManagerForm(report).Show();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
        finally
        {
            this.SetCursor(Cursors.Default);
        }
    }

    /// <summary>
    /// Passes if any selected row is AccountingPosted or Distributed. All selected ids are then
    /// sent, including rows in other states.
    /// </summary>
    private XtraReport GetProvisionedRentPaymentReport()
    {
        var distributions = GetDistributionCalculationsSelected();

        var contractDistributionStatusExists = distributions.Any(x => x.StatusEnum == DistributionCalculationStatusEnum.AccountingPosted
                                                                 || x.StatusEnum == DistributionCalculationStatusEnum.Distributed);

        if (!contractDistributionStatusExists)
        {
            throw new Exception(ContractOne.Common.Localizations.LanguageExtension.i18n("Nenhum registro com status de distribuído/contabilizado selecionado para imprimir os pagamentos provisionados de aluguel."));
        }

        var distributionIds = distributions.Select(x => x.Id).ToList();

        var rentParameter = new RentParameter { DistributionIds = distributionIds };
        var service = new ProvisionedRentPaymentRatioReportService();
        var provisionedRentRatios = service.FillReports<ProvisionedRentPaymentRatioResult>(rentParameter);
        var report = new ProvisionedRentPaymentXtraReport(provisionedRentRatios);
        return report;
    }

    /// <summary>
    /// The handler is declared async but runs straight through on the UI thread. It follows the
    /// same confirm, worker and dialog sequence as release.
    /// </summary>
    private async void ContextMenuDistributionMnuClick(object sender, EventArgs e)
    {

        try
        {
            Permission.HasPermission(Security.DistributionInvestorCalculationDistribute, PermissionType.Select);
            this.SetCursor(Cursors.WaitCursor);
            var distributionCalculates = GetDistributionCalculationsSelected();

            if (!distributionCalculates.Any())
            {
                throw new Exception(ContractOne.Common.Localizations.LanguageExtension.i18n("Nenhum registro selecionado para distribuição."));
            }

            if (!this.ConfirmQuertion(ContractOne.Common.Localizations.LanguageExtension.i18n("Deseja realizar a distribuição das apurações selecionadas?")))
                return;

            var calculationParam = GetDistributionParameters();

            var worker = new BackgroundWorker();
            var formBarraDeProgresso = new FormProgressBar(worker, decimal.One.To<int>());

            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;

            Exception? excessao = null;
            string message = string.Empty;
            worker.DoWork += (workSender, workEvent) =>
            {
                try
                {
                    // .Result blocks the worker thread until the returned task completes. A
                    // failure in the task arrives here as an AggregateException, and that wrapper
                    // is what gets captured and rethrown.
                    message = _distributionCalculationService.PerformDistributionOfDistributionCalculations(distributionCalculates,
                        calculationParam,
                        (total, progresso, mensagem) => worker.StepProgress(progresso, total, mensagem)).Result;
                }
                catch (Exception ex)
                {
                    excessao = ex;
                }
            };

            worker.RunWorkerAsync();
            formBarraDeProgresso.ShowDialog(this);

            if (excessao != null)
                throw excessao;

            // The current filters are reused with Status overridden to the integer value of
            // Distributed, so after distributing the grid lists Distributed calculations.
            var filters = GetFilters();
            filters.Status = DistributionCalculationStatusEnum.Distributed.To<int>();
            FillGrid(filters);
            if (!string.IsNullOrEmpty(message))
            {
                throw new Exception(message);
            }

            ShowSucessfullMessage(ContractOne.Common.Localizations.LanguageExtension.i18n("Operação realizada com sucesso."));
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
        finally
        {
            this.SetCursor(Cursors.Default);
        }
    }

    /// <summary>
    /// Opens the history form for one row taken from viewDistribCalc.GetSelected, not for the
    /// multi-selection used elsewhere. No permission is checked. With no row selected, a status-bar
    /// message is shown instead of an error.
    /// </summary>
    private void ContextMenuDistributionLogClick(object sender, EventArgs e)
    {
        try
        {
            var item = viewDistribCalc.GetSelected<DistributionCalculation>();

            if (item is null)
            {
                SetTextOnStatusBar(ContractOne.Common.Localizations.LanguageExtension.i18n("Nenhuma linha selecionada"));
                return;
            }

            // The history form is keyed only by the calculation's Id and shown non-modally, so
            // several can be open at once.
            DistributionCalculationHistForm logIten = new(item.Id);
            logIten.Show();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// Undoes distribution for the selected calculations. Besides the confirmation, it asks for the
    /// cancellation date choice before any background work starts.
    /// </summary>
    private void ContextMenuDistributionUndoMnuClick(object sender, EventArgs e)
    {
        try
        {
            Permission.HasPermission(Security.DistributionInvestorCalculationDistributeUndo, PermissionType.Select);
            this.SetCursor(Cursors.WaitCursor);
            var distributionCalculates = GetDistributionCalculationsSelected();

            if (!distributionCalculates.Any())
            {
                throw new Exception(ContractOne.Common.Localizations.LanguageExtension.i18n("Nenhum registro selecionado para desfazer a distribuição."));
            }

            if (!this.ConfirmQuertion(ContractOne.Common.Localizations.LanguageExtension.i18n("Deseja desfazer a distribuição das apurações selecionadas.")))
                return;

            DistributionCancelationReasonDateForm cancelationReasonDateForm = new();
            // Any result other than OK, such as closing the dialog, aborts with an error message,
            // and no worker is created.
            if (cancelationReasonDateForm.ShowDialog(this) != DialogResult.OK)
            {
                throw new Exception(ContractOne.Common.Localizations.LanguageExtension.i18n("Operação abortada! Não foi escolhido o tipo de data para o cancelamento dos documentos!"));
            }

            var worker = new BackgroundWorker();
            var formBarraDeProgresso = new FormProgressBar(worker, decimal.One.To<int>());

            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;

            Exception? excessao = null;
            string message = string.Empty;

            worker.DoWork += (workSender, workEvent) =>
            {
                try
                {
                    // CancelationOnDocDate is read on the worker thread from the dialog object,
                    // which has already closed but still holds the user's choice.
                    message = _distributionCalculationService.UndoPerformDistributionOfDistributionCalculations(distributionCalculates,
                        (total, progresso, mensagem) => worker.StepProgress(progresso, total, mensagem),
                        cancelationReasonDateForm.CancelationOnDocDate);
                }
                catch (Exception ex)
                {
                    excessao = ex;
                }
            };

            worker.RunWorkerAsync();

            formBarraDeProgresso.ShowDialog(this);

            if (excessao != null)
                throw excessao;

            // After undoing, the grid is reloaded with Status forced to Released, so it lists
            // Released calculations.
            var filters = GetFilters();
            filters.Status = DistributionCalculationStatusEnum.Released.To<int>();
            FillGrid(filters);
            if (!string.IsNullOrEmpty(message))
            {
                throw new Exception(message);
            }

            ShowSucessfullMessage(ContractOne.Common.Localizations.LanguageExtension.i18n("Operação realizada com sucesso."));
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
        finally
        {
            this.SetCursor(Cursors.Default);
        }
    }

    private void navBarItemDistProcessAccounting_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            CreateContextMenuAccountingForLink();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// Builds the accounting menu with three items: preview accounting, post accounting and undo
    /// accounting.
    /// </summary>
    private void CreateContextMenuAccountingForLink()
    {
        var navBarControl = navBarControlDistCalc;
        var navBarHitInfo = navBarControl.CalcHitInfo(CurrentMouseEventArgs.Location);

        if (!navBarHitInfo.InLink) return;
        var linkInfo = navBarControl.GetViewInfo().GetLinkInfo(navBarHitInfo.Link);
        var pt = new Point(linkInfo.Bounds.Right, linkInfo.Bounds.Y);
        pt = navBarControl.PointToScreen(pt);
        ContextMenuStrip menu = new();
        menu.Items.Add(new ToolStripMenuItem(ContractOne.Common.Localizations.LanguageExtension.i18n("Visualizar Pré Contabilização"),
                                             imgColl.Images["previewAccounting.png"],
                                             ContextMenuPreviewAccountingMnuClick));

        menu.Items.Add(new ToolStripMenuItem(ContractOne.Common.Localizations.LanguageExtension.i18n("Contabilizar"),
                                             imgColl.Images["accounting.png"],
                                             ContextMenuAccountingMnuClick));
        menu.Items.Add(new ToolStripMenuItem(ContractOne.Common.Localizations.LanguageExtension.i18n("Desfazer Contabilização"),
                                             imgColl.Images["accountingUndo.png"],
                                             ContextMenuAccountingUndoMnuClick));

        // Disposal is queued with BeginInvoke so it runs after the Closed event has finished, not
        // while the menu is still raising it.
        menu.Closed += (closedSender, closedArgs) => BeginInvoke(new Action(menu.Dispose));
        menu.Show(pt.X, pt.Y);
    }

    /// <summary>
    /// Previews accounting without a confirmation or a worker. The service call runs synchronously
    /// on the UI thread under the wait cursor.
    /// </summary>
    private void ContextMenuPreviewAccountingMnuClick(object sender, EventArgs e)
    {
        try
        {
            Permission.HasPermission(Security.DistributionInvestorCalculationAccounting, PermissionType.Select);
            this.SetCursor(Cursors.WaitCursor);
            var distributionCalculates = GetDistributionCalculationsSelected();

            // An empty selection raises this message, and nothing is previewed.
            if (!distributionCalculates.Any())
            {
                throw new Exception(ContractOne.Common.Localizations.LanguageExtension.i18n("Nenhum cenário contábil associado aos contratos foi encontrado para a contabilização."));
            }

            var calculationParam = GetDistributionParameters();

            // The selection is known to be non-empty here. Only its first element is previewed, so
            // with two rows selected the second is ignored.
            var distributionCalculation = distributionCalculates.FirstOrDefault();

            // The service returns a pair; Item1 and Item2 go to the preview form in that order,
            // and the form is shown modally.
            var accountingAndPrejudices = _distributionCalculationService.PreviewDistributionAccounting(distributionCalculation, calculationParam);

            var form = new PreviewDistributionAccountingForm(accountingAndPrejudices.Item1, accountingAndPrejudices.Item2);

            form.ShowDialog(this);
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
        finally
        {
            this.SetCursor(Cursors.Default);
        }
    }

}
