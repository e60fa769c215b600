/*
 * Splits a base amount among condominium distribution lines grouped by undertaking, fills each
 * line's transfer value and document total, and checks the results, reporting problems as
 * notifications instead of throwing. CalcDistributionValue is the entry point. It gives each
 * undertaking its percentage share of the base value and moves any gap between the summed shares
 * and the base onto the last undertaking group. It then runs the transfer calculation and the
 * final total check. Notifications and HasCalcIndexSumExceeded stay on the instance across calls,
 * and ClearAllNotifications empties only the notifications.
 */
using ContractOne.Common.Notifications;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumDistributions;

namespace ContractOne.DI.Contracts.Billings.Services.CondominiumDistributions;

public class CondominiumDistributionCalcService : NotificationContext, ICondominiumDistributionCalcService
{
    public IReadOnlyCollection<Notification> NotificationsCtx => Notifications;
    public bool HasCtxNotifications => HasNotifications;

    public void ClearAllNotifications() => ClearNotifications();

    /// <summary>
    /// Set to true when the summed DocTotal differs from the base value, even when that mismatch is
    /// allowed; nothing here sets it back to false.
    /// </summary>
    public bool HasCalcIndexSumExceeded { get; private set; }

    /// <summary>
    /// Calcula DocTotal, DistributionValue, CalculationIndex, Base, TransferValue e ReleaseValue do modelo
    /// </summary>
    /// <param name="distributions"></param>
    /// <param name="baseValue"></param>
    /// <param name="allowSumOfOwnersValuesSmallerThanTotalToRelease"></param>
    public void CalcDistributionValue(
        List<CondominiumDistribution> distributions,
        decimal baseValue,
        bool allowSumOfOwnersValuesSmallerThanTotalToRelease
    )
    {
        // An empty list leaves every value untouched and raises no notification.
        if (!distributions.Any()) return;
        var distGroupedUnd = distributions.GroupBy(c => c.UndertakingId);
        var distTotalByGroup = 0m;

        foreach (var byUndertaking in distGroupedUnd)
        {
            decimal distributionValue;
            var firstItemByUndertaking = byUndertaking.FirstOrDefault();
            var itemsByUndertaking = byUndertaking.ToList();

            // Only the first line's percentage is checked and used for the whole group; a zero
            // percentage skips the group, leaving its DistributionValue unchanged and out of the
            // running total.
            if (!IsValidDistributionPrct(itemsByUndertaking.FirstOrDefault(), itemsByUndertaking)) continue;


            // Every line of the undertaking gets the same share, for example a base of 200 at 25%
            // gives 50 on each line.
            distributionValue = baseValue * (firstItemByUndertaking.DistributionPrct / 100);
            distTotalByGroup += distributionValue;
            itemsByUndertaking.ForEach(c => c.DistributionValue = distributionValue);
        }

        /* NOTE:
            O trecho do código abaixo apresenta um erro causado por arredondamento onde,
            normalmente, sobrará o valor de um centavo de erro no ultimo arredondamento.
            Isto ocorre quando temos apenas um CC em uma distribuição. Este erro,
            no entanto, pode ser também causado por arredondamento em CCs esparsos, no
            entanto, sendo a distribuição dado 100% para o CC, temos um erro de um centavo.

            baseTotalValue = 63.98; distTotalByGroup: 63.99
        */
        CorrectValueOfLastGroupedDistByUndertaking(distTotalByGroup, baseValue, distGroupedUnd);


        // Runs after the correction, so each BaseValue copies the corrected DistributionValue.
        CalcTransferValue(distributions, allowSumOfOwnersValuesSmallerThanTotalToRelease);

        // DocTotal is summed only after CalcTransferValue has set it on every line.
        ValidDistributionValues(distributions, baseValue, allowSumOfOwnersValuesSmallerThanTotalToRelease);
    }

