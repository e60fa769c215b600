/*
 * Defines the FluentValidation rules for a default reason as three rule sets, named Post, Put and
 * Delete after the ApplyTo values that DefaultReasonService passes in. Post and Put check the
 * reason text, and Post also requires PlaceId. Delete queries the measurement and disagreement
 * repositories to see whether the reason is linked to a record in either.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings.DeafultReasons;
using FluentValidation;

namespace ContractOne.Domain.Business_DefaultReason;

public class DefaultReasonValidator : AbstractValidator<DefaultReason>
{
    private IMeasurementRepository _measurementRepository;
    private IDisagreementContractRepository _disagreementContractRepository;

    public DefaultReasonValidator(IMeasurementRepository measurementRepository, IDisagreementContractRepository disagreementContractRepository)
    {
        _measurementRepository = measurementRepository;
        _disagreementContractRepository = disagreementContractRepository;

        // The rule set names must match the strings DefaultReasonService builds from ApplyTo, or
        // that call will run no rules.
        RuleSet(ApplyTo.Post.ToString(), () =>
        {
            ValidateOnInsert();
        });

        RuleSet(ApplyTo.Put.ToString(), () =>
        {
            ValidateOnUpdate();
        });
        RuleSet(ApplyTo.Delete.ToString(), () =>
        {
            ValidateOnRemove();
        });
    }

    private void ValidateOnInsert()
    {
        // With CascadeMode.Stop, an empty reason reports only the not-empty message and skips the
        // length check. Each message text is fetched once, when the validator is built.
        RuleFor(d => d.Reason)
            .Cascade(CascadeMode.Stop)
            .NotEmpty()
                .WithMessage(MessageService.Message(MessageSystem.DefaultReseanNotEmpty))
            .MaximumLength(240)
                .WithMessage(MessageService.Message(MessageSystem.ReasonExceeded240Characters));

        RuleFor(d => d.PlaceId)
            .NotEmpty()
                .WithMessage(MessageService.Message(MessageSystem.PlaceIdNotImplemented));
    }

    private void ValidateOnUpdate()
    {
        // An update checks the reason text but not PlaceId.
        RuleFor(d => d.Reason)
            .Cascade(CascadeMode.Stop)
            .NotEmpty()
                .WithMessage(MessageService.Message(MessageSystem.DefaultReseanNotEmpty))
            .MaximumLength(240)
                .WithMessage(MessageService.Message(MessageSystem.ReasonExceeded240Characters));
    }

    private void ValidateOnRemove()
    {
        // Must passes when DefaultReasonInUse returns true, which happens only when neither
        // repository reports a link. So validation fails, with the DefaultReasonInUse message,
        // whenever the reason is linked.
        RuleFor(d => d)
            .Must(d => DefaultReasonInUse(d.Id))
            .WithMessage($"{MessageService.Message(MessageSystem.DefaultReasonInUse)}");
    }

    private bool DefaultReasonInUse(int defaultReasonId)
    {
        // Both queries always run, because their results are stored before they are combined with
        // the or.
        bool existDefaultReasonLinkedToContractMeasurement = _measurementRepository.ExistDefaultReasonLinkedToContractMeasurement(defaultReasonId);
        bool existDefaultReasonLinkedToDisagreement = _disagreementContractRepository.ExistDefaultReasonLinkedToDisagreement(defaultReasonId);
        
        if (existDefaultReasonLinkedToContractMeasurement || existDefaultReasonLinkedToDisagreement)
        {
            return false;
        }

        return true;
    }
}
