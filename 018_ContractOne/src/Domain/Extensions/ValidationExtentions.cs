/*
 * Wraps FluentValidation so that a failed validation throws ValidationException carrying all
 * errors. The ApplyTo overload passes the enum's name as the rule-set name.
 */
using ContractOne.Domain.Enums;
using FluentValidation;

namespace ContractOne.Domain.Extensions;

public static class ValidationExtentions
{
    public static void ValidateAndThrowIfNeeded<T>(this IValidator<T> validator, T instance)
    {
        var result = validator.Validate(instance);

        if (!result.IsValid)
            throw new ValidationException(result.Errors);
    }

    public static void ValidateAndThrowIfNeeded<T>(this IValidator<T> validator, T instance, ApplyTo ruleSet)
    {
        validator.ValidateAndThrowIfNeeded(instance, ruleSet.ToString());
    }

    public static void ValidateAndThrowIfNeeded<T>(this IValidator<T> validator, T instance, string ruleSet)
    {
        // Runs the rules outside any rule set as well as those in the named set, so the default
        // rules still apply when a rule set is given.
        var result = validator.Validate(instance, options => {
            options.IncludeRulesNotInRuleSet();
            options.IncludeRuleSets(ruleSet.ToString());
        });

        if (!result.IsValid)
            throw new ValidationException(result.Errors);
    }
}
