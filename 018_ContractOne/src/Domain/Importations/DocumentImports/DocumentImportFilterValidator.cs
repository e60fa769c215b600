/*
 * Checks a DocumentImportFilter only under the rule set named after ApplyTo.Get, so these date
 * rules run only when a caller asks for that set.
 */
namespace ContractOne.Domain.Importations.DocumentImports;

using FluentValidation;

public class DocumentImportFilterValidator : AbstractValidator<DocumentImportFilter>
{
    public DocumentImportFilterValidator()
    {
        RuleSet(Enums.ApplyTo.Get.ToString(), () =>
                                                  {
                                                      Validate();
                                                  });
    }

    /// <summary>
    /// Adds the rules each time it is called.
    /// </summary>
    public void Validate()
    {
        RuleFor(c => c.StartDate).NotEmpty().WithMessage(MessageService.Message(MessageSystem.StartDateMustBeInformed)).Must(BeValidDate).WithMessage(MessageService.Message(MessageSystem.StartDateMustBeValidDate));
        RuleFor(c => c.EndDate).NotEmpty().WithMessage(MessageService.Message(MessageSystem.EndDateMustBeInformed)).Must(BeValidDate).WithMessage(MessageService.Message(MessageSystem.EndDateMustBeValidDate));
    }

    /// <summary>
    /// Accepts any date after DateTime.MinValue, the value an unset DateTime holds.
    /// </summary>
    private bool BeValidDate(DateTime date)
    {
        return date > DateTime.MinValue;
    }
}
