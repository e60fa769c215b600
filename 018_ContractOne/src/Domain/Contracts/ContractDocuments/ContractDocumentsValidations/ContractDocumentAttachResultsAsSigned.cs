/*
 * Validates a list of attachment results item by item. Each item's Id is checked first. The
 * ContractDocumentId, ContractId and File rules run only when Id is positive. An item with a bad
 * Id therefore yields a single error, not four.
 */
using FluentValidation;
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.ContractDocuments.ContractDocumentsValidations
{
    public class ContractDocumentAttachResultsAsSigned :
                 AbstractValidator<List<ContractDocumentAttachResult>>
    {
        /// <summary>
        /// Lower bound shared by every rule. Each id must be strictly greater than this.
        /// </summary>
        private const int zeroValue = 0;

        public ContractDocumentAttachResultsAsSigned()
        {
            // An empty list has no items, so it produces no errors.
            RuleForEach(attachResults => attachResults)
                .ChildRules(attachResult =>
                {
                    // With CascadeMode.Stop, Id 0 fails NotEmpty and stops there. Id -3 passes
                    // NotEmpty and fails GreaterThan. Both give the same message. That message is
                    // built once, when the validator is constructed.
                    attachResult.RuleFor(attachResult => attachResult.Id)
                    .Cascade(CascadeMode.Stop)
                    .NotEmpty()
                    .WithMessage(MessageService.Message(MessageSystem.AttachmentIdNotProvided))
                    .GreaterThan(zeroValue)
                    .WithMessage(MessageService.Message(MessageSystem.AttachmentIdNotProvided));

                    // This guard keeps the id-bearing messages below from being reported for an
                    // item whose own Id is invalid.
                    attachResult.When(attachResult => attachResult.Id > 0, () =>
                    {
                        attachResult.RuleFor(attachResult => attachResult.ContractDocumentId)
                        .Cascade(CascadeMode.Stop)
                        .NotEmpty()
                        .WithMessage(attachResult => MessageService.Message(MessageSystem.AttachmentDoesNotContainDocumentId, attachResult.Id.ToString()))
                        .GreaterThan(zeroValue)
                        .WithMessage(attachResult => MessageService.Message(MessageSystem.AttachmentDoesNotContainDocumentId, attachResult.Id.ToString()));
                    });

                    attachResult.When(attachResult => attachResult.Id > 0, () =>
                    {
                        attachResult.RuleFor(attachResult => attachResult.ContractId)
                        .Cascade(CascadeMode.Stop)
                        .NotEmpty()
                        .WithMessage(attachResult => MessageService.Message(MessageSystem.AttachmentDoesNotContainContractId, attachResult.Id.ToString()))
                        .GreaterThan(zeroValue)
                        .WithMessage(attachResult => MessageService.Message(MessageSystem.AttachmentDoesNotContainContractId, attachResult.Id.ToString()));
                    });

                    attachResult.When(attachResult => attachResult.Id > 0, () =>
                    {
                        // NotNull runs first and Stop halts on failure, so Must never reads Length
                        // on a null array. An empty array fails Must.
                        attachResult.RuleFor(attachResult => attachResult.File)
                        .Cascade(CascadeMode.Stop)
                        .NotNull()
                        .WithMessage(attachResult => MessageService.Message(MessageSystem.AttachmentdoesNotContainFile, attachResult.Id.ToString()))
                        .Must(file => file.Length > zeroValue)
                        .WithMessage(attachResult => MessageService.Message(MessageSystem.AttachmentdoesNotContainFile, attachResult.Id.ToString()));
                    });

                });
        }
    }
}
