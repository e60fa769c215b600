/*
 * FluentValidation rules for a Classification, grouped into a rule set named after ApplyTo.Post
 * for inserts and one named after ApplyTo.Put for updates. Both rule sets hold the same checks:
 * two cross-field flags, a required name and type, a tax code limited to one provision type, and
 * accounting history required when accounting measurement is on. Callers must select a rule set by
 * the enum's string name, because rules declared inside RuleSet blocks run only when their set is
 * selected.
 */
using ContractOne.Domain.Classifications;
using ContractOne.Domain.Contracts.ClassificationProvisionTypes;
using ContractOne.Domain.Enums;
using FluentValidation;

namespace ContractOne.Domain.Business_Classifications
{
    public class ClassificationValidator : AbstractValidator<Classification>
    {
        public ClassificationValidator()
        {
            RuleSet(ApplyTo.Post.ToString(), () =>
            {
                ValidateOnInsert();
            });

            RuleSet(ApplyTo.Put.ToString(), () =>
            {
                ValidateOrUpdate();
            });
        }

        private void ValidateOnInsert()
        {
            // Cascade Stop on this whole-object rule means at most one of its two messages is
            // reported: if NotCreateSalesOrder is set without AllowBillingByC1, the numbering
            // check is skipped.
            RuleFor(c => c)
                .Cascade(CascadeMode.Stop)
                .Must(c => ValidNotCreateSalesOrder(c.NotCreateSalesOrder, c.AllowBillingByC1))
                .WithMessage(MessageService.Message(MessageSystem.NotCreateSalesOrder))
                .Must(c => ValidUseMarketingDocNumbering(c.UseMarketingDocNumbering, c.TypeId))
                .WithMessage(MessageService.Message(MessageSystem.UseMarketingDocNumbering));

            RuleFor(c => c.Name)
                .Cascade(CascadeMode.Stop)
                .NotEmpty()
                .WithMessage(MessageService.Message(MessageSystem.InvalidName));

            // NotEmpty rejects the default value, so a TypeId of 0 fails.
            RuleFor(c => c.TypeId)
                .NotEmpty()
                .WithMessage(MessageService.Message(MessageSystem.TypeIdNotProveded));

            // For any provision type other than ClassificationProvisionTypeEnum.Speayed,
            // DistributionTaxWtCode must be empty; for that type any value, including none, is
            // accepted.
            When(c => !IsClassificationProvisionSprayed(c.ClassificationProvisionType), () =>
            {
                RuleFor(c => c.DistributionTaxWtCode)
                    .Empty()
                    .WithMessage(MessageService.Message(MessageSystem.DistributionTaxWtCodeMustBeInformedOnlyForSprayedClassificationProvisionType));
            });

            // These rules run only when AccountingMeasurement is true, and AccountingHistory must
            // then be non-empty; with the flag off, AccountingHistory is not checked.
            When(c => c.AccountingMeasurement, () =>
            {
                RuleFor(c => c.AccountingMeasurement)
                    .NotEmpty()
                    .WithMessage(MessageService.Message(MessageSystem.AccountMeasurementNotProveded));

                RuleFor(c => c.AccountingHistory)
                    .NotEmpty()
                    .WithMessage(MessageService.Message(MessageSystem.AccountingHistoryNotProveded));
            });
        }

        /// <summary>
        /// Update rule set. Its checks mirror ValidateOnInsert one for one, so a change made in one
        /// method does not reach the other.
        /// </summary>
        private void ValidateOrUpdate()
        {
            RuleFor(c => c)
                .Cascade(CascadeMode.Stop)
                .Must(c => ValidNotCreateSalesOrder(c.NotCreateSalesOrder, c.AllowBillingByC1))
                .WithMessage(MessageService.Message(MessageSystem.NotCreateSalesOrder))
                .Must(c => ValidUseMarketingDocNumbering(c.UseMarketingDocNumbering, c.TypeId))
                .WithMessage(MessageService.Message(MessageSystem.UseMarketingDocNumbering));

            RuleFor(c => c.Name)
                .Cascade(CascadeMode.Stop)
                .NotEmpty()
                .WithMessage(MessageService.Message(MessageSystem.InvalidName));

            RuleFor(c => c.TypeId)
                .NotEmpty()
                .WithMessage(MessageService.Message(MessageSystem.TypeIdNotProveded));

            When(c => !IsClassificationProvisionSprayed(c.ClassificationProvisionType), () =>
            {
                RuleFor(c => c.DistributionTaxWtCode)
                    .Empty()
                    .WithMessage(MessageService.Message(MessageSystem.DistributionTaxWtCodeMustBeInformedOnlyForSprayedClassificationProvisionType));
            });

            When(c => c.AccountingMeasurement, () =>
            {
                RuleFor(c => c.AccountingMeasurement)
                    .NotEmpty()
                    .WithMessage(MessageService.Message(MessageSystem.AccountMeasurementNotProveded));

                RuleFor(c => c.AccountingHistory)
                    .NotEmpty()
                    .WithMessage(MessageService.Message(MessageSystem.AccountingHistoryNotProveded));
            });
        }

        /// <summary>
        /// Marketing document numbering is allowed only for the Buy classification type; with the
        /// flag off, any type passes. E.g. the flag set with a non-Buy TypeId fails.
        /// </summary>
        private bool ValidUseMarketingDocNumbering(bool useMarketingDocNumbering, int typeId)
        {
            if (useMarketingDocNumbering)
            {
                return IsBuyType(typeId);
            }

            return true;
        }
        /// <summary>
        /// Turning on NotCreateSalesOrder requires AllowBillingByC1; with the flag off, the rule
        /// always passes.
        /// </summary>
        private bool ValidNotCreateSalesOrder(bool notCreateSalesOrder, bool allowBillingByC1)
        {
            if (notCreateSalesOrder)
            {
                return allowBillingByC1;
            }

            return true;
        }
        private bool IsBuyType(int typeId)
        {
            return typeId == (int)ClassificationTypeEnum.Buy;
        }

        private bool IsClassificationProvisionSprayed(int provisionType)
        {
            return provisionType == (int)ClassificationProvisionTypeEnum.Speayed;
        }
    }
}
