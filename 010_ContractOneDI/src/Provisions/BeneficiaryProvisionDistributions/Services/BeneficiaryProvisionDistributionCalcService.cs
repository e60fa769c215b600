/*
 * Splits an installment provision's DocTotal among its beneficiary distribution entries and
 * records any problems on the provision. Entries are grouped by UndertakingId, and each group gets
 * DocTotal times the percentage of its first entry. The last group absorbs any gap from the total.
 * Each undertaking's value is then split across products by weight and across owners by
 * participation percentage, and each entry computes its own DocTotal. The last entry absorbs the
 * residual, the sum is checked, and messages buffered during the call become the provision's error
 * text.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Notifications;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;
using ContractOne.DI.Provisions.ContractProvisions;
using System.Text;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Services
{
    public class BeneficiaryProvisionDistributionCalcService: NotificationContext, IBeneficiaryProvisionDistributionCalcService
    {
        private static readonly decimal ONE_HUNDRED = 100;
        private static readonly decimal ZERO = 0;

        public IReadOnlyCollection<Notification> NotificationsCtx => Notifications;
        public bool HasCtxNotifications => base.HasNotifications;
        /// <summary>
        /// Holds only the notifications raised by the current CalcDistributionValue call; it is
        /// cleared at the start so SetErrorMessage reports just this run.
        /// </summary>
        private List<Notification> _internalNotification { get; set; }

        public void ClearAllNotifications() => base.ClearNotifications();

        public BeneficiaryProvisionDistributionCalcService()
        {
            this._internalNotification = new List<Notification>();
        }

        public void CalcDistributionValue(InstallmentProvision installmentProvision)
        {
            _internalNotification.Clear();

            var distributions = installmentProvision.Distributions;
            var baseValue = installmentProvision.DocTotal;

            // With no entries, the method returns before any error state is touched, so IsNotValid
            // and ErrorMessage keep their prior values.
            if (!distributions.Any()) return;

            var distGroupedBenef = distributions.GroupBy(c => c.UndertakingId);
            var distTotalDistGroups = 0.0m;

            foreach (var distGroup in distGroupedBenef)
            {
                // The percentage is read from the first entry only, and every entry in the group
                // receives the same value, e.g. DocTotal 1000 at 60% gives 600.
                var distribution  = distGroup.FirstOrDefault();
                var distributionsGroup  = distGroup.ToList();

                if (!IsValidDistributionPrct(distribution, distributionsGroup)) continue;

                var distributionValue = baseValue * (distribution.DistributionPrct / ONE_HUNDRED);
                distTotalDistGroups += distributionValue;

                distributionsGroup.ForEach(c => c.DistributionValue = distributionValue);
            }

            // The gap is the sum of group values minus DocTotal, so if the percentages add up to
            // 99 of 1000, the total is 990 and the last group gains 10.
            CorrectValueOfLastGroupedDistByUndertaking(distTotalDistGroups, baseValue, distGroupedBenef);
            // Must run after the correction above, because transfer values are derived from the
            // corrected DistributionValue.
            CalcTransferValue(distributions);
            // Runs after every entry has computed its DocTotal, so the residual it moves reflects
            // final per-entry totals.
            CorrectDocTotalOfDistribuitions(baseValue, distributions);

            ValidDistributionValues(distributions, baseValue);

            SetErrorMessage(installmentProvision);
        }

        private void CalcTransferValue(List<BeneficiaryProvisionDistribution> distributions)
        {
            var distByUndertaking = distributions.GroupBy(c => c.UndertakingId);

            foreach (var distUndertaking in distByUndertaking)
            {
                var txDistUndertaking = distUndertaking.FirstOrDefault();

                var distByProduct = distUndertaking.GroupBy(c => c.ProductId);
                // Each product's weight comes from its first entry, so a product with several
                // owners counts once: weights 2 and 3 give weightSum 5, and 600 / 5 gives
                // weightValue 120.
                var weightSum = distByProduct.Sum(c => c.FirstOrDefault().Weight);
                // A zero weight sum yields zero instead of dividing by zero.
                var weightValue = weightSum == ZERO ? ZERO : txDistUndertaking.DistributionValue / weightSum;

                foreach (var distProduct in distByProduct)
                {
                    var product = distProduct.FirstOrDefault();
                    // For example, weight 2 times 120 gives a product share of 240, and an owner
                    // at 50% then gets 120.
                    var ownerWeightValue = product.Weight * weightValue;
                    var distByOwner = distProduct.GroupBy(c => c.OwnerId);

                    foreach (var distOwner in distByOwner)
                    {
                        var owner = distOwner.FirstOrDefault();

                        var ownerValueParticipation = ownerWeightValue * (owner.OwnerPercentageParticipation / ONE_HUNDRED);

                        foreach (var dist in distOwner)
                        {
                            dist.WeightSum = weightSum;
                            dist.WeightValue = weightValue;
                            // BaseValue keeps the whole undertaking value, not the product or
                            // owner share.
                            dist.BaseValue = dist.DistributionValue;
                            dist.TransferValue = ownerWeightValue;
                            dist.OwnerValueParticipation = ownerValueParticipation;
                            dist.CalcDocTotal();
                        }
                    }

                }
            }
        }

        private void CorrectValueOfLastGroupedDistByUndertaking(decimal distTotalByGroup, decimal baseValue, IEnumerable<IGrouping<int, BeneficiaryProvisionDistribution>> distGroupedUnd)
        {
            if (distGroupedUnd.Count() == ZERO) return;

            var differenceValue = distTotalByGroup - baseValue;

            if(differenceValue != ZERO)
            {
                // The correction goes to whichever group comes last in grouping order, even one
                // skipped for a zero percentage.
                var distGrouped = distGroupedUnd.Last();

                foreach (var dist in distGrouped)
                    dist.DistributionValue -= differenceValue;
            }
        }

        private void CorrectDocTotalOfDistribuitions(decimal baseValue, List<BeneficiaryProvisionDistribution> distributions)
        {
            if (!distributions.Any()) return;

            var distGroupedTotal = distributions.Sum(c => c.DocTotal);
            var differenceValue = distGroupedTotal - baseValue;

            if (differenceValue != ZERO)
            {
                var distLast = distributions.Last();
                // The residual lands on the last entry in list order, whatever its undertaking.
                distLast.DocTotal -= differenceValue;
            }
        }


        private void ValidDistributionValues(List<BeneficiaryProvisionDistribution> distributions, decimal baseValue)
        {
            var sumTotal = distributions.Sum(p => p.DocTotal);

            if (baseValue != sumTotal)
            {
                // The contract id is taken from the first entry and used both in the key and in
                // the message.
                var contractId = distributions.FirstOrDefault().ContractId;
                _internalNotification.Add(AddNotification($"DistributionTotal_{contractId}", "Somatório a repassar aos beneficiários é diferente do total a liberar dos itens/linhas. Contrato [{0}].".i18n([contractId])));
            }
        }

        private bool IsValidDistributionPrct(BeneficiaryProvisionDistribution distribution, List<BeneficiaryProvisionDistribution> distributions)
        {
            if (distribution.DistributionPrct == ZERO)
            {
                // One notification is added per entry in the group, keyed by undertaking code or
                // an empty string when the code is null.
                distributions.ForEach(c => _internalNotification.Add(AddNotification(c.UndertakingCode ?? "", "Não definido % para distribuição referente a empresa [{0}]-[{1}]".i18n([c.UndertakingCode, c.UndertakingName]))));
                return false;
            }

            return true;
        }

        private void SetErrorMessage(InstallmentProvision installmentProvision)
        {
            var sb = new StringBuilder();

            // Grouping by key keeps only the first message per key, so repeated notifications from
            // one undertaking produce a single line.
            foreach (var group in _internalNotification.GroupBy(c => c.Key))
                sb.AppendLine(group.First().Message);

            var error = sb.ToString();

            // The provision is flagged only when at least one message exists; it is never reset to
            // valid here.
            if (!string.IsNullOrEmpty(error))
            {
                installmentProvision.IsNotValid = true;
                installmentProvision.ErrorMessage = error;
            }
        }
    }
}