    /// <summary>
    /// Calcula os valores para repasse do rateio
    /// </summary>
    /// <param name="distributions"></param>
    private void CalcTransferValue(List<CondominiumDistribution> distributions, bool allowSumOfOwnersValuesSmallerThanTotalToRelease)
    {
        var isExtraCost = false;
        var groupedUndertakings = distributions.GroupBy(c => c.UndertakingId);
        foreach (var undertakingGroup in groupedUndertakings)
        {
            var firstUndertaking = undertakingGroup.FirstOrDefault();
            var calculationIndes = decimal.One;
            var calculationIndesByUndertaking = 0m;
            var groupByDistProduct = undertakingGroup.GroupBy(c => c.ProductId);
            foreach (var distByProduct in groupByDistProduct)
            {
                var fistDistByProduct = distByProduct.FirstOrDefault();
                // isExtraCost ends up holding the value from the undertaking's last product group,
                // so only that group decides whether the index check below applies.
                isExtraCost = fistDistByProduct.IsSourceExtraCost();
                // Only the first line of each product adds its CalculationIndex, so the sum holds
                // one index per product.
                calculationIndesByUndertaking += fistDistByProduct.CalculationIndex;
                foreach (var dist in distByProduct)
                {
                    // Each line's BaseValue is overwritten with its distribution value before its
                    // transfer value and document total are computed, in that order.
                    dist.BaseValue = dist.DistributionValue;
                    dist.CalcTransferValue();
                    dist.CalcDocTotal();
                }
            }

            // With the flag set, an index sum other than 1 is accepted without a notification.
            if (allowSumOfOwnersValuesSmallerThanTotalToRelease) continue;

            // The sum must equal exactly 1: indexes 0.6 and 0.4 pass, while 0.6 and 0.5 add a
            // notification naming the undertaking.
            if (isExtraCost is false && calculationIndesByUndertaking != calculationIndes)
                AddNotification(
                    "CalculationIndex",
                    $"Somatório do índice de cálculo (Distribuição) para a empresa [{firstUndertaking.UndertakingCode}]-[{firstUndertaking.UndertakingName}] é diferente de 1."
                );
        }
    }

    /// <summary>
    /// Corrigi arredondamento na distribuição das empresas
    /// </summary>
    /// <param name="distTotalByGroup"></param>
    /// <param name="baseValue"></param>
    /// <param name="distGroupedUnd"></param>
    private static void CorrectValueOfLastGroupedDistByUndertaking(
        decimal distTotalByGroup,
        decimal baseValue,
        IEnumerable<IGrouping<int, CondominiumDistribution>> distGroupedUnd
    )
    {
        decimal enumDistByUndertaking;
        var zero1 = 0m;


        if (zero1.Equals(distGroupedUnd.Count())) return;

        // A positive result means the shares overshoot the base: a base of 100 split 60% and 50%
        // gives 110, so each line of the last group drops from 50 to 40.
        enumDistByUndertaking = distTotalByGroup - baseValue;
        var zero2 = 0m;

        if (zero2.Equals(enumDistByUndertaking)) return;

        // Last re-enumerates the deferred grouping and takes the group whose undertaking appeared
        // last in the list.
        var lastByUndertaking = distGroupedUnd.Last();
        foreach (var item in lastByUndertaking)
        {
            item.DistributionValue -= enumDistByUndertaking;
        }
    }

    private void ValidDistributionValues(
        List<CondominiumDistribution> distributions,
        decimal baseValue,
        bool allowSumOfOwnersValuesSmallerThanTotalToRelease
    )
    {
        var distTotal = distributions.Sum(p => p.DocTotal);

        // The comparison is exact, so a single leftover cent in the summed DocTotal counts as a
        // mismatch.
        if (baseValue != distTotal)
        {
            HasCalcIndexSumExceeded = true;

            if (allowSumOfOwnersValuesSmallerThanTotalToRelease) return;

            AddNotification(
                "DistributionTotal",
                "Somatório a repassar aos proprietários é diferente do total a liberar dos itens/linhas."
            );
        }
    }

    private bool IsValidDistributionPrct(
        CondominiumDistribution distribution,
        List<CondominiumDistribution> distributions
    )
    {
        var zeroDistPrct = 0m;

        // A zero percentage adds one notification per line of the group, keyed by the undertaking
        // code, or an empty key when the code is null.
        if (zeroDistPrct.Equals(distribution.DistributionPrct))
        {
            distributions
                .ForEach(c =>
                    AddNotification(
                        c.UndertakingCode ?? "",
                        $"Não definido % para distribuição referente a empresa [{c.UndertakingCode}]-[{c.UndertakingName}]"
                    )
                );

            return false;
        }

        return true;
    }
}
