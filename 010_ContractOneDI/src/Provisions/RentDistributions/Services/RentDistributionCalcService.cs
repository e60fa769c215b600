/*
 * Splits a base value across undertakings by percentage, then across each undertaking's products
 * by weight, recording problems as notifications instead of throwing. CalcDistributionValue drives
 * the sequence: values per undertaking, a correction on the last undertaking, transfer values per
 * product, then a check that the rent totals add back up to the base value. The steps share state
 * only through the RentDistribution objects they change and the inherited notifications.
 */
using ContractOne.Common.Notifications;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Provisions.RentDistributions.Services
{
    public class RentDistributionCalcService : NotificationContext, IRentDistributionCalcService
    {
        public IReadOnlyCollection<Notification> NotificationsCtx => Notifications;
        public bool HasCtxNotifications => HasNotifications;

        public void ClearAllNotifications() => ClearNotifications();

        /// <summary>
        /// Example: a base of 100 with three undertakings at 33.33% gives 33.33 each, a total of
        /// 99.99. The correction then raises the last one to 33.34, so the split sums to 100.
        /// </summary>
        public void CalcDistributionValue(List<RentDistribution> rentDistributions, decimal baseValue)
        {
            var rentDistGroupedUnd = rentDistributions.GroupBy(c => c.UndertakingId);
            decimal rentDistTotalByGroup = default;

            foreach (var rentDistByGroup in rentDistGroupedUnd)
            {
                // The percentage comes from the group's first item only. Groups are never empty,
                // so this is not null.
                var rentDist = rentDistByGroup.FirstOrDefault();
                var rentDistsGrouped = rentDistByGroup.ToList();

                if (!IsValidDistributionPrct(rentDist, rentDistsGrouped))
                    continue;

                var distributionValue = baseValue * (rentDist.DistributionPrct / 100);
                rentDistTotalByGroup += distributionValue;
                rentDistsGrouped.ForEach(c => c.DistributionValue = distributionValue);

            }

            // This must run before CalcTransferValue, which divides each undertaking's
            // DistributionValue by weight. GroupBy is deferred, so this call re-groups the same
            // list and sees the same objects.
            CorrectValueOfLastGroupedRentDistByUndertaking(rentDistTotalByGroup, baseValue, rentDistGroupedUnd);

            CalcTransferValue(rentDistributions);

            ValidRentDistributionValues(rentDistributions, baseValue);
        }

        private void CalcTransferValue(List<RentDistribution> rentDistributions)
        {
            var rentDistGroupedUnd = rentDistributions.GroupBy(c => c.UndertakingId);

            foreach (var rentDistByGroup in rentDistGroupedUnd)
            {
                var rentDist = rentDistByGroup.FirstOrDefault();
                var rentDistByProducts = rentDistByGroup.GroupBy(c => c.ProductId);
                // Weight counts once per product, taken from its first item. Example: a value of
                // 300 with weights 1 and 2 gives a total of 3, weightValue 100, and transfers of
                // 100 and 200. A total weight of zero yields zero transfers.
                var totalWeight = rentDistByProducts.Sum(c => c.FirstOrDefault().Weight);
                var weightValue = !decimal.Zero.Equals(totalWeight) ? rentDist.DistributionValue / totalWeight : decimal.Zero;


                foreach (var rentDistByProduct in rentDistByProducts)
                {
                    var rentDistProduct = rentDistByProduct.FirstOrDefault();
                    var transferValue = rentDistProduct.Weight * weightValue;

                    foreach (var item in rentDistByProduct)
                    {
                        item.WeightSum = totalWeight;
                        item.WeightValue = weightValue;
                        item.BaseValue = item.DistributionValue;
                        item.TransferValue = transferValue;
                        item.CalcRentTotal();
                    }
                }
            }
        }

        private void CorrectValueOfLastGroupedRentDistByUndertaking(decimal rentDistTotalByGroup, decimal baseValue, IEnumerable<IGrouping<int, RentDistribution>> rentDistGroupedUnd)
        {
            // The difference is positive when shares overshoot the base and negative when they
            // fall short, as happens when a zero-percent undertaking was skipped. Subtracting it
            // from every item of the last undertaking makes the shares sum to baseValue, unless
            // that undertaking is itself zero-percent.
            var subtractbleValue = rentDistTotalByGroup - baseValue;

            if (!decimal.Zero.Equals(subtractbleValue) && rentDistGroupedUnd.Any())
            {
                var lastRentDistGroupByUndertaking = rentDistGroupedUnd.Last();
                if (decimal.Zero.Equals(lastRentDistGroupByUndertaking.First().DistributionPrct)) return;
                foreach (var rentDist in lastRentDistGroupByUndertaking) rentDist.DistributionValue -= subtractbleValue;
            }
        }

        private void ValidRentDistributionValues(List<RentDistribution> rentDistributions, decimal baseValue)
        {
            var totalRentValue = rentDistributions.Sum(p => p.RentTotal);
            // Exact decimal comparison of RentTotal, which is set by CalcRentTotal. Any difference
            // raises one notification.
            if (baseValue != totalRentValue)
                AddNotification(nameof(RentDistribution.RentTotal), "Somatório a repassar aos beneficiários é diferente do total a liberar dos itens/linhas.");
        }

        private bool IsValidDistributionPrct(RentDistribution rentDistribution, List<RentDistribution> rentDistributions)
        {
            if (decimal.Zero.Equals(rentDistribution.DistributionPrct))
            {
                // Adds one notification per item of the undertaking; a null code becomes an empty
                // key.
                rentDistributions.ForEach(c => AddNotification(c.UndertakingCode ?? "", $"Não definido % para distribuição referente a empresa [{c.UndertakingCode}]-[{c.UndertakingName}]"));
                return false;
            }
            return true;
        }
    }
}
