/*
 * Handles create, update, delete and lookup of default reasons. Each write runs the
 * DefaultReasonValidator rule set named after the ApplyTo value for that operation. Delete first
 * loads the stored record, so a missing id throws before any validation runs.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Settings.DeafultReasons;
using FluentValidation;

namespace ContractOne.Domain.Business_DefaultReason;

public class DefaultReasonService : IDefaultReasonService
{
    private readonly IDefaultReasonRepository _defaultReasonRepository;
    private readonly DefaultReasonValidator _defaultReasonValidator;

    public DefaultReasonService(IDefaultReasonRepository defaultReasonRepository, DefaultReasonValidator defaultReasonValidator)
    {
        _defaultReasonRepository = defaultReasonRepository;
        _defaultReasonValidator = defaultReasonValidator;
    }

    public List<DefaultReason> GetAll(string reason)
    {
        return _defaultReasonRepository.GetAll(reason);
    }

    public DefaultReason GetById(int id)
    {
        // A null result from the repository becomes an exception carrying the
        // DefaultReasonNotInformed message.
        return _defaultReasonRepository.GetById(id) ?? throw new Exception(MessageService.Message(MessageSystem.DefaultReasonNotInformed));
    }

    public int Create(DefaultReason defaultReason)
    {
        Validate(defaultReason, ApplyTo.Post.ToString());
        return _defaultReasonRepository.Create(defaultReason);
    }

    public DefaultReason Update(DefaultReason defaultReason)
    {
        Validate(defaultReason, ApplyTo.Put.ToString());
        return _defaultReasonRepository.Update(defaultReason);
    }

    public void Delete(int id)
    {
        // The stored entity is validated rather than an entity from the caller, because the Delete
        // rule set checks links by the stored Id.
        var defaultReason = GetById(id);
        Validate(defaultReason, ApplyTo.Delete.ToString());
        _defaultReasonRepository.Delete(id);
    }

    public List<DefaultReasonPlaceEnum> GetDefaultReasonPlace()
    {
        // Returns a new fixed list of three places on every call.
        return new List<DefaultReasonPlaceEnum>()
        {
            DefaultReasonPlaceEnum.MeasurementCancel,
            DefaultReasonPlaceEnum.DisagreementCreate,
            DefaultReasonPlaceEnum.DiscountContractInstallments
        };
    }

    private void Validate(DefaultReason defaultReason, string metod)
    {
        // Only the rules in the named rule set run. When validation fails, all of its error
        // messages are joined with newlines into one FluentValidation ValidationException.
        var validation = _defaultReasonValidator.Validate(defaultReason, options =>
            options.IncludeRuleSets(metod));

        if (!validation.IsValid)
            throw new ValidationException(string.Join(Environment.NewLine, validation.Errors.Select(e => e.ErrorMessage)));
    }
}
