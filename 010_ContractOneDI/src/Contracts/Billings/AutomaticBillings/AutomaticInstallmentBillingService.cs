/*
 * Runs one pass of automatic installment billing. It returns early when the setting is off.
 * Otherwise it sets the reference day to the server date plus DaysBeforeDue, fetches the eligible
 * installments and processes them one at a time in list order. For each installment it skips
 * non-simple releases, releases the installment, and bills it only if the release succeeded. Every
 * step records its outcome in the single AutomaticBillingSummary passed along and logs it. An
 * exception raised for one installment is caught so the rest still run.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using log4net;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts.Billings.AutomaticBillings;

public class AutomaticInstallmentBillingService : IAutomaticInstallmentBillingService
{
    private static readonly ILog Logger = LogManager.GetLogger(typeof(AutomaticInstallmentBillingService));
    private readonly IAutomaticInstallmentBillingQuery _query;
    private readonly IReleaseInstallmentService _releaseInstallmentService;
    private readonly IBillingInstallmentSimpleService _billingInstallmentSimpleService;

    public AutomaticInstallmentBillingService(
        IAutomaticInstallmentBillingQuery query,
        IReleaseInstallmentService releaseInstallmentService,
        IBillingInstallmentSimpleService billingInstallmentSimpleService)
    {
        _query = query;
        _releaseInstallmentService = releaseInstallmentService;
        _billingInstallmentSimpleService = billingInstallmentSimpleService;
    }

    /// <summary>
    /// When the run is disabled it returns an all-zero summary without reading the date. Worked
    /// example: a server time of 14:30 on the 10th with DaysBeforeDue 5 gives midnight of the 15th.
    /// A negative setting moves the reference day earlier.
    /// </summary>
    public async Task<AutomaticBillingSummary> Execute()
    {
        var summary = new AutomaticBillingSummary();
        var parameters = _query.GetParameters();

        if (!parameters.Enabled)
        {
            Logger.Info(i18n("Faturamento automático de parcelas desabilitado nos Parâmetros Gerais. Nenhuma parcela será processada."));
            return summary;
        }

        var referenceDate = _query.GetServerDate().Date.AddDays(parameters.DaysBeforeDue);
        var installments = _query.GetInstallmentsDueOn(referenceDate);

        summary.Found = installments.Count;
        Logger.Info(i18n("Faturamento automático: {0} parcela(s) elegível(is) com data de referência {1:dd/MM/yyyy}.", installments.Count, referenceDate));

        // Each installment is awaited before the next starts, so releases and billings never
        // overlap.
        foreach (var installment in installments)
            await ProcessInstallment(installment, summary);

        Logger.Info(i18n("Faturamento automático concluído: {0} liberada(s), {1} faturada(s), {2} ignorada(s), {3} com falha.",
            summary.Released, summary.Billed, summary.Skipped, summary.Failed));

        return summary;
    }

    /// <summary>
    /// A skipped installment counts only in Skipped. A failed release counts in Failed. A release
    /// that succeeds and then fails billing counts in both Released and Failed, so Skipped +
    /// Released + Billed + Failed can exceed Found.
    /// </summary>
    private async Task ProcessInstallment(AutomaticInstallmentToRelease installment, AutomaticBillingSummary summary)
    {
        try
        {
            if (!installment.IsSimpleRelease())
            {
                summary.Skipped++;
                Logger.Warn(i18n("Parcela Nº [{0}] do contrato [{1}] não foi liberada: o parceiro está configurado com liberação agrupada ou parcial e o faturamento automático trata somente liberação simples.",
                    installment.InstallmentId, installment.ContractId));
                return;
            }

            // A false result means the failure was already counted and logged, and billing is not
            // attempted.
            if (!await Release(installment, summary))
                return;

            await Bill(installment, summary);
        }
        catch (System.Exception ex)
        {
            summary.Failed++;
            Logger.Error(i18n("Erro ao processar a parcela Nº [{0}] do contrato [{1}]: {2}",
                installment.InstallmentId, installment.ContractId, ex.Message), ex);
        }
    }

    /// <summary>
    /// Sends one installment as a single-item batch with the Installment address type and no source
    /// grouping. It returns true only when the response carries no error.
    /// </summary>
    private async Task<bool> Release(AutomaticInstallmentToRelease installment, AutomaticBillingSummary summary)
    {
        var document = new DocumentToAllowDto
        {
            DocumentToAllowId = installment.InstallmentId,
            ContractId = installment.ContractId,
            AddressType = AddressTypeEnum.Installment,
            DueDate = installment.DueDate,
            CardCode = installment.CardCode,
            ReleaseInstallmentTypeEnum = installment.ReleaseInstallmentType
        };

        // NoProgress serves as the progress callback, because this run reports no progress.
        var response = await _releaseInstallmentService.AllowBilling(
            NoProgress,
            new[] { document },
            sourceGroup: false);

        if (response.HasError())
        {
            summary.Failed++;
            Logger.Error(i18n("Parcela Nº [{0}] do contrato [{1}] não foi liberada: {2}",
                installment.InstallmentId, installment.ContractId, GetErrors(response)));
            return false;
        }

        summary.Released++;
        Logger.Info(i18n("Parcela Nº [{0}] do contrato [{1}] liberada.", installment.InstallmentId, installment.ContractId));
        return true;
    }

    private async Task Bill(AutomaticInstallmentToRelease installment, AutomaticBillingSummary summary)
    {
        // The installment's measurement documents waiting for billing are billed with the ERP
        // document; a response with no entry means none was waiting, which counts as a failure.
        var response = await _billingInstallmentSimpleService.GenerateBillingAccounts(
            installment.ContractId, installment.InstallmentId, null, true, new List<int>());
        // Both an error response and an empty result list count as failure; the logged reason
        // tells the two cases apart.
        if (response.HasError() || response.result.Count == 0)
        {
            summary.Failed++;
            var reason = response.HasError()
                ? i18n("Motivo: falha no faturamento.") + " " + GetErrors(response)
                : i18n("Motivo: nenhum pedido pendente para faturar.");
            Logger.Error(i18n("Pedido da parcela Nº [{0}] do contrato [{1}] não foi faturado: {2}",
                installment.InstallmentId, installment.ContractId, reason));
            return;
        }

        summary.Billed++;
        Logger.Info(i18n("Pedido da parcela Nº [{0}] do contrato [{1}] faturado normalmente.",
            installment.InstallmentId, installment.ContractId));
    }

    /// <summary>
    /// Discards the percentage the release service reports.
    /// </summary>
    private static void NoProgress(int percent)
    {
    }

    /// <summary>
    /// Keeps the entries whose type equals the name of MessageType.Error and uses the description,
    /// or the title when the description is null. Errors "A" and a title-only "B" give "A | B". A
    /// response with no errors gives an empty string.
    /// </summary>
    private static string GetErrors(ContractOne.Domain.Exceptions.ContractOneResultResponse response)
    {
        var errors = response.result
            .Where(r => r.type == ContractOne.Domain.Enums.MessageType.Error.ToString())
            .Select(r => r.description ?? r.title);

        return string.Join(" | ", errors);
    }
}
