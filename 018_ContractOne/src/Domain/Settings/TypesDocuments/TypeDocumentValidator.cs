/*
 * Declares the description rules for document types: not empty and at most 200 characters. The
 * constructor registers the same rules three times: once outside any rule set through the
 * ByDefault helpers, and once each inside the Post and Put rule sets. TypeDocumentService chooses
 * a rule set by its ApplyTo name.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Measurements;
using FluentValidation;

namespace ContractOne.Domain.Settings.TypesDocuments
{
    public class TypeDocumentValidator : AbstractValidator<TypeDocument>
    {
        public TypeDocumentValidator()
        {
            // Rules added here belong to no rule set, so a run limited to Post or Put does not
            // execute them.
            ValidateOnInsertByDefault();
            ValidateOnUpdateByDefault();
            RuleSet(ApplyTo.Post.ToString(), () => ValidateOnInsert());
            RuleSet(ApplyTo.Put.ToString(), () => ValidateOnUpdate());
        }

        private void ValidateOnInsert()
        {
            RuleFor(t => t.Description)
               .NotEmpty().WithMessage(MessageService.Message(MessageSystem.TypeDocumentDescriptionIsEmpty))
               .MaximumLength(200).WithMessage(MessageService.Message(MessageSystem.TypeDocumentDescriptionMustNotExceed200Characters));
        }

        private void ValidateOnUpdate()
        {
            RuleFor(t => t.Description)
               .NotEmpty().WithMessage(MessageService.Message(MessageSystem.TypeDocumentDescriptionIsEmpty))
               .MaximumLength(200).WithMessage(MessageService.Message(MessageSystem.TypeDocumentDescriptionMustNotExceed200Characters));
        }

        void ValidateOnInsertByDefault()
        {
            ValidateOnInsert();
        }

        void ValidateOnUpdateByDefault()
        {
            ValidateOnUpdate();
        }
    }
}
