/*
 * Defines the query filter for billing listings and its FluentValidation rules, which require real
 * start and end dates. The rules are registered only inside the rule set named after ApplyTo.Get,
 * so validating without naming that rule set checks nothing.
 */
using ContractOne.Domain.Enums;
using FluentValidation;
using FluentValidation.Results;

namespace ContractOne.Domain.Contracts.Billings;

public class BillingFilter
{
    public int? ContractId { get; set; }

    public BillingStatusEnum? BillingStatus { get; set; }

    public DateTime StartDate { get; set; }

    public DateTime EndDate { get; set; }
}

public class BillingFilterValidator : AbstractValidator<BillingFilter>
{
    public BillingFilterValidator()
    {
        RuleSet(ApplyTo.Get.ToString(), () =>
        {
            Validate();
        });
    }

    /// <summary>
    /// NotEmpty rejects default(DateTime), which equals DateTime.MinValue, and BeValidDate enforces
    /// the same lower bound. ContractId and BillingStatus stay optional and unchecked.
    /// </summary>
    public void Validate()
    {
        RuleFor(c => c.StartDate)
            .NotEmpty().WithMessage(MessageService.Message(MessageSystem.StartDateMustBeInformed))
            .Must(BeValidDate).WithMessage(MessageService.Message(MessageSystem.StartDateMustBeValidDate));

        RuleFor(c => c.EndDate)
            .NotEmpty().WithMessage(MessageService.Message(MessageSystem.EndDateMustBeInformed))
            .Must(BeValidDate).WithMessage(MessageService.Message(MessageSystem.EndDateMustBeValidDate));
    }

    private bool BeValidDate(DateTime date)
    {
        return date > DateTime.MinValue;
    }
}
